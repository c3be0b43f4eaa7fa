/*
 * Holds one line item of a sale order description: its feature, unit price, remaining volume,
 * amount, per-item and total volume, price and a data type code. Each setter stores its value and
 * raises a change notice under the property name, and no property is calculated from another.
 * SaleOrderInfo links the item back to its order view model; it is a plain auto-property, so
 * changing it raises no notice.
 */
using Syrenix.Biz.Support;
using System.Windows;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 出售订单 - 描述 - 订单项
    /// </summary>
    public class SaleOrderInfoItemViewModel : PropertyChangedBase
    {
        private string id;
        private string featureName;
        private string featureId;
        private decimal? unitPrice;
        private double? remnantVolume;
        /// <summary>
        /// All numeric values are nullable, so a value left unset shows as blank rather than 0;
        /// Amount is a long count.
        /// </summary>
        private long? amount;
        private double? singleVolume;
        private double? volume;
        private decimal? price;
        private int dataType;

        /// <summary>
        /// 数据主Id
        /// </summary>
        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                NotifyPropertyChanged("Id");
            }
        }
        public string FeatureName
        {
            get { return featureName; }
            set
            {
                featureName = value;
                NotifyPropertyChanged("FeatureName");
            }
        }
        public string FeatureId
        {
            get { return featureId; }
            set
            {
                featureId = value;
                NotifyPropertyChanged("FeatureId");
            }
        }
        public decimal? UnitPrice
        {
            get { return unitPrice; }
            set
            {
                unitPrice = value;
                NotifyPropertyChanged("UnitPrice");
            }
        }
        /// <summary>
        /// RemnantVolume is kept apart from Volume and SingleVolume, and none of the three setters
        /// touches the others.
        /// </summary>
        public double? RemnantVolume
        {
            get { return remnantVolume; }
            set
            {
                remnantVolume = value;
                NotifyPropertyChanged("RemnantVolume");
            }
        }
        public long? Amount
        {
            get { return amount; }
            set
            {
                amount = value;
                NotifyPropertyChanged("Amount");
            }
        }
        public double? SingleVolume
        {
            get { return singleVolume; }
            set
            {
                singleVolume = value;
                NotifyPropertyChanged("SingleVolume");
            }
        }
        public double? Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                NotifyPropertyChanged("Volume");
            }
        }
        /// <summary>
        /// Price is stored as given and is not recomputed from UnitPrice, Amount or Volume.
        /// </summary>
        public decimal? Price
        {
            get { return price; }
            set
            {
                price = value;
                NotifyPropertyChanged("Price");
            }
        }
        /// <summary>
        /// DataType is an int code, with no mapping here.
        /// </summary>
        public int DataType
        {
            get { return dataType; }
            set
            {
                dataType = value;
                NotifyPropertyChanged("DataType");
            }
        }

        /// <summary>
        /// 订单视图
        /// </summary>
        public SaleOrderInfoViewModel SaleOrderInfo { get; set; }
    }
}
