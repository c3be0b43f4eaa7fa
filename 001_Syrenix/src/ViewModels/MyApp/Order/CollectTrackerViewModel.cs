/*
 * Holds a list of ExchangeOrderTrackerViewModel rows in one bindable ObservableCollection that
 * starts empty. Adding or removing rows raises the collection's own change events, while putting
 * in a whole new collection goes through the setter.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Order
{
    /// <summary>
    /// 收购订单跟踪
    /// </summary>
    public class CollectTrackerViewModel : PropertyChangedBase
    {
        #region 订单属性
        /// <summary>
        /// 订单集合
        /// </summary>
        private ObservableCollection<ExchangeOrderTrackerViewModel> _exchangeOrderTrackers = new ObservableCollection<ExchangeOrderTrackerViewModel>();

        public ObservableCollection<ExchangeOrderTrackerViewModel> ExchangeOrderTrackers
        {
            get { return _exchangeOrderTrackers; }
            // Swapping the collection raises notification so views rebind to the new instance; the
            // value is stored as given, null included.
            set
            {
                _exchangeOrderTrackers = value;
                NotifyPropertyChanged("ExchangeOrderTrackers");
            }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public CollectTrackerViewModel()
        {
        }
    }
}
