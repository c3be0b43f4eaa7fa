/*
 * One printed item shown in the print record info dialog: its code, product address, description,
 * add time and anti-fake number. Each setter notifies by the property's name.
 */
namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackPrintRecordInfoDialog
    /// </summary>
    public class TrackPrintItemViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        /// <summary>
        /// QualityExpiration is a plain int here, so an absent value reads as 0, whereas
        /// TrackTemplateViewModel keeps it as int?.
        /// </summary>
        int qualityExpiration;
        public int QualityExpiration { get { return qualityExpiration; } set { qualityExpiration = value; NotifyPropertyChanged("QualityExpiration"); } }

        string printCode;
        public string PrintCode { get { return printCode; } set { printCode = value; NotifyPropertyChanged("PrintCode"); } }

        string productAddress;
        public string ProductAddress { get { return productAddress; } set { productAddress = value; NotifyPropertyChanged("ProductAddress"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        /// <summary>
        /// AddTime is text, ready to display as given.
        /// </summary>
        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        string antiFakeNumber;
        public string AntiFakeNumber { get { return antiFakeNumber; } set { antiFakeNumber = value; NotifyPropertyChanged("AntiFakeNumber"); } }
    }
}
