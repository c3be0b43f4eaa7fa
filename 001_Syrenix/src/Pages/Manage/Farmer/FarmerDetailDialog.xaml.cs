/*
 * One dialog instance handles both adding and editing a farmer. PrepareAddFarmer and
 * PrepareEditFarmer each bind a fresh view model and set the title. The edit path then loads the
 * farmer's name, phone and description into it. Save builds a FarmerVo and requires a non-blank
 * name. It checks the phone format only when a phone was entered. It calls AddFarmer for a null Id
 * and EditFarmer otherwise. On success it closes the dialog, shows a toast and refreshes the
 * farmer list. The page reuses this instance, so a Prepare call must run before each Show.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;

namespace Syrenix.Pages.Manage.Farmer
{
    /// <summary>
    /// FarmerDetailDialog.xaml 的交互逻辑：新增或编辑农户；DataContext 是一个新的 FarmerViewModel，没有 Id 时为新增
    /// </summary>
    public partial class FarmerDetailDialog : Border
    {
        private readonly FarmerMainPage farmerMainPage;

        public FarmerDetailDialog(FarmerMainPage farmerMainPage)
        {
            InitializeComponent();
            this.farmerMainPage = farmerMainPage;
        }

        private void FarmerDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            TxtName.Focus();
        }

        public void PrepareAddFarmer()
        {
            TblTitle.Text = "新增农户";
            DataContext = new FarmerViewModel();
        }

        public void PrepareEditFarmer(string id)
        {
            TblTitle.Text = "编辑农户";
            // The empty view model is bound first. The continuation fills this same captured
            // instance when the detail request returns.
            var viewModel = new FarmerViewModel();
            DataContext = viewModel;
            BusyIndicator.Show();
            Task.Run(() => GBiz.FarmerService.GetFarmerDetail(id)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                var bizVo = task.Result;
                // On a rejected request the fields stay empty and the remote message is shown.
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                viewModel.Id = bizVo.Data.Id;
                viewModel.Name = bizVo.Data.Name;
                viewModel.Phone = bizVo.Data.Phone;
                viewModel.Description = bizVo.Data.Description;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as FarmerViewModel;
            // The Vo is built on the UI thread from the current form values. The worker then uses
            // this snapshot.
            var farmerVo = new FarmerVo { Id = viewModel.Id, Name = viewModel.Name, Phone = viewModel.Phone, Description = viewModel.Description };
            // A name made only of whitespace counts as missing.
            if (string.IsNullOrWhiteSpace(farmerVo.Name))
            {
                Growl.Error("姓名不能为空");
                return;
            }
            // The phone is optional. A blank or whitespace-only phone skips the check. Any other
            // text must pass CheckUtils.CheckPhone or the save stops here.
            if (!string.IsNullOrWhiteSpace(farmerVo.Phone) && !CheckUtils.CheckPhone(farmerVo.Phone))
            {
                Growl.Error("联系电话格式不正确");
                return;
            }
            BusyIndicator.Show();
            // A null Id adds a new farmer. Any other Id edits the existing one.
            Task.Run(() => farmerVo.Id == null ? GBiz.FarmerService.AddFarmer(farmerVo) : GBiz.FarmerService.EditFarmer(farmerVo)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                // The dialog closes only on success, so a failed save keeps what the user entered.
                DialogHost.Hide("MainDialogHost");
                Growl.Success("保存成功");
                farmerMainPage.RefreshData();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
