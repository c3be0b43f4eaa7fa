/*
 * Describes one sale order for display: identity, buyer, product, shipper, account, clearing
 * modes, worker, company contact, unit price, pound bottom, and the weight and money totals. Every
 * setter stores its value and raises a change notice. RoughVolume and TareVolume also fill a
 * display name, either the formatted number or a fixed placeholder when the weight is null. Reset
 * returns the buyer fields, links, names and numeric figures to empty, null or zero.
 * SaleOrderInfoItemViewModel entries refer back to this class through their SaleOrderInfo
 * property.
 */
using Syrenix.SDK.Extension;
using NLog;
using System.Windows;
using Syrenix.Biz.Support;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 出售订单 - 描述
    /// </summary>
    public class SaleOrderInfoViewModel : PropertyChangedBase
    {
        private string orderId;
        private string orderSn;
        /// <summary>
        /// The three buyer properties read and write these farmer-named fields, while bindings and
        /// notices use BuyerId, BuyerName and BuyerPhone.
        /// </summary>
        private string farmerId;
        private string farmerName;
        private string farmerPhone;
        private string productId;
        private string productName;
        private string shipperId;
        private string shipperName;
        private string accountId;
        private string accountName;
        /// <summary>
        /// OrderTime is text, so any formatting is done before it is assigned.
        /// </summary>
        private string orderTime;
        /// <summary>
        /// Clearing modes are int codes stored as given; nothing in this class converts them or
        /// applies them to the totals.
        /// </summary>
        private int clearingMoneyMode;
        private int clearingVolumeMode;
        private string workerName;
        private string workerId;
        private string remark;
        /// <summary>
        /// Company and contact fields are plain text with no tie to BuyerId.
        /// </summary>
        private string companyName;
        private string contactPhone;
        private string contactName;
        private string fullAddress;
        /// <summary>
        /// Unit price and the totals are non-nullable, so they read 0 when unset. Rough and tare
        /// weights are nullable, and a null there produces the placeholder name.
        /// </summary>
        private decimal unitPrice;
        /// <summary>
        /// PoundBottomStatus and PoundBottom are stored as given; no pound-bottom deduction is
        /// applied to NetVolume here, unlike CalcNetVolume in the detail view model.
        /// </summary>
        private int poundBottomStatus;
        private double poundBottom;
        private double? roughVolume;
        /// <summary>
        /// The two name fields are written by the RoughVolume and TareVolume setters; assigning
        /// them directly can make them disagree with the weights.
        /// </summary>
        private string roughVolumeName;
        private double? tareVolume;
        private string tareVolumeName;
        private double netVolume;
        private double jinWeight;
        /// <summary>
        /// totalVolume and totalTonnage are separate fields, so tonnage must be assigned alongside
        /// the volume to stay in step.
        /// </summary>
        private double totalVolume;
        private double totalTonnage;
        private decimal totalPrice;

        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderId
        {
            get { return orderId; }
            set
            {
                orderId = value;
                NotifyPropertyChanged("OrderId");
            }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderSn
        {
            get { return orderSn; }
            set
            {
                orderSn = value;
                NotifyPropertyChanged("OrderSn");
            }
        }
        /// <summary>
        /// 购买人Id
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
        /// <summary>
        /// 购买人姓名
        /// </summary>
        public string BuyerName
        {
            get { return farmerName; }
            set
            {
                farmerName = value;
                NotifyPropertyChanged("BuyerName");
            }
        }
        /// <summary>
        /// 购买人手机号
        /// </summary>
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
        public int ClearingMoneyMode
        {
            get { return clearingMoneyMode; }
            set
            {
                clearingMoneyMode = value;
                NotifyPropertyChanged("ClearingMoneyMode");
            }
        }
        public int ClearingVolumeMode
        {
            get { return clearingVolumeMode; }
            set
            {
                clearingVolumeMode = value;
                NotifyPropertyChanged("ClearingVolumeMode");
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
        public decimal UnitPrice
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
                poundBottomStatus = value;
                NotifyPropertyChanged("PoundBottomStatus");
            }
        }
        public double PoundBottom
        {
            get { return poundBottom; }
            set
            {
                poundBottom = value;
                NotifyPropertyChanged("PoundBottom");
            }
        }
        public double? RoughVolume
        {
            get { return roughVolume; }
            set
            {
                roughVolume = value;

                // A null rough weight shows 手动输入净重 (net weight entered by hand) instead of a
                // number; any value, including 0, is shown through ToStr.
                if (value == null || value == null)
                {
                    this.RoughVolumeName = "手动输入净重";
                }
                else
                {
                    this.RoughVolumeName = value.ToStr();
                }

                // The name's notice fires before the RoughVolume notice, because the name is
                // assigned first.
                NotifyPropertyChanged("RoughVolume");
            }
        }
        public string RoughVolumeName
        {
            get { return roughVolumeName; }
            set
            {
                roughVolumeName = value;
                NotifyPropertyChanged("RoughVolumeName");
            }
        }
        public double? TareVolume
        {
            get { return tareVolume; }
            set
            {
                tareVolume = value;

                // Same rule as RoughVolume: null shows the hand-entry placeholder, and a number is
                // shown through ToStr.
                if (value == null || value == null)
                {
                    this.TareVolumeName = "手动输入净重";
                }
                else
                {
                    this.TareVolumeName = value.ToStr();
                }

                NotifyPropertyChanged("TareVolume");
            }
        }
        public string TareVolumeName
        {
            get { return tareVolumeName; }
            set
            {
                tareVolumeName = value;
                NotifyPropertyChanged("TareVolumeName");
            }
        }
        /// <summary>
        /// 净重
        /// </summary>
        public double NetVolume
        {
            // NetVolume is independent of rough and tare here; it is not derived from their
            // difference, so all three are assigned separately.
            get { return netVolume; }
            set
            {
                netVolume = value;
                NotifyPropertyChanged("NetVolume");
            }
        }
        /// <summary>
        /// 斤重
        /// </summary>
        public double JinWeight
        {
            // JinWeight, TotalVolume and TotalTonnage are stored as given; this class does not
            // convert between kilograms, jin and tons.
            get { return jinWeight; }
            set
            {
                jinWeight = value;
                NotifyPropertyChanged("JinWeight");
            }
        }
        /// <summary>
        /// 总重
        /// </summary>
        public double TotalVolume
        {
            get { return totalVolume; }
            set
            {
                totalVolume = value;
                NotifyPropertyChanged("TotalVolume");
            }
        }
        /// <summary>
        /// 总吨数
        /// </summary>
        public double TotalTonnage
        {
            get { return totalTonnage; }
            set
            {
                totalTonnage = value;
                NotifyPropertyChanged("TotalTonnage");
            }
        }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalPrice
        {
            // TotalPrice is not recomputed from UnitPrice and TotalVolume; it holds whatever the
            // caller assigns.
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
            // ProductId, OrderTime, the clearing modes, PoundBottomStatus, the worker, company and
            // contact fields, and TotalTonnage are not cleared, so they keep the previous order's
            // values.
            BuyerName = string.Empty;
            BuyerPhone = string.Empty;
            BuyerId = string.Empty;
            AccountId = null;
            ShipperId = null;
            Remark = null;
            OrderId = null;

            // Display names are nulled along with the Ids they describe, and the numeric figures
            // drop to 0 because their properties are non-nullable, apart from rough and tare.
            AccountName = null;
            ProductName = null;
            ShipperName = null;
            PoundBottom = 0;
            UnitPrice = 0;
            // Rough and tare are set to 0 rather than null, so their names show 0 through ToStr
            // instead of the hand-entry placeholder.
            RoughVolume = 0;
            TareVolume = 0;
            NetVolume = 0;
            TotalVolume = 0;
            TotalPrice = 0;
            JinWeight = 0;
        }

        #endregion
    }
}
