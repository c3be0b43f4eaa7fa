namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货单分页查询结果汇总RO
    /// </summary>
    /// <date>20170910</date>
    public class ExchangeCollectOrderListSummaryRBO
    {
        #region 属性

        /// <summary>
        /// 总件数
        /// </summary>
        public virtual decimal? TotalVolume { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal TotalPrice { get; set; }

        /// <summary>
        /// 总均价
        /// </summary>
        public virtual decimal TotalAvgPrice { get; set; }

        ///<summary>
        ///总吨数
        ///</summary>
        public virtual decimal? TotalTonnage { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public virtual int? OrderCount { get; set; }
        #endregion
    }
}
