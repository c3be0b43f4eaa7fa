/*
 * Holds a print record's Id together with the list of items printed under it, for the record info
 * dialog.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackPrintRecordInfoDialog
    /// </summary>
    public class TrackPrintRecordInfoViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        /// <summary>
        /// Starts empty rather than null. Replacing the collection notifies TrackPrintItems.
        /// </summary>
        ObservableCollection<TrackPrintItemViewModel> trackPrintItems = new ObservableCollection<TrackPrintItemViewModel>();
        public ObservableCollection<TrackPrintItemViewModel> TrackPrintItems { get { return trackPrintItems; } set { trackPrintItems = value; NotifyPropertyChanged("TrackPrintItems"); } }
    }
}
