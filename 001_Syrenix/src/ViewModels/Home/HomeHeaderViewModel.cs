/*
 * Holds one purchase summary: a long order count, tonnage and volume as doubles, and money amounts
 * as decimals. Each setter calls NotifyPropertyChanged.
 */
namespace Syrenix.ViewModels.Home
{
    /// <summary>
    /// 视图模型：收购汇总（首页今日、昨日，年度汇总）
    /// </summary>
    public class HomeHeaderViewModel : PropertyChangedBase
    {
        long purchaseOrderCount;
        public long PurchaseOrderCount { get { return purchaseOrderCount; } set { purchaseOrderCount = value; NotifyPropertyChanged("PurchaseOrderCount"); } }

        double purchaseTonnage;
        public double PurchaseTonnage { get { return purchaseTonnage; } set { purchaseTonnage = value; NotifyPropertyChanged("PurchaseTonnage"); } }

        double purchaseVolume;
        public double PurchaseVolume { get { return purchaseVolume; } set { purchaseVolume = value; NotifyPropertyChanged("PurchaseVolume"); } }

        decimal purchasePrice;
        public decimal PurchasePrice { get { return purchasePrice; } set { purchasePrice = value; NotifyPropertyChanged("PurchasePrice"); } }

        /// <summary>
        /// Set directly and not derived here from PurchasePrice and PurchaseTonnage or
        /// PurchaseVolume, so it can disagree with them if only some fields are updated.
        /// </summary>
        decimal avgPrice;
        public decimal AvgPrice { get { return avgPrice; } set { avgPrice = value; NotifyPropertyChanged("AvgPrice"); } }
    }
}
