/*
 * Holds the remaining stock of one product for a stock id and stock customer, with the amount,
 * single volume, volume and tonnage.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 库存
    /// </summary>
    public class StockRemainRBO
    {
        public string StockId { get; set; }
        public string StockName { get; set; }
       
        public string StockCustomerId { get; set; }
        public string StockCustomerName { get; set; }

        public string ProductId { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// Each figure is nullable, so null means no value rather than zero.
        /// </summary>
        public long? Amount { get; set; }
        public double? SingleVolume { get; set; }
        public double? Volume { get; set; }
        public double? Tonnage { get; set; }
    }
}
