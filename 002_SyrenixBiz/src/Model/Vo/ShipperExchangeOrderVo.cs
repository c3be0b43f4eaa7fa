/*
 * Carries one order in a shipper's exchange history for the tracker table and export. The tracker
 * columns cover only the order header fields. Every property carries an ExportField Sequence from
 * 1 to 11 in declaration order, so the quantity and price totals are exported but have no tracker
 * column.
 */
using System;
using Syrenix.SDK.Common.Decorator;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Track;
using Syrenix.SDK.Common.Decorator.For_Table;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 供应商往来明细Vo对象
    /// </summary>
    [Serializable()]
    [TrackerTable(Caption = "订单号", Column = "Id", Width=10, DecorateFormat="Id,BuyerId,AccountId,ShipperId,ProductId,FeatureId")]
    [TrackerTable(Caption = "编号", Column = "Sn", Width = 10)]
    [TrackerTable(Caption = "产品id", Column = "ProductId", Width = 10)]
    [TrackerTable(Caption = "产品名称", Column = "ProductName", Width = 10)]
    [TrackerTable(Caption = "订单时间", Column = "OrderTime", Width = 16, DecorateFormat="OrderTime,AddTime")]
    [TrackerTable(Caption = "订单类型", Column = "OrderType", Width = 4)]
    [TrackerTable(Caption = "订单来源", Column = "Source", Width = 4, DecorateFormat="enum")]
    public class ShipperExchangeOrderVo
    {
        /// <summary>
        /// Its tracker DecorateFormat lists Id with five related ids.
        /// </summary>
        [ExportField(Sequence = 1)]
        public string Id { get; set; }
        [ExportField(Sequence = 2)]
        public string Sn { get; set; }
        [ExportField(Sequence = 3)]
        public string ProductId { get; set; }
        [ExportField(Sequence = 4)]
        public string ProductName { get; set; }
        [ExportField(Sequence = 5)]
        public string OrderTime { get; set; }
        /// <summary>
        /// 1：采购 2：销售
        /// </summary>
        [ExportField(Sequence = 6)]
        public int OrderType { get; set; }
        /// <summary>
        /// An int code whose tracker column is marked enum, unlike the OrderType column.
        /// </summary>
        [ExportField(Sequence = 7)]
        public int Source { get; set; }
        [ExportField(Sequence = 8)]
        public double TotalVolume { get; set; }
        [ExportField(Sequence = 9)]
        public decimal TotalPrice { get; set; }
        [ExportField(Sequence = 10)]
        public double RemainVolume { get; set; }
        /// <summary>
        /// A double kept next to RemainVolume; this class does no conversion between the two.
        /// </summary>
        [ExportField(Sequence = 11)]
        public double RemainTonnage { get; set; }
    }
}
