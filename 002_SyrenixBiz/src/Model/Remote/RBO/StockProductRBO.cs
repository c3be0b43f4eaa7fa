/*
 * Stock figures for one product: amount, single volume, volume and tonnage, all of them nullable.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    public class StockProductRBO
    {
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public long? Amount { get; set; }
        public double? SingleVolume { get; set; }
        public double? Volume { get; set; }
        public double? Tonnage { get; set; }
    }
}
