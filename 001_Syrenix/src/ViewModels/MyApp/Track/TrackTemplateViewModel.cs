/*
 * Holds all the fields of one print template: its identity, its route nodes, the product's name
 * and origin region, the listing date and shelf life, and the enterprise's name, address,
 * description and region. Each setter stores the value and then calls NotifyPropertyChanged with
 * that property's name, without comparing it to the old value. Nothing in this class links the
 * fields to each other, so each region code and its matching name have to be set together by
 * whoever fills the template.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackTemplateViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        /// <summary>
        /// Starts empty rather than null. Replacing the collection notifies TrackRoutes, while item
        /// changes use the collection's own events.
        /// </summary>
        ObservableCollection<TrackRouteViewModel> trackRoutes = new ObservableCollection<TrackRouteViewModel>();
        public ObservableCollection<TrackRouteViewModel> TrackRoutes { get { return trackRoutes; } set { trackRoutes = value; NotifyPropertyChanged("TrackRoutes"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        /// <summary>
        /// Each region level is stored as a code and a name pair. Setting a province does not clear
        /// the city or district below it, so changing a higher level leaves the lower fields as
        /// they were until they are set again.
        /// </summary>
        string productProvinceCode;
        public string ProductProvinceCode { get { return productProvinceCode; } set { productProvinceCode = value; NotifyPropertyChanged("ProductProvinceCode"); } }

        string productProvinceName;
        public string ProductProvinceName { get { return productProvinceName; } set { productProvinceName = value; NotifyPropertyChanged("ProductProvinceName"); } }

        string productCityCode;
        public string ProductCityCode { get { return productCityCode; } set { productCityCode = value; NotifyPropertyChanged("ProductCityCode"); } }

        string productCityName;
        public string ProductCityName { get { return productCityName; } set { productCityName = value; NotifyPropertyChanged("ProductCityName"); } }

        string productDistrictCode;
        public string ProductDistrictCode { get { return productDistrictCode; } set { productDistrictCode = value; NotifyPropertyChanged("ProductDistrictCode"); } }

        string productDistrictName;
        public string ProductDistrictName { get { return productDistrictName; } set { productDistrictName = value; NotifyPropertyChanged("ProductDistrictName"); } }

        /// <summary>
        /// ListingDate is nullable and starts null here. TrackStartPrintViewModel creates its
        /// template with ListingDate set to today.
        /// </summary>
        DateTime? listingDate;
        public DateTime? ListingDate { get { return listingDate; } set { listingDate = value; NotifyPropertyChanged("ListingDate"); } }

        /// <summary>
        /// QualityExpiration is int?, so an unset value stays null; TrackPrintItemViewModel holds
        /// the same name as a plain int.
        /// </summary>
        int? qualityExpiration;
        public int? QualityExpiration { get { return qualityExpiration; } set { qualityExpiration = value; NotifyPropertyChanged("QualityExpiration"); } }

        /// <summary>
        /// The enterprise fields are kept separately from the product fields, including their own
        /// region code and name pairs.
        /// </summary>
        string enterpriseName;
        public string EnterpriseName { get { return enterpriseName; } set { enterpriseName = value; NotifyPropertyChanged("EnterpriseName"); } }

        string enterpriseAddress;
        public string EnterpriseAddress { get { return enterpriseAddress; } set { enterpriseAddress = value; NotifyPropertyChanged("EnterpriseAddress"); } }

        string enterpriseDescription;
        public string EnterpriseDescription { get { return enterpriseDescription; } set { enterpriseDescription = value; NotifyPropertyChanged("EnterpriseDescription"); } }

        /// <summary>
        /// Like the product side, setting the enterprise province leaves the enterprise city and
        /// district unchanged until they are set again.
        /// </summary>
        string enterpriseProvinceCode;
        public string EnterpriseProvinceCode { get { return enterpriseProvinceCode; } set { enterpriseProvinceCode = value; NotifyPropertyChanged("EnterpriseProvinceCode"); } }

        string enterpriseProvinceName;
        public string EnterpriseProvinceName { get { return enterpriseProvinceName; } set { enterpriseProvinceName = value; NotifyPropertyChanged("EnterpriseProvinceName"); } }

        string enterpriseCityCode;
        public string EnterpriseCityCode { get { return enterpriseCityCode; } set { enterpriseCityCode = value; NotifyPropertyChanged("EnterpriseCityCode"); } }

        string enterpriseCityName;
        public string EnterpriseCityName { get { return enterpriseCityName; } set { enterpriseCityName = value; NotifyPropertyChanged("EnterpriseCityName"); } }

        string enterpriseDistrictCode;
        public string EnterpriseDistrictCode { get { return enterpriseDistrictCode; } set { enterpriseDistrictCode = value; NotifyPropertyChanged("EnterpriseDistrictCode"); } }

        string enterpriseDistrictName;
        public string EnterpriseDistrictName { get { return enterpriseDistrictName; } set { enterpriseDistrictName = value; NotifyPropertyChanged("EnterpriseDistrictName"); } }
    }
}
