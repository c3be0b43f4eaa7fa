/*
 * Holds a sealing-account detail form: a nullable SealingTime, a Description and the worker's Id
 * and Name, each setter raising a change notice.
 */
using System;

namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingSealingAccountDetailDialog
    /// </summary>
    public class SettingSealingAccountDetailViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Unlike SealingAccountViewModel, SealingTime here is a DateTime?, so null stands for no
        /// time chosen and any string form of it is made elsewhere.
        /// </summary>
        DateTime? sealingTime;
        public DateTime? SealingTime { get { return sealingTime; } set { sealingTime = value; NotifyPropertyChanged("SealingTime"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string workerId;
        public string WorkerId { get { return workerId; } set { workerId = value; NotifyPropertyChanged("WorkerId"); } }

        string workerName;
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }
    }
}
