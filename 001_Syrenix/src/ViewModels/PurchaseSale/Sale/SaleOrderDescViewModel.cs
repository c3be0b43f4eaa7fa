/*
 * Describes one sale order for display: its Id, serial, source code, buyer, product, shipper,
 * account, unit price, pound bottom, volumes, total price and order time. Each setter stores its
 * value and raises a change notice under the property's own name. No property depends on another,
 * so values can be assigned in any order. Nothing here computes a total; TotalVolume and
 * TotalPrice arrive already worked out.
 */
using NLog;
using System.Windows;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 出售订单 - 描述
    /// </summary>
    public class SaleOrderDescViewModel : PropertyChangedBase
    {
        private string id;
        private int source;
        private string sn;
        /// <summary>
        /// The buyer properties read and write these three farmer-named fields, so a rename on
        /// either side must keep BuyerId, BuyerName and BuyerPhone pointing at farmerId, farmerName
        /// and farmerPhone.
        /// </summary>
        private string farmerId;
        private string farmerName;
        private string farmerPhone;
        private string productId;
        private string productName;
        /// <summary>
        /// Price and volume fields are nullable, apart from poundBottom, so a missing unit price,
        /// total volume or total price stays null instead of showing 0.
        /// </summary>
        private decimal? unitPrice;
        private double poundBottom;
        private double? totalVolume;
        private decimal? totalPrice;
        private string shipperId;
        private string shipperName;
        private string accountId;
        private string accountName;
        /// <summary>
        /// Order time is held as a string, so any date formatting happens before it is assigned.
        /// </summary>
        private string orderTime;

        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                NotifyPropertyChanged("Id");
            }
        }
        /// <summary>
        /// Source is an int code passed through unchanged.
        /// </summary>
        public int Source
        {
            get { return source; }
            set
            {
                source = value;
                NotifyPropertyChanged("Source");
            }
        }
        public string Sn
        {
            get { return sn; }
            set
            {
                sn = value;
                NotifyPropertyChanged("Sn");
            }
        }
        /// <summary>
        /// The notice is raised as BuyerId even though the backing field is farmerId, so bindings
        /// must use the property name.
        /// </summary>
        public string BuyerId
        {
            get { return farmerId; }
            set
            {
                farmerId = value;
                NotifyPropertyChanged("BuyerId");
            }
        }
        public string BuyerName
        {
            get { return farmerName; }
            set
            {
                farmerName = value;
                NotifyPropertyChanged("BuyerName");
            }
        }
        public string BuyerPhone
        {
            get { return farmerPhone; }
            set
            {
                farmerPhone = value;
                NotifyPropertyChanged("BuyerPhone");
            }
        }
        public string ProductId
        {
            get { return productId; }
            set
            {
                productId = value;
                NotifyPropertyChanged("ProductId");
            }
        }
        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
                NotifyPropertyChanged("ProductName");
            }
        }
        public decimal? UnitPrice
        {
            get { return unitPrice; }
            set
            {
                unitPrice = value;
                NotifyPropertyChanged("UnitPrice");
            }
        }
        /// <summary>
        /// PoundBottom is a plain double, so it reads 0 when never assigned, unlike the nullable
        /// volume and price properties.
        /// </summary>
        public double PoundBottom
        {
            get { return poundBottom; }
            set
            {
                poundBottom = value;
                NotifyPropertyChanged("PoundBottom");
            }
        }
        /// <summary>
        /// TotalVolume and TotalPrice are stored exactly as given; no setter here recalculates one
        /// from UnitPrice or from the other.
        /// </summary>
        public double? TotalVolume
        {
            get { return totalVolume; }
            set
            {
                totalVolume = value;
                NotifyPropertyChanged("TotalVolume");
            }
        }
        public decimal? TotalPrice
        {
            get { return totalPrice; }
            set
            {
                totalPrice = value;
                NotifyPropertyChanged("TotalPrice");
            }
        }
        public string ShipperId
        {
            get { return shipperId; }
            set
            {
                shipperId = value;
                NotifyPropertyChanged("ShipperId");
            }
        }
        public string ShipperName
        {
            get { return shipperName; }
            set
            {
                shipperName = value;
                NotifyPropertyChanged("ShipperName");
            }
        }
        public string AccountId
        {
            get { return accountId; }
            set
            {
                accountId = value;
                NotifyPropertyChanged("AccountId");
            }
        }
        public string AccountName
        {
            get { return accountName; }
            set
            {
                accountName = value;
                NotifyPropertyChanged("AccountName");
            }
        }
        public string OrderTime
        {
            get { return orderTime; }
            set
            {
                orderTime = value;
                NotifyPropertyChanged("OrderTime");
            }
        }
    }
}
