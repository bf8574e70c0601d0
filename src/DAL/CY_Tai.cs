/*
 * Dining-table access keyed by hall number TingBH and table number TaiBH, with Status 0 free, 1
 * open and 2 booked. Opening a dining table is one conditional update that checks the status and
 * the lock and writes the serial number in the same statement. LockTaiFlag and UnLock manage a
 * per-terminal lock. Settling resets the state columns for one dining table, or for every dining
 * table sharing a TeamFlag. Several methods return SQL text instead of running it, so a caller can
 * pass them together to DbHelperSQL.ExecuteSqlTran.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:CY_Tai（台），Status 0空闲 1开台 2已定
	/// </summary>
	public class CY_Tai : BaseDAL<EVBEVO.Model.CY_Tai>
	{
		public CY_Tai() : base("CY_Tai")
		{}
		/// <summary>
		/// 厅编号$1、台编号$2的台
		/// </summary>
		private const string ByBH = "TingBH=$1 and TaiBH=$2";
		/// <summary>
		/// 结台后的台
		/// </summary>
		private const string Restai = "update CY_Tai set Status='0',LSH='',Waiter='',TeamFlag='',LockFlag='',YXJL='',YDLSH='',RS=0,StartTime=null,EndTime=localtimestamp where ";
		/// <summary>
		/// StartTime is cast from the text $3 by the database, so Stime must be a string PostgreSQL
		/// accepts as a timestamp.
		/// </summary>
		private const string UpdateTaiSql = "update CY_Tai set StartTime=cast($3 as timestamp),Waiter=$4,PerKnot=$5,LSH=$6 where " + ByBH;
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(EVBEVO.Model.CY_Tai model)
		{
			// UpdateTime is stamped on the caller's model object itself.
			model.UpdateTime = DateTime.Now;
			return Convert.ToInt64(Insert(model));
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public new bool Update(EVBEVO.Model.CY_Tai model)
		{
			// This method hides base.Update rather than overriding it, so a call through a
			// BaseDAL<CY_Tai> reference skips this stamp.
			model.UpdateTime = DateTime.Now;
			return base.Update(model);
		}

		protected override List<EVBEVO.Model.CY_Tai> ToList(DataTable dt)
		{
			return new EVBEVO.BLL.CY_Tai().DataTableToList(dt);
		}

		/// <summary>
		/// 获得前几行数据，TeamTai是同一Team的台编号
		/// </summary>
		public DataSet GetList1(int Top, string strWhere, string filedOrder)
		{
			// TeamTai lists, sorted and comma-joined, the TaiBH of every dining table with the
			// same non-empty TeamFlag, this one included; rows without a team get null.
			return GetList(Top, strWhere, filedOrder, "*,(select string_agg(b.TaiBH, ',' order by b.TaiBH) from CY_Tai b where b.TeamFlag=CY_Tai.TeamFlag and b.TeamFlag<>'') as TeamTai");
		}

		/// <summary>
		/// 获得厅预定的台
		/// </summary>
		public DataSet GetTing(string strWhere)
		{
			return Select(And("Status='2'", strWhere));
		}

		/// <summary>
		/// 获得厅的台，TingName是厅的名称
		/// </summary>
		public DataSet GetListByTingBH(string tingBH)
		{
			// The left join keeps dining tables whose hall has no department row, with TingName
			// null.
			return DbHelperSQL.Query("select a.*, b.Name as TingName from CY_Tai a left join CY_SYS_Department b on b.DepartmentCode=a.TingBH where a.TingBH=$1 order by a.TaiBH", tingBH);
		}

		/// <summary>
		/// 是否存在记录
		/// </summary>
		public bool Exists(string TingBH, string TaiBH)
		{
			return Count(ByBH, TingBH, TaiBH) > 0;
		}

		/// <summary>
		/// 根据厅编号获得最大的台编号
		/// </summary>
		public string getMaxBHbyTingBH(string TingBH)
		{
			return Max("TaiBH", "TingBH=$1", TingBH);
		}
		#endregion  BasicMethod

		#region 其他

		private void SetStatus(string TingBH, string TaiBH, string status)
		{
			DbHelperSQL.ExecuteSql("update CY_Tai set Status=$3 where " + ByBH, TingBH, TaiBH, status);
		}

		private void SetStatus(List<int> taiIds, string status)
		{
			// ID=any($1) takes the ids as one integer array, so an empty list updates nothing.
			DbHelperSQL.ExecuteSql("update CY_Tai set Status=$2 where ID=any($1)", taiIds.ToArray(), status);
		}

		/// <summary>
		/// 更换台的状态
		/// </summary>
		public void UpdateTaiStatus(string TingBH, string TaiBH, int status)
		{
			SetStatus(TingBH, TaiBH, status.ToString());
		}

		/// <summary>
		/// 更新多个台（厅编号，台编号）的状态
		/// </summary>
		public void UpdateTaiStatus(List<string[]> strBH, int status)
		{
			// The two arrays are unnested side by side, pairing hall i with table i:
			// [["01","02"],["01","03"]] updates tables 02 and 03 of hall 01.
			DbHelperSQL.ExecuteSql("update CY_Tai set Status=$3 from unnest($1::text[], $2::text[]) k(ting, tai) where TingBH=k.ting and TaiBH=k.tai",
				strBH.Select(bh => bh[0]).ToArray(), strBH.Select(bh => bh[1]).ToArray(), status.ToString());
		}

		/// <summary>
		/// 清除台的状态
		/// </summary>
		public void ClearTaiStatus(string TingBH, string TaiBH)
		{
			SetStatus(TingBH, TaiBH, "0");
		}

		public void ClearTaiStatus(List<int> taiIds)
		{
			SetStatus(taiIds, "0");
		}

		/// <summary>
		/// 台已定
		/// </summary>
		public void UpdateTaiDQ(string tingbh, string taibh)
		{
			SetStatus(tingbh, taibh, "2");
		}

		public void UpdateTaiDQ(List<int> taiIds)
		{
			SetStatus(taiIds, "2");
		}

		/// <summary>
		/// 台的状态，没有该台时为null
		/// </summary>
		public object GetTaiStatus(string TingBH, string TaiBH)
		{
			// Returns null both when no row matches and when Status is null.
			return DbHelperSQL.GetSingle("select Status from CY_Tai where " + ByBH, TingBH, TaiBH);
		}

		/// <summary>
		/// 查询台
		/// </summary>
		public DataTable GetTaiBHList(string strWhere)
		{
			return GetList(strWhere).Tables[0];
		}

		public DataTable getTaiListByStrWhere(string strWhere)
		{
			return GetTaiBHList(strWhere);
		}

		/// <summary>
		/// 终端pos锁定台（未锁定或已由pos锁定时），返回影响的行数
		/// </summary>
		public int LockTaiFlag(string tingbh, string taibh, string pos)
		{
			// Returns 1 when the lock is taken or is already held by pos. Returns 0 when another
			// terminal holds it or no such dining table exists.
			return DbHelperSQL.ExecuteSql("update CY_Tai set LockFlag=$3 where " + ByBH + " and coalesce(LockFlag,'') in ('',$3)", tingbh, taibh, pos);
		}

		/// <summary>
		/// 取消锁定标志
		/// </summary>
		public void UnLock(string tingbh, string taibh)
		{
			DbHelperSQL.ExecuteSql("update CY_Tai set LockFlag='' where " + ByBH, tingbh, taibh);
		}

		/// <summary>
		/// 开流水：流水号为日期加4位序号；台已开或被其他终端锁定时返回0
		/// </summary>
		public int CreateLSH(string ting, string tai, string pos, string fwy, string yxjl, int rs, string ydlsh, out string LSH)
		{
			// The serial number is the database's local date as YYYYMMDD followed by the next
			// CY_Tai_LSH sequence value padded to four digits, so value 7 gives the date then
			// "0007". "is distinct from '1'" lets a null status pass, and LockFlag must be null,
			// empty or pos. $3 is pos, $4 fwy (the waiter), $5 yxjl, $6 rs and $7 ydlsh.
			LSH = Convert.ToString(DbHelperSQL.GetSingle("update CY_Tai set Status='1',LSH=to_char(localtimestamp,'YYYYMMDD')||lpad(nextval('CY_Tai_LSH')::text,4,'0'),"
				+ "Waiter=$4,YXJL=$5,RS=$6,YDLSH=$7,StartTime=localtimestamp where " + ByBH
				+ " and Status is distinct from '1' and coalesce(LockFlag,'') in ('',$3) returning LSH", ting, tai, pos, fwy, yxjl, rs, ydlsh));
			// When no row matches, GetSingle returns null and Convert.ToString gives "", so 0
			// means nothing was opened and LSH is "".
			return LSH == "" ? 0 : 1;
		}

		/// <summary>
		/// 更新流水号
		/// </summary>
		public int UpdateLSH(string ting, string tai, string lsh)
		{
			return DbHelperSQL.ExecuteSql("update CY_Tai set LSH=$3 where " + ByBH, ting, tai, lsh);
		}

		/// <summary>
		/// 更新流水号和人数（人数取已有该流水号的台）的SQL
		/// </summary>
		public List<string> UpdateLSHList(string ting, string tai, string lsh)
		{
			// RS is copied from one dining table already holding lsh, with no order deciding
			// which, or is null when none does. The single statement is returned with its values
			// inlined.
			return new List<string> { ToSqlText("update CY_Tai set RS=(select RS from CY_Tai where LSH=$3 limit 1),LSH=$3 where " + ByBH, ting, tai, lsh) };
		}

		/// <summary>
		/// 更新台
		/// </summary>
		public bool UpdateTai(string ting, string tai, string Stime, string Waiter, decimal PerKnot, string lsh)
		{
			return DbHelperSQL.ExecuteSql(UpdateTaiSql, ting, tai, Stime, Waiter, PerKnot, lsh) > 0;
		}

		public string UpdateTaiStr(string ting, string tai, string Stime, string Waiter, decimal PerKnot, string lsh)
		{
			// Uses the same SQL as UpdateTai, but returns it as text for a later transaction
			// instead of running it.
			return ToSqlText(UpdateTaiSql, ting, tai, Stime, Waiter, PerKnot, lsh);
		}

		/// <summary>
		/// 结台后更新
		/// </summary>
		public bool restai(string ting, string tai)
		{
			// Restai clears Status, LSH, waiter, team, lock and head count, sets EndTime to the
			// database's local time, and ends in "where ", so a condition must follow it.
			return DbHelperSQL.ExecuteSql(Restai + ByBH, ting, tai) > 0;
		}

		public string restaistr(string ting, string tai)
		{
			return ToSqlText(Restai + ByBH, ting, tai);
		}

		/// <summary>
		/// 结算后更新同一Team的所有台
		/// </summary>
		public bool JSYH(string teamFlag)
		{
			// Resets every dining table with this TeamFlag, whatever its hall.
			return DbHelperSQL.ExecuteSql(Restai + "TeamFlag=$1", teamFlag) > 0;
		}

		/// <summary>
		/// 设置台（ID以逗号分隔）的team
		/// </summary>
		public bool updateMaxTeamFlag(string Ids, string maxTeamFlag)
		{
			// Ids goes through Keys and is matched against ID as text, so "5,'6'" sets dining
			// tables 5 and 6.
			return DbHelperSQL.ExecuteSql("update CY_Tai set TeamFlag=$1 where cast(ID as text)=any($2)", maxTeamFlag, Keys(Ids)) > 0;
		}

		/// <summary>
		/// 获取所有台的team,以&lt;TingBH,台号列表&gt;
		/// </summary>
		public Dictionary<string, string> getTeamFlag()
		{
			Dictionary<string, string> teams = new Dictionary<string, string>();
			// Groups by hall, not by team: each hall maps to the sorted TaiBH list of all its
			// dining tables that have any non-empty TeamFlag.
			DataTable dt = DbHelperSQL.Query("select TingBH, string_agg(TaiBH, ',' order by TaiBH) from CY_Tai where coalesce(TeamFlag,'')<>'' group by TingBH").Tables[0];
			foreach (DataRow row in dt.Rows)
			{
				teams[row[0].ToString()] = row[1].ToString();
			}
			return teams;
		}
		#endregion
	}
}
