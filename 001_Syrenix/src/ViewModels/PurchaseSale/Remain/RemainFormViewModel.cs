/*
 * Holds the state of a stock form screen: product and shipper lookup lists, a list of per-feature
 * rows, a separate list holding the total row, a date range and three search filters (product ID,
 * shipper ID, company name). Each setter stores its value and then calls NotifyPropertyChanged
 * with the property name. The constructor pre-fills both row lists, so the form has a fixed set of
 * rows before any data is assigned.
 */
using Syrenix.Biz.Utils;
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 库存表 绑定器
    /// </summary>
    public class RemainFormViewModel : PropertyChangedBase
    {
        #region 属性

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
            set { this.products = value; this.NotifyPropertyChanged("Products"); }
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
        /// 库存分类信息
        /// </summary>
        protected ObservableCollection<RemainFormInfoViewModel> remainFormInfos = new ObservableCollection<RemainFormInfoViewModel>();

        /// <summary>
        /// 库存分类信息
        /// </summary>
        public ObservableCollection<RemainFormInfoViewModel> RemainFormInfos
        {
            get { return this.remainFormInfos; }
            // Replacing the collection discards the placeholder rows the constructor added. The
            // new collection's row count is whatever the caller supplies.
            set { this.remainFormInfos = value; this.NotifyPropertyChanged("RemainFormInfos"); }
        }

        /// <summary>
        /// 库存汇总分类信息
        /// </summary>
        protected ObservableCollection<RemainFormInfoViewModel> sumRemainFormInfos = new ObservableCollection<RemainFormInfoViewModel>();

        /// <summary>
        /// 库存汇总分类信息
        /// </summary>
        public ObservableCollection<RemainFormInfoViewModel> SumRemainFormInfos
        {
            get { return this.sumRemainFormInfos; }
            set { this.sumRemainFormInfos = value; this.NotifyPropertyChanged("SumRemainFormInfos"); }
        }

        /// <summary>
        /// Unlike the detail and order screens, no default range is set here, so both dates stay
        /// null until assigned.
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
        /// 查询的产品ID
        /// </summary>
        protected string searchProductId;

        /// <summary>
        /// 查询的产品ID
        /// </summary>
        public string SearchProductId
        {
            // Null until set, and the class does not check that the ID appears in Products.
            get { return this.searchProductId; }
            set { this.searchProductId = value; this.NotifyPropertyChanged("SearchProductId"); }
        }

        /// <summary>
        /// 查询的客户ID
        /// </summary>
        protected string searchShipperId;

        /// <summary>
        /// 查询的客户ID
        /// </summary>
        public string SearchShipperId
        {
            get { return this.searchShipperId; }
            set { this.searchShipperId = value; this.NotifyPropertyChanged("SearchShipperId"); }
        }

        /// <summary>
        /// 查询的公司名称
        /// </summary>
        protected string companyName;

        /// <summary>
        /// 查询的公司名称
        /// </summary>
        public string CompanyName
        {
            get { return this.companyName; }
            set { this.companyName = value; this.NotifyPropertyChanged("CompanyName"); }
        }

        #endregion

        public RemainFormViewModel()
        {
            // The list comes from its field initializer empty, so this loop adds exactly six blank
            // rows. It adds through the getter, so the ObservableCollection raises its own
            // collection-changed event for each Add and no property notification is sent.
            while (this.RemainFormInfos.Count < 6)
            {
                this.RemainFormInfos.Add(new RemainFormInfoViewModel());
            }

            // The sum list is also freshly created and empty at this point, so this branch runs
            // and the list ends with one row.
            if (SumRemainFormInfos.Count == 0)
            {
                // The total row is set apart only by its FeatureName text "总计", and its figures
                // start null like any other row.
                this.SumRemainFormInfos.Add(new RemainFormInfoViewModel() { FeatureName = "总计" });
            }
        }
    }
}
