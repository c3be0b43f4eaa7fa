using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{ 
    /// <summary>
    /// 扫描端操作时间线查询
    /// </summary>
    public class ScanOperationLogListRDTO
    {
        #region 属性

        /// <summary>
        /// 时间开始值【yyyyMMdd】
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 时间结束值【yyyyMMdd】
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 模块类型Id集合
        /// </summary>
        public List<int> ModuleTypeIdList { get; set; }

        /// <summary>
        /// 操作类型Id集合
        /// </summary>
        public List<int> ActionTypeIdList { get; set; }

        /// <summary>
        /// Defaults to 1 so that a timeline query without paging still asks for page 1. Being
        /// virtual, a subclass may override it.
        /// </summary>
        public virtual int PageIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 30 entries per page. Being virtual, a subclass may override the size.
        /// </summary>
        public virtual int PageSize { get; set; } = 30;

        #endregion
    }
}
