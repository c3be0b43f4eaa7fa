/*
 * One point of a trend series: a DateTime key with a double volume and decimal price and average
 * price.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class HomeLatelyTrendSummaryVo
    {
        public DateTime MonthDay { get; set; }
        public double Volume { get; set; }
        public decimal Price { get; set; }
        public decimal AvgPrice { get; set; }
    }
}
