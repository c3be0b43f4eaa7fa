/*
 * Per-feature figures for collect, sale and remain, each with an amount, tunnage, volume, price
 * and average price. Prices are decimal and quantities double. Collect and sale amount and
 * tunnage, and remain amount, are nullable. Remain tunnage and every volume are not nullable, so
 * they default to 0.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ProductFeatureRemainSummaryVo
    {
        public double? CollectAmount { get; set; }

        public decimal CollectAvgPrice { get; set; }

        public decimal CollectPrice { get; set; }

        public double? CollectTunnage { get; set; }

        public double CollectVolume { get; set; }

        public string ProductFeatureId { get; set; }

        public string ProductFeatureName { get; set; }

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
    }
}
