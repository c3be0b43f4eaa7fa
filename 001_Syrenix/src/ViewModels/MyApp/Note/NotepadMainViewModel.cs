/*
 * State for the notepad page: keyword, paging, the loaded notes and a separate NotepadViewModel
 * for the edit area.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Note
{
    /// <summary>
    /// 视图模型：NotepadMainPage
    /// </summary>
    public class NotepadMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Paging starts at page 1 with 50 notes per page.
        /// </summary>
        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<NotepadViewModel> notepads = new ObservableCollection<NotepadViewModel>();
        public ObservableCollection<NotepadViewModel> Notepads { get { return notepads; } set { notepads = value; NotifyPropertyChanged("Notepads"); } }

        /// <summary>
        /// 编辑区的记事，Id 为空时是新建
        /// </summary>
        NotepadViewModel notepad = new NotepadViewModel();
        /// <summary>
        /// The edit-area note starts as its own instance, separate from the entries in Notepads;
        /// edits reach a list item only if that item object is assigned here.
        /// </summary>
        public NotepadViewModel Notepad { get { return notepad; } set { notepad = value; NotifyPropertyChanged("Notepad"); } }
    }
}
