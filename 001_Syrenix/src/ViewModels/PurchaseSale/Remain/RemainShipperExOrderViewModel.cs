/*
 * Backs one supplier's trading history for one product: a pageable list of exchange orders, plus
 * totals of collected, sold and remaining volume and the order count. All values are set from
 * outside, and the setters only store and notify. The totals are therefore not derived from the
 * rows held in ShipperExchangeOrders. Paging defaults to page 1 with 50 rows.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 供应商交易情况视图模型类
    /// </summary>
    public class RemainShipperExOrderViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 供应商交易情况集合
        /// </summary>
        public ObservableCollection<ProductExchangeOrderViewModel> ShipperExchangeOrders
        {
            get => shipperExchangeOrders;
            set
            {
                shipperExchangeOrders = value;
                NotifyPropertyChanged(nameof(ShipperExchangeOrders));
            }
        }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public string ShipperId
        {
            get => shipperId;
            set
            {
                // ShipperId and ProductId identify the pair whose orders are listed. Changing them
                // only notifies and does not clear ShipperExchangeOrders, so the old rows remain
                // until the caller reloads.
                shipperId = value;
                NotifyPropertyChanged(nameof(ShipperId));
            }
        }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string ShipperName
        {
            get => shipperName;
            set
            {
                shipperName = value;
                NotifyPropertyChanged(nameof(ShipperName));
            }
        }

        /// <summary>
        /// 货品ID
        /// </summary>
        public string ProductId
        {
            get => productId;
            set
            {
                productId = value;
                NotifyPropertyChanged(nameof(ProductId));
            }
        }

        /// <summary>
        /// 货品名称
        /// </summary>
        public string ProductName
        {
            get => productName;
            set
            {
                productName = value;
                NotifyPropertyChanged(nameof(ProductName));
            }
        }

        /// <summary>
        /// 分页索引
        /// </summary>
        public int PageIndex
        {
            get => pageIndex;
            set
            {
                // Starts at 1, and no lower bound is enforced, so 0 or negative values are stored
                // as given.
                pageIndex = value;
                NotifyPropertyChanged(nameof(PageIndex));
            }
        }

        /// <summary>
        /// 分页记录数
        /// </summary>
        public int PageSize
        {
            get => pageSize;
            set
            {
                pageSize = value;
                NotifyPropertyChanged(nameof(PageSize));
            }
        }

        /// <summary>
        /// 总收购量
        /// </summary>
        public double TotalCollectVolume
        {
            get => totalCollectVolume;
            set
            {
                // The three volume totals are independent doubles; TotalRemainVolume is not
                // computed here as collected minus sold, so whatever the caller assigns is what is
                // shown.
                totalCollectVolume = value;
                NotifyPropertyChanged(nameof(TotalCollectVolume));
            }
        }

        /// <summary>
        /// 总销售量
        /// </summary>
        public double TotalSaleVolume
        {
            get => totalSaleVolume;
            set
            {
                totalSaleVolume = value;
                NotifyPropertyChanged(nameof(TotalSaleVolume));
            }
        }

        /// <summary>
        /// 总剩余量
        /// </summary>
        public double TotalRemainVolume
        {
            get => totalRemainVolume;
            set
            {
                totalRemainVolume = value;
                NotifyPropertyChanged(nameof(TotalRemainVolume));
            }
        }

        /// <summary>
        /// 总交易单量
        /// </summary>
        public decimal TotalOrderCount
        {
            get => totalOrderCount;
            set
            {
                // Typed decimal rather than an integer type, so a fractional value would be
                // accepted exactly as given.
                totalOrderCount = value;
                NotifyPropertyChanged(nameof(TotalOrderCount));
            }
        }

        private string shipperId;
        private string shipperName;
        private string productId;
        private string productName;
        private double totalCollectVolume;
        private double totalSaleVolume;
        private double totalRemainVolume;
        private decimal totalOrderCount;
        /// <summary>
        /// The collection starts empty and is replaced wholesale through the setter, which raises a
        /// notification for the property itself.
        /// </summary>
        private ObservableCollection<ProductExchangeOrderViewModel> shipperExchangeOrders = new ObservableCollection<ProductExchangeOrderViewModel>();
        private int pageIndex = 1;
        private int pageSize = 50;
    }
}
