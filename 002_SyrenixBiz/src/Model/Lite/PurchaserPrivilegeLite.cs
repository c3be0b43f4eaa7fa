/*
 * Links a purchaser to a privilege by PrivilegeId and PrivilegeSn. The privilege value is held as
 * a string beside an int PrivilegeDataType. Enabled and Deleted are int flags, and the times are
 * DateTime values.
 */
using LiteDB;
using System;

namespace Syrenix.Biz.Model.Lite
{
    public class PurchaserPrivilegeLite
    {
        [BsonId]
        public string Id { get; set; }
        public string PurchaserId { get; set; }
        public string PrivilegeId { get; set; }
        public string PrivilegeSn { get; set; }
        public int PrivilegeDataType { get; set; }
        public string PrivilegeName { get; set; }
        public string PrivilegeValue { get; set; }
        public int Enabled { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime LastUpdateTime { get; set; }
        public int Deleted { get; set; }
    }
}
