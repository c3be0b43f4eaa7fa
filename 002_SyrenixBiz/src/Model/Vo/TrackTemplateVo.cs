/*
 * A track template: long id, name, product name, listing date and nullable QualityExpiration. For
 * both the enterprise and the product it holds province, city and district, each as a code and a
 * name, plus the enterprise name, address and description. TrackRouteList holds its TrackRouteVo
 * steps, each carrying its own Sequence, and stays null until set.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    public class TrackTemplateVo
    {
        public string EnterpriseAddress { get; set; }

        public string EnterpriseCityCode { get; set; }

        public string EnterpriseCityName { get; set; }

        public string EnterpriseDescription { get; set; }

        public string EnterpriseDistrictCode { get; set; }

        public string EnterpriseDistrictName { get; set; }

        public string EnterpriseName { get; set; }

        public string EnterpriseProvinceCode { get; set; }

        public string EnterpriseProvinceName { get; set; }

        public long Id { get; set; }

        public string ListingDate { get; set; }

        public string Name { get; set; }

        public string ProductCityCode { get; set; }

        public string ProductCityName { get; set; }

        public string ProductDistrictCode { get; set; }

        public string ProductDistrictName { get; set; }

        public string ProductName { get; set; }

        public string ProductProvinceCode { get; set; }

        public string ProductProvinceName { get; set; }

        public int? QualityExpiration { get; set; }

        public List<TrackRouteVo> TrackRouteList { get; set; }
    }
}
