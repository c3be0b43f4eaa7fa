/*
 * Holds a date range and a list of report rows for the scan report pages. Each setter notifies by
 * the property's name.
 */
using System;
using System.Collections;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackScanProductPage、TrackScanRegionPage（一段时间的扫描报表）
    /// </summary>
    public class TrackScanReportViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The defaults are computed when the instance is created. If today is March 31, the range
        /// is March 1 to March 31.
        /// </summary>
        DateTime? startDateTime = DateTime.Today.AddDays(-30);
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime = DateTime.Today;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        /// <summary>
        /// Reports is a non-generic IList, so it can hold rows of any type; it stays null until
        /// assigned.
        /// </summary>
        IList reports;
        public IList Reports { get { return reports; } set { reports = value; NotifyPropertyChanged("Reports"); } }
    }
}
