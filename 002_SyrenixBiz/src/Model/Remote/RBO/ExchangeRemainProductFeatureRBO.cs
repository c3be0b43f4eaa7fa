namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端缺芯货主商品特征
    /// </summary>
    /// <date>20170817</date>
    public class ExchangeRemainProductFeatureRBO
    {
        #region 属性

        /// <summary>
        /// 特征标识
        /// </summary>
        public string FeatureId { get; set; }

        /// <summary>
        /// 特征名称
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// 特征序列
        /// </summary>
        public int FeatureSequence { get; set; }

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
        /// 剩余金额	
        /// </summary>
        public decimal? RemainPrice { set; get; }

        /// <summary>
        /// 剩余吨位
        /// </summary>
        public double? RemainTonnage { set; get; }

        /// <summary>
        /// 剩余均价	
        /// </summary>
        public decimal? RemainAvgPrice { set; get; }
		#endregion
    }
}
