/*
 * Holds one totals row for an order-info dialog. Pieces are a nullable count, and volume and
 * tonnage are text, with each setter raising a change notice.
 */
namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockInOrderInfoDialog、StockOutOrderInfoDialog 的合计行
    /// </summary>
    public class StockOrderInfoSumViewModel : PropertyChangedBase
    {
        long? amount;
        public long? Amount { get { return amount; } set { amount = value; NotifyPropertyChanged("Amount"); } }

        /// <summary>
        /// Volume is kept as text, so whoever fills the row does the formatting.
        /// </summary>
        string volume;
        public string Volume { get { return volume; } set { volume = value; NotifyPropertyChanged("Volume"); } }

        string tonnage;
        public string Tonnage { get { return tonnage; } set { tonnage = value; NotifyPropertyChanged("Tonnage"); } }
    }
}
