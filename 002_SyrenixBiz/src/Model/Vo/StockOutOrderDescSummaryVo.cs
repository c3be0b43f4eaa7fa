/*
 * Holds the totals for a summary panel titled 出库订单统计, with six SummaryField entries, all declared
 * TEXT. Exports use sequences 8 to 10 and 17 to 20. The properties match StockInOrderDescSummaryVo
 * one for one, with Out in place of In.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;
using System;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [SummaryDeclaration(Title = "出库订单统计")]
    [SummaryField("出库件数", "TotalOutAmount", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("出库量", "TotalOutVolume", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("出库订单", "TotalOrderNumber", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("库房数量", "TotalStockNumber", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("往来客户数量", "TotalCustomerNumber", Width = 6, DataType = ViewDataType.TEXT)]
    [SummaryField("产品数量", "TotalProductNumber", Width = 6, DataType = ViewDataType.TEXT)]
    public class StockOutOrderDescSummaryVo
    {
        /// <summary>
        /// A long piece count, first in both the summary fields and the export order.
        /// </summary>
        [ExportField(sequence = 8)]
        public long TotalOutAmount { get; set; }

        [ExportField(sequence = 9)]
        public double TotalOutVolume { get; set; }

        [ExportField(sequence = 10)]
        public long TotalOrderNumber { get; set; }

        /// <summary>
        /// No SummaryField entry names it, unlike the other six properties, though it has export
        /// sequence 17.
        /// </summary>
        [ExportField(sequence = 17)]
        public double TotalOutTonnage { get; set; }

        [ExportField(sequence = 18)]
        public long TotalStockNumber { get; set; }

        [ExportField(sequence = 19)]
        public long TotalCustomerNumber { get; set; }

        [ExportField(sequence = 20)]
        public long TotalProductNumber { get; set; }
    }
}
