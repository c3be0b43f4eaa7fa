// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
using System;
using System.Windows.Media;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// A series: its values and how they would be drawn.
    /// </summary>
    public abstract class Series : ISeriesView
    {
        public string Title { get; set; }

        public IChartValues Values { get; set; }

        public IChartValues ActualValues
        {
            get { return Values; }
        }

        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }

        public Geometry PointGeometry { get; set; }

        public bool DataLabels { get; set; }

        public Func<ChartPoint, string> LabelPoint { get; set; }

        /// <summary>
        /// The collection the series was added to.
        /// </summary>
        internal SeriesCollection Owner { get; set; }
    }

    /// <summary>
    /// A series whose points have their own colour.
    /// </summary>
    public interface IFondeable
    {
        Brush PointForeground { get; }
    }

    public class LineSeries : Series, IFondeable
    {
        public Brush PointForeground { get; set; }
    }

    public class ColumnSeries : Series
    {
    }

    public class PieSeries : Series
    {
    }
}
