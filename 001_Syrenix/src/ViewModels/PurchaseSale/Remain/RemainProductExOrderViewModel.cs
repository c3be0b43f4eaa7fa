/*
 * Holds the state of a view listing exchange orders for one shipper and product. It carries the
 * order list, the shipper's and product's IDs and names, paging settings and four summary figures:
 * collected, sold and remaining volume, and an order count. Properties are declared first and
 * their backing fields after, and each setter stores the value then calls NotifyPropertyChanged
 * with the property's name. Nothing here loads or sums data.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 产品库存换货情况 绑定器
    /// </summary>
    public class RemainProductExOrderViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 换货单列表
        /// </summary>
        public ObservableCollection<ProductExchangeOrderViewModel> ProductExchangeOrders
        {
            get { return this.productExchangeOrders; }
            set { this.productExchangeOrders = value; this.NotifyPropertyChanged("ProductExchangeOrders"); }
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        public string ShipperId
        {
            get { return this.shipperId; }
            // The shipper and product IDs are plain strings that start as null. The class does not
            // check them against each other or against the order list.
            set { this.shipperId = value; this.NotifyPropertyChanged("ShipperId"); }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string ShipperName
        {
            get { return this.shipperName; }
            set { this.shipperName = value; this.NotifyPropertyChanged("ShipperName"); }
        }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductId
        {
            get { return this.productId; }
            set { this.productId = value; this.NotifyPropertyChanged("ProductId"); }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return this.productName; }
            set { this.productName = value; this.NotifyPropertyChanged("ProductName"); }
        }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex
        {
            get { return this.pageIndex; }
            // Starts at 1 with 50 records per page, and the setters keep any int given with no
            // range check.
            set { this.pageIndex = value; this.NotifyPropertyChanged("PageIndex"); }
        }

        /// <summary>
        /// 每页记录数，默认50
        /// </summary>
        public int PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; this.NotifyPropertyChanged("PageSize"); }
        }
        #region 汇总

        /// <summary>
        /// 总提货量
        /// </summary>
        public double TotalCollectVolume
        {
            get { return this.totalCollectVolume; }
            set { this.totalCollectVolume = value; this.NotifyPropertyChanged("TotalCollectVolume"); }
        }

        /// <summary>
        /// 总销售量
        /// </summary>
        public double TotalSaleVolume
        {
            get { return this.totalSaleVolume; }
            set { this.totalSaleVolume = value; this.NotifyPropertyChanged("TotalSaleVolume"); }
        }

        /// <summary>
        /// 总库存量
        /// </summary>
        public double TotalRemainVolume
        {
            get { return this.totalRemainVolume; }
            set { this.totalRemainVolume = value; this.NotifyPropertyChanged("TotalRemainVolume"); }
        }

        /// <summary>
        /// 总单数
        /// </summary>
        public decimal TotalOrderCount
        {
            get { return this.totalOrderCount; }
            // Typed decimal though it counts orders, so a long or int assigned to it converts
            // implicitly.
            set { this.totalOrderCount = value; this.NotifyPropertyChanged("TotalOrderCount"); }
        }


        #endregion
        /// <summary>
        /// 客户ID
        /// </summary>
        protected string shipperId;

        /// <summary>
        /// 客户名称
        /// </summary>
        protected string shipperName;

        /// <summary>
        /// 产品ID
        /// </summary>
        protected string productId;

        /// <summary>
        /// 产品名称
        /// </summary>
        protected string productName;
        
        /// <summary>
        /// 换货单列表
        /// </summary>
        protected ObservableCollection<ProductExchangeOrderViewModel> productExchangeOrders = new ObservableCollection<ProductExchangeOrderViewModel>();

        protected int pageIndex = 1;
        protected int pageSize = 50;

        /// <summary>
        /// The volume totals start at 0 and are not derived from one another here. With collected
        /// 120 and sold 80 assigned, TotalRemainVolume stays 0 until a caller sets it, not 40.
        /// </summary>
        protected double totalCollectVolume;
        protected double totalSaleVolume;
        protected double totalRemainVolume;
        protected decimal totalOrderCount;

        /// <summary>
        /// The constructor body is empty, so a new instance holds only the field initializer
        /// values: an empty order list, null IDs and names, page 1 of 50, and all totals at 0.
        /// </summary>
        public RemainProductExOrderViewModel()
        {

        }


    }
}
