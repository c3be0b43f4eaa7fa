/*
 * Per-product summary of remaining stock: product identity with total volume, total price, average
 * price and tonnage. Each setter only stores and notifies, so AvgPrice is not derived here from
 * TotalPrice and TotalVolume, and no division by a zero volume happens in this class.
 */
namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 剩余统计信息视图模型类
    /// </summary>
    public class StatisticsInfoViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 货品ID
        /// </summary>
        public string ProductId
        {
            get => productId;
            set
            {
                productId = value;
                NotifyPropertyChanged(nameof(ProductId));
            }
        }

        /// <summary>
        /// 货品名称
        /// </summary>
        public string ProductName
        {
            get => productName;
            set
            {
                productName = value;
                NotifyPropertyChanged(nameof(ProductName));
            }
        }

        /// <summary>
        /// 总体积
        /// </summary>
        public double TotalVolume
        {
            get => totalVolume;
            set
            {
                totalVolume = value;
                NotifyPropertyChanged(nameof(TotalVolume));
            }
        }

        /// <summary>
        /// 总价格
        /// </summary>
        public decimal TotalPrice
        {
            get => totalPrice;
            set
            {
                totalPrice = value;
                NotifyPropertyChanged(nameof(TotalPrice));
            }
        }

        /// <summary>
        /// 平均价格
        /// </summary>
        public decimal AvgPrice
        {
            get => avgPrice;
            set
            {
                avgPrice = value;
                NotifyPropertyChanged(nameof(AvgPrice));
            }
        }

        /// <summary>
        /// 吨数
        /// </summary>
        public double Tunnage
        {
            get => tunnage;
            set
            {
                // Kept as its own double rather than computed from TotalVolume, so it matches the
                // volume only if the caller assigns both from the same source.
                tunnage = value;
                NotifyPropertyChanged(nameof(Tunnage));
            }
        }

        private string productId;
        private string productName;
        /// <summary>
        /// Volumes and tonnage are double while the prices are decimal, the same split used in the
        /// purchase and stock models above.
        /// </summary>
        private double totalVolume;
        private decimal totalPrice;
        private decimal avgPrice;
        private double tunnage;
    }
}
