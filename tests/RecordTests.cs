/*
 * Exercises the business-layer classes for departments, CY_TuiDan records, CY_HisDjMx rows,
 * HY_DWDis discounts and SCM_InvocMain invoices against a live database. Each test adds rows
 * tagged with the code from Unique, reads them back and updates them, then deletes them, so tests
 * do not see each other's data. Filters are passed as raw SQL fragments. Where test values carry
 * an apostrophe, the test checks that the layer escapes them itself, except in DeleteList, where
 * the caller has to double the quote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVBEVO.BLL;
using EVBEVO.Model;
using Xunit;
using Department = EVBEVO.Model.CY_SYS_Department;

public class RecordTests
{
	/// <summary>
	/// A fresh eight-character code per test instance, because xUnit builds a new instance for each
	/// test.
	/// </summary>
	readonly string code = Unique.Code();

	[Fact]
	public void KeepsDepartments()
	{
		var bll = new EVBEVO.BLL.CY_SYS_Department();
		int id = bll.Add(new Department { Name = "大厅" + code, DepartmentCode = code, ParentId = 0 });
		int id2 = bll.Add(new Department { Name = "包间" + code });
		int id3 = bll.Add(new Department { Name = "厨房" + code });
		Department model = bll.GetModel(id);
		model.Remark = "一楼";
		Assert.True(bll.Update(model));
		// ParentId was set to 0 only on the first Add, so this also checks that Update keeps
		// fields it was not handed.
		Assert.Equal(("一楼", 0), (bll.GetModel(id).Remark, bll.GetModel(id).ParentId));
		Assert.True(bll.Exists(id));
		// The three names all end with the code, so the leading wildcard matches all three.
		Assert.Equal(3, bll.GetModelList("Name like '%" + code + "'").Count);
		Assert.Contains(bll.GetList().Rows.Cast<DataRow>(), r => r["Name"].ToString() == "包间" + code);
		DataTable bind = bll.GetBindList();
		// The bind list has exactly two columns, one of them Id.
		Assert.Equal(2, bind.Columns.Count);
		Assert.Contains(bind.Rows.Cast<DataRow>(), r => (int)r["Id"] == id3);
		Assert.True(bll.Delete(id));
		Assert.False(bll.Exists(id));
		// DeleteList takes a comma-separated id list, e.g. "12,13".
		Assert.True(bll.DeleteList(id2 + "," + id3));
		Assert.Null(bll.GetModel(id2));
	}

	[Fact]
	public void FindsDepartments()
	{
		var bll = new EVBEVO.BLL.CY_SYS_Department();
		// The apostrophe checks that getModelByName quotes the name it searches for.
		string name = "O'Hall " + code;
		int id = bll.Add(new Department { Name = name, DepartmentCode = code, DepartmentProptery = "1" });
		Assert.Equal(id, bll.getModelByName(name).Id);
		Assert.Null(bll.getModelByName("none " + code));
		// Passing the record's own id as the third argument makes Exists ignore that record, so no
		// other match is found.
		Assert.False(bll.Exists(code, 1, id));
		Assert.True(bll.Exists(code, 1, 0));
		// The second argument 1 matches the department added with DepartmentProptery "1", while 2
		// finds nothing.
		Assert.False(bll.Exists(code, 2, 0));
	}

	[Fact]
	public void KeepsReturnedDishes()
	{
		var bll = new CY_TuiDanBLL();
		DateTime time = new DateTime(2026, 12, 13, 12, 30, 0);
		var model = new CY_TuiDanModel { LSH = code, TaiBH = "01", Code = "C1", CodeName = "O'Dish", Cnt = 2, Price = 9.5m, TDSJ = time, ReID = 7 };
		long id = bll.Add(model);
		// Add1 only builds the insert SQL, so running it here adds a second row with the same LSH.
		Assert.Equal(1, EVBEVO.DAL.DbHelperSQL.ExecuteSqlTran(new List<string> { bll.Add1(model) }));
		List<CY_TuiDanModel> rows = bll.GetModelList("LSH='" + code + "'");
		Assert.Equal(2, rows.Count);
		// Remark was never set, yet both rows read back "", not null.
		Assert.All(rows, r => Assert.Equal(("O'Dish", 2m, 9.5m, time, 7L, ""), (r.CodeName, r.Cnt, r.Price, r.TDSJ, r.ReID, r.Remark)));
		Assert.Equal(2, bll.ListToDataTable(rows).Rows.Count);
		CY_TuiDanModel first = bll.GetModel(id);
		first.Remark = "凉了";
		Assert.True(bll.Update(first));
		Assert.Equal("凉了", bll.GetModel(id).Remark);
		Assert.True(bll.Delete(id));
		Assert.Null(bll.GetModel(id));
		// The remaining ids are joined into the comma-separated form that DeleteList expects.
		Assert.True(bll.DeleteList(string.Join(",", bll.GetModelList("LSH='" + code + "'").Select(r => r.ID))));
		Assert.Empty(bll.GetModelList("LSH='" + code + "'"));
	}

	[Fact]
	public void KeepsArchivedBillDetails()
	{
		var bll = new EVBEVO.BLL.CY_HisDjMx();
		int[] ids = new[] { 1, 2, 3 }.Select(n => bll.Add(new EVBEVO.Model.CY_HisDjMx { LSH = code, Code = "C" + n, Cnt = n, Price = 2.5m })).ToArray();
		EVBEVO.Model.CY_HisDjMx model = bll.GetModel(ids[0]);
		// Units was never set and reads back "".
		Assert.Equal(("C1", 1m, 2.5m, ""), (model.Code, model.Cnt, model.Price, model.Units));
		model.PriceTotal = 2.5m;
		Assert.True(bll.Update(model));
		Assert.Equal(2.5m, bll.GetModel(ids[0]).PriceTotal);
		string where = "LSH='" + code + "'";
		Assert.Equal(3, bll.GetModelList(where).Count);
		Assert.Equal(3, bll.GetRecordCount(where));
		// Sorted by Code descending, the rows run C3, C2, C1, so the range from row 2 to row 2
		// gives C2.
		Assert.Equal("C2", bll.GetListByPage(where, "Code desc", 2, 2).Tables[0].Rows[0]["Code"]);
		Assert.True(bll.Delete(ids[0]));
		Assert.True(bll.DeleteList(ids[1] + "," + ids[2]));
		Assert.Equal(0, bll.GetRecordCount(where));
	}

	[Fact]
	public void KeepsDiscounts()
	{
		var bll = new EVBEVO.BLL.HY_DWDis();
		long id = bll.Add(new EVBEVO.Model.HY_DWDis { DWBH = code, DWName = "甲公司", Discount = 0.9m });
		long id2 = bll.Add(new EVBEVO.Model.HY_DWDis { DWBH = code, DWName = "甲公司", Discount = 0.8m });
		EVBEVO.Model.HY_DWDis model = bll.GetModel(id);
		// UpdateTime was never set, yet it is filled in on insert.
		Assert.NotNull(model.UpdateTime);
		model.Discount = 0.85m;
		Assert.True(bll.Update(model));
		Assert.Equal(0.85m, bll.GetModel(id).Discount);
		string where = "DWBH='" + code + "'";
		Assert.Equal(2, bll.GetModelList(where).Count);
		Assert.Equal(2, bll.GetRecordCount(where));
		// With no order given, the test expects the first-added id at position 2 of the two.
		Assert.Equal(id, bll.GetListByPage(where, "", 2, 2).Tables[0].Rows[0]["ID"]);
		Assert.True(bll.Delete(id));
		Assert.True(bll.DeleteList(id2.ToString()));
		Assert.Equal(0, bll.GetRecordCount(where));
	}

	[Fact]
	public void GivesNewestDiscounts()
	{
		var bll = new EVBEVO.BLL.HY_DWDis();
		DateTime now = DateTime.Now;
		bll.Add(new EVBEVO.Model.HY_DWDis { DWBH = code, Discount = 0.9m, UpdateTime = now });
		// For this DWBH, the 0.9 row is a day newer than the 0.8 row.
		bll.Add(new EVBEVO.Model.HY_DWDis { DWBH = code, Discount = 0.8m, UpdateTime = now.AddDays(-1) });
		bll.Add(new EVBEVO.Model.HY_DWDis { DWBH = code + "b", Discount = 0.7m, UpdateTime = now });
		// Both rows for the "b" code share one time, and the test expects the later-added 0.6 to
		// win.
		bll.Add(new EVBEVO.Model.HY_DWDis { DWBH = code + "b", Discount = 0.6m, UpdateTime = now });
		DataRow[] newest = bll.GetNewDWDis().Rows.Cast<DataRow>().Where(r => r["DWBH"].ToString().StartsWith(code)).ToArray();
		Assert.Equal(new[] { 0.9m, 0.6m }, newest.Select(r => (decimal)r["Discount"]));
		Assert.Equal(0.9m, bll.GetDWDisInfo(code).Rows.Cast<DataRow>().Single()["Discount"]);
		// A code that was never added yields an empty table, not an error.
		Assert.Empty(bll.GetDWDisInfo(Unique.Code()).Rows);
	}

	[Fact]
	public void KeepsPurchaseInvoices()
	{
		var bll = new EVBEVO.BLL.SCM_InvocMain();
		// The third bill number holds an apostrophe so that Add, GetModel and the like filter are
		// checked for quoting.
		string[] bills = { code + "1", code + "2", code + "3'" };
		foreach (string bill in bills)
		{
			Assert.True(bll.Add(new EVBEVO.Model.SCM_InvocMain { BillNo = bill, Supplier = "乙公司", Amount = 100m, BillDate = new DateTime(2026, 12, 1) }));
		}
		Assert.True(bll.Exists(bills[0]));
		EVBEVO.Model.SCM_InvocMain model = bll.GetModel(bills[0]);
		Assert.Equal((100m, new DateTime(2026, 12, 1)), (model.Amount, model.BillDate));
		model.Remark = "已付";
		Assert.True(bll.Update(model));
		Assert.Equal("已付", bll.GetModel(bills[0]).Remark);
		string where = "BillNo like '" + code + "%'";
		Assert.Equal(3, bll.GetModelList(where).Count);
		Assert.Equal(3, bll.GetRecordCount(where));
		// Ordered by BillNo, the range from row 2 to row 2 is the second bill.
		Assert.Equal(bills[1], bll.GetListByPage(where, "BillNo", 2, 2).Tables[0].Rows[0]["BillNo"]);
		Assert.True(bll.Delete(bills[0]));
		Assert.False(bll.Exists(bills[0]));
		// DeleteList takes already-quoted values, so the caller doubles the apostrophe in the
		// third bill.
		Assert.True(bll.DeleteList("'" + bills[1] + "', '" + bills[2].Replace("'", "''") + "'"));
		Assert.Equal(0, bll.GetRecordCount(where));
	}
}
