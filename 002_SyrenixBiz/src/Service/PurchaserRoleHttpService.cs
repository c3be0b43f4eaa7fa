using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{

    /// <summary>
    /// 角色相关操作
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/PurchaserRole")]
    public interface PurchaserRoleHttpService
    {

        /// <summary>
        /// 角色权限列表(编辑角色的可供选择的权限列表)
        /// </summary>
        /// <returns></returns>
        [GetMapping("rolePermission")]
        RemoteResponse<HttpRemote<PurchaserRolePermissionRBO>> RolePermission();

        /// <summary>
        /// /角色列表
        /// </summary>
        /// <returns></returns>
        [GetMapping("listRole")]
        RemoteResponse<HttpRemote<List<PurchaserRoleRBO>>> ListRole();

        /// <summary>
        /// 新增角色
        /// </summary>
        /// <param name="addRoleRdto"></param>
        /// <returns></returns>
        [PostMapping("addRole", ContentType = "application/json")]
        RemoteResponse<HttpRemote> AddRole(AddRoleRDTO addRoleRdto);

        /// <summary>
        /// 编辑角色
        /// </summary>
        /// <param name="editRoleRemote"></param>
        /// <returns></returns>
        [PostMapping("editRole", ContentType = "application/json")]
        RemoteResponse<HttpRemote> EditRole(EditRoleRDTO editRoleRemote);

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        [GetMapping("delRole")]
        RemoteResponse<HttpRemote> DelRole(string roleId);

    }


}
