/*
 * One selectable expense category for the edit dialog: an id, a display name, an icon path and a
 * sort sequence, each setter raising a notification under its own property name.
 */
namespace Syrenix.ViewModels.MyApp.Expense
{
    /// <summary>
    /// 视图模型：ExpenseExpendEditDialog
    /// </summary>
    public class ExpenseConfigViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string expenseName;
        public string ExpenseName { get { return expenseName; } set { expenseName = value; NotifyPropertyChanged("ExpenseName"); } }

        string iconPath;
        public string IconPath { get { return iconPath; } set { iconPath = value; NotifyPropertyChanged("IconPath"); } }

        int sequence;
        public int Sequence { get { return sequence; } set { sequence = value; NotifyPropertyChanged("Sequence"); } }
    }
}
