namespace Syrenix.ViewModels.MyApp.Contacts
{
    /// <summary>
    /// 视图模型：phonebookmovedialog
    /// </summary>
    public class PhoneBookViewModel : PropertyChangedBase
    {
        bool isChecked;
        public bool IsChecked { get { return isChecked; } set { isChecked = value; NotifyPropertyChanged("IsChecked"); } }
    }
}
