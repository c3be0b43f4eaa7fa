/*
 * Holds the state of a stock-by-product screen with two separately paged lists, ShipperProducts
 * and ProductRemainInfos, along with a shipper lookup list, a search keyword and two sets of
 * totals. One set covers the product side (shippers per product, product stock volume and
 * tonnage). The other, in the summary region, covers collected, sold and remaining figures. Each
 * setter stores its value then calls NotifyPropertyChanged with the property's name, and the empty
 * constructor leaves everything at its field initializer value.
 */
using Syrenix.Biz.Utils;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 库存表/产品 绑定器
    /// </summary>
    public class RemainProductViewModel : PropertyChangedBase
    {
        
        #region 属性

        /// <summary>
        /// 客户列表
        /// </summary>
        public ObservableCollection<ShipperViewModel> Shippers
        {
            get { return this.shippers; }
            // Replacing any of the three collections swaps the object, so code keeping a reference
            // to the old one will not see what is added to the new one.
            set { this.shippers = value; this.NotifyPropertyChanged("Shippers"); }
        }

        /// <summary>
        /// 客户产品列表
        /// </summary>
        public ObservableCollection<ShipperProductViewModel> ShipperProducts
        {
            get { return this.shipperProducts; }
            set { this.shipperProducts = value; this.NotifyPropertyChanged("ShipperProducts"); }
        }

        /// <summary>
        /// 产品库存列表
        /// </summary>
        public ObservableCollection<ProductRemainInfoViewModel> ProductRemainInfos
        {
            get { return this.productRemainInfos; }
            set { this.productRemainInfos = value; this.NotifyPropertyChanged("ProductRemainInfos"); }
        }



        /// <summary>
        /// 页码
        /// </summary>
        public int ProductPageIndex
        {
            get { return this.productPageIndex; }
            // Product paging and shipper paging are kept apart. Each has its own index starting at
            // 1 and its own size of 30, so moving one pager never changes the other.
            set { this.productPageIndex = value; this.NotifyPropertyChanged("ProductPageIndex"); }
        }

        /// <summary>
        /// 每页记录数，默认30
        /// </summary>
        public int ProductPageSize
        {
            get { return this.productPageSize; }
            // Thirty is the field initializer's value, and the setter stores any int with no range
            // check, 0 included.
            set { this.productPageSize = value; this.NotifyPropertyChanged("ProductPageSize"); }
        }


        /// <summary>
        /// 页码
        /// </summary>
        public int ShipperPageIndex
        {
            get { return this.shipperPageIndex; }
            set { this.shipperPageIndex = value; this.NotifyPropertyChanged("ShipperPageIndex"); }
        }

        /// <summary>
        /// 每页记录数，默认30
        /// </summary>
        public int ShipperPageSize
        {
            get { return this.shipperPageSize; }
            set { this.shipperPageSize = value; this.NotifyPropertyChanged("ShipperPageSize"); }
        }

        /// <summary>
        /// 字符串
        /// </summary>
        protected string keyword;

        /// <summary>
        /// 字符串
        /// </summary>
        public string Keyword
        {
            get { return this.keyword; }
            // Stored as given, with null and the empty string kept as distinct values. No trimming
            // or searching happens in this class.
            set { this.keyword = value; NotifyPropertyChanged("Keyword"); }
        }
        #endregion

        /// <summary>
        /// 合计产品的客户数
        /// </summary>
        protected long totalProductShipperNumber;

        /// <summary>
        /// 合计产品的客户数
        /// </summary>
        public long TotalProductShipperNumber
        {
            get { return this.totalProductShipperNumber; }
            // Two counts are kept: shippers for the product side here, and products for the
            // shipper side below. Neither is computed from ProductRemainInfos or ShipperProducts,
            // so both stay 0 until assigned.
            set { this.totalProductShipperNumber = value; this.NotifyPropertyChanged("TotalProductShipperNumber"); }
        }


        /// <summary>
        /// 合计客户的产品数
        /// </summary>
        protected long totalShipperProductNumber;

        /// <summary>
        /// 合计客户产品数
        /// </summary>
        public long TotalShipperProductNumber
        {
            get { return this.totalShipperProductNumber; }
            set { this.totalShipperProductNumber = value; this.NotifyPropertyChanged("TotalShipperProductNumber"); }
        }

        /// <summary>
        /// 汇总产品库存量
        /// </summary>
        protected double totalProductRemainVolume;

        /// <summary>
        /// 汇总产品库存量
        /// </summary>
        public double TotalProductRemainVolume
        {
            get { return this.totalProductRemainVolume; }
            set { this.totalProductRemainVolume = value; this.NotifyPropertyChanged("TotalProductRemainVolume"); }
        }

        /// <summary>
        /// 汇总产品库存吨数
        /// </summary>
        protected double totalProductRemainTunnage;

        /// <summary>
        /// 总吨数
        /// </summary>
        public double TotalProductRemainTunnage
        {
            get { return this.totalProductRemainTunnage; }
            // This value is separate from TotalRemainTunnage in the summary region, and setting
            // one does not update the other. A view bound to both can therefore show different
            // numbers.
            set { this.totalProductRemainTunnage = value; this.NotifyPropertyChanged("TotalProductRemainTunnage"); }
        }


        #region 汇总

        /// <summary>
        /// The summary region has the same totals as RemainDetailViewModel plus TotalFeatureNumber.
        /// All values start at 0 and are filled by callers.
        /// </summary>
        protected double totalCollectVolume;

        /// <summary>
        /// 总提量
        /// </summary>
        public double TotalCollectVolume
        {
            get { return this.totalCollectVolume; }
            set { this.totalCollectVolume = value; this.NotifyPropertyChanged("TotalCollectVolume"); }
        }

        protected long totalShipperNumber;

        /// <summary>
        /// 客户数
        /// </summary>
        public long TotalShipperNumber
        {
            get { return this.totalShipperNumber; }
            set { this.totalShipperNumber = value; this.NotifyPropertyChanged("TotalShipperNumber"); }
        }

        protected decimal totalCollectPrice;

        /// <summary>
        /// 总提总价
        /// </summary>
        public decimal TotalCollectPrice
        {
            get { return this.totalCollectPrice; }
            set { this.totalCollectPrice = value; this.NotifyPropertyChanged("TotalCollectPrice"); }
        }

        protected long totalProductNumber;

        /// <summary>
        /// 总产品数
        /// </summary>
        public long TotalProductNumber
        {
            get { return this.totalProductNumber; }
            set { this.totalProductNumber = value; this.NotifyPropertyChanged("TotalProductNumber"); }
        }

        protected double totalSaleVolume;

        /// <summary>
        /// 总卖量
        /// </summary>
        public double TotalSaleVolume
        {
            get { return this.totalSaleVolume; }
            set { this.totalSaleVolume = value; this.NotifyPropertyChanged("TotalSaleVolume"); }
        }

        protected decimal totalSalePrice;

        /// <summary>
        /// 总卖总价
        /// </summary>
        public decimal TotalSalePrice
        {
            get { return this.totalSalePrice; }
            set { this.totalSalePrice = value; this.NotifyPropertyChanged("TotalSalePrice"); }
        }

        /// <summary>
        /// Declared decimal while the other counts are long, so an integer count assigned to it
        /// converts implicitly.
        /// </summary>
        protected decimal totalFeatureNumber;

        /// <summary>
        /// 总特征数
        /// </summary>
        public decimal TotalFeatureNumber
        {
            get { return this.totalFeatureNumber; }
            set { this.totalFeatureNumber = value; this.NotifyPropertyChanged("TotalFeatureNumber"); }
        }

        protected long totalOrderNumber;

        /// <summary>
        /// 总账数
        /// </summary>
        public long TotalOrderNumber
        {
            get { return this.totalOrderNumber; }
            set { this.totalOrderNumber = value; this.NotifyPropertyChanged("TotalOrderNumber"); }
        }

        protected double totalRemainVolume;

        /// <summary>
        /// 总库存量
        /// </summary>
        public double TotalRemainVolume
        {
            get { return this.totalRemainVolume; }
            set { this.totalRemainVolume = value; this.NotifyPropertyChanged("TotalRemainVolume"); }
        }

        protected double totalRemainTunnage;

        /// <summary>
        /// 总吨数
        /// </summary>
        public double TotalRemainTunnage
        {
            get { return this.totalRemainTunnage; }
            set { this.totalRemainTunnage = value; this.NotifyPropertyChanged("TotalRemainTunnage"); }
        }


        #endregion


        /// <summary>
        /// The backing collections are created here, so each list starts empty and non-null.
        /// </summary>
        protected ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();
        protected ObservableCollection<ShipperProductViewModel> shipperProducts = new ObservableCollection<ShipperProductViewModel>();
        protected ObservableCollection<ProductRemainInfoViewModel> productRemainInfos = new ObservableCollection<ProductRemainInfoViewModel>();

        /// <summary>
        /// These four values are the only defaults the two pagers get, since the constructor sets
        /// nothing.
        /// </summary>
        protected int productPageIndex = 1;
        protected int productPageSize = 30;

        protected int shipperPageIndex = 1;
        protected int shipperPageSize = 30;


        /// <summary>
        /// The body is empty, and the field initializers run before it. No property notification is
        /// raised while the object is built.
        /// </summary>
        public RemainProductViewModel()
        {

        }

    }
}
