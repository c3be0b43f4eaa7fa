/*
 * Holds the buyer list page's search state: a keyword, a trade-count range and paging values,
 * along with the range choices in BizCounts and the resulting BuyerCollection. Choosing a range
 * means assigning a "start,end" string to BizCountValue, and its setter parses that string into
 * StartOrderCount and EndOrderCount.
 */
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

        /// <summary>
        /// Both bounds start at -1, so a new instance begins with both ends of the range open.
        /// </summary>
        int startOrderCount = -1;
        public int StartOrderCount { get { return startOrderCount; } set { startOrderCount = value; NotifyPropertyChanged("StartOrderCount"); } }

        int endOrderCount = -1;
        public int EndOrderCount { get { return endOrderCount; } set { endOrderCount = value; NotifyPropertyChanged("EndOrderCount"); } }

        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<DataValueViewModel> bizCounts = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> BizCounts { get { return bizCounts; } set { bizCounts = value; NotifyPropertyChanged("BizCounts"); } }

        string bizCountValue;
        /// <summary>
        /// The chosen trade-count range "start,end" (-1: open); sets StartOrderCount and EndOrderCount.
        /// </summary>
        public string BizCountValue
        {
            get { return bizCountValue; }
            set
            {
                // The string is stored and announced before parsing. If parsing throws,
                // BizCountValue already holds the new text while the two counts keep their old
                // values.
                bizCountValue = value;
                NotifyPropertyChanged("BizCountValue");
                // A null value leaves StartOrderCount and EndOrderCount as they were; it does not
                // reset them.
                if (value != null)
                {
                    // Only the first two parts are read: "5,20" gives 5 and 20, "-1,10" gives an
                    // open start and 10, and "1,2,3" ignores the 3. A string with no comma makes
                    // range[1] throw IndexOutOfRangeException, and a non-numeric part makes
                    // int.Parse throw FormatException.
                    string[] range = value.Split(',');
                    StartOrderCount = int.Parse(range[0]);
                    EndOrderCount = int.Parse(range[1]);
                }
            }
        }

        ObservableCollection<BuyerViewModel> buyerCollection = new ObservableCollection<BuyerViewModel>();
        public ObservableCollection<BuyerViewModel> BuyerCollection { get { return buyerCollection; } set { buyerCollection = value; NotifyPropertyChanged("BuyerCollection"); } }
    }
}
