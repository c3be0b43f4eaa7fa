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
    /// 提醒
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Remind")]
    public interface RemindHttpService
    {

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="level">提醒级别,0=全部</param>
        /// <param name="status">完成状态，0=全部，1=已完成，2=未完成</param>
        /// <param name="month">月份</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<RemindRBO>>> List(int level, int status, string month, int pageIndex, int pageSize);

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="level">提醒级别,0=全部</param>
        /// <param name="status">完成状态，0=全部，1=已完成，2=未完成</param>
        /// <param name="month">月份</param>
        /// <returns></returns>
        [PostMapping("listByMonth")]
        RemoteResponse<HttpRemote<List<RemindRBO>>> ListByMonth(int level, int status, string month);

        /// <summary>
        /// 置顶列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("topList")]
        RemoteResponse<HttpRemote<List<RemindRBO>>> topList();

        /// <summary>
        /// 详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<RemindRBO>> View(string  id);

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddRemindRDTO addRemindRdto);

        /// <summary>
        /// 编辑
        /// </summary>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditRemindRDTO editRemindRdto);

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [PostMapping("done")]
        RemoteResponse<HttpRemote> Done(string id);


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string id);

    }


}
