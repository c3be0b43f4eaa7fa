/*
 * Client contract for phone book entries under Applet: paged and simple lists, export, a fetch by
 * id, add, edit, moving entries between groups, and single and batch delete.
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
    /// List and ListExport share the keyword and phoneBookGroupId filters, with List adding
    /// pageIndex and pageSize, so an export can mirror the list a user is viewing. ListExport
    /// returns a string. Move and DeleteBatch take their ids as one string, and Move also takes the
    /// target phoneBookGroupId. The batch path here is deleteBatch, not delBatch as in the expense
    /// service, so copy paths per service rather than by pattern.
    /// </summary>
    [InjectRemote, HttpMapping("Applet/PhoneBook")]
    public interface PhoneBookHttpService
    {
        /// <summary>
        /// 通讯录列表
        /// </summary>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<PhoneBookRBO>>> List(string keyword, string phoneBookGroupId, int pageIndex, int pageSize);

        /// <summary>
        /// 简洁通讯录列表
        /// </summary>
        [PostMapping("listSimple")]
        RemoteResponse<HttpRemote<List<PhoneBookRBO>>> ListSimple(string keyword);

        /// <summary>
        /// 导出通讯录
        /// </summary>
        [PostMapping("listExport")]
        RemoteResponse<HttpRemote<string>> ListExport(string keyword, string phoneBookGroupId);

        /// <summary>
        /// 依据Id查询通讯录信息
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<PhoneBookRBO>> View(string id);

        /// <summary>
        /// 添加通讯录
        /// </summary>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddPhoneBookRDTO addPhoneBookRdto);

        /// <summary>
        /// 编辑通讯录
        /// </summary>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditPhoneBookRDTO editPhoneBookRdto);

        /// <summary>
        /// 通讯录移动
        /// </summary>
        [PostMapping("move")]
        RemoteResponse<HttpRemote> Move(string ids, string phoneBookGroupId);

        /// <summary>
        /// 删除通讯录
        /// </summary>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string id);

        /// <summary>
        /// 批量删除通讯录
        /// </summary>
        [PostMapping("deleteBatch")]
        RemoteResponse<HttpRemote> DeleteBatch(string ids);
    }
}
