/*
 * Pairs a list of purchaser roles with a list of system permission types.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    public class PurchaserRolePermissionVo
    {
        public List<PurchaserRoleVo> PurchaserRoleList { get; set; }

        public List<SysPermissionTypeVo> SysPermissionTypeList { get; set; }
    }
}
