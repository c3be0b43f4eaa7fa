namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackPrinterExecutorViewModel : PropertyChangedBase
    {
        TrackTemplateViewModel trackTemplate;
        public TrackTemplateViewModel TrackTemplate { get { return trackTemplate; } set { trackTemplate = value; NotifyPropertyChanged("TrackTemplate"); } }
    }
}
