/*
 * Filter, paging and result state for an operation-log list: optional start and end times, page
 * index and size, and the rows as OperationLogViewModel items. Nothing here validates the date
 * order or the page numbers.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileOperationLogPage
    /// </summary>
    public class ProfileOperationLogViewModel : PropertyChangedBase
    {
        DateTime? startDateTime;
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        /// <summary>
        /// Defaults to page 1 of 50 rows; the log list starts empty and is refilled or replaced by
        /// whatever runs the query.
        /// </summary>
        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<OperationLogViewModel> operationLogs = new ObservableCollection<OperationLogViewModel>();
        public ObservableCollection<OperationLogViewModel> OperationLogs { get { return operationLogs; } set { operationLogs = value; NotifyPropertyChanged("OperationLogs"); } }
    }
}
