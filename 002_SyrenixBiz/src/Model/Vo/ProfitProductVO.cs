namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Per-product profit row. Every figure is nullable, so a product with no sales or purchases
    /// shows blanks instead of zeros.
    /// </summary>
    public class ProfitProductVO
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductId { get; set; }
        /// <summary>
        /// 产品规格名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 收购量
        /// </summary>
        public double? ExchangeCollectVolume { get; set; }
        /// <summary>
        /// 收购价
        /// </summary>
        public decimal? ExchangeCollectPrice { get; set; }
        /// <summary>
        /// 收购均价
        /// </summary>
        public decimal? ExchangeCollectAvgPrice { get; set; }
        /// <summary>
        /// 销售量
        /// </summary>
        public double? ExchangeSaleVolume { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal? ExchangeSalePrice { get; set; }
        /// <summary>
        /// 销售均价
        /// </summary>
        public decimal? ExchangeSaleAvgPrice { get; set; }
        /// <summary>
        /// 剩余量
        /// </summary>
        public double? RemainVolume { get; set; }
        /// <summary>
        /// 剩余额
        /// </summary>
        public decimal? RemainPrice { get; set; }
        /// <summary>
        /// 剩余均价
        /// </summary>
        public decimal? RemainAvgPrice { get; set; }
        /// <summary>
        /// 剩余核算成本
        /// </summary>
        public decimal? RemainProfitLossCost { get; set; }
        /// <summary>
        /// 剩余真实成本
        /// </summary>
        public decimal? RemainActualCost { get; set; }
        /// <summary>
        /// 盈亏差价
        /// </summary>
        public decimal? ProfitLossPrice { get; set; }
        /// <summary>
        /// 盈亏差率
        /// </summary>
        public double? ProfitLossRate { get; set; }
        /// <summary>
        /// 盈利率
        /// </summary>
        public double? ProfitRate { get; set; }
        /// <summary>
        /// 总资产额
        /// </summary>
        public decimal? TotalAssetPrice { get; set; }
    }
}
