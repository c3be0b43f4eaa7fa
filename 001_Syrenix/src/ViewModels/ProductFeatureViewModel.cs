/*
 * Wraps a single feature name for binding, raising PropertyChanged through the base class on each
 * assignment.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：CollectOrderMainViewModel
    /// </summary>
    public class ProductFeatureViewModel : PropertyChangedBase
    {
        string featureName;
        public string FeatureName { get { return featureName; } set { featureName = value; NotifyPropertyChanged("FeatureName"); } }
    }
}
