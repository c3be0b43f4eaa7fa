/*
 * Represents one row of the shipper ranking: the rank as text, the shipper's identity and phone,
 * and the collected and sold volume and tonnage. Each setter stores its value and raises a change
 * notification under its property name.
 */
namespace Syrenix.ViewModels.PurchaseSale.Report
{
    public class ReportRankingShipperViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Rank is a string, so it is displayed exactly as given. If a view sorted by it, it would
        /// sort as text rather than numerically, putting "10" before "2".
        /// </summary>
        private string rank;
        public string Rank
        {
            get { return rank; }
            set
            {
                rank = value;
                NotifyPropertyChanged("Rank");
            }
        }

        private string shipperId;
        public string ShipperId
        {
            get { return shipperId; }
            set
            {
                shipperId = value;
                NotifyPropertyChanged("ShipperId");
            }
        }

        private string shipperName;
        public string ShipperName
        {
            get { return shipperName; }
            set
            {
                shipperName = value;
                NotifyPropertyChanged("ShipperName");
            }
        }

        private string shipperPhone;
        public string ShipperPhone
        {
            get { return shipperPhone; }
            set
            {
                shipperPhone = value;
                NotifyPropertyChanged("ShipperPhone");
            }
        }

        /// <summary>
        /// The collect and sale figures are four independent doubles. No setter derives one from
        /// another or checks its sign.
        /// </summary>
        private double collectVolume;
        public double CollectVolume
        {
            get { return collectVolume; }
            set
            {
                collectVolume = value;
                NotifyPropertyChanged("CollectVolume");
            }
        }

        private double collectTonnage;
        public double CollectTonnage
        {
            get { return collectTonnage; }
            set
            {
                collectTonnage = value;
                NotifyPropertyChanged("CollectTonnage");
            }
        }

        private double saleVolume;
        public double SaleVolume
        {
            get { return saleVolume; }
            set
            {
                saleVolume = value;
                NotifyPropertyChanged("SaleVolume");
            }
        }

        private double saleTonnage;
        public double SaleTonnage
        {
            get { return saleTonnage; }
            set
            {
                saleTonnage = value;
                NotifyPropertyChanged("SaleTonnage");
            }
        }
    }
}
