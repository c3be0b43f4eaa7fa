/*
 * Holds the trader list page's search keyword and the rows shown for it.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Tally
{
    /// <summary>
    /// 视图模型：TallyTraderScanPage
    /// </summary>
    public class TallyTraderScanViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Starts empty rather than null. Replacing the collection notifies TallyTraders, and item
        /// changes use the collection's own events.
        /// </summary>
        ObservableCollection<TallyTraderViewModel> tallyTraders = new ObservableCollection<TallyTraderViewModel>();
        public ObservableCollection<TallyTraderViewModel> TallyTraders { get { return tallyTraders; } set { tallyTraders = value; NotifyPropertyChanged("TallyTraders"); } }
    }
}
