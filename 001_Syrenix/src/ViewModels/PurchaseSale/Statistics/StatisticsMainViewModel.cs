/*
 * Holds the inputs and results of a statistics page: an optional date range, two pairs of
 * StatisticsInfoViewModel lists (Collect and Sale, each with a Sum list beside it), the shipper
 * and product lists, and company contact text. Every setter stores the value and raises a change
 * notice under a hand-written name. It does no equality check, so assigning the same value still
 * notifies. Nothing here fills or computes the lists; they start empty and are filled from
 * outside.
 */
using System;
using System.Collections.ObjectModel;
using Syrenix.ViewModels.PurchaseSale.Remain;

namespace Syrenix.ViewModels.PurchaseSale.Statistics
{
    /// <summary>
    /// 视图模型：StatisticsMainPage
    /// </summary>
    public class StatisticsMainViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Both dates are nullable, and null means that bound is unset. Nothing here checks that
        /// StartDateTime comes before EndDateTime.
        /// </summary>
        DateTime? startDateTime;
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        /// <summary>
        /// The Collect rows and the Sale rows each have a matching Sum list of the same row type.
        /// Keeping a detail list and its sum in step is left to the code that fills them.
        /// </summary>
        ObservableCollection<StatisticsInfoViewModel> collectStatisticsInfos = new ObservableCollection<StatisticsInfoViewModel>();
        public ObservableCollection<StatisticsInfoViewModel> CollectStatisticsInfos { get { return collectStatisticsInfos; } set { collectStatisticsInfos = value; NotifyPropertyChanged("CollectStatisticsInfos"); } }

        ObservableCollection<StatisticsInfoViewModel> sumCollectStatisticsInfos = new ObservableCollection<StatisticsInfoViewModel>();
        public ObservableCollection<StatisticsInfoViewModel> SumCollectStatisticsInfos { get { return sumCollectStatisticsInfos; } set { sumCollectStatisticsInfos = value; NotifyPropertyChanged("SumCollectStatisticsInfos"); } }

        ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();
        public ObservableCollection<ShipperViewModel> Shippers { get { return shippers; } set { shippers = value; NotifyPropertyChanged("Shippers"); } }

        ObservableCollection<StatisticsInfoViewModel> saleStatisticsInfos = new ObservableCollection<StatisticsInfoViewModel>();
        public ObservableCollection<StatisticsInfoViewModel> SaleStatisticsInfos { get { return saleStatisticsInfos; } set { saleStatisticsInfos = value; NotifyPropertyChanged("SaleStatisticsInfos"); } }

        ObservableCollection<StatisticsInfoViewModel> sumSaleStatisticsInfos = new ObservableCollection<StatisticsInfoViewModel>();
        public ObservableCollection<StatisticsInfoViewModel> SumSaleStatisticsInfos { get { return sumSaleStatisticsInfos; } set { sumSaleStatisticsInfos = value; NotifyPropertyChanged("SumSaleStatisticsInfos"); } }

        ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();
        public ObservableCollection<ProductViewModel> Products { get { return products; } set { products = value; NotifyPropertyChanged("Products"); } }

        /// <summary>
        /// The notice names are string literals, so renaming a property here also needs its string
        /// changed, or bound views stop updating.
        /// </summary>
        string companyName;
        public string CompanyName { get { return companyName; } set { companyName = value; NotifyPropertyChanged("CompanyName"); } }

        string contactName;
        public string ContactName { get { return contactName; } set { contactName = value; NotifyPropertyChanged("ContactName"); } }

        string contactPhone;
        public string ContactPhone { get { return contactPhone; } set { contactPhone = value; NotifyPropertyChanged("ContactPhone"); } }
    }
}
