namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 首页规格数量
    /// </summary>/// <returns></returns>
    public class HomeFeatureVolumeRBO
    {
        /// <summary>
        /// 规格ID
        /// </summary>
        public string FeatureId { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>       
        public string FeatureName { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public Nullable<int> FeatureSequence { get; set; }

        /// <summary>
        /// 交易量
        /// </summary>
        public Nullable<decimal> Volume { get; set; }

        /// <summary>
        /// 交易额
        /// </summary>
        public Nullable<decimal> Price { get; set; }
    }
}
