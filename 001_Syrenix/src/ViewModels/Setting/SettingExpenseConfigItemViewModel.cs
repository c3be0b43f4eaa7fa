namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingExpenseConfigViewModel
    /// </summary>
    public class SettingExpenseConfigItemViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Id and Name are plain text, with no check that either is set.
        /// </summary>
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }
    }
}
