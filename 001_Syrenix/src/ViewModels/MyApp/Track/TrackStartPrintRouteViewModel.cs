/*
 * Holds the route page state: the route nodes, the template they belong to, and a list of route
 * texts. Each setter notifies by the property's name.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackStartPrintRouteViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Starts empty. This collection is separate from TrackTemplate.TrackRoutes, and nothing
        /// here keeps the two in step.
        /// </summary>
        ObservableCollection<TrackRouteViewModel> trackRoutes = new ObservableCollection<TrackRouteViewModel>();
        public ObservableCollection<TrackRouteViewModel> TrackRoutes { get { return trackRoutes; } set { trackRoutes = value; NotifyPropertyChanged("TrackRoutes"); } }

        TrackTemplateViewModel trackTemplate;
        public TrackTemplateViewModel TrackTemplate { get { return trackTemplate; } set { trackTemplate = value; NotifyPropertyChanged("TrackTemplate"); } }

        /// <summary>
        /// Starts empty; replacing it notifies TrackRouteTexts.
        /// </summary>
        ObservableCollection<TrackRouteTextViewModel> trackRouteTexts = new ObservableCollection<TrackRouteTextViewModel>();
        public ObservableCollection<TrackRouteTextViewModel> TrackRouteTexts { get { return trackRouteTexts; } set { trackRouteTexts = value; NotifyPropertyChanged("TrackRouteTexts"); } }
    }
}
