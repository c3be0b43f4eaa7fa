/*
 * Holds the state of a stock transaction list screen: a list of exchange orders, lookup lists for
 * products, shippers and order types, a date range, paging settings and summary totals. The totals
 * cover collect orders, sale orders and remaining stock. The public properties come first and
 * their backing fields are declared together near the end, and each setter stores the field then
 * calls NotifyPropertyChanged with the property's name. The constructor sets the date range from
 * DateUtils, and callers assign the totals.
 */
using Syrenix.Biz.Utils;
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 库存流水表 绑定器
    /// </summary>
    public class RemainOrderViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 换货单列表
        /// </summary>
        public ObservableCollection<ExchangeOrderInfoViewModel> ExchangeOrders
        {
            get { return this.exchangeOrders; }
            // Setting this property replaces the collection object. The field initializer keeps
            // the list non-null after construction, but a caller can still assign null here.
            set { this.exchangeOrders = value; this.NotifyPropertyChanged("ExchangeOrders"); }
        }

        /// <summary>
        /// 产品列表
        /// </summary>
        public ObservableCollection<ProductViewModel> Products
        {
            get { return this.products; }
            set { this.products = value; this.NotifyPropertyChanged("Products"); }
        }

        /// <summary>
        /// 客户列表
        /// </summary>
        public ObservableCollection<ShipperViewModel> Shippers
        {
            get { return this.shippers; }
            set { this.shippers = value; this.NotifyPropertyChanged("Shippers"); }
        }

        /// <summary>
        /// 单据类型列表
        /// </summary>
        public ObservableCollection<DataValueViewModel> OrderTypes
        {
            get { return this.orderTypes; }
            // Order types are held as DataValueViewModel entries. This class only stores the list
            // and does not filter ExchangeOrders by it.
            set { this.orderTypes = value; this.NotifyPropertyChanged("OrderTypes"); }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? StartDateTime
        {
            get { return this.startDateTime; }
            set { this.startDateTime = value; this.NotifyPropertyChanged("StartDateTime"); }
        }

        /// <summary>
        /// 截止日期
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return this.endDateTime; }
            set { this.endDateTime = value; this.NotifyPropertyChanged("EndDateTime"); }
        }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex
        {
            get { return this.pageIndex; }
            // Starts at 1, with PageSize at 50. Both setters accept any int with no range check,
            // so a value such as 0 is stored as given.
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
        /// 总进货单数
        /// </summary>
        public long TotalCollectOrderNumber
        {
            get { return this.totalCollectOrderNumber; }
            set { this.totalCollectOrderNumber = value; this.NotifyPropertyChanged("TotalCollectOrderNumber"); }
        }

        /// <summary>
        /// 总提货量
        /// </summary>
        public double TotalCollectVolume
        {
            get { return this.totalCollectVolume; }
            set { this.totalCollectVolume = value; this.NotifyPropertyChanged("TotalCollectVolume"); }
        }

        /// <summary>
        /// 客户数
        /// </summary>
        public long TotalShipperNumber
        {
            get { return this.totalShipperNumber; }
            set { this.totalShipperNumber = value; this.NotifyPropertyChanged("TotalShipperNumber"); }
        }

        /// <summary>
        /// 总提货金额
        /// </summary>
        public decimal TotalCollectPrice
        {
            get { return this.totalCollectPrice; }
            set { this.totalCollectPrice = value; this.NotifyPropertyChanged("TotalCollectPrice"); }
        }

        /// <summary>
        /// 总产品数
        /// </summary>
        public long TotalProductNumber
        {
            get { return this.totalProductNumber; }
            set { this.totalProductNumber = value; this.NotifyPropertyChanged("TotalProductNumber"); }
        }

        /// <summary>
        /// 总销货单数
        /// </summary>
        public long TotalSaleOrderNumber
        {
            get { return this.totalSaleOrderNumber; }
            set { this.totalSaleOrderNumber = value; this.NotifyPropertyChanged("TotalSaleOrderNumber"); }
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
        /// 总销售金额
        /// </summary>
        public decimal TotalSalePrice
        {
            get { return this.totalSalePrice; }
            set { this.totalSalePrice = value; this.NotifyPropertyChanged("TotalSalePrice"); }
        }

        /// <summary>
        /// 汇总项数
        /// </summary>
        public decimal TotalProductFeatureNumber
        {
            get { return this.totalProductFeatureNumber; }
            // Typed decimal, while the other counts in this block are long. A long assigned to it
            // converts implicitly, but reading it into a long needs an explicit cast.
            set { this.totalProductFeatureNumber = value; this.NotifyPropertyChanged("TotalProductFeatureNumber"); }
        }

        /// <summary>
        /// 总单数
        /// </summary>
        public long TotalOrderNumber
        {
            get { return this.totalOrderNumber; }
            set { this.totalOrderNumber = value; this.NotifyPropertyChanged("TotalOrderNumber"); }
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
        /// 总吨数
        /// </summary>
        public double TotalRemainTunnage
        {
            get { return this.totalRemainTunnage; }
            set { this.totalRemainTunnage = value; this.NotifyPropertyChanged("TotalRemainTunnage"); }
        }

        #endregion

        /// <summary>
        /// Declared after the properties that use them, which C# allows. These initializers still
        /// run before the constructor body, so every collection exists when the constructor starts.
        /// </summary>
        protected ObservableCollection<ExchangeOrderInfoViewModel> exchangeOrders = new ObservableCollection<ExchangeOrderInfoViewModel>();
        protected ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();
        protected ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();
        protected ObservableCollection<DataValueViewModel> orderTypes = new ObservableCollection<DataValueViewModel>();

        /// <summary>
        /// Both dates stay null until the constructor assigns them through the properties.
        /// </summary>
        protected DateTime? startDateTime;
        protected DateTime? endDateTime;

        protected int pageIndex = 1;
        protected int pageSize = 50;

        /// <summary>
        /// All totals start at 0, and nothing in this class adds them up. For instance,
        /// TotalOrderNumber is not computed from TotalCollectOrderNumber and TotalSaleOrderNumber:
        /// with 3 and 5 assigned to those, it stays 0 until set.
        /// </summary>
        protected long totalCollectOrderNumber;
        protected double totalCollectVolume;
        protected long totalShipperNumber;
        protected decimal totalCollectPrice;
        protected long totalProductNumber;
        protected long totalSaleOrderNumber;
        protected double totalSaleVolume;
        protected decimal totalSalePrice;
        protected decimal totalProductFeatureNumber;
        protected long totalOrderNumber;
        protected double totalRemainVolume;
        protected double totalRemainTunnage;

        /// <summary>
        /// The constructor only sets the date range, and all other state comes from the field
        /// initializers.
        /// </summary>
        public RemainOrderViewModel()
        {
            // Going through the properties raises NotifyPropertyChanged for StartDateTime and
            // EndDateTime during construction. The range is whatever DateUtils.BeginOfCurrentYear
            // and EndOfCurrentYear return when the object is created, and this class never
            // refreshes it afterwards.
            this.StartDateTime = DateUtils.BeginOfCurrentYear();
            this.EndDateTime = DateUtils.EndOfCurrentYear();
        }

    }
}
