/*
 * Holds the totals for a summary panel titled 入库订单赋值统计, with six SummaryField entries, all
 * declared TEXT. The export sequences are 8 to 10 and 17 to 20, not contiguous from 1.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;
using System;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [SummaryDeclaration(Title = "入库订单赋值统计")]
    [SummaryField("入库件数", "TotalInAmount", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("入库量", "TotalInVolume", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("入库订单", "TotalOrderNumber", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("库房数量", "TotalStockNumber", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("往来客户数量", "TotalCustomerNumber", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("产品数量", "TotalProductNumber", Width = 6, DataType = ViewDataType.TEXT)]
    public class StockInOrderDescSummaryVo
    {
        /// <summary>
        /// A long piece count, first in both the summary fields and the export sequence.
        /// </summary>
        [ExportField(sequence = 8)]
        public long TotalInAmount { get; set; }

        /// <summary>
        /// A double total that its summary field declares as TEXT.
        /// </summary>
        [ExportField(sequence = 9)]
        public double TotalInVolume { get; set; }

        [ExportField(sequence = 10)]
        public long TotalOrderNumber { get; set; }

        /// <summary>
        /// No SummaryField entry names it, unlike the other six properties, though it has export
        /// sequence 17.
        /// </summary>
        [ExportField(sequence = 17)]
        public double TotalInTunnage { get; set; }

        [ExportField(sequence = 18)]
        public long TotalStockNumber { get; set; }

        [ExportField(sequence = 19)]
        public long TotalCustomerNumber { get; set; }

        [ExportField(sequence = 20)]
        public long TotalProductNumber { get; set; }
    }
}
