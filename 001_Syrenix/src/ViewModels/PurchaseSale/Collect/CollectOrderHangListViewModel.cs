/*
 * Holds one page of hang orders for a list view: the rows, plus the page number and page size used
 * to request them. Paging starts at page 1 with 50 rows. Nothing here fetches data or checks that
 * the rows match the page, so PageIndex and CollectOrderHangs are updated together by the caller.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 预挂单列表视图模型类
    /// </summary>
    public class CollectOrderHangListViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 采购挂单集合
        /// </summary>
        public ObservableCollection<CollectOrderHangViewModel> CollectOrderHangs
        {
            get => collectOrderHangs;
            set
            {
                collectOrderHangs = value;
                NotifyPropertyChanged(nameof(CollectOrderHangs));
            }
        }

        /// <summary>
        /// 分页索引
        /// </summary>
        public int PageIndex
        {
            get => pageIndex;
            set
            {
                pageIndex = value;
                NotifyPropertyChanged(nameof(PageIndex));
            }
        }

        /// <summary>
        /// 分页记录数
        /// </summary>
        public int PageSize
        {
            get => pageSize;
            set
            {
                pageSize = value;
                NotifyPropertyChanged(nameof(PageSize));
            }
        }

        /// <summary>
        /// Created empty so the list binds to an empty collection before the first load.
        /// </summary>
        private ObservableCollection<CollectOrderHangViewModel> collectOrderHangs = new ObservableCollection<CollectOrderHangViewModel>();
        private int pageIndex = 1;
        private int pageSize = 50;
    }
}
