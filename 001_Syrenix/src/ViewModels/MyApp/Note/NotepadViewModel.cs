/*
 * One note, used both as a list item and as the edit-area record. It holds a title, content, the
 * Top flag, the Myself flag, and user and time strings for display.
 */
namespace Syrenix.ViewModels.MyApp.Note
{
    /// <summary>
    /// 视图模型：一条记事（NotepadMainPage 的列表项与编辑区）
    /// </summary>
    public class NotepadViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string title;
        public string Title { get { return title; } set { title = value; NotifyPropertyChanged("Title"); } }

        string content;
        public string Content { get { return content; } set { content = value; NotifyPropertyChanged("Content"); } }

        bool top;
        public bool Top { get { return top; } set { top = value; NotifyPropertyChanged("Top"); } }

        /// <summary>
        /// 仅自己可见
        /// </summary>
        bool myself = true;
        /// <summary>
        /// Myself starts true, so a new note begins as visible only to its author until the flag is
        /// cleared.
        /// </summary>
        public bool Myself { get { return myself; } set { myself = value; NotifyPropertyChanged("Myself"); } }

        string userName;
        public string UserName { get { return userName; } set { userName = value; NotifyPropertyChanged("UserName"); } }

        string lastUpdateTime;
        /// <summary>
        /// LastUpdateTime is a string, so it is shown as given rather than formatted here.
        /// </summary>
        public string LastUpdateTime { get { return lastUpdateTime; } set { lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); } }
    }
}
