
/*
 * Holds one order tracking record for display, shaped like the exchange record but without its
 * expand flag, the DataTemplateId and OrderType name mappings, JinWeight and the second worker
 * name. Each setter stores the value and raises change notification under the property's name with
 * no equality check, so reassigning an equal value still notifies. Order and entry times are kept
 * as strings, and total volume and tonnage are nullable. Many values have an int companion with a
 * Changed suffix that is stored and notified on its own and never computed from its value.
 */
namespace Syrenix.ViewModels.MyApp.Order
{
    /// <summary>
    /// 入库订单ViewModel
    /// 2016年8月12日
    /// </summary>
    public class OrderTrackerViewModel : PropertyChangedBase
    {
        #region 前端设计属性
        /// <summary>
        /// 是否为第一条数据 是的话显示竖线
        /// </summary>
        private bool firstIndex;
        /// <summary>
        /// Layout flag stored as given; it and LastIndex are not computed here, so both start false
        /// and a single row may have both set.
        /// </summary>
        public bool FirstIndex
        {
            get { return firstIndex; }
            // Stores before notifying, the order every setter in this class uses, so handlers see
            // the new value.
            set
            {
                firstIndex = value;
                NotifyPropertyChanged("FirstIndex");
            }
        }
        /// <summary>
        /// 是否为最后一条数据 是的话不显示竖线
        /// </summary>
        private bool lastIndex;
        public bool LastIndex
        {
            get { return lastIndex; }
            set
            {
                lastIndex = value;
                NotifyPropertyChanged("LastIndex");
            }
        }
        #endregion

