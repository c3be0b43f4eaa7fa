
/*
 * Carries one line of an order's detail for display: identity, a sequence number, product, count,
 * per-unit volume, volume and tonnage. Each setter stores the value and raises change notification
 * with no equality check. Several values have an int companion with a Changed suffix that is
 * stored and notified separately and is never set from its value. No figure is computed from
 * another, so callers fill in every field.
 */
namespace Syrenix.ViewModels.MyApp.Order
{
    /// <summary>
    /// 入库订单详情
    /// </summary>
    public class StockOrderTrackerItemViewModel : PropertyChangedBase
    {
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
            get { return _id; }
            set
            {
                _id = value;
                NotifyPropertyChanged("Id");
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        private int? _sequence;
        /// <summary>
        /// 序号
        /// </summary>

        public int? Sequence
        {
            // Nullable, so an item with no sequence (null) stays distinct from position 0; neither
            // uniqueness nor order is checked.
            get { return _sequence; }
            set
            {
                _sequence = value;
                NotifyPropertyChanged("Sequence");
            }
        }
        /// <summary>
        /// 出售商品ID
        /// </summary>
        private string _productId;
        /// <summary>
        /// 出售商品ID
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
        /// 出售商品名称
        /// </summary>
        private string _productName;
        /// <summary>
        /// 出售商品名称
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
        /// An int beside ProductName with its own notification; it starts at 0 and assigning
        /// ProductName leaves it unchanged, as with each Changed companion in this class.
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
        /// 数量
        /// </summary>
        private long? amount;
        /// <summary>
        /// 数量
        /// </summary>
        public long? Amount
        {
            // A nullable long, so a count not yet entered is null rather than 0; negative counts
            // are not rejected.
            get { return amount; }
            set
            {
                amount = value;
                NotifyPropertyChanged("Amount");
            }
        }
        /// <summary>
        /// Companion of Amount, separate from it.
        /// </summary>
        private int amountChanged;
        public int AmountChanged
        {
            get { return amountChanged; }
            set
            {
                amountChanged = value;
                NotifyPropertyChanged("AmountChanged");
            }
        }
        /// <summary>
        /// 单个体积
        /// </summary>
        private double? singleVolume;
        /// <summary>
        /// 单个体积
        /// </summary>
        public double? SingleVolume
        {
            // Volume of one unit, stored without being multiplied into Volume: Amount 4 and
            // SingleVolume 0.5 do not make Volume 2 unless a caller assigns it.
            get { return singleVolume; }
            set
            {
                singleVolume = value;
                NotifyPropertyChanged("SingleVolume");
            }
        }
        /// <summary>
        /// Companion of SingleVolume.
        /// </summary>
        private int singleVolumeChanged;
        public int SingleVolumeChanged
        {
            get { return singleVolumeChanged; }
            set
            {
                singleVolumeChanged = value;
                NotifyPropertyChanged("SingleVolumeChanged");
            }
        }
        /// <summary>
        /// 体积
        /// </summary>
        private double? volume;
        /// <summary>
        /// 体积
        /// </summary>
        public double? Volume
        {
            // Nullable total volume for this line, set only directly.
            get { return volume; }
            set
            {
                volume = value;
                NotifyPropertyChanged("Volume");
            }
        }
        /// <summary>
        /// Companion of Volume, starting at 0.
        /// </summary>
        private int volumeChanged;
        public int VolumeChanged
        {
            get { return volumeChanged; }
            set
            {
                volumeChanged = value;
                NotifyPropertyChanged("VolumeChanged");
            }
        }
        /// <summary>
        /// 吨位
        /// </summary>
        private double? tonnage;
        /// <summary>
        /// 吨位
        /// </summary>
        public double? Tonnage
        {
            // Nullable tonnage for this line, not derived from Volume or Amount.
            get { return tonnage; }
            set
            {
                tonnage = value;
                NotifyPropertyChanged("Tonnage");
            }
        }
        /// <summary>
        /// Companion of Tonnage, changed only by direct assignment.
        /// </summary>
        private int tonnageChanged;
        public int TonnageChanged
        {
            get { return tonnageChanged; }
            set
            {
                tonnageChanged = value;
                NotifyPropertyChanged("TonnageChanged");
            }
        }
        #endregion
    }
}
