/*
 * A route text entry: an int Id and its DocText, each notified by name when set.
 */
namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackRouteTextViewModel : PropertyChangedBase
    {
        int id;
        public int Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string docText;
        public string DocText { get { return docText; } set { docText = value; NotifyPropertyChanged("DocText"); } }
    }
}
