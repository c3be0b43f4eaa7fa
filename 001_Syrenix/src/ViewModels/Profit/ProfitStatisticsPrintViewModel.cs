/*
 * Print options for a statistics dialog: copy count, printer type, the chosen printer id and the
 * list of available printers.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Profit
{
    /// <summary>
    /// 视图模型：ProfitStatisticsPrintDialog
    /// </summary>
    public class ProfitStatisticsPrintViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Starts at 0 and has no lower bound here.
        /// </summary>
        int printCount;
        public int PrintCount { get { return printCount; } set { printCount = value; NotifyPropertyChanged("PrintCount"); } }

        int printerType;
        public int PrinterType { get { return printerType; } set { printerType = value; NotifyPropertyChanged("PrinterType"); } }

        /// <summary>
        /// Stored apart from Printers, so nothing here checks that it matches an Id in the list,
        /// and replacing the list does not clear it.
        /// </summary>
        string printerId;
        public string PrinterId { get { return printerId; } set { printerId = value; NotifyPropertyChanged("PrinterId"); } }

        ObservableCollection<PrinterViewModel> printers = new ObservableCollection<PrinterViewModel>();
        public ObservableCollection<PrinterViewModel> Printers { get { return printers; } set { printers = value; NotifyPropertyChanged("Printers"); } }
    }
}
