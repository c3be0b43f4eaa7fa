/*
 * Carries one stock-in order line for display: Sequence, Id, product Id and name, Amount,
 * SingleVolume, Volume and Tunnage, each setter raising a change notice.
 */
namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockInOrderInfoDialog
    /// </summary>
    public class StockInOrderInfoItemViewModel : PropertyChangedBase
    {
        string sequence;
        public string Sequence { get { return sequence; } set { sequence = value; NotifyPropertyChanged("Sequence"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string productId;
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        /// <summary>
        /// Unlike StockInItemViewModel, setting Amount or SingleVolume here does not recompute
        /// Volume, and no owner is told; every value is shown as supplied.
        /// </summary>
        long? amount;
        public long? Amount { get { return amount; } set { amount = value; NotifyPropertyChanged("Amount"); } }

        double? singleVolume;
        public double? SingleVolume { get { return singleVolume; } set { singleVolume = value; NotifyPropertyChanged("SingleVolume"); } }

        double? volume;
        public double? Volume { get { return volume; } set { volume = value; NotifyPropertyChanged("Volume"); } }

        /// <summary>
        /// Tunnage is a non-nullable double that starts at 0, while the other numbers are nullable.
        /// </summary>
        double tunnage;
        public double Tunnage { get { return tunnage; } set { tunnage = value; NotifyPropertyChanged("Tunnage"); } }
    }
}
