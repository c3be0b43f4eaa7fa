/*
 * Names the product to delete by its id, together with a validation code.
 */
namespace Syrenix.Biz.Model.Remote.Manage
{
    public class ProductDelReqRO
    {
        public string Id { get; set; }
        public string ValidCode { get; set; }
    }
}
