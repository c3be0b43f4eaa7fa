/*
 * Reuses HomeHeaderViewModel for the current summary, created with the field, and adds a double
 * proportion and a last-update time string.
 */
namespace Syrenix.ViewModels.Home
{
    /// <summary>
    /// 视图模型：YearCollectSaleParts
    /// </summary>
    public class YearSummaryViewModel : PropertyChangedBase
    {
        HomeHeaderViewModel nowSummary = new HomeHeaderViewModel();
        public HomeHeaderViewModel NowSummary { get { return nowSummary; } set { nowSummary = value; NotifyPropertyChanged("NowSummary"); } }

        /// <summary>
        /// Stored as given; nothing here computes it from NowSummary.
        /// </summary>
        double proportion;
        public double Proportion { get { return proportion; } set { proportion = value; NotifyPropertyChanged("Proportion"); } }

        string lastUpdateTime;
        public string LastUpdateTime { get { return lastUpdateTime; } set { lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); } }
    }
}
