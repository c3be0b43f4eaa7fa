/*
 * Holds just a product's id and name, both as strings.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class HomeProductVo
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
