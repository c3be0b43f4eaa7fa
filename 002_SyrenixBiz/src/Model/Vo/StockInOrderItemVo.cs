/*
 * Carries one stock-in order item for the tracker table, export and printing. Every property
 * carries an ExportField Sequence from 1 to 11 in declaration order, with tracker columns in the
 * same order. The print declarations set a title, header fields Sn and Status, and a subtitle.
 * They add a per-item data row built from ProductName, Amount, SingleVolume, Volume and AddTime,
 * and one classification group with an empty GroupColumn. They also set a summary taken from the
 * data set alias StockInOrderItemPrintSum and column aggregates over Volume and Amount.
 */
using System;
using Syrenix.SDK.Common.Decorator;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Print;
using Syrenix.SDK.Common.Decorator.For_Track;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 入库订单项目Vo对象
    /// </summary>
    [Serializable()]
    [TrackerTable(Caption = "id", Column = "Id", Width = 10, DecorateFormat = "Id,OrderId,ProductId")]
    [TrackerTable(Caption = "序号", Column = "Sequence", Width = 4, DecorateFormat = "")]
    [TrackerTable(Caption = "入库订单id", Column = "OrderId", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "入库订单Sn号", Column = "OrderSn", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "产品id", Column = "ProductId", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "产品名称", Column = "ProductName", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "入库量", Column = "Amount", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "单个体积", Column = "SingleVolume", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "入库体积", Column = "Volume", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "创建时间", Column = "AddTime", Width = 16, DecorateFormat = "")]
    [TrackerTable(Caption = "最后修改时间", Column = "LastUpdateTime", Width = 16, DecorateFormat = "")]
    [PrintDeclaration(Title = "入库明细表",
        Header = "订单号:{Sn}   状态:{_forDescForUI_StockInOrder_Status_BillPrint.alias[Status]}   '",
        HeaderRows = 2,
        HeaderFields = "Sn,Status",
        HeaderFieldsAlias = "订单号,状态",
        Footer = "第{pagenum}页/共{pagetotal}页")]
	[PrintSubTitleDeclaration(Values = "订单号:{Sn}      酒厂:{StockName}      入库日期:{OrderTime}", DisplayMode = PrintConstants.SUBTITLE_DISPLAY_HEADER_BELOW)]
	[PrintDataRowDeclaration(Title = "{ProductName},{Amount}件", SecondTitle = "规格:{SingleVolume},体积:{Volume}", ThirdTitle = "", FourthTitle = "添加时间:{AddTime}", AutoSequence = true)]
	[PrintClassificationGroupDeclaration(1, GroupColumn = "", ClassificationBreakCount = 3,
        Fields = "ProductName,Amount,SingleVolume,Volume,AddTime",
        FieldAliases = "产品名称,入库量,单个体积,入库体积,入库时间",
        FooterTemplate = "总入库体积:{Volume}")]
    [PrintSummaryDeclaration(dataSetAlias = "StockInOrderItemPrintSum")]
    [PrintColumnsAggregate("Volume,Amount")]
    public class StockInOrderItemVo
    {
        // Printed under the title 区域 with no width set, while the other four print columns each
        // set one.
        [ExportField(Sequence = 1)]
        [PrintField(Title = "区域")]
        public string Id { get; set; }

        // The row number; the data row declaration also sets AutoSequence = true.
        [ExportField(Sequence = 2)]
        [PrintField(Title = "序号", Width = 10)]
        public int Sequence { get; set; }

        // Exported and tracked but not printed.
        [ExportField(Sequence = 3)]
        public string OrderId { get; set; }

        [ExportField(Sequence = 4)]
        public string OrderSn { get; set; }

        [ExportField(Sequence = 5)]
        public string ProductId { get; set; }

        // Printed 20 wide, and used together with Amount as the data row's title.
        [ExportField(Sequence = 6)]
        [PrintField(Title = "产品名称", Width = 20)]
        public string ProductName { get; set; }

        /// <summary>
        /// 按件
        /// </summary>
        [ExportField(Sequence = 7)]
        [ExportFieldNumeric(targetUnit = "件", minValue = 0.0, fractionDigits = 3)]
        [PrintField(Title = "库存量", Width = 10)]
        public long Amount { get; set; }

        // Not printed as a column, though the data row's second title shows it as {SingleVolume}.
        [ExportField(Sequence = 8)]
        [ExportFieldNumeric(targetUnit = "斤", minValue = 0.0, fractionDigits = 3)]
        public double SingleVolume { get; set; }

        // Named in PrintColumnsAggregate with Amount, and by the {Volume} placeholder in the group
        // footer.
        [ExportField(Sequence = 9)]
        [ExportFieldNumeric(targetUnit = "升", minValue = 0.0, fractionDigits = 3)]
        [PrintField(Title = "体积", Width = 10)]
        public double Volume { get; set; }

        // Text; the data row's fourth title prints it after 添加时间.
        [ExportField(Sequence = 10)]
        public string AddTime { get; set; }

        [ExportField(Sequence = 11)]
        public string LastUpdateTime { get; set; }
    }
}
