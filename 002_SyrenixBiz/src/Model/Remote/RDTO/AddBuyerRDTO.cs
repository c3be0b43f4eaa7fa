/*
 * Request body for a new buyer, holding name, phone and description strings.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class AddBuyerRDTO
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }
       
    }
}
