/*
 * Wraps a remote HTTP service for payment-received records and prints a receipt for one of them.
 * Every remote method follows the same steps: it calls TallyPayeeHttpService, turns a null
 * response or status 408 into a timeout failure, and turns any other non-200 status into a generic
 * error. It then rejects a null body and forwards any body code other than 1000 with the server's
 * message, and only after all that maps the data. Add also stores the chosen account ID through
 * GBiz.DataConfigService once the server has accepted the record. Print reads printer settings
 * from GBiz.PurchaserConfigService and company details from LocalSession.Authority, then draws a
 * bordered table with Printer and starts the job.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Framework.Stamp;
using System.Drawing.Drawing2D;
using Syrenix.Biz.Model.Lite;
using Syrenix.SDK.Remote;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 收款服务
    /// </summary>
    [InjectService]
    public class TallyPayeeService
    {
        /// <summary>
        /// 收款的Http服务
        /// </summary>
        [InjectProperty]
        public TallyPayeeHttpService TallyPayeeHttpService { get; set; }

        /// <summary>
        /// 获取所有收款记录（分页）
        /// </summary>
        public BizVo<List<TallyPayeeVo>> GetAllByPage(string startTime, string endTime, string accountIds, string keyword, int pageIndex = 1, int pageSize = 50)
        {
            // The filters, page index and page size are passed through unchanged; callers that
            // omit paging get page 1 with 50 rows.
            RemoteResponse<HttpRemote<List<TallyPayeeRBO>>> response = this.TallyPayeeHttpService.List(startTime, endTime, accountIds, keyword, pageIndex, pageSize);
            // A null response is handled the same way as HTTP 408, so a request that never returns
            // shows the network message with CommonRemoteTimeout. The null test comes first, so
            // StatusCode is never read on a null response.
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure<List<TallyPayeeVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((int)response.StatusCode != 200)
            {
                // Any other status that is not 200, such as 500, gives a failure with no state
                // code, only the generic text.
                return BizVo.Failure<List<TallyPayeeVo>>("服务器发生错了");
            }
            HttpRemote<List<TallyPayeeRBO>> packet = response.Body;
            if (packet == null)
            {
                // A 200 status with a null body is reported as invalid data rather than as
                // success.
                return BizVo.Failure<List<TallyPayeeVo>>("服务器发生错了,原因：无效数据");
            }
            else if (packet.Code != 1000)
            {
                // The server's own code and Mistake text go back to the caller unchanged, so the
                // UI can show the reason the server gave.
                return BizVo.Failure<List<TallyPayeeVo>>(packet.Code, packet.Mistake);
            }
            // The list is created before the data is checked, so a null or empty Data still
            // returns success with an empty list, never null.
            List<TallyPayeeVo> tallyPayeeVoList = new List<TallyPayeeVo>();
            List<TallyPayeeRBO> tallyPayeeRBOList = packet.Data;
            if (tallyPayeeRBOList != null && tallyPayeeRBOList.Count > 0)
            {
                foreach (TallyPayeeRBO tallyPayeeRBO in tallyPayeeRBOList)
                {
                    // Each field is copied by hand. A field added to TallyPayeeRBO or TallyPayeeVo
                    // must also be added here and in GetDetail.
                    TallyPayeeVo tallyPayeeVo = new TallyPayeeVo();
                    tallyPayeeVo.Id = tallyPayeeRBO.Id;
                    tallyPayeeVo.TraderId = tallyPayeeRBO.TraderId;
                    tallyPayeeVo.TraderName = tallyPayeeRBO.TraderName;
                    tallyPayeeVo.TraderPhone = tallyPayeeRBO.TraderPhone;
                    tallyPayeeVo.TraderTime = tallyPayeeRBO.TraderTime;
                    tallyPayeeVo.Money = tallyPayeeRBO.Money;
                    tallyPayeeVo.AccumulateMoney = tallyPayeeRBO.AccumulateMoney;
                    tallyPayeeVo.AccountId = tallyPayeeRBO.AccountId;
                    tallyPayeeVo.AccountName = tallyPayeeRBO.AccountName;
                    tallyPayeeVo.Remark = tallyPayeeRBO.Remark;
                    tallyPayeeVo.AddTime = tallyPayeeRBO.AddTime;
                    tallyPayeeVo.LastUpdateTime = tallyPayeeRBO.LastUpdateTime;
                    tallyPayeeVoList.Add(tallyPayeeVo);
                }
            }
            // The result keeps the server's order: a Data list of 3 records gives 3 view objects
            // in the same sequence.
            return BizVo.Success(tallyPayeeVoList);
        }

        /// <summary>
        /// 添加一个收款记录
        /// </summary>
        /// <param name="tallyPayeeVo">收款记录</param>
        public BizVo Add(TallyPayeeVo tallyPayeeVo)
        {
            // This check runs before any remote call. Only the name is checked, and a
            // whitespace-only value such as "  " is rejected too.
            if (string.IsNullOrWhiteSpace(tallyPayeeVo.TraderName))
            {
                return BizVo.Failure("客户名称不能为空");
            }

            // Only six fields are sent. Id, TraderId, AccumulateMoney, AccountName and the
            // timestamps are left to the server.
            AddTallyPayeeRDTO addTallyPayeeRDTO = new AddTallyPayeeRDTO();
            addTallyPayeeRDTO.TraderName = tallyPayeeVo.TraderName;
            addTallyPayeeRDTO.TraderPhone = tallyPayeeVo.TraderPhone;
            addTallyPayeeRDTO.Remark = tallyPayeeVo.Remark;
            addTallyPayeeRDTO.TraderTime = tallyPayeeVo.TraderTime;
            addTallyPayeeRDTO.Money = tallyPayeeVo.Money;
            addTallyPayeeRDTO.AccountId = tallyPayeeVo.AccountId;
            RemoteResponse<HttpRemote> response = this.TallyPayeeHttpService.Add(addTallyPayeeRDTO);
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((int)response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote packet = response.Body;
            if (packet == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            else if (packet.Code != 1000)
            {
                return BizVo.Failure(packet.Code, packet.Mistake);
            }

            // This line is reached only after the server has confirmed the add, so a failed add
            // leaves the stored account ID unchanged.
            GBiz.DataConfigService.SetTallyPayeeAccountId(tallyPayeeVo.AccountId);

            return BizVo.Success();
        }

        /// <summary>
        /// 编辑一个收款记录
        /// </summary>
        /// <param name="tallyPayeeVo">收款记录</param>
        public BizVo Edit(TallyPayeeVo tallyPayeeVo)
        {
            if (string.IsNullOrWhiteSpace(tallyPayeeVo.TraderName))
            {
                return BizVo.Failure("客户名称不能为空");
            }

            EditTallyPayeeRDTO editTallyPayeeRDTO = new EditTallyPayeeRDTO();
            // A null Id becomes the underlying type's default value instead of throwing.
            editTallyPayeeRDTO.Id = tallyPayeeVo.Id.GetValueOrDefault();
            editTallyPayeeRDTO.TraderName = tallyPayeeVo.TraderName;
            editTallyPayeeRDTO.TraderPhone = tallyPayeeVo.TraderPhone;
            editTallyPayeeRDTO.Remark = tallyPayeeVo.Remark;
            editTallyPayeeRDTO.TraderTime = tallyPayeeVo.TraderTime;
            editTallyPayeeRDTO.Money = tallyPayeeVo.Money;
            editTallyPayeeRDTO.AccountId = tallyPayeeVo.AccountId;

            // Unlike Add, a successful edit does not update the stored account ID.
            RemoteResponse<HttpRemote> response = this.TallyPayeeHttpService.Edit(editTallyPayeeRDTO);
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((int)response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote packet = response.Body;
            if (packet == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            else if (packet.Code != 1000)
            {
                return BizVo.Failure(packet.Code, packet.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 获取收款记录的详情
        /// </summary>
        public BizVo<TallyPayeeVo> GetDetail(string id)
        {
            // The id string goes to the service unchanged. The transport and code checks below
            // match the ones in GetAllByPage.
            RemoteResponse<HttpRemote<TallyPayeeRBO>> response = this.TallyPayeeHttpService.View(id);
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure<TallyPayeeVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((int)response.StatusCode != 200)
            {
                return BizVo.Failure<TallyPayeeVo>("服务器发生错了");
            }
            HttpRemote<TallyPayeeRBO> packet = response.Body;
            if (packet == null)
            {
                return BizVo.Failure<TallyPayeeVo>("服务器发生错了,原因：无效数据");
            }
            else if (packet.Code != 1000)
            {
                return BizVo.Failure<TallyPayeeVo>(packet.Code, packet.Mistake);
            }
            // Unlike the list call, a detail with no Data counts as failure, because there is no
            // record to return.
            if (packet.Data == null)
            {
                return BizVo.Failure<TallyPayeeVo>("服务器发生错了,原因：无效数据");
            }

            TallyPayeeRBO tallyPayeeRBO = packet.Data;
            // The fields are mapped the same way as in GetAllByPage, so the list and detail views
            // show the same values.
            return BizVo.Success(new TallyPayeeVo
            {
                Id = tallyPayeeRBO.Id,
                TraderId = tallyPayeeRBO.TraderId,
                TraderName = tallyPayeeRBO.TraderName,
                TraderPhone = tallyPayeeRBO.TraderPhone,
                TraderTime = tallyPayeeRBO.TraderTime,
                Money = tallyPayeeRBO.Money,
                AccumulateMoney = tallyPayeeRBO.AccumulateMoney,
                AccountId = tallyPayeeRBO.AccountId,
                AccountName = tallyPayeeRBO.AccountName,
                Remark = tallyPayeeRBO.Remark,
                AddTime = tallyPayeeRBO.AddTime,
                LastUpdateTime = tallyPayeeRBO.LastUpdateTime
            });
        }

        /// <summary>
        /// 移除收款记录
        /// </summary>
        public BizVo Remove(string id)
        {
            // Deletes by id using the same response checks as the other remote calls. Nothing is
            // returned on success.
            RemoteResponse<HttpRemote> response = this.TallyPayeeHttpService.Del(id);
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((int)response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote packet = response.Body;
            if (packet == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            else if (packet.Code != 1000)
            {
                return BizVo.Failure(packet.Code, packet.Mistake);
            }

            return BizVo.Success();
        }

        /// <summary>
        /// 批量移除收款记录
        /// </summary>
        public BizVo RemoveBatch(string ids)
        {
            // The ids string is passed through as it is. Its format is whatever DelBatch expects.
            RemoteResponse<HttpRemote> response = this.TallyPayeeHttpService.DelBatch(ids);
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((int)response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote packet = response.Body;
            if (packet == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            else if (packet.Code != 1000)
            {
                return BizVo.Failure(packet.Code, packet.Mistake);
            }

            return BizVo.Success();
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="tallyPayeePrintVo">收款打印</param>
        public BizVo Print(TallyPayerPrintVo tallyPayeePrintVo)
        {
            // If the printer settings cannot be loaded, that failure's code and message are
            // forwarded, and nothing is drawn.
            BizVo<PurchaserConfigPrinterVo> bizGetPrinter = GBiz.PurchaserConfigService.GetPrinter();
            if (!bizGetPrinter.Flag)
            {
                return BizVo.Failure(bizGetPrinter.Code, bizGetPrinter.Mistake);
            }
            PurchaserConfigPrinterVo purchaserConfigPrinterVo = bizGetPrinter.Data;
            // Both settings are checked before a printer is created. A missing printer name and a
            // missing driver type give different messages.
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinterVo.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinterVo.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }

            string printerName = purchaserConfigPrinterVo.SmallPrinterName;
            string printerDriver = purchaserConfigPrinterVo.PrinterDriver;
            int smallPageType = purchaserConfigPrinterVo.SmallPageType;
            // Margins that are not set become 0f, so the content starts at the printer's origin.
            float leftMargin = purchaserConfigPrinterVo.SmallLeftMargin.GetValueOrDefault();
            float topMargin = purchaserConfigPrinterVo.SmallTopMargin.GetValueOrDefault();
            // The stored integer page type is cast straight to PaperWidth, so it must match one of
            // that enum's values.
            Printer printer = PrinterFactory.GetPrinter(printerName, leftMargin, topMargin, (PaperWidth)smallPageType);
            printer.DefaultPen.DashStyle = DashStyle.Solid;
            printer.IsAutoRefreshRowWidth = false;
            // Only a driver string exactly equal to "SmallPrinter" (the comparison is
            // case-sensitive) uses the configured copy count, cast to short. Every other driver
            // prints a single copy.
            if (printerDriver == "SmallPrinter")
            {
                // 打印多联
                printer.PageCount = (short)purchaserConfigPrinterVo.SmallPrinterCount;
            }
            else
            {
                printer.PageCount = 1;
            }
            AuthorityLite authorityLite = LocalSession.Authority;
            // The same label width and font size are used for every label cell so all rows look
            // alike.
            string labelWidth = "106";
            // The table text uses size 11, the title uses 14 and the footer uses 10.
            int tableFontSize = 11;
            Boundary boundaryTableTxt = new Boundary(0f);
            // Value cells and the title pass "*" as their width, while label cells pass
            // labelWidth.
            printer.PrintText("收款单", "*", boundaryTableTxt, 14, Align.Center);
            printer.NewRow();
            // This blank row of height "25" separates the title from the table. The same spacer is
            // used between each later section.
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            // 4f padding on two sides is used inside the main table cells.
            Boundary boundaryTable = new Boundary(0f, 4f, 0f, 4f);
            // Each table row follows one pattern: a horizontal line, a new row, then a vertical
            // line, the label, a vertical line, the value and a vertical line, and finally a new
            // row and another horizontal line. Keeping this order closes every cell, and dropping
            // a step leaves a gap in the grid.
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户姓名", labelWidth, boundaryTable, tableFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(tallyPayeePrintVo.TraderName, "*", boundaryTable, tableFontSize, Align.NearLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户电话", labelWidth, boundaryTable, tableFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(tallyPayeePrintVo.TraderPhone, "*", boundaryTable, tableFontSize, Align.NearLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("收款方式", labelWidth, boundaryTable, tableFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(tallyPayeePrintVo.AccountName, "*", boundaryTable, tableFontSize, Align.NearLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("收款金额", labelWidth, boundaryTable, tableFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // Convert.ToString formats the amount with the current culture.
            printer.PrintText(Convert.ToString(tallyPayeePrintVo.Money), "*", boundaryTable, tableFontSize, Align.NearLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("收款时间", labelWidth, boundaryTable, tableFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // HH gives a 24-hour clock, so 2:05 PM prints as 14:05:00.
            printer.PrintText(tallyPayeePrintVo.TraderTime.ToString("yyyy-MM-dd HH:mm:ss"), "*", boundaryTable, tableFontSize, Align.NearLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            Boundary boundaryTableInfo = new Boundary(0f, 4f, 0f, 4f);
            // The top border of the optional block is drawn only when at least one of the five
            // flags is on. With all flags off, no extra line appears.
            if (purchaserConfigPrinterVo.SmallPrintCompanyNameChecked
                || purchaserConfigPrinterVo.SmallPrintWorkerChecked
                || purchaserConfigPrinterVo.SmallPrintPhoneChecked
                || purchaserConfigPrinterVo.SmallPrintAddressChecked
                || purchaserConfigPrinterVo.SmallPrintRemarkChecked)
            {
                printer.PrintHorizontalLineWidthPen();
            }
            // The optional rows always print in this order: company name, address, phone, worker,
            // remark. This order does not depend on the order of the flags in the condition above.
            if (purchaserConfigPrinterVo.SmallPrintCompanyNameChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司名称", labelWidth, boundaryTableInfo, tableFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                // The company name, address, phone and worker values come from the session
                // snapshot, not from the print object.
                printer.PrintText(authorityLite.CompanyName, "*", boundaryTableInfo, tableFontSize, Align.NearLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintAddressChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司地址", labelWidth, boundaryTableInfo, tableFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authorityLite.CompanyFullAddress, "*", boundaryTableInfo, tableFontSize, Align.NearLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintPhoneChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("联系电话", labelWidth, boundaryTableInfo, tableFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authorityLite.CompanyContactPhone, "*", boundaryTableInfo, tableFontSize, Align.NearLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintWorkerChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("操作人员", labelWidth, boundaryTableInfo, tableFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authorityLite.WorkerName, "*", boundaryTableInfo, tableFontSize, Align.NearLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintRemarkChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("备注说明", labelWidth, boundaryTableInfo, tableFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                // The remark is the only optional row whose value comes from the print object
                // rather than the session.
                printer.PrintText(tallyPayeePrintVo.Remark, "*", boundaryTableInfo, tableFontSize, Align.NearLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }

            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            // The signature row uses 10f padding, which makes it taller than the data rows.
            Boundary boundaryTableOther = new Boundary(0f, 10f, 0f, 10f);
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("收款人(签字)", labelWidth, boundaryTableOther, tableFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // A single space is printed as the value, so the cell borders are still drawn and the
            // box stays empty for a handwritten signature.
            printer.PrintText(" ", "*", boundaryTableOther, tableFontSize, Align.NearLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            Boundary boundaryOther = new Boundary(0f);
            // The footer line has no cell borders and is centred at size 10.
            printer.PrintText("记账助手 WWW.SAMPLE-SHOP.EXAMPLE", "*", boundaryOther, 10, Align.Center);
            printer.NewRow();

            // Only Start is inside the try block. If it throws, the exception message becomes the
            // failure text instead of reaching the caller.
            try
            {
                printer.Start();
            }
            catch (Exception ex)
            {
                return BizVo.Failure(ex.Message);
            }

            // Success means Start returned without throwing.
            return BizVo.Success();
        }
    }
}
