/*
 * Holds the totals for a summary panel titled 库存查价统计 with width 4. They are exported at sequences
 * 3 to 6 rather than from 1.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;
using System;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [SummaryDeclaration(Title = "库存查价统计", Width = 4)]
    [SummaryField("供应商数量", "TotalShipperNumber", Width = 6)]
    [SummaryField("产品数量", "TotalProductNumber", Width = 4)]
    [SummaryField("总可用量", "TotalRemainVolume", Width = 6, DataType = ViewDataType.MONEY)]
    [SummaryField("总可用量(吨)", "TotalRemainTunnage", Width = 6, DataType = ViewDataType.MONEY)]
    public class RemainShipperInfoSummaryVo
    {
        [ExportField(sequence = 3)]
        public long TotalShipperNumber { get; set; }

        [ExportField(sequence = 4)]
        public long TotalProductNumber { get; set; }

        /// <summary>
        /// Declared as MONEY in its summary field, as is the ton total; the two count fields
        /// declare no DataType.
        /// </summary>
        [ExportField(sequence = 5)]
        public double TotalRemainVolume { get; set; }

        /// <summary>
        /// 可用吨数
        /// </summary>
        [ExportField(sequence = 6)]
        public double TotalRemainTunnage { get; set; }
    }
}
