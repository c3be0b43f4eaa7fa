/*
 * Holds the order Id, order item Id and item count shown when deletion of a sale order's data is
 * confirmed; each setter stores the value and then raises a change notice under the property's own
 * name so bound controls refresh.
 */
using System.Windows;
using NLog;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 出售订单 - 确认删除数据
    /// </summary>
    public class SaleOrderConfirmDeleteDataViewModel : PropertyChangedBase
    {
        private string orderId;
        private string orderItemId;
        /// <summary>
        /// Plain int, so it reads 0 until a count is assigned.
        /// </summary>
        private int orderItemCount;

        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderId
        {
            get { return orderId; }
            set
            {
                orderId = value;
                NotifyPropertyChanged("OrderId");
            }
        }
        /// <summary>
        /// 订单项Id
        /// </summary>
        public string OrderItemId
        {
            get { return orderItemId; }
            set
            {
                orderItemId = value;
                NotifyPropertyChanged("OrderItemId");
            }
        }
        /// <summary>
        /// 订单项统计
        /// </summary>
        public int OrderItemCount
        {
            get { return orderItemCount; }
            set
            {
                orderItemCount = value;
                NotifyPropertyChanged("OrderItemCount");
            }
        }
    }
}
