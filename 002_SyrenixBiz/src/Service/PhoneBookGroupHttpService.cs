/*
 * Client contract for phone book groups, mapped under Applet: an unpaged list, a fetch by id, add,
 * rename, reorder and delete.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote.RBO;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Every method passes plain values, and none sets a JSON content type. Add takes only a name,
    /// and Edit only an id and a new name, so no other group field is editable through this
    /// interface. Move shifts a group by the int direction, whose values this interface does not
    /// define.
    /// </summary>
    [InjectRemote, HttpMapping("Applet/PhoneBookGroup")]
    public interface PhoneBookGroupHttpService
    {
        /// <summary>
        /// 通讯录组列表
        /// </summary>
        [PostMapping("simpleList")]
        RemoteResponse<HttpRemote<List<PhoneBookGroupRBO>>> SimpleList();

        /// <summary>
        /// 依据Id查找通讯录组信息
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<PhoneBookGroupRBO>> View(string id);

        /// <summary>
        /// 添加通讯录组
        /// </summary>
        [PostMapping("add")]
        RemoteResponse<HttpRemote> Add(string name);

        /// <summary>
        /// 编辑通讯录组
        /// </summary>
        [PostMapping("edit")]
        RemoteResponse<HttpRemote> Edit(string id, string name);

        /// <summary>
        /// 通讯录组上下移动
        /// </summary>
        [PostMapping("move")]
        RemoteResponse<HttpRemote> Move(string id, int direction);

        /// <summary>
        /// 删除通讯录组
        /// </summary>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string id);
    }
}
