/*
 * Backs a profile-editing form: nickname, phone, gender, address, description, and a province,
 * city and county selection drawn from three region lists. The lists and the three codes are
 * separate properties, so filling the city or county list after a code changes is left to the code
 * that sets them. Each setter raises PropertyChanged whether or not the value changed.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileBaseInfoPage
    /// </summary>
    public class ProfileBaseInfoViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The three region lists start empty and nothing here fills them; replacing one through
        /// its setter notifies bindings of the new instance, while Clear or Add on the existing one
        /// raise collection events instead.
        /// </summary>
        ObservableCollection<RegionViewModel> provinceRegions = new ObservableCollection<RegionViewModel>();
        public ObservableCollection<RegionViewModel> ProvinceRegions { get { return provinceRegions; } set { provinceRegions = value; NotifyPropertyChanged("ProvinceRegions"); } }

        ObservableCollection<RegionViewModel> cityRegions = new ObservableCollection<RegionViewModel>();
        public ObservableCollection<RegionViewModel> CityRegions { get { return cityRegions; } set { cityRegions = value; NotifyPropertyChanged("CityRegions"); } }

        ObservableCollection<RegionViewModel> countyRegions = new ObservableCollection<RegionViewModel>();
        public ObservableCollection<RegionViewModel> CountyRegions { get { return countyRegions; } set { countyRegions = value; NotifyPropertyChanged("CountyRegions"); } }

        /// <summary>
        /// Setting this code only stores it and notifies; it does not clear CityCode or CountyCode,
        /// so a child code stays as it was until something resets it.
        /// </summary>
        string provinceCode;
        public string ProvinceCode { get { return provinceCode; } set { provinceCode = value; NotifyPropertyChanged("ProvinceCode"); } }

        string cityCode;
        public string CityCode { get { return cityCode; } set { cityCode = value; NotifyPropertyChanged("CityCode"); } }

        string nickname;
        public string Nickname { get { return nickname; } set { nickname = value; NotifyPropertyChanged("Nickname"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        /// <summary>
        /// Stored as a plain int; no range or mapping to labels is enforced here.
        /// </summary>
        int gender;
        public int Gender { get { return gender; } set { gender = value; NotifyPropertyChanged("Gender"); } }

        string address;
        public string Address { get { return address; } set { address = value; NotifyPropertyChanged("Address"); } }

        string countyCode;
        public string CountyCode { get { return countyCode; } set { countyCode = value; NotifyPropertyChanged("CountyCode"); } }
    }
}
