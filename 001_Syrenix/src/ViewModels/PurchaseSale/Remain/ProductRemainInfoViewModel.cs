/*
 * Carries one product's remaining-stock figures for display: its identity, an image URL string,
 * two long counts, and the remaining volume and tonnage. Each setter stores its value and raises a
 * change notification under the property's name through PropertyChangedBase.
 */
using Syrenix.ViewModels;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    public class ProductRemainInfoViewModel : PropertyChangedBase
    {
        private string productId;
        public string ProductId
        {
            get { return productId; }
            set
            {
                productId = value;
                NotifyPropertyChanged("ProductId");
            }
        }

        private string productName;
        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
                NotifyPropertyChanged("ProductName");
            }
        }

        private string productImageUrl;
        public string ProductImageUrl
        {
            get { return productImageUrl; }
            set
            {
                productImageUrl = value;
                NotifyPropertyChanged("ProductImageUrl");
            }
        }

        /// <summary>
        /// The counts are longs and the measures are doubles. No setter validates or relates them,
        /// so a negative or inconsistent value is stored and shown exactly as given.
        /// </summary>
        private long productNumber;
        public long ProductNumber
        {
            get { return productNumber; }
            set
            {
                productNumber = value;
                NotifyPropertyChanged("ProductNumber");
            }
        }

        private long shipperNumber;
        public long ShipperNumber
        {
            get{ return shipperNumber; }
            set
            {
                shipperNumber = value;
                NotifyPropertyChanged("ShipperNumber");
            }
        }

        /// <summary>
        /// RemainVolume and RemainTonnage are independent; setting one does not recompute the
        /// other.
        /// </summary>
        private double remainVolume;
        public double RemainVolume
        {
            get { return remainVolume; }
            set
            {
                remainVolume = value;
                NotifyPropertyChanged("RemainVolume");
            }
        }

        private double remainTonnage;
        public double RemainTonnage
        {
            get { return remainTonnage; }
            set
            {
                remainTonnage = value;
                NotifyPropertyChanged("RemainTonnage");
            }
        }
    }
}
