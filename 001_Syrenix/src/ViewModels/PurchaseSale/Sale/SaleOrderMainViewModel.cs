/*
 * Holds state for the sale order list screen. It keeps lookup collections for orders, product
 * features, products, accounts, shippers and single volumes, along with search filters and paging,
 * summary totals, and the progress and target path of an Excel export. Each property stores its
 * value and raises a change notification under its own name, and every collection starts empty and
 * non-null. The class does no querying or computing itself, so the totals stay null and the export
 * sizes stay zero until other code sets them.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    public class SaleOrderMainViewModel : PropertyChangedBase
    {
        #region 引用集合
        /// <summary>
        /// Adding to a collection raises CollectionChanged. Assigning a new collection goes through
        /// the setter's notification, which bindings need in order to switch to the new instance.
        /// </summary>
        private ObservableCollection<SaleOrderDescViewModel> saleOrders = new ObservableCollection<SaleOrderDescViewModel>();

        public ObservableCollection<SaleOrderDescViewModel> SaleOrders
        {
            get { return saleOrders; }
            set
            {
                saleOrders = value;
                NotifyPropertyChanged("SaleOrders");
            }
        }

        private ObservableCollection<ProductFeatureViewModel> productFeatures = new ObservableCollection<ProductFeatureViewModel>();

        public ObservableCollection<ProductFeatureViewModel> ProductFeatures
        {
            get { return productFeatures; }
            set
            {
                productFeatures = value;
                NotifyPropertyChanged("ProductFeatures");
            }
        }

        private ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();

        public ObservableCollection<ProductViewModel> Products
        {
            get { return products; }
            set
            {
                products = value;
                NotifyPropertyChanged("Products");
            }
        }

        private ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();

        public ObservableCollection<AccountViewModel> Accounts
        {
            get { return accounts; }
            set
            {
                accounts = value;
                NotifyPropertyChanged("Accounts");
            }
        }

        private ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();

        public ObservableCollection<ShipperViewModel> Shippers
        {
            get { return shippers; }
            set
            {
                shippers = value;
                NotifyPropertyChanged("Shippers");
            }
        }

        private ObservableCollection<DataValueViewModel> singleVolumes = new ObservableCollection<DataValueViewModel>();

        public ObservableCollection<DataValueViewModel> SingleVolumes
        {
            get { return singleVolumes; }
            set
            {
                singleVolumes = value;
                NotifyPropertyChanged("SingleVolumes");
            }
        }
        #endregion

        #region 条件搜索
        /// <summary>
        /// Both date bounds start null and may stay null. Nothing here checks that the start comes
        /// before the end.
        /// </summary>
        private DateTime? startDateTime = null;
        public DateTime? StartDateTime
        {
            get { return startDateTime; }
            set
            {
                startDateTime = value;
                NotifyPropertyChanged("StartDateTime");
            }
        }

        private DateTime? endDateTime = null;
        public DateTime? EndDateTime
        {
            get { return endDateTime; }
            set
            {
                endDateTime = value;
                NotifyPropertyChanged("EndDateTime");
            }
        }

        /// <summary>
        /// The keyword starts as null, not as an empty string.
        /// </summary>
        private string keyword = null;
        public string Keyword
        {
            get { return keyword; }
            set
            {
                keyword = value;
                NotifyPropertyChanged("Keyword");
            }
        }

        /// <summary>
        /// The empty initializer braces add no items, so the product id list starts empty.
        /// </summary>
        private ObservableCollection<string> searchProductIds = new ObservableCollection<string> { };
        public ObservableCollection<string> SearchProductIds
        {
            get { return searchProductIds; }
            set
            {
                searchProductIds = value;
                NotifyPropertyChanged("SearchProductIds");
            }
        }

        /// <summary>
        /// Paging starts at page 1 with 50 rows per page. Neither value is clamped, so zero or
        /// negative values are stored as given.
        /// </summary>
        private int pageIndex = 1;
        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                pageIndex = value;
                NotifyPropertyChanged("PageIndex");
            }
        }

        private int pageSize = 50;
        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = value;
                NotifyPropertyChanged("PageSize");
            }
        }
        #endregion

        #region 总计
        /// <summary>
        /// The totals are nullable and start null, which keeps "not set" distinct from a real zero.
        /// </summary>
        private decimal? totalPrice = null;//总计金额
        public decimal? TotalPrice
        {
            get { return totalPrice; }
            set
            {
                totalPrice = value;
                NotifyPropertyChanged("TotalPrice");
            }
        }

        private double? totalVolume = null;//总计方
        public double? TotalVolume
        {
            get { return totalVolume; }
            set
            {
                totalVolume = value;
                NotifyPropertyChanged("TotalVolume");
            }
        }

        private double? totalTunnage = null;//总计吨
        public double? TotalTunnage
        {
            get { return totalTunnage; }
            set
            {
                totalTunnage = value;
                NotifyPropertyChanged("TotalTunnage");
            }
        }

        private decimal? totalAvgPrice = null;//平均价格
        public decimal? TotalAvgPrice
        {
            get { return totalAvgPrice; }
            set
            {
                totalAvgPrice = value;
                NotifyPropertyChanged("TotalAvgPrice");
            }
        }

        /// <summary>
        /// The order count is a nullable decimal, while HangOrderCount is a plain int that starts
        /// at 0 and can never be null.
        /// </summary>
        private decimal? totalOrderCount = null;//总计订单数
        public decimal? TotalOrderCount
        {
            get { return totalOrderCount; }
            set
            {
                totalOrderCount = value;
                NotifyPropertyChanged("TotalOrderCount");
            }
        }

        private int hangOrderCount = 0;//挂单
        public int HangOrderCount
        {
            get { return hangOrderCount; }
            set
            {
                hangOrderCount = value;
                NotifyPropertyChanged("HangOrderCount");
            }
        }
        #endregion

        #region 导出表格
        /// <summary>
        /// Both sizes are longs and start at 0. The current size is stored as given and is not
        /// capped at the maximum.
        /// </summary>
        private long excelDownLoadSize = 0;      //Excel当前下载大小
        public long ExcelDownLoadSize
        {
            get { return excelDownLoadSize; }
            set
            {
                excelDownLoadSize = value;
                NotifyPropertyChanged("ExcelDownLoadSize");
            }
        }

        private long excelDownLoadMaxSize = 0;    //Excel最大下载大小
        public long ExcelDownLoadMaxSize
        {
            get { return excelDownLoadMaxSize; }
            set
            {
                excelDownLoadMaxSize = value;
                NotifyPropertyChanged("ExcelDownLoadMaxSize");
            }
        }

        /// <summary>
        /// The target path starts null; nothing here checks it or creates it.
        /// </summary>
        private string saveFilePath = null;
        public string SaveFilePath
        {
            get { return saveFilePath; }
            set
            {
                saveFilePath = value;
                NotifyPropertyChanged("SaveFilePath");
            }
        }
        #endregion

    }
}
