/*
 * Per-shipper, per-product figures for collect, sale and remain, each with an amount, tunnage,
 * volume, price and average price. It uses the same figure set as ProductFeatureRemainSummaryVo,
 * but with shipper and product ids and names in place of the feature. Prices are decimal and
 * quantities double, and the same amounts and tunnages are nullable.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ShipperProductVo
    {
        public double? CollectAmount { get; set; }

        public decimal CollectAvgPrice { get; set; }

        public decimal CollectPrice { get; set; }

        public double? CollectTunnage { get; set; }

        public double CollectVolume { get; set; }

        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public double? RemainAmount { get; set; }

        public decimal RemainAvgPrice { get; set; }

        public decimal RemainPrice { get; set; }

        public double RemainTunnage { get; set; }

        public double RemainVolume { get; set; }

        public double? SaleAmount { get; set; }

        public decimal SaleAvgPrice { get; set; }

        public decimal SalePrice { get; set; }

        public double? SaleTunnage { get; set; }

        public double SaleVolume { get; set; }

        public string ShipperId { get; set; }

        public string ShipperName { get; set; }
    }
}
