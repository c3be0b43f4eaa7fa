/*
 * Describes one sale order line for the tracker table, export and printing. The class-level
 * TrackerTable entries use the positional form (caption, column, width, optional DecorateFormat)
 * for the order header columns. The per-line columns are declared on their own properties.
 * Printing declares a titled page with a page-number footer and a data row built from {BuyerName},
 * {AccountName}, {ProductName}, {OrderTime} and {Sn}. It also declares one classification group on
 * BuyerName. Only Volume, UnitPrice and Price carry ExportField and PrintField, at export
 * sequences 3 to 5.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Print;
using Syrenix.SDK.Common.Decorator.For_Table;
using Syrenix.SDK.Common.Decorator.For_Track;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    ///     销售订单产品批次项目明细Vo对象
    /// </summary>
    [Serializable]
    [TrackerTable("订单号", "Id", 10, "Id,BuyerId,AccountId,ShipperId,ProductId,FeatureId")]
    [TrackerTable("编号", "Sn", 10)]
    [TrackerTable("客户id", "BuyerId", 10)]
    [TrackerTable("客户名称", "BuyerName", 20)]
    [TrackerTable("客户电话", "BuyerPhone", 20)]
    [TrackerTable("账户id", "AccountId", 10)]
    [TrackerTable("账户名称", "AccountName", 20)]
    [TrackerTable("供应商id", "ShipperId", 10)]
    [TrackerTable("供应商名称", "ShipperName", 20)]
    [TrackerTable("产品id", "ProductId", 10)]
    [TrackerTable("产品名称", "ProductName", 20)]
    [TrackerTable("订单时间", "OrderTime", 16, "OrderTime,AddTime")]
    [TrackerTable("订单来源", "Source", 4, "enum")]
    [PrintDeclaration(Title = "Lychee客户收购单",
        Footer = "第{pagenum}页/共{pagetotal}页")]
    [PrintDataRowDeclaration(Title = "{BuyerName}",
        SecondTitle = "{AccountName},{ProductName}    {OrderTime}",
        ThirdTitle = "",
        FourthTitle = "{Sn}",
        AutoSequence = true)]
    [PrintClassificationGroupDeclaration(1, GroupColumn = "BuyerName",
        ClassificationBreakCount = 3,
        Fields = "AccountName,ProductName",
        FieldAliases = "账户,产品",
        FooterTemplate = "小计({Selected}单),单品单价:￥{UnitPrice},合计:￥{Price}")]
    public class SaleOrderDescExportVo
    {
        /// <summary>
        /// Its tracker column's DecorateFormat lists Id together with the five related ids.
        /// </summary>
        public string Id { get; set; }

        public string Sn { get; set; }

        public string BuyerId { get; set; }

        /// <summary>
        /// Group column of the single classification group, with ClassificationBreakCount 3. It
        /// shows AccountName and ProductName under the aliases 账户 and 产品.
        /// </summary>
        public string BuyerName { get; set; }

        public string BuyerPhone { get; set; }

        public string AccountId { get; set; }

        public string AccountName { get; set; }

        public string ShipperId { get; set; }

        public string ShipperName { get; set; }
        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public string OrderTime { get; set; }

        public int Source { get; set; }

        [TrackerTable("项目id", "OrderItemId", 10)]
        public string OrderItemId { get; set; }

        [TrackerTable("批次id", "FeatureId", 10)]
        public string FeatureId { get; set; }

        /// <summary>
        /// Besides its tracker column, NoDecorate declares it for the tracker summary as CHAR of
        /// length 20.
        /// </summary>
        [TrackerTable("批次名称", "FeatureName", 20)]
        [NoDecorate(DecorateKind = DecorateKindConstants.TRACKER_TABLE_SUMMARY, DecorateDataType = DecorateDataTypeConstants.CHAR, DecorateLength = 20)]
        public string FeatureName { get; set; }

        /// <summary>
        /// Held as a string here, whereas SaleOrderDescVo holds the same column as a double. It is
        /// still named as a group aggregate.
        /// </summary>
        [TrackerTable("单品单量", "SingleVolume", 20, "Feature.SingleVolume")]
        [PrintClassificationGroupAggregate("SingleVolume")]
        public string SingleVolume { get; set; }

        /// <summary>
        /// Nullable, so an unset batch volume stays null rather than 0. Declared for the tracker
        /// summary as DOUBLE of length 10 and named as a group aggregate.
        /// </summary>
        [TrackerTable("批次总量", "Volume", 20, "Feature.Volume")]
        [ExportField(sequence = 3)]
        [NoDecorate(DecorateKind = DecorateKindConstants.TRACKER_TABLE_SUMMARY, DecorateDataType = DecorateDataTypeConstants.DOUBLE, DecorateLength = 10)]
        [PrintField(Title = "批量", Width = 38)]
        [PrintClassificationGroupAggregate("Volume")]
        public double? Volume { get; set; }

        [TrackerTable("市场价", "UnitPrice", 10, "Feature.UnitPrice")]
        [ExportField(sequence = 4)]
        [PrintField(Title = "市场价", Width = 30)]
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Nullable like Volume, and declared for the tracker summary as DECIMAL of length 20. Its
        /// aggregate name matches the {Price} placeholder in the group footer template.
        /// </summary>
        [TrackerTable("参考价", "Price", 20, "Feature.Price")]
        [ExportField(sequence = 5)]
        [NoDecorate(DecorateKind = DecorateKindConstants.TRACKER_TABLE_SUMMARY, DecorateDataType = DecorateDataTypeConstants.DECIMAL, DecorateLength = 20)]
        [PrintField(Title = "参考价", Width = 40)]
        [PrintClassificationGroupAggregate("Price")]
        public decimal? Price { get; set; }
    }
}
