/*
 * Holds a sale order's OrderId and OrderSn plus an integer ExitTime. Each setter stores its value
 * and notifies bound views.
 */
namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    public class SaleOrderSuccessViewModel : PropertyChangedBase
    {
        private string orderId;
        public string OrderId
        {
            get { return orderId; }
            set
            {
                orderId = value;
                NotifyPropertyChanged("OrderId");
            }
        }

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

        /// <summary>
        /// ExitTime starts at 3 and raises a notification on every assignment, so a view bound to
        /// it refreshes each time it changes.
        /// </summary>
        private int exitTime = 3;
        public int ExitTime
        {
            get { return exitTime; }
            set
            {
                exitTime = value;
                NotifyPropertyChanged("ExitTime");
            }

        }

    }
}
