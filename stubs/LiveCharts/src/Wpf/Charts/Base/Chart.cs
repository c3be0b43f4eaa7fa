// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Wpf.Charts.Base
{
    public delegate void UpdaterTickHandler(object sender);

    /// <summary>
    /// A chart: holds its series and raises UpdaterTick when they are set, added or removed.
    /// </summary>
    public abstract class Chart : FrameworkElement
    {
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(nameof(Series), typeof(SeriesCollection), typeof(Chart),
            new PropertyMetadata(null, OnSeriesChanged));

        public event UpdaterTickHandler UpdaterTick;

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        public IEnumerable<ISeriesView> ActualSeries
        {
            get { return Series ?? Enumerable.Empty<ISeriesView>(); }
        }

        private static void OnSeriesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Chart chart = (Chart)d;
            if (e.OldValue is SeriesCollection old)
            {
                old.CollectionChanged -= chart.Tick;
            }
            if (e.NewValue is SeriesCollection now)
            {
                now.CollectionChanged += chart.Tick;
            }
            chart.Tick(chart, null);
        }

        private void Tick(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdaterTick?.Invoke(this);
        }
    }
}
