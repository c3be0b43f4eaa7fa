/*
 * Backs the add/edit buyer dialog shown in the main dialog host. The owning buyer page calls
 * PrepareAddBuyer or PrepareEditBuyer, which set the title and ActionMode on the shared
 * BuyerDetailViewModel. Edit mode also loads the buyer on a worker task and copies its fields into
 * the view model. On save, the view model fields are copied into a BuyerVo, validated, and sent to
 * AddBuyer or EditBuyer depending on ActionMode. Service calls run off the UI thread, and their
 * continuations return to the UI thread to hide the busy indicator, report errors, close the
 * dialog and ask the owning page to reload its list.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.Manage.Buyer;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Buyer;

namespace Syrenix.Pages.Manage.Buyer
{
    /// <summary>
    /// BuyerDetailDialog.xaml 的交互逻辑
    /// </summary>
    public partial class BuyerDetailDialog : Border
    {
        /// <summary>
        /// Owning page, kept so that a successful save can call its RefreshData and reload the
        /// list.
        /// </summary>
        private readonly BuyerMainPage buyerMainPage;

        public BuyerDetailDialog(BuyerMainPage buyerMainPage)
        {
            InitializeComponent();
            this.buyerMainPage = buyerMainPage;
        }

        private void BuyerDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            TxtName.Focus();
        }

        public void PrepareAddBuyer()
        {
            TblTitle.Text = "新增买货方";
            var viewModel = DataContext as BuyerDetailViewModel;
            // Reset runs before each preparation because the main page creates this dialog once
            // and reuses it for every add and edit.
            viewModel.Reset();
            // ActionMode 0 makes BtnSaveBuyer_Click call AddBuyer instead of EditBuyer.
            viewModel.ActionMode = 0;
        }

        public void PrepareEditBuyer(string id)
        {
            TblTitle.Text = "编辑买货方";
            var viewModel = DataContext as BuyerDetailViewModel;
            viewModel.Reset();
            // ActionMode 1 routes the later save to EditBuyer; the form fields are filled only
            // when the detail load below completes.
            viewModel.ActionMode = 1;

            var buyerDetailTask = Task.Run(() =>
            {
                var bizVo = GBiz.BuyerService.GetBuyerDetail(id);
                return bizVo;
            });
            BusyIndicator.Show();
            // FromCurrentSynchronizationContext captures the caller's UI context, so this
            // continuation can hide the indicator and set bound properties on the UI thread. If
            // the task does not report success, or Flag is false, nothing is copied into the view
            // model.
            buyerDetailTask.ContinueWith((task) =>
            {
                BusyIndicator.Hide();
                if (task.Succeeded())
                {
                    var resultBizVo = buyerDetailTask.Result;
                    if (!resultBizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(resultBizVo);
                        return;
                    }
                    var buyerVo = resultBizVo.Data;
                    // The Id copied here is what BtnSaveBuyer_Click later puts into the BuyerVo
                    // passed to EditBuyer.
                    viewModel.Id = buyerVo.Id;
                    viewModel.Name = buyerVo.Name;
                    viewModel.Phone = buyerVo.Phone;
                    viewModel.Description = buyerVo.Description;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnSaveBuyer_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as BuyerDetailViewModel;
            var buyerVo = new BuyerVo();
            buyerVo.Id = viewModel.Id;
            buyerVo.Name = viewModel.Name;
            buyerVo.Description = viewModel.Description;
            buyerVo.Phone = viewModel.Phone;

            // Checks run in order: name present, phone present, phone format. The first failure
            // shows one error and returns before the busy indicator appears, so no service call is
            // made.
            if (string.IsNullOrWhiteSpace(buyerVo.Name))
            {
                Growl.Error("姓名不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(buyerVo.Phone))
            {
                Growl.Error("电话不能为空");
                return;
            }
            if (!CheckUtils.CheckPhone(buyerVo.Phone))
            {
                Growl.Error("联系电话格式不正确");
                return;
            }

            BusyIndicator.Show();
            if (viewModel.ActionMode == 0)
            {
                Task.Run(() =>
                {
                    var bizVo = GBiz.BuyerService.AddBuyer(buyerVo);
                    return bizVo;
                }).ContinueWith((task) =>
                {
                    BusyIndicator.Hide();
                    if (task.Succeeded())
                    {
                        var resultBizVo = task.Result;
                        if (!resultBizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(resultBizVo);
                            return;
                        }
                        // The dialog closes only on a successful result; when Flag is false it
                        // stays open with the entered values after the error is handled.
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("新增成功");
                        buyerMainPage.RefreshData();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                Task.Run(() =>
                {
                    var bizVo = GBiz.BuyerService.EditBuyer(buyerVo);
                    return bizVo;
                }).ContinueWith((task) =>
                {
                    BusyIndicator.Hide();
                    if (task.Succeeded())
                    {
                        var resultBizVo = task.Result;
                        if (!resultBizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(resultBizVo);
                            return;
                        }
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("修改成功");
                        buyerMainPage.RefreshData();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