        #region 订单属性
        /// <summary>
        /// ID
        /// </summary>
        private string _id;
        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            // Stored without a check; it is not linked to OrderId or Sn.
            get { return _id; }
            set
            {
                _id = value;
                NotifyPropertyChanged("Id");
            }
        }
        /// <summary>
        /// 最新动作
        /// </summary>
        private int? _actionMode;
        /// <summary>
        /// 最新动作
        /// </summary>
        public int? ActionMode
        {
            // Nullable, so no recorded action (null) differs from any numbered one; no range is
            // enforced.
            get { return _actionMode; }
            set
            {
                _actionMode = value;
                NotifyPropertyChanged("ActionMode");
            }
        }
        /// <summary>
        /// 单据编号
        /// </summary>
        private string _sn;
        /// <summary>
        /// 单据编号
        /// </summary>
        public string Sn
        {
            // Document number as text, not checked against Id or OrderId.
            get { return _sn; }
            set
            {
                _sn = value;
                NotifyPropertyChanged("Sn");
            }
        }
        /// <summary>
        /// 来源订单ID
        /// </summary>
        private string _orderId;
        /// <summary>
        /// 来源订单ID
        /// </summary>
        public string OrderId
        {
            // Identifier of the order this record refers to, held as text with no validation.
            get { return _orderId; }
            set
            {
                _orderId = value;
                NotifyPropertyChanged("OrderId");
            }
        }
        /// <summary>
        /// 交易人ID
        /// </summary>
        private string _traderId;
        /// <summary>
        /// 交易人ID
        /// </summary>
        public string TraderId
        {
            // Not looked up against TraderName; changing one leaves the other as it was.
            get { return _traderId; }
            set
            {
                _traderId = value;
                NotifyPropertyChanged("TraderId");
            }
        }
        /// <summary>
        /// 交易人姓名
        /// </summary>
        private string _traderName;
        /// <summary>
        /// 交易人姓名
        /// </summary>
        public string TraderName
        {
            get { return _traderName; }
            set
            {
                _traderName = value;
                NotifyPropertyChanged("TraderName");
            }
        }
        /// <summary>
        /// An int beside TraderName with its own notification; it starts at 0 and assigning
        /// TraderName does not change it. Each other Changed property here pairs with its value in
        /// the same loose way.
        /// </summary>
        private int _traderNameChanged;
        public int TraderNameChanged
        {
            get { return _traderNameChanged; }
            set
            {
                _traderNameChanged = value;
                NotifyPropertyChanged("TraderNameChanged");
            }
        }
        /// <summary>
        /// 交易人电话
        /// </summary>
        private string _traderPhone;
        /// <summary>
        /// 交易人电话
        /// </summary>
        public string TraderPhone
        {
            get { return _traderPhone; }
            set
            {
                _traderPhone = value;
                NotifyPropertyChanged("TraderPhone");
            }
        }
        /// <summary>
        /// Companion of TraderPhone, independent of it.
        /// </summary>
        private int _traderPhoneChanged;
        public int TraderPhoneChanged
        {
            get { return _traderPhoneChanged; }
            set
            {
                _traderPhoneChanged = value;
                NotifyPropertyChanged("TraderPhoneChanged");
            }
        }
        /// <summary>
        /// 送货人ID
        /// </summary>
        private string _shipperId;
        /// <summary>
        /// 送货人ID
        /// </summary>
        public string ShipperId
        {
            // Shipper identity, held apart from the trader fields with no check that they differ.
            get { return _shipperId; }
            set
            {
                _shipperId = value;
                NotifyPropertyChanged("ShipperId");
            }
        }
        /// <summary>
        /// 送货人姓名
        /// </summary>
        private string _shipperName;
        /// <summary>
        /// 送货人姓名
        /// </summary>
        public string ShipperName
        {
            get { return _shipperName; }
            set
            {
                _shipperName = value;
                NotifyPropertyChanged("ShipperName");
            }
        }
        /// <summary>
        /// Companion of ShipperName; ShipperId has none.
        /// </summary>
        private int _shipperNameChanged;
        public int ShipperNameChanged
        {
            get { return _shipperNameChanged; }
            set
            {
                _shipperNameChanged = value;
                NotifyPropertyChanged("ShipperNameChanged");
            }
        }
        /// <summary>
        /// 销售商品ID
        /// </summary>
        private string _productId;
        /// <summary>
        /// 销售商品ID
        /// </summary>
        public string ProductId
        {
            // Product identifier, not linked to ProductName.
            get { return _productId; }
            set
            {
                _productId = value;
                NotifyPropertyChanged("ProductId");
            }
        }
        /// <summary>
        /// 销售商品名称
        /// </summary>
        private string _productName;
        /// <summary>
        /// 销售商品名称
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set
            {
                _productName = value;
                NotifyPropertyChanged("ProductName");
            }
        }
        /// <summary>
        /// Companion of ProductName, updated only by direct assignment.
        /// </summary>
        private int _productNameChanged;
        public int ProductNameChanged
        {
            get { return _productNameChanged; }
            set
            {
                _productNameChanged = value;
                NotifyPropertyChanged("ProductNameChanged");
            }
        }
        /// <summary>
        /// 下单时间
        /// </summary>
        private string _orderTime;
        /// <summary>
        /// 下单时间
        /// </summary>
        public string OrderTime
        {
            // Stored as text, so its format is whatever the caller supplies; unlike the DateTime
            // OrderTime of ExchangeOrderTrackerViewModel, it starts null and is never parsed as a
            // date here.
            get { return _orderTime; }
            set
            {
                _orderTime = value;
                NotifyPropertyChanged("OrderTime");
            }
        }
        /// <summary>
        /// Companion of OrderTime, unaffected when the text changes.
        /// </summary>
        private int _orderTimeChanged;
        public int OrderTimeChanged
        {
            get { return _orderTimeChanged; }
            set
            {
                _orderTimeChanged = value;
                NotifyPropertyChanged("OrderTimeChanged");
            }
        }
        /// <summary>
        /// 经办人ID
        /// </summary>
        private string _workerId;
        /// <summary>
        /// 经办人ID
        /// </summary>
        public string WorkerId
        {
            // Worker identity, with no link to WorkerName.
            get { return _workerId; }
            set
            {
                _workerId = value;
                NotifyPropertyChanged("WorkerId");
            }
        }
        /// <summary>
        /// 经办人姓名
        /// </summary>
        private string _workerName;
        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string WorkerName
        {
            // Has no Changed companion, so only its own notification fires.
            get { return _workerName; }
            set
            {
                _workerName = value;
                NotifyPropertyChanged("WorkerName");
            }
        }
        /// <summary>
        /// 描述
        /// </summary>
        private string _description;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            // Has no Changed companion in this class, unlike the exchange record's Description.
            get { return _description; }
            set
            {
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }
        /// <summary>
        /// 交易账号ID
        /// </summary>
        private string _accountId;
        /// <summary>
        /// 交易账号ID
        /// </summary>
        public string AccountId
        {
            // Account identifier; AccountName is not derived from it.
            get { return _accountId; }
            set
            {
                _accountId = value;
                NotifyPropertyChanged("AccountId");
            }
        }
        /// <summary>
        /// 交易账号名称
        /// </summary>
        private string _accountName;
        /// <summary>
        /// 交易账号名称
        /// </summary>
        public string AccountName
        {
            get { return _accountName; }
            set
            {
                _accountName = value;
                NotifyPropertyChanged("AccountName");
            }
        }
        /// <summary>
        /// Companion of AccountName, starting at 0.
        /// </summary>
        private int _accountNameChanged;
        public int AccountNameChanged
        {
            get { return _accountNameChanged; }
            set
            {
                _accountNameChanged = value;
                NotifyPropertyChanged("AccountNameChanged");
            }
        }
        /// <summary>
        /// 总体积
        /// </summary>
        private double? _totalVolume;
        /// <summary>
        /// 总体积
        /// </summary>
        public double? TotalVolume
        {
            // Nullable here, while the exchange record uses a plain double; null means no total
            // was given, and reading .Value while it is null throws InvalidOperationException.
            get { return _totalVolume; }
            set
            {
                _totalVolume = value;
                NotifyPropertyChanged("TotalVolume");
            }
        }
        /// <summary>
        /// Companion of TotalVolume, kept whether the volume is null or not.
        /// </summary>
        private int _totalVolumeChanged;
        public int TotalVolumeChanged
        {
            get { return _totalVolumeChanged; }
            set
            {
                _totalVolumeChanged = value;
                NotifyPropertyChanged("TotalVolumeChanged");
            }
        }
        /// <summary>
        /// 总吨数
        /// </summary>
        private double? _totalTonnage;
        /// <summary>
        /// 总吨数
        /// </summary>
        public double? TotalTonnage
        {
            // Nullable like TotalVolume but with no Changed companion.
            get { return _totalTonnage; }
            set
            {
                _totalTonnage = value;
                NotifyPropertyChanged("TotalTonnage");
            }
        }
        /// <summary>
        /// 总价
        /// </summary>
        private decimal _totalPrice;
        /// <summary>
        /// 总价
        /// </summary>
        public decimal TotalPrice
        {
            // Decimal keeps money exact in base 10; it is not computed from UnitPrice and any
            // volume, so callers assign it themselves.
            get { return _totalPrice; }
            set
            {
                _totalPrice = value;
                NotifyPropertyChanged("TotalPrice");
            }
        }
        /// <summary>
        /// Companion of TotalPrice, set only by direct assignment.
        /// </summary>
        private int _totalPriceChanged;
        public int TotalPriceChanged
        {
            get { return _totalPriceChanged; }
            set
            {
                _totalPriceChanged = value;
                NotifyPropertyChanged("TotalPriceChanged");
            }
        }
        /// <summary>
        /// 统一单价
        /// </summary>
        private decimal _unitPrice;
        /// <summary>
        /// 统一单价
        /// </summary>
        public decimal UnitPrice
        {
            // Stored as given, without a sign or range check.
            get { return _unitPrice; }
            set
            {
                _unitPrice = value;
                NotifyPropertyChanged("UnitPrice");
            }
        }
        /// <summary>
        /// Companion of UnitPrice, independent of TotalPriceChanged.
        /// </summary>
        private int _unitPriceChanged;
        public int UnitPriceChanged
        {
            get { return _unitPriceChanged; }
            set
            {
                _unitPriceChanged = value;
                NotifyPropertyChanged("UnitPriceChanged");
            }
        }
        /// <summary>
        /// 磅底
        /// </summary>
        private double _poundBottom;
        /// <summary>
        /// 磅底
        /// </summary>
        public double PoundBottom
        {
            // Non-nullable double, so an unset value reads 0; negatives are accepted.
            get { return _poundBottom; }
            set
            {
                _poundBottom = value;
                NotifyPropertyChanged("PoundBottom");
            }
        }
        /// <summary>
        /// Companion of PoundBottom.
        /// </summary>
        private int _poundBottomChanged;
        public int PoundBottomChanged
        {
            get { return _poundBottomChanged; }
            set
            {
                _poundBottomChanged = value;
                NotifyPropertyChanged("PoundBottomChanged");
            }
        }
        /// <summary>
        /// 毛体积
        /// </summary>
        private double? _roughVolume;
        /// <summary>
        /// 毛体积
        /// </summary>
        public double? RoughVolume
        {
            // Nullable so that null (not entered) and 0 stay distinct; assigning it does not touch
            // NetVolume.
            get { return _roughVolume; }
            set
            {
                _roughVolume = value;
                NotifyPropertyChanged("RoughVolume");
            }
        }
        /// <summary>
        /// Companion of RoughVolume.
        /// </summary>
        private int _roughVolumeChanged;
        public int RoughVolumeChanged
        {
            get { return _roughVolumeChanged; }
            set
            {
                _roughVolumeChanged = value;
                NotifyPropertyChanged("RoughVolumeChanged");
            }
        }
        /// <summary>
        /// 皮体积
        /// </summary>
        private double? _tareVolume;
        /// <summary>
        /// 皮体积
        /// </summary>
        public double? TareVolume
        {
            // Nullable like RoughVolume and also not used to recompute NetVolume.
            get { return _tareVolume; }
            set
            {
                _tareVolume = value;
                NotifyPropertyChanged("TareVolume");
            }
        }
        /// <summary>
        /// Companion of TareVolume, separate from RoughVolumeChanged.
        /// </summary>
        private int _tareVolumeChanged;
        public int TareVolumeChanged
        {
            get { return _tareVolumeChanged; }
            set
            {
                _tareVolumeChanged = value;
                NotifyPropertyChanged("TareVolumeChanged");
            }
        }
        /// <summary>
        /// 净体积
        /// </summary>
        private double _netVolume;
        /// <summary>
        /// 净体积
        /// </summary>
        public double NetVolume
        {
            // Not derived from the rough and tare volumes: RoughVolume 8 and TareVolume 1.5 leave
            // NetVolume at its last assigned value until a caller sets 6.5.
            get { return _netVolume; }
            set
            {
                _netVolume = value;
                NotifyPropertyChanged("NetVolume");
            }
        }
        /// <summary>
        /// Companion of NetVolume, 0 until assigned.
        /// </summary>
        private int _netVolumeChanged;
        public int NetVolumeChanged
        {
            get { return _netVolumeChanged; }
            set
            {
                _netVolumeChanged = value;
                NotifyPropertyChanged("NetVolumeChanged");
            }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        private string _addTime;
        /// <summary>
        /// 录入时间
        /// </summary>
        public string AddTime
        {
            // Entry time as text, separate from OrderTime and starting null.
            get { return _addTime; }
            set
            {
                _addTime = value;
                NotifyPropertyChanged("AddTime");
            }
        }
        #endregion
    }
}
