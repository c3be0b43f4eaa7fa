/*
 * A purchaser user's profile: nickname, avatar, phone, region, address and description, with a
 * nullable Gender so it can stay unset.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class PurchaserUserInfoVO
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
