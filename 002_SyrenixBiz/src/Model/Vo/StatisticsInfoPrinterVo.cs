/*
 * Describes the print layout of business statistics per product. It declares a 48-wide page titled
 * 业务统计, a subtitle with the _BeginTime and _EndTime placeholders, and one data row per product
 * built from its name, volume, tonnage, total and average price. Two further PrintDeclaration
 * entries each add a footer, one of them with a _RefCount placeholder.
 */
using Syrenix.SDK.Common.Decorator.For_Print;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 统计-订单信息促销员Vo对象
    /// </summary>
    [Serializable()]
    [PrintDeclaration(Title = "业务统计", PageWidth = 48)]
    [PrintSubTitleDeclaration(Values = "统计日期:{_BeginTime}至{_EndTime}", DisplayMode = PrintConstants.SUBTITLE_DISPLAY_HEADER_BELOW)]
    [PrintDataRowDeclaration(Title = "{ProductName}", SecondTitle = "总量:{TotalVolume}/{Tunnage}", ThirdTitle = "总额:{TotalPrice}", FourthTitle = "均价:{AvgPrice}")]
	[PrintDeclaration(Footer="重复打印({_RefCount}次)")]
	[PrintDeclaration(Footer="注:建议查阅订单列表价格是否存在异议。")]
    public class StatisticsInfoPrinterVo
    {
        [PrintField(Title = "品名")]
        public string ProductName { get; set; }
        /// <summary>
        /// Nullable, and printed with one decimal via {0:#0.0}, so 1234.56 prints as 1234.6 with no
        /// thousands separator.
        /// </summary>
        [PrintField(Title = "总量", Width = 10, Format = "{0:#0.0}")]
        public double? TotalVolume { get; set; }
        [PrintField(Title = "总额", Width = 10, Format = "{0:#0.0}")]
        public decimal? TotalPrice { get; set; }
        [PrintField(Title = "均价", Width = 10, Format = "{0:#0.0}")]
        public decimal? AvgPrice { get; set; }
        /// <summary>
        /// The print row template reads this property as {Tunnage}.
        /// </summary>
        [PrintField(Title = "吨数", Width = 10, Format = "{0:#0.0}")]
        public double? Tunnage { get; set; }
    }
}
