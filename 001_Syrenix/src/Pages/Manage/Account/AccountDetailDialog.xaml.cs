/*
 * One dialog instance handles both adding and editing an account. PrepareAddAccount and
 * PrepareEditAccount each set the title and a fresh view model. The edit path then fills that view
 * model once the detail request returns. Save builds an AccountVo from the view model and rejects
 * a blank name. It calls AddAccount when Id is null and EditAccount otherwise. On success it
 * closes the dialog, shows a toast and refreshes the list page. The page reuses one instance, so a
 * Prepare call must come before each Show.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Account;

namespace Syrenix.Pages.Manage.Account
{
    /// <summary>
    /// AccountDetailDialog.xaml 的交互逻辑：新增或编辑账户；DataContext 是一个新的 AccountDetailViewModel，没有 Id 时为新增
    /// </summary>
    public partial class AccountDetailDialog : Border
    {
        private readonly AccountMainPage accountMainPage;

        public AccountDetailDialog(AccountMainPage accountMainPage)
        {
            InitializeComponent();
            this.accountMainPage = accountMainPage;
        }

        private void AccountDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            TxtName.Focus();
        }

        public void PrepareAddAccount()
        {
            TblTitle.Text = "新增账户";
            DataContext = new AccountDetailViewModel();
        }

        public void PrepareEditAccount(string id)
        {
            TblTitle.Text = "编辑账户";
            // A new, empty view model is bound at once. The continuation writes into this captured
            // instance, so the fields appear after the request completes.
            var viewModel = new AccountDetailViewModel();
            DataContext = viewModel;
            BusyIndicator.Show();
            Task.Run(() => GBiz.AccountService.GetAccountDetail(id)).ContinueWith(task =>
            {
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
                // The service sends Enabled as a number. Only 1 checks the box, so 0 or any other
                // value shows as disabled.
                viewModel.Enabled = bizVo.Data.Enabled == 1;
                viewModel.Description = bizVo.Data.Description;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as AccountDetailViewModel;
            // The checkbox is mapped back to the number form: true becomes 1 and false becomes 0.
            var accountVo = new AccountVo { Id = viewModel.Id, Name = viewModel.Name, Enabled = viewModel.Enabled ? 1 : 0, Description = viewModel.Description };
            // A name of only spaces, such as "   ", is rejected here, before any request is sent.
            if (string.IsNullOrWhiteSpace(accountVo.Name))
            {
                Growl.Error("账户名称不能为空");
                return;
            }
            BusyIndicator.Show();
            // A null Id takes the add path. Any other Id takes the edit path. The Vo is built
            // before the worker starts, so later edits in the form do not reach this request.
            Task.Run(() => accountVo.Id == null ? GBiz.AccountService.AddAccount(accountVo) : GBiz.AccountService.EditAccount(accountVo)).ContinueWith(task =>
            {
                BusyIndicator.Hide();
                if (!task.Succeeded()) return;
                if (!task.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(task.Result);
                    return;
                }
                // The dialog closes only after a successful save. On a failure it stays open with
                // the entered values.
                DialogHost.Hide("MainDialogHost");
                Growl.Success("保存成功");
                accountMainPage.RefreshData();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
