namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 首页昨日今日采购量
    /// </summary>
    public class HomeDayCollectVo
    {
        /// <summary>
        /// 今日采购重量
        /// </summary>
        public double TodayCollectVolume { get; set; }

        /// <summary>
        /// 今日采购金额
        /// </summary>
        public decimal TodayCollectPrice { get; set; }
        /// <summary>
        /// 今日采购均价
        /// </summary>
        public decimal TodayCollectAvgPrice { get; set; }

        /// <summary>
        /// 今日采购吨数
        /// </summary>
        public double TodayCollectTonnage { get; set; }


        /// <summary>
        /// 今日采购单数
        /// </summary>
        public int TodayCollectOrderCount { get; set; }

        /// <summary>
        /// 昨日采购重量
        /// </summary>
        public double YesterdayCollectVolume { get; set; }

        /// <summary>
        /// 昨日采购金额
        /// </summary>
        public decimal YesterdayCollectPrice { get; set; }

        /// <summary>
        /// 昨日采购均价
        /// </summary>
        public decimal YesterdayCollectAvgPrice { get; set; }

        /// <summary>
        /// 昨日采购吨数
        /// </summary>
        public double YesterdayCollectTonnage { get; set; }


        /// <summary>
        /// 昨日采购单数
        /// </summary>
        public int YesterdayCollectOrderCount { get; set; }
    }
}
