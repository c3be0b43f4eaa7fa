namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 换货本
    /// </summary>
    public class ExchangeOrderTrackerSearchRBO
    {
        #region 属性

        /// <summary>
        /// 单据编号
        /// </summary>
        public string Sn { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public string OrderTime { get; set; }

        #endregion
    }
}
