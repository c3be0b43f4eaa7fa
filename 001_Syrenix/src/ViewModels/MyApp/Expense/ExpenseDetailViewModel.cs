/*
 * Holds the form for adding or editing one income or expense entry, together with the category and
 * account lists the form picks from. Reset puts every field back to its starting value and empties
 * both lists, so the same instance can be filled again without leftovers from the previous entry.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Expense
{
    /// <summary>
    /// 视图模型：ExpenseExpendEditDialog
    /// </summary>
    public class ExpenseDetailViewModel : PropertyChangedBase
    {
        int type;
        public int Type { get { return type; } set { type = value; NotifyPropertyChanged("Type"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string code;
        public string Code { get { return code; } set { code = value; NotifyPropertyChanged("Code"); } }

        DateTime? costTime;
        public DateTime? CostTime { get { return costTime; } set { costTime = value; NotifyPropertyChanged("CostTime"); } }

        /// <summary>
        /// Money is kept as a string holding the typed text; no parsing or range check happens in
        /// this class.
        /// </summary>
        string money;
        public string Money { get { return money; } set { money = value; NotifyPropertyChanged("Money"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        /// <summary>
        /// AccountId and AccountName are separate fields; setting one does not fill the other from
        /// Accounts.
        /// </summary>
        string accountId;
        public string AccountId { get { return accountId; } set { accountId = value; NotifyPropertyChanged("AccountId"); } }

        string accountName;
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }

        ObservableCollection<ExpenseConfigViewModel> expenseConfigs = new ObservableCollection<ExpenseConfigViewModel>();
        public ObservableCollection<ExpenseConfigViewModel> ExpenseConfigs { get { return expenseConfigs; } set { expenseConfigs = value; NotifyPropertyChanged("ExpenseConfigs"); } }

        ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();
        public ObservableCollection<AccountViewModel> Accounts { get { return accounts; } set { accounts = value; NotifyPropertyChanged("Accounts"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string icon;
        public string Icon { get { return icon; } set { icon = value; NotifyPropertyChanged("Icon"); } }

        /// <summary>
        /// Clears the values of a previous use; the business time starts at today.
        /// </summary>
        public void Reset()
        {
            Type = 0;
            Id = null;
            Code = null;
            // DateTime.Today carries a time of midnight, so CostTime starts at the start of the
            // day Reset runs, not at the current clock time.
            CostTime = DateTime.Today;
            Money = null;
            Description = null;
            AccountId = null;
            AccountName = null;
            Name = null;
            Icon = null;
            // The lists are cleared rather than replaced, so the same collection instances stay in
            // place and anything holding them sees them become empty. The caller must refill them
            // after Reset.
            ExpenseConfigs.Clear();
            Accounts.Clear();
        }
    }
}
