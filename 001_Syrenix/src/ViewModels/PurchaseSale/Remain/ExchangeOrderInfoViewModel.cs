/*
 * Holds one exchange order's fields for data binding. Each property setter stores its value and
 * then raises a change notification, through PropertyChangedBase, under the property's own name,
 * so bound views refresh. Two setters also derive display text: OrderType fills OrderTypeName with
 * a fixed label, and TotalVolume fills TotalVolumeName with a signed string. In both cases the
 * derived property's notification fires before the source property's own. No setter compares the
 * old value with the new one, so assigning an unchanged value still raises a notification.
 */
using System;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// Setters notify using hard-coded name strings. If a property is renamed, its string must
    /// change with it, or bindings to the new name stop receiving updates.
    /// </summary>
    public class ExchangeOrderInfoViewModel : PropertyChangedBase
    {
        private string id;
        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                NotifyPropertyChanged("Id");
            }
        }

        private string sn;
        public string Sn
        {
            get { return sn; }
            set
            {
                sn = value;
                NotifyPropertyChanged("Sn");
            }
        }

        private string productId;
        public string ProductId
        {
            get { return productId; }
            set
            {
                productId = value;
                NotifyPropertyChanged("ProductId");
            }
        }

        private string productName;
        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
                NotifyPropertyChanged("ProductName");
            }
        }

        private string shipperId;
        public string ShipperId
        {
            get { return shipperId; }
            set
            {
                shipperId = value;
                NotifyPropertyChanged("ShipperId");
            }
        }

        private string shipperName;
        public string ShipperName
        {
            get { return shipperName; }
            set
            {
                shipperName = value;
                NotifyPropertyChanged("ShipperName");
            }
        }

        private string accountId;
        public string AccountId
        {
            get { return accountId; }
            set
            {
                accountId = value;
                NotifyPropertyChanged("AccountId");
            }
        }

        private string accountName;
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
        /// OrderTime is held as a plain string, so this class does no date parsing or formatting.
        /// </summary>
        private string orderTime;
        public string OrderTime
        {
            get { return orderTime; }
            set
            {
                orderTime = value;
                NotifyPropertyChanged("OrderTime");
            }
        }

        private int orderType;
        public int OrderType
        {
            get { return orderType; }
            // The setter stores the code first, then derives the label, then notifies. Because
            // OrderTypeName is written through its own setter, its notification is raised before
            // the one for OrderType.
            set
            {
                orderType = value;

                // The value 1 maps to the purchase label and 2 to the sale label. Every other
                // value, including 0 and negatives, gets the fallback label; for example, setting
                // 5 yields the unknown label.
                if (orderType == 1)
                {
                    OrderTypeName = "收购";
                }
                else if (orderType == 2)
                {
                    OrderTypeName = "出售";
                }
                else
                {
                    OrderTypeName = "未知";
                }
                NotifyPropertyChanged("OrderType");
            }
        }

        private string orderTypeName;
        /// <summary>
        /// OrderTypeName is derived from OrderType but is also publicly settable. A direct
        /// assignment lasts only until OrderType is next set, which overwrites it.
        /// </summary>
        public string OrderTypeName
        {
            get { return orderTypeName; }
            set
            {
                orderTypeName = value;
                NotifyPropertyChanged("OrderTypeName");
            }
        }

        private string clearingMode;
        public string ClearingMode
        {
            get { return clearingMode; }
            set
            {
                clearingMode = value;
                NotifyPropertyChanged("ClearingMode");
            }
        }

        private string workerName;
        public string WorkerName
        {
            get { return workerName; }
            set
            {
                workerName = value;
                NotifyPropertyChanged("WorkerName");
            }
        }

        private string workerId;
        public string WorkerId
        {
            get { return workerId; }
            set
            {
                workerId = value;
                NotifyPropertyChanged("WorkerId");
            }
        }

        private string remark;
        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                NotifyPropertyChanged("Remark");
            }
        }

        private int source;
        public int Source
        {
            get { return source; }
            set
            {
                source = value;
                NotifyPropertyChanged("Source");
            }
        }

        private double totalVolume;
        public double TotalVolume
        {
            get { return totalVolume; }
            set
            {
                // The raw value is stored before the label is built, because the label is read
                // back through the TotalVolume getter.
                totalVolume = value;

                // Non-negative values get a leading plus sign, and negative ones keep their own
                // minus sign. For example, 12.5 gives "+12.5", 0 gives "+0" and -3 gives "-3". NaN
                // fails the >= test and is shown without a sign. Convert.ToString uses the current
                // culture, so the decimal separator follows it.
                if (value >= 0)
                {
                    TotalVolumeName = "+" + Convert.ToString(TotalVolume);
                }
                else
                {
                    TotalVolumeName = Convert.ToString(TotalVolume);
                }

                NotifyPropertyChanged("TotalVolume");
            }
        }

        private string totalVolumeName;
        /// <summary>
        /// Like OrderTypeName, this can be written directly, but the next TotalVolume assignment
        /// overwrites it. It is never parsed back into TotalVolume.
        /// </summary>
        public string TotalVolumeName
        {
            get { return totalVolumeName; }
            set
            {
                totalVolumeName = value;
                NotifyPropertyChanged("TotalVolumeName");
            }
        }

        private double remainVolume;
        /// <summary>
        /// RemainVolume and RemainTonnage are plain stored values. Nothing here links them to
        /// TotalVolume or to each other.
        /// </summary>
        public double RemainVolume
        {
            get { return remainVolume; }
            set
            {
                remainVolume = value;
                NotifyPropertyChanged("RemainVolume");
            }
        }

        private double remainTonnage;
        public double RemainTonnage
        {
            get { return remainTonnage; }
            set
            {
                remainTonnage = value;
                NotifyPropertyChanged("RemainTonnage");
            }
        }
    }
}
