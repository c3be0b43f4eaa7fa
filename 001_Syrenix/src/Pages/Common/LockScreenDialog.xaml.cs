/*
 * Locks the main window until the signed-in account's password is given again. The dialog shows
 * the session's username. Pressing Enter in the password box, or clicking unlock, sends that
 * username and the DES-encrypted password to CheckValidLogin on a high-priority work item. The
 * answer is handled on the UI thread: a failure goes to UIHelper.HandleRemoteResult, and a success
 * clears the box, hides MainDialogHost and calls mainWindow.UnLockScreen.
 */
using System.Windows;
using System.Windows.Input;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// The screen lock of the main window: it stays until the signed-in account's password is
    /// given again.
    /// </summary>
    public partial class LockScreenDialog
    {
        private readonly MainWindow mainWindow;

        public LockScreenDialog(MainWindow mainWindow)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
            TblUsername.Text = LocalSession.Username;
        }

        private void PbxPassword_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Enter == e.Key)
            {
                // Enter goes through the click handler, so both paths share the blank-password
                // check.
                BtnUnlock_OnClick(sender, e);
            }
        }

        private void BtnUnlock_OnClick(object sender, RoutedEventArgs e)
        {
            string username = LocalSession.Username;
            string password = PbxPassword.Password;
            if (string.IsNullOrWhiteSpace(password))
            {
                Growl.Error("请输入密码");
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.AuthorityService.CheckValidLogin(username, Syrenix.Biz.Utils.DESUtils.EncryptDES(password));
                // The work item's thread cannot touch the controls, so the result is handled
                // through the dispatcher.
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    PbxPassword.Clear();
                    DialogHost.Hide("MainDialogHost");
                    mainWindow.UnLockScreen();
                });
            }, WorkItemPriority.High);
        }
    }
}
