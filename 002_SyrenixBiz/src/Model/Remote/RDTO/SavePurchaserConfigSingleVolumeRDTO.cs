using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 设置收购方配置单皮体积配置RO
    /// </summary>
    /// <date>20170706</date>
    public class SavePurchaserConfigSingleVolumeRDTO
    {
        #region 属性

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
