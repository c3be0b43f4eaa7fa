/*
 * Describes one line of a collect order for printing. The order, farmer, account, shipper and
 * product values serve as group keys, and only the lower seven properties carry PrintField
 * columns. Three classification group declarations, numbered 1 to 3, group rows by FarmerName,
 * AccountName and ShipperName. Each has its own ClassificationBreakCount and a footer template
 * whose placeholders include UnitPrice and Price. SingleVolume and Volume are also named as group
 * aggregates, each with a conversion name as the second argument.
 */
using Syrenix.SDK.Common.Decorator.For_Print;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    ///     收购订单项目明细Vo对象
    /// </summary>
    [Serializable]
    [PrintClassificationGroupDeclaration(1, GroupColumn = "FarmerName",
        ClassificationBreakCount = 4,
        Fields = "AccountId,ShipperId",
        FieldAliases = "AccountId,ShipperId",
        FooterTemplate = "小计({Selected}单),批量:{Volume}/均价:{UnitPrice}/金额:{Price}")]
    [PrintClassificationGroupDeclaration(2, GroupColumn = "AccountName",
        ClassificationBreakCount = 3,
        Fields = "ShipperId",
        FieldAliases = "供应商",
        FooterTemplate = "小计({Selected}单),单品单价:￥{UnitPrice},合计:￥{Price}")]
    [PrintClassificationGroupDeclaration(3, GroupColumn = "ShipperName",
        ClassificationBreakCount = 3,
        Fields = "Selected",
        FieldAliases = "Selected",
        FooterTemplate = "小计({Selected}单),单品单价:￥{UnitPrice},合计:￥{Price}")]
    public class CollectOrderDescVo
    {
        public string Id { get; set; }

        public string Sn { get; set; }

        public string FarmerId { get; set; }

        /// <summary>
        /// Group column of declaration 1, whose ClassificationBreakCount is 4 and whose Fields are
        /// AccountId and ShipperId.
        /// </summary>
        public string FarmerName { get; set; }

        public string FarmerPhone { get; set; }

        public string AccountId { get; set; }

        /// <summary>
        /// Group column of declaration 2, which shows ShipperId under the alias 供应商 (supplier).
        /// </summary>
        public string AccountName { get; set; }

        public string ShipperId { get; set; }

        /// <summary>
        /// Group column of declaration 3, with ClassificationBreakCount 3.
        /// </summary>
        public string ShipperName { get; set; }

        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public string OrderTime { get; set; }

        public int Source { get; set; }

        [PrintField(Title = "id", Width = 10)]
        public string OrderItemId { get; set; }

        /// <summary>
        /// Both this column and FeatureName are titled 批次 (batch), at widths 10 and 20.
        /// </summary>
        [PrintField(Title = "批次", Width = 10)]
        public string FeatureId { get; set; }

        [PrintField(Title = "批次", Width = 20)]
        public string FeatureName { get; set; }

        /// <summary>
        /// Printed with one decimal, so 12.34 prints as 12.3. Aggregated under the name
        /// SingleVolume, with KilogramToJin as the second argument.
        /// </summary>
        [PrintField(Title = "斤重", Width = 8, Format = "{0:#0.0}")]
        [PrintClassificationGroupAggregate("SingleVolume", "KilogramToJin")]
        public double SingleVolume { get; set; }

        [PrintField(Title = "批量", Width = 10, Format = "{0:#0.0}")]
        [PrintClassificationGroupAggregate("Volume", "LiterToKilogram")]
        public double Volume { get; set; }

        /// <summary>
        /// Format ##,##0.0 groups thousands, so 1234.56 prints as 1,234.6.
        /// </summary>
        [PrintField(Title = "单价", Width = 10, Format = "{0:##,##0.0}")]
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Format ##,#00.0 forces at least two integer digits, so 5 prints as 05.0 and 12345 prints
        /// as 12,345.0.
        /// </summary>
        [PrintField(Title = "金额", Width = 12, Format = "{0:##,#00.0}")]
        public decimal Price { get; set; }
    }
}
