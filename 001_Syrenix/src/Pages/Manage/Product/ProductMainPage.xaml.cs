/*
 * Shows products page by page with keyword search. Buttons open the add and edit dialogs, and a
 * double-click on a row opens the detail dialog. Each dialog is created on first use and reused.
 * Delete runs in two steps. It first refuses when only one product row is loaded. Otherwise it
 * sets the target Id on the confirm dialog's view model, asks the server to send a validation
 * code, and shows the confirm dialog only after that request succeeds. RefreshData, the
 * bottom-scroll handler and LoadPage share PageIndex and canRefreshPage: page 1 replaces the rows
 * and later pages are appended.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Product;

namespace Syrenix.Pages.Manage.Product
{
    /// <summary>
    /// ProductMainPage.xaml 的交互逻辑：商品列表，新增、详情、编辑、删除（短信验证码）
    /// </summary>
    public partial class ProductMainPage : Border, IPage
    {
        /// <summary>
        /// These are created on first use and kept for the life of the page.
        /// </summary>
        private ProductAddDialog productAddDialog;
        private ProductEditDialog productEditDialog;
        private ProductDetailDialog productDetailDialog;
        private ProductConfirmDeleteDialog productConfirmDeleteDialog;
        private ProductCheckOneDialog productCheckOneDialog;

        /// <summary>
        /// Scrolling to the bottom loads the next page until a page comes back empty.
        /// </summary>
        private bool canRefreshPage = true;

        public ProductMainPage()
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
        /// Each arrival clears the keyword and reloads from page 1.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            (DataContext as ProductMainViewModel).Keyword = null;
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAddProduct_Click(object sender, RoutedEventArgs e)
        {
            // Without the "manage:product" permission the action stops here.
            if (!UI.CheckPerms("manage:product"))
            {
                return;
            }
            if (productAddDialog == null)
            {
                productAddDialog = new ProductAddDialog(this);
            }
            productAddDialog.PrepareAdd();
            DialogHost.Show(productAddDialog);
        }

        private void BtnEditProduct_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:product"))
            {
                return;
            }
            if (productEditDialog == null)
            {
                productEditDialog = new ProductEditDialog(this);
            }
            productEditDialog.PrepareEdit(((sender as Button).DataContext as ProductDetailViewModel).ProductId);
            DialogHost.Show(productEditDialog);
        }

        private void DgProduct_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a double click on a row carries that row's view model.
            var productViewModel = (e.OriginalSource as FrameworkElement)?.DataContext as ProductDetailViewModel;
            // The null check runs first. A double-click on empty space or a header returns before
            // any permission check.
            if (productViewModel == null || !UI.CheckPerms("manage:product"))
            {
                return;
            }
            if (productDetailDialog == null)
            {
                productDetailDialog = new ProductDetailDialog(this);
            }
            productDetailDialog.PrepareEdit(productViewModel.ProductId);
            DialogHost.Show(productDetailDialog);
        }

        private void BtnDeleteProduct_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:product"))
            {
                return;
            }
            // 至少要保留一个商品
            if ((DataContext as ProductMainViewModel).Products.Count == 1)
            {
                // This dialog takes no page reference and is only shown. It is created once and
                // reused.
                if (productCheckOneDialog == null)
                {
                    productCheckOneDialog = new ProductCheckOneDialog();
                }
                DialogHost.Show(productCheckOneDialog);
                return;
            }
            if (productConfirmDeleteDialog == null)
            {
                productConfirmDeleteDialog = new ProductConfirmDeleteDialog(this);
            }
            // The confirm dialog keeps one ProductDeleteViewModel across uses. Setting the Id and
            // clearing ValidCode stops a code from an earlier delete from carrying over.
            var deleteViewModel = productConfirmDeleteDialog.DataContext as ProductDeleteViewModel;
            deleteViewModel.Id = ((sender as Button).DataContext as ProductDetailViewModel).ProductId;
            deleteViewModel.ValidCode = null;
            // The delete needs the code that this sends to the main account's phone.
            Task.Run(() => GBiz.ProductService.SendDelValidCode()).ContinueWith(task =>
            {
                // If sending the code fails, the confirm dialog is never shown.
                if (!task.Succeeded()) return;
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                DialogHost.Show(productConfirmDeleteDialog);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// 刷新商品列表，从第一页开始
        /// </summary>
        public void RefreshData()
        {
            (DataContext as ProductMainViewModel).PageIndex = 1;
            // This turns paging back on after the list had run out, so a new search can page
            // again.
            canRefreshPage = true;
            LoadPage();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            // A zero VerticalChange, as from a resize, is ignored. Only a scroll that reaches
            // ScrollableHeight loads the next page. For example, it moves from PageIndex 1 to 2.
            if (e.VerticalChange != 0 && e.VerticalOffset == scrollViewer.ScrollableHeight && canRefreshPage)
            {
                (DataContext as ProductMainViewModel).PageIndex++;
                LoadPage();
            }
        }

        /// <summary>
        /// Loads page PageIndex: the first page replaces the rows, later pages are appended.
        /// </summary>
        private void LoadPage()
        {
            // The query values are copied on the UI thread. The captured pageIndex later decides
            // whether the rows are replaced.
            var viewModel = DataContext as ProductMainViewModel;
            var keyword = viewModel.Keyword;
            var pageIndex = viewModel.PageIndex;
            var pageSize = viewModel.PageSize;
            BusyIndicator.Show();
            Task.Run(() => GBiz.ProductService.GetAllPage(keyword, pageIndex, pageSize)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                var bizVo = task.Result;
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                // Page 1 clears the list and scrolls to the top. Any later page is appended.
                if (pageIndex == 1)
                {
                    viewModel.Products.Clear();
                    DgProduct.GetChild<ScrollViewer>()?.ScrollToTop();
                }
                foreach (var productVo in bizVo.Data)
                {
                    // Enabled is kept as the text form of the service value, not as a bool.
                    viewModel.Products.Add(new ProductDetailViewModel
                    {
                        ProductId = productVo.Id,
                        ProductName = productVo.Name,
                        Enabled = Convert.ToString(productVo.Enabled),
                        ImageUrl = productVo.ImageUrl
                    });
                }
                // An empty page stops further scroll loads. A partly filled page, such as 4 of 20,
                // keeps paging on, so one more bottom scroll requests an empty page.
                canRefreshPage = bizVo.Data.Count > 0;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
