/*
 * Holds the state of the purchase-order list window. It covers the loaded orders, the lookup lists
 * for products, specifications, accounts, shippers and unit weights, the search filters, paging,
 * summary totals, the held-order count and Excel export progress. It has no methods: other code
 * fills these properties, and the bound view reacts through the NotifyPropertyChanged call each
 * setter makes. Every collection starts empty rather than null, so bindings and loops work before
 * any data is loaded.
 */
using Syrenix.Biz.Service;
using Syrenix.SDK;
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 收购回收窗体视图模型
    /// </summary>
    public class CollectOrderMainViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Replacing the collection through the setter raises one property notification. Adding to
        /// or clearing the existing instance relies instead on the collection's own change events.
        /// </summary>
        ObservableCollection<CollectOrderDescViewModel> collectOrders = new ObservableCollection<CollectOrderDescViewModel>();

        /// <summary>
        /// 卖货单
        /// </summary>
        public ObservableCollection<CollectOrderDescViewModel> CollectOrders { get { return collectOrders; } set { collectOrders = value; NotifyPropertyChanged("CollectOrders"); } }

        ObservableCollection<ProductFeatureViewModel> productFeatures = new ObservableCollection<ProductFeatureViewModel>();

        /// <summary>
        /// 品规集合
        /// </summary>
        public ObservableCollection<ProductFeatureViewModel> ProductFeatures { get { return productFeatures; } set { productFeatures = value; NotifyPropertyChanged("ProductFeatures"); } }


        ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();

        /// <summary>
        /// 品种
        /// </summary>
        public ObservableCollection<ProductViewModel> Products { get { return products; } set { products = value; NotifyPropertyChanged("Products"); } }

        ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();

        /// <summary>
        /// 记账户
        /// </summary>
        public ObservableCollection<AccountViewModel> Accounts { get { return accounts; } set { accounts = value; NotifyPropertyChanged("Accounts"); } }

        ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();

        /// <summary>
        /// 承运商
        /// </summary>
        public ObservableCollection<ShipperViewModel> Shippers { get { return shippers; } set { shippers = value; NotifyPropertyChanged("Shippers"); } }

        /// <summary>
        /// Per its summary, this serves both as a lookup list and as a weight search condition.
        /// </summary>
        ObservableCollection<DataValueViewModel> singleVolumes = new ObservableCollection<DataValueViewModel>();

        /// <summary>
        /// 单重量
        /// 
        /// 搜索条件：重量
        /// </summary>
        public ObservableCollection<DataValueViewModel> SingleVolumes { get { return singleVolumes; } set { singleVolumes = value; NotifyPropertyChanged("SingleVolumes"); } }


        /// <summary>
        /// Both bounds are nullable, so either end of the date range can be left open.
        /// </summary>
        DateTime? startDateTime;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;

        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        string keyword;

        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Holds several product IDs at once, so the search can cover more than one product.
        /// </summary>
        ObservableCollection<string> searchProductIds = new ObservableCollection<string>();

        /// <summary>
        /// 搜索品名Ids
        /// </summary>
        public ObservableCollection<string> SearchProductIds { get { return searchProductIds; } set { searchProductIds = value; NotifyPropertyChanged("SearchProductIds"); } }

        /// <summary>
        /// Defaults to 1, with PageSize at 50; neither setter checks its range, so 0 or negative
        /// values are stored as given.
        /// </summary>
        int pageIndex = 1;

        /// <summary>
        /// 数据列表-页码
        /// </summary>
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;

        /// <summary>
        /// 数据列表-页数
        /// </summary>
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        /// <summary>
        /// All totals are decimal?, so null stays distinct from a real 0; TotalOrderCount is also a
        /// decimal? even though it counts orders.
        /// </summary>
        decimal? totalPrice;

        /// <summary>
        /// 总计-总价
        /// </summary>
        public decimal? TotalPrice { get { return totalPrice; } set { totalPrice = value; NotifyPropertyChanged("TotalPrice"); } }

        decimal? totalVolume;

        /// <summary>
        /// 总计-总重量
        /// </summary>
        public decimal? TotalVolume { get { return totalVolume; } set { totalVolume = value; NotifyPropertyChanged("TotalVolume"); } }

        decimal? totalTunnage;

        /// <summary>
        /// 总吨数
        /// </summary>
        public decimal? TotalTunnage { get { return totalTunnage; } set { totalTunnage = value; NotifyPropertyChanged("TotalTunnage"); } }

        decimal? totalAvgPrice;

        /// <summary>
        /// 总计-均价
        /// </summary>
        public decimal? TotalAvgPrice { get { return totalAvgPrice; } set { totalAvgPrice = value; NotifyPropertyChanged("TotalAvgPrice"); } }

        decimal? totalOrderCount;

        /// <summary>
        /// 总计-单数
        /// </summary>
        public decimal? TotalOrderCount { get { return totalOrderCount; } set { totalOrderCount = value; NotifyPropertyChanged("TotalOrderCount"); } }

        /// <summary>
        /// Non-nullable, so it reads 0 until set.
        /// </summary>
        int hangOrderCount;

        /// <summary>
        /// 挂单数量
        /// </summary>
        public int HangOrderCount { get { return hangOrderCount; } set { hangOrderCount = value; NotifyPropertyChanged("HangOrderCount"); } }


        /// <summary>
        /// Read together with ExcelDownLoadMaxSize as a progress pair: 512 of 2048 means a quarter
        /// done. Neither setter keeps the current size within the maximum.
        /// </summary>
        long excelDownLoadSize;

        /// <summary>
        /// Excel文件下载当前大小
        /// </summary>
        public long ExcelDownLoadSize { get { return excelDownLoadSize; } set { excelDownLoadSize = value; NotifyPropertyChanged("ExcelDownLoadSize"); } }

        long excelDownLoadMaxSize;

        /// <summary>
        /// Excel文件下载最大大小
        /// </summary>
        public long ExcelDownLoadMaxSize { get { return excelDownLoadMaxSize; } set { excelDownLoadMaxSize = value; NotifyPropertyChanged("ExcelDownLoadMaxSize"); } }

        /// <summary>
        /// Stored as given; nothing here checks that the path exists or can be written.
        /// </summary>
        string saveFilePath;

        /// <summary>
        /// 导出时的保存文件路径
        /// </summary>
        public string SaveFilePath { get { return saveFilePath; } set { saveFilePath = value; NotifyPropertyChanged("SaveFilePath"); } }

    }
}
