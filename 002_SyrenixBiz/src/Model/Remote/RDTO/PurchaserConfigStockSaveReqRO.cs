namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// Request body for the stock period setting; ModeType is a period code.
    /// </summary>
    public class PurchaserConfigStockSaveReqRO
    {
        /// <summary>
        /// 1 当天， 2 一周， 3 一月，4 全部
        /// </summary>
        public int ModeType { get; set; }
        /// <summary>
        /// 未来日期
        /// </summary>
        public int NearTimeType { get; set; }
        /// <summary>
        /// 配置库存开始时间
        /// </summary>
        public string ConfigStartTime { get; set; }
        /// <summary>
        /// End of the configured stock period, sent as a string like the start.
        /// </summary>
        public string ConfigEndTime { get; set; }
    }
}
