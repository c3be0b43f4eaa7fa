using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Buyer
{
    /// <summary>
    /// 视图模型：BuyerMainPage
    /// </summary>
    public class BuyerMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        int startOrderCount;
        public int StartOrderCount { get { return startOrderCount; } set { startOrderCount = value; NotifyPropertyChanged("StartOrderCount"); } }

        int endOrderCount;
        public int EndOrderCount { get { return endOrderCount; } set { endOrderCount = value; NotifyPropertyChanged("EndOrderCount"); } }

        int pageIndex;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<DataValueViewModel> bizCounts = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> BizCounts { get { return bizCounts; } set { bizCounts = value; NotifyPropertyChanged("BizCounts"); } }

        object bizCountValue;
        public object BizCountValue { get { return bizCountValue; } set { bizCountValue = value; NotifyPropertyChanged("BizCountValue"); } }

        ObservableCollection<BuyerViewModel> buyerCollection = new ObservableCollection<BuyerViewModel>();
        public ObservableCollection<BuyerViewModel> BuyerCollection { get { return buyerCollection; } set { buyerCollection = value; NotifyPropertyChanged("BuyerCollection"); } }
    }
}
