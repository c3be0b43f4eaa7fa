/*
 * Turns the remote purchaser-role endpoints into BizVo results for the calling layer. Every method
 * makes one call through the injected PurchaserRoleHttpService and then runs the same ordered
 * check. A null response or HTTP 408 becomes a CommonRemoteTimeout failure, any other non-200
 * status becomes a generic server failure, a null body becomes an invalid-data failure, and a body
 * Code other than 1000 becomes a failure carrying the server's own code and Mistake text. Only
 * when every check passes does the method copy the remote objects field by field into view
 * objects, or return a bare success for add, edit and delete. The class keeps no state beyond the
 * injected HTTP service.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Inject.Annotation;
using System.Collections.Generic;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 进货商角色管理Service
    /// </summary>
    [InjectService]
    public class PurchaserRoleService
    {
        /// <summary>
        /// Set by the injection framework because of the attribute. Every method dereferences it
        /// without a null check, so an instance created with new and never injected throws a
        /// NullReferenceException on its first call.
        /// </summary>
        [InjectProperty]
        public PurchaserRoleHttpService PurchaserRoleHttpService { get; set; }

        /// <summary>
        /// 获取进货商角色权限列表
        /// </summary>
        /// <returns></returns>
        public BizVo<PurchaserRolePermissionVo> GetRolePermissionList()
        {
            // The response exposes an HTTP StatusCode and Description, plus a Body holding a
            // business Code, a Mistake message and the Data payload that is read below.
            var response = PurchaserRoleHttpService.RolePermission();

            // The checks run in a fixed order, and the first match wins. For example, status 200
            // with a non-null body and Code 1003 skips the first three branches and yields
            // Failure(1003, Mistake). A null result from the whole expression means success. Only
            // this method adds response.Description to the non-200 message.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure<PurchaserRolePermissionVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : (int)response.StatusCode != 200
                    ? BizVo.Failure<PurchaserRolePermissionVo>("服务器发生错了 原因：" + response.Description)
                    : (response.Body == null
                        ? BizVo.Failure<PurchaserRolePermissionVo>("服务器发生错了,原因：无效数据")
                        : (response.Body.Code != 1000
                            ? BizVo.Failure<PurchaserRolePermissionVo>(response.Body.Code, response.Body.Mistake)
                            : null));

            // After this return, response and Body are known to be non-null and Body.Code equals
            // 1000, so the code below reads them without further checks.
            if (failureBizVo != null) return failureBizVo;

            // Both lists start out empty, not null. If the server sends neither list, the caller
            // still gets a success holding two empty lists.
            var purchaserRolePermissionVo = new PurchaserRolePermissionVo()
            {
                PurchaserRoleList = new List<PurchaserRoleVo>(),
                SysPermissionTypeList = new List<SysPermissionTypeVo>(),
            };

            var httpRemote = response.Body;
            var data = httpRemote.Data;
            // A permission type with a null or empty list adds nothing. Each remote type is copied
            // into a new SysPermissionTypeVo, which keeps the server's order.
            if (data.SysPermissionTypeList != null && data.SysPermissionTypeList.Count > 0)
            {
                foreach (var sysPermissionTypeRbo in data.SysPermissionTypeList)
                {
                    // SysPermissionList starts out empty, so a type that has no permissions still
                    // exposes an empty list and not null.
                    var sysPermissionTypeVo = new SysPermissionTypeVo()
                    {
                        Id = sysPermissionTypeRbo.Id,
                        Name = sysPermissionTypeRbo.Name,
                        AddTime = sysPermissionTypeRbo.AddTime,
                        LastUpdateTime = sysPermissionTypeRbo.LastUpdateTime,
                        SysPermissionList = new List<SysPermissionVo>()
                    };
                    var sysPermissionList = sysPermissionTypeRbo.SysPermissionList;
                    if (sysPermissionList != null && sysPermissionList.Count > 0)
                    {
                        foreach (var sysPermissionRbo in sysPermissionList)
                        {
                            // GetValueOrDefault turns a missing Selected value into the default of
                            // its type, so the view object never holds null for this field.
                            var sysPermissionVo = new SysPermissionVo()
                            {
                                Id = sysPermissionRbo.Id,
                                PermsName = sysPermissionRbo.PermsName,
                                PermsValue = sysPermissionRbo.PermsValue,
                                PermsCode = sysPermissionRbo.PermsCode,
                                Selected = sysPermissionRbo.Selected.GetValueOrDefault(),
                                PermsTypeId = sysPermissionRbo.PermsTypeId,
                                AddTime = sysPermissionRbo.AddTime,
                                LastUpdateTime = sysPermissionRbo.LastUpdateTime
                            };
                            sysPermissionTypeVo.SysPermissionList.Add(sysPermissionVo);
                        }
                    }
                    purchaserRolePermissionVo.SysPermissionTypeList.Add(sysPermissionTypeVo);
                }
            }

            // Only null is checked here. An empty list iterates zero times, which gives the same
            // result as the fuller check used for the permission-type list.
            var purchaserRoleList = httpRemote.Data.PurchaserRoleList;
            if (purchaserRoleList != null)
            {
                foreach (var purchaserRoleRbo in purchaserRoleList)
                {
                    // A missing Status falls back to 1. For example, remote Status null gives 1,
                    // while remote Status 0 stays 0 because ?? replaces only null.
                    var purchaserRoleVo = new PurchaserRoleVo()
                    {
                        Id = purchaserRoleRbo.Id,
                        RoleName = purchaserRoleRbo.RoleName,
                        Description = purchaserRoleRbo.Description,
                        Status = purchaserRoleRbo.Status ?? 1,
                        AddTime = purchaserRoleRbo.AddTime,
                        LastUpdateTime = purchaserRoleRbo.LastUpdateTime,
                        SysPermissionTypeList = new List<SysPermissionTypeVo>()
                    };
                    // Each role carries its own nested permission types. They are mapped with the
                    // same rules as the top-level list, but into new objects, so a role's view
                    // list shares no instances with
                    // purchaserRolePermissionVo.SysPermissionTypeList.
                    var sysPermissionTypeRboList = purchaserRoleRbo.SysPermissionTypeList;
                    if (sysPermissionTypeRboList != null && sysPermissionTypeRboList.Count > 0)
                    {
                        foreach (var sysPermissionTypeRbo in sysPermissionTypeRboList)
                        {
                            var sysPermissionTypeVo = new SysPermissionTypeVo()
                            {
                                Id = sysPermissionTypeRbo.Id,
                                Name = sysPermissionTypeRbo.Name,
                                AddTime = sysPermissionTypeRbo.AddTime,
                                LastUpdateTime = sysPermissionTypeRbo.LastUpdateTime,
                                SysPermissionList = new List<SysPermissionVo>()
                            };
                            var sysPermissionList = sysPermissionTypeRbo.SysPermissionList;
                            if (sysPermissionList != null && sysPermissionList.Count > 0)
                            {
                                foreach (var sysPermissionRbo in sysPermissionList)
                                {
                                    var sysPermissionVo = new SysPermissionVo()
                                    {
                                        Id = sysPermissionRbo.Id,
                                        PermsName = sysPermissionRbo.PermsName,
                                        PermsValue = sysPermissionRbo.PermsValue,
                                        PermsCode = sysPermissionRbo.PermsCode,
                                        Selected = sysPermissionRbo.Selected.GetValueOrDefault(),
                                        PermsTypeId = sysPermissionRbo.PermsTypeId,
                                        AddTime = sysPermissionRbo.AddTime,
                                        LastUpdateTime = sysPermissionRbo.LastUpdateTime
                                    };
                                    sysPermissionTypeVo.SysPermissionList.Add(sysPermissionVo);
                                }
                            }
                            purchaserRoleVo.SysPermissionTypeList.Add(sysPermissionTypeVo);
                        }
                    }
                    purchaserRolePermissionVo.PurchaserRoleList.Add(purchaserRoleVo);
                }
            }
            // The success result wraps the fully built object. Nested lists are never null,
            // although they may be empty.
            return BizVo.Success<PurchaserRolePermissionVo>(purchaserRolePermissionVo);
        }

        /// <summary>
        /// 获取进货商角色列表
        /// </summary>
        /// <returns></returns>
        public BizVo<List<PurchaserRoleVo>> GetRoles()
        {
            // Gets the plain role list, without the permission catalogue that
            // GetRolePermissionList returns.
            var response = PurchaserRoleHttpService.ListRole();

            // Same ordered check as above. Here the non-200 message leaves out
            // response.Description.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure<List<PurchaserRoleVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : (int)response.StatusCode != 200
                    ? BizVo.Failure<List<PurchaserRoleVo>>("服务器发生错了")
                    : (response.Body == null
                        ? BizVo.Failure<List<PurchaserRoleVo>>("服务器发生错了,原因：无效数据")
                        : (response.Body.Code != 1000
                            ? BizVo.Failure<List<PurchaserRoleVo>>(response.Body.Code, response.Body.Mistake)
                            : null));

            if (failureBizVo != null) return failureBizVo;

            var httpRemote = response.Body;
            var data = httpRemote.Data;
            var purchaserRoleVoList = new List<PurchaserRoleVo>();
            // A null Data payload is not a failure here. It gives a success holding an empty list.
            if (data != null)
            {
                foreach (var rbo in data)
                {
                    // Only role-level fields are copied. The SysPermissionTypeList of the remote
                    // items is not walked in this method. Status again defaults to 1 when missing.
                    var purchaserRoleVo = new PurchaserRoleVo()
                    {
                        Id = rbo.Id,
                        RoleName = rbo.RoleName,
                        Description = rbo.Description,
                        Status = rbo.Status ?? 1,
                        AddTime = rbo.AddTime,
                        LastUpdateTime = rbo.LastUpdateTime
                    };
                    purchaserRoleVoList.Add(purchaserRoleVo);
                }
            }
            // The result is never null on success, even when the server returns no roles.
            return BizVo.Success(purchaserRoleVoList);
        }

        /// <summary>
        /// 新增角色
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="permissionIdList"></param>
        /// <returns></returns>
        public BizVo AddRole(string roleName, List<string> permissionIdList)
        {
            // The name and permission ids are passed on as given. This method does no validation,
            // so a null or empty list reaches the server unchanged.
            var addRoleRDTO = new AddRoleRDTO()
            {
                RoleName = roleName,
                PermissionIdList = permissionIdList
            };
            // The request body carries only the name and the permission ids. The server's response
            // decides whether the role was created.
            var response = PurchaserRoleHttpService.AddRole(addRoleRDTO);

            // This is the non-generic BizVo form of the same failure chain, because add returns no
            // data.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : ((int)response.StatusCode != 200
                    ? BizVo.Failure("服务器发生错了")
                    : response.Body == null
                        ? BizVo.Failure("服务器发生错了,原因：无效数据")
                        : response.Body.Code != 1000
                            ? BizVo.Failure(response.Body.Code, response.Body.Mistake)
                            : null);
            if (failureBizVo != null) return failureBizVo;

            // The success carries no payload, so the new role's id is not returned to the caller
            // here.
            return BizVo.Success();
        }

        /// <summary>
        /// 编辑角色
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="roleName"></param>
        /// <param name="permissionIdList"></param>
        /// <returns></returns>
        public BizVo EditRole(string roleId, string roleName, List<string> permissionIdList)
        {
            // RoleId selects the role to change. The full name and permission-id list are sent
            // together, with no merging against the current values in this method.
            var editRoleRDTO = new EditRoleRDTO()
            {
                RoleId = roleId,
                RoleName = roleName,
                PermissionIdList = permissionIdList
            };
            // The outcome depends entirely on the response checked below. Nothing is changed
            // locally.
            var response = PurchaserRoleHttpService.EditRole(editRoleRDTO);

            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : ((int)response.StatusCode != 200
                    ? BizVo.Failure("服务器发生错了")
                    : response.Body == null
                        ? BizVo.Failure("服务器发生错了,原因：无效数据")
                        : response.Body.Code != 1000
                            ? BizVo.Failure(response.Body.Code, response.Body.Mistake)
                            : null);
            if (failureBizVo != null) return failureBizVo;

            return BizVo.Success();
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public BizVo DelRole(string roleId)
        {
            // roleId is forwarded unchanged. Whether the role exists is decided only by the
            // server's Code and Mistake.
            var response = PurchaserRoleHttpService.DelRole(roleId);

            // A delete that the server rejects comes back with the server's own code and message,
            // not with a generic failure.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : ((int)response.StatusCode != 200
                    ? BizVo.Failure("服务器发生错了")
                    : response.Body == null
                        ? BizVo.Failure("服务器发生错了,原因：无效数据")
                        : response.Body.Code != 1000
                            ? BizVo.Failure(response.Body.Code, response.Body.Mistake)
                            : null);
            if (failureBizVo != null) return failureBizVo;

            // Success is returned only when the server answered 200 with Code 1000.
            return BizVo.Success();
        }
    }
}
