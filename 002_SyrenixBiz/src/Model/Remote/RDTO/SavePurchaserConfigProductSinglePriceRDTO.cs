using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 设置收购方配置商品单价配置RO
    /// </summary>
    /// <date>20170706</date>
    public class SavePurchaserConfigProductSinglePriceRDTO
    {
        #region 属性

        /// <summary>
        /// 配置值
        /// </summary>
        public string ConfigValue { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 特征数据源
        /// </summary>
        public List<SaveProductFeatureRDTO> ProductFeatureList { get; set; }

        #endregion
    }
}
