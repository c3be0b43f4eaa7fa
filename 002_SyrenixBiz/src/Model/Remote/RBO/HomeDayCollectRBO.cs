namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 首页天数采集RBO
    /// </summary>/// <returns></returns>
    public class HomeDayCollectRBO
    {
        /// <summary>
        /// 今日采集量
        /// </summary>
        public double TodayCollectVolume { get; set; }

        /// <summary>
        /// 今日采集额
        /// </summary>
        public decimal TodayCollectPrice { get; set; }

        /// <summary>
        /// 今日采集均价
        /// </summary>
        public decimal TodayCollectAvgPrice { get; set; }

        /// <summary>
        /// 今日采集吨数
        /// </summary>
        public double TodayCollectTonnage { get; set; }

        /// <summary>
        /// 今日采集笔数
        /// </summary>
        public int TodayCollectOrderCount { get; set; }

        /// <summary>
        /// 昨日采集量
        /// </summary>
        public double YesterdayCollectVolume { get; set; }

        /// <summary>
        /// 昨日采集额
        /// </summary>
        public decimal YesterdayCollectPrice { get; set; }

        /// <summary>
        /// 昨日采集均价
        /// </summary>
        public decimal YesterdayCollectAvgPrice { get; set; }

        /// <summary>
        /// 昨日采集吨数
        /// </summary>
        public double YesterdayCollectTonnage { get; set; }

        /// <summary>
        /// 昨日采集笔数
        /// </summary>
        public int YesterdayCollectOrderCount { get; set; }

    }
}
