namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商品汇总统计汇总RO
    /// </summary>
    /// <date>20170817</date>
    public class ExchangeRemainProductRBO
    {
        #region 属性

        /// <summary>
        /// 商品标识	
        /// </summary>
        public string ProductId { set; get; }

        /// <summary>
        /// 商品名称	
        /// </summary>
        public string ProductName { set; get; }
	
        /// <summary>
        /// 商品图片路径
        /// </summary>
        public string ProductImageUrl { get; set; }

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
