/*
 * Holds the state of a stock-detail report screen: lookup lists for products, product features,
 * shippers and shipper products, a start and end date filter, paging settings, and a block of
 * summary totals. Every property pairs a field with a setter that stores the value and then calls
 * NotifyPropertyChanged with the property's name as a string, so listeners are told of each
 * change. The constructor fills the date range from DateUtils. Everything else starts at its field
 * initializer value until callers assign it.
 */
using Syrenix.Biz.Utils;
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 库存明细报表 绑定器
    /// </summary>
    public class RemainDetailViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 产品列表
        /// </summary>
        protected ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();

        /// <summary>
        /// 产品列表
        /// </summary>
        public ObservableCollection<ProductViewModel> Products
        {
            get { return this.products; }
            // Assigning replaces the whole collection object, so code still holding the old
            // reference will not see items added to the new one. Adding to or clearing the
            // existing collection keeps one instance and relies on that collection's own change
            // events.
            set { this.products = value; this.NotifyPropertyChanged("Products"); }
        }

        /// <summary>
        /// 产品特征列表
        /// </summary>
        protected ObservableCollection<ProductFeatureViewModel> productFeatures = new ObservableCollection<ProductFeatureViewModel>();

        /// <summary>
        /// 产品特征列表
        /// </summary>
        public ObservableCollection<ProductFeatureViewModel> ProductFeatures
        {
            get { return this.productFeatures; }
            set { this.productFeatures = value; this.NotifyPropertyChanged("ProductFeatures"); }
        }

        /// <summary>
        /// 客户列表
        /// </summary>
        protected ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();

        /// <summary>
        /// 客户列表
        /// </summary>
        public ObservableCollection<ShipperViewModel> Shippers
        {
            get { return this.shippers; }
            set { this.shippers = value; this.NotifyPropertyChanged("Shippers"); }
        }

        /// <summary>
        /// 客户产品明细列表
        /// </summary>
        protected ObservableCollection<ShipperProductViewModel> shipperProducts = new ObservableCollection<ShipperProductViewModel>();

        /// <summary>
        /// 客户产品明细列表
        /// </summary>
        public ObservableCollection<ShipperProductViewModel> ShipperProducts
        {
            get { return this.shipperProducts; }
            set { this.shipperProducts = value; this.NotifyPropertyChanged("ShipperProducts"); }
        }

        /// <summary>
        /// This is null until the constructor runs, and afterwards it holds what
        /// DateUtils.BeginOfCurrentYear returned. The setter accepts null again and does not check
        /// that the value stays before EndDateTime.
        /// </summary>
        protected DateTime? startDateTime;

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? StartDateTime
        {
            get { return this.startDateTime; }
            set { this.startDateTime = value; this.NotifyPropertyChanged("StartDateTime"); }
        }

        protected DateTime? endDateTime;

        /// <summary>
        /// 截止日期
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return this.endDateTime; }
            set { this.endDateTime = value; this.NotifyPropertyChanged("EndDateTime"); }
        }
        
        /// <summary>
        /// Starts at 1, so the first page is page 1 rather than 0. The setter stores any int,
        /// including 0 or negatives, without a range check.
        /// </summary>
        protected int pageIndex = 1;
        
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex
        {
            get { return this.pageIndex; }
            // The string passed to NotifyPropertyChanged must match the property name exactly. If
            // the property is renamed and this literal is not, listeners keep watching the old
            // name.
            set { this.pageIndex = value; this.NotifyPropertyChanged("PageIndex"); }
        }

        /// <summary>
        /// Holds fifty records per page unless changed. Like PageIndex, it is stored as given, so a
        /// value of 0 is kept.
        /// </summary>
        protected int pageSize = 50;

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
        /// The summary totals use double for volumes and tonnage, decimal for money and long for
        /// counts. All start at 0 and nothing in this class computes them, so they hold only what
        /// callers assign.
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

        protected long totalOrderNumber;

        /// <summary>
        /// 账数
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
        /// Field initializers have already run when this body starts, so the four lists exist and
        /// paging is at 1 and 50 before the dates are set.
        /// </summary>
        public RemainDetailViewModel()
        {
            // The dates are set through the properties rather than the fields, so
            // NotifyPropertyChanged fires for both even during construction, when no outside code
            // holds the instance yet.
            this.StartDateTime = DateUtils.BeginOfCurrentYear();
            this.EndDateTime = DateUtils.EndOfCurrentYear();
        }

    }
}
