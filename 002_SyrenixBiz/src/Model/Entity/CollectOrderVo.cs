/*
 * Describes a collect order header: the farmer, shipper, product, worker and account involved, the
 * clearing modes, totals, vehicle plate parts and weighing figures. Every member is a settable
 * property with no computed values, so TotalVolume, TotalPrice and NetVolume are stored as
 * supplied rather than derived from the gross, tare and pound-bottom weights.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class CollectOrderVo
    {
        public string HangId { get; set; }
        public string Id { get; set; }
        public string Sn { get; set; }
        public int TraderType { get; set; }
        public string FarmerId { get; set; }
        public string FarmerName { get; set; }
        public string FarmerPhone { get; set; }
        public string ShipperId { get; set; }
        public string ShipperName { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string OrderTime { get; set; }
        public int status { get; set; }
        public string WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string Remark { get; set; }
        public string AccountId { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// ClearingMoneyMode and ClearingVolumeMode are plain ints, and no allowed values are
        /// enforced here.
        /// </summary>
        public int ClearingMoneyMode { get; set; }
        public int ClearingVolumeMode { get; set; }
        /// <summary>
        /// TotalVolume is a double while TotalPrice and UnitPrice are decimals, so any arithmetic
        /// mixing them needs an explicit cast.
        /// </summary>
        public double TotalVolume { get; set; }
        public decimal TotalPrice { get; set; }
        public string CarChar { get; set; }
        public string CarRegion { get; set; }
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
        /// AddTime, LastUpdateTime and OrderTime are strings, so sorting or comparing them depends
        /// on the text format callers use.
        /// </summary>
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
    }
}
