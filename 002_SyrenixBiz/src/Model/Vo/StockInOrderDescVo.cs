/*
 * Carries one stock-in order line for the tracker table and export. It joins order header fields
 * (stock, customer, time, status, source) with the product and its quantities. Every property
 * carries an ExportField sequence from 1 to 15 in declaration order, and each has a tracker column
 * of the same name, declared in the same order. The three size properties also declare a numeric
 * export unit (斤, 升, 吨), a minimum of 0.0 and three fraction digits.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Table;
using Syrenix.SDK.Common.Decorator.For_Track;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 库存订单项目明细Vo对象
    /// </summary>
    [Serializable()]
	[TrackerTable(Caption = "入库订单id", Column = "Id", Width = 20, DecorateFormat = "Id,StockId,StockCustomerId,ProductId")]
	[TrackerTable(Caption = "订单号", Column = "Sn", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "酒厂id", Column = "StockId", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "酒厂", Column = "StockName", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "往来客户id", Column = "StockCustomerId", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "往来客户", Column = "StockCustomerName", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "订单时间", Column = "OrderTime", Width = 20, DecorateFormat="OrderTime,AddTime")]
	[TrackerTable(Caption = "订单状态", Column = "Status", Width = 4, DecorateFormat = "")]
	[TrackerTable(Caption = "订单来源", Column = "Source", Width = 4, DecorateFormat="enum")]
	[TrackerTable(Caption = "产品id", Column = "ProductId", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "产品名称", Column = "ProductName", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "入库量", Column = "Amount", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "单个体积", Column = "SingleVolume", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "入库体积", Column = "Volume", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "吨数", Column = "Tonnage", Width = 20, DecorateFormat = "")]
	public class StockInOrderDescVo
    {
        /// <summary>
        /// Its tracker DecorateFormat also lists StockId, StockCustomerId and ProductId.
        /// </summary>
        [ExportField(sequence = 1)]
        public string Id { get; set; }

        [ExportField(sequence = 2)]
        public string Sn { get; set; }

        [ExportField(sequence = 3)]
        public string StockId { get; set; }

        /// <summary>
        /// Captioned 酒厂 (distillery) in the tracker table.
        /// </summary>
        [ExportField(sequence = 4)]
        public string StockName { get; set; }

        [ExportField(sequence = 5)]
        public string StockCustomerId { get; set; }

        [ExportField(sequence = 6)]
        public string StockCustomerName { get; set; }

        /// <summary>
        /// Text. Its tracker column's DecorateFormat pairs OrderTime with AddTime.
        /// </summary>
        [ExportField(sequence = 7)]
        public string OrderTime { get; set; }

        /// <summary>
        /// An int code in a plain 4-wide tracker column, whereas the Source column is marked enum.
        /// </summary>
        [ExportField(sequence = 8)]
        public int Status { get; set; }

        [ExportField(sequence = 9)]
        public int Source { get; set; }

        [ExportField(sequence = 10)]
        public string ProductId { get; set; }

        [ExportField(sequence = 11)]
        public string ProductName { get; set; }

        /// <summary>
        /// The tracker column for the amount is named Amount, matching the property,
        /// so it binds by name.
        /// </summary>
        [ExportField(sequence = 12)]
        public long Amount { get; set; }
        
        /// <summary>
        /// The per-item size, exported in 斤, while Volume uses 升 and Tonnage uses 吨.
        /// </summary>
        [ExportField(sequence = 13)]
        [ExportFieldNumeric(targetUnit = "斤", minValue = 0.0, fractionDigits = 3)]
        public double SingleVolume { get; set; }

        [ExportField(sequence = 14)]
        [ExportFieldNumeric(targetUnit = "升", minValue = 0.0, fractionDigits = 3)]
        public double Volume { get; set; }
        
        /// <summary>
        /// Tonnage is a separate double; nothing in this class derives it from Volume.
        /// </summary>
        [ExportField(sequence = 15)]
        [ExportFieldNumeric(targetUnit = "吨", minValue = 0.0, fractionDigits = 3)]
        public double Tonnage { get; set; }
    }
}
