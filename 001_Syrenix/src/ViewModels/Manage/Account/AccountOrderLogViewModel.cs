/*
 * Describes one account log entry: several identifiers and labels as strings, an int DataType,
 * three decimal amounts and an add time string. Each setter stores its value and then calls
 * NotifyPropertyChanged with the property name as a string literal, so a renamed property needs
 * its literal changed to match.
 */
namespace Syrenix.ViewModels.Manage.Account
{
    /// <summary>
    /// 视图模型：AccountOrderRecordDialog
    /// </summary>
    public class AccountOrderLogViewModel : PropertyChangedBase
    {
        string dataId;
        public string DataId { get { return dataId; } set { dataId = value; NotifyPropertyChanged("DataId"); } }

        /// <summary>
        /// OrderTypeCode and OrderTypeName are stored apart, and nothing here maps one to the
        /// other.
        /// </summary>
        string orderTypeCode;
        public string OrderTypeCode { get { return orderTypeCode; } set { orderTypeCode = value; NotifyPropertyChanged("OrderTypeCode"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string accountName;
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }

        string accountId;
        public string AccountId { get { return accountId; } set { accountId = value; NotifyPropertyChanged("AccountId"); } }

        /// <summary>
        /// AccountOriginPrice, Price and AccumulatePrice are each set on their own; this type does
        /// not compute AccumulatePrice from the other two.
        /// </summary>
        decimal accountOriginPrice;
        public decimal AccountOriginPrice { get { return accountOriginPrice; } set { accountOriginPrice = value; NotifyPropertyChanged("AccountOriginPrice"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        decimal price;
        public decimal Price { get { return price; } set { price = value; NotifyPropertyChanged("Price"); } }

        string dataNo;
        public string DataNo { get { return dataNo; } set { dataNo = value; NotifyPropertyChanged("DataNo"); } }

        int dataType;
        public int DataType { get { return dataType; } set { dataType = value; NotifyPropertyChanged("DataType"); } }

        string orderTypeName;
        public string OrderTypeName { get { return orderTypeName; } set { orderTypeName = value; NotifyPropertyChanged("OrderTypeName"); } }

        decimal accumulatePrice;
        public decimal AccumulatePrice { get { return accumulatePrice; } set { accumulatePrice = value; NotifyPropertyChanged("AccumulatePrice"); } }

        /// <summary>
        /// Kept as a string, so any formatting happens before it is set.
        /// </summary>
        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}
