/*
 * Wraps an observable list of RemindHomeViewModel items that starts empty. Replacing the list
 * through the setter notifies HomeReminds, while adding items is reported by the collection
 * itself.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Home
{
    /// <summary>
    /// 视图模型：首页提醒
    /// </summary>
    public class HomeRemindPartsViewModel : PropertyChangedBase
    {
        ObservableCollection<RemindHomeViewModel> homeReminds = new ObservableCollection<RemindHomeViewModel>();
        public ObservableCollection<RemindHomeViewModel> HomeReminds { get { return homeReminds; } set { homeReminds = value; NotifyPropertyChanged("HomeReminds"); } }
    }
}
