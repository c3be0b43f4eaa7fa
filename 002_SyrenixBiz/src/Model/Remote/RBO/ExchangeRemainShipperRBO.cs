namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商货主汇总统计汇总RO
    /// </summary>
    /// <date>20170811</date>
    public class ExchangeRemainShipperRBO
    {
        #region 属性

        /// <summary>
        /// 货主标识	
        /// </summary>
        public string ShipperId { set; get; }

        /// <summary>
        /// 货主名称	
        /// </summary>
        public string ShipperName { set; get; }
	
        /// <summary>
        /// 货主照片路径
        /// </summary>
        public string ShipperImgUrl { get; set; }

        /// <summary>
        /// 货主电话
        /// </summary>
        public string ShipperPhone { get; set; }
        /// <summary>
        /// 商品数	
        /// </summary>
        public long? ProductCount { set; get; }
	
        /// <summary>
        /// 特征数	
        /// </summary>
        public long? FeatureCount { set; get; }
	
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
