/*
 * Holds a bindable list of StockOrderTrackerViewModel rows that starts empty; its contents change
 * through collection events, and swapping the collection raises property notification.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Order
{
    public class StockInTrackerViewModel : PropertyChangedBase
    {
        #region 订单属性
        /// <summary>
        /// 装载数据的容器
        /// </summary>
        private ObservableCollection<StockOrderTrackerViewModel> _stockOrderTrackers = new ObservableCollection<StockOrderTrackerViewModel>();

        public ObservableCollection<StockOrderTrackerViewModel> StockOrderTrackers
        {
            get { return _stockOrderTrackers; }
            set
            {
                _stockOrderTrackers = value;
                NotifyPropertyChanged("StockOrderTrackers");
            }
        }
        #endregion
    }
}
