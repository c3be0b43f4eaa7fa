using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Vo对象
    /// </summary>
    [Serializable()]
    public class SysPermissionVo
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 权限名
        /// </summary>
        public string PermsName { get; set; }
		
		/// <summary>
        /// 权限值
        /// </summary>
        public string PermsValue { get; set; }

        /// <summary>
        /// 权限码
        /// </summary>
        public string PermsCode { get; set; }

        /// <summary>
        /// 权限类别ID
        /// </summary>
        public string PermsTypeId { get; set; }

        /// <summary>
        /// 是否选中(0:未选中 1:已选中)
        /// </summary>
        public int Selected { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public int Deleted { get; set; }
    }
}
