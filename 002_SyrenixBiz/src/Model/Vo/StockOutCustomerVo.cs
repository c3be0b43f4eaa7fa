/*
 * One entry of a stock-out customer list, exporting the customer's id, name and phone as text at
 * sequences 1 to 3.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    ///     出库客户枚举Vo对象
    /// </summary>
    [Serializable]
    public class StockOutCustomerVo
    {
        [ExportField(sequence = 1)]
        public string StockCustomerId { get; set; }

        [ExportField(sequence = 2)]
        public string StockCustomerName { get; set; }

        [ExportField(sequence = 3)]
        public string StockCustomerPhone { get; set; }
    }
}
