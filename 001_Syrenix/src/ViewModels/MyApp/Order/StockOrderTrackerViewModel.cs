/*
 * Describes one stock order as a tracker entry: order identity and type, stock and customer
 * details, account, times, workers, totals and its item list. Every property is a stored value
 * with a change notification; no totals are computed from the items, and no flag is set by this
 * class. The ...Changed integers sit beside the fields they are named after but are independent of
 * them, so the code that fills the entry has to set both.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Order
{
    /// <summary>
    /// 视图模型：StockInTrackerViewModel
    /// </summary>
    public class StockOrderTrackerViewModel : PropertyChangedBase
    {
        /// <summary>
        /// FirstIndex and LastIndex are plain flags with no link to the entry's position in any
        /// collection; whoever builds the list must set them.
        /// </summary>
        bool firstIndex;
        public bool FirstIndex { get { return firstIndex; } set { firstIndex = value; NotifyPropertyChanged("FirstIndex"); } }

        bool lastIndex;
        public bool LastIndex { get { return lastIndex; } set { lastIndex = value; NotifyPropertyChanged("LastIndex"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string sn;
        public string Sn { get { return sn; } set { sn = value; NotifyPropertyChanged("Sn"); } }

        /// <summary>
        /// DataTemplateId is an int stored as given; this class does not choose anything from it.
        /// </summary>
        int dataTemplateId;
        public int DataTemplateId { get { return dataTemplateId; } set { dataTemplateId = value; NotifyPropertyChanged("DataTemplateId"); } }

        string orderId;
        public string OrderId { get { return orderId; } set { orderId = value; NotifyPropertyChanged("OrderId"); } }

        int orderType;
        public int OrderType { get { return orderType; } set { orderType = value; NotifyPropertyChanged("OrderType"); } }

        /// <summary>
        /// ActionMode is nullable, so an entry may carry no action mode at all, whereas OrderType
        /// is a non-nullable int that defaults to 0.
        /// </summary>
        int? actionMode;
        public int? ActionMode { get { return actionMode; } set { actionMode = value; NotifyPropertyChanged("ActionMode"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        string stockId;
        public string StockId { get { return stockId; } set { stockId = value; NotifyPropertyChanged("StockId"); } }

        string stockName;
        public string StockName { get { return stockName; } set { stockName = value; NotifyPropertyChanged("StockName"); } }

        /// <summary>
        /// Customer id, name and phone are stored separately, each with its own notification; none
        /// is looked up from another.
        /// </summary>
        string stockCustomerId;
        public string StockCustomerId { get { return stockCustomerId; } set { stockCustomerId = value; NotifyPropertyChanged("StockCustomerId"); } }

        string stockCustomerName;
        public string StockCustomerName { get { return stockCustomerName; } set { stockCustomerName = value; NotifyPropertyChanged("StockCustomerName"); } }

        string stockCustomerPhone;
        public string StockCustomerPhone { get { return stockCustomerPhone; } set { stockCustomerPhone = value; NotifyPropertyChanged("StockCustomerPhone"); } }

        string accountId;
        public string AccountId { get { return accountId; } set { accountId = value; NotifyPropertyChanged("AccountId"); } }

        string accountName;
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }

        /// <summary>
        /// OrderTime and AddTime are non-nullable DateTime values, so an unset one holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        DateTime orderTime;
        public DateTime OrderTime { get { return orderTime; } set { orderTime = value; NotifyPropertyChanged("OrderTime"); } }

        string workerId;
        public string WorkerId { get { return workerId; } set { workerId = value; NotifyPropertyChanged("WorkerId"); } }

        string workerName;
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }

        /// <summary>
        /// WorkerName and OrderWorkerName are two separate strings; nothing here derives one from
        /// the other or from WorkerId.
        /// </summary>
        string orderWorkerName;
        public string OrderWorkerName { get { return orderWorkerName; } set { orderWorkerName = value; NotifyPropertyChanged("OrderWorkerName"); } }

        DateTime addTime;
        public DateTime AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        /// <summary>
        /// The totals use different numeric types: OtherPrice is a decimal, TotalProductCount an
        /// int, TotalVolume a double and TotalAmount a long. Mixing the decimal with the double
        /// needs an explicit conversion.
        /// </summary>
        decimal otherPrice;
        public decimal OtherPrice { get { return otherPrice; } set { otherPrice = value; NotifyPropertyChanged("OtherPrice"); } }

        int totalProductCount;
        public int TotalProductCount { get { return totalProductCount; } set { totalProductCount = value; NotifyPropertyChanged("TotalProductCount"); } }

        double totalVolume;
        public double TotalVolume { get { return totalVolume; } set { totalVolume = value; NotifyPropertyChanged("TotalVolume"); } }

        long totalAmount;
        public long TotalAmount { get { return totalAmount; } set { totalAmount = value; NotifyPropertyChanged("TotalAmount"); } }

        /// <summary>
        /// Each ...Changed value is an int, not a bool. Setting OrderTime, for example, leaves
        /// OrderTimeChanged untouched, and assigning OrderTimeChanged sends only its own
        /// notification.
        /// </summary>
        int totalProductCountChanged;
        public int TotalProductCountChanged { get { return totalProductCountChanged; } set { totalProductCountChanged = value; NotifyPropertyChanged("TotalProductCountChanged"); } }

        /// <summary>
        /// TotalAmountChanged and TotalVolumeChanged are ints even though TotalAmount is a long and
        /// TotalVolume a double.
        /// </summary>
        int totalAmountChanged;
        public int TotalAmountChanged { get { return totalAmountChanged; } set { totalAmountChanged = value; NotifyPropertyChanged("TotalAmountChanged"); } }

        int totalVolumeChanged;
        public int TotalVolumeChanged { get { return totalVolumeChanged; } set { totalVolumeChanged = value; NotifyPropertyChanged("TotalVolumeChanged"); } }

        int orderTimeChanged;
        public int OrderTimeChanged { get { return orderTimeChanged; } set { orderTimeChanged = value; NotifyPropertyChanged("OrderTimeChanged"); } }

        int accountNameChanged;
        public int AccountNameChanged { get { return accountNameChanged; } set { accountNameChanged = value; NotifyPropertyChanged("AccountNameChanged"); } }

        int stockCustomerPhoneChanged;
        public int StockCustomerPhoneChanged { get { return stockCustomerPhoneChanged; } set { stockCustomerPhoneChanged = value; NotifyPropertyChanged("StockCustomerPhoneChanged"); } }

        int stockNameChanged;
        public int StockNameChanged { get { return stockNameChanged; } set { stockNameChanged = value; NotifyPropertyChanged("StockNameChanged"); } }

        int stockCustomerNameChanged;
        public int StockCustomerNameChanged { get { return stockCustomerNameChanged; } set { stockCustomerNameChanged = value; NotifyPropertyChanged("StockCustomerNameChanged"); } }

        /// <summary>
        /// StockOrderItemList starts as an empty collection. Replacing it through the setter
        /// notifies StockOrderItemList, while adding items leaves TotalProductCount, TotalVolume
        /// and TotalAmount unchanged.
        /// </summary>
        ObservableCollection<StockOrderTrackerItemViewModel> stockOrderItemList = new ObservableCollection<StockOrderTrackerItemViewModel>();
        public ObservableCollection<StockOrderTrackerItemViewModel> StockOrderItemList { get { return stockOrderItemList; } set { stockOrderItemList = value; NotifyPropertyChanged("StockOrderItemList"); } }
    }
}
