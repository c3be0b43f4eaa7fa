using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Every call posts under "Applet/Staff". Add and Edit send their DTO as a JSON body, and the
    /// rest send plain parameters. List pages by pageIndex and pageSize, but ListByDeptId takes no
    /// paging, so it returns whatever the server gives for that department. Del takes the staff id
    /// under the parameter name "id", not "staffId".
    /// </summary>
    [InjectRemote]
    [HttpMapping("Applet/Staff")]
    public interface AttendanceStaffHttpService
    {
        /// <summary>
        /// 根据部门ID获取员工列表
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        [PostMapping("listByDeptId")]
        RemoteResponse<HttpRemote<List<StaffRBO>>> ListByDeptId(string deptId);

        /// <summary>
        /// 获取员工列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<StaffRBO>>> List(string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// 获取员工详情
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<StaffRBO>> View(string staffId);

        /// <summary>
        /// 添加员工
        /// </summary>
        /// <param name="addStaffDTO"></param>
        /// <returns></returns>
        [PostMapping("add",ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddStaffRDTO addStaffDTO);

        /// <summary>
        /// 编辑员工
        /// </summary>
        /// <param name="editStaffDTO"></param>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditStaffRDTO editStaffDTO);

        /// <summary>
        /// 删除员工
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string id);
    }
}
