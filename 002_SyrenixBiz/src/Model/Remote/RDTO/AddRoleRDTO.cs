using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 新建角色
    /// </summary>
    public class AddRoleRDTO
    {
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }
        /// <summary>
        /// 权限Id列表
        /// </summary>
        public List<string> PermissionIdList { get; set; }
    }
}
