using System;
using Syrenix.SDK.Common.Decorator;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 账户记录统计Vo对象
    /// </summary>
    [Serializable]
    [ReportDeclaration(module = PrinterConstants.DECLARED_MODULE_EXPORT_REPORT, subtitle = "收购统计报表")]
    [ReportField(fieldCaption = "单据数", targetColumn = "OrderCount", emptyValue = "0", columnWidth = 6, dataType = "decimal", precision = 2, summary = "*")]
    [ReportField(fieldCaption = "总收入", targetColumn = "InComePrice", emptyValue = "0.00", columnWidth = 6, dataType = "decimal", precision = 2, summary = "*")]
    [ReportField(fieldCaption = "总支出", targetColumn = "ExpendPrice", emptyValue = "0.00", columnWidth = 6, dataType = "decimal", precision = 2, summary = "*")]
    [ReportField(fieldCaption = "总结余", targetColumn = "RemainPrice", emptyValue = "0.00", columnWidth = 6, dataType = "decimal", precision = 2, summary = "*")]
    public class AccountOrderLogSummaryVo
    {
        /// <summary>
        /// 订单数
        /// </summary>
        [Decorate(entityField = "OrderCount")]
        public int OrderCount { get; set; }

        /// <summary>
        /// 总收入
        /// </summary>
        [Decorate(entityField = "InComePrice")]
        public decimal InComePrice { get; set; }

        /// <summary>
        /// 总支出
        /// </summary>
        [Decorate(entityField = "ExpendPrice")]
        public decimal ExpendPrice { get; set; }

        /// <summary>
        /// 总结余
        /// </summary>
        [Decorate(entityField = "RemainPrice")]
        public decimal RemainPrice { get; set; }
    }
}
