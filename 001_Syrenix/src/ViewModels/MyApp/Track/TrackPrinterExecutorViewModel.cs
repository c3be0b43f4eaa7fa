/*
 * Holds the print executor state: the chosen template, the available printer names, the selected
 * printer name and how many copies to print.
 */
using System.Collections.Generic;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackPrinterExecutorViewModel : PropertyChangedBase
    {
        TrackTemplateViewModel trackTemplate;
        public TrackTemplateViewModel TrackTemplate { get { return trackTemplate; } set { trackTemplate = value; NotifyPropertyChanged("TrackTemplate"); } }

        /// <summary>
        /// Printers is null until assigned. Replacing the list notifies Printers, but editing it in
        /// place does not.
        /// </summary>
        List<string> printers;
        public List<string> Printers { get { return printers; } set { printers = value; NotifyPropertyChanged("Printers"); } }

        string printName;
        public string PrintName { get { return printName; } set { printName = value; NotifyPropertyChanged("PrintName"); } }

        /// <summary>
        /// PrintCount starts at 1 rather than 0.
        /// </summary>
        int printCount = 1;
        public int PrintCount { get { return printCount; } set { printCount = value; NotifyPropertyChanged("PrintCount"); } }
    }
}
