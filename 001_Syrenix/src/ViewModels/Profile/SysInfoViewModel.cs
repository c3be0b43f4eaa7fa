/*
 * One system message as a row: id, type number, content and time string, each raising
 * PropertyChanged on assignment.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileSysInformationPage
    /// </summary>
    public class SysInfoViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        /// <summary>
        /// Kept as given, with no check against SysInfoType or any list of types.
        /// </summary>
        int infoType;
        public int InfoType { get { return infoType; } set { infoType = value; NotifyPropertyChanged("InfoType"); } }

        string content;
        public string Content { get { return content; } set { content = value; NotifyPropertyChanged("Content"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}
