/*
 * Stores one staff member of a purchaser in LiteDB under a string key. The record is linked by
 * PurchaserId and RoleId and holds the login Username and Password, StaffCode, SeriaNumber, an int
 * Status and string times.
 */
using LiteDB;

namespace Syrenix.Biz.Model.Lite
{
    public class PurchaserStaffLite
    {
        [BsonId]
        public string Id { get; set; }
        public string StaffName { get; set; }
        public string StaffPhone { get; set; }
        public string StaffCode { get; set; }
        public int SeriaNumber { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Description { get; set; }
        public string RoleId { get; set; }
        public string PurchaserId { get; set; }
        public int Status { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
    }
}
