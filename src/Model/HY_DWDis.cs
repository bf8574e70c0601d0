/*
 * Partner-unit discount row; several rows may share a DWBH, and the one with the newest UpdateTime
 * is current.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 协议单位折扣：DWBH是单位编号
	/// </summary>
	[Serializable]
	public class HY_DWDis
	{
		public long ID { get; set; }
		public string DWBH { get; set; }
		public string DWName { get; set; }
		public decimal? Discount { get; set; }
		public DateTime? UpdateTime { get; set; }
	}
}
