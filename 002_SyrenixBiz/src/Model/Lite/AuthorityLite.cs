/*
 * Stores an authority record in LiteDB. It holds the access token, login credentials and type, the
 * purchaser and worker identity, company and profile details, and an effective time window.
 */
using LiteDB;

namespace Syrenix.Biz.Model.Lite
{
    public class AuthorityLite
    {
        /// <summary>
        /// BsonId makes Id the LiteDB document key, so two records with the same Id cannot coexist
        /// in one collection.
        /// </summary>
        [BsonId]
        public string Id { get; set; }
        public string AccessToken { get; set; }

        /// <summary>
        /// 授权门店ID
        /// </summary>
        public string PurchaserId { get; set; }
        /// <summary>
        /// 门店登录的序号
        /// </summary>
        public int SerialNumber { get; set; }
        public int LoginType { get; set; }
        public int MemberType { get; set; }
        public string PurchaserUsername { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Phone { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAvatar { get; set; }
        public string CompanyContact { get; set; }
        public string CompanyContactPhone { get; set; }
        public string CompanyFullAddress { get; set; }
        public string WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string Nickname { get; set; }
        public string Avatar { get; set; }
        public string Description { get; set; }
        public int Gender { get; set; }
        public string Region { get; set; }
        public string Address { get; set; }
        public string DetailAddress { get; set; }
        /// <summary>
        /// The effective start and end times are held as text, and this class does no check of them
        /// against the current time.
        /// </summary>
        public string EffectiveStartTime { get; set; }
        public string EffectiveEndTime { get; set; }
        public string AddTime { get; set; }
    }
}
