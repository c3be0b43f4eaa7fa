/*
 * One point of the scan trend: a time and the number of scans counted for it.
 */
using System;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackDataSummaryPage 扫描趋势的一点（TrackMain 为其设了图表映射）
    /// </summary>
    public class TrackDataScanTrendViewModel : PropertyChangedBase
    {
        DateTime scanTime;
        public DateTime ScanTime { get { return scanTime; } set { scanTime = value; NotifyPropertyChanged("ScanTime"); } }

        /// <summary>
        /// ScanCount is long, which allows counts beyond the int range.
        /// </summary>
        long scanCount;
        public long ScanCount { get { return scanCount; } set { scanCount = value; NotifyPropertyChanged("ScanCount"); } }
    }
}
