/*
 * Records one tracked change to an exchange order, where most tracked values sit beside an int
 * member of the same name with a Changed suffix. Sn, OrderId and TraderId tie the record to an
 * order, ActionMode and DataTemplateId describe the record itself, and AddTime holds its time as a
 * string.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ExchangeOrderTrackerVo
    {
        public string Id { get; set; }
        public int? ActionMode { get; set; }
        public int DataTemplateId { get; set; }
        public string Sn { get; set; }
        public string OrderId { get; set; }
        public string TraderId { get; set; }
        public string TraderName { get; set; }
        /// <summary>
        /// Each Changed member is a plain int, so it reads 0 when not set; the paired value member
        /// holds the data itself.
        /// </summary>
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
        /// <summary>
        /// WorkerId, WorkerName and OrderWorkerName have no Changed partner, so edits to them
        /// cannot be flagged here.
        /// </summary>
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
        /// <summary>
        /// TotalTonnage is also without a Changed member, unlike TotalVolume above it.
        /// </summary>
        public double? TotalTonnage { get; set; }
        /// <summary>
        /// TotalPrice and UnitPrice are non-nullable decimals and read 0 when unset.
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
        /// NetVolume is a non-nullable double, unlike the other weights, so it reads 0 rather than
        /// null when unset.
        /// </summary>
        public double NetVolume { get; set; }
        public int NetVolumeChanged { get; set; }
        public string AddTime { get; set; }
    }
}
