/*
 * Holds the header and weighing data of one purchase order being entered: customer, product,
 * shipper, account, handler, settlement modes, price and weights. Setters store the value and call
 * NotifyPropertyChanged. RoughVolume and TareVolume also fill RoughVolumeName and TareVolumeName,
 * so a missing weight shows a manual-net-weight text instead of a number. Most weight and price
 * fields are non-nullable and start at 0, while gross and tare are nullable so they can be left
 * empty. Reset returns most fields to their starting values for the next order.
 */
using Syrenix.SDK;
using Syrenix.SDK.Extension;
using System;

namespace Syrenix.ViewModels.PurchaseSale.Collect
{
    /// <summary>
    /// 回收单
    /// </summary>
    public class CollectOrderInfoViewModel : PropertyChangedBase
    {
        #region 单头相关字段

        string orderId;
        /// <summary>
        /// 主单ID
        /// </summary>
        public string OrderId { get { return orderId; } set { orderId = value; NotifyPropertyChanged("OrderId"); } }

        string orderSn;
        /// <summary>
        /// 单号
        /// </summary>
        public string OrderSn { get { return orderSn; } set { orderSn = value; NotifyPropertyChanged("OrderSn"); } }

        string farmerId;
        /// <summary>
        /// 客户ID
        /// </summary>
        public string FarmerId { get { return farmerId; } set { farmerId = value; NotifyPropertyChanged("FarmerId"); } }

        string farmerName;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string FarmerName { get { return farmerName; } set { farmerName = value; NotifyPropertyChanged("FarmerName"); } }

        string farmerPhone;
        /// <summary>
        /// 客户电话
        /// </summary>
        public string FarmerPhone { get { return farmerPhone; } set { farmerPhone = value; NotifyPropertyChanged("FarmerPhone"); } }

        string productId;
        /// <summary>
        /// 品名ID
        /// </summary>
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }


        string productName;
        /// <summary>
        /// 品名名称
        /// </summary>
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        string shipperId;
        /// <summary>
        /// 承运商ID
        /// </summary>
        public string ShipperId { get { return shipperId; } set { shipperId = value; NotifyPropertyChanged("ShipperId"); } }

        string shipperName;
        /// <summary>
        /// 承运商名称
        /// </summary>
        public string ShipperName { get { return shipperName; } set { shipperName = value; NotifyPropertyChanged("ShipperName"); } }

        string accountId;
        /// <summary>
        /// 记账户
        /// </summary>
        public string AccountId { get { return accountId; } set { accountId = value; NotifyPropertyChanged("AccountId"); } }

        string accountName;

        /// <summary>
        /// 账户
        /// </summary>
        public string AccountName { get { return accountName; } set { accountName = value; NotifyPropertyChanged("AccountName"); } }


        string orderTime;
        /// <summary>
        /// 单据时间
        /// </summary>
        public string OrderTime { get { return orderTime; } set { orderTime = value; NotifyPropertyChanged("OrderTime"); } }

        /// <summary>
        /// There are two separate int codes, one for money settlement and one for weight
        /// settlement; this class gives no meaning to their values.
        /// </summary>
        int clearingMoneyMode;
        /// <summary>
        /// 款钱结算方式
        /// </summary>
        public int ClearingMoneyMode { get { return clearingMoneyMode; } set { clearingMoneyMode = value; NotifyPropertyChanged("ClearingMoneyMode"); } }

        int clearingVolumeMode;
        /// <summary>
        /// 重量结算方式
        /// </summary>
        public int ClearingVolumeMode { get { return clearingVolumeMode; } set { clearingVolumeMode = value; NotifyPropertyChanged("ClearingVolumeMode"); } }


        string workerName;
        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string WorkerName { get { return workerName; } set { workerName = value; NotifyPropertyChanged("WorkerName"); } }

        string workerId;
        /// <summary>
        /// 经办人ID
        /// </summary>
        public string WorkerId { get { return workerId; } set { workerId = value; NotifyPropertyChanged("WorkerId"); } }

