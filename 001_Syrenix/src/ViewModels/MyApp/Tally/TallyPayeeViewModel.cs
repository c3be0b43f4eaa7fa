/*
 * One row of the payee list, holding display-ready values for a single entry. Each setter stores
 * the value and notifies by the property's name.
 */
namespace Syrenix.ViewModels.MyApp.Tally
{
    /// <summary>
    /// 视图模型：TallyPayeeScanPage
    /// </summary>
    public class TallyPayeeViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string traderName;
        public string TraderName { get { return traderName; } set { traderName = value; NotifyPropertyChanged("TraderName"); } }

        string traderPhone;
        public string TraderPhone { get { return traderPhone; } set { traderPhone = value; NotifyPropertyChanged("TraderPhone"); } }

        string accountName;
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }

        /// <summary>
        /// TraderTime is a preformatted string, unlike the DateTime in TallyPayeeDetailViewModel.
        /// It is shown as given, and any sort on it compares text.
        /// </summary>
        string traderTime;
        public string TraderTime { get { return traderTime; } set { traderTime = value; NotifyPropertyChanged("TraderTime"); } }

        /// <summary>
        /// Money is decimal?, so a missing amount stays null instead of reading as 0.
        /// </summary>
        decimal? money;
        public decimal? Money { get { return money; } set { money = value; NotifyPropertyChanged("Money"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }
    }
}
