/*
 * Totals across remaining stock: amount, volume and tonnage, plus counts of stocks, customers,
 * products and orders.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 库存汇总
    /// </summary>
    public class StockRemainSummaryRBO
    {
        /// <summary>
        /// All of these totals are non-nullable, so a missing value reads as 0.
        /// </summary>
        public long TotalRemainAmount { get; set; }
        public double TotalRemainVolume { get; set; }
        public double TotalRemainTonnage { get; set; }
        public long TotalStockNumber { get; set; }
        public long TotalCustomerNumber { get; set; }
        public long TotalProductNumber { get; set; }
        public long TotalOrderNumber { get; set; }
    }
}
