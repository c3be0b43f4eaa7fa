/*
 * Client contract for notepad entries, mapped under Applet rather than Main: a keyword-filtered
 * paged list, a fetch by id, add, edit, cancel pinning and delete.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Add and Edit send their RDTO as JSON, while List, View, CancelTop and Del pass plain values
    /// with no content type. CancelTop takes only the entry id. Every write returns a bare
    /// HttpRemote, so callers use View or List to see the resulting state.
    /// </summary>
    [InjectRemote, HttpMapping("Applet/Notepad")]
    public interface NotepadHttpService
    {
        /// <summary>
        /// 记事本列表
        /// </summary>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<NotepadRBO>>> List(string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// 依据Id查询记事本信息
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<NotepadRBO>> View(string id);

        /// <summary>
        /// 添加记事本
        /// </summary>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddNotepadRDTO addNotepadRdto);

        /// <summary>
        /// 编辑记事本
        /// </summary>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditNotepadRDTO editNotepadRdto);

        /// <summary>
        ///  取消置顶
        /// </summary>
        [PostMapping("cancelTop")]
        RemoteResponse<HttpRemote> CancelTop(string id);

        /// <summary>
        /// 删除记事本
        /// </summary>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string id);
    }
}
