/*
 * Queries exchange statistics for a time range, filtered by product and shipper id lists, and
 * prints a statistics table on the configured printer. The three query methods build the same
 * request object, call one endpoint each on the remote statistics HTTP service, and check the
 * reply in the same order: a null response or HTTP 408 gives the timeout code, any other non-200
 * status gives a generic error, a null body gives an invalid-data error, and a body code other
 * than 1000 is returned as is. Each returned product row is copied into a collect or sale view
 * object, and a missing numeric value becomes 0. PrintStatistic does not call these queries: it
 * prints rows that the caller supplies, using the printer settings read from the purchaser config
 * service.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject.Annotation;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class ExchangeStatisticsService
    {
        [InjectProperty]
        public ExchangeStatisticsHttpService ExchangeStatisticsHttpService { get; set; }
        /// <summary>
        /// Fetches the collect and sale lists in a single call and returns both inside one
        /// StatisticsOrderVo. Each list keeps the server's row order.
        /// </summary>
        public BizVo<StatisticsOrderVo> Summary(string sTime, string eTime, List<string> productIdList, List<string> shipperIdList)
        {
            ScanExchangeStatisticsRDTO reqDto = new ScanExchangeStatisticsRDTO();
            reqDto.ShipperIdList = shipperIdList;
            reqDto.ProductIdList = productIdList;
            reqDto.EndTime = eTime;
            reqDto.StartTime = sTime;
            var httpRsp = ExchangeStatisticsHttpService.Summary(reqDto);
            if (httpRsp == null || (Int32)httpRsp.StatusCode == 408)
            {
                return BizVo.Failure<StatisticsOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((Int32)httpRsp.StatusCode != 200)
            {
                return BizVo.Failure<StatisticsOrderVo>("服务器发生错了");
            }
            HttpRemote<ExchangeStatisticsRespRO> httpRsq = httpRsp.Body;
            if (httpRsq == null)
            {
                return BizVo.Failure<StatisticsOrderVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRsq.Code != 1000)
            {
                return BizVo.Failure<StatisticsOrderVo>(httpRsq.Code, httpRsq.Mistake);
            }
            // The Data object and both of its lists are used without null checks, so the server
            // must send both lists, even if they are empty, for the mapping to complete.
            ExchangeStatisticsRespRO productRows = httpRsq.Data;
            List<ExchangeStatisticsProductRespRO> CollectList = productRows.CollectList;
            List<StatisticsCollectOrderVo> statisticsCollectOrderList = new List<StatisticsCollectOrderVo>();
            foreach (var item in CollectList)
            {
                StatisticsCollectOrderVo collect = new StatisticsCollectOrderVo();
                collect.ProductId = item.ProductId;
                collect.ProductName = item.ProductName;
                // Missing volume, price, average or tonnage values become 0, so a row with no
                // figures prints as zeros rather than as blanks.
                collect.TotalVolume = item.TotalVolume ?? default(double);
                collect.TotalPrice = item.TotalPrice ?? default(decimal);
                collect.AvgPrice = item.AvgPrice ?? default(decimal);
                collect.Tonnage = item.Tonnage ?? default(double);
                statisticsCollectOrderList.Add(collect);
            }
            List<ExchangeStatisticsProductRespRO> SaleList = productRows.SaleList;
            List<StatisticsSaleOrderVo> statisticsSaleOrderList = new List<StatisticsSaleOrderVo>();
            foreach (var item in SaleList)
            {
                StatisticsSaleOrderVo saleOrder = new StatisticsSaleOrderVo();
                saleOrder.ProductId = item.ProductId;
                saleOrder.ProductName = item.ProductName;
                saleOrder.TotalVolume = item.TotalVolume ?? default(double);
                saleOrder.TotalPrice = item.TotalPrice ?? default(decimal);
                saleOrder.AvgPrice = item.AvgPrice ?? default(decimal);
                saleOrder.Tonnage = item.Tonnage ?? default(double);
                statisticsSaleOrderList.Add(saleOrder);
            }
            StatisticsOrderVo statisticsOrder = new StatisticsOrderVo();
            statisticsOrder.CollectOrderList = statisticsCollectOrderList;
            statisticsOrder.SaleOrderList = statisticsSaleOrderList;
            return BizVo.Success<StatisticsOrderVo>(statisticsOrder);
        }
		/// <summary>
		/// No page index or size is sent; the request holds only the time range and the two id
		/// lists, and the whole collect list returned by the Collect endpoint is mapped.
		/// </summary>
		public BizVo<List<StatisticsCollectOrderVo>> GetCollectAllByPage(string sTime, string eTime, List<string> productIdList, List<string> shipperIdList)
        {
            ScanExchangeStatisticsRDTO reqDto = new ScanExchangeStatisticsRDTO();
            reqDto.ShipperIdList = shipperIdList;
            reqDto.ProductIdList = productIdList;
            reqDto.EndTime = eTime;
            reqDto.StartTime = sTime;
            var httpRsp = ExchangeStatisticsHttpService.Collect(reqDto);
            if (httpRsp == null || (Int32)httpRsp.StatusCode == 408)
            {
                return BizVo.Failure<List<StatisticsCollectOrderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((Int32)httpRsp.StatusCode != 200)
            {
                return BizVo.Failure<List<StatisticsCollectOrderVo>>("服务器发生错了");
            }
            HttpRemote<List<ExchangeStatisticsProductRespRO>> httpRsq = httpRsp.Body;
            if (httpRsq == null)
            {
                return BizVo.Failure<List<StatisticsCollectOrderVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRsq.Code != 1000)
            {
                return BizVo.Failure<List<StatisticsCollectOrderVo>>(httpRsq.Code, httpRsq.Mistake);
            }
            List<ExchangeStatisticsProductRespRO> productRows = httpRsq.Data;
            List<StatisticsCollectOrderVo> statisticsCollectOrderList = new List<StatisticsCollectOrderVo>();
            // The returned Data list is iterated without a null check, and each row is mapped the
            // same way as in Summary.
            foreach(var item in productRows)
            {
                StatisticsCollectOrderVo collect = new StatisticsCollectOrderVo();
                collect.ProductId = item.ProductId;
                collect.ProductName = item.ProductName;
                collect.TotalVolume = item.TotalVolume ?? default(double);
                collect.TotalPrice = item.TotalPrice ?? default(decimal);
                collect.AvgPrice = item.AvgPrice ?? default(decimal);
                collect.Tonnage = item.Tonnage ?? default(double);
                statisticsCollectOrderList.Add(collect);
            }
            return BizVo.Success<List<StatisticsCollectOrderVo>>(statisticsCollectOrderList);
        }
		/// <summary>
		/// Mirrors GetCollectAllByPage but calls the Sale endpoint and builds StatisticsSaleOrderVo
		/// rows, again with no paging values in the request.
		/// </summary>
		public BizVo<List<StatisticsSaleOrderVo>> GetSaleAllByPage(string sTime, string eTime, List<string> productIdList, List<string> shipperIdList)
        {
            ScanExchangeStatisticsRDTO reqDto = new ScanExchangeStatisticsRDTO();
            reqDto.ShipperIdList = shipperIdList;
            reqDto.ProductIdList = productIdList;
            reqDto.EndTime = eTime;
            reqDto.StartTime = sTime;
            var httpRsp = ExchangeStatisticsHttpService.Sale(reqDto);
            if (httpRsp == null || (Int32)httpRsp.StatusCode == 408)
            {
                return BizVo.Failure<List<StatisticsSaleOrderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((Int32)httpRsp.StatusCode != 200)
            {
                return BizVo.Failure<List<StatisticsSaleOrderVo>>("服务器发生错了");
            }
            HttpRemote<List<ExchangeStatisticsProductRespRO>> httpRsq = httpRsp.Body;
            if (httpRsq == null)
            {
                return BizVo.Failure<List<StatisticsSaleOrderVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRsq.Code != 1000)
            {
                return BizVo.Failure<List<StatisticsSaleOrderVo>>(httpRsq.Code, httpRsq.Mistake);
            }
            List<ExchangeStatisticsProductRespRO> productRows = httpRsq.Data;
            List<StatisticsSaleOrderVo> statisticsSaleOrderList = new List<StatisticsSaleOrderVo>();
            foreach (var item in productRows)
            {
                StatisticsSaleOrderVo saleOrder = new StatisticsSaleOrderVo();
                saleOrder.ProductId = item.ProductId;
                saleOrder.ProductName = item.ProductName;
                saleOrder.TotalVolume = item.TotalVolume ?? default(double);
                saleOrder.TotalPrice = item.TotalPrice ?? default(decimal);
                saleOrder.AvgPrice = item.AvgPrice ?? default(decimal);
                saleOrder.Tonnage = item.Tonnage ?? default(double);
                statisticsSaleOrderList.Add(saleOrder);
            }
            return BizVo.Success<List<StatisticsSaleOrderVo>>(statisticsSaleOrderList);
        }
        /// <summary>
        /// Prints a landscape table with a date-range line, a title line made of the company name
        /// and title, and the shipper name above it. Under those lines come a five-column header,
        /// one row per list item, blank filler rows and a final totals row taken from
        /// sumStatisticsInfoPrinter. The printer setup must be loaded and valid before anything is
        /// drawn.
        /// </summary>
        public BizVo PrintStatistic(string title,string sTime, string eTime, string shipperName, List<StatisticsInfoPrinterVo> statisticsInfoPrinterList, StatisticsInfoPrinterVo sumStatisticsInfoPrinter)
        {
            BizVo<PurchaserConfigPrinterVo> purchaserConfigRsp = GBiz.PurchaserConfigService.GetPrinter();
            // A failure from reading the printer config is passed on with its own code and
            // message, so the caller sees why the config could not be loaded.
            if (!purchaserConfigRsp.Flag) { return BizVo.Failure(purchaserConfigRsp.Code, purchaserConfigRsp.Mistake); }
            PurchaserConfigPrinterVo printerConfig = purchaserConfigRsp.Data;
            // The printer name and driver are both required; a blank value stops the method before
            // a printer object is created.
            if (string.IsNullOrWhiteSpace(printerConfig.SmallPrinterName)) { return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。"); }
            if (string.IsNullOrWhiteSpace(printerConfig.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }

            // The logged-in session supplies the company name used in the title line.
            AuthorityLite authority = LocalSession.Authority;
            var printerName = printerConfig.SmallPrinterName;
            var printerDriver = printerConfig.PrinterDriver;
            int pageType = printerConfig.SmallPageType;
            // Margins that are not set become 0 through GetValueOrDefault before they are
            // converted to float.
            var leftMargin = (float)printerConfig.SmallLeftMargin.GetValueOrDefault();
            var topMargin = (float)printerConfig.SmallTopMargin.GetValueOrDefault();
            // The stored SmallPageType integer is cast straight to PaperWidth, so it must match a
            // value of that enum.
            Syrenix.Framework.Stamp.Printer printer = Syrenix.Framework.Stamp.PrinterFactory.GetPrinter(printerName, leftMargin, topMargin, (Syrenix.Framework.Stamp.PaperWidth)pageType);

            printer.PrintDocument.DefaultPageSettings.Landscape = true;
            printer.PaperActualWidth = 940; //打印纸宽
            printer.DefaultPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // Only the "SmallPrinter" driver uses the configured copy count, narrowed to short;
            // every other driver prints exactly one copy.
            if (printerDriver == "SmallPrinter") { printer.PageCount = (short)printerConfig.SmallPrinterCount; } else { printer.PageCount = 1; }
            var titleBoundary = new Syrenix.Framework.Stamp.Boundary(0);
            // Header lines all share titleBoundary; the single-space text prints an empty spacer
            // between the date range and the title.
            printer.PrintText(sTime + "至" + eTime, "2*", titleBoundary, Syrenix.Framework.Stamp.Align.Left);
            printer.PrintText(" ", "*", titleBoundary, Syrenix.Framework.Stamp.Align.Left);
            printer.PrintText(authority.CompanyName + " "+title, "auto", titleBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintText("收购商：" + shipperName, "2*", titleBoundary);
            printer.NewRow();
            // cellBoundary is shared by every table cell, so changing it changes the header, data,
            // filler and totals rows together.
            var cellBoundary = new Syrenix.Framework.Stamp.Boundary(0, 4, 0, 4);
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            // Each table row follows the same pattern: a vertical line, then a cell, repeated for
            // five cells, and a closing vertical line, with a horizontal rule drawn on the next
            // row.
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("商品", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("总重量", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("总金额", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("平均价", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("总吨数", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            // i counts the data rows already printed so that the filler loop knows how many blank
            // rows remain.
            int i = 0;
            foreach (var item in statisticsInfoPrinterList)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(item.ProductName, "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                // Values are turned into text with Convert.ToString, so numbers print in their
                // default format with no set number of decimals.
                printer.PrintText(Convert.ToString(item.TotalVolume), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(item.TotalPrice), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(item.AvgPrice), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(item.Tunnage), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
                printer.NewRow();
                i++;
            }
            // Pads the table to at least six body rows. For example, 4 items leave i at 4, so 2
            // blank rows are added; with 8 items i starts at 8 and no filler rows are printed.
            while (i< 6)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(" ", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(" ", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(" ", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(" ", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(" ", "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
                printer.NewRow();
                i++;
            }
            // The totals row is printed last with the same layout; its ProductName cell holds
            // whatever label the caller put there.
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(sumStatisticsInfoPrinter.ProductName, "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(Convert.ToString(sumStatisticsInfoPrinter.TotalVolume), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(Convert.ToString(sumStatisticsInfoPrinter.TotalPrice), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(Convert.ToString(sumStatisticsInfoPrinter.AvgPrice), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(Convert.ToString(sumStatisticsInfoPrinter.Tunnage), "*", cellBoundary, Syrenix.Framework.Stamp.Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            // Only Start is wrapped, so any exception while printing becomes a plain failure and
            // the exception details are dropped.
            try
            {
                printer.Start();
            }
            catch (Exception)
            {
                return BizVo.Failure("打印出错了。原因：");
            }
            return BizVo.Success();
        }
    }
}
