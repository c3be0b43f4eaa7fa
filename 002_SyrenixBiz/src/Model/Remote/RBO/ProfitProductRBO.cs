namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 利润明细产品RBO
    /// </summary>/// <returns></returns>
    public class ProfitProductRBO
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>        
        public string ProductName { get; set; }

        /// <summary>
        /// 采集量（公斤）
        /// </summary>
        public Nullable<double> ExchangeCollectVolume { get; set; }

        /// <summary>
        /// 采集额
        /// </summary>
        public Nullable<decimal> ExchangeCollectPrice { get; set; }

        /// <summary>
        /// 采集均价
        /// </summary>
        public Nullable<decimal> ExchangeCollectAvgPrice { get; set; }

        /// <summary>
        /// 销售量（公斤）
        /// </summary>
        public Nullable<double> ExchangeSaleVolume { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public Nullable<decimal> ExchangeSalePrice { get; set; }

        /// <summary>
        /// 销售均价
        /// </summary>
        public Nullable<decimal> ExchangeSaleAvgPrice { get; set; }

        /// <summary>
        /// 剩余量（公斤）
        /// </summary>
        public Nullable<double> RemainVolume { get; set; }

        /// <summary>
        /// 剩余额
        /// </summary>
        public Nullable<decimal> RemainPrice { get; set; }

        /// <summary>
        /// 剩余均价
        /// </summary>
        public Nullable<decimal> RemainAvgPrice { get; set; }

        /// <summary>
        /// 剩余盈亏成本
        /// </summary>
        public Nullable<decimal> RemainProfitLossCost { get; set; }

        /// <summary>
        /// 剩余实计成本
        /// </summary>
        public Nullable<decimal> RemainActualCost { get; set; }

        /// <summary>
        /// 盈亏价格
        /// </summary>
        public Nullable<decimal> ProfitLossPrice { get; set; }

        /// <summary>
        /// 盈亏比率
        /// </summary>
        public Nullable<double> ProfitLossRate { get; set; }

        /// <summary>
        /// 产品利润率
        /// </summary>
        public Nullable<double> ProfitRate { get; set; }

        /// <summary>
        /// 总资产
        /// </summary>
        public Nullable<decimal> TotalAssetPrice { get; set; }
    }
}
