using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockInDetailPage、StockOutDetailPage、StockRemainPage（查询条件、行、汇总）
    /// </summary>
    public class StockListViewModel : PropertyChangedBase
    {
        DateTime? startDateTime;
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// The order status searched: 0 all, 1 hung, 2 saved.
        /// </summary>
        int status = 2;
        public int Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); } }

        ObservableCollection<StockViewModel> stocks = new ObservableCollection<StockViewModel>();
        public ObservableCollection<StockViewModel> Stocks { get { return stocks; } set { stocks = value; NotifyPropertyChanged("Stocks"); } }

        /// <summary>
        /// The rows, as the service gives them.
        /// </summary>
        ObservableCollection<object> items = new ObservableCollection<object>();
        public ObservableCollection<object> Items { get { return items; } set { items = value; NotifyPropertyChanged("Items"); } }

        /// <summary>
        /// The totals of the search, as the service gives them.
        /// </summary>
        object summary;
        public object Summary { get { return summary; } set { summary = value; NotifyPropertyChanged("Summary"); } }
    }
}
