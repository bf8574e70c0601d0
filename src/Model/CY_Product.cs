/*
 * Dish row mapped by name onto the CY_Product columns. ID is first and numeric, so it is the key
 * and is never inserted. Nullable properties left null are skipped on insert so column defaults
 * apply. DelFlag and ISDis have no property, so their values come only from the database.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 菜品：LBCode是菜品所属小类的编号
	/// </summary>
	[Serializable]
	public class CY_Product
	{
		public long ID { get; set; }
		public string CFPrint1 { get; set; }
		public string CFPrint2 { get; set; }
		public string CFprint3 { get; set; }
		public string CFPrint4 { get; set; }
		public string CFZDPrint { get; set; }
		public string ZCPrint { get; set; }
		public string PCPrint { get; set; }
		public int? LimiTime { get; set; }
		public string Marker { get; set; }
		public string Pic { get; set; }
		public string LBCode { get; set; }
		public string Remark { get; set; }
		public string Memo { get; set; }
		public long? goodsid { get; set; }
		public int? PersonCount { get; set; }
		public string Code { get; set; }
		public string CodeName { get; set; }
		public string PYM { get; set; }
		public decimal? MaxDiscount { get; set; }
		public int? TBFlag { get; set; }
		public int? CaclType { get; set; }
		public string MarkType { get; set; }
	}
}
