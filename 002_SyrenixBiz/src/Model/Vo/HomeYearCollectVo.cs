/*
 * Volume and tonnage are doubles here, unlike the decimal collect classes, beside decimal price
 * and average and long counts.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class HomeYearCollectVo
    {
        public double TotalCollectVolume { get; set; }
        public double TotalCollectTonnage { get; set; }
        public decimal TotalCollectPrice { get; set; }
        public decimal TotalCollectAvgPrice { get; set; }
        public long TotalCollectAmount { get; set; }
        public long TotalOrderNumber { get; set; }
        public double TotalLastYearCollectVolume { get; set; }
        /// <summary>
        /// A nullable DateTime, not a string as in other classes.
        /// </summary>
        public DateTime? LastUpdateTime { get; set; }
    }
}
