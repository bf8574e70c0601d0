/*
 * Department row; Id is the key, DepartmentCode holds the hall number for halls, and
 * DepartmentProptery holds the type that Exists compares as text.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 部门：厅是DepartmentCode为厅编号的部门
	/// </summary>
	[Serializable]
	public class CY_SYS_Department
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public int? ParentId { get; set; }
		public string Powers { get; set; }
		public string DepartmentCode { get; set; }
		public string DepartmentProptery { get; set; }
		public string WarehouseName { get; set; }
		public string Remark { get; set; }
	}
}
