/*
 * Describes one printed item line of a stock-out order. Only Sequence, ProductName, Amount and
 * Volume carry PrintField columns, with widths 6, 8, 9 and 9. Rows are grouped by ProductName,
 * with a footer that names Amount and Volume. The group's ClassificationBreakCount is 0 and its
 * Fields list is empty.
 */
using Syrenix.SDK.Common.Decorator.For_Print;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 出库订单项目打印Vo对象
    /// </summary>
    [Serializable()]
  [PrintClassificationGroupDeclarationAttribute(1, GroupColumn = "ProductName",
        ClassificationBreakCount = 0,
        Fields = "",
        FieldAliases = "产品名称",
        FooterTemplate = "小计:件数:{Amount}  体积:{Volume}")]
    public class StockOutOrderItemPrintVo
	{
		public string Id { get; set; }
        [PrintField(Title = "序号", Width = 6)]
        public int Sequence { get; set; }
		public string OrderId { get; set; }
		public string OrderSn { get; set; }
		public string ProductId { get; set; }
        [PrintField(Title = "名称", Width = 8)]
        public string ProductName { get; set; }
        [PrintField(Title = "出库量", Width = 9)]
        public long Amount { get; set; }
		public double SingleVolume { get; set; }
        [PrintField(Title = "体积", Width = 9)]
        public double Volume { get; set; }
		public string AddTime { get; set; }
		public string LastUpdateTime { get; set; }
	}
}
