namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 后台端分页查询收购方登陆日志RO
    /// </summary>
    /// <date>
    /// 2017.07.08
    /// </date>
    public class PurchaserLoginLogReqRO
    {
        #region

        /// <summary>
        /// 日志记录时间开始
        /// </summary>
        public string StartTime { set; get; }

        /// <summary>
        /// 日志记录时间结束
        /// </summary>
        public string EndTime { set; get; }

        /// <summary>
        /// 来源渠道 0=全部【1=Android。2=PC】
        /// </summary>
        public int Device { set; get; }

        /// <summary>
        /// 页标
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }

        #endregion
    }
}
