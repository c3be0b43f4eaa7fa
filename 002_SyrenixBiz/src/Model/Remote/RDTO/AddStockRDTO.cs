/*
 * Request body for a new stock (warehouse), with name, description and an integer enabled flag.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class AddStockRDTO
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int Enabled { get; set; }
    }
}
