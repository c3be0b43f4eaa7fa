/*
 * Pairs a date with an average price; each setter stores its value and notifies bound views of the
 * change.
 */
using System;

namespace Syrenix.ViewModels.PurchaseSale.Report
{
    public class ReportHomeAvgPriceViewModel : PropertyChangedBase
    {
        private DateTime monthDay;
        public DateTime MonthDay
        {
            get { return monthDay; }
            set
            {
                monthDay = value;
                NotifyPropertyChanged("MonthDay");
            }
        }

        /// <summary>
        /// Decimal avoids binary rounding in the price. It starts at zero until a value is
        /// assigned.
        /// </summary>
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
