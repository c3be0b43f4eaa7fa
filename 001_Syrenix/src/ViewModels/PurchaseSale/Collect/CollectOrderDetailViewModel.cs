/*
 * Editable model behind entering one purchase: it holds the weighing inputs as text and derives
 * net weight, jin weight, total volume, tonnage and total price from them. RoughVolume and
 * TareVolume feed CalcNetVolume, which writes NetVolume. CalcJinWeight then writes JinWeight, and
 * CalcTotalData writes the totals. Setting UnitPrice runs CalcTotalData itself, while the other
 * inputs rely on the caller to invoke these steps. RefreshSwitch gates every calculation. Reset
 * and ResetVolume switch it off while clearing fields, then restore it. Products, Accounts and
 * Shippers supply the choices for the ids held here.
 */
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Extension;
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 采购订单详情视图模型类
    /// </summary>
    public class CollectOrderDetailViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 货品集合
        /// </summary>
        public ObservableCollection<ProductViewModel> Products
        {
            get => products;
            set
            {
                products = value;
                NotifyPropertyChanged(nameof(Products));
            }
        }

        /// <summary>
        /// 财务账户集合
        /// </summary>
        public ObservableCollection<AccountViewModel> Accounts
        {
            get => accounts;
            set
            {
                accounts = value;
                NotifyPropertyChanged(nameof(Accounts));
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
        /// 采购单ID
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
        /// 挂单ID
        /// </summary>
        public string HangId
        {
            get => hangId;
            set
            {
                hangId = value;
                NotifyPropertyChanged(nameof(HangId));
            }
        }

        /// <summary>
        /// 采购单编号
        /// </summary>
        public string OrderSn
        {
            get => orderSn;
            set
            {
                orderSn = value;
                NotifyPropertyChanged(nameof(OrderSn));
            }
        }

        /// <summary>
        /// 农户ID
        /// </summary>
        public string FarmerId
        {
            get => farmerId;
            set
            {
                farmerId = value;
                NotifyPropertyChanged(nameof(FarmerId));
            }
        }

        /// <summary>
        /// 农户名称
        /// </summary>
        public string FarmerName
        {
            get => farmerName;
            set
            {
                farmerName = value;
                NotifyPropertyChanged(nameof(FarmerName));
            }
        }

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CarNumber
        {
            get => carNumber;
            set
            {
                carNumber = value;
                NotifyPropertyChanged(nameof(CarNumber));
            }
        }

        /// <summary>
        /// 农户手机号码
        /// </summary>
        public string FarmerPhone
        {
            get => farmerPhone;
            set
            {
                farmerPhone = value;
                NotifyPropertyChanged(nameof(FarmerPhone));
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
        /// 供应商ID
        /// </summary>
        public string ShipperId
        {
            get => shipperId;
            set
            {
                shipperId = value;
                NotifyPropertyChanged(nameof(ShipperId));
            }
        }

        /// <summary>
        /// 财务账户ID
        /// </summary>
        public string AccountId
        {
            get => accountId;
            set
            {
                accountId = value;
                NotifyPropertyChanged(nameof(AccountId));
            }
        }

        /// <summary>
        /// 交易时间
        /// </summary>
        public DateTime? OrderTime
        {
            get => orderTime;
            set
            {
                orderTime = value;
                NotifyPropertyChanged(nameof(OrderTime));
            }
        }

        /// <summary>
        /// 结算金额的方式
        /// </summary>
        public int ClearingMoneyMode
        {
            get => clearingMoneyMode;
            set
            {
                clearingMoneyMode = value;
                NotifyPropertyChanged(nameof(ClearingMoneyMode));
            }
        }

        /// <summary>
        /// 结算重量的方式
        /// </summary>
        public int ClearingVolumeMode
        {
            get => clearingVolumeMode;
            set
            {
                clearingVolumeMode = value;
                NotifyPropertyChanged(nameof(ClearingVolumeMode));
            }
        }

        /// <summary>
        /// 工作人员名称
        /// </summary>
        public string WorkerName
        {
            get => workerName;
            set
            {
                workerName = value;
                NotifyPropertyChanged(nameof(WorkerName));
            }
        }

        /// <summary>
        /// 工作人员ID
        /// </summary>
        public string WorkerId
        {
            get => workerId;
            set
            {
                workerId = value;
                NotifyPropertyChanged(nameof(WorkerId));
            }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName {
            get => companyName;
            set
            {
                companyName = value;
                NotifyPropertyChanged(nameof(CompanyName));
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public string UnitPrice
        {
            get => unitPrice;
            set
            {
                // The field is stored before CalcTotalData runs because that method reads
                // UnitPrice back. The UnitPrice notification is raised only after TotalVolume,
                // TotalPrice and Tonnage have been updated. When RefreshSwitch is false, the
                // totals are left untouched.
                unitPrice = value;
                // 重新统计总的价格
                CalcTotalData(true);
                NotifyPropertyChanged(nameof(UnitPrice));
            }
        }

        /// <summary>
        /// 去皮数据状态（0或1）
        /// </summary>
        public int PoundBottomStatus
        {
            get => poundBottomStatus;
            set
            {
                // Only the value 1 lets CalcNetVolume apply the tare percentage; any other number
                // is treated as off. Setting it recalculates nothing by itself.
                poundBottomStatus = value;
                NotifyPropertyChanged(nameof(PoundBottomStatus));
            }
        }

        /// <summary>
        /// 去皮数值（单位：百分之n）
        /// </summary>
        public string PoundBottom
        {
            get => poundBottom;
            set
            {
                // Text as entered; unlike UnitPrice, changing it triggers no recalculation, so
                // CalcNetVolume has to run afterwards for it to affect NetVolume.
                poundBottom = value;
                NotifyPropertyChanged(nameof(PoundBottom));
            }
        }

        public void Reset()
        {
            // Clears the entry fields for a new order. RefreshSwitch is turned off first so that
            // clearing UnitPrice does not run CalcTotalData against half-cleared fields. The saved
            // value is restored afterwards rather than forced to true. Products, Accounts,
            // Shippers, OrderSn, ProductId, OrderTime, both clearing modes, worker, company,
            // PoundBottomStatus and TotalVolume keep their values.
            var oldRefreshSwitch = RefreshSwitch;
            RefreshSwitch = false;

            HangId = null;
            CarNumber = string.Empty;
            FarmerName = string.Empty;
            FarmerPhone = string.Empty;
            FarmerId = string.Empty;
            // This goes through the property, so a change notification is raised for AccountId.
            AccountId = null;
            ShipperId = null;
            OrderId = null;
            UnitPrice = null;
            PoundBottom = null;
            RoughVolume = null;
            TareVolume = null;
            NetVolume = null;
            JinWeight = null;
            // Tonnage is nullable but is reset to 0 rather than null, and TotalPrice to 0, so the
            // cleared totals read as zero.
            Tonnage = 0;
            TotalPrice = 0;
            Remark = null;

            RefreshSwitch = oldRefreshSwitch;
        }

        /// <summary>
        /// 统计净重
        /// </summary>
        public void CalcNetVolume()
        {
            // Net weight is rough minus tare. It is then reduced by the tare percentage when
            // PoundBottomStatus is 1 and PoundBottom parses to a value above 0. Example:
            // RoughVolume "1000" and TareVolume "200" give 800; with PoundBottom "2" the factor is
            // 100 - 2 = 98, and CalcUtils.Mul and Div scale 800 by 98 over 100, with 2 as Div's
            // last argument. Negative results are not clamped, so a tare above the rough weight
            // yields a negative net.
            if (RefreshSwitch)
            {
                double? _roughVolume = RoughVolume.ToDoubleNull();
                double? _tareVolume = TareVolume.ToDoubleNull();
                double? _netVolume = NetVolume.ToDoubleNull();
                // If rough or tare is missing, the value parsed from the current NetVolume text is
                // kept and written back in ToStr form, so a net weight typed directly stays in
                // place.
                if ((_roughVolume != null) && (_tareVolume != null))
                {
                    _netVolume = (_roughVolume - _tareVolume);
                    var _poundBottom = PoundBottom.ToDoubleNull();
                    if ((_poundBottom != null) && (PoundBottomStatus == 1) && (_poundBottom > 0))
                    {
                        var poundBottomValue = (double)(100 - _poundBottom);
                        _netVolume = CalcUtils.Div(CalcUtils.Mul(_netVolume.Value, poundBottomValue), 100, 2);
                    }
                }
                if (_netVolume != null)
                {
                    NetVolume = _netVolume.ToStr();
                }
                else
                {
                    // A null result clears NetVolume, and CalcJinWeight, called after this block,
                    // then clears JinWeight. That call sits outside the RefreshSwitch check but
                    // does nothing when the switch is off, because CalcJinWeight checks the switch
                    // again.
                    NetVolume = null;
                }
            }

            // 重新统计斤数
            CalcJinWeight(true);
        }

        /// <summary>
        /// 用斤数作为计算因子计算公斤数
        /// </summary>
        public void CalcJinWeightToNetVolume()
        {
            // Works in the opposite direction to CalcJinWeight: the jin figure in JinWeight is
            // converted to kilograms with CalcUtils.ShiJinToKg and overwrites NetVolume. It calls
            // neither CalcJinWeight nor CalcTotalData, so JinWeight keeps its text and the totals
            // keep their old values until a caller recomputes them. An empty JinWeight clears
            // NetVolume.
            if (RefreshSwitch)
            {
                var volume = JinWeight.ToDoubleNull();
                if (volume != null)
                {
                    NetVolume = CalcUtils.ShiJinToKg(volume.Value).ToStr();
                }
                else
                {
                    NetVolume = null;
                }
            }
        }

        /// <summary>
        /// 统计斤数，useMode：true-使用结算模式，false-固定不变
        /// </summary>
        public void CalcJinWeight(bool useMode = true)
        {
            // With useMode true, the converted jin value passes through CalcVolumeByMode with
            // ClearingVolumeMode cast straight to ClearingVolumeModeEnum. The cast does no range
            // check, so an int with no matching enum member is passed on as is. With useMode
            // false, the plain conversion is kept. A missing NetVolume clears JinWeight.
            if (RefreshSwitch)
            {
                var volume = NetVolume.ToDoubleNull();
                if (volume != null)
                {
                    if (useMode)
                    {
                        JinWeight = CalcUtils.CalcVolumeByMode(CalcUtils.KgToShiJin(volume.Value), (ClearingVolumeModeEnum)ClearingVolumeMode).ToStr();
                    }
                    else
                    {
                        JinWeight = CalcUtils.KgToShiJin(volume.Value).ToStr();
                    }
                }
                else
                {
                    JinWeight = null;
                }
            }
        }

        /// <summary>
        /// 统计总体积和总价等数据，useMode：true-使用结算模式，false-固定不变
        /// </summary>
        public void CalcTotalData(bool useMode = true)
        {
            // Builds the totals from NetVolume and UnitPrice in three steps. Net kilograms become
            // jin, optionally adjusted by ClearingVolumeMode. Price is multiplied by that jin
            // amount and then adjusted by ClearingMoneyMode. A missing NetVolume gives a volume of
            // 0, so price and tonnage come from 0. A missing UnitPrice leaves TotalPrice at 0
            // while TotalVolume and Tonnage are still updated.
            if (RefreshSwitch)
            {
                double tempTotalVolume = 0.00;
                decimal tempTotalPrice = 0.00M;
                var netVolume = NetVolume.ToDoubleNull();
                // 输入的体积是公斤做计算单位，需要转换为斤做计算
                if (netVolume != null)
                {
                    if (useMode)
                    {
                        tempTotalVolume = CalcUtils.CalcVolumeByMode(CalcUtils.KgToShiJin(netVolume.Value), (ClearingVolumeModeEnum)ClearingVolumeMode);
                    }
                    else
                    {
                        tempTotalVolume = CalcUtils.KgToShiJin(netVolume.Value);
                    }
                }

                var unitPrice = UnitPrice.ToDecimalNull();
                if (unitPrice != null)
                {
                    // Convert.ToDecimal throws OverflowException for a double outside decimal's
                    // range or for NaN or infinity, so an out-of-range net weight surfaces here as
                    // an exception.
                    tempTotalPrice = unitPrice.Value * System.Convert.ToDecimal(tempTotalVolume);
                    // 统计总的价格
                    tempTotalPrice = CalcUtils.CalcMoneyByMode(tempTotalPrice, (ClearingMoneyModeEnum)ClearingMoneyMode);
                }
                // CalcUtils.Ton is given the jin-based total volume, not NetVolume in kilograms.
                TotalVolume = tempTotalVolume;
                TotalPrice = tempTotalPrice;
                Tonnage = CalcUtils.Ton(tempTotalVolume);
            }
        }

        public void ResetVolume()
        {
            // Clears only the weight inputs and the derived jin, tonnage and price, with
            // refreshing suspended so that no recalculation runs midway. UnitPrice, PoundBottom,
            // TotalVolume and the order identity are kept. The previous RefreshSwitch value is
            // restored afterwards.
            var oldRefreshSwitch = RefreshSwitch;
            RefreshSwitch = false;

            RoughVolume = null;
            TareVolume = null;
            NetVolume = null;
            JinWeight = null;
            Tonnage = 0;
            TotalPrice = 0;

            RefreshSwitch = oldRefreshSwitch;
        }

        /// <summary>
        /// 毛重
        /// </summary>
        public string RoughVolume
        {
            get => roughVolume;
            set
            {
                // Weights are kept as text, and these setters only notify. CalcNetVolume and
                // CalcTotalData have to run after RoughVolume or TareVolume change for the derived
                // values to follow.
                roughVolume = value;
                NotifyPropertyChanged(nameof(RoughVolume));
            }
        }

        /// <summary>
        /// 皮重
        /// </summary>
        public string TareVolume
        {
            get => tareVolume;
            set
            {
                tareVolume = value;
                NotifyPropertyChanged(nameof(TareVolume));
            }
        }

        /// <summary>
        /// 净重
        /// </summary>
        public string NetVolume
        {
            get => netVolume;
            set
            {
                netVolume = value;
                NotifyPropertyChanged(nameof(NetVolume));
            }
        }

        /// <summary>
        /// 斤重
        /// </summary>
        public string JinWeight
        {
            get => jinWeight;
            set
            {
                // Written both from outside and by CalcJinWeight; CalcJinWeightToNetVolume reads
                // it as its source value.
                jinWeight = value;
                NotifyPropertyChanged(nameof(JinWeight));
            }
        }

        /// <summary>
        /// 吨重
        /// </summary>
        public double? Tonnage
        {
            get => tonnage;
            set
            {
                tonnage = value;
                NotifyPropertyChanged(nameof(Tonnage));
            }
        }

        /// <summary>
        /// 总价
        /// </summary>
        public decimal TotalPrice
        {
            get => totalPrice;
            set
            {
                totalPrice = value;
                NotifyPropertyChanged(nameof(TotalPrice));
            }
        }

        /// <summary>
        /// 总的体积
        /// </summary>
        public double TotalVolume
        {
            get => totalVolume;
            set
            {
                totalVolume = value;
                NotifyPropertyChanged(nameof(TotalVolume));
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get => remark;
            set
            {
                remark = value;
                NotifyPropertyChanged(nameof(Remark));
            }
        }

        /// <summary>
        /// 预处理批量录入模式下的单价问题：（"first"-以第一条记录为准，"more"-增加，"fix"-修正）
        /// </summary>
        public string ConfigPrepareSinglePrice { get; set; } = "fix";

        /// <summary>
        /// 刷新开关
        /// </summary>
        public bool RefreshSwitch { get; set; } = true;

        private string orderId;
        private string hangId;
        private string orderSn;
        private string farmerId;
        private string farmerName;
        private string carNumber;
        private string farmerPhone;
        private string productId;
        private string shipperId;
        private string accountId;
        private DateTime? orderTime;
        private int clearingMoneyMode;
        private int clearingVolumeMode;
        private string workerName;
        private string workerId;
        private string companyName;
        private string unitPrice;
        private int poundBottomStatus;
        private string poundBottom;
        private string roughVolume;
        private string tareVolume;
        private string netVolume;
        private string jinWeight;
        private double? tonnage;
        private decimal totalPrice;
        private double totalVolume;
        private string remark;
        /// <summary>
        /// The three lookup collections are created up front, so bindings see an empty list rather
        /// than null until a caller replaces one through its setter.
        /// </summary>
        private ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();
        private ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();
        private ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();
    }
}
