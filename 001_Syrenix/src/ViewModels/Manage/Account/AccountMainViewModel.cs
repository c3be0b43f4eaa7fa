/*
 * Holds the query state of an account list (a keyword, a page index and a page size) alongside the
 * observable list of AccountDetailViewModel rows, which starts empty.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Account
{
    /// <summary>
    /// 视图模型：AccountMainPage
    /// </summary>
    public class AccountMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// PageIndex starts at 1 and PageSize at 50. Nothing here checks that either stays
        /// positive.
        /// </summary>
        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<AccountDetailViewModel> accounts = new ObservableCollection<AccountDetailViewModel>();
        public ObservableCollection<AccountDetailViewModel> Accounts { get { return accounts; } set { accounts = value; NotifyPropertyChanged("Accounts"); } }
    }
}
