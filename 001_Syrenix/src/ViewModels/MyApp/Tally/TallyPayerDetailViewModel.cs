/*
 * Holds the add/edit dialog state for a single payer entry: the form fields plus the list of
 * accounts to choose from. Every setter stores the new value and then calls NotifyPropertyChanged
 * with that property's name, without comparing it to the old value, so assigning an equal value
 * still notifies. Reset returns every form field to a blank state so the same instance can be
 * reused for the next entry. It leaves Accounts alone, so the loaded account choices survive
 * between entries.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Tally
{
    /// <summary>
    /// 视图模型：TallyPayerAddDialog
    /// </summary>
    public class TallyPayerDetailViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Money is kept as text here, while TallyPayerViewModel holds it as decimal?, so moving a
        /// value between the two needs a conversion.
        /// </summary>
        string money;
        public string Money { get { return money; } set { money = value; NotifyPropertyChanged("Money"); } }

        /// <summary>
        /// Starts as an empty collection, so bindings see no choices rather than null. Reset does
        /// not clear it.
        /// </summary>
        ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();
        public ObservableCollection<AccountViewModel> Accounts { get { return accounts; } set { accounts = value; NotifyPropertyChanged("Accounts"); } }

        string accountId;
        public string AccountId { get { return accountId; } set { accountId = value; NotifyPropertyChanged("AccountId"); } }

        string traderName;
        public string TraderName { get { return traderName; } set { traderName = value; NotifyPropertyChanged("TraderName"); } }

        string traderPhone;
        public string TraderPhone { get { return traderPhone; } set { traderPhone = value; NotifyPropertyChanged("TraderPhone"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        DateTime traderTime;
        public DateTime TraderTime { get { return traderTime; } set { traderTime = value; NotifyPropertyChanged("TraderTime"); } }

        /// <summary>
        /// Reset sets Id to 0 and TraderId to null; these are the blank values of a fresh form.
        /// </summary>
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        long? traderId;
        public long? TraderId { get { return traderId; } set { traderId = value; NotifyPropertyChanged("TraderId"); } }

        string accountName;
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        string lastUpdateTime;
        public string LastUpdateTime { get { return lastUpdateTime; } set { lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); } }

        /// <summary>
        /// 清空表单，日期取今天；账户列表保留
        /// </summary>
        public void Reset()
        {
            Id = 0;
            TraderId = null;
            TraderName = null;
            TraderPhone = null;
            Money = null;
            AccountId = null;
            AccountName = null;
            Remark = null;
            // DateTime.Today is the current local date at midnight. For example, a reset at 15:20
            // yields today at 00:00:00.
            TraderTime = DateTime.Today;
            AddTime = null;
            LastUpdateTime = null;
        }
    }
}
