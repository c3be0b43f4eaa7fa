namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 首页月度采集RBO
    /// </summary>/// <returns></returns>
    public class HomeLatelyTrendCollectRBO
    {
        /// <summary>
        /// 月度日期
        /// </summary>
        public string MonthDay { get; set; }

        /// <summary>
        /// 月采集量
        /// </summary>
        public Nullable<double> Volume { get; set; }

        /// <summary>
        /// 月采集额
        /// </summary>
        public Nullable<decimal> Price { get; set; }

        /// <summary>
        /// 月采集均价
        /// </summary>
        public Nullable<decimal> AvgPrice { get; set; }


    }
}
