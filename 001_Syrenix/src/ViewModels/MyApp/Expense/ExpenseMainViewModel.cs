/*
 * Filter and paging state for the income and expense list: type, keyword, an optional date range,
 * page index and size, plus the loaded rows.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Expense
{
    /// <summary>
    /// 视图模型：ExpenseMainPage
    /// </summary>
    public class ExpenseMainViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 0 全部, 1 支出, 2 收入
        /// </summary>
        int type;
        /// <summary>
        /// A new instance starts with Type 0, the int default.
        /// </summary>
        public int Type { get { return type; } set { type = value; NotifyPropertyChanged("Type"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Both range ends are nullable, so either side can be left open; nothing here checks that
        /// the start falls before the end.
        /// </summary>
        DateTime? startDateTime;
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        /// <summary>
        /// Paging starts at page 1 with 50 rows per page.
        /// </summary>
        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<ExpenseViewModel> expenses = new ObservableCollection<ExpenseViewModel>();
        public ObservableCollection<ExpenseViewModel> Expenses { get { return expenses; } set { expenses = value; NotifyPropertyChanged("Expenses"); } }
    }
}
