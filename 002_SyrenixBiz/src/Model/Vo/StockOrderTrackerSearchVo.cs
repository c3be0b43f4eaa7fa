/*
 * A search row for stock change records, exporting Sn and OrderTime as text at sequences 1 and 2.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 库存变动记录查询Vo对象
    /// </summary>
    [Serializable()]
    public class StockOrderTrackerSearchVo
    {
        [ExportField(sequence = 1)]
        public string Sn { get; set; }

        [ExportField(sequence = 2)]
        public string OrderTime { get; set; }
    }
}
