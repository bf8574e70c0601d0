/*
 * Purchase invoice row; the string BillNo comes first, so it is the key and is written on insert.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 采购发票：BillNo是单号
	/// </summary>
	[Serializable]
	public class SCM_InvocMain
	{
		public string BillNo { get; set; }
		public DateTime? BillDate { get; set; }
		public string Supplier { get; set; }
		public decimal? Amount { get; set; }
		public string Remark { get; set; }
	}
}
