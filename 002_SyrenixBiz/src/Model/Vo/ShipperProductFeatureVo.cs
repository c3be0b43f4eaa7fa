/*
 * Carries one row of the shipper report: date, shipper, product, batch and order type, plus Volume
 * and Price. Every property carries an ExportField Sequence from 1 to 13 in declaration order. The
 * tracker table declares columns for nine of them, each with an empty DecorateFormat except
 * OrderType, which sets none.
 */
using System;
using Syrenix.SDK.Common.Decorator;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Track;
using Syrenix.SDK.Common.Decorator.For_Table;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 供应商报表Vo对象
    /// </summary>
    [Serializable()]
	[TrackerTable(Caption = "单据日期",Column = "ReportDate",Width=20,DecorateFormat="")]
	[TrackerTable(Caption = "供应商id",Column = "ShipperId",Width=10,DecorateFormat="")]
	[TrackerTable(Caption = "供应商名称",Column = "ShipperName",Width=20,DecorateFormat="")]
	[TrackerTable(Caption = "供应商联系方式",Column = "ShipperPhone",Width=20,DecorateFormat="")]
	[TrackerTable(Caption = "产品id",Column = "ProductId",Width=10,DecorateFormat="")]
	[TrackerTable(Caption = "产品名称",Column = "ProductName",Width=20,DecorateFormat="")]
	[TrackerTable(Caption = "产品批次",Column = "ProductFeatureName",Width=20,DecorateFormat="")]
	[TrackerTable(Caption = "产品批次序号",Column = "ProductFeatureSequence",Width=20,DecorateFormat="")]
	[TrackerTable(Caption = "订单类型", Column = "OrderType", Width = 4)]
	public class ShipperProductFeatureVo
    {
		/// <summary>
		/// Exported first but has no tracker column; the same holds for ProductFeatureId, Volume
		/// and Price.
		/// </summary>
		[ExportField(Sequence = 1)]
        public string Id { get; set; }

		/// <summary>
		/// A date held as a string rather than a DateTime.
		/// </summary>
		[ExportField(Sequence = 2)]
        public string ReportDate { get; set; }

		[ExportField(Sequence = 3)]
        public string ShipperId { get; set; }

		[ExportField(Sequence = 4)]
        public string ShipperName { get; set; }

		[ExportField(Sequence = 5)]
        public string ShipperPhone { get; set; }

		[ExportField(Sequence = 6)]
        public string ProductId { get; set; }

		[ExportField(Sequence = 7)]
        public string ProductName { get; set; }

		[ExportField(Sequence = 8)]
        public string ProductFeatureId { get; set; }

		[ExportField(Sequence = 9)]
        public string ProductFeatureName { get; set; }

		/// <summary>
		/// An int batch sequence number, captioned 产品批次序号 in the tracker table.
		/// </summary>
		[ExportField(Sequence = 10)]
        public int ProductFeatureSequence { get; set; }

        /// <summary>
        /// 1：采购 2：销售
        /// </summary>
		[ExportField(Sequence = 11)]
        public int OrderType { get; set; }

		[ExportField(Sequence = 12)]
        public double Volume { get; set; }

		/// <summary>
		/// A decimal while Volume is a double, so a caller multiplying the two must convert one of
		/// them.
		/// </summary>
		[ExportField(Sequence = 13)]
        public decimal Price { get; set; }
    }
}
