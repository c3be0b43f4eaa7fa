/*
 * Holds a keyword, two id strings and paging settings.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端卖出单商品RDTO
    /// </summary>
    /// <date>20170915</date>
    public class ScanStockOutProductRDTO
    {
        #region 属性

        /// <summary>
        /// 编号关键字
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// This id and the one below stay null unless the caller sets them.
        /// </summary>
        public string StockId { get; set; }

        public string StockCustomerId { get; set; }

        /// <summary>
        /// Paging starts at page 1 with 30 rows unless overridden.
        /// </summary>
        public int PageIndex { get; set; } = 1;

        public int PageSize { get; set; } = 30;
        #endregion
    }
}
