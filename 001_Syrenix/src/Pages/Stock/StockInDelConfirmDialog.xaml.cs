/*
 * Confirmation dialog that deletes a stock-in order. Confirm reads the order id from the
 * StockInOrderDescViewModel data context and calls the delete service on a queued work item away
 * from the UI thread. It then marshals back through the Dispatcher to report the result. On
 * success it hides the main dialog host, shows a three-second success message and refreshes the
 * owning StockInDetailPage.
 */
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Support;
using Syrenix.ViewModels.Stock;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// StockInDelConfirmDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StockInDelConfirmDialog : Border
    {
        private StockInDetailPage stockInDetailPage;

        public StockInDelConfirmDialog(StockInDetailPage stockInDetailPage)
        {
            InitializeComponent();
            this.stockInDetailPage = stockInDetailPage;
        }

        private void BtnConfirm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            StockInOrderDescViewModel viewModel = this.DataContext as StockInOrderDescViewModel;
            // The service call runs on a background work item, so both result branches reach the
            // UI only through Dispatcher.Invoke.
            FutureUtils.QueueWorkItem(new Action(()=>
            {
                BizVo result = GBiz.StockInOrderService.DeleteStockInOrder(viewModel.Id);
                if (!result.Flag)
                {
                    Dispatcher.Invoke(()=>
                    {
                        return UIHelper.HandleRemoteResult(result);
                    });
                }
                else
                {
                    Dispatcher.Invoke(() =>
                    {
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("删除成功",3);
                        stockInDetailPage?.RefreshData();
                    });
                }
            }),WorkItemPriority.Normal);
        }

        private void BtnClose_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
