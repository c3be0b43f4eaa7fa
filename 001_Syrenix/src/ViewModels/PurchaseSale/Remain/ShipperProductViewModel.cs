/*
 * One shipper-and-product row of collect, sale and remain figures, each group with an amount,
 * volume, total price, average price and tonnage. All figures are nullable, so an absent value
 * stays distinct from zero, and no figure is derived from another here. Each setter raises
 * PropertyChanged with its literal property name.
 */
namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 视图模型：RemainDetailViewModel
    /// </summary>
    public class ShipperProductViewModel : PropertyChangedBase
    {
        string shipperName;
        public string ShipperName { get { return shipperName; } set { shipperName = value; NotifyPropertyChanged("ShipperName"); } }

        string shipperId;
        public string ShipperId { get { return shipperId; } set { shipperId = value; NotifyPropertyChanged("ShipperId"); } }

        string productId;
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        /// <summary>
        /// Null until set; a bound TextBlock shows it as empty text, while 0 would show as a
        /// number.
        /// </summary>
        double? collectAmount;
        public double? CollectAmount { get { return collectAmount; } set { collectAmount = value; NotifyPropertyChanged("CollectAmount"); } }

        double? collectVolume;
        public double? CollectVolume { get { return collectVolume; } set { collectVolume = value; NotifyPropertyChanged("CollectVolume"); } }

        /// <summary>
        /// Prices are decimal? while amounts, volumes and tonnages are double?, so combining them
        /// needs an explicit conversion, and a null operand makes a lifted result null.
        /// </summary>
        decimal? collectPrice;
        public decimal? CollectPrice { get { return collectPrice; } set { collectPrice = value; NotifyPropertyChanged("CollectPrice"); } }

        /// <summary>
        /// CollectTunnage and SaleTunnage are spelled differently from RemainTonnage; a binding
        /// path must match each declared name exactly or it will not resolve.
        /// </summary>
        double? collectTunnage;
        public double? CollectTunnage { get { return collectTunnage; } set { collectTunnage = value; NotifyPropertyChanged("CollectTunnage"); } }

        /// <summary>
        /// Not recomputed when CollectPrice or CollectVolume change; the caller sets it directly.
        /// </summary>
        decimal? collectAvgPrice;
        public decimal? CollectAvgPrice { get { return collectAvgPrice; } set { collectAvgPrice = value; NotifyPropertyChanged("CollectAvgPrice"); } }

        double? saleAmount;
        public double? SaleAmount { get { return saleAmount; } set { saleAmount = value; NotifyPropertyChanged("SaleAmount"); } }

        double? saleVolume;
        public double? SaleVolume { get { return saleVolume; } set { saleVolume = value; NotifyPropertyChanged("SaleVolume"); } }

        decimal? salePrice;
        public decimal? SalePrice { get { return salePrice; } set { salePrice = value; NotifyPropertyChanged("SalePrice"); } }

        decimal? saleAvgPrice;
        public decimal? SaleAvgPrice { get { return saleAvgPrice; } set { saleAvgPrice = value; NotifyPropertyChanged("SaleAvgPrice"); } }

        double? saleTunnage;
        public double? SaleTunnage { get { return saleTunnage; } set { saleTunnage = value; NotifyPropertyChanged("SaleTunnage"); } }

        /// <summary>
        /// Remain figures are held as given and are not updated when collect or sale values change.
        /// </summary>
        double? remainAmount;
        public double? RemainAmount { get { return remainAmount; } set { remainAmount = value; NotifyPropertyChanged("RemainAmount"); } }

        double? remainVolume;
        public double? RemainVolume { get { return remainVolume; } set { remainVolume = value; NotifyPropertyChanged("RemainVolume"); } }

        decimal? remainPrice;
        public decimal? RemainPrice { get { return remainPrice; } set { remainPrice = value; NotifyPropertyChanged("RemainPrice"); } }

        decimal? remainAvgPrice;
        public decimal? RemainAvgPrice { get { return remainAvgPrice; } set { remainAvgPrice = value; NotifyPropertyChanged("RemainAvgPrice"); } }

        double? remainTonnage;
        public double? RemainTonnage { get { return remainTonnage; } set { remainTonnage = value; NotifyPropertyChanged("RemainTonnage"); } }
    }
}
