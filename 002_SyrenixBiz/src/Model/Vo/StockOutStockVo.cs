/*
 * One entry of a stock-out warehouse list, exporting its id and name as text at sequences 1 and 2.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 出库库房枚举Vo对象
    /// </summary>
    [Serializable()]
    public class StockOutStockVo
    {
        [ExportField(sequence = 1)]
        public string StockId { get; set; }

        [ExportField(sequence = 2)]
        public string StockName { get; set; }
    }
}
