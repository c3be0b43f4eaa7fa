namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 进销存规格数量
    /// </summary>/// <returns></returns>
    public class StockFeatureAmountRBO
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
        public Nullable<Int64> TotalAmount { get; set; }
    }
}
