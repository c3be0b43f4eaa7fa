/*
 * Yearly collect figures: volume, tonnage, total and average price, amount, order count and last
 * year's volume. Every field is nullable, so a missing figure stays null instead of 0.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class HomeYearCollectRBO
    {
        public Double? TotalCollectVolume { get; set; }
        public Double? TotalCollectTonnage { get; set; }
        public decimal? TotalCollectPrice { get; set; }
        public decimal? TotalCollectAvgPrice { get; set; }
        public Int64? TotalCollectAmount { get; set; }
        public Int64? TotalOrderNumber { get; set; }
        public Double? TotalLastYearCollectVolume { get; set; }
        public DateTime? LastUpdateTime { get; set; }
    }
}
