using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from ExchangeReportTrendThirtyRBO: the average price of the period and, per year,
    /// the money and volume of each day.
    /// </summary>
    public class ReportTrendSummaryVo
    {
        public decimal TotalAvgPrice { get; set; }

        public List<ReportYearSummaryVo> YearSummaryList { get; set; }
    }
}
