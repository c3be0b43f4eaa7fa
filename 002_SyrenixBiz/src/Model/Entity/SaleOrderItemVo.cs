/*
 * Holds one sale order line item with the same members as CollectOrderItemVo, including the
 * CollectOrderId and CollectOrderSn references. All members are plain settable properties, so
 * Volume, Amount, UnitPrice and Price are not kept consistent here.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class SaleOrderItemVo
    {
        public string Id { get; set; }
        public string FeatureId { get; set; }
        public string FeatureName { get; set; }
        public string CollectOrderId { get; set; }
        public string CollectOrderSn { get; set; }
        public decimal UnitPrice { get; set; }
        public long Amount { get; set; }
        public double RemnantVolume { get; set; }
        public double SingleVolume { get; set; }
        public double Volume { get; set; }
        public decimal Price { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        public int deleted { get; set; }
    }
}
