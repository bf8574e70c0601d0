/*
 * Inserts history bill-detail rows; the int id is numeric, so the database assigns it and Add
 * returns it.
 */
using System;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:CY_HisDjMx（历史单据明细）
	/// </summary>
	public class CY_HisDjMx : BaseDAL<EVBEVO.Model.CY_HisDjMx>
	{
		public CY_HisDjMx() : base("CY_HisDjMx")
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(EVBEVO.Model.CY_HisDjMx model)
		{
			return Convert.ToInt32(Insert(model));
		}
		#endregion  BasicMethod
	}
}
