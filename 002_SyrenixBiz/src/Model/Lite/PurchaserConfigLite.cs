/*
 * Stores one named configuration value in LiteDB under an int BsonId key, with its add and update
 * times kept as strings.
 */
namespace Syrenix.Biz.Model.Lite
{
    public class PurchaserConfigLite
    {
        [LiteDB.BsonId]
        public int Id { get; set; }
        public string ConfigName { get; set; }
        public string ConfigValue { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
    }
}
