namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商商品汇总统计汇总详情RO
    /// </summary>
    /// <date>20170817</date>
    public class ExchangeRemainProductGatherRBO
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
        #endregion
    }
}
