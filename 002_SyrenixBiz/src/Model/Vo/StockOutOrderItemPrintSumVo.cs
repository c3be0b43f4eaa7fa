/*
 * Holds the totals printed under a stock-out order's item list: a feature count, total volume and
 * total amount. Each is named by a TEXT SummaryField and exported at sequences 1 to 3, and
 * StockOutOrderPrintVo holds the object under the alias StockOutOrderItemPrintSum.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;
using System;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [SummaryDeclaration(Title = "商品统计")]
    [SummaryField("种类数", "FeatureCount", Width = 12, DataType = ViewDataType.TEXT)]
    [SummaryField("体积", "TotalVolume", Width = 12, DataType = ViewDataType.TEXT)]
    [SummaryField("入库量", "TotalAmount", Width = 12, DataType = ViewDataType.TEXT)]
    public class StockOutOrderItemPrintSumVo
    {
        [ExportField(sequence = 1)]
        public int FeatureCount { get; set; }
        
        [ExportField(sequence = 2)]
        public double TotalVolume { get; set; }
        
        [ExportField(sequence = 3)]
        public long TotalAmount { get; set; }
    }
}
