/*
 * Deletes one shipper once the user has typed the verification code. ShipperMainPage sets
 * DataContext to the row's ShipperDetailViewModel and requests the code before it shows this
 * dialog. The delete button then sends the row Id and the code to RemoveShipper off the UI thread.
 * On success it closes the dialog and has the page reload from page one.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Shipper;

namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// ShipperDeleteDialog.xaml 的交互逻辑；DataContext 是要删除的那一行 ShipperDetailViewModel
    /// </summary>
    public partial class ShipperDeleteDialog : Border
    {
        private readonly ShipperMainPage shipperMainPage;

        public ShipperDeleteDialog(ShipperMainPage shipperMainPage)
        {
            InitializeComponent();
            this.shipperMainPage = shipperMainPage;
        }

        private void ShipperDeleteDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The page keeps one instance of this dialog and reuses it, so the previous code is
            // cleared each time it loads.
            TxtValidCode.Text = null;
            TxtValidCode.Focus();
        }

        private void BtnDeleteShipper_Click(object sender, RoutedEventArgs e)
        {
            var id = (DataContext as ShipperDetailViewModel).Id;
            // Id and code are read here on the UI thread, because the Task.Run lambda can't touch
            // controls.
            var validCode = TxtValidCode.Text;
            // The continuation runs on the captured UI context, so it can hide the dialog, show a
            // message and refresh the page.
            Task.Run(() => GBiz.ShipperService.RemoveShipper(id, validCode)).ContinueWith(task =>
            {
                if (!task.Succeeded()) return;
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                DialogHost.Hide("MainDialogHost");
                Growl.Success("删除成功");
                shipperMainPage.RefreshData();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
