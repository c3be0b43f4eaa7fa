/*
 * Stores a single AccountName in LiteDB under a Guid key marked as BsonId.
 */
using LiteDB;
using System;

namespace Syrenix.Biz.Model.Lite
{
    public class RememberNameLite
    {
        [BsonId]
        public Guid Id { get; set; }
        public string AccountName { get; set; }
    }
}
