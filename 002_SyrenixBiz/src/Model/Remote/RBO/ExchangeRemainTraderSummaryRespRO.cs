namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商客户缺芯和汇总统计RBO
    /// </summary>
    /// <date>20170810</date>
    public class ExchangeRemainTraderSummaryRespRO
    {
        #region 属性


        /// <summary>
        /// 货主数
        /// </summary>
        public virtual long? ShipperCount { set; get; }

        /// <summary>
        /// 商品数	 
        /// </summary>
        public virtual long? ProductCount { set; get; }

        /// <summary>
        /// 收购单数
        /// </summary>
        public virtual long? CollectOrderCount { set; get; }

        /// <summary>
        /// 收购件数	 
        /// </summary>
        public virtual double? CollectVolume { set; get; }

        /// <summary>
        /// 销售单数
        /// </summary>
        public virtual long? SaleOrderCount { set; get; }

        /// <summary>
        /// 销售件数	 
        /// </summary>
        public virtual double? SaleVolume { set; get; }

        /// <summary>
        /// 剩余件数	
        /// </summary>
        public virtual double? RemainVolume { set; get; }

        /// <summary>
        /// 剩余吨数	
        /// </summary>
        public virtual double? RemainTonnage { set; get; }

        /// <summary>
        /// 单据数
        /// </summary>
        public virtual long? OrderCount { set; get; }

        #endregion
    }
}
