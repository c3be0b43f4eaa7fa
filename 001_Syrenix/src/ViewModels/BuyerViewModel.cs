/*
 * Holds one buyer's details and exchange-order figures for binding; every setter stores the value
 * and then raises a change notification naming the property, so bound controls refresh.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：BuyerMainPage
    /// </summary>
    public class BuyerViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Each name passed to NotifyPropertyChanged must match its property exactly, so renaming a
        /// property without its string stops its bindings from updating.
        /// </summary>
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        /// <summary>
        /// The count, volume and price are nullable, so each can be left without a value, which is
        /// distinct from zero.
        /// </summary>
        long? exchangeOrderCount;
        public long? ExchangeOrderCount { get { return exchangeOrderCount; } set { exchangeOrderCount = value; NotifyPropertyChanged("ExchangeOrderCount"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        double? exchangeOrderVolume;
        public double? ExchangeOrderVolume { get { return exchangeOrderVolume; } set { exchangeOrderVolume = value; NotifyPropertyChanged("ExchangeOrderVolume"); } }

        /// <summary>
        /// The last exchange time is kept as a plain string, so nothing here parses or formats it.
        /// </summary>
        string exchangeLastTime;
        public string ExchangeLastTime { get { return exchangeLastTime; } set { exchangeLastTime = value; NotifyPropertyChanged("ExchangeLastTime"); } }

        double? exchangeOrderPrice;
        public double? ExchangeOrderPrice { get { return exchangeOrderPrice; } set { exchangeOrderPrice = value; NotifyPropertyChanged("ExchangeOrderPrice"); } }
    }
}
