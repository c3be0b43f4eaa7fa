/*
 * Holds the print record page's paging state, its date and keyword filters, and the rows loaded
 * for the current page. Each setter stores the value and notifies by the property's name.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackPrintRecordPage
    /// </summary>
    public class TrackPrintRecordViewModel : PropertyChangedBase
    {
        /// <summary>
        /// PageIndex starts at 0 and PageSize at 50, and those values hold until a caller changes
        /// them.
        /// </summary>
        int pageIndex;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        /// <summary>
        /// Both dates are nullable, so the range can be left open on either side; no check orders
        /// them.
        /// </summary>
        DateTime? startDateTime;
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Starts empty; replacing it notifies TrackPrints.
        /// </summary>
        ObservableCollection<TrackPrintViewModel> trackPrints = new ObservableCollection<TrackPrintViewModel>();
        public ObservableCollection<TrackPrintViewModel> TrackPrints { get { return trackPrints; } set { trackPrints = value; NotifyPropertyChanged("TrackPrints"); } }
    }
}
