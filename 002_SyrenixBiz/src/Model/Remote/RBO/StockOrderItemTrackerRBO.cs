/*
 * A line item in a stock order snapshot; its product name, amount, single volume, volume and
 * tonnage each sit beside an int flag with the same name plus Changed.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 出入库订单货品项
    /// </summary>
    public class StockOrderItemTrackerRBO
    {
        public string Id { get; set; }
        public int? Sequence { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public int ProductNameChanged { get; set; }
        /// <summary>
        /// OrderId and OrderSn tie the item to its parent order, which holds these items in its
        /// StockOrderItemList.
        /// </summary>
        public string OrderId { get; set; }
        public string OrderSn { get; set; }
        public long? Amount { get; set; }
        public int AmountChanged { get; set; }
        public double? SingleVolume { get; set; }
        public int SingleVolumeChanged { get; set; }
        public double? Volume { get; set; }
        public int VolumeChanged { get; set; }
        public double? Tonnage { get; set; }
        public int TonnageChanged { get; set; }
    }
}
