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
    /// 员工
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/PurchaserStaff")]
    public interface PurchaserStaffHttpService
    {

        /// <summary>
        /// 员工列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<PurchaserStaffRBO>>> List(string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// 员工信息
        /// </summary>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<PurchaserStaffRBO>> View(string staffId);

        /// <summary>
        /// 新增员工
        /// </summary>
        /// <param name="addPurchaserStaffRdto"></param>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> AddStaff(AddPurchaserStaffRDTO addPurchaserStaffRdto);

        /// <summary>
        /// 编辑员工
        /// </summary>
        /// <param name="editPurchaserStaffRemote"></param>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> EditStaff(EditPurchaserStaffRDTO editPurchaserStaffRemote);

        /// <summary>
        /// 删除员工
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> DelStaff(string staffId);

    }


}
