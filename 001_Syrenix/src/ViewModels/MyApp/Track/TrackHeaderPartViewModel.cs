/*
 * Holds the user name and avatar string shown in the header part. Each change is notified by the
 * property's name.
 */
namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackHeaderParts
    /// </summary>
    public class TrackHeaderPartViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        string avatar;
        public string Avatar { get { return avatar; } set { avatar = value; NotifyPropertyChanged("Avatar"); } }
    }
}
