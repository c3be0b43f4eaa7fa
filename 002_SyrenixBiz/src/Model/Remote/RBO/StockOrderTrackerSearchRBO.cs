/*
 * Search keys for stock order snapshots: an order number and an order time string.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    public class StockOrderTrackerSearchRBO
    {
        public string Sn { get; set; }
        public string OrderTime { get; set; }
    }
}
