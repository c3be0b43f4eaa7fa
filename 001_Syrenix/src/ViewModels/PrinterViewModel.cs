/*
 * Carries one printer's display name and id; each setter raises PropertyChanged so a bound list or
 * selection refreshes.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：SettingPrinterPage
    /// </summary>
    public class PrinterViewModel : PropertyChangedBase
    {
        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }
    }
}
