/*
 * Backs the sale order entry form. Weights and price are held as text, and the Calc methods parse
 * that text, derive net weight, jin weight, total volume, total price and tonnage, and write the
 * results back through the properties. CalcNetVolume feeds CalcJinWeight. CalcTotalData reads
 * whatever NetVolume and UnitPrice text it finds, so the net and jin step has to run before totals
 * for them to be fresh. RefreshSwitch is shared state: while it is false, every Calc method does
 * nothing, and Reset and ResetVolume rely on this to clear fields without triggering a recompute.
 */
using System.Collections.ObjectModel;
using Syrenix.Biz;
using System;
using System.Windows;
using Syrenix.Biz.Support;
using NLog;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Extension;

namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// 出售订单详情
    /// </summary>
    public class SaleOrderDetailViewModel : PropertyChangedBase
    {
        private string orderId;
        private string hangId;
        private string orderSn;
        private string buyerId;
        private string buyerName;
        private string carNumber;
        private string buyerPhone;
        private string productId;
        private string shipperId;
        private string accountId;
        private DateTime? orderTime;
        /// <summary>
        /// clearingVolumeMode is read directly as a field by CalcJinWeight and CalcTotalData and
        /// cast to ClearingVolumeModeEnum. Writing either mode field instead of its property skips
        /// the change notice.
        /// </summary>
        public int clearingMoneyMode;
        public int clearingVolumeMode;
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
        /// <summary>
        /// Tonnage is nullable, but every method here writes a number to it: 0 on reset, or the
        /// result of CalcUtils.Ton.
        /// </summary>
        private double? tonnage;
        private decimal totalPrice;
        private double totalVolume;
        private string remark;
        /// <summary>
        /// The three lookup lists start as empty collections rather than null. A setter swaps in a
        /// new instance and raises a change notice for it.
        /// </summary>
        private ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();
        private ObservableCollection<AccountViewModel> accounts = new ObservableCollection<AccountViewModel>();
        private ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();

        public ObservableCollection<ProductViewModel> Products
        {
            get { return products; }
            set
            {
                products = value;
                NotifyPropertyChanged("Products");
            }
        }
        public ObservableCollection<AccountViewModel> Accounts
        {
            get { return accounts; }
            set
            {
                accounts = value;
                NotifyPropertyChanged("Accounts");
            }
        }
        public ObservableCollection<ShipperViewModel> Shippers
        {
            get { return shippers; }
            set
            {
                shippers = value;
                NotifyPropertyChanged("Shippers");
            }
        }

        #region 数据绑定属性

        public string OrderId
        {
            get { return orderId; }
            set
            {
                orderId = value;
                NotifyPropertyChanged("OrderId");
            }
        }
        public string HangId
        {
            get { return hangId; }
            set
            {
                hangId = value;
                NotifyPropertyChanged("HangId");
            }
        }
        public string OrderSn
        {
            get { return orderSn; }
            set
            {
                orderSn = value;
                NotifyPropertyChanged("OrderSn");
            }
        }
        public string BuyerId
        {
            get { return buyerId; }
            set
            {
                buyerId = value;
                NotifyPropertyChanged("BuyerId");
            }
        }
        public string BuyerName
        {
            get { return buyerName; }
            set
            {
                buyerName = value;
                NotifyPropertyChanged("BuyerName");
            }
        }
        public string CarNumber
        {
            get { return carNumber; }
            set
            {
                carNumber = value;
                NotifyPropertyChanged("CarNumber");
            }
        }
        public string BuyerPhone
        {
            get { return buyerPhone; }
            set
            {
                buyerPhone = value;
                NotifyPropertyChanged("BuyerPhone");
            }
        }
        public string ProductId
        {
            get { return productId; }
            set
            {
                productId = value;
                NotifyPropertyChanged("ProductId");
            }
        }
        public string ShipperId
        {
            get { return shipperId; }
            set
            {
                shipperId = value;
                NotifyPropertyChanged("ShipperId");
            }
        }
        public string AccountId
        {
            get { return accountId; }
            set
            {
                accountId = value;
                NotifyPropertyChanged("AccountId");
            }
        }
        public DateTime? OrderTime
        {
            get { return orderTime; }
            set
            {
                orderTime = value;
                NotifyPropertyChanged("OrderTime");
            }
        }
        public int ClearingMoneyMode
        {
            get { return clearingMoneyMode; }
            set
            {
                clearingMoneyMode = value;
                NotifyPropertyChanged("ClearingMoneyMode");
            }
        }
        public int ClearingVolumeMode
        {
            get { return clearingVolumeMode; }
            set
            {
                clearingVolumeMode = value;
                NotifyPropertyChanged("ClearingVolumeMode");
            }
        }
        public string WorkerName
        {
            get { return workerName; }
            set
            {
                workerName = value;
                NotifyPropertyChanged("WorkerName");
            }
        }
        public string WorkerId
        {
            get { return workerId; }
            set
            {
                workerId = value;
                NotifyPropertyChanged("WorkerId");
            }
        }
        public string CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value;
                NotifyPropertyChanged("CompanyName");
            }
        }
        public string UnitPrice
        {
            get { return unitPrice; }
            set
            {
                unitPrice = value;
                NotifyPropertyChanged("UnitPrice");
            }
        }
        public int PoundBottomStatus
        {
            get { return poundBottomStatus; }
            set
            {
                poundBottomStatus = value;
                NotifyPropertyChanged("PoundBottomStatus");
            }
        }
        public string PoundBottom
        {
            get { return poundBottom; }
            set
            {
                poundBottom = value;
                NotifyPropertyChanged("PoundBottom");
            }
        }
        public string RoughVolume
        {
            get { return roughVolume; }
            set
            {
                roughVolume = value;
                NotifyPropertyChanged("RoughVolume");
            }
        }
        public string TareVolume
        {
            get { return tareVolume; }
            set
            {
                tareVolume = value;
                NotifyPropertyChanged("TareVolume");
            }
        }
        public string NetVolume
        {
            get { return netVolume; }
            set
            {
                netVolume = value;
                NotifyPropertyChanged("NetVolume");
            }
        }
        public string JinWeight
        {
            get { return jinWeight; }
            set
            {
                jinWeight = value;
                NotifyPropertyChanged("JinWeight");
            }
        }
        public double? Tonnage
        {
            get { return tonnage; }
            set
            {
                tonnage = value;
                NotifyPropertyChanged("Tonnage");
            }
        }
        public decimal TotalPrice
        {
            get { return totalPrice; }
            set
            {
                totalPrice = value;
                NotifyPropertyChanged("TotalPrice");
            }
        }
        public double TotalVolume
        {
            get { return totalVolume; }
            set
            {
                totalVolume = value;
                NotifyPropertyChanged("TotalVolume");
            }
        }
        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                NotifyPropertyChanged("Remark");
            }
        }

        #endregion

        #region 字段
        
        /// <summary>
        /// 刷新开关
        /// </summary>
        public bool RefreshSwitch { get; set; } = true;

        /// <summary>
        /// 称重单价模式
        /// </summary>
        public string ConfigPrepareSinglePrice { get; set; } = "fix";

        #endregion

        #region 动作

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // The switch is saved so that a reset nested inside code that had already turned it
            // off still leaves it off afterwards.
            var oldRefreshSwitch = this.RefreshSwitch;
            // With the switch off, any Calc method called while these fields change returns
            // without doing anything, so the cleared fields stay exactly as they are set below.
            this.RefreshSwitch = false;

            // Buyer text fields become empty strings while the Ids and numeric text become null.
            // ProductId, OrderSn, OrderTime, the clearing modes, TotalVolume and the three lists
            // are left as they were.
            HangId = null;
            CarNumber = string.Empty;
            BuyerName = string.Empty;
            BuyerPhone = string.Empty;
            BuyerId = string.Empty;
            AccountId = null;
            ShipperId = null;
            OrderId = null;

            UnitPrice = null;
            PoundBottom = null;
            RoughVolume = null;
            TareVolume = null;
            NetVolume = null;
            JinWeight = null;
            JinWeight = null;
            // Tonnage and TotalPrice go to 0 rather than null, so the totals read zero after a
            // reset.
            Tonnage = 0;
            TotalPrice = 0;
            Remark = null;

            // The switch is restored last, so it is back on even though no recompute has run for
            // the cleared values.
            this.RefreshSwitch = oldRefreshSwitch;
        }

        /// <summary>
        /// 计算净重
        /// </summary>
        public void CalcNetVolume()
        {
            // Everything inside this block is skipped while RefreshSwitch is false; CalcJinWeight,
            // called at the end, checks the switch as well.
            if (this.RefreshSwitch)
            {
                double? _roughVolume = this.RoughVolume.ToDoubleNull();
                double? _tareVolume = this.TareVolume.ToDoubleNull();
                // NetVolume is parsed first so that a hand-typed net weight survives when rough or
                // tare is missing; it is overwritten only when both are present.
                double? _netVolume = this.NetVolume.ToDoubleNull();

                if (_roughVolume != null && _tareVolume != null)
                {
                    // Example: a rough weight of 1000 and a tare of 200 give 800. A tare above the
                    // rough weight gives a negative net weight.
                    _netVolume = _roughVolume.Value - _tareVolume.Value;
                    double? _poundBottom = this.PoundBottom.ToDoubleNull();

                    //包斤模式
                    if (_poundBottom != null && this.PoundBottomStatus == (int)我方包斤状态.允许非整数除外 && _poundBottom.Value > 0)
                    {
                        // The deduction applies only when a pound bottom parses, is above 0, and
                        // the status equals 我方包斤状态.允许非整数除外. That percentage is then removed from
                        // the net weight, so 800 with a pound bottom of 2 becomes 800 × 98 / 100 =
                        // 784, computed through CalcUtils.Mul and CalcUtils.Div.
                        var poundBottomValue = (100 - _poundBottom.Value);
                        _netVolume = CalcUtils.Div(CalcUtils.Mul(_netVolume.Value, poundBottomValue), 100, 2);
                    }
                }

                // A null result clears NetVolume; a number is written back as text through ToStr.
                if (_netVolume != null)
                {
                    this.NetVolume = _netVolume.Value.ToStr();
                }
                else
                {
                    this.NetVolume = null;
                }

            }

            //计算斤重
            this.CalcJinWeight(true);
        }

        /// <summary>
        /// 斤重 → 净重(公斤)
        /// </summary>
        public void CalcJinWeightToNetVolume()
        {
            if (this.RefreshSwitch)
            {
                // This works in the reverse direction from CalcJinWeight: a typed jin weight is
                // converted to kilograms with CalcUtils.ShiJinToKg and replaces NetVolume, and a
                // null parse clears NetVolume. It does not call CalcJinWeight or CalcTotalData
                // afterwards.
                double? _jinWeight = this.JinWeight.ToDoubleNull();
                if (_jinWeight != null)
                {
                    this.NetVolume = CalcUtils.ShiJinToKg(_jinWeight.Value).ToStr();
                }
                else if (_jinWeight == null)
                {
                    this.NetVolume = null;
                }
            }
        }

        /// <summary>
        /// 计算斤重(按照方式计算)
        /// </summary>
        /// <param name="useMode">是否采用结算方式</param>
        public void CalcJinWeight(bool useMode = true)
        {
            if (this.RefreshSwitch)
            {
                // Reads the NetVolume text, so CalcNetVolume or a hand entry must set it first; a
                // null parse clears JinWeight.
                double? _netVolume = this.NetVolume.ToDoubleNull();

                if (_netVolume != null)
                {
                    //采用计算方式
                    if (useMode)
                    {
                        // With useMode, the kilogram value is converted to jin and then passed
                        // through CalcVolumeByMode using the current clearingVolumeMode field.
                        // Without it, the plain jin conversion is stored, so the two paths differ
                        // only by that mode step.
                        this.JinWeight = CalcUtils.CalcVolumeByMode(
                            CalcUtils.KgToShiJin(_netVolume.Value),
                            (ClearingVolumeModeEnum)this.clearingVolumeMode).ToStr();
                    }
                    //不采用计算方式
                    else
                    {
                        this.JinWeight = CalcUtils.KgToShiJin(_netVolume.Value).ToStr();
                    }
                }
                else if (_netVolume == null)
                {
                    this.JinWeight = null;
                }
            }
        }

        /// <summary>
        /// 计算总重量、总金额
        /// </summary>
        /// <param name="useMode">是否采用结算方式</param>
        public void CalcTotalData(bool useMode = true)
        {
            if (this.RefreshSwitch)
            {
                // Both totals start at 0. A missing net weight therefore gives a volume of 0, and
                // a missing unit price leaves the price at 0 while the volume is still computed.
                double totalVolume = 0;
                decimal totalPrice = 0;

                //总量
                double? _netVolume = this.NetVolume.ToDoubleNull();
                if (_netVolume != null)
                {
                    //计算方式
                    totalVolume = CalcUtils.CalcVolumeByMode(
                        CalcUtils.KgToShiJin(_netVolume.Value),
                        (ClearingVolumeModeEnum)this.clearingVolumeMode
                    );
                }

                //金额
                decimal? _unitPrice = this.UnitPrice.ToDecimalNull();
                if (_unitPrice != null)
                {
                    // The price uses the mode-adjusted jin volume, not the raw net weight. For
                    // example, a unit price of 3 and a total volume of 100 give 300 before
                    // CalcMoneyByMode applies the money clearing mode.
                    totalPrice = _unitPrice.Value * Convert.ToDecimal(totalVolume);
                    //计算方式
                    totalPrice = CalcUtils.CalcMoneyByMode(
                        totalPrice,
                        (ClearingMoneyModeEnum)this.ClearingMoneyMode
                    );
                }

                // Totals are written even when inputs are missing, so earlier figures are replaced
                // by zeros.
                this.TotalVolume = totalVolume;
                this.TotalPrice = totalPrice;

                // Tonnage is derived from the same total volume through CalcUtils.Ton.
                this.Tonnage = CalcUtils.Ton(totalVolume);
            }
        }

        /// <summary>
        /// 重量重置为0
        /// </summary>
        public void ResetVolume()
        {
            // Uses the same save, disable and restore pattern as Reset, limited to the weights;
            // UnitPrice, PoundBottom, TotalVolume and the buyer fields are kept.
            var oldRefreshSwitch = this.RefreshSwitch;
            this.RefreshSwitch = false;

            RoughVolume = null;
            TareVolume = null;
            NetVolume = null;
            JinWeight = null;

            // Tonnage and TotalPrice drop to 0, while TotalVolume keeps its last value until
            // CalcTotalData runs again.
            Tonnage = 0;
            TotalPrice = 0;

            this.RefreshSwitch = oldRefreshSwitch;
        }

        #endregion
    }
}
