/*
 * Lists, adds and deletes expense items for the selected expense type. Each service call runs
 * through Task.Run, and the continuation runs on the synchronization context captured when the
 * call is made. That lets it change controls and the bound list directly. Changing the type or
 * adding an item successfully triggers RefreshData, and deletion goes through a reused dialog that
 * is given this page.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 记账模式：收支项目的列表、新增和删除
    /// </summary>
    public partial class SettingExpenseConfigPage : Border
    {
        /// <summary>
        /// Created on the first delete click and reused afterwards.
        /// </summary>
        private SettingExpenseConfigDeleteDialog settingExpenseConfigDeleteDialog;

        public SettingExpenseConfigPage()
        {
            InitializeComponent();
        }

        private void SettingExpenseConfigPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The list is reloaded every time the page loads.
            RefreshData();
        }

        /// <summary>
        /// 刷新当前收支类型（1支出，2收入）的项目列表
        /// </summary>
        public void RefreshData()
        {
            SettingExpenseConfigViewModel viewModel = this.DataContext as SettingExpenseConfigViewModel;
            // The type is read on the UI thread before Task.Run, so the worker only sees the
            // captured int.
            int expenseType = viewModel.ExpenseType;
            Task.Run(() => GBiz.ExpenseConfigService.GetListSimple(expenseType)).ContinueWith(task =>
            {
                // If the task did not succeed, the list is left as it was.
                if (!task.Succeeded()) return;
                var bizVo = task.Result;
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                // The list is cleared only after a successful result, so a failed reload keeps the
                // old items.
                viewModel.ExpenseConfigItems.Clear();
                foreach (ExpenseConfigVo expenseConfigVo in bizVo.Data)
                {
                    viewModel.ExpenseConfigItems.Add(new SettingExpenseConfigItemViewModel { Id = expenseConfigVo.Id, Name = expenseConfigVo.Name });
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The clicked radio button's Tag holds the expense type, converted with Convert.ToInt32
        /// and stored before the reload reads it.
        /// </summary>
        private void RdoExpenseType_OnClick(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingExpenseConfigViewModel).ExpenseType = Convert.ToInt32((sender as RadioButton).Tag);
            RefreshData();
        }

        private void BtnAdd_OnClick(object sender, RoutedEventArgs e)
        {
            // The name is not trimmed, but a whitespace-only name is rejected.
            string name = TxtExpenseConfigName.Text;
            int expenseType = (this.DataContext as SettingExpenseConfigViewModel).ExpenseType;
            if (string.IsNullOrWhiteSpace(name))
            {
                Growl.Error("项目名称不能为空", 3);
                return;
            }
            // The third argument is passed as null.
            Task.Run(() => GBiz.ExpenseConfigService.AddExpenseConfig(name, expenseType, null)).ContinueWith(task =>
            {
                if (!task.Succeeded()) return;
                BizVo bizVo = task.Result;
                if (!bizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(bizVo);
                    return;
                }
                // The input is cleared only on success, so a failed add keeps the typed name.
                TxtExpenseConfigName.Text = null;
                Growl.Success("添加成功");
                // The reload uses the expense type that is current when the add finishes.
                RefreshData();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// 行内删除按钮的 DataContext 是该行的项目
        /// </summary>
        private void BtnItemDelete_OnClick(object sender, RoutedEventArgs e)
        {
            if (settingExpenseConfigDeleteDialog == null)
            {
                settingExpenseConfigDeleteDialog = new SettingExpenseConfigDeleteDialog(this);
            }
            // The dialog's DataContext is replaced with the clicked row's item on every click
            // before it is shown.
            settingExpenseConfigDeleteDialog.DataContext = (sender as Button).DataContext;
            DialogHost.Show(settingExpenseConfigDeleteDialog);
        }
    }
}
