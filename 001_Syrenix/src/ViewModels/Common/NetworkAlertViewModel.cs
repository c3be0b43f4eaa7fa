/*
 * Holds one int, TryConnectTime, starting at 0. Its setter stores the value and always calls
 * NotifyPropertyChanged, even for an unchanged value.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：NetworkAlertDialog
    /// </summary>
    public class NetworkAlertViewModel : PropertyChangedBase
    {
        int tryConnectTime;
        public int TryConnectTime { get { return tryConnectTime; } set { tryConnectTime = value; NotifyPropertyChanged("TryConnectTime"); } }
    }
}
