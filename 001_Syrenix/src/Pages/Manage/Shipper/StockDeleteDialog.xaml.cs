/*
 * Confirms deletion of a stock record. On load a countdown starts at 7, and a threading Timer
 * lowers it once a second on the UI thread. Delete sends the record's Id and ValidCode to
 * RemoveStock on a worker. On success the dialog closes and the stock list reloads. On failure the
 * remote result is handled on the UI thread.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.Manage.Stock;
using Syrenix.Skin.Windows.Controls;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Stock;

namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// StockDeleteDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StockDeleteDialog : Border
    {
        public StockDeleteDialog(StockMainPage stockMainPage)
        {
            InitializeComponent();
            this.stockMainPage = stockMainPage;
        }

        private readonly StockMainPage stockMainPage;
        private Timer codeTimer;
        private StockDeleteViewModel _dataContext;

        private void BtnDeleteStock_Click(object sender, RoutedEventArgs e)
        {
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // _dataContext is assigned in StockDeleteDialog_OnLoaded, so Loaded must have run
                // before this click.
                BizVo bizVo = GBiz.StockService.RemoveStock(_dataContext.Id, _dataContext.ValidCode);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return bizVo.HandleRemoteResult();
                    });
                    return;
                }
                Dispatcher.Invoke(() =>
                {
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("删除成功");
                    stockMainPage.RefreshData();
                });
            }, WorkItemPriority.AboveNormal);
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void DownCountEnableDelete(object state)
        {
            // Stops the timer while this tick runs so callbacks do not overlap; it restarts at the
            // end only if time remains.
            codeTimer.Change(-1, -1);
            Dispatcher.Invoke(() => { _dataContext.CodeTimeout--; });
            // From 7 the count reaches 0 on the seventh tick, about seven seconds after load, and
            // the timer then stays stopped.
            if (_dataContext.CodeTimeout <= 0)
            {
                codeTimer.Change(-1, -1);
                return;
            }
            codeTimer.Change(1000, 1000);
        }


        private void StockDeleteDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            _dataContext = DataContext as StockDeleteViewModel;
            _dataContext.CodeTimeout = 7;
            // A reopened dialog reuses the existing timer and only restarts it, after the count
            // has been set back to 7.
            if (codeTimer == null)
            {
                codeTimer = new Timer(DownCountEnableDelete, null, 1000, 1000);
            }
            else
            {
                codeTimer.Change(1000, 1000);
            }
        }
    }
}
