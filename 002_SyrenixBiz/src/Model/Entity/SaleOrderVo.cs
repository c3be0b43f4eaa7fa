/*
 * Describes a sale order header with the same shape as CollectOrderVo, but with a buyer in place
 * of the farmer and with added Source and deleted ints. Members are plain settable properties with
 * no derived values, so totals, unit price and net weight are stored exactly as supplied.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class SaleOrderVo
    {
        public string HangId { get; set; }
        public string Id { get; set; }
        public string Sn { get; set; }
        public int TraderType { get; set; }
        public string BuyerId { get; set; }
        public string BuyerName { get; set; }
        public string BuyerPhone { get; set; }
        public string ShipperId { get; set; }
        public string ShipperName { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string OrderTime { get; set; }
        /// <summary>
        /// Source is a plain int whose allowed values are neither defined nor checked in this
        /// class.
        /// </summary>
        public int Source { get; set; }
        public int status { get; set; }
        public string WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// 钱包ID
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// 钱包名称
        /// </summary>
        public string AccountName { get; set; }
        /// <summary>
        /// Both clearing modes are ints with no range check here.
        /// </summary>
        public int ClearingMoneyMode { get; set; }
        public int ClearingVolumeMode { get; set; }
        /// <summary>
        /// TotalVolume is a double while TotalPrice and UnitPrice are decimals, so working out a
        /// price from a volume needs an explicit cast.
        /// </summary>
        public double TotalVolume { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 扣除底磅
        /// </summary>
        public double PoundBottom { get; set; }
        /// <summary>
        /// 底磅状态 1【系统设置值】 2 自定义
        /// </summary>
        public int? PoundBottomStatus { get; set; }
        /// <summary>
        /// 毛重
        /// </summary>
        public double? RoughVolume { get; set; }
        /// <summary>
        /// 皮重
        /// </summary>
        public double? TareVolume { get; set; }
        /// <summary>
        /// 净重
        /// </summary>
        public double NetVolume { get; set; }
        /// <summary>
        /// 车牌号中文汉字
        /// </summary>
        public string CarChar { get; set; }
        /// <summary>
        /// 车牌号英文数字
        /// </summary>
        public string CarRegion { get; set; }
        /// <summary>
        /// AddTime, LastUpdateTime and OrderTime are strings, so ordering them depends on their
        /// text format.
        /// </summary>
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        /// <summary>
        /// deleted is an int flag with no values enforced here.
        /// </summary>
        public int deleted { get; set; }
    }
}
