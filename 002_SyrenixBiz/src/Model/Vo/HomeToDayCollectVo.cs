/*
 * Decimal volume, tonnage, price and average price with long amount and order counts; every member
 * reads 0 when unset.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class HomeToDayCollectVo
    {
        public decimal TotalCollectVolume { get; set; }
        public decimal TotalCollectTunnage { get; set; }
        public decimal TotalCollectPrice { get; set; }
        public decimal TotalCollectAvgPrice { get; set; }
        public long TotalCollectAmount { get; set; }
        public long TotalOrderNumber { get; set; }
    }
}
