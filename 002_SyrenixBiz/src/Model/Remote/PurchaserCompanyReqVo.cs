/*
 * Carries a company's editable fields: name, contact, phone, address, region, avatar and
 * description. It has no Id, unlike PurchaserCompanyRespRO.
 */
namespace Syrenix.Biz.Model.Remote
{
    public class PurchaserCompanyReqVo
    {
        public string Address { get; set; }

        public string Avatar { get; set; }

        public string CompanyName { get; set; }

        public string Contact { get; set; }

        public string Description { get; set; }

        public string Phone { get; set; }

        public string Region { get; set; }
    }
}
