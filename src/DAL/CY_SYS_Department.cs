/*
 * Department table access; halls are the departments whose DepartmentCode is the hall number. It
 * adds rows, checks for duplicate codes and lists all departments ordered by Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace EVBEVO.DAL
{
	/// <summary>
	/// 数据访问类:CY_SYS_Department（部门，厅的DepartmentCode是厅编号）
	/// </summary>
	public class CY_SYS_Department : BaseDAL<EVBEVO.Model.CY_SYS_Department>
	{
		public CY_SYS_Department() : base("CY_SYS_Department")
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(EVBEVO.Model.CY_SYS_Department model)
		{
			return Convert.ToInt32(Insert(model));
		}

		/// <summary>
		/// 是否存在Id以外编号为TingBH、属性为type的部门
		/// </summary>
		public bool Exists(string TingBH, int type, int Id)
		{
			// type is bound as text to match the string column. Passing the record's own Id lets
			// an edit skip itself, so only other departments count as duplicates.
			return Count("DepartmentCode=$1 and DepartmentProptery=$2 and Id<>$3", TingBH, type.ToString(), Id) > 0;
		}

		protected override List<EVBEVO.Model.CY_SYS_Department> ToList(DataTable dt)
		{
			return new EVBEVO.BLL.CY_SYS_Department().DataTableToList(dt);
		}

		#endregion  BasicMethod
		#region  ExtensionMethod

		/// <summary>
		/// 所有部门
		/// </summary>
		public DataTable GetList()
		{
			return GetList(0, "", "Id").Tables[0];
		}

		/// <summary>
		/// 所有部门的Id和Name
		/// </summary>
		public DataTable GetBindList()
		{
			// Selects only the Id and Name columns, ordered by Id.
			return GetList(0, "", "Id", "Id,Name").Tables[0];
		}
		#endregion  ExtensionMethod
	}
}
