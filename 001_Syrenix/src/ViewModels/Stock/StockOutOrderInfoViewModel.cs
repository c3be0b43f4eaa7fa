/*
 * Holds one outbound order for its info dialog: header text, the customer, stock, account and
 * worker ids and names, company details, the order lines, and a separate collection for the totals
 * row. Every property raises a change notice on set, including the collection setters, so a view
 * bound to them sees a replaced list. Reset blanks the six header texts, zeroes the extra price,
 * empties both collections and puts back one empty totals row. It leaves the ids, names, source
 * and company fields as they are.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockOutOrderInfoDialog
    /// </summary>
    public class StockOutOrderInfoViewModel : PropertyChangedBase
    {
        string stockCustomerName;
        public string StockCustomerName { get { return stockCustomerName; } set { stockCustomerName = value; NotifyPropertyChanged("StockCustomerName"); } }

        string stockCustomerPhone;
        public string StockCustomerPhone { get { return stockCustomerPhone; } set { stockCustomerPhone = value; NotifyPropertyChanged("StockCustomerPhone"); } }

        string stockName;
        public string StockName { get { return stockName; } set { stockName = value; NotifyPropertyChanged("StockName"); } }

        string sn;
        public string Sn { get { return sn; } set { sn = value; NotifyPropertyChanged("Sn"); } }

        /// <summary>
        /// OrderTime is a string here, not the DateTime? used by StockOutViewModel, so it is shown
        /// as given.
        /// </summary>
        string orderTime;
        public string OrderTime { get { return orderTime; } set { orderTime = value; NotifyPropertyChanged("OrderTime"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        /// <summary>
        /// OtherPrice is decimal and not nullable, so it reads 0 until set.
        /// </summary>
        decimal otherPrice;
        public decimal OtherPrice { get { return otherPrice; } set { otherPrice = value; NotifyPropertyChanged("OtherPrice"); } }

        /// <summary>
        /// This collection is created empty with the object, so it is non-null unless a caller
        /// assigns null through the setter.
        /// </summary>
        ObservableCollection<StockOutOrderInfoItemViewModel> stockOutOrderInfoItems = new ObservableCollection<StockOutOrderInfoItemViewModel>();
        public ObservableCollection<StockOutOrderInfoItemViewModel> StockOutOrderInfoItems { get { return stockOutOrderInfoItems; } set { stockOutOrderInfoItems = value; NotifyPropertyChanged("StockOutOrderInfoItems"); } }

        string companyName;
        public string CompanyName { get { return companyName; } set { companyName = value; NotifyPropertyChanged("CompanyName"); } }

        string companyAddress;
        public string CompanyAddress { get { return companyAddress; } set { companyAddress = value; NotifyPropertyChanged("CompanyAddress"); } }

        string companyPhone;
        public string CompanyPhone { get { return companyPhone; } set { companyPhone = value; NotifyPropertyChanged("CompanyPhone"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        /// <summary>
        /// The totals row is held as a collection. It starts empty, and after Reset it holds
        /// exactly one blank StockOrderInfoSumViewModel.
        /// </summary>
        ObservableCollection<StockOrderInfoSumViewModel> sumStockOutOrderInfoItems = new ObservableCollection<StockOrderInfoSumViewModel>();
        public ObservableCollection<StockOrderInfoSumViewModel> SumStockOutOrderInfoItems { get { return sumStockOutOrderInfoItems; } set { sumStockOutOrderInfoItems = value; NotifyPropertyChanged("SumStockOutOrderInfoItems"); } }

        string stockId;
        public string StockId { get { return stockId; } set { stockId = value; NotifyPropertyChanged("StockId"); } }

        string stockCustomerId;
        public string StockCustomerId { get { return stockCustomerId; } set { stockCustomerId = value; NotifyPropertyChanged("StockCustomerId"); } }

        string accountId;
        public string AccountId { get { return accountId; } set { accountId = value; NotifyPropertyChanged("AccountId"); } }

        string accountName;
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }

        /// <summary>
        /// Source defaults to 0 and Reset does not touch it.
        /// </summary>
        int source;
        public int Source { get { return source; } set { source = value; NotifyPropertyChanged("Source"); } }

        string workerId;
        public string WorkerId { get { return workerId; } set { workerId = value; NotifyPropertyChanged("WorkerId"); } }

        string workerName;
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }

        /// <summary>
        /// Empties the order for the next one, with a blank totals row.
        /// </summary>
        public void Reset()
        {
            // In this chained assignment Remark is set first and Sn last, each raising its own
            // change notice. Ids, company, account and worker fields are not part of it, so they
            // carry over to the next order unless set again.
            Sn = StockName = StockCustomerName = StockCustomerPhone = OrderTime = Remark = null;
            OtherPrice = 0m;
            // Clear empties the lists in place, so views bound to the same instances see the
            // change through CollectionChanged without any property notice.
            StockOutOrderInfoItems.Clear();
            SumStockOutOrderInfoItems.Clear();
            // Adding a fresh row after Clear leaves one totals row with null Amount, Volume and
            // Tonnage rather than none.
            SumStockOutOrderInfoItems.Add(new StockOrderInfoSumViewModel());
        }
    }
}
