// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
namespace LiveCharts.Definitions.Series
{
    /// <summary>
    /// A series as a chart sees it.
    /// </summary>
    public interface ISeriesView
    {
        string Title { get; }

        IChartValues ActualValues { get; }
    }

    /// <summary>
    /// A stacked area series.
    /// </summary>
    public interface IStackedAreaSeriesView : ISeriesView
    {
    }

    /// <summary>
    /// A vertical stacked area series.
    /// </summary>
    public interface IVerticalStackedAreaSeriesView : ISeriesView
    {
    }
}
