/*
 * Holds the data for a new product; Enabled and ImgUrl are fields, not properties.
 */
namespace Syrenix.Biz.Model.Remote.Manage
{
    public class ProductAddReqVO
    {
        public string Name { get; set; }

        public int Enabled;

        public string ImgUrl;
    }
}
