/*
 * Carries a company's name, avatar, contact, address detail and username as strings, plus an
 * integer member type.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class HomeCompanyVo
    {
        public string AddressDetail { get; set; }

        public string Avatar { get; set; }

        public string CompanyName { get; set; }

        public string Contact { get; set; }

        public int MemberType { get; set; }

        public string Username { get; set; }
    }
}
