/*
 * Holds a paged list for binding: PageIndex and PageSize describe the page, and SaleOrderHangs
 * holds its SaleOrderHangViewModel rows.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 视图模型：SaleOrderHangListDialog
    /// </summary>
    public class SaleOrderHangListViewModel : PropertyChangedBase
    {
        /// <summary>
        /// PageIndex and PageSize start at 0 because no initializer sets them, and nothing here
        /// checks their range.
        /// </summary>
        int pageIndex;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        /// <summary>
        /// Starts as an empty instance. Assigning a new collection raises SaleOrderHangs so the
        /// view rebinds, while edits in place notify through ObservableCollection.
        /// </summary>
        ObservableCollection<SaleOrderHangViewModel> saleOrderHangs = new ObservableCollection<SaleOrderHangViewModel>();
        public ObservableCollection<SaleOrderHangViewModel> SaleOrderHangs { get { return saleOrderHangs; } set { saleOrderHangs = value; NotifyPropertyChanged("SaleOrderHangs"); } }
    }
}
