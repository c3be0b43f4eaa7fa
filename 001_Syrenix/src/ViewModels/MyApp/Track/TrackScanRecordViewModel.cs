/*
 * Holds the scan record page's paging state, its date and keyword filters, and the scan rows
 * loaded for the current page. Each setter stores the value and notifies by the property's name.
 */
using System;
using System.Collections.ObjectModel;
using Syrenix.Biz.Model.Remote.RBO.MyApp;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackScanRecordPage
    /// </summary>
    public class TrackScanRecordViewModel : PropertyChangedBase
    {
        /// <summary>
        /// PageIndex starts at 0 and PageSize at 50.
        /// </summary>
        int pageIndex;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        /// <summary>
        /// Both dates are nullable and unordered, so either end can stay open.
        /// </summary>
        DateTime? startDateTime;
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Holds TrackScanRBO objects directly rather than wrapping them in view models. Starts
        /// empty; replacing it notifies TrackScans.
        /// </summary>
        ObservableCollection<TrackScanRBO> trackScans = new ObservableCollection<TrackScanRBO>();
        public ObservableCollection<TrackScanRBO> TrackScans { get { return trackScans; } set { trackScans = value; NotifyPropertyChanged("TrackScans"); } }
    }
}
