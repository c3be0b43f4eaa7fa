/*
 * Shows the notes of the NotepadMainViewModel in a paged list and keeps one note in an edit area,
 * ViewModel.Notepad. Page 1 replaces the rows, and scrolling to the bottom appends the next page
 * while the last page came back full. Choosing a list item reads that note's detail into the edit
 * area. Saving adds or edits that note. Saving and deleting both act on the edit area rather than
 * the list row, and both empty it and reload page 1.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Note;

namespace Syrenix.Pages.MyApp.Note
{
    /// <summary>
    /// 记事本：记事列表（滚动到底加载下一页）与编辑区
    /// </summary>
    public partial class NotepadMainPage : Border, IPage
    {
        /// <summary>
        /// The last page came back full, so scrolling to the bottom asks for the next one.
        /// </summary>
        private bool canNextPage;

        public NotepadMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read anew from DataContext on each use; null when DataContext is not a
        /// NotepadMainViewModel.
        /// </summary>
        private NotepadMainViewModel ViewModel
        {
            get { return DataContext as NotepadMainViewModel; }
        }

        /// <summary>
        /// 刷新列表（第一页）
        /// </summary>
        public void RefreshData()
        {
            LoadPage(1);
        }

        private void LoadPage(int pageIndex)
        {
            NotepadMainViewModel vm = ViewModel;
            string keyword = vm.Keyword;
            int pageSize = vm.PageSize;
            vm.PageIndex = pageIndex;
            // Held false during the load so scroll events can't request another page at the same
            // time.
            canNextPage = false;
            UIWork.Run(() => GBiz.NotepadService.GetAllByPage(keyword, pageIndex, pageSize), bizVo =>
            {
                if (pageIndex == 1)
                {
                    // Page 1 replaces the rows; later pages append.
                    vm.Notepads.Clear();
                }
                foreach (NotepadVo vo in bizVo.Data)
                {
                    // The service sends Top and Myself as integers; only 1 maps to true.
                    vm.Notepads.Add(new NotepadViewModel { Id = vo.Id, Title = vo.Title, Top = vo.Top == 1, Myself = vo.Myself == 1, UserName = vo.UserName, LastUpdateTime = vo.LastUpdateTime });
                }
                // A short or empty page ends paging until the next refresh; e.g. pageSize 20 and
                // 20 rows allows more, 5 rows does not.
                canNextPage = bizVo.Data.Count == pageSize;
            });
        }

        private void ListBox_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only a downward scroll that reaches the end of the content loads more.
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight && canNextPage)
            {
                LoadPage(ViewModel.PageIndex + 1);
            }
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnNew_Click(object sender, RoutedEventArgs e)
        {
            // The new note has a null Id, so the next save adds it instead of editing.
            ViewModel.Notepad = new NotepadViewModel();
        }

        /// <summary>
        /// List items carry no content, so the chosen note is read in full for the edit area.
        /// </summary>
        private void LboxNotepad_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the list or the selection raises this event with nothing added; that case
            // leaves the edit area as it is.
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            string id = (e.AddedItems[0] as NotepadViewModel).Id;
            UIWork.Run(() => GBiz.NotepadService.GetDetail(id), bizVo =>
            {
                NotepadVo vo = bizVo.Data;
                // UserName and LastUpdateTime are not carried into the edit area.
                ViewModel.Notepad = new NotepadViewModel { Id = vo.Id, Title = vo.Title, Content = vo.Content, Top = vo.Top == 1, Myself = vo.Myself == 1 };
            });
        }

        /// <summary>
        /// Adds the note of the edit area, or edits it when it has an Id.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            NotepadViewModel notepad = ViewModel.Notepad;
            // The booleans go back to the 1/0 form the service uses.
            NotepadVo vo = new NotepadVo { Id = notepad.Id, Title = notepad.Title, Content = notepad.Content, Top = notepad.Top ? 1 : 0, Myself = notepad.Myself ? 1 : 0 };
            UIWork.Run(() => vo.Id == null ? GBiz.NotepadService.AddNotepad(vo) : GBiz.NotepadService.EditNotepad(vo), bizVo =>
            {
                Growl.Success("保存成功");
                // The edit area is emptied before the reload, so the next save starts a new note.
                ViewModel.Notepad = new NotepadViewModel();
                RefreshData();
            });
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            string id = ViewModel.Notepad.Id;
            // A note with no Id has never been saved, so it returns without asking.
            if (id == null || MessageBox.Show("确定删除该记事？", "提示", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            UIWork.Run(() => GBiz.NotepadService.Remove(id), bizVo =>
            {
                Growl.Success("删除成功");
                ViewModel.Notepad = new NotepadViewModel();
                RefreshData();
            });
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Each arrival reloads page 1; the other hooks do nothing.
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}
