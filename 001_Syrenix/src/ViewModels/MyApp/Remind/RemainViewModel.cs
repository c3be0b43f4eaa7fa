/*
 * One reminder with id, time, title, content and a status, plus a status label derived from the
 * status.
 */
namespace Syrenix.ViewModels.MyApp.Remind
{
    /// <summary>
    /// 视图模型：一条提醒（RemindMainViewModel.Reminds 与日历格）
    /// </summary>
    public class RemainViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string regTime;
        public string RegTime { get { return regTime; } set { regTime = value; NotifyPropertyChanged("RegTime"); } }

        string title;
        public string Title { get { return title; } set { title = value; NotifyPropertyChanged("Title"); } }

        string content;
        public string Content { get { return content; } set { content = value; NotifyPropertyChanged("Content"); } }

        /// <summary>
        /// 1 未完成, 0 已完成
        /// </summary>
        int status;
        /// <summary>
        /// The setter also notifies StatusName, because that label is computed from status. Only 1
        /// gives 未完成; any other value, including the default 0 of a new instance, gives 已完成.
        /// </summary>
        public int Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); NotifyPropertyChanged("StatusName"); } }

        public string StatusName { get { return status == 1 ? "未完成" : "已完成"; } }
    }
}
