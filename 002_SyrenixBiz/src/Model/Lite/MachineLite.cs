/*
 * Stores only a string Id as the LiteDB document key, with no other data.
 */
using LiteDB;

namespace Syrenix.Biz.Model.Lite
{
    public class MachineLite
    {
        [BsonId]
        public string Id { get; set; }
    }
}
