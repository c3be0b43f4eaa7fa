namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：RemainDetailPage
    /// </summary>
    public class TagDataViewModel : PropertyChangedBase
    {
        string tagName;
        public string TagName { get { return tagName; } set { tagName = value; NotifyPropertyChanged("TagName"); } }

        /// <summary>
        /// The filter item the tag stands for.
        /// </summary>
        object parameter;
        public object Parameter { get { return parameter; } set { parameter = value; NotifyPropertyChanged("Parameter"); } }
    }
}
