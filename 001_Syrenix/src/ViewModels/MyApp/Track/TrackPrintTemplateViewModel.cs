/*
 * Holds the print template page's paging state, its keyword filter and the templates loaded for
 * the current page.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackPrintTemplatePage
    /// </summary>
    public class TrackPrintTemplateViewModel : PropertyChangedBase
    {
        int pageIndex;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        /// <summary>
        /// PageSize defaults to 50 and PageIndex to 0.
        /// </summary>
        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Starts empty; replacing it notifies TrackTemplates.
        /// </summary>
        ObservableCollection<TrackTemplateViewModel> trackTemplates = new ObservableCollection<TrackTemplateViewModel>();
        public ObservableCollection<TrackTemplateViewModel> TrackTemplates { get { return trackTemplates; } set { trackTemplates = value; NotifyPropertyChanged("TrackTemplates"); } }
    }
}
