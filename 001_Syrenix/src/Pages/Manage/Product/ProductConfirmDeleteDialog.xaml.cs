/*
 * Confirms and carries out the deletion of one product, with a seven-second countdown. On load the
 * dialog takes its ProductDeleteViewModel from DataContext, sets CodeTimeout to 7, and starts or
 * restarts a one-second thread-pool timer. Each tick lowers CodeTimeout by one until it reaches
 * zero. The delete button sends the view model's Id and ValidCode to the product service on a
 * worker. It then returns to the UI thread to hide the busy indicator and either report the
 * failure or close the dialog and refresh the owning page.
 */
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Manage.Product;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.Manage.Product
{
    /// <summary>
    /// ProductConfirmDeleteDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProductConfirmDeleteDialog : Border
    {
        private ProductMainPage productMainPage;
        /// <summary>
        /// Created on the first load and reused on later loads, so one dialog instance holds at
        /// most one timer.
        /// </summary>
        private Timer codeTimer;
        /// <summary>
        /// Set in the Loaded handler; both the delete handler and the timer callback read it, so
        /// both rely on Loaded having run first.
        /// </summary>
        private ProductDeleteViewModel _dataContext;

        public ProductConfirmDeleteDialog(ProductMainPage productMainPage)
        {
            InitializeComponent();
            this.productMainPage = productMainPage;
        }

        private void BtnDeleteProduct_Click(object sender, RoutedEventArgs e)
        {
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ProductService.RemoveProduct(_dataContext.Id, _dataContext.ValidCode);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }
                Dispatcher.Invoke(() =>
                {
                    Growl.Success("删除成功");
                    DialogHost.Hide("MainDialogHost");
                    productMainPage.RefreshData();
                });
            });
        }

        private void DownCountEnableDelete(object state)
        {
            // Disabling the timer first keeps ticks from overlapping while this one runs; it is
            // re-armed only after the zero check below.
            codeTimer.Change(-1, -1);
            this.Dispatcher.Invoke(() =>
            {
                // The decrement runs on the UI thread because CodeTimeout belongs to the bound
                // view model; from 7 it goes 6, 5 … 0 over seven ticks.
                _dataContext.CodeTimeout = _dataContext.CodeTimeout - 1;
            });
            // At zero the method returns with the timer left disabled, so the countdown stops
            // until the next Loaded restarts it.
            if (_dataContext.CodeTimeout <= 0)
            {
                this.codeTimer.Change(-1, -1);
                return;
            }
            this.codeTimer.Change(1000, 1000);
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void ProductConfirmDeleteDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            _dataContext = DataContext as ProductDeleteViewModel;
            _dataContext.CodeTimeout = 7;
            if (this.codeTimer == null)
            {
                this.codeTimer = new Timer(DownCountEnableDelete, null, 1000, 1000);
            }
            else
            {
                this.codeTimer.Change(1000, 1000);
            }
        }

    }
}
