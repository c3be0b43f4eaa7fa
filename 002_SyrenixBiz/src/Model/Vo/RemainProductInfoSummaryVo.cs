/*
 * Totals with long product and shipper counts and double remain tunnage and remain volume.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class RemainProductInfoSummaryVo
    {
        public long TotalProductNumber { get; set; }

        public double TotalRemainTunnage { get; set; }

        public double TotalRemainVolume { get; set; }

        public long TotalShipperNumber { get; set; }
    }
}
