/*
 * Backs a screen of suppliers' remaining stock. It holds lookup lists of products, product
 * features and suppliers, and two result lists: supplier-product rows and per-supplier remaining
 * info. It also holds a search keyword, two independent paging states and many summary totals.
 * Products and shippers page separately, each starting at page 1 with 30 rows. Everything is
 * assigned from outside and the setters only store and notify. No total is derived from the lists,
 * so lists and totals agree only when the caller updates them together.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Remain
{
    /// <summary>
    /// 供应商剩余供应情况视图模型类
    /// </summary>
    public class RemainShipperViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 货品集合
        /// </summary>
        public ObservableCollection<ProductViewModel> Products
        {
            get => products;
            set
            {
                // Products and Shippers serve as choice lists, while ShipperProducts and
                // ShipperRemainInfos hold results. Replacing any of them notifies for that
                // property only, not for the totals.
                products = value;
                NotifyPropertyChanged(nameof(Products));
            }
        }

        /// <summary>
        /// 品类集合
        /// </summary>
        public ObservableCollection<ProductFeatureViewModel> ProductFeatures
        {
            get => productFeatures;
            set
            {
                productFeatures = value;
                NotifyPropertyChanged(nameof(ProductFeatures));
            }
        }

        /// <summary>
        /// 供应商集合
        /// </summary>
        public ObservableCollection<ShipperViewModel> Shippers
        {
            get => shippers;
            set
            {
                shippers = value;
                NotifyPropertyChanged(nameof(Shippers));
            }
        }

        /// <summary>
        /// 供应商货品集合
        /// </summary>
        public ObservableCollection<ShipperProductViewModel> ShipperProducts
        {
            get => shipperProducts;
            set
            {
                shipperProducts = value;
                NotifyPropertyChanged(nameof(ShipperProducts));
            }
        }

        /// <summary>
        /// 供应商剩余库存集合
        /// </summary>
        public ObservableCollection<ShipperRemainInfoViewModel> ShipperRemainInfos
        {
            get => shipperRemainInfos;
            set
            {
                shipperRemainInfos = value;
                NotifyPropertyChanged(nameof(ShipperRemainInfos));
            }
        }

        /// <summary>
        /// 查询的关键词
        /// </summary>
        public string Keyword
        {
            get => keyword;
            set
            {
                // Changing the keyword resets neither page index and leaves the result lists in
                // place. A new search from the first page needs ProductPageIndex and
                // ShipperPageIndex set back to 1 explicitly.
                keyword = value;
                NotifyPropertyChanged(nameof(Keyword));
            }
        }

        /// <summary>
        /// 货品分页索引
        /// </summary>
        public int ProductPageIndex
        {
            get => productPageIndex;
            set
            {
                // Product paging and shipper paging are kept apart, so moving through one list
                // leaves the other's page position unchanged.
                productPageIndex = value;
                NotifyPropertyChanged(nameof(ProductPageIndex));
            }
        }

        /// <summary>
        /// 货品分页记录数
        /// </summary>
        public int ProductPageSize
        {
            get => productPageSize;
            set
            {
                productPageSize = value;
                NotifyPropertyChanged(nameof(ProductPageSize));
            }
        }

        /// <summary>
        /// 供应商分页索引
        /// </summary>
        public int ShipperPageIndex
        {
            get => shipperPageIndex;
            set
            {
                shipperPageIndex = value;
                NotifyPropertyChanged(nameof(ShipperPageIndex));
            }
        }

        /// <summary>
        /// 供应商分页记录数
        /// </summary>
        public int ShipperPageSize
        {
            get => shipperPageSize;
            set
            {
                shipperPageSize = value;
                NotifyPropertyChanged(nameof(ShipperPageSize));
            }
        }

        /// <summary>
        /// 总供应商供应商数量
        /// </summary>
        public long TotalShipperShipperNumber
        {
            get => totalShipperShipperNumber;
            set
            {
                // The TotalShipper-prefixed totals and the plain Total totals are separate fields
                // with no link between them in this class; each holds whatever the caller last
                // assigned.
                totalShipperShipperNumber = value;
                NotifyPropertyChanged(nameof(TotalShipperShipperNumber));
            }
        }

        /// <summary>
        /// 总供应商货品数量
        /// </summary>
        public long TotalShipperProductNumber
        {
            get => totalShipperProductNumber;
            set
            {
                totalShipperProductNumber = value;
                NotifyPropertyChanged(nameof(TotalShipperProductNumber));
            }
        }

        /// <summary>
        /// 总供应商剩余量
        /// </summary>
        public double TotalShipperRemainVolume
        {
            get => totalShipperRemainVolume;
            set
            {
                totalShipperRemainVolume = value;
                NotifyPropertyChanged(nameof(TotalShipperRemainVolume));
            }
        }

        /// <summary>
        /// 总供应商剩余吨数
        /// </summary>
        public double TotalShipperRemainTunnage
        {
            get => totalShipperRemainTunnage;
            set
            {
                // Stored independently of TotalShipperRemainVolume; nothing here converts the
                // volume into this tonnage figure.
                totalShipperRemainTunnage = value;
                NotifyPropertyChanged(nameof(TotalShipperRemainTunnage));
            }
        }

        /// <summary>
        /// 总供应商建议成本公斤数
        /// </summary>
        public double TotalCollectVolume
        {
            get => totalCollectVolume;
            set
            {
                totalCollectVolume = value;
                NotifyPropertyChanged(nameof(TotalCollectVolume));
            }
        }

        /// <summary>
        /// 供应商数量总计
        /// </summary>
        public long TotalShipperNumber
        {
            get => totalShipperNumber;
            set
            {
                totalShipperNumber = value;
                NotifyPropertyChanged(nameof(TotalShipperNumber));
            }
        }

        /// <summary>
        /// 建议采购成本总计
        /// </summary>
        public decimal TotalCollectPrice
        {
            get => totalCollectPrice;
            set
            {
                // Money totals are decimal while the volumes they relate to are double, so any
                // per-unit figure needs a conversion on the caller's side.
                totalCollectPrice = value;
                NotifyPropertyChanged(nameof(TotalCollectPrice));
            }
        }

        /// <summary>
        /// 货品数量总计
        /// </summary>
        public long TotalProductNumber
        {
            get => totalProductNumber;
            set
            {
                totalProductNumber = value;
                NotifyPropertyChanged(nameof(TotalProductNumber));
            }
        }

        /// <summary>
        /// 建议销售量斤数总计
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
        /// 建议采销售量价格总计
        /// </summary>
        public decimal TotalSalePrice
        {
            get => totalSalePrice;
            set
            {
                totalSalePrice = value;
                NotifyPropertyChanged(nameof(TotalSalePrice));
            }
        }

        /// <summary>
        /// 订单数量总计
        /// </summary>
        public long TotalOrderNumber
        {
            get => totalOrderNumber;
            set
            {
                totalOrderNumber = value;
                NotifyPropertyChanged(nameof(TotalOrderNumber));
            }
        }

        /// <summary>
        /// 剩余量总计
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
        /// 剩余吨数总计
        /// </summary>
        public double TotalRemainTonnage
        {
            get => _totalRemainTonnage;
            set
            {
                _totalRemainTonnage = value;
                NotifyPropertyChanged(nameof(TotalRemainTonnage));
            }
        }

        /// <summary>
        /// Numeric totals start at 0 and the keyword at null, so a screen bound before the first
        /// load shows zero totals.
        /// </summary>
        private string keyword;
        private long totalShipperShipperNumber;
        private long totalShipperProductNumber;
        private double totalShipperRemainVolume;
        private double totalShipperRemainTunnage;
        private double totalCollectVolume;
        private long totalShipperNumber;
        private decimal totalCollectPrice;
        private long totalProductNumber;
        private double totalSaleVolume;
        private decimal totalSalePrice;
        private long totalOrderNumber;
        private double totalRemainVolume;
        private double _totalRemainTonnage;
        /// <summary>
        /// All five collections are created empty, so bindings never see null unless a caller
        /// assigns null through a setter.
        /// </summary>
        private ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();
        private ObservableCollection<ProductFeatureViewModel> productFeatures = new ObservableCollection<ProductFeatureViewModel>();
        private ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();
        private ObservableCollection<ShipperProductViewModel> shipperProducts = new ObservableCollection<ShipperProductViewModel>();
        private ObservableCollection<ShipperRemainInfoViewModel> shipperRemainInfos = new ObservableCollection<ShipperRemainInfoViewModel>();
        /// <summary>
        /// Both paging states start at page 1 with 30 rows, a smaller page than the 50 used by the
        /// list models.
        /// </summary>
        private int productPageIndex = 1;
        private int productPageSize = 30;
        private int shipperPageIndex = 1;
        private int shipperPageSize = 30;
    }
}
