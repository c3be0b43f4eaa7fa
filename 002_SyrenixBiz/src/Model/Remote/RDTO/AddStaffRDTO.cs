namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 新建员工的请求体
    /// </summary>
    public class AddStaffRDTO
    {
        /// <summary>
        /// 用户名 必填
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 手机号 必填
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int Gender { get; set; }
        /// <summary>
        /// 部门ID
        /// </summary>
        public string DeptId { get; set; }
        /// <summary>
        /// 住址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }
    }
}
