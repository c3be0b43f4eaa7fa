/*
 * Describes the logged-in client account: its identity, contact and profile details, address,
 * validity window, registration time and the purchaser it belongs to.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class LoginClientRespRO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Nickname { get; set; }

        public string Avatar { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// ClientType, MemberType and Gender are nullable, so null means the value was absent;
        /// their codes are not defined here.
        /// </summary>
        public int? ClientType { get; set; }

        public int? MemberType { get; set; }

        public int? Gender { get; set; }

        public string Region { get; set; }

        public string Address { get; set; }

        public string DetailAddress { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// SerialNumber is a plain int and reads as 0 when unset.
        /// </summary>
        public int SerialNumber { get; set; }

        /// <summary>
        /// The validity window and RegisterTime are strings, so callers must parse any dates
        /// themselves.
        /// </summary>
        public string EffectiveStartTime { get; set; }

        public string EffectiveEndTime { get; set; }

        public string PurchaserId { get; set; }

        public string PurchaserUsername { get; set; }
        public string RegisterTime { get; set; }
    }
}
