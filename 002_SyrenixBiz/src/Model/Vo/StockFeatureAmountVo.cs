using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 库存产品批次Vo对象
    /// </summary>
	[Serializable()]
    public class StockFeatureAmountVo
    {
        /// <summary>
        /// 批次Id
        /// </summary>
        public string FeatureId { get; set; }
        /// <summary>
        /// 批次名称
        /// </summary>
        public string FeatureName { get; set; }
        /// <summary>
        /// 件数
        /// </summary>
        public long Amount { get; set; }
    }
}
