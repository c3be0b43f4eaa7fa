/*
 * Lists shippers page by page and opens the add, edit and delete dialogs, each created on first
 * use and then reused. RefreshData resets to page one. LoadPage fetches off the UI thread with the
 * keyword, page index and size from ShipperMainViewModel, and the grid asks for the next page
 * whenever it is scrolled to its bottom. An empty page clears canRefreshPage. The detail and
 * delete dialogs call RefreshData back after a save or delete.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Shipper;

namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// ShipperMainPage.xaml 的交互逻辑：货主列表，新增、编辑、删除（短信验证码）
    /// </summary>
    public partial class ShipperMainPage : Border, IPage
    {
        /// <summary>
        /// These start null and are created when first needed; the detail and delete dialogs keep
        /// this page so they can refresh it.
        /// </summary>
        private ShipperDetailDialog shipperDetailDialog;
        private ShipperDeleteDialog shipperDeleteDialog;
        private ShipperCheckOneDialog shipperCheckOneDialog;

        /// <summary>
        /// Scrolling to the bottom loads the next page until a page comes back empty.
        /// </summary>
        private bool canRefreshPage = true;

        public ShipperMainPage()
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

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            (DataContext as ShipperMainViewModel).Keyword = null;
            // Each arrival clears the search keyword first, so the unfiltered first page loads.
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAddShipper_Click(object sender, RoutedEventArgs e)
        {
            // Each dialog handler checks the "manage:shipper" permission before doing anything.
            if (!UI.CheckPerms("manage:shipper"))
            {
                return;
            }
            if (shipperDetailDialog == null)
            {
                shipperDetailDialog = new ShipperDetailDialog(this);
            }
            shipperDetailDialog.PrepareAddShipper();
            DialogHost.Show(shipperDetailDialog);
        }

        private void BtnEditShipper_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:shipper"))
            {
                return;
            }
            if (shipperDetailDialog == null)
            {
                shipperDetailDialog = new ShipperDetailDialog(this);
            }
            // The clicked button's DataContext is the grid row's ShipperDetailViewModel; only its
            // Id is passed, and the dialog fetches the full record itself.
            shipperDetailDialog.PrepareEditShipper(((sender as Button).DataContext as ShipperDetailViewModel).Id);
            DialogHost.Show(shipperDetailDialog);
        }

        /// <summary>
        /// Shippers holds only the rows loaded so far. With exactly one row, a notice dialog opens
        /// and no code is requested. Otherwise the row is bound to the delete dialog before the
        /// code request, so the dialog's button reads this row's Id.
        /// </summary>
        private void BtnDeleteShipper_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:shipper"))
            {
                return;
            }
            // 至少要保留一个货主
            if ((DataContext as ShipperMainViewModel).Shippers.Count == 1)
            {
                if (shipperCheckOneDialog == null)
                {
                    shipperCheckOneDialog = new ShipperCheckOneDialog();
                }
                DialogHost.Show(shipperCheckOneDialog);
                return;
            }
            if (shipperDeleteDialog == null)
            {
                shipperDeleteDialog = new ShipperDeleteDialog(this);
            }
            shipperDeleteDialog.DataContext = (sender as Button).DataContext;
            // The delete needs the code that this sends to the main account's phone.
            Task.Run(() => GBiz.ShipperService.SendDelValidCode()).ContinueWith(task =>
            {
                // The delete dialog opens only after SendDelValidCode comes back with Flag true.
                if (!task.Succeeded()) return;
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                DialogHost.Show(shipperDeleteDialog);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// 刷新货主列表，从第一页开始
        /// </summary>
        public void RefreshData()
        {
            (DataContext as ShipperMainViewModel).PageIndex = 1;
            // Resetting this lets scrolling load more again after an earlier page came back empty.
            canRefreshPage = true;
            LoadPage();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            // VerticalChange != 0 ignores scroll events raised without movement, such as when rows
            // are replaced; only at VerticalOffset equal to ScrollableHeight is a new page
            // requested.
            if (e.VerticalChange != 0 && e.VerticalOffset == scrollViewer.ScrollableHeight && canRefreshPage)
            {
                (DataContext as ShipperMainViewModel).PageIndex++;
                // PageIndex has just been bumped, and LoadPage reads it. After an empty page the
                // index stays advanced, but canRefreshPage blocks loads until RefreshData sets the
                // index back to 1.
                LoadPage();
            }
        }

        /// <summary>
        /// Loads page PageIndex: the first page replaces the rows, later pages are appended.
        /// </summary>
        private void LoadPage()
        {
            var viewModel = DataContext as ShipperMainViewModel;
            // Keyword and paging values are copied on the UI thread, so the worker uses fixed
            // values; pageIndex also decides below whether to clear the rows.
            var keyword = viewModel.Keyword;
            var pageIndex = viewModel.PageIndex;
            var pageSize = viewModel.PageSize;
            BusyIndicator.Show();
            Task.Run(() => GBiz.ShipperService.GetAllPage(keyword, pageIndex, pageSize)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                var bizVo = task.Result;
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                if (pageIndex == 1)
                {
                    viewModel.Shippers.Clear();
                    // Page one scrolls back to the top; the null-conditional skips this when no
                    // ScrollViewer is found under the grid.
                    DgShipper.GetChild<ScrollViewer>()?.ScrollToTop();
                }
                foreach (var shipperVo in bizVo.Data)
                {
                    // Enabled 1 maps to true and anything else to false.
                    viewModel.Shippers.Add(new ShipperDetailViewModel
                    {
                        Id = shipperVo.Id,
                        Name = shipperVo.Name,
                        Phone = shipperVo.Phone,
                        Enabled = shipperVo.Enabled == 1,
                        RemainVolume = shipperVo.RemainVolume,
                        Description = shipperVo.Description,
                        AddTime = shipperVo.AddTime
                    });
                }
                // An empty page stops further scroll loading; any returned row keeps it on.
                canRefreshPage = bizVo.Data.Count > 0;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
