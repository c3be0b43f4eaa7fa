namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--货主汇总统计汇总详情结果汇总统计RO
    /// </summary>
    /// <date>20170811</date>
    public class ExchangeRemainShipperGatherSummaryRBO
    {
        #region 属性

        /// <summary>
        /// 收购件数	
        /// </summary>
        public double? CollectVolume { set; get; }

        /// <summary>
        /// 销售件数	
        /// </summary>
        public double? SaleVolume { set; get; }

        /// <summary>
        /// 剩余件数	
        /// </summary>
        public double? RemainVolume { set; get; }

        /// <summary>
        /// 剩余吨数	
        /// </summary>
        public double? RemainTonnage { set; get; }

        /// <summary>
        /// 单据数
        /// </summary>
        public long? OrderCount { set; get; }

        /// <summary>
        /// 货主数
        /// </summary>
        public long? ShipperCount { set; get; }
        #endregion
    }
}
