/*
 * Shows accounts page by page with keyword search, and opens the order-record, add/edit and delete
 * dialogs for a row. Each dialog is created on first use and then reused. Each holds this page so
 * it can call RefreshData after a change. RefreshData resets PageIndex to 1 and turns paging back
 * on. Scrolling the grid to the bottom raises PageIndex and loads the next page. LoadPage clears
 * the rows only for page 1. The canRefreshPage flag stops further scroll loads after a page
 * returns no rows, until the next refresh.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Account;

namespace Syrenix.Pages.Manage.Account
{
    /// <summary>
    /// AccountMainPage.xaml 的交互逻辑：账户列表，收支记录、新增、编辑、删除
    /// </summary>
    public partial class AccountMainPage : Border, IPage
    {
        /// <summary>
        /// These dialogs are created lazily and kept for the life of the page. Their Prepare
        /// methods reset them on each use.
        /// </summary>
        private AccountOrderRecordDialog accountOrderRecordDialog;
        private AccountDetailDialog accountDetailDialog;
        private AccountDeleteDialog accountDeleteDialog;

        /// <summary>
        /// Scrolling to the bottom loads the next page until a page comes back empty.
        /// </summary>
        private bool canRefreshPage = true;

        public AccountMainPage()
        {
            InitializeComponent();
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Each arrival clears the keyword and reloads from page 1, so a search from an earlier
        /// visit does not carry over.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            (DataContext as AccountMainViewModel).Keyword = null;
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnOrderRecord_Click(object sender, RoutedEventArgs e)
        {
            // Unlike add, edit and delete, opening the order record is not gated by a permission
            // check.
            if (accountOrderRecordDialog == null)
            {
                accountOrderRecordDialog = new AccountOrderRecordDialog(this);
            }
            accountOrderRecordDialog.PrepareOrderAccount(((sender as Button).DataContext as AccountDetailViewModel).Id);
            DialogHost.Show(accountOrderRecordDialog);
        }

        private void BtnAddAccount_Click(object sender, RoutedEventArgs e)
        {
            // Without the "manage:account" permission the click does nothing further.
            if (!UI.CheckPerms("manage:account"))
            {
                return;
            }
            if (accountDetailDialog == null)
            {
                accountDetailDialog = new AccountDetailDialog(this);
            }
            accountDetailDialog.PrepareAddAccount();
            DialogHost.Show(accountDetailDialog);
        }

        private void BtnEditAccount_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:account"))
            {
                return;
            }
            if (accountDetailDialog == null)
            {
                accountDetailDialog = new AccountDetailDialog(this);
            }
            accountDetailDialog.PrepareEditAccount(((sender as Button).DataContext as AccountDetailViewModel).Id);
            DialogHost.Show(accountDetailDialog);
        }

        private void BtnDeleteAccount_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:account"))
            {
                return;
            }
            if (accountDeleteDialog == null)
            {
                accountDeleteDialog = new AccountDeleteDialog(this);
            }
            // The row's view model tells the delete dialog which Id to remove.
            accountDeleteDialog.DataContext = (sender as Button).DataContext;
            DialogHost.Show(accountDeleteDialog);
        }

        /// <summary>
        /// 刷新账户列表，从第一页开始
        /// </summary>
        public void RefreshData()
        {
            (DataContext as AccountMainViewModel).PageIndex = 1;
            // This turns paging back on, so a list that had run out can page again after a new
            // search.
            canRefreshPage = true;
            LoadPage();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            // A nonzero VerticalChange skips events raised only by resizing. An offset equal to
            // ScrollableHeight means the grid is at the bottom. For example, at PageIndex 3 a
            // bottom scroll asks for page 4.
            if (e.VerticalChange != 0 && e.VerticalOffset == scrollViewer.ScrollableHeight && canRefreshPage)
            {
                (DataContext as AccountMainViewModel).PageIndex++;
                LoadPage();
            }
        }

        /// <summary>
        /// Loads page PageIndex: the first page replaces the rows, later pages are appended.
        /// </summary>
        private void LoadPage()
        {
            // Keyword, index and size are copied on the UI thread. The request uses the values
            // from the moment of the call, and the captured pageIndex also decides in the
            // continuation whether to clear the rows.
            var viewModel = DataContext as AccountMainViewModel;
            var keyword = viewModel.Keyword;
            var pageIndex = viewModel.PageIndex;
            var pageSize = viewModel.PageSize;
            BusyIndicator.Show();
            Task.Run(() => GBiz.AccountService.GetAllPage(keyword, pageIndex, pageSize)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                var bizVo = task.Result;
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                // Page 1 replaces the whole list and scrolls back to the top. Any later page is
                // appended below the existing rows.
                if (pageIndex == 1)
                {
                    viewModel.Accounts.Clear();
                    DgAccount.GetChild<ScrollViewer>()?.ScrollToTop();
                }
                foreach (var accountVo in bizVo.Data)
                {
                    viewModel.Accounts.Add(new AccountDetailViewModel
                    {
                        Id = accountVo.Id,
                        Name = accountVo.Name,
                        Enabled = accountVo.Enabled == 1,
                        RemainPrice = accountVo.RemainPrice,
                        Description = accountVo.Description,
                        AddTime = accountVo.AddTime
                    });
                }
                // If page 4 returns 0 rows, the flag becomes false and bottom scrolls stop
                // loading. A short page such as 5 of 20 rows leaves it true, so one more scroll
                // requests a page that comes back empty.
                canRefreshPage = bizVo.Data.Count > 0;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
