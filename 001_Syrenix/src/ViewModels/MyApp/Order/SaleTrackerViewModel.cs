/*
 * Holds a list of ExchangeOrderTrackerViewModel rows in one bindable ObservableCollection that
 * starts empty. Row changes arrive through the collection's events; assigning a new collection
 * raises notification through the setter.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Syrenix.ViewModels.MyApp.Order
{
    public class SaleTrackerViewModel : PropertyChangedBase
    {
        #region 订单
        /// <summary>
        /// 装载数据的容器
        /// </summary>
        private ObservableCollection<ExchangeOrderTrackerViewModel> _exchangeOrderTrackers = new ObservableCollection<ExchangeOrderTrackerViewModel>();

        public ObservableCollection<ExchangeOrderTrackerViewModel> ExchangeOrderTrackers
        {
            get { return _exchangeOrderTrackers; }
            set
            {
                // The value is stored as given, null included, before the notification.
                _exchangeOrderTrackers = value;
                NotifyPropertyChanged("ExchangeOrderTrackers");
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SaleTrackerViewModel()
        {
        }
    }
}
