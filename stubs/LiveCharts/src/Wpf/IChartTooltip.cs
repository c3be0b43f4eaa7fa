// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
using System.ComponentModel;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// A control that a chart shows as the tooltip of its points.
    /// </summary>
    public interface IChartTooltip : INotifyPropertyChanged
    {
        TooltipData Data { get; set; }

        TooltipSelectionMode? SelectionMode { get; set; }
    }

    /// <summary>
    /// What a tooltip shows.
    /// </summary>
    public class TooltipData
    {
    }
}
