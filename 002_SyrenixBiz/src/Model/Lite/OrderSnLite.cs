/*
 * Stores an SnNumber in LiteDB together with its SerialNumber, OrderTime and OrderType, keyed by a
 * string Id.
 */
namespace Syrenix.Biz.Model.Lite
{
    public class OrderSnLite
    {
        [LiteDB.BsonId]
        public string Id { get; set; }
        public int SerialNumber { get; set; }
        public string OrderTime { get; set; }
        public string OrderType { get; set; }
        public int SnNumber { get; set; }
    }
}
