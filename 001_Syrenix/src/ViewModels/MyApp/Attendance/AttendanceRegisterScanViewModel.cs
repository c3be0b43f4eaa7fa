/*
 * Holds the scan page's chosen date and its Days list of AttendScanViewModel summaries. ScanTime
 * starts at DateTime.Today, which is the local date at midnight when the instance is built.
 * Nothing here refills Days when ScanTime changes.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceRegisterScanPage
    /// </summary>
    public class AttendanceRegisterScanViewModel : PropertyChangedBase
    {
        DateTime scanTime = DateTime.Today;
        public DateTime ScanTime { get { return scanTime; } set { scanTime = value; NotifyPropertyChanged("ScanTime"); } }

        ObservableCollection<AttendScanViewModel> days = new ObservableCollection<AttendScanViewModel>();
        public ObservableCollection<AttendScanViewModel> Days { get { return days; } set { days = value; NotifyPropertyChanged("Days"); } }
    }
}
