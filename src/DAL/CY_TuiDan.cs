/*
 * Returned-dish record access that inserts either directly, returning the generated ID, or as SQL
 * text for a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:CY_TuiDan（退菜）
	/// </summary>
	public class CY_TuiDan : BaseDAL<EVBEVO.Model.CY_TuiDanModel>
	{
		public CY_TuiDan() : base("CY_TuiDan")
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(EVBEVO.Model.CY_TuiDanModel model)
		{
			return Convert.ToInt64(Insert(model));
		}

		/// <summary>
		/// 增加一条数据的SQL，供调用方在事务中执行
		/// </summary>
		public string Add1(EVBEVO.Model.CY_TuiDanModel model)
		{
			List<object> values = new List<object>();
			string sql = InsertSql(model, values);
			// The values are inlined by ToSqlText and there is no returning clause, so the
			// generated ID does not reach the caller.
			return ToSqlText(sql, values.ToArray());
		}

		protected override List<EVBEVO.Model.CY_TuiDanModel> ToList(DataTable dt)
		{
			return new EVBEVO.BLL.CY_TuiDanBLL().DataTableToList(dt);
		}
		#endregion  BasicMethod
	}
}
