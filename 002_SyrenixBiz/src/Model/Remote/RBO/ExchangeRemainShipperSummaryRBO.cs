namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商货主汇总统计汇总详情结果汇总统计RO
    /// </summary>
    /// <date>20170811</date>
    public class ExchangeRemainShipperSummaryRBO
    {
        #region 属性

        /// <summary>
        /// 货主数	
        /// </summary>
        public long? ShipperCount { set; get; }

        /// <summary>
        /// 商品数	
        /// </summary>
        public long? ProductCount { set; get; }
	

        /// <summary>
        /// 剩余件数	
        /// </summary>
        public double? RemainVolume { set; get; }

        /// <summary>
        /// 剩余吨数	
        /// </summary>
        public double? RemainTonnage { set; get; }
		#endregion
    }
}
