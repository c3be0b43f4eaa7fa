/*
 * Runs the contacts page. It shows a group list with "全部" first, a contact grid filtered by
 * keyword and group that loads further pages on scrolling down, check boxes for batch move and
 * delete, and an edit area bound to ViewModel.PhoneBook. Each server call goes through UIWork.Run
 * with a callback that handles the result. Navigating to the page reloads the groups, and
 * reselecting the group reloads the contacts from page 1. canNextPage gates scroll loading, so a
 * new page is requested only after a full page has arrived.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Contacts;

namespace Syrenix.Pages.MyApp.Contacts
{
    /// <summary>
    /// 通讯录：分组、联系人列表（滚动到底加载下一页）与编辑区
    /// </summary>
    public partial class PhoneBookMainPage : Border, IPage
    {
        /// <summary>
        /// Created on the first move and reused; it is handed this page.
        /// </summary>
        private PhoneBookMoveDialog phoneBookMoveDialog;

        /// <summary>
        /// The last page came back full, so scrolling to the bottom asks for the next one.
        /// </summary>
        private bool canNextPage;

        public PhoneBookMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-read on each access, so it follows DataContext changes; it is null when the context
        /// is another type.
        /// </summary>
        private PhoneBookMainViewModel ViewModel
        {
            get { return DataContext as PhoneBookMainViewModel; }
        }

        /// <summary>
        /// 刷新联系人列表（第一页）
        /// </summary>
        public void RefreshData()
        {
            LoadPage(1);
        }

        private void LoadPage(int pageIndex)
        {
            PhoneBookMainViewModel vm = ViewModel;
            // Filters are read when the load starts, so the service call uses those values even if
            // the boxes change in the meantime.
            string keyword = vm.Keyword, groupId = vm.PhoneBookGroupId;
            int pageSize = vm.PageSize;
            // Set before the request, since the scroll handler asks for PageIndex + 1.
            vm.PageIndex = pageIndex;
            // Cleared before the request, so further scrolling asks for nothing until the callback
            // sets it again.
            canNextPage = false;
            UIWork.Run(() => GBiz.PhoneBookService.GetAllByPage(keyword, groupId, pageIndex, pageSize), bizVo =>
            {
                // Page 1 replaces the rows; later pages append.
                if (pageIndex == 1)
                {
                    vm.PhoneBooks.Clear();
                }
                foreach (PhoneBookVo vo in bizVo.Data)
                {
                    // A null Gender is stored as 0.
                    vm.PhoneBooks.Add(new PhoneBookViewModel
                    {
                        Id = vo.Id,
                        ContactName = vo.ContactName,
                        ContactPhone = vo.ContactPhone,
                        Gender = vo.Gender ?? 0,
                        PhoneBookGroupId = vo.PhoneBookGroupId,
                        PhoneBookGroupName = vo.PhoneBookGroupName,
                        Address = vo.Address,
                        Remark = vo.Remark
                    });
                }
                // E.g. with pageSize 20, a page of 20 rows leaves more to load and a page of 13
                // rows ends it. A last page of exactly 20 rows costs one more request, which
                // returns none.
                canNextPage = bizVo.Data.Count == pageSize;
                // Brings the select-all state in line with the rows now in the list.
                vm.RefreshAllCheck();
            });
        }

        /// <summary>
        /// Reloads the groups, "全部" first, and selects the chosen group again, which reloads the
        /// contacts.
        /// </summary>
        private void RefreshGroups()
        {
            PhoneBookMainViewModel vm = ViewModel;
            UIWork.Run(() => GBiz.PhoneBookGroupService.SimpleList(), bizVo =>
            {
                // The chosen id is kept before the list is cleared, with null turned into empty so
                // it matches the "全部" entry.
                string groupId = vm.PhoneBookGroupId ?? string.Empty;
                vm.PhoneBookGroups.Clear();
                // The edit and delete handlers treat this empty Id as no group chosen.
                vm.PhoneBookGroups.Add(new PhoneBookGroupViewModel { Id = string.Empty, Name = "全部" });
                foreach (PhoneBookGroupVo vo in bizVo.Data)
                {
                    // A missing Sequence becomes 0.
                    vm.PhoneBookGroups.Add(new PhoneBookGroupViewModel { Id = vo.Id, Name = vo.Name, Sequence = vo.Sequence.GetValueOrDefault(), AddTime = vo.AddTime });
                }
                vm.PhoneBookGroupId = groupId;
            });
        }

        private void LboxGroup_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Events that only remove a selection, as when the group list is cleared, do not
            // reload.
            if (e.AddedItems.Count > 0)
            {
                RefreshData();
            }
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Uses the same bottom test as the attendance pages, plus canNextPage, so a short last
            // page or a load in progress stops further requests.
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight && canNextPage)
            {
                LoadPage(ViewModel.PageIndex + 1);
            }
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAddGroup_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookMainViewModel vm = ViewModel;
            string name = vm.GroupName;
            // The name is read before the call, and the box is cleared only in the callback.
            UIWork.Run(() => GBiz.PhoneBookGroupService.AddPhoneBookGroup(name), bizVo =>
            {
                vm.GroupName = null;
                Growl.Success("新增成功");
                RefreshGroups();
            });
        }

        private void BtnEditGroup_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookMainViewModel vm = ViewModel;
            string id = vm.PhoneBookGroupId, name = vm.GroupName;
            // An empty id means "全部" or nothing is selected, and neither can be renamed.
            if (string.IsNullOrEmpty(id))
            {
                Growl.Error("请先选择分组", 3);
                return;
            }
            UIWork.Run(() => GBiz.PhoneBookGroupService.EditPhoneBookGroup(id, name), bizVo =>
            {
                vm.GroupName = null;
                Growl.Success("修改成功");
                RefreshGroups();
            });
        }

        private void BtnDeleteGroup_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookMainViewModel vm = ViewModel;
            string id = vm.PhoneBookGroupId;
            if (string.IsNullOrEmpty(id))
            {
                Growl.Error("请先选择分组", 3);
                return;
            }
            if (MessageBox.Show("确定删除该分组？", "提示", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            UIWork.Run(() => GBiz.PhoneBookGroupService.Remove(id), bizVo =>
            {
                // The selection falls back to "全部" because the deleted group no longer exists;
                // RefreshGroups keeps that choice.
                vm.PhoneBookGroupId = string.Empty;
                Growl.Success("删除成功");
                RefreshGroups();
            });
        }

        private void ChkAll_OnClick(object sender, RoutedEventArgs e)
        {
            // Applies the select-all box to every loaded row; pages not yet loaded are not
            // affected.
            foreach (PhoneBookViewModel phoneBook in ViewModel.PhoneBooks)
            {
                phoneBook.IsChecked = ViewModel.IsAllChecked;
            }
        }

        private void ChkItem_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.RefreshAllCheck();
        }

        private void BtnMove_Click(object sender, RoutedEventArgs e)
        {
            if (phoneBookMoveDialog == null)
            {
                phoneBookMoveDialog = new PhoneBookMoveDialog(this);
            }
            // The dialog holds the rows themselves, so removing one there unchecks it here.
            (phoneBookMoveDialog.DataContext as PhoneBookMoveViewModel).ChoosePhoneBooks =
                new ObservableCollection<PhoneBookViewModel>(ViewModel.PhoneBooks.Where(x => x.IsChecked));
            // The checked rows are gathered again on every move, into a new collection for the
            // reused dialog.
            DialogHost.Show(phoneBookMoveDialog);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Checked Ids are joined by commas, e.g. "a,b,c"; if none are checked the result is an
            // empty string, which is refused below.
            string ids = string.Join(",", ViewModel.PhoneBooks.Where(x => x.IsChecked).Select(x => x.Id));
            if (ids.Length == 0)
            {
                Growl.Error("必须至少选择一个通信录", 3);
                return;
            }
            if (MessageBox.Show("确定删除所选联系人？", "提示", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            UIWork.Run(() => GBiz.PhoneBookService.RemoveBatch(ids), bizVo =>
            {
                Growl.Success("删除成功");
                // Reloads from page 1 so the removed rows disappear.
                RefreshData();
            });
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "files(*.csv)|*.csv";
            // The default name carries the current time to the second.
            fileDialog.FileName = "通讯录" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
            // ShowDialog returns bool?, and both false and null count as cancel.
            if (fileDialog.ShowDialog() != true)
            {
                return;
            }
            string keyword = ViewModel.Keyword, groupId = ViewModel.PhoneBookGroupId, fileName = fileDialog.FileName;
            // Export takes the current keyword and group, not the checked rows.
            UIWork.Run(() => GBiz.PhoneBookService.Export(keyword, groupId, fileName), bizVo => Growl.Success("导出成功"));
        }

        private void BtnNew_Click(object sender, RoutedEventArgs e)
        {
            // A new contact starts in the selected group, or with an empty group under "全部".
            ViewModel.PhoneBook = new PhoneBookViewModel { PhoneBookGroupId = ViewModel.PhoneBookGroupId };
        }

        /// <summary>
        /// The row is copied into the edit area, so the list changes only once it is saved.
        /// </summary>
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookViewModel row = (sender as Button).DataContext as PhoneBookViewModel;
            ViewModel.PhoneBook = new PhoneBookViewModel
            {
                Id = row.Id,
                ContactName = row.ContactName,
                ContactPhone = row.ContactPhone,
                Gender = row.Gender,
                PhoneBookGroupId = row.PhoneBookGroupId,
                Address = row.Address,
                Remark = row.Remark
            };
        }

        /// <summary>
        /// Adds the contact of the edit area, or edits it when it has an Id.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookViewModel phoneBook = ViewModel.PhoneBook;
            PhoneBookVo vo = new PhoneBookVo
            {
                Id = phoneBook.Id,
                ContactName = phoneBook.ContactName,
                ContactPhone = phoneBook.ContactPhone,
                Gender = phoneBook.Gender,
                PhoneBookGroupId = phoneBook.PhoneBookGroupId,
                Address = phoneBook.Address,
                Remark = phoneBook.Remark
            };
            // Only a null Id counts as new. BtnNew_Click leaves Id unset, so that contact goes to
            // Add, while an edited row carries its Id to Edit.
            UIWork.Run(() => vo.Id == null ? GBiz.PhoneBookService.AddPhoneBook(vo) : GBiz.PhoneBookService.EditPhoneBook(vo), bizVo =>
            {
                Growl.Success("保存成功");
                // The edit area resets to a blank contact in the saved contact's group, then the
                // list reloads from page 1.
                ViewModel.PhoneBook = new PhoneBookViewModel { PhoneBookGroupId = phoneBook.PhoneBookGroupId };
                RefreshData();
            });
        }

        /// <summary>
        /// The other IPage members need no work here and stay empty.
        /// </summary>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Loads the groups; selecting the group again loads the contacts.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            RefreshGroups();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}
