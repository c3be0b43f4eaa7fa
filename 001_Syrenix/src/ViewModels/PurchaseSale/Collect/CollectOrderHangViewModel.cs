/*
 * Carries one held purchase or sale order for display and reloading. It holds header data such as
 * customer, product, shipper, account, handler and remark, the consignee contact details, and the
 * weighing and price figures. Every setter stores its value and then calls NotifyPropertyChanged
 * with the property's name, so bound controls refresh. OrderType is the only setter with extra
 * logic: it also fills OrderTypeName. Reset clears the customer fields, IDs and remark before the
 * instance is reused.
 */
using Syrenix.SDK;
using System;

namespace Syrenix.ViewModels.PurchaseSale.Collect
{ 
    /// <summary>
    /// 挂单
    /// </summary>
    public class CollectOrderHangViewModel : PropertyChangedBase
    {
        string orderId;
        /// <summary>
        /// 主键ID
        /// </summary>
        public string OrderId { get { return orderId; } set { orderId = value; NotifyPropertyChanged("OrderId"); } }

        string orderSn;
        /// <summary>
        /// 单号
        /// </summary>
        public string OrderSn { get { return orderSn; } set { orderSn = value; NotifyPropertyChanged("OrderSn"); } }

        /// <summary>
        /// The OrderType setter maps 1 to 收购单, 2 to 出售单 and any other value to 未知. It assigns
        /// OrderTypeName before raising its own notification, so each assignment fires two
        /// notifications. A fresh instance has OrderType 0 but OrderTypeName null, because the
        /// mapping only runs when the setter is called.
        /// </summary>
        int orderType;

        /// <summary>
        /// 单据类型
        /// </summary>
        public int OrderType { get { return orderType; } set { orderType = value; if (value == 1) { OrderTypeName = "收购单"; } else if (value == 2) { OrderTypeName = "出售单"; } else { OrderTypeName = "未知"; } NotifyPropertyChanged("OrderType"); } }

        /// <summary>
        /// Written by the OrderType setter; assigning it directly leaves it out of step with
        /// OrderType until OrderType is set again.
        /// </summary>
        string orderTypeName;

        /// <summary>
        /// OrderTypeName
        /// </summary>
        public string OrderTypeName { get { return orderTypeName; } set { orderTypeName = value; NotifyPropertyChanged("OrderTypeName"); } }

        string farmerId;
        /// <summary>
        /// 客户ID
        /// </summary>
        public string FarmerId { get { return farmerId; } set { farmerId = value; NotifyPropertyChanged("FarmerId"); } }

        /// <summary>
        /// Stored as a plain int with no check, so values other than the documented 1 and 2 are
        /// kept as given.
        /// </summary>
        int traderType;
        /// <summary>
        /// 交易类型
        /// 个人-1
        /// 公司-2
        /// </summary>
        public int TraderType { get { return traderType; } set { traderType = value; NotifyPropertyChanged("TraderType"); } }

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
        /// ClearingMode holds the code as a string and ClearingModeName holds its text separately;
        /// no setter links the two.
        /// </summary>
        string _clearingMode;
        /// <summary>
        /// 结算方式
        /// </summary>
        public string ClearingMode { get { return _clearingMode; } set { _clearingMode = value; NotifyPropertyChanged("ClearingMode"); } }

        string clearingModeName;

        /// <summary>
        /// ClearingModeName
        /// </summary>
        public string ClearingModeName { get { return clearingModeName; } set { clearingModeName = value; NotifyPropertyChanged("ClearingModeName"); } }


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



        string companyName;
        /// <summary>
        /// 车主公司
        /// </summary>
        public string CompanyName { get { return companyName; } set { companyName = value; NotifyPropertyChanged("CompanyName"); } }

        string contactPhone;
        /// <summary>
        /// 收货方电话
        /// </summary>
        public string ContactPhone { get { return contactPhone; } set { contactPhone = value; NotifyPropertyChanged("ContactPhone"); } }

        string contactName;
        /// <summary>
        /// 收货方人名称
        /// </summary>
        public string ContactName { get { return contactName; } set { contactName = value; NotifyPropertyChanged("ContactName"); } }

        string fullAddress;
        /// <summary>
        /// 详细地址
        /// </summary>
        public string FullAddress { get { return fullAddress; } set { fullAddress = value; NotifyPropertyChanged("FullAddress"); } }

        /// <summary>
        /// Prices here are decimal? while all weights below are double?, so a calculation that
        /// mixes them needs an explicit conversion.
        /// </summary>
        decimal? unitPrice;

        /// <summary>
        /// 收购单价
        /// </summary>
        public decimal? UnitPrice { get { return unitPrice; } set { unitPrice = value; NotifyPropertyChanged("UnitPrice"); } }


        /// <summary>
        /// The 0 or 1 meaning comes from the summary only; nothing here enforces it or ties it to
        /// PoundBottom.
        /// </summary>
        int poundBottomStatus;
        /// <summary>
        /// 是否打磅底(0 否  1 是)
        /// </summary>
        public int PoundBottomStatus { get { return poundBottomStatus; } set { poundBottomStatus = value; NotifyPropertyChanged("PoundBottomStatus"); } }

        /// <summary>
        /// Stored as supplied; the summary's gross-minus-net relation is not computed anywhere in
        /// this class.
        /// </summary>
        double? poundBottom;

        /// <summary>
        /// 过磅损耗数量(毛重-净重)
        /// </summary>
        public double? PoundBottom { get { return poundBottom; } set { poundBottom = value; NotifyPropertyChanged("PoundBottom"); } }


        double? roughVolume;
        /// <summary>
        /// 毛重(吨)
        /// </summary>
        public double? RoughVolume { get { return roughVolume; } set { roughVolume = value; NotifyPropertyChanged("RoughVolume"); } }



        double? tareVolume;
        /// <summary>
        /// 皮重(吨)
        /// </summary>
        public double? TareVolume { get { return tareVolume; } set { tareVolume = value; NotifyPropertyChanged("TareVolume"); } }

        double? netVolume;

        /// <summary>
        /// 净重(吨)
        /// </summary>
        public double? NetVolume { get { return netVolume; } set { netVolume = value; NotifyPropertyChanged("NetVolume"); } }


        /// <summary>
        /// Separate from NetVolume; nothing here derives one from the other.
        /// </summary>
        double? totalVolume;

        /// <summary>
        /// 金额计算重量(吨)
        /// </summary>
        public double? TotalVolume { get { return totalVolume; } set { totalVolume = value; NotifyPropertyChanged("TotalVolume"); } }

        decimal? totalPrice;

        /// <summary>
        /// 收购总计(元)
        /// </summary>
        public decimal? TotalPrice { get { return totalPrice; } set { totalPrice = value; NotifyPropertyChanged("TotalPrice"); } }



        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Customer fields become empty strings, while the IDs and remark below become null.
            // String.IsNullOrEmpty treats both as cleared, but a plain null check does not.
            FarmerName = String.Empty;
            FarmerPhone = String.Empty;
            FarmerId = String.Empty;
            // This goes through the property, so a control bound to AccountId clears on screen.
            AccountId = null;
            // Only the IDs are cleared here; ShipperName and AccountName keep their previous text
            // after Reset.
            ShipperId = null;
            Remark = null;
            // The weighing and price fields are not reset here at all.
            OrderId = null;
        }

    }
}
