/*
 * Describes one farmer: an id, name, phone and description as strings, plus exchange totals whose
 * types differ by kind: a long order count, a double volume and a decimal price. Each setter
 * stores the value and calls NotifyPropertyChanged with a string literal, so renaming a property
 * needs the literal changed too.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：FarmerMainPage 的一行，FarmerDetailDialog、FarmerDeleteDialog
    /// </summary>
    public class FarmerViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        /// <summary>
        /// These three totals are stored as given, and nothing here derives one from another.
        /// </summary>
        long exchangeOrderCount;
        public long ExchangeOrderCount { get { return exchangeOrderCount; } set { exchangeOrderCount = value; NotifyPropertyChanged("ExchangeOrderCount"); } }

        double exchangeOrderVolume;
        public double ExchangeOrderVolume { get { return exchangeOrderVolume; } set { exchangeOrderVolume = value; NotifyPropertyChanged("ExchangeOrderVolume"); } }

        decimal exchangeOrderPrice;
        public decimal ExchangeOrderPrice { get { return exchangeOrderPrice; } set { exchangeOrderPrice = value; NotifyPropertyChanged("ExchangeOrderPrice"); } }

        /// <summary>
        /// Kept as a string, so any date formatting happens before the value is set.
        /// </summary>
        string exchangeLastTime;
        public string ExchangeLastTime { get { return exchangeLastTime; } set { exchangeLastTime = value; NotifyPropertyChanged("ExchangeLastTime"); } }
    }
}
