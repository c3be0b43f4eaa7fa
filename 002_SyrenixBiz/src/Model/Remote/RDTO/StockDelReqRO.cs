namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端客仓删除请求RO实体
    /// </summary>
    /// <date>20170720</date>
    public class StockDelReqRO
    {
        #region 属性


        /// <summary>
        /// 客仓标识
        /// </summary>
        public string Id { set; get; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string ValidCode { set; get; }
        #endregion
    }
}
