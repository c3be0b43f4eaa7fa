namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    ///首页签到情况
    /// </summary>/// <returns></returns>
    public class HomeRegisterRBO
    {
        /// <summary>
        /// 签到的人数
        /// </summary>
        public int? RegisterCount { get; set; }

        /// <summary>
        /// 员工总数
        /// </summary>
        public int? StaffCount { get; set; }

        /// <summary>
        /// 全天月签到人数
        /// </summary>
        public int? AllTimeMonthCount { get; set; }

        /// <summary>
        /// 半天月签到人数
        /// </summary> 
        public int? PartTimeMonthCount { get; set; }

        /// <summary>
        /// Monthly count for the third attendance kind, read alongside the full-day and half-day
        /// counts. Null means no count was sent.
        /// </summary>
        public int? EarlyTimeMonthCount { get; set; }

    }
}
