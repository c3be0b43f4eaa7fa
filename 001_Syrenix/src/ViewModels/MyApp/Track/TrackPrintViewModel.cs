/*
 * One row of the print record list: enterprise, product, batch number, print count and add time.
 * Each setter notifies by the property's name.
 */
namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackPrintRecordPage
    /// </summary>
    public class TrackPrintViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        /// <summary>
        /// Serial is an int kept apart from the long Id, and this class does not fill it.
        /// </summary>
        int serial;
        public int Serial { get { return serial; } set { serial = value; NotifyPropertyChanged("Serial"); } }

        string enterpriseName;
        public string EnterpriseName { get { return enterpriseName; } set { enterpriseName = value; NotifyPropertyChanged("EnterpriseName"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        string productBatchNumber;
        public string ProductBatchNumber { get { return productBatchNumber; } set { productBatchNumber = value; NotifyPropertyChanged("ProductBatchNumber"); } }

        /// <summary>
        /// PrintCount is a plain int, so an unset row reads as 0.
        /// </summary>
        int printCount;
        public int PrintCount { get { return printCount; } set { printCount = value; NotifyPropertyChanged("PrintCount"); } }

        /// <summary>
        /// AddTime is held as display text, not as a DateTime.
        /// </summary>
        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}
