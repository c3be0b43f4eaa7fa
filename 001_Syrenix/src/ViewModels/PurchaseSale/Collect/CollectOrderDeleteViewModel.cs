/*
 * Carries a single order identifier for a delete action; its setter stores the value and then
 * raises a change notification for OrderId on every assignment.
 */
namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 采购挂单删除视图模型类
    /// </summary>
    public class CollectOrderDeleteViewModel : PropertyChangedBase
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

        private string orderId;
    }
}
