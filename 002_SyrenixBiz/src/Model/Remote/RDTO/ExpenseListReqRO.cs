using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 后台端支出明细分页查询RO
    /// </summary>
    /// <date>20170828</date>
    public class ExpenseListReqRO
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
        /// 关键字
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 账目类型
        /// </summary>
        public int? Type { get; set; }

        /// <summary>
        /// 账户Id集合
        /// </summary>
        public List<string> AccountIdList { get; set; }

        /// <summary>
        /// Defaults to 1, so an unset request asks for page 1 rather than sending 0.
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 30 rows per page. This matches the scanning-terminal queries.
        /// </summary>
        public int PageSize { get; set; } = 30;

        #endregion
    }
}
