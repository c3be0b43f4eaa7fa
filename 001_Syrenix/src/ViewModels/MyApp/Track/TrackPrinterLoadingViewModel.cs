/*
 * Holds the in-progress print state: the print count, the template, the ids of the print records
 * involved and the printer name. Each setter notifies by the property's name.
 */
using System.Collections.Generic;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackPrinterLoadingViewModel : PropertyChangedBase
    {
        int printCount;
        public int PrintCount { get { return printCount; } set { printCount = value; NotifyPropertyChanged("PrintCount"); } }

        TrackTemplateViewModel trackTemplate;
        public TrackTemplateViewModel TrackTemplate { get { return trackTemplate; } set { trackTemplate = value; NotifyPropertyChanged("TrackTemplate"); } }

        /// <summary>
        /// TrackPrintIdList is null until assigned. Only replacing the list notifies
        /// TrackPrintIdList; editing it in place does not.
        /// </summary>
        List<long> trackPrintIdList;
        public List<long> TrackPrintIdList { get { return trackPrintIdList; } set { trackPrintIdList = value; NotifyPropertyChanged("TrackPrintIdList"); } }

        string printName;
        public string PrintName { get { return printName; } set { printName = value; NotifyPropertyChanged("PrintName"); } }
    }
}
