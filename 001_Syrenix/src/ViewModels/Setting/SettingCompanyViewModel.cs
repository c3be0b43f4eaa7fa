/*
 * Holds a company settings form: three RegionViewModel lists named for province, city and county,
 * the selected code for each, and the company's name, phone, description, contact, address and
 * avatar text. Every setter stores the value and raises a change notice under its property name,
 * without comparing it to the old value.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingCompanyPage
    /// </summary>
    public class SettingCompanyViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The lists start empty. Assigning a new one raises the property's notice so bound views
        /// switch to it, while Add and Clear on the existing one notify through
        /// ObservableCollection.
        /// </summary>
        ObservableCollection<RegionViewModel> provinceRegions = new ObservableCollection<RegionViewModel>();
        public ObservableCollection<RegionViewModel> ProvinceRegions { get { return provinceRegions; } set { provinceRegions = value; NotifyPropertyChanged("ProvinceRegions"); } }

        ObservableCollection<RegionViewModel> cityRegions = new ObservableCollection<RegionViewModel>();
        public ObservableCollection<RegionViewModel> CityRegions { get { return cityRegions; } set { cityRegions = value; NotifyPropertyChanged("CityRegions"); } }

        ObservableCollection<RegionViewModel> countyRegions = new ObservableCollection<RegionViewModel>();
        public ObservableCollection<RegionViewModel> CountyRegions { get { return countyRegions; } set { countyRegions = value; NotifyPropertyChanged("CountyRegions"); } }

        /// <summary>
        /// ProvinceCode, CityCode and CountyCode are plain strings. Nothing here narrows
        /// CityRegions or CountyRegions when a higher code changes, or clears a lower code, so any
        /// such narrowing or clearing has to come from outside this class.
        /// </summary>
        string provinceCode;
        public string ProvinceCode { get { return provinceCode; } set { provinceCode = value; NotifyPropertyChanged("ProvinceCode"); } }

        string cityCode;
        public string CityCode { get { return cityCode; } set { cityCode = value; NotifyPropertyChanged("CityCode"); } }

        string companyName;
        public string CompanyName { get { return companyName; } set { companyName = value; NotifyPropertyChanged("CompanyName"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string contact;
        public string Contact { get { return contact; } set { contact = value; NotifyPropertyChanged("Contact"); } }

        string address;
        public string Address { get { return address; } set { address = value; NotifyPropertyChanged("Address"); } }

        string avatar;
        public string Avatar { get { return avatar; } set { avatar = value; NotifyPropertyChanged("Avatar"); } }

        string countyCode;
        public string CountyCode { get { return countyCode; } set { countyCode = value; NotifyPropertyChanged("CountyCode"); } }
    }
}
