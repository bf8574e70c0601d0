/*
 * Returned-dish record; ID is the numeric key left to the database. Nullable fields left null are
 * omitted from the insert SQL that CY_TuiDan builds. DateTime values inlined by ToSqlText keep up
 * to seven fraction digits.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 退菜记录
	/// </summary>
	[Serializable]
	public class CY_TuiDanModel
	{
		public long ID { get; set; }
		public string LSH { get; set; }
		public string TingBH { get; set; }
		public string TingName { get; set; }
		public string TaiBH { get; set; }
		public string TaiName { get; set; }
		public DateTime? JDSJ { get; set; }
		public string JDPerson { get; set; }
		public string Code { get; set; }
		public string CodeName { get; set; }
		public string Units { get; set; }
		public decimal? OldCnt { get; set; }
		public decimal? Cnt { get; set; }
		public decimal? Price { get; set; }
		public decimal? HYPrice { get; set; }
		public decimal? PriceTotal { get; set; }
		public string Remark { get; set; }
		public string OperPerson { get; set; }
		public string CheckPerson { get; set; }
		public DateTime? TDSJ { get; set; }
		public long? ReID { get; set; }
		public string Remark1 { get; set; }
		public string Remark2 { get; set; }
		public string Remark3 { get; set; }
		public string Remark4 { get; set; }
	}
}
