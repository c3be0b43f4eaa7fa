/*
 * Describes a tracking template: a product's origin and the enterprise behind it, each given as
 * province, city and district code and name pairs, along with its route steps in TrackRouteList.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{ 
    public class TrackTemplateRBO
    {
        /// <summary>
        /// ProductCityName is declared apart from the other product region fields, but declaration
        /// order does not change how the properties are read or set.
        /// </summary>
        public string ProductCityName { get; set; }
        public long? Id { get; set; }
        public string Name { get; set; }
        public string ProductName { get; set; }
        public string ProductProvinceCode { get; set; }
        public string ProductProvinceName { get; set; }
        public string ProductCityCode { get; set; }
        public string ProductDistrictCode { get; set; }
        public string ProductDistrictName { get; set; }
        public int? QualityExpiration { get; set; }
        public string ListingDate { get; set; }
        public string EnterpriseName { get; set; }
        public string EnterpriseProvinceCode { get; set; }
        public string EnterpriseProvinceName { get; set; }
        public string EnterpriseCityCode { get; set; }
        public string EnterpriseCityName { get; set; }
        public string EnterpriseDistrictCode { get; set; }
        public string EnterpriseDistrictName { get; set; }
        public string EnterpriseAddress { get; set; }
        public string EnterpriseDescription { get; set; }
        /// <summary>
        /// PurchaserId is a long? here, unlike the string and int? forms used in the route and
        /// print types.
        /// </summary>
        public long? PurchaserId { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// TrackRouteList stays null unless set, so callers must check it before iterating.
        /// </summary>
        public List<TrackRouteRBO> TrackRouteList { get; set; }
    }
}
