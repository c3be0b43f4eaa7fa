namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 添加部门的请求体
    /// </summary>
    public class AddDeptRDTO
    {
        /// <summary>
        /// 部门名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 全职工资
        /// </summary>
        public decimal AllTimeSalary { get; set; }
        /// <summary>
        /// 兼职工资
        /// </summary>
        public decimal PartTimeSalary { get; set; }
        /// <summary>
        /// 小时工资
        /// </summary>
        public decimal EarlyTimeSalary { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
