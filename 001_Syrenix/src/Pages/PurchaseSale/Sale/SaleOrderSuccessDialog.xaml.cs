using Syrenix.ViewModels.PurchaseSale.Sale;
using Syrenix.Skin.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System;

namespace Syrenix.Pages.PurchaseSale.Sale
{
    /// <summary>
    /// This class maintains the logic of "SaleOrderSuccessDialog.xaml",
    /// Partial class presentation.
    /// </summary>
    public partial class SaleOrderSuccessDialog : Border
    {
        /// <summary>
        /// Idle for 3 second disappear.
        /// </summary>
        System.Threading.Timer exitTimer;

        readonly object own;
        /// <summary>
        /// Initialize SaleOrderSuccessDialog.
        /// </summary>
        /// <param name="own"></param>
        public SaleOrderSuccessDialog(object own)
        {
            // Assign value.
            this.own = own;
            // Init UI component.
            InitializeComponent();
        }


        /// <summary>
        /// Show the saved order and reset the countdown.
        /// </summary>
        /// <param name="orderId"></param>
        public void LoadSaleOrder(string orderId)
        {
            // LoadSaleOrder needs ExitTime reset to 3 before each showing, because the timer
            // counts it down.
            var ViewModel = DataContext as SaleOrderSuccessViewModel;
            // Show info.
            ViewModel.OrderId = orderId;
            // Init ExitTime
            ViewModel.ExitTime = 3;
        }

        /// <summary>
        /// Confirm button is clicked.
        /// Close dialog and show info dialog.
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // This stops the countdown so a pending tick cannot hide the dialog again once the
            // details dialog is shown on the same host.
            exitTimer.Change(-1, -1);
            var ViewModel = DataContext as SaleOrderSuccessViewModel;
            DialogHost.Hide("MainDialogHost");
            // The details dialog only opens when the owner is a SaleOrderMainPage; any other owner
            // only closes this dialog.
            SaleOrderMainPage PurchaseOrderMainPage = own as SaleOrderMainPage;
            if (PurchaseOrderMainPage != null)
            {
                PurchaseOrderMainPage.ShowInfoDialog(ViewModel.OrderId);
            }
        }

        /// <summary>
        /// On a reload the timer already exists and is re-armed to fire after one millisecond.
        /// </summary>
        private void SaleOrderSuccessDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // 开启定时器
            if (exitTimer == null)
            {
                // The timer fires once, one second after loading, and each tick re-arms it, so
                // ticks never overlap.
                exitTimer = new System.Threading.Timer(ExitDialogEventHandler, null, 1000, -1);
            }
            else
            { exitTimer.Change(1, -1); }
        }

        /// <summary>
        /// Exit this dialog.
        /// </summary>
        /// <param name="state"></param>
        private void ExitDialogEventHandler(Object state)
        {
            // 停止定时器
            exitTimer.Change(-1, -1);
            SaleOrderSuccessViewModel ViewModel = null;
            // Timer callbacks run on a thread-pool thread, so the view model is read and
            // decremented through the dispatcher, which waits until the update is done.
            Dispatcher.Invoke((System.Action)(() =>
            {
                ViewModel = DataContext as SaleOrderSuccessViewModel;
                // 更新ExitTime
                ViewModel.ExitTime = ViewModel.ExitTime - 1;
            }));
            // With ExitTime set to 3, ticks at 1s, 2s and 3s take it to 2, 1, 0; the third tick
            // hides the dialog. If there is no view model, the dialog closes on the first tick.
            if (ViewModel != null && ViewModel.ExitTime > 0)
            {
                // 重设定时时间
                exitTimer.Change(1000, -1);
                return;
            }

            // 结束对话
            Dispatcher.Invoke((System.Action)(() =>
            {
                // 隐藏对话框
                DialogHost.Hide("MainDialogHost");
            }));
        }

        /// <summary>
        /// Exit dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            // This stops the countdown so a later tick does not hide whatever the host shows next.
            exitTimer.Change(-1, -1);
            // 关闭模态
            DialogHost.Hide("MainDialogHost");
        }
    }
}
