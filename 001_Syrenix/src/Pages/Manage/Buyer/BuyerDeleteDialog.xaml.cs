/*
 * Deletes one buyer after the user confirms it. The confirm button reads the Id from the
 * BuyerViewModel set as DataContext and calls RemoveBuyer on a worker thread. The result is
 * handled on the UI thread. A server rejection goes to the shared result handler and leaves the
 * dialog open. Success closes the dialog host, shows a toast and reloads the owning page from page
 * 1.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;

namespace Syrenix.Pages.Manage.Buyer
{
    /// <summary>
    /// BuyerDeleteDialog.xaml 的交互逻辑；DataContext 是要删除的那一行 BuyerViewModel
    /// </summary>
    public partial class BuyerDeleteDialog : Border
    {
        private readonly BuyerMainPage buyerMainPage;

        public BuyerDeleteDialog(BuyerMainPage buyerMainPage)
        {
            InitializeComponent();
            this.buyerMainPage = buyerMainPage;
        }

        private void BtnDeleteBuyer_Click(object sender, RoutedEventArgs e)
        {
            // The Id is taken before the worker starts, so the request uses the row chosen at
            // click time.
            var id = (DataContext as BuyerViewModel).Id;
            Task.Run(() => GBiz.BuyerService.RemoveBuyer(id)).ContinueWith(task =>
            {
                if (!task.Succeeded()) return;
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                DialogHost.Hide("MainDialogHost");
                Growl.Success("删除成功");
                // The reload starts from page 1, so the deleted row drops out of a list that was
                // scrolled through several pages.
                buyerMainPage.RefreshData();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
