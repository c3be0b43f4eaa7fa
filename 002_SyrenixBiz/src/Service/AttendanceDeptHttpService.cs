using System.Collections.Generic;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Remote contract for departments under Applet/Dept; reads use form fields and add and edit
    /// use JSON bodies.
    /// </summary>
    [InjectRemote]
    [HttpMapping("Applet/Dept")]
    public interface AttendanceDeptHttpService
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<DeptRBO>>> List([HttpField("keyword")]string keyword,
           [HttpField("pageIndex")]int pageIndex, [HttpField("pageSize")]int pageSize);


        /// <summary>
        /// 部门简洁列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        [PostMapping("simpleList")]
        RemoteResponse<HttpRemote<List<DeptRBO>>> SimpleList([HttpField("keyword")]string keyword);


        /// <summary>
        /// 信息        
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<DeptRBO>> View([HttpField("deptId")]string deptId);


        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="addDeptDTO"></param>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add([HttpBody]AddDeptRDTO addDeptDTO);

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="editDeptDTO"></param>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit([HttpBody]EditDeptRDTO editDeptDTO);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del([HttpField("id")]string id);


    }
}
