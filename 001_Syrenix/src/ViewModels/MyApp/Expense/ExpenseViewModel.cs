/*
 * One income or expense row for the list. The amount is a decimal and the time is a preformatted
 * string, and TypeName is derived from Type for display.
 */
namespace Syrenix.ViewModels.MyApp.Expense
{
    /// <summary>
    /// 视图模型：ExpenseMainPage 的一条收支
    /// </summary>
    public class ExpenseViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 1 支出, 2 收入
        /// </summary>
        int type;
        /// <summary>
        /// The setter also notifies TypeName, because TypeName has no setter of its own and a
        /// binding would otherwise keep showing the old label.
        /// </summary>
        public int Type { get { return type; } set { type = value; NotifyPropertyChanged("Type"); NotifyPropertyChanged("TypeName"); } }

        /// <summary>
        /// Only 1 maps to 支出; 2, 0 or any other value yields 收入, so a default-constructed row with
        /// Type 0 reads 收入.
        /// </summary>
        public string TypeName { get { return type == 1 ? "支出" : "收入"; } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        decimal money;
        public decimal Money { get { return money; } set { money = value; NotifyPropertyChanged("Money"); } }

        string accountName;
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }

        string costTime;
        public string CostTime { get { return costTime; } set { costTime = value; NotifyPropertyChanged("CostTime"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string userName;
        public string UserName { get { return userName; } set { userName = value; NotifyPropertyChanged("UserName"); } }
    }
}