        string remark;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }



        #endregion

        #region 重量相关字段

        /// <summary>
        /// Non-nullable here, unlike the decimal? UnitPrice on the held-order model, so an unset
        /// price reads as 0.
        /// </summary>
        decimal unitPrice;

        /// <summary>
        /// 收购单价
        /// </summary>
        public decimal UnitPrice { get { return unitPrice; } set { unitPrice = value; NotifyPropertyChanged("UnitPrice"); } }


        int poundBottomStatus;
        /// <summary>
        /// 是否打磅底(0 否  1 是)
        /// </summary>
        public int PoundBottomStatus { get { return poundBottomStatus; } set { poundBottomStatus = value; NotifyPropertyChanged("PoundBottomStatus"); } }

        /// <summary>
        /// Stored as given; the gross-minus-net relation in the summary is not computed here.
        /// </summary>
        double poundBottom;

        /// <summary>
        /// 过磅损耗数量(毛重-净重)
        /// </summary>
        public double PoundBottom { get { return poundBottom; } set { poundBottom = value; NotifyPropertyChanged("PoundBottom"); } }


        /// <summary>
        /// When the gross weight is null, the setter sets RoughVolumeName to 手动输入净重; otherwise it
        /// sets the name to the value formatted by ToStr. The name is assigned before RoughVolume's
        /// own notification is raised.
        /// </summary>
        double? roughVolume;
        /// <summary>
        /// 毛重(吨)
        /// </summary>
        public double? RoughVolume { get { return roughVolume; } set { roughVolume = value; if( value==null||!value.HasValue){RoughVolumeName = "手动输入净重"; }else{ RoughVolumeName= value.ToStr(); }  NotifyPropertyChanged("RoughVolume"); } }

        /// <summary>
        /// Meant to be written through RoughVolume; setting it directly lets the display text drift
        /// from the number.
        /// </summary>
        string roughVolumeName;

        /// <summary>
        /// 毛重名称
        /// </summary>
        public string RoughVolumeName { get { return roughVolumeName; } set { roughVolumeName = value; NotifyPropertyChanged("RoughVolumeName"); } }

        /// <summary>
        /// Follows the same rule as RoughVolume: null gives the manual-net-weight text, and a
        /// number gives its ToStr form.
        /// </summary>
        double? tareVolume;
        /// <summary>
        /// 皮重(吨)
        /// </summary>
        public double? TareVolume { get { return tareVolume; } set { tareVolume = value; if (value == null||!value.HasValue) { TareVolumeName = "手动输入净重"; } else { TareVolumeName = value.ToStr(); } NotifyPropertyChanged("TareVolume"); } }

        string tareVolumeName;

        /// <summary>
        /// 皮重名称
        /// </summary>
        public string TareVolumeName { get { return tareVolumeName; } set { tareVolumeName = value; NotifyPropertyChanged("TareVolumeName"); } }

        /// <summary>
        /// Non-nullable, so it always holds a net weight even when gross and tare are null.
        /// </summary>
        double netVolume;

        /// <summary>
        /// 净重(吨)
        /// </summary>
        public double NetVolume { get { return netVolume; } set { netVolume = value; NotifyPropertyChanged("NetVolume"); } }

        /// <summary>
        /// Stored independently of NetVolume; no unit conversion happens in this class.
        /// </summary>
        double jinWeight;

        /// <summary>
        /// 斤重
        /// </summary>
        public double JinWeight { get { return jinWeight; } set { jinWeight = value; NotifyPropertyChanged("JinWeight"); } }


        double totalVolume;

        /// <summary>
        /// 金额计算重量(吨)
        /// </summary>
        public double TotalVolume { get { return totalVolume; } set { totalVolume = value; NotifyPropertyChanged("TotalVolume"); } }

        /// <summary>
        /// Kept apart from TotalVolume; Reset sets TotalVolume back to 0 but leaves this value
        /// unchanged.
        /// </summary>
        double totalTonnage;

        /// <summary>
        /// 收购总吨数
        /// </summary>
        public double TotalTonnage { get { return totalTonnage; } set { totalTonnage = value; NotifyPropertyChanged("TotalTonnage"); } }

        decimal totalPrice;

        /// <summary>
        /// 收购总计(元)
        /// </summary>
        public decimal TotalPrice { get { return totalPrice; } set { totalPrice = value; NotifyPropertyChanged("TotalPrice"); } }

        #endregion

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Customer strings become empty, while the IDs and names below become null.
            // String.IsNullOrEmpty treats both as cleared, but a plain null check does not.
            FarmerName =String.Empty;
            FarmerPhone = String.Empty;
            FarmerId = String.Empty;
            // This goes through the property, so AccountId bindings are notified, as AccountName
            // below is.
            AccountId = null;
            ShipperId = null;
            Remark = null;
            OrderId = null;
            AccountName = null;
            ProductName = null;
            ShipperName = null;
            PoundBottom = 0;
            UnitPrice = 0;
            // Setting 0 rather than null sends both weights through the non-null branch of their
            // setters. After Reset, RoughVolumeName and TareVolumeName therefore hold the ToStr
            // form of 0, not the manual-entry text.
            RoughVolume = 0;
            TareVolume = 0;
            NetVolume = 0;
            TotalVolume = 0;
            TotalPrice = 0;
            JinWeight = 0;
        }

    }
}
