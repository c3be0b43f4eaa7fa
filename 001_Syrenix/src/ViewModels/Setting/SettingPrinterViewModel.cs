/*
 * Holds printer settings for a printer named Mark and a printer named Small: their names, a size,
 * a type and a count as plain ints, a set of Small print flags, and the SmallPrinters list to pick
 * from. Every setter stores its value and raises a change notice, and none of them checks ranges.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingPrinterPage
    /// </summary>
    public class SettingPrinterViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The meaning of the ints MarkPrinterSize and SmallPrinterType is not defined here; both
        /// start at 0.
        /// </summary>
        int markPrinterSize;
        public int MarkPrinterSize { get { return markPrinterSize; } set { markPrinterSize = value; NotifyPropertyChanged("MarkPrinterSize"); } }

        int smallPrinterType;
        public int SmallPrinterType { get { return smallPrinterType; } set { smallPrinterType = value; NotifyPropertyChanged("SmallPrinterType"); } }

        string markPrinterName;
        public string MarkPrinterName { get { return markPrinterName; } set { markPrinterName = value; NotifyPropertyChanged("MarkPrinterName"); } }

        string smallPrinterName;
        public string SmallPrinterName { get { return smallPrinterName; } set { smallPrinterName = value; NotifyPropertyChanged("SmallPrinterName"); } }

        /// <summary>
        /// SmallPrinterCount starts at 0, and nothing here keeps it positive.
        /// </summary>
        int smallPrinterCount;
        public int SmallPrinterCount { get { return smallPrinterCount; } set { smallPrinterCount = value; NotifyPropertyChanged("SmallPrinterCount"); } }

        /// <summary>
        /// The IsSmallPrint… flags are independent booleans, all false until set; this class prints
        /// nothing with them.
        /// </summary>
        bool isSmallPrintAddress;
        public bool IsSmallPrintAddress { get { return isSmallPrintAddress; } set { isSmallPrintAddress = value; NotifyPropertyChanged("IsSmallPrintAddress"); } }

        bool isSmallPrintWorker;
        public bool IsSmallPrintWorker { get { return isSmallPrintWorker; } set { isSmallPrintWorker = value; NotifyPropertyChanged("IsSmallPrintWorker"); } }

        bool isSmallPrintCompanyName;
        public bool IsSmallPrintCompanyName { get { return isSmallPrintCompanyName; } set { isSmallPrintCompanyName = value; NotifyPropertyChanged("IsSmallPrintCompanyName"); } }

        bool isSmallPrintPhone;
        public bool IsSmallPrintPhone { get { return isSmallPrintPhone; } set { isSmallPrintPhone = value; NotifyPropertyChanged("IsSmallPrintPhone"); } }

        bool isSmallPrintRemark;
        public bool IsSmallPrintRemark { get { return isSmallPrintRemark; } set { isSmallPrintRemark = value; NotifyPropertyChanged("IsSmallPrintRemark"); } }

        bool isSmallSaveAndAutoPrint;
        public bool IsSmallSaveAndAutoPrint { get { return isSmallSaveAndAutoPrint; } set { isSmallSaveAndAutoPrint = value; NotifyPropertyChanged("IsSmallSaveAndAutoPrint"); } }

        /// <summary>
        /// SmallPrinterName is a string that is not tied to an item in SmallPrinters, so a name
        /// missing from this list is still kept.
        /// </summary>
        ObservableCollection<PrinterViewModel> smallPrinters = new ObservableCollection<PrinterViewModel>();
        public ObservableCollection<PrinterViewModel> SmallPrinters { get { return smallPrinters; } set { smallPrinters = value; NotifyPropertyChanged("SmallPrinters"); } }
    }
}
