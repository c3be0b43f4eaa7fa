/*
 * Holds one hung (suspended) sale order: its identity and type, buyer, product, shipper, account,
 * clearing mode, worker, company contact, unit price, pound bottom, weights and totals. Each
 * setter stores its value and raises a change notice under the property name. OrderType also fills
 * OrderTypeName. Reset clears the buyer, account, shipper, remark and order Id and leaves
 * everything else, so the rest carries over into the next use of the instance.
 */
using Syrenix.Biz;
using System.Windows;
using Syrenix.Biz.Support;
using NLog;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Extension;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 出售挂单
    /// </summary>
    public class SaleOrderHangViewModel : PropertyChangedBase
    {
        /// <summary>
        /// OrderId and OrderSn are separate fields: Reset clears OrderId but keeps OrderSn.
        /// </summary>
        private string orderId;
        private string orderSn;
        /// <summary>
        /// orderType and orderTypeName move together only through the OrderType setter; assigning
        /// OrderTypeName directly can make it disagree with OrderType.
        /// </summary>
        private int orderType;
        private string orderTypeName;
        private string buyerId;
        private int traderType;
        private string buyerName;
        private string buyerPhone;
        private string productId;
        private string productName;
        private string shipperId;
        private string shipperName;
        private string accountId;
        private string accountName;
        private string orderTime;
        /// <summary>
        /// The clearing mode is held as a string with a separate display name, unlike the int money
        /// and volume modes of the detail view model; nothing here derives one from the other.
        /// </summary>
        private string _clearingMode;
        private string clearingModeName;
        private string workerName;
        private string workerId;
        private string remark;
        /// <summary>
        /// Company and contact fields are plain text with no link to BuyerId, and nothing in this
        /// class fills them.
        /// </summary>
        private string companyName;
        private string contactPhone;
        private string contactName;
        private string fullAddress;
        /// <summary>
        /// Price, pound bottom and weight values are nullable, so any unset value stays null rather
        /// than 0.
        /// </summary>
        private decimal? unitPrice;
        /// <summary>
        /// PoundBottomStatus is an int code. The detail view model compares it with 我方包斤状态.允许非整数除外
        /// to decide whether PoundBottom applies, but here both values are only stored.
        /// </summary>
        private int poundBottomStatus;
        private double? poundBottom;
        private double? roughVolume;
        private double? tareVolume;
        private double? netVolume;
        private double? totalVolume;
        private decimal? totalPrice;

        public string OrderId
        {
            get { return orderId; }
            set
            {
                orderId = value;
                NotifyPropertyChanged("OrderId");
            }
        }
        public string OrderSn
        {
            get { return orderSn; }
            set
            {
                orderSn = value;
                NotifyPropertyChanged("OrderSn");
            }
        }
        public int OrderType
        {
            get { return orderType; }
            set
            {
                orderType = value;
                // Code 1 gives 收购单 (purchase order), 2 gives 出售单 (sale order), and any other value
                // gives 未知 (unknown). Until this setter first runs, OrderTypeName stays null.
                if (value == 1)
                {
                    this.OrderTypeName = "收购单";
                }
                else if (value == 2)
                {
                    this.OrderTypeName = "出售单";
                }
                else
                {
                    this.OrderTypeName = "未知";
                }
                // The name is assigned before this notice, so bindings receive the OrderTypeName
                // notice first.
                NotifyPropertyChanged("OrderType");
            }
        }
        public string OrderTypeName
        {
            get { return orderTypeName; }
            set
            {
                orderTypeName = value;
                NotifyPropertyChanged("OrderTypeName");
            }
        }
        /// <summary>
        /// BuyerId, BuyerName and BuyerPhone are the buyer fields that Reset clears; TraderType is
        /// kept.
        /// </summary>
        public string BuyerId
        {
            get { return buyerId; }
            set
            {
                buyerId = value;
                NotifyPropertyChanged("BuyerId");
            }
        }
        /// <summary>
        /// 交易者类型
        /// </summary>
        public int TraderType
        {
            // TraderType is stored as an int code, with no mapping to a name here.
            get { return traderType; }
            set
            {
                traderType = value;
                NotifyPropertyChanged("TraderType");
            }
        }
        public string BuyerName
        {
            get { return buyerName; }
            set
            {
                buyerName = value;
                NotifyPropertyChanged("BuyerName");
            }
        }
        public string BuyerPhone
        {
            get { return buyerPhone; }
            set
            {
                buyerPhone = value;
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
        /// <summary>
        /// OrderTime is text, so any date formatting is done before it is assigned.
        /// </summary>
        public string OrderTime
        {
            get { return orderTime; }
            set
            {
                orderTime = value;
                NotifyPropertyChanged("OrderTime");
            }
        }
        /// <summary>
        /// This setter only stores and notifies; ClearingModeName is not updated with it and must
        /// be assigned separately.
        /// </summary>
        public string ClearingMode
        {
            get { return _clearingMode; }
            set
            {
                _clearingMode = value;
                NotifyPropertyChanged("ClearingMode");
            }
        }
        public string ClearingModeName
        {
            get { return clearingModeName; }
            set
            {
                clearingModeName = value;
                NotifyPropertyChanged("ClearingModeName");
            }
        }
        public string WorkerName
        {
            get { return workerName; }
            set
            {
                workerName = value;
                NotifyPropertyChanged("WorkerName");
            }
        }
        public string WorkerId
        {
            get { return workerId; }
            set
            {
                workerId = value;
                NotifyPropertyChanged("WorkerId");
            }
        }
        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                NotifyPropertyChanged("Remark");
            }
        }
        public string CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value;
                NotifyPropertyChanged("CompanyName");
            }
        }
        public string ContactPhone
        {
            get { return contactPhone; }
            set
            {
                contactPhone = value;
                NotifyPropertyChanged("ContactPhone");
            }
        }
        public string ContactName
        {
            get { return contactName; }
            set
            {
                contactName = value;
                NotifyPropertyChanged("ContactName");
            }
        }
        public string FullAddress
        {
            get { return fullAddress; }
            set
            {
                fullAddress = value;
                NotifyPropertyChanged("FullAddress");
            }
        }
        /// <summary>
        /// UnitPrice and TotalPrice are decimals while the weights are doubles; no conversion
        /// between them happens here.
        /// </summary>
        public decimal? UnitPrice
        {
            get { return unitPrice; }
            set
            {
                unitPrice = value;
                NotifyPropertyChanged("UnitPrice");
            }
        }
        public int PoundBottomStatus
        {
            get { return poundBottomStatus; }
            set
            {
                poundBottomStatus = value; NotifyPropertyChanged("PoundBottomStatus");
            }
        }
        public double? PoundBottom
        {
            get { return poundBottom; }
            set
            {
                poundBottom = value; NotifyPropertyChanged("PoundBottom");
            }
        }
        /// <summary>
        /// Rough, tare and net weights are independent here: setting rough or tare does not
        /// recompute NetVolume, and TotalVolume and TotalPrice are also stored as given.
        /// </summary>
        public double? RoughVolume
        {
            get { return roughVolume; }
            set
            {
                roughVolume = value;
                NotifyPropertyChanged("RoughVolume");
            }
        }
        public double? TareVolume
        {
            get { return tareVolume; }
            set
            {
                tareVolume = value;
                NotifyPropertyChanged("TareVolume");
            }
        }
        public double? NetVolume
        {
            get { return netVolume; }
            set
            {
                netVolume = value;
                NotifyPropertyChanged("NetVolume");
            }
        }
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

        #region 动作
        
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Buyer text becomes empty strings while the Ids and remark become null. OrderSn,
            // OrderType, product, clearing mode, weights and prices are not touched, so they keep
            // the previous order's values until overwritten.
            BuyerName = string.Empty;
            BuyerPhone = string.Empty;
            BuyerId = string.Empty;
            // AccountId and OrderId are assigned through their properties, so bound controls
            // receive a change notice for each.
            AccountId = null;
            ShipperId = null;
            Remark = null;
            OrderId = null;
        }

        #endregion
    }
}
