/*
 * Holds one int, CloseTime, starting at 0. Its setter notifies on each assignment, and nothing
 * here counts it down.
 */
namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：FindPasswordSuccessPage
    /// </summary>
    public class FindPasswordSuccessViewModel : PropertyChangedBase
    {
        int closeTime;
        public int CloseTime { get { return closeTime; } set { closeTime = value; NotifyPropertyChanged("CloseTime"); } }
    }
}
