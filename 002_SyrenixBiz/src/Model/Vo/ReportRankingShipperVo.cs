/*
 * One shipper row in a ranking: name, a string Rank, and double collect and sale volume and
 * tonnage.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ReportRankingShipperVo
    {
        public double CollectTonnage { get; set; }

        public double CollectVolume { get; set; }

        public string Rank { get; set; }

        public double SaleTonnage { get; set; }

        public double SaleVolume { get; set; }

        public string ShipperName { get; set; }
    }
}
