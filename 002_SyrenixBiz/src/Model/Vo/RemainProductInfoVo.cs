/*
 * One product's remain figures: id, name and image URL, long product and shipper numbers, and
 * double remain tunnage and volume.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class RemainProductInfoVo
    {
        public string ProductId { get; set; }

        public string ProductImageUrl { get; set; }

        public string ProductName { get; set; }

        public long ProductNumber { get; set; }

        public double RemainTunnage { get; set; }

        public double RemainVolume { get; set; }

        public long ShipperNumber { get; set; }
    }
}
