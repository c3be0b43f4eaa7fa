namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商汇总统计汇总详情RO
    /// </summary>
    /// <date>20170811</date>
    public class ExchangeRemainDetailRBO
    {
        #region 属性

        /// <summary>
        /// 货主Id	
        /// </summary>
        public string ShipperId { set; get; }

        /// <summary>
        /// 货主名称	
        /// </summary>
        public string ShipperName { set; get; }


        /// <summary>
        /// 商品Id	
        /// </summary>
        public string ProductId { set; get; }

        /// <summary>
        /// 商品名称	
        /// </summary>
        public string ProductName { set; get; }

        /// <summary>
        /// 收购件数	
        /// </summary>
        public double? CollectVolume { set; get; }

        /// <summary>
        /// 收购金额	
        /// </summary>
        public decimal? CollectPrice { set; get; }

        /// <summary>
        /// 收购均价	
        /// </summary>
        public decimal? CollectAvgPrice { set; get; }
	
        /// <summary>
        /// 销售件数	
        /// </summary>
        public double? SaleVolume { set; get; }

        /// <summary>
        /// 销售金额	
        /// </summary>
        public decimal? SalePrice { set; get; }

        /// <summary>
        /// 销售均价	
        /// </summary>
        public decimal? SaleAvgPrice { set; get; }
	
        /// <summary>
        /// 剩余件数	
        /// </summary>
        public double? RemainVolume { set; get; }

        /// <summary>
        /// 剩余吨数	
        /// </summary>
        public double? RemainTonnage { set; get; }
	
        /// <summary>
        /// 剩余金额	
        /// </summary>
        public decimal? RemainPrice { set; get; }

        /// <summary>
        /// 剩余均价	
        /// </summary>
        public decimal? RemainAvgPrice { set; get; }

		#endregion
    }
}
