using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：FarmerAssistPopup
    /// </summary>
    public class FarmerAssistPopupViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Holds a farmer name and an observable list of FarmerViewModel results. Each setter
        /// stores the value and then calls NotifyPropertyChanged with its property's name.
        /// </summary>
        string farmerName;
        public string FarmerName { get { return farmerName; } set { farmerName = value; NotifyPropertyChanged("FarmerName"); } }

        /// <summary>
        /// Starts as an empty collection rather than null, so items can be added before any list is
        /// assigned.
        /// </summary>
        ObservableCollection<FarmerViewModel> searchFarmerList = new ObservableCollection<FarmerViewModel>();
        public ObservableCollection<FarmerViewModel> SearchFarmerList { get { return searchFarmerList; } set { searchFarmerList = value; NotifyPropertyChanged("SearchFarmerList"); } }
    }
}
