/*
 * One exchange-order row for a dialog: id, order type, serial number, order time, product, total
 * volume and price, and the volume still remaining. Each setter raises PropertyChanged, and no
 * value here is derived from another.
 */
namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 视图模型：RemainShipperExOrderDialog
    /// </summary>
    public class ProductExchangeOrderViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        /// <summary>
        /// An int with no mapping to names in this class.
        /// </summary>
        int orderType;
        public int OrderType { get { return orderType; } set { orderType = value; NotifyPropertyChanged("OrderType"); } }

        string sn;
        public string Sn { get { return sn; } set { sn = value; NotifyPropertyChanged("Sn"); } }

        string orderTime;
        public string OrderTime { get { return orderTime; } set { orderTime = value; NotifyPropertyChanged("OrderTime"); } }

        string productId;
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        /// <summary>
        /// Volumes are double and the price is decimal; RemainVolume is not computed from
        /// TotalVolume, so the two stay as the caller sets them.
        /// </summary>
        double totalVolume;
        public double TotalVolume { get { return totalVolume; } set { totalVolume = value; NotifyPropertyChanged("TotalVolume"); } }

        decimal totalPrice;
        public decimal TotalPrice { get { return totalPrice; } set { totalPrice = value; NotifyPropertyChanged("TotalPrice"); } }

        double remainVolume;
        public double RemainVolume { get { return remainVolume; } set { remainVolume = value; NotifyPropertyChanged("RemainVolume"); } }
    }
}
