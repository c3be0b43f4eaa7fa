/*
 * One login record as bound to a row: time, IP address, city and device text, all kept as strings.
 * Each setter raises PropertyChanged, and values are shown as given, with no parsing or formatting
 * here.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileLoginLogPage 的一条登录记录
    /// </summary>
    public class LoginLogViewModel : PropertyChangedBase
    {
        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        string ipAddress;
        public string IpAddress { get { return ipAddress; } set { ipAddress = value; NotifyPropertyChanged("IpAddress"); } }

        string cityName;
        public string CityName { get { return cityName; } set { cityName = value; NotifyPropertyChanged("CityName"); } }

        string deviceDriver;
        public string DeviceDriver { get { return deviceDriver; } set { deviceDriver = value; NotifyPropertyChanged("DeviceDriver"); } }
    }
}
