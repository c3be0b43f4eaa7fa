/*
 * Carries a user's profile: nickname, phone, avatar, address, region, description and a nullable
 * gender.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    public class PurchaserUserInfoRBO
    {
        public string Address { get; set; }

        public string Avatar { get; set; }

        public string Description { get; set; }

        public int? Gender { get; set; }

        public string Nickname { get; set; }

        public string Phone { get; set; }

        public string Region { get; set; }
    }
}
