// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
using LiveCharts.Wpf.Charts.Base;

namespace LiveCharts.Wpf
{
    public class CartesianChart : Chart
    {
    }

    public class PieChart : Chart
    {
    }
}
