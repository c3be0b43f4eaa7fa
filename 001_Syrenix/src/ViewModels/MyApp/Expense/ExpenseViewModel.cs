namespace Syrenix.ViewModels.MyApp.Expense
{
    /// <summary>
    /// 视图模型：ExpenseExpendEditDialog
    /// </summary>
    public class ExpenseViewModel : PropertyChangedBase
    {
        int type;
        public int Type { get { return type; } set { type = value; NotifyPropertyChanged("Type"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }
    }
}
