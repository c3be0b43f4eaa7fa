namespace Syrenix.Biz.Model.Vo
{ 
    /// <summary>
    /// 产品扫描报表
    /// </summary>
    public class ScanProductReportVo
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 扫描数量
        /// </summary>
        public long? ScanCount { get; set; }
        /// <summary>
        /// 占比
        /// </summary>
        public long? Proportion { get; set; }
    }
}
