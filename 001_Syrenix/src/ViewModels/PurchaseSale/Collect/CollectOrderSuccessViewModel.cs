/*
 * Holds the data for the purchase-success window: the saved order's ID and the number of seconds
 * before the window exits, which defaults to 3.
 */
using Syrenix.SDK;

namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 收购成功窗体-视图模型数据
    /// </summary>
    public class CollectOrderSuccessViewModel:PropertyChangedBase
    {
        int exitTime = 3;

        string orderId;
        /// <summary>
        /// 主单Id
        /// </summary>
        public string OrderId { get { return orderId; } set { orderId = value; NotifyPropertyChanged("OrderId"); } }

        /// <summary>
        /// 窗体退出时间 （单位：秒）
        /// </summary>
        public int ExitTime { get { return exitTime; } set { exitTime = value; NotifyPropertyChanged("ExitTime"); } }


    }
}
