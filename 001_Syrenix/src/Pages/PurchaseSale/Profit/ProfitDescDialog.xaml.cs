/*
 * Help dialog for the profit pages; its More button fetches the "help" document URLs on a
 * background work item and opens the first one through explorer.exe. UI changes are marshalled
 * back with Dispatcher.Invoke, and failures are reported either through UIHelper or by a Growl
 * error.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.SDK.Future;
using Syrenix.Support;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    public partial class ProfitDescDialog : Border
    {
        public ProfitDescDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 获取帮助地址
        /// </summary>
        private void BtnMore_OnClick(object sender, RoutedEventArgs e)
        {
            // The busy indicator is hidden as soon as the service call returns, whatever its
            // result.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizResult = GBiz.CommonService.GetDocUrlList("help");
                Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                if (bizResult.Flag)
                {
                    var docVos = bizResult.Data;
                    // A successful result with a null or empty list does nothing further, so the
                    // user sees no message.
                    if (docVos != null && docVos.Count > 0)
                    {
                        var goUrl = docVos[0].DocUrl;
                        Dispatcher.Invoke(() =>
                        {
                            // Process.Start runs inside the UI-thread invoke so that a failure can
                            // be shown with Growl.
                            try
                            {
                                Process.Start("explorer.exe", goUrl);
                            }
                            catch (Exception ex)
                            {
                                Growl.Error("打开浏览器失败，原因：" + ex.Message);
                            }
                        });
                    }
                }
                else
                {
                    Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizResult);
                    });
                }
            }, WorkItemPriority.BelowNormal);
        }
    }
}
