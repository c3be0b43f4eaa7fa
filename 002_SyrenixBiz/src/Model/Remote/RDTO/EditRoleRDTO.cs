using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 编辑角色
    /// </summary>
    public class EditRoleRDTO
    {
        /// <summary>
        /// 角色Id
        /// </summary>
        public string RoleId { get; set; }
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
