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
    /// 短信群发
    /// </summary>
    [InjectRemote]
    [HttpMapping("Applet/SmsGroup")]
    public interface SmsGroupHttpService
    {

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="status"></param>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<SmsGroupRBO>>> List(string startTime, string endTime, int status, string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// 新增群发信息
        /// </summary>
        /// <param name="addSmsGroupRdto"></param>
        /// <returns></returns>
        [PostMapping("send", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Send(AddSmsGroupRDTO addSmsGroupRdto);

        /// <summary>
        /// 详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<SmsGroupRBO>> View(long id);
      

    }


}
