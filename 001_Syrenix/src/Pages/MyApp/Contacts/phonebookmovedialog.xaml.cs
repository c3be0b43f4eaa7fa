/*
 * A dialog that moves the contacts chosen on the phone book page into one personal group. On load,
 * it fetches groups in a background work item and fills the view model with an ungrouped entry "0"
 * followed by the server's groups, selecting "0". Saving sends the chosen ids as one
 * comma-separated string together with the selected group id. Remote calls run off the UI thread,
 * and each UI change inside them goes through Dispatcher.Invoke. On success, it hides the host,
 * shows a toast and reloads the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Contacts;

namespace Syrenix.Pages.MyApp.Contacts
{
    /// <summary>
    /// PhoneBookMoveDialog.xaml 的交互逻辑
    /// </summary>
    public partial class PhoneBookMoveDialog : Border
    {
        /// <summary>
        /// Reloaded after a successful move, and its view model's RefreshAllCheck is called when a
        /// chip is removed.
        /// </summary>
        private PhoneBookMainPage phoneBookMainPage;

        public PhoneBookMoveDialog(PhoneBookMainPage phoneBookMainPage)
        {
            InitializeComponent();
            this.phoneBookMainPage = phoneBookMainPage;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookMoveViewModel viewModel = (this.DataContext as PhoneBookMoveViewModel);
            // An empty selection is rejected before any request is sent.
            if (viewModel.ChoosePhoneBooks.Count == 0)
            {
                Growl.Error("必须至少选择一个通信录", 3);
                return;
            }

            // 获取ids
            List<string> idsList = viewModel.ChoosePhoneBooks.Select(x =>
            {
                return Convert.ToString(x.Id);
            }).ToList();
            // Contacts with ids 12 and 30 become "12,30".
            string ids = string.Join(",", idsList);

            // 获取个人分组
            string phoneBookGroupId = viewModel.PhoneBookGroupId;

            // The ids and group id are read on the UI thread before queuing, so the background
            // call never touches the view model.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.PhoneBookService.Move(ids, phoneBookGroupId);

                // The indicator is hidden before the result is checked, so it also closes on
                // failure.
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });

                // 根据请求响应结果做出处理
                if (!bizVo.Flag)
                {
                    // Failures go to UIHelper.HandleRemoteResult on the UI thread. The dialog
                    // stays open so the move can be retried.
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                // The dialog is hidden first, then the toast is shown, then the page reloads to
                // reflect the new grouping.
                Dispatcher.Invoke(() =>
                {
                    // 响应结果（关闭窗口）
                    DialogHost.Hide("MainDialogHost");

                    // 请求成功提示
                    Growl.Success("移动成功");

                    // 刷新页面
                    phoneBookMainPage.RefreshData();
                });
            });
        }

        private void PhoneBookMoveDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Captured on the UI thread because the background callback fills this view model
            // later.
            PhoneBookMoveViewModel phoneBookDialogViewModel = (this.DataContext as PhoneBookMoveViewModel);
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<PhoneBookGroupVo>> bizVo = GBiz.PhoneBookGroupService.SimpleList();

                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });

                // 根据请求响应结果做出处理
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                List<PhoneBookGroupVo> phoneBookGroupVoList = bizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    // Clearing first prevents a repeated load from stacking duplicate groups.
                    phoneBookDialogViewModel.PhoneBookGroups.Clear();

                    // 未分组
                    PhoneBookGroupViewModel ungroupedViewModel = new PhoneBookGroupViewModel();
                    // Id "0" matches the default selection set at the end of this callback.
                    ungroupedViewModel.Id = "0";
                    ungroupedViewModel.Name = "未分组";
                    ungroupedViewModel.Sequence = 0;
                    phoneBookDialogViewModel.PhoneBookGroups.Add(ungroupedViewModel);

                    // 自定义
                    if (phoneBookGroupVoList != null)
                    {
                        // A null group list still leaves the ungrouped entry available.
                        foreach (PhoneBookGroupVo phoneBookGroupVo in phoneBookGroupVoList)
                        {
                            PhoneBookGroupViewModel phoneBookGroupViewModel = new PhoneBookGroupViewModel();
                            phoneBookGroupViewModel.Id = phoneBookGroupVo.Id;
                            phoneBookGroupViewModel.Name = phoneBookGroupVo.Name;
                            // A missing sequence becomes 0, the same value as the ungrouped entry.
                            phoneBookGroupViewModel.Sequence = phoneBookGroupVo.Sequence.GetValueOrDefault();
                            phoneBookGroupViewModel.AddTime = phoneBookGroupVo.AddTime;
                            phoneBookDialogViewModel.PhoneBookGroups.Add(phoneBookGroupViewModel);
                        }
                    }

                    // 默认选中未分组
                    phoneBookDialogViewModel.PhoneBookGroupId = "0";
                });
            });
        }

        private void BtnAddGroup_Click(object sender, RoutedEventArgs e)
        {
        }

        private void BtnItemClose_OnClick(object sender, RoutedEventArgs e)
        {
            Button button = (sender as Button);
            PhoneBookMoveViewModel phoneBookDialogViewModel = (this.DataContext as PhoneBookMoveViewModel);
            PhoneBookViewModel phoneBookViewModel = button.DataContext as PhoneBookViewModel;
            // Unchecking and removing the row keeps the page's check marks in step with the chips.
            // If the list becomes empty, saving is refused.
            phoneBookViewModel.IsChecked = false;
            phoneBookDialogViewModel.ChoosePhoneBooks.Remove(phoneBookViewModel);
            (phoneBookMainPage.DataContext as PhoneBookMainViewModel).RefreshAllCheck();
        }
    }
}
