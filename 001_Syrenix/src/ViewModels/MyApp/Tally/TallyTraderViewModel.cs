/*
 * One row of the trader list. It pairs a trader's name and phone with counts and money totals for
 * the payee side and the payer side. Every value is stored as given, and each setter notifies by
 * the property's name.
 */
namespace Syrenix.ViewModels.MyApp.Tally
{
    /// <summary>
    /// 视图模型：TallyTraderScanPage
    /// </summary>
    public class TallyTraderViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        /// <summary>
        /// Counts and totals are nullable, so a side with no entries can show as empty rather than
        /// 0.
        /// </summary>
        int? tallyPayeeNumber;
        public int? TallyPayeeNumber { get { return tallyPayeeNumber; } set { tallyPayeeNumber = value; NotifyPropertyChanged("TallyPayeeNumber"); } }

        decimal? tallyPayeeMoney;
        public decimal? TallyPayeeMoney { get { return tallyPayeeMoney; } set { tallyPayeeMoney = value; NotifyPropertyChanged("TallyPayeeMoney"); } }

        int? tallyPayerNumber;
        public int? TallyPayerNumber { get { return tallyPayerNumber; } set { tallyPayerNumber = value; NotifyPropertyChanged("TallyPayerNumber"); } }

        decimal? tallyPayerMoney;
        public decimal? TallyPayerMoney { get { return tallyPayerMoney; } set { tallyPayerMoney = value; NotifyPropertyChanged("TallyPayerMoney"); } }

        /// <summary>
        /// TallyDifferMoney is stored independently. Nothing in this class derives it from
        /// TallyPayeeMoney and TallyPayerMoney, so whoever fills the row has to set all three
        /// consistently.
        /// </summary>
        decimal? tallyDifferMoney;
        public decimal? TallyDifferMoney { get { return tallyDifferMoney; } set { tallyDifferMoney = value; NotifyPropertyChanged("TallyDifferMoney"); } }
    }
}
