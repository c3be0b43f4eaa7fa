/*
 * Lists print batches and their codes, asks the server to generate a batch of codes from a
 * template, and prints labels for chosen codes on a local label printer. PrintLabels fetches the
 * details of each code one at a time and lays out every label on a single Printer. It sends the
 * job only after all the fetches have succeeded.
 */
namespace Syrenix.Biz.Service
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Syrenix.Biz.Support;
    using Syrenix.Framework.Stamp;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RBO.MyApp;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the traceability print record remote service.
    /// </summary>
    [InjectService]
    public class TrackPrintService
    {
        [InjectProperty]
        public TrackPrintHttpService TrackPrintHttpService { get; set; }

        /**
         * 打印记录分页列表
         */
        public BizVo<List<TrackPrintRBO>> GetAllByPage(string sTime, string eTime, string keyword, int pageIndex, int pageSize)
        {
            // Identity mapping: the page receives the remote objects themselves.
            return RemoteResults.MapList(this.TrackPrintHttpService.List(sTime, eTime, keyword, pageIndex, pageSize), item => item);
        }

        /**
         * 按模板打印：生成一批追溯码，返回其Id
         */
        public BizVo<List<long>> Print(TrackTemplateVo vo, int printCount)
        {
            // The template and the print request name their fields alike.
            var rdto = JsonConvert.DeserializeObject<PrintTrackTemplateRDTO>(JsonConvert.SerializeObject(vo));
            // Set after the copy, so the batch size always comes from the argument and not from
            // any same-named field of the template.
            rdto.PrintCount = printCount;
            // The reply is the list of generated ids, passed on unchanged; a missing list becomes
            // empty.
            return RemoteResults.MapList(this.TrackPrintHttpService.Print(rdto), id => id);
        }

        /**
         * 一次打印的各个追溯码
         */
        public BizVo<List<TrackPrintItemRBO>> GetItems(long trackPrintId)
        {
            // The codes of one batch, passed on unchanged.
            return RemoteResults.MapList(this.TrackPrintHttpService.item(trackPrintId), item => item);
        }

        /**
         * 在打码机上打印追溯码标签，一码一张，纸宽取打印设置的打码纸宽
         */
        public BizVo PrintLabels(string printerName, List<long> trackPrintItemIds)
        {
            // The paper width comes from the stored printer settings and is cast to PaperWidth. It
            // is read once per call, so every label in the batch uses the same width.
            Printer printer = PrinterFactory.GetPrinter(printerName, 0, 0, (PaperWidth)GBiz.PurchaserConfigService.GetPrinter().Data.MarkPageWidth);
            var boundary = new Boundary(2);
            foreach (long id in trackPrintItemIds)
            {
                // Each label is fetched separately. The first failed fetch ends the method with
                // that failure, and because printing starts only after the loop, nothing from the
                // batch is printed.
                BizVo<TrackPrintItemRBO> bizVo = RemoteResults.Map(this.TrackPrintHttpService.Detail(id), item => item);
                if (!bizVo.Flag)
                {
                    return BizVo.Failure(bizVo.Code, bizVo.Mistake);
                }
                TrackPrintItemRBO item = bizVo.Data;
                // A missing batch record makes the null-conditional pass null as the product name.
                printer.PrintText(item.TrackPrint?.ProductName, "*", boundary, 12, Align.Center);
                // Concatenating with null leaves only the label text, so a null ProductAddress
                // prints "产地：" alone.
                foreach (string line in new[] { "产地：" + item.ProductAddress, "企业：" + item.TrackPrint?.EnterpriseName, "保质期：" + item.QualityExpiration + "天", "追溯码：" + item.PrintCode, "防伪码：" + item.AntiFakeNumber })
                {
                    printer.NewRow();
                    printer.PrintText(line, "*", boundary);
                }
                printer.PrintHorizontalLineWidthPen();
            }
            // Only sending the job to the printer is guarded. A printer error comes back as a
            // failed BizVo carrying the exception message.
            try
            {
                printer.Start();
            }
            catch (Exception ex)
            {
                return BizVo.Failure(ex.Message);
            }
            return BizVo.Success();
        }
    }
}
