/*
 * Carries a stock-out order header for export, plus a list of StockOutOrderItemVo items. Each
 * header property has an ExportField Sequence from 1 to 18 in declaration order. Unlike
 * StockInOrderVo, it holds no Deleted, SyncId or RefreshId, and its item list is a property rather
 * than a field.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
	/// 出库订单Vo对象
	/// </summary>
	[Serializable()]
	public class StockOutOrderVo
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

        /// <summary>
        /// Has no ExportField, so it sits outside the numbered export columns. It stays null until
        /// assigned.
        /// </summary>
        public List<StockOutOrderItemVo> StockOutOrderItemList { get; set; }
    }
}
