namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 集散地动态趋势-价格换货交易
    /// </summary>
    /// <date>
    /// 2017.08.17
    /// </date>
    public class ExchangeReportTrendPriceRBO
    {
        #region

        /// <summary>
        /// 商品Id
        /// </summary>
        public string ProductId { set; get; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { set; get; }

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

        /// <summary>
        /// 今日件数
        /// </summary>
        public double? TodayVolume { set; get; }

        /// <summary>
        /// 今日价格
        /// </summary>
        public decimal? ToDayPrice { set; get; }

        /// <summary>
        /// 昨日件数
        /// </summary>
        public double? YesterdayVolume { set; get; }

        /// <summary>
        /// 昨日价格
        /// </summary>
        public decimal? YesterdayPrice { set; get; }

        /// <summary>
        /// 上周今日件数
        /// </summary>
        public double? LastTodayVolume { set; get; }

        /// <summary>
        /// 上周今日价格
        /// </summary>
        public decimal? LastTodayPrice { set; get; }
        #endregion
    }
}
