/*
 * Deletes the farmer bound to the dialog's DataContext. The remote delete runs on a worker task,
 * and its continuation runs on the UI synchronization context. There a failed result is handed to
 * UIHelper, and a successful one closes the "MainDialogHost" dialog, shows a success toast and
 * asks the owning FarmerMainPage to reload its data.
 */
using System.Threading.Tasks;
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.Support;

namespace Syrenix.Pages.Manage.Farmer
{
    /// <summary>
    /// FarmerDeleteDialog.xaml 的交互逻辑
    /// </summary>
    public partial class FarmerDeleteDialog
    {
        private readonly FarmerMainPage farmerMainPage;

        public FarmerDeleteDialog(FarmerMainPage farmerMainPage)
        {
            InitializeComponent();
            this.farmerMainPage = farmerMainPage;
        }
       
        private void BtnDeleteFarmer_Click(object sender, RoutedEventArgs e)
        {
            // The farmer to delete is whatever the opener put into DataContext; it is read here on
            // the UI thread, and its Id is read inside the task when the task runs.
            ViewModels.FarmerViewModel farmerViewModel = this.DataContext as ViewModels.FarmerViewModel;

            Task.Run(() =>
            {
                return GBiz.FarmerService.RemoveFarmer(farmerViewModel.Id);
            })
            .ContinueWith(task =>
            {
                // When Succeeded() is false nothing further happens in this method: the dialog
                // stays open and no message is shown from here.
                if (task.Succeeded())
                {
                    var result = task.Result;
                    if (result.Flag == false)
                    {
                        UIHelper.HandleRemoteResult(result);
                    }
                    else
                    {
                        Skin.Windows.Controls.DialogHost.Hide("MainDialogHost");
                        Skin.Windows.Controls.Growl.Success("删除成功");
                        // The page refresh runs only after a successful delete, so the list on the
                        // page is reloaded from the service.
                        this.farmerMainPage.RefreshData();
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            Skin.Windows.Controls.DialogHost.Hide("MainDialogHost");
        }
    }
}
