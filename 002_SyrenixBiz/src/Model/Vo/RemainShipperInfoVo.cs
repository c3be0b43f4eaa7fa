/*
 * Describes one shipper's remaining stock for the tracker table, export and print. Each property
 * carries an ExportField sequence from 1 to 8 and a PrintField title. The tracker columns name the
 * same properties in a different order, and all but the RemainTunnage column give dotted source
 * paths in DecorateFormat, such as Shipper.TelPhone or Stock.Volume. The two quantity properties
 * also declare a numeric export unit, a minimum of 0.0 and three fraction digits.
 */
using System;
using Syrenix.SDK.Common.Decorator;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Print;
using Syrenix.SDK.Common.Decorator.For_Track;
using Syrenix.SDK.Common.Decorator.For_Table;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 库存查价Vo对象
    /// </summary>
    [Serializable()]
    [TrackerTable(Caption = "供应商Id", Column = "ShipperId", Width = 10, DecorateFormat = "Shipper.Id,Shipper.TelPhone")]
    [TrackerTable(Caption = "供应商名称", Column = "ShipperName", Width = 10, DecorateFormat = "Shipper.Name,Shipper.TelPhone")]
    [TrackerTable(Caption = "联系方式", Column = "ShipperPhone", Width = 10, DecorateFormat = "Shipper.TelPhone")]
    [TrackerTable(Caption = "供应商照片地址", Column = "ShipperImgUrl", Width = 16, DecorateFormat = "Shipper.ImageUrl")]
    [TrackerTable(Caption = "总可用量", Column = "RemainVolume", Width = 20, DecorateFormat = "Stock.Volume")]
    [TrackerTable(Caption = "总可用量(吨)", Column = "RemainTunnage", Width = 20, DecorateFormat = "RemainTunnage")]
    [TrackerTable(Caption = "产品种类数量", Column = "ProductNumber", Width = 10, DecorateFormat = "Product.Id")]
    [TrackerTable(Caption = "批次号数量", Column = "FeatureNumber", Width = 10, DecorateFormat = "Feature.Id")]
    public class RemainShipperInfoVo
    {
        /// <summary>
        /// Its tracker column also lists Shipper.TelPhone in DecorateFormat.
        /// </summary>
        [ExportField(sequence = 1)]
        [PrintField(Title = "供应商Id")]
        public string ShipperId { get; set; }

        [ExportField(sequence = 2)]
        [PrintField(Title = "供应商名称")]
        public string ShipperName { get; set; }

        [ExportField(sequence = 3)]
        [PrintField(Title = "电话号码")]
        public string ShipperPhone { get; set; }

        [ExportField(sequence = 4)]
        [PrintField(Title = "供应商图片地址")]
        public string ShipperImgUrl { get; set; }

        /// <summary>
        /// Its tracker DecorateFormat is Product.Id. Export places it at 5, before the volumes,
        /// although the tracker lists it after them.
        /// </summary>
        [ExportField(sequence = 5)]
        [PrintField(Title = "产品数量")]
        public long ProductNumber { get; set; }

        [ExportField(sequence = 6)]
        [PrintField(Title = "批次号数量")]
        public long FeatureNumber { get; set; }

        /// <summary>
        /// Its export unit is declared as 菜费, unlike the 吨 unit on RemainTunnage.
        /// </summary>
        [ExportField(sequence = 7)]
        [ExportFieldNumeric(targetUnit = "菜费", minValue = 0.0, fractionDigits = 3)]
        [PrintField(Title = "总可用量")]
        public double RemainVolume { get; set; }
        
        /// <summary>
        /// 可用吨数
        /// </summary>
        [ExportField(sequence = 8)]
        [ExportFieldNumeric(targetUnit = "吨", minValue = 0.0, fractionDigits = 3)]
        [PrintField(Title = "总可用量(吨)")]
        public double RemainTunnage { get; set; }
    }
}
