/*
 * Carries a company record as plain auto-properties with no logic. It holds identity, contact
 * details, address parts, and bookkeeping fields such as times and sync and refresh ids.
 */
namespace Syrenix.Biz.Model.Lite
{
    public class PurchaserCompanyLite
    {
        public string AddTime { get; set; }

        public string Address { get; set; }

        public string Avatar { get; set; }

        public string CompanyName { get; set; }

        public string Contact { get; set; }

        /// <summary>
        /// Deleted is a plain int, not a bool, and it reads 0 unless set.
        /// </summary>
        public int Deleted { get; set; }

        public string Description { get; set; }

        public string FullAddress { get; set; }

        public string Id { get; set; }

        public string LastUpdateTime { get; set; }

        public string Phone { get; set; }

        public string RefreshId { get; set; }

        public string Region { get; set; }

        public string SyncId { get; set; }
    }
}
