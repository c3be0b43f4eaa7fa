/*
 * Serves as a LiveCharts tooltip whose XAML binds to its own properties, so assigning Data raises
 * PropertyChanged and redraws the tooltip with the hovered point's values.
 */
using System.ComponentModel;
using System.Windows.Controls;
using LiveCharts;
using LiveCharts.Wpf;

namespace Syrenix.Pages.Home
{
    public partial class DayHomeAvgPriceTooltip :
        UserControl, IChartTooltip
    {
        private TooltipData _data;

        public DayHomeAvgPriceTooltip()
        {
            InitializeComponent();

            // The control is its own binding source, so XAML paths such as Data resolve against
            // this instance.
            DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TooltipData Data
        {
            get { return _data; }
            set
            {
                _data = value;
                OnPropertyChanged("Data");
            }
        }

        public TooltipSelectionMode? SelectionMode { get; set; }
                
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
