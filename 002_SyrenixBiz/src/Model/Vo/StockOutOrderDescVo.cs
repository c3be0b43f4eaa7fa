/*
 * Carries one stock-out order line for the tracker table and export. It has the same 15
 * properties, sequences and tracker column order as StockInOrderDescVo. Every property carries an
 * ExportField sequence from 1 to 15 in declaration order. Amount, SingleVolume, Volume and Tonnage
 * also declare a numeric export unit (件, 斤, 升, 吨), a minimum of 0.0 and three fraction digits.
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
	[TrackerTable(Caption = "出量量", Column = "Amount", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "单个体积", Column = "SingleVolume", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "出库体积", Column = "Volume", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "出库吨数", Column = "Tonnage", Width = 20, DecorateFormat = "")]
	public class StockOutOrderDescVo
    {
        /// <summary>
        /// The tracker captions are the same as in StockInOrderDescVo.
        /// </summary>
        [ExportField(sequence = 1)]
        public string Id { get; set; }

        [ExportField(sequence = 2)]
        public string Sn { get; set; }

        [ExportField(sequence = 3)]
        public string StockId { get; set; }

        [ExportField(sequence = 4)]
        public string StockName { get; set; }

        /// <summary>
        /// The customer id, tracked under 往来客户id (trading customer id).
        /// </summary>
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
        /// An int status code in a plain 4-wide column, while the Source column is marked enum.
        /// </summary>
        [ExportField(sequence = 8)]
        public int Status { get; set; }

        /// <summary>
        /// An int code whose column is marked enum.
        /// </summary>
        [ExportField(sequence = 9)]
        public int Source { get; set; }

        [ExportField(sequence = 10)]
        public string ProductId { get; set; }

        [ExportField(sequence = 11)]
        public string ProductName { get; set; }

        /// <summary>
        /// A long count, so it holds whole pieces only, though its numeric export declares three
        /// fraction digits.
        /// </summary>
        [ExportField(sequence = 12)]
        [ExportFieldNumeric(targetUnit = "件", minValue = 0.0, fractionDigits = 3)]
        public long Amount { get; set; }
        
        /// <summary>
        /// The per-item size, exported in 斤, while Volume uses 升.
        /// </summary>
        [ExportField(sequence = 13)]
        [ExportFieldNumeric(targetUnit = "斤", minValue = 0.0, fractionDigits = 3)]
        public double SingleVolume { get; set; }

        [ExportField(sequence = 14)]
        [ExportFieldNumeric(targetUnit = "升", minValue = 0.0, fractionDigits = 3)]
        public double Volume { get; set; }
        
        /// <summary>
        /// Exported in 吨 and captioned 出库吨数; nothing here derives it from Volume.
        /// </summary>
        [ExportField(sequence = 15)]
        [ExportFieldNumeric(targetUnit = "吨", minValue = 0.0, fractionDigits = 3)]
        public double Tonnage { get; set; }
    }
}
