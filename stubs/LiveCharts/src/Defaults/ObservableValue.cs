// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
namespace LiveCharts.Defaults
{
    /// <summary>
    /// A single value of a series.
    /// </summary>
    public class ObservableValue
    {
        public ObservableValue(double value)
        {
            Value = value;
        }

        public double Value { get; set; }
    }
}
