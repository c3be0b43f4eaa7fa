/*
 * Represents one line item of a purchase order: a product specification with its unit price, piece
 * count, per-piece and subtotal weight, subtotal amount and owner contact details. Each setter
 * stores its value and calls NotifyPropertyChanged with the property's name. CollectOrderInfo is a
 * plain auto-property linking the line back to its parent order, so changing it raises no
 * notification. DataType marks whether the line is kept or deleted.
 */
using Syrenix.SDK;

namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 收购子单实体
    /// </summary>
    public class CollectOrderInfoItemViewModel:PropertyChangedBase
    {

        string id;
        /// <summary>
        /// 主键ID
        /// </summary>
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string featureName;
        /// <summary>
        /// 品规名称
        /// </summary>
        public string FeatureName { get { return featureName; } set { featureName = value; NotifyPropertyChanged("FeatureName"); } }

        string featureId;

        /// <summary>
        /// 品规ID
        /// </summary>
        public string FeatureId { get { return featureId; } set { featureId = value; NotifyPropertyChanged("FeatureId"); } }


        decimal? unitPrice;

        /// <summary>
        /// 单价
        /// </summary>
        public decimal? UnitPrice { get { return unitPrice; } set { unitPrice = value; NotifyPropertyChanged("UnitPrice"); } }

        double? remnantVolume;

        /// <summary>
        /// 结存数量
        /// </summary>
        public double? RemnantVolume { get { return remnantVolume; } set { remnantVolume = value; NotifyPropertyChanged("RemnantVolume"); } }

        /// <summary>
        /// A whole-number count stored as long?, unlike the double? weights and decimal? prices on
        /// the same line.
        /// </summary>
        long? amount;

        /// <summary>
        /// 数量
        /// </summary>
        public long? Amount { get { return amount; } set { amount = value; NotifyPropertyChanged("Amount"); } }


        double? singleVolume;

        /// <summary>
        /// 单件重量
        /// </summary>
        public double? SingleVolume { get { return singleVolume; } set { singleVolume = value; NotifyPropertyChanged("SingleVolume"); } }


        /// <summary>
        /// Stored as given. The item computes no relation between Volume, Amount and SingleVolume,
        /// nor between Price and UnitPrice; callers must fill them consistently.
        /// </summary>
        double? volume;

        /// <summary>
        /// 小计重量
        /// </summary>
        public double? Volume { get { return volume; } set { volume = value; NotifyPropertyChanged("Volume"); } }


        decimal? price;

        /// <summary>
        /// 小计金额
        /// </summary>
        public decimal? Price { get { return price; } set { price = value; NotifyPropertyChanged("Price"); } }

        /// <summary>
        /// 所属主单
        /// </summary>
        public CollectOrderInfoViewModel CollectOrderInfo { get; set; }

        /// <summary>
        /// Per its summary, 1 keeps the line and 0 marks it deleted; other values are stored
        /// without a check.
        /// </summary>
        int dataType;

        /// <summary>
        /// 数据类型  1收购  0删除
        /// </summary>
        public int DataType { get { return dataType; } set { dataType = value; NotifyPropertyChanged("DataType"); } }

        string companyName;

        /// <summary>
        /// 车主公司
        /// </summary>
        public string CompanyName { get { return companyName; } set { companyName = value; NotifyPropertyChanged("CompanyName"); } }

        string contactPhone;

        /// <summary>
        /// 车主电话
        /// </summary>
        public string ContactPhone { get { return contactPhone; } set { contactPhone = value; NotifyPropertyChanged("ContactPhone"); } }

        string contactName;

        /// <summary>
        /// 车主姓名
        /// </summary>
        public string ContactName { get { return contactName; } set { contactName = value; NotifyPropertyChanged("ContactName"); } }

        string fullAddress;

        /// <summary>
        /// 详细地址
        /// </summary>
        public string FullAddress { get { return fullAddress; } set { fullAddress = value; NotifyPropertyChanged("FullAddress"); } }

    }
}
