/*
 * Holds the start-print page state: the template being filled in, plus region lists for the
 * product origin and the enterprise location. The province list is shared by both, while each side
 * has its own city and district lists. Each setter notifies by the property's name.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Vo;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintPage（模板内容与产地、企业所在地的省市县）
    /// </summary>
    public class TrackStartPrintViewModel : PropertyChangedBase
    {
        /// <summary>
        /// A new template is created with ListingDate set to today's local midnight, so the form
        /// opens with a date already filled.
        /// </summary>
        TrackTemplateViewModel trackTemplate = new TrackTemplateViewModel { ListingDate = DateTime.Today };
        public TrackTemplateViewModel TrackTemplate { get { return trackTemplate; } set { trackTemplate = value; NotifyPropertyChanged("TrackTemplate"); } }

        /// <summary>
        /// Provinces serves both the product and the enterprise pickers.
        /// </summary>
        List<RegionVo> provinces;
        public List<RegionVo> Provinces { get { return provinces; } set { provinces = value; NotifyPropertyChanged("Provinces"); } }

        /// <summary>
        /// City and district lists are kept per side, so choosing a product province does not
        /// change the enterprise lists. All of them stay null until assigned.
        /// </summary>
        List<RegionVo> productCities;
        public List<RegionVo> ProductCities { get { return productCities; } set { productCities = value; NotifyPropertyChanged("ProductCities"); } }

        List<RegionVo> productDistricts;
        public List<RegionVo> ProductDistricts { get { return productDistricts; } set { productDistricts = value; NotifyPropertyChanged("ProductDistricts"); } }

        List<RegionVo> enterpriseCities;
        public List<RegionVo> EnterpriseCities { get { return enterpriseCities; } set { enterpriseCities = value; NotifyPropertyChanged("EnterpriseCities"); } }

        List<RegionVo> enterpriseDistricts;
        public List<RegionVo> EnterpriseDistricts { get { return enterpriseDistricts; } set { enterpriseDistricts = value; NotifyPropertyChanged("EnterpriseDistricts"); } }
    }
}
