/*
 * Stores a purchaser account in LiteDB, keyed by a string Id. It holds the login Username and
 * Password, profile and address fields, the member type, an effective time window and an Enabled
 * flag.
 */
namespace Syrenix.Biz.Model.Lite
{
    public class PurchaserLite
    {
        [LiteDB.BsonId]
        public string Id { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Nickname { get; set; }
        public string Avatar { get; set; }
        public string Phone { get; set; }
        public int MemberType { get; set; }
        public int Gender { get; set; }
        public string Region { get; set; }
        public string Address { get; set; }
        public string DetailAddress { get; set; }
        public string Description { get; set; }
        public string EffectiveStartTime { get; set; }
        public string EffectiveEndTime { get; set; }
        /// <summary>
        /// Enabled is an int rather than a bool, and no value range is enforced here.
        /// </summary>
        public int Enabled { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
    }
}
