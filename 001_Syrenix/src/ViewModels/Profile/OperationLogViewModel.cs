/*
 * One operation-log entry for display: when it happened, who did it, which module and action, and
 * the content text. Every property is a string and raises PropertyChanged when set.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileOperationLogPage 的一条操作记录
    /// </summary>
    public class OperationLogViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Kept as a string rather than a DateTime, so the code filling it decides the format;
        /// nothing here parses or validates it.
        /// </summary>
        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        string workerName;
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }

        string moduleTypeName;
        public string ModuleTypeName { get { return moduleTypeName; } set { moduleTypeName = value; NotifyPropertyChanged("ModuleTypeName"); } }

        string actionTypeName;
        public string ActionTypeName { get { return actionTypeName; } set { actionTypeName = value; NotifyPropertyChanged("ActionTypeName"); } }

        string content;
        public string Content { get { return content; } set { content = value; NotifyPropertyChanged("Content"); } }
    }
}
