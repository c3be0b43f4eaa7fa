/*
 * Keeps the farmer list page's keyword, paging values and the Farmers rows it shows, with paging
 * starting at page 1 and 50 rows per page. Each setter stores the value and then calls
 * NotifyPropertyChanged with its own name.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Farmer
{
    /// <summary>
    /// 视图模型：FarmerMainPage
    /// </summary>
    public class FarmerMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<FarmerViewModel> farmers = new ObservableCollection<FarmerViewModel>();
        public ObservableCollection<FarmerViewModel> Farmers { get { return farmers; } set { farmers = value; NotifyPropertyChanged("Farmers"); } }
    }
}
