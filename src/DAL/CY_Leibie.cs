/*
 * Category table access: adds categories, lists the big categories and returns the largest big and
 * small category codes.
 */
using System;
using System.Data;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:CY_Leibie（菜品类别）
	/// </summary>
	public class CY_Leibie : BaseDAL<EVBEVO.Model.CY_Leibie>
	{
		public CY_Leibie() : base("CY_Leibie")
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(EVBEVO.Model.CY_Leibie model)
		{
			return Convert.ToInt32(Insert(model));
		}

		#endregion  BasicMethod
		#region  ExtensionMethod

		/// <summary>
		/// 获得菜品大类
		/// </summary>
		public DataSet GetDishType()
		{
			// Big categories are the rows whose SmallCode is null or empty, sorted by BigCode.
			return GetList(0, "Isnull(SmallCode,'')=''", "BigCode");
		}

		/// <summary>
		/// 最大的大类编号
		/// </summary>
		public string GetMaxDLCode()
		{
			// Scans every row, small categories too, and returns "" on an empty table; with the
			// codes "01" and "02" the result is "02".
			return Max("BigCode", "");
		}

		/// <summary>
		/// 最大的小类编号
		/// </summary>
		public string GetMaxXLCode()
		{
			return Max("SmallCode", "");
		}
		#endregion  ExtensionMethod
	}
}
