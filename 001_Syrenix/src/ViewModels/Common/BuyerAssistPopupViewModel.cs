/*
 * Holds a buyer name and an observable list of BuyerViewModel results. Each setter stores the
 * value and then calls NotifyPropertyChanged with its property's name.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：buyerassistpopup
    /// </summary>
    public class BuyerAssistPopupViewModel : PropertyChangedBase
    {
        string buyerName;
        public string BuyerName { get { return buyerName; } set { buyerName = value; NotifyPropertyChanged("BuyerName"); } }

        /// <summary>
        /// Starts as an empty collection rather than null, so items can be added before any list is
        /// assigned.
        /// </summary>
        ObservableCollection<BuyerViewModel> searchBuyerList = new ObservableCollection<BuyerViewModel>();
        public ObservableCollection<BuyerViewModel> SearchBuyerList { get { return searchBuyerList; } set { searchBuyerList = value; NotifyPropertyChanged("SearchBuyerList"); } }
    }
}
