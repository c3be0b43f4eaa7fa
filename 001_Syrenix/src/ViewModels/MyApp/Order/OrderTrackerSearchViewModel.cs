
/*
 * Holds one search-result row with an order time and an order serial number, both stored as text
 * exactly as supplied. Each setter stores the value and raises change notification, without
 * comparing old and new values.
 */
namespace Syrenix.ViewModels.MyApp.Order
{
    /// <summary>
    /// 订单跟踪编辑
    /// </summary>
    public class OrderTrackerSearchViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 下单时间
        /// </summary>
        private string orderTime;
        /// <summary>
        /// Text rather than a date, so no parsing or ordering as a date happens here.
        /// </summary>
        public string OrderTime
        {
            get { return orderTime; }
            set
            {
                orderTime = value;
                NotifyPropertyChanged("OrderTime");
            }
        }
        /// <summary>
        /// 流水号
        /// </summary>
        private string orderSn;
        public string OrderSn
        {
            get { return orderSn; }
            set
            {
                orderSn = value;
                NotifyPropertyChanged("OrderSn");
            }
        }
    }
}
