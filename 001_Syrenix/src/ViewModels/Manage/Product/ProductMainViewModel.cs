/*
 * Keeps the product list page's keyword, paging values and the Products rows. The rows are
 * ProductDetailViewModel instances, the same type the add dialog uses. Paging starts at page 1
 * with 50 rows.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Product
{
    /// <summary>
    /// 视图模型：ProductMainPage
    /// </summary>
    public class ProductMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<ProductDetailViewModel> products = new ObservableCollection<ProductDetailViewModel>();
        public ObservableCollection<ProductDetailViewModel> Products { get { return products; } set { products = value; NotifyPropertyChanged("Products"); } }
    }
}
