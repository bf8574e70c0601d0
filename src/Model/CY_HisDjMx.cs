/*
 * History bill-detail row; id comes first, so BaseDAL uses it as the key and leaves it for the
 * database to generate on insert.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 历史单据明细
	/// </summary>
	[Serializable]
	public class CY_HisDjMx
	{
		public int id { get; set; }
		public string LSH { get; set; }
		public string Code { get; set; }
		public string CodeName { get; set; }
		public string Units { get; set; }
		public decimal? Cnt { get; set; }
		public decimal? Price { get; set; }
		public decimal? PriceTotal { get; set; }
	}
}
