/*
 * Describes one shipper and product pairing for a stock detail view: the shipper's and company's
 * IDs, names and contact details, plus a list of per-feature stock entries and a list holding the
 * total entry. Each setter stores its value and then calls NotifyPropertyChanged with the property
 * name. The constructor fills both lists with placeholder entries before any data is assigned.
 */
using Syrenix.ViewModels.PurchaseSale;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 库存详情实体 视图模型
    /// </summary>
    public class RemainInfoViewModel:PropertyChangedBase
    {
        protected ObservableCollection<RemainFeatureInfoViewModel> shipperProductFeatures = new ObservableCollection<RemainFeatureInfoViewModel>();

        /// <summary>
        /// 客户产品特征库存详情信息
        /// </summary>
        public ObservableCollection<RemainFeatureInfoViewModel> ShipperProductFeatures
        {
            get { return this.shipperProductFeatures; }
            // A new collection assigned here replaces the eight placeholders, and its length is
            // whatever the caller supplies.
            set { this.shipperProductFeatures = value; this.NotifyPropertyChanged("ShipperProductFeatures"); }
        }

        protected ObservableCollection<RemainFeatureInfoViewModel> sumShipperProductFeatures = new ObservableCollection<RemainFeatureInfoViewModel>();

        /// <summary>
        /// 合计
        /// </summary>
        public ObservableCollection<RemainFeatureInfoViewModel> SumShipperProductFeatures
        {
            get { return this.sumShipperProductFeatures; }
            set { this.sumShipperProductFeatures = value; this.NotifyPropertyChanged("SumShipperProductFeatures"); }
        }



        protected string shipperId;

        /// <summary>
        /// 客户Id
        /// </summary>
        public string ShipperId
        {
            get { return this.shipperId; }
            set { this.shipperId = value; this.NotifyPropertyChanged("ShipperId"); }
        }

        protected string shipperName;

        /// <summary>
        /// 客户名称
        /// </summary>
        public string ShipperName
        {
            get { return this.shipperName; }
            set { this.shipperName = value; this.NotifyPropertyChanged("ShipperName"); }
        }

        /// <summary>
        /// ShipperPhone and ContactPhone are separate strings, and setting one never changes the
        /// other.
        /// </summary>
        protected string shipperPhone;

        /// <summary>
        /// 电话
        /// </summary>
        public string ShipperPhone
        {
            get { return this.shipperPhone; }
            set { this.shipperPhone = value; this.NotifyPropertyChanged("ShipperPhone"); }
        }


        protected string productId;

        /// <summary>
        /// 产品Id
        /// </summary>
        public string ProductId
        {
            get { return this.productId; }
            set { this.productId = value; this.NotifyPropertyChanged("ProductId"); }
        }


        protected string productName;

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return this.productName; }
            set { this.productName = value; this.NotifyPropertyChanged("ProductName"); }
        }

        protected string companyName;

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return this.companyName; }
            set { this.companyName = value; this.NotifyPropertyChanged("CompanyName"); }
        }

        protected string contactPhone;

        /// <summary>
        /// 联系电话
        /// </summary>
        public string ContactPhone
        {
            get { return this.contactPhone; }
            set { this.contactPhone = value; this.NotifyPropertyChanged("ContactPhone"); }
        }

        protected string contactName;

        /// <summary>
        /// 联系姓名
        /// </summary>
        public string ContactName
        {
            get { return this.contactName; }
            set { this.contactName = value; this.NotifyPropertyChanged("ContactName"); }
        }

        public RemainInfoViewModel()
        {

            // Adds eight entries, i = 0 through 7, to the list the field initializer left empty,
            // so the list holds exactly eight entries after construction.
            for (int i = 0; i < 8; i++)
            {
                // FeatureName and FeatureId are set explicitly to empty strings, so each
                // placeholder carries "" for both rather than whatever the type would hold on its
                // own.
                RemainFeatureInfoViewModel product = new RemainFeatureInfoViewModel()
                {
                    FeatureName = "",
                    FeatureId = ""
                };
                this.ShipperProductFeatures.Add(product);
            }

            // The total entry goes into its own list, SumShipperProductFeatures, so the eight
            // feature entries and the total never share one collection. It is marked only by the
            // FeatureName "合计".
            var total = new RemainFeatureInfoViewModel();
            total.FeatureId = "";
            total.FeatureName = "合计";
            this.SumShipperProductFeatures.Add(total);

        }

    }
}
