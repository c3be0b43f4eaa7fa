/*
 * Summarises one product's average price trend for display: its name and id, the average price,
 * percentage changes against the previous day and the previous year, and two integer status codes.
 * Each setter notifies bound views of its change.
 */
namespace Syrenix.ViewModels.PurchaseSale.Report
{
    public class ReportTrendAvgPriceViewModel : PropertyChangedBase
    {
        private string productName;
        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
                NotifyPropertyChanged("ProductName");
            }
        }

        private string productId;
        public string ProductId
        {
            get { return productId; }
            set
            {
                productId = value;
                NotifyPropertyChanged("ProductId");
            }
        }

        /// <summary>
        /// The percentages are decimals stored as given; nothing here computes them from AvgPrice.
        /// </summary>
        private decimal beforeDayPercent;
        public decimal BeforeDayPercent
        {
            get { return beforeDayPercent; }
            set
            {
                beforeDayPercent = value;
                NotifyPropertyChanged("BeforeDayPercent");
            }
        }

        private decimal beforeYearPercent;
        public decimal BeforeYearPercent
        {
            get { return beforeYearPercent; }
            set
            {
                beforeYearPercent = value;
                NotifyPropertyChanged("BeforeYearPercent");
            }
        }

        private decimal avgPrice;
        public decimal AvgPrice
        {
            get { return avgPrice; }
            set
            {
                avgPrice = value;
                NotifyPropertyChanged("AvgPrice");
            }
        }

        /// <summary>
        /// Both status values start at 0. Unlike OrderType in ExchangeOrderInfoViewModel, this
        /// class maps no value to a label.
        /// </summary>
        private int todayStatus = 0;
        public int TodayStatus
        {
            get { return todayStatus; }
            set
            {
                todayStatus = value;
                NotifyPropertyChanged("TodayStatus");
            }
        }

        private int lastTodayStatus = 0;
        public int LastTodayStatus
        {
            get { return lastTodayStatus; }
            set
            {
                lastTodayStatus = value;
                NotifyPropertyChanged("LastTodayStatus");
            }
        }
    }
}
