/*
 * Keeps the stock list page's Stocks rows, keyword and paging values, with paging starting at page
 * 1 and 50 rows per page. Replacing Stocks through its setter calls NotifyPropertyChanged, but
 * adding rows to the existing collection does not pass through it.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Stock
{
    /// <summary>
    /// 视图模型：StockMainPage
    /// </summary>
    public class StockMainViewModel : PropertyChangedBase
    {
        ObservableCollection<StockViewModel> stocks = new ObservableCollection<StockViewModel>();
        public ObservableCollection<StockViewModel> Stocks { get { return stocks; } set { stocks = value; NotifyPropertyChanged("Stocks"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }
    }
}
