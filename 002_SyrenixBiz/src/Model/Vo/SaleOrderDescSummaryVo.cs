/*
 * Holds the totals for a summary panel titled 销售订单统计 and exports them at sequences 1 to 3 in field
 * order. Only the price total is declared as MONEY.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;
using System;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [SummaryDeclaration(Title = "销售订单统计")]
    [SummaryField("订单量", "TotalVolume", Width = 16, DataType = ViewDataType.TEXT)]
    [SummaryField("订单总额", "TotalPrice", Width = 16, DataType = ViewDataType.MONEY)]
    [SummaryField("订单总数", "OrderCount", Width = 16, DataType = ViewDataType.TEXT)]
    public class SaleOrderDescSummaryVo
    {
        /// <summary>
        /// A double that its summary field declares as TEXT.
        /// </summary>
        [ExportField(sequence = 1)]
        public double TotalVolume { get; set; }

        [ExportField(sequence = 2)]
        public decimal TotalPrice { get; set; }

        [ExportField(sequence = 3)]
        public long OrderCount { get; set; }
    }
}
