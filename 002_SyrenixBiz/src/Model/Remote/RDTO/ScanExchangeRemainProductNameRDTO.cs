/*
 * Holds a product-name keyword and paging settings. Every member is virtual, so a subclass can
 * override any of them. Paging starts at page 1 with 30 rows.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端根据商品名称查询对应货主汇总统计RO
    /// </summary>
    /// <date>20170910</date>
    public class ScanExchangeRemainProductNameRDTO
    {
        #region 属性

        /// <summary>
        /// 商品名称关键字
        /// </summary>
        public virtual string ProductName { get; set; }

        public virtual int PageIndex { get; set; } = 1;

        public virtual int PageSize { get; set; } = 30;

        #endregion
    }
}
