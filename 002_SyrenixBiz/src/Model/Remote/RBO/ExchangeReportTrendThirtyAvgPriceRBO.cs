namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 集散地动态趋势-直方图-30日换货均价及数量走势图
    /// </summary>
    /// <date>
    /// 2017.08.17
    /// </date>
    public class ExchangeReportTrendThirtyAvgPriceRBO
    {
        #region

        /// <summary>
        /// 时间
        /// </summary>
        public string OrderTime { set; get; }

        /// <summary>
        /// 件数
        /// </summary>
        public double? Volume { set; get; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Price { set; get; }

        /// <summary>
        /// 均价
        /// </summary>
        public decimal? AvgPrice { set; get; }
        #endregion
    }
}
