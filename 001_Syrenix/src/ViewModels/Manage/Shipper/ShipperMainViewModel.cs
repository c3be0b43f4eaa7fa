/*
 * Keeps the shipper list page's keyword, paging values and the Shippers rows, each of them a
 * ShipperDetailViewModel. Paging starts at page 1 with 50 rows per page. The row list starts empty
 * and stays non-null unless a caller assigns null.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Shipper
{
    /// <summary>
    /// 视图模型：ShipperMainPage
    /// </summary>
    public class ShipperMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<ShipperDetailViewModel> shippers = new ObservableCollection<ShipperDetailViewModel>();
        public ObservableCollection<ShipperDetailViewModel> Shippers { get { return shippers; } set { shippers = value; NotifyPropertyChanged("Shippers"); } }
    }
}
