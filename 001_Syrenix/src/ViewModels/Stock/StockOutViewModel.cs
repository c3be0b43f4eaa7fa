/*
 * Holds the state of an outbound-order page: the chosen stock, customer and account ids with their
 * option lists, header fields, the order lines, the products to pick from, and two totals. Each
 * line is a StockOutItemViewModel. Setting its Amount or SingleVolume sets its Volume, and setting
 * Volume calls back into Summary here, so editing a line recomputes TotalAmount and TotalVolume.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockOutPage
    /// </summary>
    public class StockOutViewModel : PropertyChangedBase
    {
        /// <summary>
        /// SelectedStockId holds only the id; the matching StockViewModel, if any, is in Stocks,
        /// and nothing here checks that it is present.
        /// </summary>
        string selectedStockId;
        public string SelectedStockId { get { return selectedStockId; } set { selectedStockId = value; NotifyPropertyChanged("SelectedStockId"); } }

        ObservableCollection<StockViewModel> stocks = new ObservableCollection<StockViewModel>();
        public ObservableCollection<StockViewModel> Stocks { get { return stocks; } set { stocks = value; NotifyPropertyChanged("Stocks"); } }

        string selectedCustomerId;
        public string SelectedCustomerId { get { return selectedCustomerId; } set { selectedCustomerId = value; NotifyPropertyChanged("SelectedCustomerId"); } }

        ObservableCollection<ShipperViewModel> customers = new ObservableCollection<ShipperViewModel>();
        public ObservableCollection<ShipperViewModel> Customers { get { return customers; } set { customers = value; NotifyPropertyChanged("Customers"); } }

        string selectedAccountId;
        public string SelectedAccountId { get { return selectedAccountId; } set { selectedAccountId = value; NotifyPropertyChanged("SelectedAccountId"); } }

        ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();
        public ObservableCollection<AccountViewModel> Accounts { get { return accounts; } set { accounts = value; NotifyPropertyChanged("Accounts"); } }

        string orderId;
        public string OrderId { get { return orderId; } set { orderId = value; NotifyPropertyChanged("OrderId"); } }

        string sn;
        public string Sn { get { return sn; } set { sn = value; NotifyPropertyChanged("Sn"); } }

        DateTime? orderTime;
        public DateTime? OrderTime { get { return orderTime; } set { orderTime = value; NotifyPropertyChanged("OrderTime"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        decimal otherPrice;
        public decimal OtherPrice { get { return otherPrice; } set { otherPrice = value; NotifyPropertyChanged("OtherPrice"); } }

        string workerName;
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }

        /// <summary>
        /// These are the order's lines and the only collection that Summary adds up.
        /// </summary>
        ObservableCollection<StockOutItemViewModel> stockProductItems = new ObservableCollection<StockOutItemViewModel>();
        public ObservableCollection<StockOutItemViewModel> StockProductItems { get { return stockProductItems; } set { stockProductItems = value; NotifyPropertyChanged("StockProductItems"); } }

        /// <summary>
        /// The products in stock of the chosen stock and customer, with their remain.
        /// </summary>
        ObservableCollection<StockOutItemViewModel> products = new ObservableCollection<StockOutItemViewModel>();
        /// <summary>
        /// Items here are also StockOutItemViewModel. If one was built with this page as owner,
        /// editing it still calls Summary, though its values never enter the totals.
        /// </summary>
        public ObservableCollection<StockOutItemViewModel> Products { get { return products; } set { products = value; NotifyPropertyChanged("Products"); } }

        /// <summary>
        /// TotalAmount is written only by Summary. Adding or removing a line does not refresh it;
        /// only a line's Volume being set or a direct Summary call does.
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
            // Missing amounts count as 0, so lines with Amount 3, null and 5 give 8. The long sum
            // is checked and throws OverflowException on overflow.
            TotalAmount = StockProductItems.Sum(x => x.Amount ?? 0);
            // Volumes 2.5, null and 1.5 give 4.0. An empty StockProductItems gives 0 for both
            // totals.
            TotalVolume = StockProductItems.Sum(x => x.Volume ?? 0);
        }
    }
}
