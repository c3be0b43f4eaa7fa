/*
 * Holds a whole stock-in order for printing: header fields for the subtitles, a list of
 * StockInOrderItemPrintVo rows and a StockInOrderItemPrintSumVo total. Each of the two sub-sets is
 * named by PrintSubSetDeclaration. The page is 50 wide, with BreakCount 4 and PageSplitRows 30.
 * Its two subtitle lines take Sn, StockName, OrderTime and AddTime from this object.
 */
using Syrenix.SDK.Common.Decorator.For_Print;
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    [Serializable]
    [PrintDeclaration(Title = "入库统计", PageWidth = 50, BreakCount = 4, PageSplitRows = 30)]
    [PrintSubTitleDeclaration(Values = "订单号:{Sn}    供应商:{StockName}", DisplayMode = PrintConstants.SUBTITLE_DISPLAY_HEADER_BELOW)]
    [PrintSubTitleDeclaration(Values = "入库日期:{OrderTime}    添加时间:{AddTime}", DisplayMode = PrintConstants.SUBTITLE_DISPLAY_HEADER_BELOW)]
    public class StockInOrderPrintVo
    {
        public string Sn { get; set; }
        public string StockName { get; set; }
        public string StockCustomerName { get; set; }
        public string StockCustomerPhone { get; set; }
        public string OrderTime { get; set; }
        public int Source { get; set; }
        public int Status { get; set; }
        public decimal OtherPrice { get; set; }
        public string AccountId { get; set; }
        public string AccountName { get; set; }
        public string WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string Remark { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        /// <summary>
        /// The company fields are held here but not named in either declared subtitle.
        /// </summary>
        public string CompanyName { get; set; }
        public string CompanyPhone { get; set; }
        public string CompanyAddress { get; set; }
        /// <summary>
        /// The alias matches the property name. StockInOrderItemVo's summary declaration refers to
        /// the sum alias StockInOrderItemPrintSum.
        /// </summary>
        [PrintSubSetDeclaration(nameAlias = "StockInOrderItemList")]
        public List<StockInOrderItemPrintVo> StockInOrderItemList { get; set; }
        [PrintSubSetDeclaration(nameAlias = "StockInOrderItemPrintSum")]
        public StockInOrderItemPrintSumVo StockInOrderItemPrintSum { get; set; }
    }
}
