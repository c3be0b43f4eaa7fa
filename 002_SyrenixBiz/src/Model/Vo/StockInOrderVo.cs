/*
 * Carries a stock-in order header for export, plus its item list. Each property has an ExportField
 * Sequence from 1 to 21 in declaration order. The item list is a public field rather than a
 * property and has no ExportField.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
	/// 入库订单Vo对象
	/// </summary>
	[Serializable()]
	public class StockInOrderVo
	{
		[ExportField(Sequence = 1)]
		public string Id { get; set; }
		[ExportField(Sequence = 2)]
		public string Sn { get; set; }
		[ExportField(Sequence = 3)]
		public string StockId { get; set; }
		[ExportField(Sequence = 4)]
		public string StockName { get; set; }
		[ExportField(Sequence = 5)]
		public string StockCustomerId { get; set; }
		[ExportField(Sequence = 6)]
		public string StockCustomerName { get; set; }
		[ExportField(Sequence = 7)]
		public string StockCustomerPhone { get; set; }
		[ExportField(Sequence = 8)]
		public string OrderTime { get; set; }
		[ExportField(Sequence = 9)]
		public int Source { get; set; }
		[ExportField(Sequence = 10)]
		public int Status { get; set; }
		/// <summary>
		/// A decimal, the only money value on the header.
		/// </summary>
		[ExportField(Sequence = 11)]
		public decimal OtherPrice { get; set; }
		[ExportField(Sequence = 12)]
		public string AccountId { get; set; }
		[ExportField(Sequence = 13)]
		public string AccountName { get; set; }
		[ExportField(Sequence = 14)]
		public string WorkerId { get; set; }
		[ExportField(Sequence = 15)]
		public string WorkerName { get; set; }
		[ExportField(Sequence = 16)]
		public string Remark { get; set; }
		[ExportField(Sequence = 17)]
		public string AddTime { get; set; }
		[ExportField(Sequence = 18)]
		public string LastUpdateTime { get; set; }
		[ExportField(Sequence = 19)]
		public int Deleted { get; set; }
		/// <summary>
		/// Sync and refresh ids, exported last at sequences 20 and 21.
		/// </summary>
		[ExportField(Sequence = 20)]
		public string SyncId { get; set; }
		[ExportField(Sequence = 21)]
		public string RefreshId { get; set; }

        /// <summary>
        /// Because it is a field, code that reflects over properties only will not see it. It stays
        /// null unless assigned.
        /// </summary>
        public List<StockInOrderItemVo> StockInOrderItemList;
    }
}
