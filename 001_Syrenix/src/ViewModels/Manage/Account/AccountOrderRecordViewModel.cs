/*
 * Holds the inputs and results of one account's order-record query. The account id, paging values
 * and an optional date range go in, and a list of log rows plus totals come back. Every property
 * setter stores its value and then calls NotifyPropertyChanged with the property's own name, even
 * when the value is unchanged. Both lists start empty and stay non-null unless a caller assigns
 * null.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Account
{
    /// <summary>
    /// 视图模型：AccountOrderRecordDialog
    /// </summary>
    public class AccountOrderRecordViewModel : PropertyChangedBase
    {
        string accountId;
        public string AccountId { get { return accountId; } set { accountId = value; NotifyPropertyChanged("AccountId"); } }

        /// <summary>
        /// Paging starts at page 1 with 50 rows per page. Nothing here checks either value, so zero
        /// or negative numbers are kept as given.
        /// </summary>
        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        /// <summary>
        /// Both ends of the date range start null, and nothing here checks that StartDateTime falls
        /// before EndDateTime.
        /// </summary>
        DateTime? startDateTime;
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        /// <summary>
        /// Adding rows to this collection does not pass through the setter. Only replacing the
        /// whole collection runs the NotifyPropertyChanged call below.
        /// </summary>
        ObservableCollection<AccountOrderLogViewModel> accountOrderLogCollection = new ObservableCollection<AccountOrderLogViewModel>();
        public ObservableCollection<AccountOrderLogViewModel> AccountOrderLogCollection { get { return accountOrderLogCollection; } set { accountOrderLogCollection = value; NotifyPropertyChanged("AccountOrderLogCollection"); } }

        int orderCount;
        public int OrderCount { get { return orderCount; } set { orderCount = value; NotifyPropertyChanged("OrderCount"); } }

        /// <summary>
        /// The three amounts are separate decimal values. RemainPrice is not derived from
        /// ExpendPrice and InComePrice here, so each holds exactly what was assigned.
        /// </summary>
        decimal expendPrice;
        public decimal ExpendPrice { get { return expendPrice; } set { expendPrice = value; NotifyPropertyChanged("ExpendPrice"); } }

        decimal inComePrice;
        public decimal InComePrice { get { return inComePrice; } set { inComePrice = value; NotifyPropertyChanged("InComePrice"); } }

        decimal remainPrice;
        public decimal RemainPrice { get { return remainPrice; } set { remainPrice = value; NotifyPropertyChanged("RemainPrice"); } }

        ObservableCollection<AccountViewModel> accountCollection = new ObservableCollection<AccountViewModel>();
        public ObservableCollection<AccountViewModel> AccountCollection { get { return accountCollection; } set { accountCollection = value; NotifyPropertyChanged("AccountCollection"); } }
    }
}
