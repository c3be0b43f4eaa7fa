/*
 * Keeps the staff list page's keyword, paging values and the Staffers rows, with paging starting
 * at page 1 and 50 rows per page. Each setter stores its value and then calls
 * NotifyPropertyChanged with its own name.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Staffer
{
    /// <summary>
    /// 视图模型：StafferMainPage
    /// </summary>
    public class StafferMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<StafferViewModel> staffers = new ObservableCollection<StafferViewModel>();
        public ObservableCollection<StafferViewModel> Staffers { get { return staffers; } set { staffers = value; NotifyPropertyChanged("Staffers"); } }
    }
}
