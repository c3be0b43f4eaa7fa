/*
 * Records a snapshot of an exchange order in which fourteen values each sit beside an int flag
 * with the same name plus Changed. The ids, ActionMode, DataTemplateId, Sn, the three worker
 * fields, TotalTonnage and AddTime have no flag.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 积分换货回执
    /// </summary>
    public class ExchangeOrderTrackerRBO
    {
        public string Id { get; set; }
        /// <summary>
        /// ActionMode is nullable, unlike DataTemplateId, which reads 0 when absent.
        /// </summary>
        public int? ActionMode { get; set; }
        public int DataTemplateId { get; set; }
        public string Sn { get; set; }
        public string OrderId { get; set; }
        public string TraderId { get; set; }
        public string TraderName { get; set; }
        public int TraderNameChanged { get; set; }
        public string TraderPhone { get; set; }
        public int TraderPhoneChanged { get; set; }
        public string ShipperId { get; set; }
        public string ShipperName { get; set; }
        public int ShipperNameChanged { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public int ProductNameChanged { get; set; }
        public string OrderTime { get; set; }
        public int OrderTimeChanged { get; set; }
        public string WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string OrderWorkerName { get; set; }
        public string Description { get; set; }
        public int DescriptionChanged { get; set; }
        public string AccountId { get; set; }
        public string AccountName { get; set; }
        public int AccountNameChanged { get; set; }
        public double? TotalVolume { get; set; }
        public int TotalVolumeChanged { get; set; }
        public double? TotalTonnage { get; set; }
        /// <summary>
        /// TotalPrice and UnitPrice are non-nullable decimals, so an unset amount reads as 0 rather
        /// than null.
        /// </summary>
        public decimal TotalPrice { get; set; }
        public int TotalPriceChanged { get; set; }
        public decimal UnitPrice { get; set; }
        public int UnitPriceChanged { get; set; }
        public double? PoundBottom { get; set; }
        public int PoundBottomChanged { get; set; }
        public double? RoughVolume { get; set; }
        public int RoughVolumeChanged { get; set; }
        public double? TareVolume { get; set; }
        public int TareVolumeChanged { get; set; }
        /// <summary>
        /// NetVolume is a non-nullable double while the rough and tare volumes are nullable, so an
        /// unset net weight reads as 0.
        /// </summary>
        public double NetVolume { get; set; }
        public int NetVolumeChanged { get; set; }
        public string AddTime { get; set; }
    }
}
