namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 签到统计
    /// </summary>/// <returns></returns>
    public class AttendScanRBO
    {
        /// <summary>
        /// 签到时间
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 签到人数
        /// </summary>
        public int? RegisterCount { get; set; }

        /// <summary>
        /// 操作人Id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 打卡时间列表
        /// </summary>
        public List<AttendRBO> AttendList { get; set; }

    }
}
