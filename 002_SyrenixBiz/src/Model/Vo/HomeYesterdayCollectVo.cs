/*
 * Has the same members and types as HomeToDayCollectVo: decimal volume, tonnage, price and
 * average, and long amount and order counts.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class HomeYesterdayCollectVo
    {
        public decimal TotalCollectVolume { get; set; }
        public decimal TotalCollectTunnage { get; set; }
        public decimal TotalCollectPrice { get; set; }
        public decimal TotalCollectAvgPrice { get; set; }
        public long TotalCollectAmount { get; set; }
        public long TotalOrderNumber { get; set; }
    }
}
