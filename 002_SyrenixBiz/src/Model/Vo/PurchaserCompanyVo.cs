/*
 * A purchaser's company profile held as strings only: id, name, avatar, contact, phone, region,
 * address and description.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class PurchaserCompanyVo
    {
        public string Address { get; set; }

        public string Avatar { get; set; }

        public string CompanyName { get; set; }

        public string Contact { get; set; }

        public string Description { get; set; }

        public string Id { get; set; }

        public string Phone { get; set; }

        public string Region { get; set; }
    }
}
