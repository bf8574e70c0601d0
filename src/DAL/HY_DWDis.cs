/*
 * Partner-unit discount access that adds rows and reads the newest row for each unit number DWBH.
 */
using System;
using System.Data;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:HY_DWDis（协议单位折扣）
	/// </summary>
	public class HY_DWDis : BaseDAL<EVBEVO.Model.HY_DWDis>
	{
		public HY_DWDis() : base("HY_DWDis")
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(EVBEVO.Model.HY_DWDis model)
		{
			return Convert.ToInt64(Insert(model));
		}
		#endregion  BasicMethod

		/// <summary>
		/// 每个协议单位最新的一条
		/// </summary>
		public DataTable GetNewDWDis()
		{
			return Newest("");
		}

		/// <summary>
		/// 一个协议单位最新的一条
		/// </summary>
		public DataTable GetDWDisInfo(string dwbh)
		{
			return Newest("DWBH=$1", dwbh);
		}

		private DataTable Newest(string strWhere, params object[] values)
		{
			// "distinct on" keeps the first row per DWBH in this order, which is the latest
			// UpdateTime, with the higher ID breaking ties. Under desc, PostgreSQL sorts a null
			// UpdateTime first.
			return DbHelperSQL.Query("select distinct on (DWBH) * from HY_DWDis" + Where(strWhere) + " order by DWBH, UpdateTime desc, ID desc", values).Tables[0];
		}
	}
}
