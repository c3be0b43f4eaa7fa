/*
 * Holds one day's collected volume and tonnage as a chart point, with each setter raising a change
 * notification under its property name.
 */
using System;

namespace Syrenix.ViewModels.PurchaseSale.Report
{
    public class ReportDayCollectVolumeViewModel : PropertyChangedBase
    {
        /// <summary>
        /// ReportMainViewModel's X-axis formatter reads MonthDay from entries in its static list
        /// and prints it as yyyy.MM.dd. That lookup goes by position in the list, not by the Index
        /// property.
        /// </summary>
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

        private int index;
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyPropertyChanged("Index");
            }
        }

        private double volume;
        public double Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                NotifyPropertyChanged("Volume");
            }
        }

        private double tunnage;
        public double Tunnage
        {
            get { return tunnage; }
            set
            {
                tunnage = value;
                NotifyPropertyChanged("Tunnage");
            }
        }
    }
}
