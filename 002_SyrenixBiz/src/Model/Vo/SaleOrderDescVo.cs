/*
 * Carries one sale order line for the tracker table and export, with no print declarations.
 * Class-level TrackerTable entries cover the order header, and the per-line properties declare
 * their own tracker columns. Every property carries an ExportField sequence from 1 to 20 in
 * declaration order. The tracker attributes mix the positional form with the named form (Caption,
 * Column, Width, DecorateFormat).
 */
using System;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Table;
using Syrenix.SDK.Common.Decorator.For_Track;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 销售订单项目明细Vo对象
    /// </summary>
    [Serializable()]
    [TrackerTable("订单号", "Id", 10, "Id,BuyerId,AccountId,ShipperId,ProductId,FeatureId")]
    [TrackerTable("编号", "Sn", 10)]
    [TrackerTable("客户id", "BuyerId", 10)]
    [TrackerTable("客户名称", "BuyerName", 20)]
    [TrackerTable("客户电话", "BuyerPhone", 20)]
    [TrackerTable("账户id", "AccountId", 10)]
    [TrackerTable("账户名称", "AccountName", 20)]
    [TrackerTable("供应商id", "ShipperId", 10)]
    [TrackerTable("供应商名称", "ShipperName", 20)]
    [TrackerTable("产品id", "ProductId", 10)]
    [TrackerTable("产品名称", "ProductName", 20)]
    [TrackerTable("订单时间", "OrderTime", 16, "OrderTime,AddTime")]
    [TrackerTable("订单来源", "Source", 4, "enum")]
    public class SaleOrderDescVo
    {
        /// <summary>
        /// Its tracker column's DecorateFormat lists Id with BuyerId, AccountId, ShipperId,
        /// ProductId and FeatureId.
        /// </summary>
        [ExportField(sequence = 1)]
        public string Id { get; set; }
        [ExportField(sequence = 2)]
        public string Sn { get; set; }
        [ExportField(sequence = 3)]
        public string BuyerId { get; set; }
        [ExportField(sequence = 4)]
        public string BuyerName { get; set; }
        [ExportField(sequence = 5)]
        public string BuyerPhone { get; set; }
        [ExportField(sequence = 6)]
        public string AccountId { get; set; }
        [ExportField(sequence = 7)]
        public string AccountName { get; set; }
        [ExportField(sequence = 8)]
        public string ShipperId { get; set; }
        [ExportField(sequence = 9)]
        public string ShipperName { get; set; }
        [ExportField(sequence = 10)]
        public string ProductId { get; set; }
        [ExportField(sequence = 11)]
        public string ProductName { get; set; }
        /// <summary>
        /// Text rather than a DateTime. Its tracker column's DecorateFormat is OrderTime,AddTime.
        /// </summary>
        [ExportField(sequence = 12)]
        public string OrderTime { get; set; }
        /// <summary>
        /// An int code whose tracker column is marked enum.
        /// </summary>
        [ExportField(sequence = 13)]
        public int Source { get; set; }
        [ExportField(sequence = 14)]
        [TrackerTable(Caption = "项目id", Column = "OrderItemId", Width = 10)]
        public string OrderItemId { get; set; }
        [ExportField(sequence = 15)]
        [TrackerTable("批次id", "FeatureId", 10)]
        public string FeatureId { get; set; }
        [ExportField(sequence = 16)]
        [TrackerTable(Caption = "批次名称", Column = "FeatureName", Width = 20)]
        public string FeatureName { get; set; }
        /// <summary>
        /// A double here, unlike the string SingleVolume of SaleOrderDescExportVo. Its tracker
        /// column names Feature.SingleVolume.
        /// </summary>
        [ExportField(sequence = 17)]
        [TrackerTable(Caption = "单品单量", Column = "SingleVolume", Width = 20, DecorateFormat = "Feature.SingleVolume")]
        public double SingleVolume { get; set; }
        [ExportField(sequence = 18)]
        [TrackerTable(Caption = "批次总量", Column = "Volume", Width = 20, DecorateFormat = "Feature.Volume")]
        public double Volume { get; set; }
        /// <summary>
        /// Its tracker column reads Feature.UnitPrice. The caption 市场价 means market price, and 参考价
        /// on Price means reference price.
        /// </summary>
        [ExportField(sequence = 19)]
        [TrackerTable(Caption = "市场价", Column = "UnitPrice", Width = 10, DecorateFormat = "Feature.UnitPrice")]
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// Non-nullable here, so an unset price is 0, whereas SaleOrderDescExportVo declares Price
        /// as decimal?.
        /// </summary>
        [ExportField(sequence = 20)]
        [TrackerTable(Caption = "参考价", Column = "Price", Width = 20, DecorateFormat = "Feature.Price")]
        public decimal Price { get; set; }
    }
}
