/*
 * One row of the suppliers' remaining stock list: supplier identity and contact details, product
 * and feature counts, and remaining volume and tonnage. Every property stores its value and raises
 * a change notification, without comparing against the old value and without deriving any field
 * from another.
 */
namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 供应商剩余货品情况视图模型类
    /// </summary>
    public class ShipperRemainInfoViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 供应商ID
        /// </summary>
        public string ShipperId
        {
            get => shipperId;
            set
            {
                shipperId = value;
                NotifyPropertyChanged(nameof(ShipperId));
            }
        }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string ShipperName
        {
            get => shipperName;
            set
            {
                shipperName = value;
                NotifyPropertyChanged(nameof(ShipperName));
            }
        }

        /// <summary>
        /// 供应商手机号码
        /// </summary>
        public string ShipperPhone
        {
            get => shipperPhone;
            set
            {
                shipperPhone = value;
                NotifyPropertyChanged(nameof(ShipperPhone));
            }
        }

        /// <summary>
        /// 供应商图片地址
        /// </summary>
        public string ImageUrl
        {
            get => imageUrl;
            set
            {
                // Stored as given; nothing here loads the image or checks that the text is a
                // usable address.
                imageUrl = value;
                NotifyPropertyChanged(nameof(ImageUrl));
            }
        }

        /// <summary>
        /// 货品数量
        /// </summary>
        public long ProductNumber
        {
            get => productNumber;
            set
            {
                productNumber = value;
                NotifyPropertyChanged(nameof(ProductNumber));
            }
        }

        /// <summary>
        /// 品类数量
        /// </summary>
        public long FeatureNumber
        {
            get => featureNumber;
            set
            {
                featureNumber = value;
                NotifyPropertyChanged(nameof(FeatureNumber));
            }
        }

        /// <summary>
        /// 剩余量
        /// </summary>
        public double RemainVolume
        {
            get => remainVolume;
            set
            {
                // RemainVolume and RemainTonnage are independent; the row does not convert one
                // into the other, so both have to be supplied.
                remainVolume = value;
                NotifyPropertyChanged(nameof(RemainVolume));
            }
        }

        /// <summary>
        /// 剩余吨数
        /// </summary>
        public double RemainTonnage
        {
            get => _remainTonnage;
            set
            {
                _remainTonnage = value;
                NotifyPropertyChanged(nameof(RemainTonnage));
            }
        }

        private string shipperId;
        private string shipperName;
        private string shipperPhone;
        private string imageUrl;
        /// <summary>
        /// Counts are long and amounts double; all default to 0, so an unfilled row shows zeros.
        /// </summary>
        private long productNumber;
        private long featureNumber;
        private double remainVolume;
        private double _remainTonnage;
    }
}
