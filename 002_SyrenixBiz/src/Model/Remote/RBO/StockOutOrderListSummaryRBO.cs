namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// Out-of-stock summary where every total is nullable. Callers must handle null separately from
    /// 0 before summing or showing.
    /// </summary>
    public class StockOutOrderListSummaryRBO
    {
        /// <summary>
        /// Amount is a count held as long, while the volume total is a double.
        /// </summary>
        public long? TotalOutAmount { get; set; }
        public double? TotalOutVolume { get; set; }

        /// <summary>
        /// 总单数
        /// </summary>
        public long? TotalOrderNumber { get; set; }

        /// <summary>
        /// 总吨数
        /// </summary>
        public double? TotalOutTonnage { get; set; }

        /// <summary>
        /// 门店数
        /// </summary>
        public long? TotalStockNumber { get; set; }

        /// <summary>
        /// 客户数
        /// </summary>
        public long? TotalCustomerNumber { get; set; }

        /// <summary>
        /// 品项数
        /// </summary>
        public long? TotalProductNumber { get; set; }
    }
}
