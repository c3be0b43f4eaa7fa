/*
 * Adds or edits a shipper in one dialog instance that ShipperMainPage reuses. PrepareAddShipper or
 * PrepareEditShipper must be called before the dialog is shown. The edit path fetches the shipper
 * off the UI thread and fills the view model it has just bound. Saving validates name and phone,
 * copies the view model into a ShipperVo and picks add or edit by whether Id is null. On success
 * it closes the dialog and has the page reload from page one.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Shipper;

namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// ShipperDetailDialog.xaml 的交互逻辑：新增或编辑货主；DataContext 是一个新的 ShipperDetailViewModel，没有 Id 时为新增
    /// </summary>
    public partial class ShipperDetailDialog : Border
    {
        private readonly ShipperMainPage shipperMainPage;

        public ShipperDetailDialog(ShipperMainPage shipperMainPage)
        {
            InitializeComponent();
            this.shipperMainPage = shipperMainPage;
        }

        private void ShipperDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            TxtName.Focus();
        }

        public void PrepareAddShipper()
        {
            TblTitle.Text = "新增货主";
            DataContext = new ShipperDetailViewModel();
        }

        public void PrepareEditShipper(string id)
        {
            TblTitle.Text = "编辑货主";
            // A fresh view model is bound at once, so fields from the previous open don't show
            // while the detail loads; the continuation then fills this same instance.
            var viewModel = new ShipperDetailViewModel();
            DataContext = viewModel;
            BusyIndicator.Show();
            Task.Run(() => GBiz.ShipperService.GetShipperDetail(id)).ContinueWith(task =>
            {
                // The busy indicator is hidden before any check, so it goes away on every path
                // through the continuation.
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                var bizVo = task.Result;
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                viewModel.Id = bizVo.Data.Id;
                viewModel.Name = bizVo.Data.Name;
                viewModel.Phone = bizVo.Data.Phone;
                // The service's integer flag maps 1 to true and any other value to false;
                // BtnSave_Click maps it back to 1 or 0.
                viewModel.Enabled = bizVo.Data.Enabled == 1;
                viewModel.Description = bizVo.Data.Description;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // The view model is copied into shipperVo here on the UI thread, so the worker below
            // reads only the copy.
            var viewModel = DataContext as ShipperDetailViewModel;
            var shipperVo = new ShipperVo { Id = viewModel.Id, Name = viewModel.Name, Phone = viewModel.Phone, Enabled = viewModel.Enabled ? 1 : 0, Description = viewModel.Description };
            // Only a blank name blocks saving; for example, "   " counts as blank.
            if (string.IsNullOrWhiteSpace(shipperVo.Name))
            {
                Growl.Error("货主名称不能为空");
                return;
            }
            // Phone is optional and goes through CheckUtils.CheckPhone only when it is not blank.
            if (!string.IsNullOrWhiteSpace(shipperVo.Phone) && !CheckUtils.CheckPhone(shipperVo.Phone))
            {
                Growl.Error("联系电话格式不正确");
                return;
            }
            BusyIndicator.Show();
            // A null Id calls AddShipper; an Id that PrepareEditShipper loaded calls EditShipper.
            Task.Run(() => shipperVo.Id == null ? GBiz.ShipperService.AddShipper(shipperVo) : GBiz.ShipperService.EditShipper(shipperVo)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                DialogHost.Hide("MainDialogHost");
                Growl.Success("保存成功");
                shipperMainPage.RefreshData();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
