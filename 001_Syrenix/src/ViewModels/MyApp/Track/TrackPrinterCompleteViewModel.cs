/*
 * Holds the completed-print state: how many labels were printed and which template was used.
 */
namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackPrinterCompleteViewModel : PropertyChangedBase
    {
        int printCount;
        public int PrintCount { get { return printCount; } set { printCount = value; NotifyPropertyChanged("PrintCount"); } }

        TrackTemplateViewModel trackTemplate;
        public TrackTemplateViewModel TrackTemplate { get { return trackTemplate; } set { trackTemplate = value; NotifyPropertyChanged("TrackTemplate"); } }
    }
}
