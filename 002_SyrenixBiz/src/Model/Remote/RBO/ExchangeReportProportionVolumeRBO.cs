namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 撤出比例
    /// </summary>
    /// <date>
    /// 2017.08.17
    /// </date>
    public class ExchangeReportProportionVolumeRBO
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
        #endregion
    }
}
