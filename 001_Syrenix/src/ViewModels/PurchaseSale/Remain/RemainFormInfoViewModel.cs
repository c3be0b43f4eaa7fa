/*
 * One row of a stock form, labelled by a feature name and ID, carrying three groups of figures:
 * collected (提), sold (卖) and remaining (库存). Each group has a count, a volume, a total price, an
 * average price and a tonnage. Every figure is nullable and starts as null, and each setter stores
 * its value and then calls NotifyPropertyChanged with the property's name. No figure is derived
 * from another inside the class, so callers fill each one.
 */
namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 库存表/分类信息 视图模型
    /// </summary>
    public class RemainFormInfoViewModel : PropertyChangedBase
    {
        protected string featureName;

        /// <summary>
        /// 特征名称
        /// </summary>
        public string FeatureName
        {
            get { return this.featureName; }
            set { this.featureName = value; this.NotifyPropertyChanged("FeatureName"); }
        }

        /// <summary>
        /// Held as a plain string with no format or uniqueness rule, and it is null in a freshly
        /// created row.
        /// </summary>
        protected string featureId;

        /// <summary>
        /// 特征ID
        /// </summary>
        public string FeatureId
        {
            get { return this.featureId; }
            set { this.featureId = value; this.NotifyPropertyChanged("FeatureId"); }
        }

        /// <summary>
        /// Counts are long?, volumes and tonnages are double?, and prices are decimal?. Null is the
        /// starting value, so an unset figure stays distinct from an explicit 0.
        /// </summary>
        protected long? collectAmount;

        /// <summary>
        /// 提数
        /// </summary>
        public long? CollectAmount
        {
            get { return this.collectAmount; }
            set { this.collectAmount = value; this.NotifyPropertyChanged("CollectAmount"); }
        }

        protected double? collectVolume;

        /// <summary>
        /// 提量
        /// </summary>
        public double? CollectVolume
        {
            get { return this.collectVolume; }
            set { this.collectVolume = value; this.NotifyPropertyChanged("CollectVolume"); }
        }


        protected decimal? collectPrice;

        /// <summary>
        /// 提总价
        /// </summary>
        public decimal? CollectPrice
        {
            get { return this.collectPrice; }
            set { this.collectPrice = value; this.NotifyPropertyChanged("CollectPrice"); }
        }

        /// <summary>
        /// Stored as given, because nothing here computes it from CollectPrice and CollectVolume.
        /// Changing either of those leaves this average as it was: setting CollectPrice to 500 with
        /// CollectVolume 10 does not make it 50.
        /// </summary>
        protected decimal? collectAvgPrice;

        /// <summary>
        /// 提均价
        /// </summary>
        public decimal? CollectAvgPrice
        {
            get { return this.collectAvgPrice; }
            set { this.collectAvgPrice = value; this.NotifyPropertyChanged("CollectAvgPrice"); }
        }

        /// <summary>
        /// Kept separately from CollectVolume, and no conversion between volume and tons happens in
        /// this class.
        /// </summary>
        protected double? collectTunnage;

        /// <summary>
        /// 调整成吨数后的提总量
        /// </summary>
        public double? CollectTunnage
        {
            get { return this.collectTunnage; }
            set { this.collectTunnage = value; this.NotifyPropertyChanged("CollectTunnage"); }
        }

        protected long? saleAmount;

        /// <summary>
        /// 卖数
        /// </summary>
        public long? SaleAmount
        {
            get { return this.saleAmount; }
            set { this.saleAmount = value; this.NotifyPropertyChanged("SaleAmount"); }
        }

        protected double? saleVolume;

        /// <summary>
        /// 卖量
        /// </summary>
        public double? SaleVolume
        {
            get { return this.saleVolume; }
            set { this.saleVolume = value; this.NotifyPropertyChanged("SaleVolume"); }
        }

        protected decimal? saleAvgPrice;

        /// <summary>
        /// 卖均价
        /// </summary>
        public decimal? SaleAvgPrice
        {
            get { return this.saleAvgPrice; }
            set { this.saleAvgPrice = value; this.NotifyPropertyChanged("SaleAvgPrice"); }
        }

        protected decimal? salePrice;

        /// <summary>
        /// 卖总价
        /// </summary>
        public decimal? SalePrice
        {
            get { return this.salePrice; }
            set { this.salePrice = value; this.NotifyPropertyChanged("SalePrice"); }
        }

        protected double? saleTunnage;
        /// <summary>
        /// 调整成吨数后的卖总量
        /// </summary>
        public double? SaleTunnage
        {
            get { return this.saleTunnage; }
            set { this.saleTunnage = value; this.NotifyPropertyChanged("SaleTunnage"); }
        }

        /// <summary>
        /// The remaining figures are not tied to the collect and sale figures here. Setting
        /// CollectAmount to 10 and SaleAmount to 4 leaves RemainAmount null or at whatever was last
        /// assigned, not 6.
        /// </summary>
        protected long? remainAmount;

        /// <summary>
        /// 库存数
        /// </summary>
        public long? RemainAmount
        {
            get { return this.remainAmount; }
            set { this.remainAmount = value; this.NotifyPropertyChanged("RemainAmount"); }
        }

        protected double? remainVolume;

        /// <summary>
        /// 库存量
        /// </summary>
        public double? RemainVolume
        {
            get { return this.remainVolume; }
            set { this.remainVolume = value; this.NotifyPropertyChanged("RemainVolume"); }
        }

        protected decimal? remainPrice;

        /// <summary>
        /// 库存总价
        /// </summary>
        public decimal? RemainPrice
        {
            get { return this.remainPrice; }
            set { this.remainPrice = value; this.NotifyPropertyChanged("RemainPrice"); }
        }

        protected decimal? remainAvgPrice;

        /// <summary>
        /// 库存均价
        /// </summary>
        public decimal? RemainAvgPrice
        {
            get { return this.remainAvgPrice; }
            set { this.remainAvgPrice = value; this.NotifyPropertyChanged("RemainAvgPrice"); }
        }

        /// <summary>
        /// This property is spelled RemainTonnage, while its collect and sale counterparts are
        /// CollectTunnage and SaleTunnage. Binding paths and the notify string must use each
        /// spelling exactly as written.
        /// </summary>
        protected double? remainTonnage;

        /// <summary>
        /// 调整成吨数后的库存量
        /// </summary>
        public double? RemainTonnage
        {
            get { return this.remainTonnage; }
            set { this.remainTonnage = value; this.NotifyPropertyChanged("RemainTonnage"); }
        }

    }
}
