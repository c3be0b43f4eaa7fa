/*
 * A purchaser role with name, description, integer status, and add and update times. Each role
 * carries its own SysPermissionTypeVo list, which is null until set.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from PurchaserRoleRBO.
    /// </summary>
    public class PurchaserRoleVo
    {
        public string AddTime { get; set; }

        public string Description { get; set; }

        public string Id { get; set; }

        public string LastUpdateTime { get; set; }

        public string RoleName { get; set; }

        public int Status { get; set; }

        public List<SysPermissionTypeVo> SysPermissionTypeList { get; set; }
    }
}
