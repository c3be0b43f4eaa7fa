/*
 * Groups daily summaries under an integer year, unlike ReportYearCollectVolumeVo, whose year is a
 * string.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from ExchangeReportTrendYearThirtyAvgPriceRBO.
    /// </summary>
    public class ReportYearSummaryVo
    {
        public int Year { get; set; }

        public List<ReportMonthDaySummaryVo> MonthDaySummaryList { get; set; }
    }
}
