/*
 * Holds the list of order tracker entries for the stock-out tracking page; the collection starts
 * empty and can be filled in place or replaced through the setter.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Order
{
    /// <summary>
    /// 视图模型：StockOutTrackerPage
    /// </summary>
    public class StockOutTrackerViewModel : PropertyChangedBase
    {
        ObservableCollection<StockOrderTrackerViewModel> stockOrderTrackers = new ObservableCollection<StockOrderTrackerViewModel>();
        public ObservableCollection<StockOrderTrackerViewModel> StockOrderTrackers { get { return stockOrderTrackers; } set { stockOrderTrackers = value; NotifyPropertyChanged("StockOrderTrackers"); } }
    }
}
