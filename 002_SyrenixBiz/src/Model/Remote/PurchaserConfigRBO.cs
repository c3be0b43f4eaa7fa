/*
 * Carries one configuration entry as a name and value pair, both strings.
 */
namespace Syrenix.Biz.Model.Remote
{
    public class PurchaserConfigRBO
    {
        public string ConfigName { get; set; }

        public string ConfigValue { get; set; }
    }
}
