/*
 * A dialog shown in MainDialogHost whose close button hides the host. Its "more" button runs the
 * same help lookup as the clearing-money dialog: on a worker thread it asks for the "help"
 * document URL list, then opens the first URL with explorer.exe. A busy indicator stays up while
 * the request runs.
 */
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// SettingClearingVolumeDescDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SettingClearingVolumeDescDialog
    {
        public SettingClearingVolumeDescDialog()
        {
            InitializeComponent();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // The host is hidden by name, so whichever content MainDialogHost is currently showing
            // is dismissed.
            Skin.Windows.Controls.DialogHost.Hide("MainDialogHost");
        }

        private void BtnMore_OnClick(object sender, RoutedEventArgs e)
        {
            // The indicator is raised on the UI thread before the work item is queued at high
            // priority.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
                                      {
                                          var bizVo = GBiz.CommonService.GetDocUrlList("help");
                                          // The indicator is cleared before the result is
                                          // examined, so it also goes away when the request fails.
                                          Dispatcher.Invoke(() =>
                                                            {
                                                                BusyIndicator.Hide();
                                                            });
                                          // When Flag is false, UIHelper.HandleRemoteResult is
                                          // given the result on the UI thread and the handler
                                          // stops there.
                                          if (!bizVo.Flag)
                                          {
                                              Dispatcher.Invoke(() =>
                                                                {
                                                                    UIHelper.HandleRemoteResult(bizVo);
                                                                });
                                              return;
                                          }
 
                                          var list = bizVo.Data;
                                          // A null or empty list means no document is opened and
                                          // nothing is reported.
                                          if (list != null && list.Count > 0)
                                          {
                                              // Only the URL of the first entry is ever opened.
                                              var goUrl = list[0].DocUrl;
                                              Dispatcher.Invoke(() =>
                                                                {
                                                                    try
                                                                    {
                                                                        // Starting the process runs on the UI thread. A
                                                                        // start failure is caught and reported through
                                                                        // Growl.Error, with the exception message appended.
                                                                        System.Diagnostics.Process.Start("explorer.exe", goUrl);
                                                                    }
                                                                    catch (System.Exception ex)
                                                                    {
                                                                        Growl.Error("打开浏览器失败，原因：" + ex.Message);
                                                                    }
                                                                });
                                          }
                                      },WorkItemPriority.High);
        }
    }
}
