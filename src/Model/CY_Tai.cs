/*
 * Dining-table row; ID is the key. Status is text: 0 free, 1 open, 2 booked. LSH is the serial
 * number written by CreateLSH, LockFlag names the terminal holding the lock, and TeamFlag groups
 * dining tables that are settled together. UpdateTime is stamped by the DAL's Add and Update.
 */
using System;
namespace EVBEVO.Model
{
	/// <summary>
	/// 台：Status 0空闲 1开台 2已定
	/// </summary>
	[Serializable]
	public class CY_Tai
	{
		public long ID { get; set; }
		public decimal? HourFees { get; set; }
		public decimal? FeesPercent { get; set; }
		public decimal? PersonFees { get; set; }
		public decimal? FeesMoney { get; set; }
		public decimal? MaxMoney { get; set; }
		public decimal? MinCostMoney { get; set; }
		public decimal? PerKnot { get; set; }
		public string TeamFlag { get; set; }
		public string LockFlag { get; set; }
		public string Waiter { get; set; }
		public string TingBH { get; set; }
		public string Remark { get; set; }
		public string LSH { get; set; }
		public decimal? RoomFees { get; set; }
		public long? floorid { get; set; }
		public long? taiid { get; set; }
		public DateTime? UpdateTime { get; set; }
		public string TaiProptery { get; set; }
		public string TaiBH { get; set; }
		public string TaiName { get; set; }
		public int? MaxPerson { get; set; }
		public string Status { get; set; }
		public DateTime? StartTime { get; set; }
		public DateTime? EndTime { get; set; }
		public int? FeesType { get; set; }
		public int? BookFlag { get; set; }
	}
}
