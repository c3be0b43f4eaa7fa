namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 年
    /// </summary>/// <returns></returns>
    public class ExchangeReportTrendYearThirtyAvgPriceRBO
    {
        /// <summary>
        /// 年份
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// 30周平均价格集合
        /// </summary>
        public List<ExchangeReportTrendThirtyAvgPriceRBO> TrendThirtyAvgPriceList { get; set; }
    }
}
