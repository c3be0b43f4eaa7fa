/*
 * Reads, saves and prints the enterprise business card. Get and Save call the injected
 * EnterpriseCardHttpService and apply the usual response checks: null or 408 means timeout,
 * non-200 means server error, a null body means invalid data, and a body code other than 1000
 * means a remote failure. Print loads the small-printer settings through
 * GBiz.PurchaserConfigService and builds a Printer from them. It then lays out a bordered table of
 * company name, phone, address and QR image, adds a footer line, starts the job and turns an
 * exception from Start into a failure. AddPrintCard writes the same table rows onto a printer the
 * caller supplies, without configuring or starting it.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Model.Vo.MyApp;
using Syrenix.Biz.Support;
using Syrenix.Framework.Stamp;
using Syrenix.SDK.Inject.Annotation;
using System.Drawing;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class EnterpriseCardService
    {
        /// <summary>
        /// Injected by the framework; Get and Save use it, while Print and AddPrintCard do not
        /// touch it.
        /// </summary>
        [InjectProperty]
        public EnterpriseCardHttpService EnterpriseCardHttpService { get; set; }

        /// <summary>
        /// 获取企业名片信息
        /// </summary>
        /// <returns></returns>
        public BizVo<EnterpriseCardVo> Get()
        {
            // The checks run in order: null or 408, then status, then body, then body code, then
            // Data, because each later read depends on the earlier value being present.
            var remote = EnterpriseCardHttpService.View();
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure<EnterpriseCardVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");

            if (remote.StatusCode != 200)
            {
                return BizVo.Failure<EnterpriseCardVo>("服务器发生错了");
            }
            var httpData = remote.Body;
            if (httpData == null)
                return BizVo.Failure<EnterpriseCardVo>("服务器发生错了,原因：无效数据");
            if (httpData.Code != 1000)
                return BizVo.Failure<EnterpriseCardVo>(httpData.Code, httpData.Mistake);
            // A success code with no Data is still a failure, since there is no card to map.
            if (httpData.Data == null)
            {
                return BizVo.Failure<EnterpriseCardVo>("服务器发生错了,原因：无效数据");
            }
            var data = httpData.Data;
            // Copies the remote record's fields one to one into the view object.
            var enterpriseCardVo = new EnterpriseCardVo()
            {
                Id = data.Id,
                Address = data.Address,
                CompanyName = data.CompanyName,
                PhoneNumber = data.PhoneNumber,
                QrCode = data.QrCode,
                Targets = data.Targets,
                AddTime = data.AddTime,
                QrCodeUrl = data.QrCodeUrl,
                ConfigValue = data.ConfigValue
            };
            return BizVo.Success(enterpriseCardVo);
        }

        /// <summary>
        /// 保存企业名片设置
        /// </summary>
        /// <returns></returns>
        public BizVo Save(string qrCode, string companyName, string address, string phone, string configValue)
        {
            // The five values are forwarded unchanged with no local validation, so empty fields
            // are left to the remote to accept or reject.
            var remote = EnterpriseCardHttpService.Save(qrCode, companyName, address, phone, configValue);
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if (remote.StatusCode != 200)
                return BizVo.Failure("服务器发生错了");

            var httpData = remote.Body;
            if (httpData == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (httpData.Code != 1000)
                return BizVo.Failure(httpData.Code, httpData.Mistake);

            return BizVo.Success();
        }

        /// <summary>
        /// 打印企业名片
        /// </summary>
        /// <param name="enterpriseCardPrintVo"></param>
        /// <returns></returns>
        public BizVo Print(EnterpriseCardPrintVo enterpriseCardPrintVo)
        {
            // Printer settings come from the purchaser configuration, and its failure code and
            // message are passed through unchanged.
            BizVo<PurchaserConfigPrinterVo> printerBizVo = GBiz.PurchaserConfigService.GetPrinter();
            if (!printerBizVo.Flag)
                return BizVo.Failure(printerBizVo.Code, printerBizVo.Mistake);
            var printerVo = printerBizVo.Data;
            // The printer name is checked before the driver, so a configuration missing both
            // reports the printer-selection message.
            if (string.IsNullOrWhiteSpace(printerVo.SmallPrinterName))
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");

            if (string.IsNullOrWhiteSpace(printerVo.PrinterDriver))
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");

            string printerName = printerVo.SmallPrinterName;//获取配置文件对应的打印机名称
            string stprintType = printerVo.PrinterDriver;//获取配置文件对应的打印机类型
            int smallPageType = printerVo.SmallPageType;
            // Null margins default to 0, and SmallPageType is cast directly to the PaperWidth enum
            // without a range check.
            float leftMargin = printerVo.SmallLeftMargin ?? 0;
            float topMargin = printerVo.SmallTopMargin ?? 0;
            Printer printer = PrinterFactory.GetPrinter(printerName, leftMargin, topMargin, (PaperWidth)smallPageType);
            // The dashed default pen, single page count and fixed row widths are all set before
            // any content is added.
            printer.DefaultPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            printer.PageCount = 1;
            printer.IsAutoRefreshRowWidth = false;
            // Label cells use the width string "92" and value cells "*"; every table cell shares
            // Boundary(0, 4, 0, 4) and font size 11.
            string labelWidth = "92";
            int textFontSize = 11;
            var OneBoundary = new Boundary(0, 4, 0, 4);
            // Each field row runs: new row, vertical border, centred label, border, value, border,
            // new row, closing rules. The two horizontal calls after the first two rows stand in
            // for the opening rule of the next row, which is not repeated.
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("公司名称", labelWidth, OneBoundary, textFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(enterpriseCardPrintVo.CompanyName, "*", OneBoundary, textFontSize);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("联系电话", labelWidth, OneBoundary, textFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(enterpriseCardPrintVo.PhoneNumber, "*", OneBoundary, textFontSize);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("联系地址", labelWidth, OneBoundary, textFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(enterpriseCardPrintVo.Address, "*", OneBoundary, textFontSize);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            // The address row ends with a single rule and the next comes just before the image
            // row, giving the same pair of rules between rows as elsewhere.
            printer.PrintHorizontalLineWidthPen();

            // The QR Bitmap from the print object is placed in its own bordered row with no label
            // cell.
            Bitmap qrCodeImage = enterpriseCardPrintVo.QrCode;
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintImage(qrCodeImage);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            // The footer uses a zero boundary and size 10 centred text across the full width,
            // outside the bordered table.
            var footerBoundary = new Boundary(0);
            printer.NewRow();
            printer.PrintText("示例名片 WWW.SAMPLE-CARD.EXAMPLE", "*", footerBoundary, 10, Align.Center);
            printer.NewRow();
            // Only Start is guarded, and an exception there becomes a failure carrying the
            // exception message.
            try
            {
                printer.Start();
            }
            catch (System.Exception ex)
            {
                return BizVo.Failure(ex.Message);
            }

            return BizVo.Success();
        }

        /// <summary>
        /// 添加打印内容
        /// </summary>
        /// <param name="printer"></param>
        /// <param name="enterpriseCardPrintVo"></param>
        /// <param name="labelWidth"></param>
        /// <param name="textFontSize"></param>
        public void AddPrintCard(Printer printer, EnterpriseCardPrintVo enterpriseCardPrintVo, string labelWidth, int textFontSize)
        {
            // Writes the same four bordered rows as Print, using the caller's label width and font
            // size. It sets no pen, page count or row-width options and never calls Start, so the
            // caller must configure and start the printer.
            var OneBoundary = new Boundary(0, 4, 0, 4);
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("公司名称", labelWidth, OneBoundary, textFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(enterpriseCardPrintVo.CompanyName, "*", OneBoundary, textFontSize);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("联系电话", labelWidth, OneBoundary, textFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(enterpriseCardPrintVo.PhoneNumber, "*", OneBoundary, textFontSize);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("联系地址", labelWidth, OneBoundary, textFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(enterpriseCardPrintVo.Address, "*", OneBoundary, textFontSize);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            Bitmap qrCodeImage = enterpriseCardPrintVo.QrCode;
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintImage(qrCodeImage);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
        }
    }
}
