/*
 * Code-behind for a profit statistics dialog that offers printing, closing and a company name
 * filled in after loading. The print button creates one print dialog on first use and shows that
 * same instance through DialogHost on later clicks. The close button hides the host named
 * "MainDialogHost". On load, a low-priority work item reads LocalSession.Authority off the UI
 * thread and then sets CompanyName on the view model through the Dispatcher.
 */
using Syrenix.ViewModels.Profit;
using System;
using System.Windows;
using Syrenix.SDK.Future;
using Syrenix.Biz.Support;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    /// <summary>
    /// ProfitStatisticsDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProfitStatisticsDialog
    {
        /// <summary>
        /// ProfitStatisticsPrintDialog
        /// </summary>
        private ProfitStatisticsPrintDialog _profitStatisticsPrintDialog;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProfitStatisticsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打印对话框
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The print dialog is created once and kept, so later clicks reopen the same instance.
            if (_profitStatisticsPrintDialog == null)
            {
                _profitStatisticsPrintDialog = new ProfitStatisticsPrintDialog(this);
            }
            Skin.Windows.Controls.DialogHost.Show(_profitStatisticsPrintDialog);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // Hides the host by its name, "MainDialogHost", so this dialog must be shown in that
            // host.
            Skin.Windows.Controls.DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 窗口加载完成调用
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ProfitStatisticsDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The view model is captured here, before the work item runs, and the callback later
            // sets CompanyName on this instance.
            var profitStatisticsViewModel = DataContext as ProfitStatisticsViewModel;
            // Reading the session authority runs as queued low-priority work instead of inside the
            // Loaded handler.
            FutureUtils.QueueWorkItem(new Syrenix.SDK.Future.Action(() =>
            {
                var authority = LocalSession.Authority;
                if (null != authority)
                {
                    // CompanyName is set through Dispatcher.Invoke because the work item runs on
                    // another thread. When there is no authority, the name is left unchanged.
                    Dispatcher.Invoke((System.Action)(() =>
                    {
                        profitStatisticsViewModel.CompanyName = authority.CompanyName;
                    }));
                }
            }), WorkItemPriority.Low);
        }
    }
}
