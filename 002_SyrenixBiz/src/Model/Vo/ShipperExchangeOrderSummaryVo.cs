/*
 * Holds the totals for a summary panel titled 供应商往来明细统计 with width 6. The three volumes are
 * declared as MONEY and the order count as TEXT.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Summary;
using System;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [SummaryDeclaration(Title = "供应商往来明细统计", Width = 6)]
    [SummaryField("总收购量", "TotalCollectVolume", Width = 6, DataType = ViewDataType.MONEY)]
    [SummaryField("总销量", "TotalSaleVolume", Width = 6, DataType = ViewDataType.MONEY)]
    [SummaryField("总可用量", "TotalRemainVolume", Width = 6, DataType = ViewDataType.MONEY)]
    [SummaryField("总订单数", "TotalOrderNumber", Width = 6, DataType = ViewDataType.TEXT)]
    public class ShipperExchangeOrderSummaryVo
    {
        /// <summary>
        /// Export sequences here run from 7 to 10, not from 1.
        /// </summary>
        [ExportField(Sequence = 7)]
        public double TotalCollectVolume { get; set; }

        [ExportField(Sequence = 8)]
        public double TotalSaleVolume { get; set; }

        [ExportField(Sequence = 9)]
        public double TotalRemainVolume { get; set; }

        /// <summary>
        /// A long count, declared TEXT in its summary field.
        /// </summary>
        [ExportField(Sequence = 10)]
        public long TotalOrderNumber { get; set; }
    }
}
