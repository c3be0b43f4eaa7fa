/*
 * Describes a product held in a stock for a stock customer. Amount is a count, and SingleVolume,
 * Volume and Tonnage are separate doubles that this class does not relate to one another.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class StockProductVo
    {
        public string Id { get; set; }
        public string StockId { get; set; }
        public string StockName { get; set; }
        public string StockCustomerId { get; set; }
        public string StockCustomerName { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public long Amount { get; set; }
        public double SingleVolume { get; set; }
        public double Volume { get; set; }
        public double Tonnage { get; set; }
    }
}
