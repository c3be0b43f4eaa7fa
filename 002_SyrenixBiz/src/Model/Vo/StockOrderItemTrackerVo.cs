/*
 * Carries one stock-order item in the change tracker. Each value has a tracker column, and
 * ProductName, Amount, SingleVolume, Volume and Tonnage each pair with an int Changed column
 * beside it. ProductName and the Changed flags carry NoPrintField, and the quantities are
 * nullable, so an unset value stays null.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Print;
using Syrenix.SDK.Common.Decorator.For_Track;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 库存订单项目追踪Vo对象
    /// </summary>
    [Serializable]
    [TrackerTable("订单项目id", "Id", 20)]
    [TrackerTable("序号", "Sequence", 4)]
    [TrackerTable("产品id", "ProductId", 20)]
    [TrackerTable("产品名称", "ProductName", 20)]
    [TrackerTable("产品名称是否改变", "ProductNameChanged", 8)]
    [TrackerTable("入库订单ID", "OrderId", 20)]
    [TrackerTable("入库订单SnID", "OrderSn", 20)]
    [TrackerTable("入库量", "Amount", 20)]
    [TrackerTable("入库量是否改变", "AmountChanged", 8)]
    [TrackerTable("单个体积", "SingleVolume", 20)]
    [TrackerTable("单个体积是否改变", "SingleVolumeChanged", 8)]
    [TrackerTable("入库体积", "Volume", 20)]
    [TrackerTable("入库体积是否改变", "VolumeChanged", 8)]
    [TrackerTable("吨数", "Tonnage", 20)]
    [TrackerTable("吨数是否改变", "TonnageChanged", 8)]
    public class StockOrderItemTrackerVo
    {
        public string Id { get; set; }

        /// <summary>
        /// Nullable, like the quantities.
        /// </summary>
        public int? Sequence { get; set; }

        public string ProductId { get; set; }

        [NoPrintField]
        public string ProductName { get; set; }

        /// <summary>
        /// An int flag rather than a bool, tracked in an 8-wide column like the other Changed
        /// flags.
        /// </summary>
        [NoPrintField]
        public int ProductNameChanged { get; set; }

        public string OrderId { get; set; }

        public string OrderSn { get; set; }

        /// <summary>
        /// A nullable long, so 0 and null are different values here.
        /// </summary>
        public long? Amount { get; set; }

        [NoPrintField]
        public int AmountChanged { get; set; }

        public double? SingleVolume { get; set; }

        [NoPrintField]
        public int SingleVolumeChanged { get; set; }

        public double? Volume { get; set; }

        [NoPrintField]
        public int VolumeChanged { get; set; }

        public double? Tonnage { get; set; }

        [NoPrintField]
        public int TonnageChanged { get; set; }
    }
}
