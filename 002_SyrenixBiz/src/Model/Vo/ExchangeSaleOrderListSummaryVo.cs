namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Totals for the sale order list footer.
    /// </summary>
    public class ExchangeSaleOrderListSummaryVo
    {
        /// <summary>
        /// 总数量（担）
        /// </summary>
        public double TotalVolume { get; set; }

        /// <summary>
        /// 总数公斤
        /// </summary>
        public double TotalTonnage { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalPrice { get; set; }

        /// <summary>
        /// 均价
        /// </summary>
        public decimal TotalAvgPrice { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public long OrderCount { get; set; }
    }
}
