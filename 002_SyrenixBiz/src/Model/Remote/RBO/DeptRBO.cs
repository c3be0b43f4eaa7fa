namespace Syrenix.Biz.Model.Remote.RBO
{
    using Syrenix.Biz.Model;

    /// <summary>
    /// 部门
    /// </summary>
    /// <returns></returns>
    public class DeptRBO
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 职员数
        /// </summary>
        public int StaffCount { get; set; }

        /// <summary>
        /// 全天工资
        /// </summary>
        public decimal? AllTimeSalary { get; set; }

        /// <summary>
        /// 半天工资
        /// </summary>
        public decimal? PartTimeSalary { get; set; }

        /// <summary>
        /// Third daily rate kept next to the full-day and half-day rates. Like them it is nullable,
        /// so a department may leave it unset; null is not the same as a zero rate.
        /// </summary>
        public decimal? EarlyTimeSalary { get; set; }

        /// <summary>
        /// 状态，N正常，Y删除
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后一次修改时间
        /// </summary>
        public string LastUpdateTime { get; set; }

      
    }
}
