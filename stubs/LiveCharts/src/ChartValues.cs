// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LiveCharts.Definitions.Series;
using LiveCharts.Wpf;

namespace LiveCharts
{
    /// <summary>
    /// The values of a series.
    /// </summary>
    public interface IChartValues : IList
    {
        /// <summary>
        /// The points of the values in seriesView.
        /// </summary>
        IEnumerable<ChartPoint> GetPoints(ISeriesView seriesView);
    }

    /// <summary>
    /// The values of a series: doubles, ObservableValues, or items of a type given a mapper by
    /// Charting.For.
    /// </summary>
    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
        /// <summary>
        /// Each value's point; Participation is its share of the values at the same index in all
        /// the series of seriesView's collection.
        /// </summary>
        public IEnumerable<ChartPoint> GetPoints(ISeriesView seriesView)
        {
            IEnumerable<IChartValues> all = (seriesView as Series)?.Owner?.Select(s => s.ActualValues) ?? new IChartValues[] { this };
            return this.Select((value, i) =>
            {
                ChartPoint point = Charting.Map(value, i);
                double total = all.Where(v => v != null && i < v.Count).Sum(v => Math.Max(0, Charting.Map(v[i], i).Y));
                point.Participation = total > 0 ? Math.Max(0, point.Y) / total : 0;
                point.SeriesView = seriesView;
                return point;
            }).ToList();
        }
    }

    /// <summary>
    /// One value of a series as a point.
    /// </summary>
    public class ChartPoint
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Participation { get; set; }

        public ISeriesView SeriesView { get; set; }
    }

    /// <summary>
    /// The series of a chart.
    /// </summary>
    public class SeriesCollection : ObservableCollection<ISeriesView>
    {
        protected override void InsertItem(int index, ISeriesView item)
        {
            if (item is Series series)
            {
                series.Owner = this;
            }
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// How a tooltip picks the points it shows.
    /// </summary>
    public enum TooltipSelectionMode
    {
    }
}
