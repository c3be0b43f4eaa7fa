/*
 * Deletes one account after the user confirms it. The confirm button takes the Id from the row
 * view model that the list page placed in DataContext and calls RemoveAccount on a worker thread.
 * Back on the UI thread, a remote failure is passed to the shared result handler. On success the
 * dialog host closes, a toast appears, and the owning page reloads from its first page. The close
 * button only hides the dialog host.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Account;

namespace Syrenix.Pages.Manage.Account
{
    /// <summary>
    /// AccountDeleteDialog.xaml 的交互逻辑；DataContext 是要删除的那一行 AccountDetailViewModel
    /// </summary>
    public partial class AccountDeleteDialog : Border
    {
        /// <summary>
        /// This is the page that is reloaded after a successful delete.
        /// </summary>
        private readonly AccountMainPage accountMainPage;

        public AccountDeleteDialog(AccountMainPage accountMainPage)
        {
            InitializeComponent();
            this.accountMainPage = accountMainPage;
        }

        private void BtnDeleteAccount_Click(object sender, RoutedEventArgs e)
        {
            // The Id is read on the UI thread before the worker starts, so the request targets the
            // row that was clicked.
            var id = (DataContext as AccountDetailViewModel).Id;
            Task.Run(() => GBiz.AccountService.RemoveAccount(id)).ContinueWith(task =>
            {
                if (!task.Succeeded()) return;
                // A completed call that the server rejected is shown to the user, and the dialog
                // stays open.
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                DialogHost.Hide("MainDialogHost");
                Growl.Success("删除成功");
                accountMainPage.RefreshData();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
