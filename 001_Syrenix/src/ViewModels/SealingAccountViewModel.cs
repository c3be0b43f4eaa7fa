/*
 * Carries one sealing-account record for display: Id, SealingTime, Description, AddTime and the
 * worker's Id and Name, each setter raising a change notice.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：SettingSealingAccountDeleteDialog
    /// </summary>
    public class SealingAccountViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        /// <summary>
        /// SealingTime and AddTime are held as strings. Any date format comes from whoever sets
        /// them, and nothing here parses or compares them.
        /// </summary>
        string sealingTime;
        public string SealingTime { get { return sealingTime; } set { sealingTime = value; NotifyPropertyChanged("SealingTime"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        string workerId;
        public string WorkerId { get { return workerId; } set { workerId = value; NotifyPropertyChanged("WorkerId"); } }

        string workerName;
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }
    }
}
