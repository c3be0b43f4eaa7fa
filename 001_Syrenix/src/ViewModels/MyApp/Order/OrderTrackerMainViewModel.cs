/*
 * Holds the state behind an order tracking search: a bindable list of OrderTrackerSearchViewModel
 * rows, a keyword and an order type code. Unlike the record classes, the keyword and type setters
 * notify only when the value actually changes, so assigning the same value twice raises one
 * notification at most.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Order
{
    public class OrderTrackerMainViewModel : PropertyChangedBase
    {
        #region 属性
        /// <summary>
        /// 装载数据的容器
        /// </summary>
        private ObservableCollection<OrderTrackerSearchViewModel> orderTrackerSearchs = new ObservableCollection<OrderTrackerSearchViewModel>();

        public ObservableCollection<OrderTrackerSearchViewModel> OrderTrackerSearchs
        {
            get { return orderTrackerSearchs; }
            set
            {
                orderTrackerSearchs = value;
                NotifyPropertyChanged("OrderTrackerSearchs");
            }
        }
        /// <summary>
        /// 关键词
        /// </summary>
        private string keyword;
        public string Keyword
        {
            get { return keyword; }
            set
            {
                // String inequality compares contents, so assigning an equal string is ignored,
                // while null and an empty string count as different and do notify.
                if (keyword != value)
                {
                    keyword = value;
                    NotifyPropertyChanged("Keyword");
                }
            }
        }
        /// <summary>
        /// 订单类型
        /// </summary>
        private int orderType = 1;
        public int OrderType
        {
            get { return orderType; }
            set
            {
                if (orderType != value)
                {
                    orderType = value;
                    NotifyPropertyChanged("OrderType");
                }

            }
        }
        #endregion
    }
}
