/*
 * Holds a stock-in entry form: the selected customer, stock and account Ids with their lists,
 * header fields such as Sn, OrderTime, Remark and OtherPrice, company and worker text, the product
 * list, and StockProductItems with their totals. Each StockInItemViewModel created with this
 * object as owner calls Summary whenever its Volume is set, including through Amount or
 * SingleVolume. This keeps TotalAmount and TotalVolume in step with edits to existing lines.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockInPage
    /// </summary>
    public class StockInViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The selected Ids are plain strings and are not checked against any of the lists here.
        /// </summary>
        string selectedCustomerId;
        public string SelectedCustomerId { get { return selectedCustomerId; } set { selectedCustomerId = value; NotifyPropertyChanged("SelectedCustomerId"); } }

        ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();
        public ObservableCollection<ShipperViewModel> Shippers { get { return shippers; } set { shippers = value; NotifyPropertyChanged("Shippers"); } }

        string selectedStockId;
        public string SelectedStockId { get { return selectedStockId; } set { selectedStockId = value; NotifyPropertyChanged("SelectedStockId"); } }

        ObservableCollection<StockViewModel> stocks = new ObservableCollection<StockViewModel>();
        public ObservableCollection<StockViewModel> Stocks { get { return stocks; } set { stocks = value; NotifyPropertyChanged("Stocks"); } }

        string sn;
        public string Sn { get { return sn; } set { sn = value; NotifyPropertyChanged("Sn"); } }

        /// <summary>
        /// OrderTime is nullable, and null means no time was picked; nothing here fills in the
        /// current time.
        /// </summary>
        DateTime? orderTime;
        public DateTime? OrderTime { get { return orderTime; } set { orderTime = value; NotifyPropertyChanged("OrderTime"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        decimal otherPrice;
        public decimal OtherPrice { get { return otherPrice; } set { otherPrice = value; NotifyPropertyChanged("OtherPrice"); } }

        /// <summary>
        /// Adding, removing or replacing lines does not call Summary in this class. The totals stay
        /// as they were until a line's Volume is set or Summary is called directly.
        /// </summary>
        ObservableCollection<StockInItemViewModel> stockProductItems = new ObservableCollection<StockInItemViewModel>();
        public ObservableCollection<StockInItemViewModel> StockProductItems { get { return stockProductItems; } set { stockProductItems = value; NotifyPropertyChanged("StockProductItems"); } }

        string orderId;
        public string OrderId { get { return orderId; } set { orderId = value; NotifyPropertyChanged("OrderId"); } }

        string selectedAccountId;
        public string SelectedAccountId { get { return selectedAccountId; } set { selectedAccountId = value; NotifyPropertyChanged("SelectedAccountId"); } }

        string workerId;
        public string WorkerId { get { return workerId; } set { workerId = value; NotifyPropertyChanged("WorkerId"); } }

        string workerName;
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }

        string companyName;
        public string CompanyName { get { return companyName; } set { companyName = value; NotifyPropertyChanged("CompanyName"); } }

        string companyAddress;
        public string CompanyAddress { get { return companyAddress; } set { companyAddress = value; NotifyPropertyChanged("CompanyAddress"); } }

        string companyPhone;
        public string CompanyPhone { get { return companyPhone; } set { companyPhone = value; NotifyPropertyChanged("CompanyPhone"); } }

        ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();
        public ObservableCollection<AccountViewModel> Accounts { get { return accounts; } set { accounts = value; NotifyPropertyChanged("Accounts"); } }

        ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();
        public ObservableCollection<ProductViewModel> Products { get { return products; } set { products = value; NotifyPropertyChanged("Products"); } }

        /// <summary>
        /// TotalAmount and TotalVolume are ordinary settable properties. Summary overwrites them,
        /// so a value set directly lasts only until the next Summary.
        /// </summary>
        long totalAmount;
        public long TotalAmount { get { return totalAmount; } set { totalAmount = value; NotifyPropertyChanged("TotalAmount"); } }

        double totalVolume;
        public double TotalVolume { get { return totalVolume; } set { totalVolume = value; NotifyPropertyChanged("TotalVolume"); } }

        /// <summary>
        /// Totals the pieces and the weight of the lines.
        /// </summary>
        public void Summary()
        {
            // Null Amount and Volume count as 0, and an empty list gives 0 and 0.0. Example: lines
            // (Amount 4, Volume 10.0) and (Amount 2, Volume 3.0) give TotalAmount 6 and
            // TotalVolume 13.0. The long Sum uses checked arithmetic, so a total beyond
            // long.MaxValue throws OverflowException.
            TotalAmount = StockProductItems.Sum(x => x.Amount ?? 0);
            TotalVolume = StockProductItems.Sum(x => x.Volume ?? 0);
        }
    }
}
