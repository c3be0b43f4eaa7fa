/*
 * Holds the edit data for the product with this Id; Enabled and ImgUrl are fields, not properties.
 */
namespace Syrenix.Biz.Model.Remote.Manage
{
    public class ProductEditReqRO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Enabled;
        public string ImgUrl;
    }
}
