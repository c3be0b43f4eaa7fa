/*
 * Holds one reminder's id, title and registration time, all strings. Each setter calls
 * NotifyPropertyChanged on every assignment.
 */
namespace Syrenix.ViewModels.Home
{
    /// <summary>
    /// 视图模型：HomeMainPage
    /// </summary>
    public class RemindHomeViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string title;
        public string Title { get { return title; } set { title = value; NotifyPropertyChanged("Title"); } }

        /// <summary>
        /// A string, so any time formatting is done before it is set.
        /// </summary>
        string regTime;
        public string RegTime { get { return regTime; } set { regTime = value; NotifyPropertyChanged("RegTime"); } }
    }
}
