/*
 * Holds the totals printed under a stock-in order's item list: a product count, total volume and
 * total amount. Each is named by a TEXT SummaryField and exported at sequences 1 to 3, and
 * StockInOrderPrintVo holds the object under the alias StockInOrderItemPrintSum.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    ///     入库订单打印统计Vo对象
    /// </summary>
    [Serializable]
    [SummaryDeclaration(Title = "商品统计")]
    [SummaryField("种类数", "ProductCount", Width = 12, DataType = ViewDataType.TEXT)]
    [SummaryField("体积", "TotalVolume", Width = 12, DataType = ViewDataType.TEXT)]
    [SummaryField("库存量", "TotalAmount", Width = 12, DataType = ViewDataType.TEXT)]
    public class StockInOrderItemPrintSumVo
    {
        [ExportField(sequence = 1)]
        public int ProductCount { get; set; }
        
        [ExportField(sequence = 2)]
        public double TotalVolume { get; set; }
        
        [ExportField(sequence = 3)]
        public long TotalAmount { get; set; }
    }
}
