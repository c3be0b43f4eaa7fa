namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 职员
    /// </summary>
    /// <returns></returns>
    public class StaffRBO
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
        /// 电话 
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 性别，1男，0女 
        /// </summary>
        public int? Gender { get; set; }

        /// <summary> 
        /// 部门ID 
        /// </summary>  
        public string DeptId { get; set; }

        /// <summary> 
        /// 部门名称 
        /// </summary>  
        public string DeptName { get; set; }

        /// <summary>
        /// 家庭住址
        /// </summary>
        public string Address { get; set; }

        /// <summary> 
        /// 备注 
        /// </summary>  
        public string Remark { get; set; }

        /// <summary>
        /// 状态，N正常，Y删除
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 打卡次数
        /// </summary>
        public long RegisterCount { get; set; }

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
