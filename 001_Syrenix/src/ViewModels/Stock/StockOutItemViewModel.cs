namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockOutPage 的一行（或可选的商品）及其库存
    /// </summary>
    public class StockOutItemViewModel : PropertyChangedBase
    {
        // The order whose totals follow this line.
        readonly StockOutViewModel owner;

        public StockOutItemViewModel(StockOutViewModel owner)
        {
            this.owner = owner;
        }

        int sequence;
        public int Sequence { get { return sequence; } set { sequence = value; NotifyPropertyChanged("Sequence"); } }

        string productId;
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        long? amount;
        public long? Amount { get { return amount; } set { amount = value; NotifyPropertyChanged("Amount"); Weigh(); } }

        double? singleVolume;
        public double? SingleVolume { get { return singleVolume; } set { singleVolume = value; NotifyPropertyChanged("SingleVolume"); Weigh(); } }

        double? volume;
        public double? Volume { get { return volume; } set { volume = value; NotifyPropertyChanged("Volume"); owner.Summary(); } }

        /// <summary>
        /// The pieces in stock.
        /// </summary>
        long stockAmount;
        public long StockAmount { get { return stockAmount; } set { stockAmount = value; NotifyPropertyChanged("StockAmount"); } }

        /// <summary>
        /// The weight in stock.
        /// </summary>
        double stockVolume;
        public double StockVolume { get { return stockVolume; } set { stockVolume = value; NotifyPropertyChanged("StockVolume"); } }

        // The weight of a line is its pieces times the weight of one.
        void Weigh()
        {
            Volume = (amount ?? 0) * (singleVolume ?? 0);
        }
    }
}
