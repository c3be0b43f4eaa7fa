/*
 * Last year's collect totals: volume, tonnage, price, average price and amount, all non-nullable
 * decimals that read 0 when unset.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class HomeLastYearCollectVo
    {
        public decimal TotalCollectVolume { get; set; }
        public decimal TotalCollectTunnage { get; set; }
        public decimal TotalCollectPrice { get; set; }
        public decimal TotalCollectAvgPrice { get; set; }
        public decimal TotalCollectAmount { get; set; }
    }
}
