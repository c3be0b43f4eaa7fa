/*
 * Stores a DataName, DataValue and DataCode triple in LiteDB under a string BsonId key.
 */
namespace Syrenix.Biz.Model.Lite
{
    public class SysDataValueLite
    {
        [LiteDB.BsonId]
        public string Id { get; set; }
        public string DataName { get; set; }
        public string DataValue { get; set; }
        public string DataCode { get; set; }
    }
}
