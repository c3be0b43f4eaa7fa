/*
 * Request body for a new shipper, with name, phone, an integer enabled flag and a description.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class AddShipperRDTO
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public int Enabled { get; set; }
        public string Description { get; set; }
    }
}
