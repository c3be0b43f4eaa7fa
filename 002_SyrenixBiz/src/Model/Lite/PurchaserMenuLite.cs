/*
 * Links a purchaser to a menu entry by MenuId and MenuSn in LiteDB, with an access path, host type
 * and an Enabled int. Unlike most records here, its times are DateTime values rather than strings.
 */
using LiteDB;
using System;

namespace Syrenix.Biz.Model.Lite
{
    public class PurchaserMenuLite
    {
        [BsonId]
        public string Id { get; set; }
        public string PurchaserId { get; set; }
        public string MenuId { get; set; }
        public string MenuSn { get; set; }
        public string MenuName { get; set; }
        public string AccessPath { get; set; }
        public int HostType { get; set; }
        public int Enabled { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }
}
