/*
 * Holds the identifiers of an order and one of its items, plus an item count, as bindable values
 * for a delete confirmation. Each setter stores the value and then raises a change notification
 * through the base class, without comparing against the old value, so assigning the same value
 * still notifies.
 */
namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 确认删除视图模型类
    /// </summary>
    public class CollectOrderConfirmDeleteDataViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderId
        {
            get => orderId;
            set
            {
                orderId = value;
                NotifyPropertyChanged(nameof(OrderId));
            }
        }

        /// <summary>
        /// 订单项ID
        /// </summary>
        public string OrderItemId
        {
            get => orderItemId;
            set
            {
                orderItemId = value;
                NotifyPropertyChanged(nameof(OrderItemId));
            }
        }

        /// <summary>
        /// 订单项目数量
        /// </summary>
        public int OrderItemCount
        {
            get => orderItemCount;
            set
            {
                orderItemCount = value;
                NotifyPropertyChanged(nameof(OrderItemCount));
            }
        }

        private string orderId;
        private string orderItemId;
        /// <summary>
        /// A plain int with no range check, so zero and negative counts are stored as given.
        /// </summary>
        private int orderItemCount;
    }
}
