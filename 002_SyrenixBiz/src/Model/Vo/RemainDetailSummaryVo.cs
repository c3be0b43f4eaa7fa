/*
 * Totals across remain details: long counts of orders, products and shippers; double collect, sale
 * and remain volumes and remain tonnage; and decimal collect and sale prices.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class RemainDetailSummaryVo
    {
        public decimal TotalCollectPrice { get; set; }

        public double TotalCollectVolume { get; set; }

        public long TotalOrderNumber { get; set; }

        public long TotalProductNumber { get; set; }

        public double TotalRemainTonnage { get; set; }

        public double TotalRemainVolume { get; set; }

        public decimal TotalSalePrice { get; set; }

        public double TotalSaleVolume { get; set; }

        public long TotalShipperNumber { get; set; }
    }
}
