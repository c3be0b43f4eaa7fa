/*
 * Stores a named data value for a username in LiteDB, keyed by a string BsonId.
 */
namespace Syrenix.Biz.Model.Lite
{
    public class DataConfigLite
    {
        [LiteDB.BsonId]
        public string Id { get; set; }
        public string DataName { get; set; }
        public string DataValue { get; set; }
        public string Username { get; set; }
    }
}
