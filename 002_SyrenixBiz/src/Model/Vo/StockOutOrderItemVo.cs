/*
 * Carries one stock-out order item for the tracker table. Every property has a tracker column in
 * declaration order. The quantity properties also declare numeric export units with a minimum of
 * 0.0 and three fraction digits. Besides the outgoing Amount and Volume, it carries StockAmount
 * and StockVolume, captioned 入库量 and 入库体积 (stock-in amount and volume). No property carries an
 * ExportField sequence.
 */
using System;
using Syrenix.SDK.Common.Decorator;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Track;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 出库订单项目Vo对象
    /// </summary>
    [Serializable()]
	[TrackerTable(Caption = "id", Column = "Id", Width = 10, DecorateFormat = "Id,OrderId,ProductId")]
    [TrackerTable(Caption = "序号", Column = "Sequence", Width = 4, DecorateFormat = "")]
	[TrackerTable(Caption = "入库订单id", Column = "OrderId", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "入库订单Sn号", Column = "OrderSn", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "产品id", Column = "ProductId", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "产品名称", Column = "ProductName", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "出库量", Column = "Amount", Width = 4, DecorateFormat = "")]
	[TrackerTable(Caption = "单个体积", Column = "SingleVolume", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "出库体积", Column = "Volume", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "入库量", Column = "StockAmount", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "入库体积", Column = "StockVolume", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "创建时间", Column = "AddTime", Width = 16, DecorateFormat = "")]
	[TrackerTable(Caption = "最后修改时间", Column = "LastUpdateTime", Width = 16, DecorateFormat = "")]
	public class StockOutOrderItemVo
    {
        /// <summary>
        /// Its tracker DecorateFormat also lists OrderId and ProductId.
        /// </summary>
        public string Id { get; set; }
        public int Sequence { get; set; }
		public string OrderId { get; set; }
		public string OrderSn { get; set; }
		public string ProductId { get; set; }
		public string ProductName { get; set; }
        /// <summary>
        /// Unit 件, for a whole-number count; its tracker column is only 4 wide.
        /// </summary>
        [ExportFieldNumeric(targetUnit = "件", minValue = 0.0, fractionDigits = 3)]
        public long Amount { get; set; }
		[ExportFieldNumeric(targetUnit = "斤", minValue = 0.0, fractionDigits = 3)]
        public double SingleVolume { get; set; }
		[ExportFieldNumeric(targetUnit = "升", minValue = 0.0, fractionDigits = 3)]
        public double Volume { get; set; }
		/// <summary>
		/// The same unit, 件, as Amount, so the two counts are stated in one unit.
		/// </summary>
		[ExportFieldNumeric(targetUnit = "件", minValue = 0.0, fractionDigits = 3)]
        public long StockAmount { get; set; }
		/// <summary>
		/// Uses 升, like Volume.
		/// </summary>
		[ExportFieldNumeric(targetUnit = "升", minValue = 0.0, fractionDigits = 3)]
        public double StockVolume { get; set; }
		/// <summary>
		/// Both time values are text.
		/// </summary>
		public string AddTime { get; set; }
		public string LastUpdateTime { get; set; }
    }
}
