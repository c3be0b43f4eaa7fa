/*
 * Shows farmers page by page with keyword search, and opens the add/edit and delete dialogs for a
 * row. The dialogs are created on first use, reused afterwards, and given this page so they can
 * call RefreshData after a change. RefreshData sets PageIndex to 1 and turns paging back on. A
 * scroll to the bottom of the grid raises PageIndex and loads the next page. LoadPage replaces the
 * rows for page 1 and appends them for any later page. After a page returns no rows,
 * canRefreshPage blocks further scroll loads until the next refresh.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Farmer;

namespace Syrenix.Pages.Manage.Farmer
{
    /// <summary>
    /// FarmerMainPage.xaml 的交互逻辑：农户列表，新增、编辑、删除
    /// </summary>
    public partial class FarmerMainPage : Border, IPage
    {
        /// <summary>
        /// Created lazily and kept for the life of the page.
        /// </summary>
        private FarmerDetailDialog farmerDetailDialog;
        private FarmerDeleteDialog farmerDeleteDialog;

        /// <summary>
        /// Scrolling to the bottom loads the next page until a page comes back empty.
        /// </summary>
        private bool canRefreshPage = true;

        public FarmerMainPage()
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
        /// Every arrival clears the keyword and reloads from page 1, so an earlier search is not
        /// kept.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            (DataContext as FarmerMainViewModel).Keyword = null;
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAddFarmer_Click(object sender, RoutedEventArgs e)
        {
            // Without the "manage:farmer" permission, add, edit and delete stop here.
            if (!UI.CheckPerms("manage:farmer"))
            {
                return;
            }
            if (farmerDetailDialog == null)
            {
                farmerDetailDialog = new FarmerDetailDialog(this);
            }
            farmerDetailDialog.PrepareAddFarmer();
            DialogHost.Show(farmerDetailDialog);
        }

        private void BtnEditFarmer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:farmer"))
            {
                return;
            }
            if (farmerDetailDialog == null)
            {
                farmerDetailDialog = new FarmerDetailDialog(this);
            }
            // The dialog loads the farmer by Id itself, rather than copying the row's view model.
            farmerDetailDialog.PrepareEditFarmer(((sender as Button).DataContext as FarmerViewModel).Id);
            DialogHost.Show(farmerDetailDialog);
        }

        private void BtnDeleteFarmer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:farmer"))
            {
                return;
            }
            if (farmerDeleteDialog == null)
            {
                farmerDeleteDialog = new FarmerDeleteDialog(this);
            }
            // The delete dialog acts on the row's view model.
            farmerDeleteDialog.DataContext = (sender as Button).DataContext;
            DialogHost.Show(farmerDeleteDialog);
        }

        /// <summary>
        /// 刷新农户列表，从第一页开始
        /// </summary>
        public void RefreshData()
        {
            (DataContext as FarmerMainViewModel).PageIndex = 1;
            // Turning paging back on lets a list that had run out grow again after a new search or
            // a change.
            canRefreshPage = true;
            LoadPage();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            // A zero VerticalChange, as from a resize, is ignored. The offset must equal
            // ScrollableHeight, which means the bottom. For example, at PageIndex 2 this requests
            // page 3.
            if (e.VerticalChange != 0 && e.VerticalOffset == scrollViewer.ScrollableHeight && canRefreshPage)
            {
                (DataContext as FarmerMainViewModel).PageIndex++;
                LoadPage();
            }
        }

        /// <summary>
        /// Loads page PageIndex: the first page replaces the rows, later pages are appended.
        /// </summary>
        private void LoadPage()
        {
            // The query values are copied on the UI thread. The captured pageIndex decides in the
            // continuation whether the rows are cleared.
            var viewModel = DataContext as FarmerMainViewModel;
            var keyword = viewModel.Keyword;
            var pageIndex = viewModel.PageIndex;
            var pageSize = viewModel.PageSize;
            BusyIndicator.Show();
            // The two middle arguments are passed as -1 here. Only the keyword and the paging
            // values vary.
            Task.Run(() => GBiz.FarmerService.GetAllByPage(keyword, -1, -1, pageIndex, pageSize)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                var bizVo = task.Result;
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                // Only page 1 clears the list and scrolls to the top. Later pages add to the end.
                if (pageIndex == 1)
                {
                    viewModel.Farmers.Clear();
                    DgFarmer.GetChild<ScrollViewer>()?.ScrollToTop();
                }
                foreach (var farmerVo in bizVo.Data)
                {
                    viewModel.Farmers.Add(new FarmerViewModel
                    {
                        Id = farmerVo.Id,
                        Name = farmerVo.Name,
                        Phone = farmerVo.Phone,
                        Description = farmerVo.Description,
                        ExchangeOrderCount = farmerVo.ExchangeOrderCount,
                        ExchangeOrderVolume = farmerVo.ExchangeOrderVolume,
                        ExchangeOrderPrice = farmerVo.ExchangeOrderPrice,
                        ExchangeLastTime = farmerVo.ExchangeLastTime
                    });
                }
                // An empty page turns off further scroll loads. A partly filled page, such as 3 of
                // 20, keeps paging on, so one more bottom scroll requests a page that comes back
                // empty.
                canRefreshPage = bizVo.Data.Count > 0;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
