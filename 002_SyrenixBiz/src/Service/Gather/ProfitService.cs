/*
 * Fetches per-product profit figures and an overall profit statement from the remote profit
 * service, turns the replies into view objects, and prints either one as a table. The two fetch
 * methods build the same query object from the time range and the shipper and product id lists.
 * They then walk one ladder of checks: no reply or a timeout, a non-OK HTTP status, an empty body,
 * and a business code other than 1000 each end in a failure result before any data is read. The
 * two print methods first load the purchaser's printer settings and stop if the printer name or
 * driver is blank. They then lay out rows on a printer from PrinterFactory and call Start last,
 * turning any exception it throws into a failure.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Service;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Framework.Stamp;
using System.Drawing.Drawing2D;

namespace Syrenix.Biz.Service.Gather
{
    /// <summary>
    /// Holds no state except the injected remote client. The print methods read the printer
    /// settings and session afresh on each call instead of caching them.
    /// </summary>
    [InjectService]
    public class ProfitService
    {

        /// <summary>
        /// Set by the injection container. ListProduct and StatisticsReport call it directly, so it
        /// must be assigned before either runs; the two print methods never use it.
        /// </summary>
        [InjectProperty]
        public ProfitHttpService ProfitHttpService { get; set; }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <returns></returns>
        public BizVo<List<ProfitProductVO>> ListProduct(string sTime, string eTime, List<string> shipperIdList, List<string> productIdList)
        {
            // StatisticsReport builds the same query shape. The id lists are passed through as
            // given, including null or empty ones.
            ScanProfitListDTO scanProfitListDto = new ScanProfitListDTO();
            scanProfitListDto.StartTime = sTime;
            scanProfitListDto.EndTime = eTime;
            scanProfitListDto.ShipperIdList = shipperIdList;
            scanProfitListDto.ProductIdList = productIdList;
            var response = ProfitHttpService.ListProduct(scanProfitListDto);
            // A null reply is handled the same as an HTTP 408 timeout and reported with the
            // timeout state code, so the caller sees a network message rather than a generic
            // error.
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
                return BizVo.Failure<List<ProfitProductVO>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");

            // Any other non-OK status, such as 500, gets the generic server error text and no
            // specific code.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
                return BizVo.Failure<List<ProfitProductVO>>("服务器发生错了");

            var httpRemote = response.Body;

            // A 200 reply whose body is null is reported as invalid data.
            if (httpRemote == null)
                return BizVo.Failure<List<ProfitProductVO>>("服务器发生错了,原因：无效数据");

            // Business failures carry the remote Code and Mistake through unchanged; only code
            // 1000 lets the method go on to read Data.
            if (httpRemote.Code != 1000)
                return BizVo.Failure<List<ProfitProductVO>>(httpRemote.Code, httpRemote.Mistake);

            var profitProductVoList = httpRemote.Data;

            // The result list starts empty, so a null or empty Data still yields success with zero
            // items rather than a failure.
            List<ProfitProductVO> profitProductVoResultList = new List<ProfitProductVO>();
            if (profitProductVoList != null && profitProductVoList.Count > 0)
            {
                foreach (var item in profitProductVoList)
                {
                    // Each remote item is copied field by field into a new ProfitProductVO, in the
                    // order received. A field added to the remote type must also be copied here to
                    // reach the view.
                    ProfitProductVO vo = new ProfitProductVO();
                    vo.ProductId = item.ProductId;
                    vo.ProductName = item.ProductName;
                    vo.ExchangeCollectVolume = item.ExchangeCollectVolume;
                    vo.ExchangeCollectPrice = item.ExchangeCollectPrice;
                    vo.ExchangeCollectAvgPrice = item.ExchangeCollectAvgPrice;
                    vo.ExchangeSaleVolume = item.ExchangeSaleVolume;
                    vo.ExchangeSalePrice = item.ExchangeSalePrice;
                    vo.ExchangeSaleAvgPrice = item.ExchangeSaleAvgPrice;
                    vo.RemainPrice = item.RemainPrice;
                    vo.RemainVolume = item.RemainVolume;
                    vo.RemainActualCost = item.RemainActualCost;
                    vo.RemainAvgPrice = item.RemainAvgPrice;
                    vo.RemainProfitLossCost = item.RemainProfitLossCost;
                    vo.ProfitRate = item.ProfitRate;
                    vo.ProfitLossPrice = item.ProfitLossPrice;
                    vo.ProfitLossRate = item.ProfitLossRate;
                    vo.TotalAssetPrice = item.TotalAssetPrice;
                    profitProductVoResultList.Add(vo);
                }
            }

            // Example: a reply with code 1000 and three items returns success holding three view
            // objects. Code 1000 with null Data returns success holding an empty list.
            return BizVo.Success<List<ProfitProductVO>>(profitProductVoResultList);
        }


        /// <summary>
        /// 统计结果
        /// </summary>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <returns></returns>
        public BizVo<ProfitStatisticsReportVo> StatisticsReport(string sTime, string eTime, List<string> shipperIdList, List<string> productIdList)
        {
            // Uses the same query and the same reply checks as ListProduct; only the remote call
            // and the shape of Data differ.
            ScanProfitListDTO scanProfitListDto = new ScanProfitListDTO();
            scanProfitListDto.StartTime = sTime;
            scanProfitListDto.EndTime = eTime;
            scanProfitListDto.ShipperIdList = shipperIdList;
            scanProfitListDto.ProductIdList = productIdList;
            var response = ProfitHttpService.StatisticsReport(scanProfitListDto);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
                return BizVo.Failure<ProfitStatisticsReportVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
                return BizVo.Failure<ProfitStatisticsReportVo>("服务器发生错了");

            var httpRemote = response.Body;

            if (httpRemote == null)
                return BizVo.Failure<ProfitStatisticsReportVo>("服务器发生错了,原因：无效数据");

            if (httpRemote.Code != 1000)
                return BizVo.Failure<ProfitStatisticsReportVo>(httpRemote.Code, httpRemote.Mistake);

            var profitStatisticsReportRbo = httpRemote.Data;

            // A report object is always created, so null Data gives success with every figure left
            // at its default value.
            ProfitStatisticsReportVo profitStatisticsReportVo = new ProfitStatisticsReportVo();
            if (profitStatisticsReportRbo != null)
            {
                // Each remote figure is nullable. GetValueOrDefault turns a missing one into
                // default(T) instead of null, so the view object has a value in every field even
                // when the server omits some.
                profitStatisticsReportVo.ExchangeCollectPrice = profitStatisticsReportRbo.ExchangeCollectPrice.GetValueOrDefault();
                profitStatisticsReportVo.ExchangeSalePrice = profitStatisticsReportRbo.ExchangeSalePrice.GetValueOrDefault();
                profitStatisticsReportVo.RemainProfitLossCost = profitStatisticsReportRbo.RemainProfitLossCost.GetValueOrDefault();
                profitStatisticsReportVo.RemainActualCost = profitStatisticsReportRbo.RemainActualCost.GetValueOrDefault();
                profitStatisticsReportVo.AttendanceSalaryPrice = profitStatisticsReportRbo.AttendanceSalaryPrice.GetValueOrDefault();
                profitStatisticsReportVo.GrossProfitPrice = profitStatisticsReportRbo.GrossProfitPrice.GetValueOrDefault();
                profitStatisticsReportVo.StockOtherPrice = profitStatisticsReportRbo.StockOtherPrice.GetValueOrDefault();
                profitStatisticsReportVo.BusinessProfitPrice = profitStatisticsReportRbo.BusinessProfitPrice.GetValueOrDefault();
                profitStatisticsReportVo.ExpenseIncomePrice = profitStatisticsReportRbo.ExpenseIncomePrice.GetValueOrDefault();
                profitStatisticsReportVo.TallyBookIncomePrice = profitStatisticsReportRbo.TallyBookIncomePrice.GetValueOrDefault();
                profitStatisticsReportVo.ExpenseOutcomePrice = profitStatisticsReportRbo.ExpenseOutcomePrice.GetValueOrDefault();
                profitStatisticsReportVo.TallyBookOutcomePrice = profitStatisticsReportRbo.TallyBookOutcomePrice.GetValueOrDefault();
                profitStatisticsReportVo.RetainedProfitPrice = profitStatisticsReportRbo.RetainedProfitPrice.GetValueOrDefault();
                profitStatisticsReportVo.ProductProfitRate = profitStatisticsReportRbo.ProductProfitRate.GetValueOrDefault();
                profitStatisticsReportVo.InvestmentRate = profitStatisticsReportRbo.InvestmentRate.GetValueOrDefault();

            }

            return BizVo.Success<ProfitStatisticsReportVo>(profitStatisticsReportVo);
        }

        /// <summary>
        /// 打印产品利润表
        /// </summary>
        /// <param name="profitPrintVo"></param>
        /// <returns></returns>
        public BizVo PrintProduct(ProfitPrintVO profitPrintVo)
        {
            // Printer settings are fetched on every print. A failed lookup is returned with its
            // own Code and Mistake unchanged.
            var purchaserConfigPrinterResult = GBiz.PurchaserConfigService.GetPrinter();
            if (!purchaserConfigPrinterResult.Flag)
                return BizVo.Failure(purchaserConfigPrinterResult.Code, purchaserConfigPrinterResult.Mistake);

            // Data is used directly, so a successful lookup must carry settings.
            var purchaserConfigPrinter = purchaserConfigPrinterResult.Data;

            //小票机检查
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinter.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }
            // Both the printer name and the driver type must be set; whitespace-only values count
            // as blank.
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinter.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }


            string sTime = profitPrintVo.StartTime;
            string eTime = profitPrintVo.EndTime;
            string shipperName = profitPrintVo.ShipperName;
            // The print time is the local clock at layout time, formatted as a 24-hour timestamp
            // to the second.
            string printTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The rows to print come ready-made from the caller; nothing is fetched or recomputed
            // here, and the list must not be null.
            List<ProfitProductPrintVO> profitProductList = profitPrintVo.ProfitProductList;
            // The company name in the title comes from the current session's authority.
            var authority = LocalSession.Authority;

            string printerName = purchaserConfigPrinter.SmallPrinterName;
            string printerDriver = purchaserConfigPrinter.PrinterDriver;
            // The stored page type is an integer cast straight to PaperWidth, with no range check.
            int pageType = purchaserConfigPrinter.SmallPageType;
            // Unset margins fall back to 0 through GetValueOrDefault.
            float x = purchaserConfigPrinter.SmallLeftMargin.GetValueOrDefault();
            float y = purchaserConfigPrinter.SmallTopMargin.GetValueOrDefault();

            // This method prints with the configured small-printer settings. PrintStatistics
            // instead takes its printer name and copy count from its parameters.
            var printer = PrinterFactory.GetPrinter(printerName, x, y, (PaperWidth)pageType);
            //设置A4纸打印方向为横向
            printer.PrintDocument.DefaultPageSettings.Landscape = true;
            // Landscape orientation and the fixed content width are set before the first PrintText
            // call.
            printer.PaperActualWidth = 1150;
            // Sets a dashed pen for the table's border lines drawn below.
            printer.DefaultPen.DashStyle = DashStyle.Dash;

            // Only the driver type "SmallPrinter" uses the configured copy count; any other driver
            // prints one copy. For example, SmallPrinterCount 3 prints 3 copies under
            // "SmallPrinter" but 1 under another driver. The count is narrowed to short by a plain
            // cast.
            if (printerDriver == "SmallPrinter")
            {
                printer.PageCount = (short)purchaserConfigPrinter.SmallPrinterCount;
            }
            else
                printer.PageCount = 1;

            // The title line, the header and every data cell share one font size.
            int smallPrinterFontSize = 12;
            //统计范围
            printer.PrintText("统计范围：" + sTime + " - " + eTime, "2*", new Boundary(0), smallPrinterFontSize);
            //收购商
            printer.PrintText("收购商：" + shipperName, "*", new Boundary(0), smallPrinterFontSize);
            //制表单位
            printer.PrintText(authority.CompanyName + " 利润表", "auto", new Boundary(0), smallPrinterFontSize, Align.Middle);
            //制表时间
            printer.PrintText("制表时间：" + printTime, "3*", new Boundary(0), smallPrinterFontSize, Align.Right);

            // A horizontal rule on its own row separates the title line from the column header.
            printer.NewRow(); printer.PrintHorizontalLineWidthPen(); //横着打印的边框线
            // The header and data cells share this padding, while the title line above uses
            // Boundary(0).
            Boundary borderPadding = new Boundary(0, 4, 0, 4);

            printer.NewRow();
            // Each row is a run of vertical line, cell, vertical line, so the 15 columns need 16
            // vertical lines per row.
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            // The 15 header labels follow the same order as the 15 values written for each product
            // below. Adding, removing or moving a column means changing both blocks together.
            printer.PrintText("商品名称", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("收购重量", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("收购金额", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("收购平均价", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("出售重量", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("出售金额", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("出售平均价", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("余货重量", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("余货平均价", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("余货盈亏成本", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("余货实际成本", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("盈亏金额", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("盈亏率", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("利润率", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
            printer.PrintText("总资产", "*", borderPadding, smallPrinterFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen(); //竖着打印的边框线

            // This rule closes off the header row.
            printer.NewRow(); printer.PrintHorizontalLineWidthPen(); //横着打印的边框线
            int count = 0;
            // An empty list prints only the title and the header.
            foreach (var productItem in profitProductList)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                // Numbers are turned into text with Convert.ToString under the current culture,
                // with no fixed number of decimals.
                printer.PrintText(productItem.ProductName, "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ExchangeCollectVolume), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ExchangeCollectPrice), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ExchangeCollectAvgPrice), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ExchangeSaleVolume), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ExchangeSalePrice), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ExchangeSaleAvgPrice), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                // Remaining volume and remaining average price come before the two remaining-cost
                // columns, matching the header order.
                printer.PrintText(Convert.ToString(productItem.RemainVolume), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.RemainAvgPrice), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.RemainProfitLossCost), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.RemainActualCost), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ProfitLossPrice), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ProfitLossRate), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.ProfitRate), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线
                printer.PrintText(Convert.ToString(productItem.TotalAssetPrice), "*", borderPadding, smallPrinterFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen(); //竖着打印的边框线

                // Every product row is closed with its own horizontal rule, which gives a fully
                // ruled grid.
                printer.NewRow(); printer.PrintHorizontalLineWidthPen(); //横着打印的边框线
                count++;
            }



            // Only Start sits inside the try. An exception from the layout calls above reaches the
            // caller, while one raised by Start becomes a failure carrying its message.
            try
            {
                printer.Start();
            }
            catch (Exception e)
            {
                return BizVo.Failure(e.Message);
            }

            // Success means Start returned without throwing.
            return BizVo.Success();
        }

        /// <summary>
        /// 打印利润统计表
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="printCount"></param>
        /// <param name="reportPrintVo"></param>
        /// <returns></returns>
        public BizVo PrintStatistics(string printerName, short printCount, ProfitStatisticsReportPrintVo reportPrintVo)
        {
            // The configured printer name and driver must still be set, even though the printer
            // opened below comes from the printerName parameter.
            var purchaserConfigPrinterResult = GBiz.PurchaserConfigService.GetPrinter();
            if (!purchaserConfigPrinterResult.Flag)
                return BizVo.Failure(purchaserConfigPrinterResult.Code, purchaserConfigPrinterResult.Mistake);

            var purchaserConfigPrinter = purchaserConfigPrinterResult.Data;

            //小票机检查
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinter.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinter.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }


            // The figures below are printed exactly as supplied, and this method does no
            // arithmetic on them. The add and subtract labels describe the caller's numbers rather
            // than steps done here.
            string sTime = reportPrintVo.StartTime;
            string eTime = reportPrintVo.EndTime;
            string shipperName = reportPrintVo.ShipperName;
            string printTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var authority = LocalSession.Authority;

            // Uses fixed 80-width paper with zero margins and ignores the configured page type and
            // margins.
            var printer = PrinterFactory.GetPrinter(printerName, 0, 0, PaperWidth.Width80);
            printer.DefaultPen.DashStyle = DashStyle.Dash;
            // The copy count comes from the caller rather than from the settings.
            printer.PageCount = printCount;
            printer.IsAutoRefreshRowWidth = false;

            Boundary borderPading = new Boundary(0);

            // The title sits between two empty cells, in font size 14 rather than the size 11 used
            // for the body.
            printer.PrintText("", "*", borderPading);
            printer.PrintText("利润统计表", "auto", borderPading, 14, Align.Middle);
            printer.PrintText("", "*", borderPading, Align.Right);

            printer.NewRow();
            // A blank gap is printed on its own row before the first rule.
            printer.PrintHorizontalBlank("26");

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            int fontSize = 11;
            // The header info rows share this padding and font size 11; the statement rows below
            // use itemBoundary instead.
            Boundary cellBoundary = new Boundary(0, 4, 0, 0);
            printer.PrintText("制表单位：" + authority.CompanyName, "auto", cellBoundary, fontSize);

            printer.NewRow();
            printer.PrintText("统计范围：" + sTime + "至" + eTime, "auto", cellBoundary, fontSize);

            printer.NewRow();
            printer.PrintText("制表时间：" + printTime, "auto", cellBoundary, fontSize);

            printer.NewRow();
            printer.PrintText("单位：元", "auto", cellBoundary, fontSize);


            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();


            // Each statement row pairs a label in a "5*" cell with a right-aligned amount in an
            // "auto" cell, and is followed by its own rule.
            Boundary itemBoundary = new Boundary(0, 6, 0, 6);
            printer.NewRow();
            printer.PrintText("一、商品出售收入", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.ExchangeSalePrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            // The leading spaces are part of the label text and indent it under the numbered
            // heading above, so trimming them flattens the layout.
            printer.PrintText("      减：商品收购支出", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.ExchangeCollectPrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("      加：余货实际成本", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.RemainActualCost), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("二、商品购销毛利润", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.GrossProfitPrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("      减：库存其他费用", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.StockOtherPrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("            考勤工资", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.AttendanceSalaryPrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("三、营业利润", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.BusinessProfitPrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("      加：记账本收入", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.ExpenseIncomePrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("            日常收支收入", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.TallyBookIncomePrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("      减：记账本支出", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.ExpenseOutcomePrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("            日常收支支出", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.TallyBookOutcomePrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("四、净利润", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.RetainedProfitPrice), "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("      商品利润率", "5*", itemBoundary, fontSize);
            // The rate is printed as stored with "%" appended and no scaling, so 12.5 prints as
            // 12.5% and 0.125 prints as 0.125%.
            printer.PrintText(Convert.ToString(reportPrintVo.ProductProfitRate) + "%", "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintText("      投资回报率", "5*", itemBoundary, fontSize);
            printer.PrintText(Convert.ToString(reportPrintVo.InvestmentRate) + "%", "auto", itemBoundary, fontSize, Align.Right);

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();




            // As in PrintProduct, only an exception from Start is turned into a failure result.
            try
            {
                printer.Start();
            }
            catch (Exception e)
            {
                return BizVo.Failure(e.Message);
            }

            return BizVo.Success();
        }

    }
}
