/*
 * Holds a start and an end time as strings. Nothing here checks that the end follows the start,
 * and each setter notifies on every assignment.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：SiteMaintainDialogHandler
    /// </summary>
    public class SiteMaintainViewModel : PropertyChangedBase
    {
        string startTime;
        public string StartTime { get { return startTime; } set { startTime = value; NotifyPropertyChanged("StartTime"); } }

        string endTime;
        public string EndTime { get { return endTime; } set { endTime = value; NotifyPropertyChanged("EndTime"); } }
    }
}
