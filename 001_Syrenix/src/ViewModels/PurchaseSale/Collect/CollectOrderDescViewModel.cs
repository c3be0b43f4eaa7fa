/*
 * Flat, display-oriented record of one purchase order: who sold it, which goods, weight, price,
 * supplier, account and time. Every property stores into its backing field and then notifies
 * listeners by name, with no validation and no derived values. Unlike the editable detail model,
 * the time is kept as preformatted text and the tare percentage as a double. Price, weight and
 * total are nullable, so a missing amount shows up as null rather than zero.
 */
namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 采购订单描述视图模型类
    /// </summary>
    public class CollectOrderDescViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 采购单ID
        /// </summary>
        public string Id
        {
            get => id;
            set
            {
                id = value;
                NotifyPropertyChanged(nameof(Id));
            }
        }

        /// <summary>
        /// 采购单来源
        /// </summary>
        public int Source
        {
            // An int with no mapping in this class; any value the caller assigns is stored and
            // reported unchanged.
            get => source;
            set
            {
                source = value;
                NotifyPropertyChanged(nameof(Source));
            }
        }

        /// <summary>
        /// 采购单编号
        /// </summary>
        public string Sn
        {
            get => sn;
            set
            {
                sn = value;
                NotifyPropertyChanged(nameof(Sn));
            }
        }

        /// <summary>
        /// 农户ID
        /// </summary>
        public string FarmerId
        {
            get => farmerId;
            set
            {
                farmerId = value;
                NotifyPropertyChanged(nameof(FarmerId));
            }
        }

        /// <summary>
        /// 农户名称
        /// </summary>
        public string FarmerName
        {
            get => farmerName;
            set
            {
                farmerName = value;
                NotifyPropertyChanged(nameof(FarmerName));
            }
        }

        /// <summary>
        /// 农户手机号码
        /// </summary>
        public string FarmerPhone
        {
            get => farmerPhone;
            set
            {
                farmerPhone = value;
                NotifyPropertyChanged(nameof(FarmerPhone));
            }
        }

        /// <summary>
        /// 货品ID
        /// </summary>
        public string ProductId
        {
            get => productId;
            set
            {
                productId = value;
                NotifyPropertyChanged(nameof(ProductId));
            }
        }

        /// <summary>
        /// 货品名称
        /// </summary>
        public string ProductName
        {
            get => productName;
            set
            {
                productName = value;
                NotifyPropertyChanged(nameof(ProductName));
            }
        }

        /// <summary>
        /// 去皮数值（单位：百分之n）
        /// </summary>
        public double PoundBottom
        {
            // Stored as a plain double, so an absent tare value reads as 0 rather than null,
            // unlike UnitPrice, TotalVolume and TotalPrice.
            get => poundBottom;
            set
            {
                poundBottom = value;
                NotifyPropertyChanged(nameof(PoundBottom));
            }
        }

        /// <summary>
        /// 单价（单位：元/公斤）
        /// </summary>
        public decimal? UnitPrice
        {
            // decimal avoids the binary rounding of double for money amounts; null is allowed and
            // stays null until a value is assigned.
            get => unitPrice;
            set
            {
                unitPrice = value;
                NotifyPropertyChanged(nameof(UnitPrice));
            }
        }

        /// <summary>
        /// 总重（单位：公斤）
        /// </summary>
        public double? TotalVolume
        {
            // Weight uses double? while the price fields use decimal?, so combining them needs an
            // explicit conversion such as the Convert.ToDecimal step in the detail model's total
            // calculation.
            get => totalVolume;
            set
            {
                totalVolume = value;
                NotifyPropertyChanged(nameof(TotalVolume));
            }
        }

        /// <summary>
        /// 总价（单位：元）
        /// </summary>
        public decimal? TotalPrice
        {
            // TotalPrice is not recomputed from UnitPrice and TotalVolume here; it holds whatever
            // the caller assigns, so the three values are independent of each other.
            get => totalPrice;
            set
            {
                totalPrice = value;
                NotifyPropertyChanged(nameof(TotalPrice));
            }
        }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public string ShipperId
        {
            get => shipperId;
            set
            {
                shipperId = value;
                NotifyPropertyChanged(nameof(ShipperId));
            }
        }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string ShipperName
        {
            get => shipperName;
            set
            {
                shipperName = value;
                NotifyPropertyChanged(nameof(ShipperName));
            }
        }

        /// <summary>
        /// 财务账户ID
        /// </summary>
        public string AccountId
        {
            get => accountId;
            set
            {
                accountId = value;
                NotifyPropertyChanged(nameof(AccountId));
            }
        }

        /// <summary>
        /// 财务账户名称
        /// </summary>
        public string AccountName
        {
            get => accountName;
            set
            {
                accountName = value;
                NotifyPropertyChanged(nameof(AccountName));
            }
        }

        /// <summary>
        /// 交易时间
        /// </summary>
        public string OrderTime
        {
            // Kept as text, so any formatting of the time happens before assignment and nothing
            // here parses it.
            get => orderTime;
            set
            {
                orderTime = value;
                NotifyPropertyChanged(nameof(OrderTime));
            }
        }

        /// <summary>
        /// Backing fields start at their defaults: null for the strings and nullable numbers, 0 for
        /// source and poundBottom.
        /// </summary>
        private string id;
        private int source;
        private string sn;
        private string farmerId;
        private string farmerName;
        private string farmerPhone;
        private string productId;
        private string productName;
        private double poundBottom;
        private decimal? unitPrice;
        private double? totalVolume;
        private decimal? totalPrice;
        private string shipperId;
        private string shipperName;
        private string accountId;
        private string accountName;
        private string orderTime;
    }
}
