/*
 * Holds the totals for a summary panel titled 关楼收购统计 and for export. Each SummaryField pairs a
 * caption with a property name, and each property carries an ExportField sequence from 1 to 5 in
 * the same order as the fields.
 */
using System;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [SummaryDeclaration(Title = "关楼收购统计")]
    [SummaryField("总数量", "TotalVolume", Width = 16, DataType = ViewDataType.MONEY)]
    [SummaryField("总吨数", "TotalTonnage", Width = 16, DataType = ViewDataType.MONEY)]
    [SummaryField("账户总价", "TotalPrice", Width = 16, DataType = ViewDataType.MONEY)]
    [SummaryField("账户均价", "TotalAvgPrice", Width = 16, DataType = ViewDataType.TEXT)]
    [SummaryField("总订单数", "OrderCount", Width = 16, DataType = ViewDataType.TEXT)]
    public class ExchangeCollectOrderListSummaryVo
    {
        [ExportField(sequence = 1)]
        public decimal TotalVolume { get; set; }

        [ExportField(sequence = 2)]
        public decimal TotalTonnage { get; set; }

        [ExportField(sequence = 3)]
        public decimal TotalPrice { get; set; }

        /// <summary>
        /// Declared as TEXT in its summary field, unlike the three MONEY totals above it.
        /// </summary>
        [ExportField(sequence = 4)]
        public decimal TotalAvgPrice { get; set; }

        [ExportField(sequence = 5)]
        public long OrderCount { get; set; }
    }
}
