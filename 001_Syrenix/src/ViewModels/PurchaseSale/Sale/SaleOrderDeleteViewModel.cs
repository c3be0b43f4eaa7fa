/*
 * Carries only the Id of the sale order being deleted; assigning OrderId stores it and raises a
 * change notice named OrderId.
 */
using NLog;
using System.Windows;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 出售订单 - 删除
    /// </summary>
    public class SaleOrderDeleteViewModel : PropertyChangedBase
    {
        private string orderId;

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
    }
}
