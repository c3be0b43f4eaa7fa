/*
 * Models one stock-in line that keeps its weight and its order's totals current. Setting Amount or
 * SingleVolume calls Weigh, which assigns Volume, and Volume's setter calls owner.Summary. Weigh
 * counts null as 0, so Volume becomes 0 rather than null.
 */
namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockInPage
    /// </summary>
    public class StockInItemViewModel : PropertyChangedBase
    {
        // The order whose totals follow this line.
        readonly StockInViewModel owner;

        /// <summary>
        /// owner must be non-null before Volume is set, since Volume's setter calls owner.Summary.
        /// </summary>
        public StockInItemViewModel(StockInViewModel owner)
        {
            this.owner = owner;
        }

        string sequence;
        public string Sequence { get { return sequence; } set { sequence = value; NotifyPropertyChanged("Sequence"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string productId;
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        long? amount;
        /// <summary>
        /// Example: Amount 4 with SingleVolume 2.5 gives Volume 10, and Amount null gives 0. A
        /// Volume set directly is overwritten the next time either input changes.
        /// </summary>
        public long? Amount { get { return amount; } set { amount = value; NotifyPropertyChanged("Amount"); Weigh(); } }

        double? volume;
        public double? Volume { get { return volume; } set { volume = value; NotifyPropertyChanged("Volume"); owner.Summary(); } }

        double? singleVolume;
        public double? SingleVolume { get { return singleVolume; } set { singleVolume = value; NotifyPropertyChanged("SingleVolume"); Weigh(); } }

        // The weight of a line is its pieces times the weight of one.
        void Weigh()
        {
            Volume = (amount ?? 0) * (singleVolume ?? 0);
        }
    }
}
