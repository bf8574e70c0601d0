/*
 * Exercises the CY_Tai table layer, grouping tables by a TingBH that is unique to each test
 * instance. AddTai builds rows under that TingBH, and Where gives the matching filter, so
 * assertions only see this test's tables. The tests walk a table through opening (lock,
 * CreateLSH), status changes, joining into a team and checkout (restai, JSYH). They also cover
 * each method that returns SQL text, which is then run through DbHelperSQL.ExecuteSqlTran.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVBEVO.BLL;
using Xunit;
using Tai = EVBEVO.Model.CY_Tai;

public class TaiTests
{
	readonly CY_Tai bll = new CY_Tai();
	readonly string ting = Unique.Code();

	long AddTai(string taiBH, string status = "0", string team = null)
	{
		// New tables default to status "0" and no team. The name is "台" plus the number, e.g.
		// "台01".
		return bll.Add(new Tai { TingBH = ting, TaiBH = taiBH, TaiName = "台" + taiBH, Status = status, TeamFlag = team });
	}

	string Where()
	{
		return "TingBH='" + ting + "'";
	}

	[Fact]
	public void KeepsTableRecords()
	{
		long id = AddTai("01");
		long id2 = AddTai("02");
		long id3 = AddTai("03");
		Tai tai = bll.GetModel(id);
		Assert.Equal("台01", tai.TaiName);
		// BookFlag is never set, yet it reads back 1.
		Assert.Equal(1, tai.BookFlag);
		tai.Waiter = "王";
		Assert.True(bll.Update(tai));
		Assert.Equal("王", bll.GetModel(id).Waiter);
		Assert.True(bll.Exists(id) && bll.Exists(ting, "02"));
		Assert.False(bll.Exists(ting, "04"));
		Assert.Equal("03", bll.getMaxBHbyTingBH(ting));
		// A TingBH with no tables gives "", not null.
		Assert.Equal("", bll.getMaxBHbyTingBH(Unique.Code()));
		// The first argument caps the row count, so only the top two of 03, 02, 01 come back.
		DataTable top = bll.GetList(2, Where(), "TaiBH desc").Tables[0];
		Assert.Equal(new[] { "03", "02" }, top.Rows.Cast<DataRow>().Select(r => r["TaiBH"].ToString()));
		Assert.True(bll.Delete(id));
		Assert.False(bll.Exists(id));
		Assert.True(bll.DeleteList(id2 + "," + id3));
		Assert.Empty(bll.GetModelList(Where()));
	}

	[Fact]
	public void ListsTables()
	{
		string team = Unique.Code();
		AddTai("01", "2", team);
		AddTai("02", "0", team);
		AddTai("03");
		// A department whose DepartmentCode equals the TingBH supplies the TingName column in
		// GetListByTingBH.
		new CY_SYS_Department().Add(new EVBEVO.Model.CY_SYS_Department { Name = "大厅", DepartmentCode = ting });
		DataTable teams = bll.GetList1(0, Where(), "TaiBH").Tables[0];
		// Tables sharing a TeamFlag list all their numbers, comma-joined, in TeamTai. Table 03 has
		// no team and gets an empty value.
		Assert.Equal("01,02", teams.Rows[0]["TeamTai"]);
		Assert.Equal("", teams.Rows[2]["TeamTai"].ToString());
		DataTable byTing = bll.GetListByTingBH(ting).Tables[0];
		Assert.Equal(3, byTing.Rows.Count);
		// Row 0 is table 01, the first of the three added.
		Assert.Equal("大厅", byTing.Rows[0]["TingName"]);
		// Of the three tables, the test expects only 01, the one with status "2", to come back.
		Assert.Equal("01", bll.GetTing(Where()).Tables[0].Rows.Cast<DataRow>().Single()["TaiBH"]);
		Assert.Equal(3, bll.GetTaiBH(Where()).Rows.Count);
		Assert.Single(bll.getTaiListByStrWhere(Where() + " and TaiBH='03'").Rows);
	}

	[Fact]
	public void ChangesTableStatus()
	{
		long id1 = AddTai("01");
		long id2 = AddTai("02");
		bll.UpdateTaiStatus(ting, "01", 1);
		// GetTaiStatus returns an int, while the model's Status is a string.
		Assert.Equal(1, bll.GetTaiStatus(ting, "01"));
		bll.UpdateTaiStatus(new List<string[]> { new[] { ting, "01" }, new[] { ting, "02" } }, 2);
		Assert.Equal(2, bll.GetTaiStatus(ting, "02"));
		bll.ClearTaiStatus(ting, "01");
		Assert.Equal(0, bll.GetTaiStatus(ting, "01"));
		bll.UpdateTaiStatus(new List<int> { (int)id1, (int)id2 }, 1);
		Assert.All(bll.GetModelList(Where()), t => Assert.Equal("1", t.Status));
		bll.ClearTaiStatus(new List<int> { (int)id1, (int)id2 });
		Assert.All(bll.GetModelList(Where()), t => Assert.Equal("0", t.Status));
		// UpdateTaiDQ sets status 2, whether it is given a TingBH and number or a list of ids.
		bll.UpdateTaiDQ(ting, "01");
		Assert.Equal(2, bll.GetTaiStatus(ting, "01"));
		bll.UpdateTaiDQ(new List<int> { (int)id2 });
		Assert.Equal(2, bll.GetTaiStatus(ting, "02"));
	}

	[Fact]
	public void LocksTableForOneTerminal()
	{
		AddTai("01");
		Assert.Equal(1, bll.LockTaiFlag(ting, "01", "pos1"));
		// Locking again from the terminal that holds the lock still succeeds, while another
		// terminal gets 0 until UnLock.
		Assert.Equal(1, bll.LockTaiFlag(ting, "01", "pos1"));
		Assert.Equal(0, bll.LockTaiFlag(ting, "01", "pos2"));
		bll.UnLock(ting, "01");
		Assert.Equal(1, bll.LockTaiFlag(ting, "01", "pos2"));
	}

	[Fact]
	public void OpensTable()
	{
		AddTai("01");
		AddTai("02");
		bll.LockTaiFlag(ting, "01", "pos1");
		// A table locked by another terminal cannot be opened, and the out value comes back empty.
		Assert.Equal(0, bll.CreateLSH(ting, "01", "pos2", "王", "李", 4, "", out string lsh));
		Assert.Equal("", lsh);
		Assert.Equal(1, bll.CreateLSH(ting, "01", "pos1", "王", "李", 4, "YD1", out lsh));
		// The new LSH is today's date followed by four digits, e.g. 202612130001.
		Assert.Matches("^" + System.DateTime.Now.ToString("yyyyMMdd") + "[0-9]{4}$", lsh);
		Tai tai = bll.GetModelList(Where() + " and TaiBH='01'").Single();
		Assert.Equal(("1", lsh, "王"), (tai.Status, tai.LSH, tai.Waiter));
		Assert.NotNull(tai.StartTime);
		// A table that is already open cannot be opened again, even by the terminal holding the
		// lock.
		Assert.Equal(0, bll.CreateLSH(ting, "01", "pos1", "王", "李", 4, "", out _));
		Assert.Equal(1, bll.UpdateLSH(ting, "02", "x"));
		EVBEVO.DAL.DbHelperSQL.ExecuteSqlTran(bll.UpdateLSHList(ting, "02", lsh));
		// Table 02 now carries table 01's LSH, and its RS reads 4, the guest count passed when 01
		// was opened.
		Assert.Equal(4, bll.GetListByTingBH(ting).Tables[0].Rows[1]["RS"]);
		Assert.True(bll.UpdateTai(ting, "02", "2026-12-13 11:30:00", "赵", 10.5m, "L1"));
		tai = bll.GetModelList(Where() + " and TaiBH='02'").Single();
		Assert.Equal(("赵", 10.5m, "L1", new System.DateTime(2026, 12, 13, 11, 30, 0)), (tai.Waiter, tai.PerKnot, tai.LSH, tai.StartTime));
		// The apostrophes check that UpdateTaiStr quotes its values in the SQL it returns.
		string sql = bll.UpdateTaiStr(ting, "02", "2026-12-14 12:00:00", "O'Neil", 8m, "L'2");
		Assert.Equal(1, EVBEVO.DAL.DbHelperSQL.ExecuteSqlTran(new List<string> { sql }));
		tai = bll.GetModelList(Where() + " and TaiBH='02'").Single();
		Assert.Equal(("O'Neil", 8m, "L'2", new System.DateTime(2026, 12, 14, 12, 0, 0)), (tai.Waiter, tai.PerKnot, tai.LSH, tai.StartTime));
	}

	[Fact]
	public void ChecksOut()
	{
		string team = Unique.Code();
		AddTai("01");
		AddTai("02", "1", team);
		AddTai("03", "1", team);
		bll.CreateLSH(ting, "01", "pos1", "王", "", 2, "", out _);
		Assert.True(bll.restai(ting, "01"));
		Tai tai = bll.GetModelList(Where() + " and TaiBH='01'").Single();
		// Checkout empties LSH, Waiter and LockFlag, clears StartTime and sets EndTime.
		Assert.Equal(("0", "", "", "", null), (tai.Status, tai.LSH, tai.Waiter, tai.LockFlag, tai.StartTime));
		Assert.NotNull(tai.EndTime);
		Assert.Equal(0, bll.GetListByTingBH(ting).Tables[0].Rows[0]["RS"]);
		bll.UpdateLSH(ting, "01", "x");
		EVBEVO.DAL.DbHelperSQL.ExecuteSqlTran(new List<string> { bll.restaistr(ting, "01") });
		Assert.Equal("", bll.GetModelList(Where() + " and TaiBH='01'").Single().LSH);
		// JSYH resets status and TeamFlag for every table in the team, including 02 and 03, which
		// were never opened.
		Assert.True(bll.JSYH(team));
		Assert.All(bll.GetModelList(Where()), t => Assert.Equal(("0", ""), (t.Status, t.TeamFlag)));
	}

	[Fact]
	public void JoinsTables()
	{
		long id1 = AddTai("01");
		long id2 = AddTai("02");
		AddTai("03");
		// The first argument is a comma-separated id list, and every listed table gets the given
		// team flag.
		Assert.True(bll.updateMaxTeamFlag(id1 + "," + id2, Unique.Code()));
		// getTeamFlag is keyed by TingBH, and its value lists that TingBH's team members by
		// number.
		Assert.Equal("01,02", bll.getTeamFlag()[ting]);
		// An id that matches no table makes the update report false.
		Assert.False(bll.updateMaxTeamFlag("0", "x"));
	}

	[Fact]
	public void MissingTableIsRefused()
	{
		// No table 01 exists under this TingBH, so the status reads 0, locking fails and checkout
		// reports false.
		Assert.Equal(0, bll.GetTaiStatus(ting, "01"));
		Assert.Equal(0, bll.LockTaiFlag(ting, "01", "pos1"));
		Assert.False(bll.restai(ting, "01"));
	}
}
