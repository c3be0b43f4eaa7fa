namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 市场价格走势
    /// </summary>/// <returns></returns>
    public class ExchangeReportTrendThirtyRBO
    {
        /// <summary>
        /// 30周总平均价格
        /// </summary>
        public Nullable<decimal> TotalAvgPrice { get; set; }

        /// <summary>
        /// 30周年份平均价格集合
        /// </summary>
        public List<ExchangeReportTrendYearThirtyAvgPriceRBO> TrendYearThirtyAvgPriceList { get; set; }

    }
}
