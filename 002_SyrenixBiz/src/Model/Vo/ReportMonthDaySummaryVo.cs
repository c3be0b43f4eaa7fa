using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from ExchangeReportTrendThirtyAvgPriceRBO; AvgPrice is worked out by the page.
    /// </summary>
    public class ReportMonthDaySummaryVo
    {
        public DateTime MonthDay { get; set; }

        public decimal Price { get; set; }

        public decimal Volume { get; set; }

        public decimal AvgPrice { get; set; }
    }
}
