/*
 * Holds a month-day label with its average price, forming one point of a price trend; each setter
 * raises a change notification.
 */
namespace Syrenix.ViewModels.PurchaseSale.Report
{
    public class ReportTrendPriceViewModel : PropertyChangedBase
    {
        /// <summary>
        /// MonthDay is a string here, unlike the DateTime in ReportHomeAvgPriceViewModel, so it is
        /// shown exactly as it was set.
        /// </summary>
        private string monthDay;
        public string MonthDay
        {
            get { return monthDay; }
            set
            {
                monthDay = value;
                NotifyPropertyChanged("MonthDay");
            }
        }

        private decimal avgPrice = 0;
        public decimal AvgPrice
        {
            get { return avgPrice; }
            set
            {
                avgPrice = value;
                NotifyPropertyChanged("AvgPrice");
            }
        }
    }
}
