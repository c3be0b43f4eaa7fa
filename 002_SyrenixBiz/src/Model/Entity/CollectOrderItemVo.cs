/*
 * Holds one collect order line item, tied to its order by CollectOrderId and CollectOrderSn.
 * Volumes are doubles and prices are decimals, and nothing here keeps Volume, Amount, UnitPrice
 * and Price consistent with each other.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class CollectOrderItemVo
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
