/*
 * Tests of the category and dish classes. xUnit builds a new instance per test, so each test gets
 * its own code from Unique.Code() for its rows. Column returns one column's values as sorted
 * strings so the assertions ignore row order.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVBEVO.BLL;
using Xunit;
using Dish = EVBEVO.Model.CY_Product;
using Leibie = EVBEVO.Model.CY_Leibie;

public class MenuTests
{
	readonly CY_Leibie leibie = new CY_Leibie();
	readonly CY_Product product = new CY_Product();
	readonly string code = Unique.Code();

	static IEnumerable<string> Column(DataTable dt, string name)
	{
		return dt.Rows.Cast<DataRow>().Select(r => r[name].ToString()).OrderBy(s => s);
	}

	[Fact]
	public void KeepsCategoryRecords()
	{
		int id = leibie.Add(new Leibie { BigCode = code, SmallCode = "", Name = "热菜" });
		int id2 = leibie.Add(new Leibie { BigCode = code, SmallCode = code + "1", Name = "炒菜" });
		int id3 = leibie.Add(new Leibie { BigCode = code, SmallCode = code + "2", Name = "蒸菜" });
		Leibie model = leibie.GetModel(id);
		model.Name = "凉菜";
		Assert.True(leibie.Update(model));
		Assert.Equal("凉菜", leibie.GetModel(id).Name);
		string where = "BigCode='" + code + "'";
		Assert.Equal(3, leibie.GetModelList(where).Count);
		Assert.Equal(3, leibie.GetRecordCount(where));
		// With the rows "", code1 and code2 ordered by SmallCode, rows 2 to 3 are code1 and code2.
		DataTable page = leibie.GetListByPage(where, "SmallCode", 2, 3).Tables[0];
		Assert.Equal(new[] { code + "1", code + "2" }, Column(page, "SmallCode"));
		// An empty order defaults to key descending, so row 1 is the last insert, id3.
		Assert.Equal(id3, leibie.GetListByPage(where, "", 1, 1).Tables[0].Rows[0]["ID"]);
		Assert.True(leibie.Delete(id));
		Assert.Null(leibie.GetModel(id));
		Assert.True(leibie.DeleteList(id2 + "," + id3));
		Assert.Equal(0, leibie.GetRecordCount(where));
	}

	[Fact]
	public void FindsBigAndSmallCategories()
	{
		// The quote in these codes runs through every lookup below.
		string quoted = code + "'";
		leibie.Add(new Leibie { BigCode = quoted, SmallCode = "", Name = "汤" });
		leibie.Add(new Leibie { BigCode = quoted, SmallCode = "s'1", Name = "清汤" });
		Assert.True(leibie.BigExists(quoted));
		Assert.Equal("汤", leibie.GetBig(quoted).Rows.Cast<DataRow>().Single()["Name"]);
		Assert.False(leibie.BigExists(code));
		Assert.True(leibie.SmallExists(quoted, "s'1"));
		Assert.Equal("清汤", leibie.GetSmall(quoted, "s'1").Rows[0]["Name"]);
		// An empty small code must not match the big category row.
		Assert.False(leibie.SmallExists(quoted, ""));
		DataTable types = leibie.GetDishType().Tables[0];
		Assert.Contains(quoted, Column(types, "BigCode"));
		Assert.All(types.Rows.Cast<DataRow>(), r => Assert.Equal("", r["SmallCode"].ToString()));
	}

	[Fact]
	public void GivesLargestCategoryCodes()
	{
		// Removes every category so the maxima start from an empty table, where Max yields "".
		leibie.DeleteList(string.Join(",", leibie.GetModelList("").Select(l => l.ID)));
		Assert.Equal(("", ""), (leibie.GetMaxDLCode(), leibie.GetMaxXLCode()));
		leibie.Add(new Leibie { BigCode = "01", SmallCode = "" });
		leibie.Add(new Leibie { BigCode = "02", SmallCode = "" });
		// The big categories have SmallCode "", so the small maximum is still "".
		Assert.Equal(("02", ""), (leibie.GetMaxDLCode(), leibie.GetMaxXLCode()));
		leibie.Add(new Leibie { BigCode = "01", SmallCode = "0102" });
		leibie.Add(new Leibie { BigCode = "01", SmallCode = "0101" });
		// "0102" was added before "0101" and still wins, so the result follows value order, not
		// insert order.
		Assert.Equal(("02", "0102"), (leibie.GetMaxDLCode(), leibie.GetMaxXLCode()));
	}

	long AddDish(string lbCode, string dishCode, string markType = "菜")
	{
		return product.Add(new Dish { LBCode = lbCode, Code = dishCode, CodeName = "菜" + dishCode, MarkType = markType, MaxDiscount = 0.8m, LimiTime = 30 });
	}

	[Fact]
	public void KeepsDishRecords()
	{
		long id = AddDish(code, code + "1");
		long id2 = AddDish(code, code + "2");
		long id3 = AddDish(code, code + "3");
		Dish dish = product.GetModel(id);
		Assert.Equal((code + "1", 0.8m, 30), (dish.Code, dish.MaxDiscount, dish.LimiTime));
		dish.CodeName = "宫保鸡丁";
		Assert.True(product.Update(dish));
		Assert.Equal("宫保鸡丁", product.GetModel(id).CodeName);
		string where = "LBCode='" + code + "'";
		List<Dish> dishes = product.GetModelList(where);
		Assert.Equal(3, dishes.Count);
		Assert.Equal(3, product.ListToDataTable(dishes).Rows.Count);
		Assert.Equal(3, product.GetRecordCount(where));
		DataTable top = product.GetList(2, where, "Code desc", "Code,CodeName").Tables[0];
		Assert.Equal(2, top.Columns.Count);
		// Ordered by Code desc and limited to 2 rows, the first row is code3, and only the two
		// named columns come back.
		Assert.Equal(code + "3", top.Rows[0]["Code"]);
		// Delete removes the row outright, so GetModel(id) then finds nothing.
		Assert.True(product.Delete(id));
		Assert.Null(product.GetModel(id));
		Assert.True(product.DeleteList(id2 + "," + id3));
		Assert.Equal(0, product.GetRecordCount(where));
	}

	[Fact]
	public void SoftDeletesDishByCode()
	{
		AddDish(code, code + "1");
		AddDish(code, code + "2");
		Assert.Equal("菜" + code + "1", product.GetModel(code + "1").CodeName);
		Assert.Equal(code + "2", product.GetModelByCode(code + "2").Code);
		Assert.True(product.DeleteByCode(code + "2"));
		// The string overloads hide soft-deleted dishes, while getMaxCode still sees code2.
		Assert.Null(product.GetModel(code + "2"));
		Assert.Null(product.GetModelByCode(code + "2"));
		Assert.Equal(new[] { code + "1" }, Column(product.GetProductBySmallCode(code), "Code"));
		Assert.Equal(code + "2", product.getMaxCode(code));
	}

	[Fact]
	public void QueriesMenu()
	{
		string small1 = code + "1", small2 = code + "2", empty = code + "3";
		leibie.Add(new Leibie { BigCode = code, SmallCode = "", Name = "大类" });
		foreach (string small in new[] { small1, small2, empty })
		{
			leibie.Add(new Leibie { BigCode = code, SmallCode = small, Name = "小类" });
		}
		AddDish(small1, small1 + "a");
		AddDish(small2, small2 + "a", "套餐");
		// This dish sits under the big code itself, so the by-category queries skip it, while the
		// like filter below counts it and gives 3.
		AddDish(code, code + "a");
		string[] both = { small1 + "a", small2 + "a" };
		Assert.Equal(both, Column(product.GetProductByLeiBie(code).Tables[0], "Code"));
		Assert.Equal(both, Column(product.GetProductListByLieBie(code).Tables[0], "Code"));
		Assert.Equal(new[] { small1 + "a" }, Column(product.GetDish(small1).Tables[0], "Code"));
		// A small category without dishes yields an empty table, not null.
		Assert.Empty(product.GetProductBySmallCode(empty).Rows);
		string where = "LBCode like '" + code + "%'";
		Assert.Equal(3, product.GetProductByStrWhere(where).Tables[0].Rows.Count);
		Assert.Equal(3, product.GetProductListByWhere(where).Rows.Count);
		Assert.Single(product.GetProductByInput("Code='" + code + "a'").Rows);
		Assert.Contains(small2 + "a", Column(product.GetTCList(), "Code"));
		Assert.DoesNotContain(small1 + "a", Column(product.GetTCList(), "Code"));
	}

	[Fact]
	public void SetsDishDisplay()
	{
		long id = AddDish(code, code + "1");
		// ISDis is not a model property, so the insert never writes it and the 1 read here comes
		// from the database.
		Assert.Equal(1, product.GetList("ID=" + id).Tables[0].Rows[0]["ISDis"]);
		product.SetISDis(id, 0);
		Assert.Equal(0, product.GetList("ID=" + id).Tables[0].Rows[0]["ISDis"]);
		// A category with no dishes gives "" from getMaxCode.
		Assert.Equal("", product.getMaxCode(Unique.Code()));
	}
}
