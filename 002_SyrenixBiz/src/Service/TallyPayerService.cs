/*
 * Wraps the remote calls for payment records in BizVo results and prints a payment slip. Every
 * remote method checks the reply in the same order. A null response or HTTP 408 gives the
 * CommonRemoteTimeout failure, and any other status except 200 gives a generic server failure. A
 * null body gives an invalid-data failure, and a body Code other than 1000 gives a failure that
 * carries the server's Code and Mistake. Only after these checks is the payload mapped or plain
 * success returned. Print makes no remote call: it reads printer settings and the session, lays
 * out a bordered two-column table row by row, then starts the job.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Framework.Stamp;
using Syrenix.SDK.Inject;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;

namespace Syrenix.Biz.Service {
    /// <summary>
    /// TallyPayerHttpService is filled by property injection; every method except Print
    /// dereferences it directly, so calling them before injection throws NullReferenceException.
    /// </summary>
    [InjectService]
    public class TallyPayerService {

        [InjectProperty]
        public TallyPayerHttpService TallyPayerHttpService { get; set; }
        
        /// <summary>
        /// Fetches one page of payment records; the filter strings go to the remote List call
        /// unchanged, with pageIndex defaulting to 1 and pageSize to 50. A null or empty Data list
        /// still returns Success with an empty list, so callers tell "no records" from an error
        /// only by Flag.
        /// </summary>
        public BizVo<List<TallyPayerVo>> GetAllByPage(string startTime, string endTime, string accountIds, string keyword, int pageIndex = 1, int pageSize= 50) {
            RemoteResponse<HttpRemote<List<TallyPayerRBO>>> response = this.TallyPayerHttpService.List(startTime, endTime, accountIds, keyword, pageIndex, pageSize);
            // The 408 check comes before the general non-200 check so that timeouts keep the
            // CommonRemoteTimeout code instead of falling into the generic server message.
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure<List<TallyPayerVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure<List<TallyPayerVo>>("服务器发生错了");
            }
            HttpRemote<List<TallyPayerRBO>> httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure<List<TallyPayerVo>>("服务器发生错了,原因：无效数据");
            }
            // 1000 is the only body code accepted as success here; any other code and its Mistake
            // text are forwarded to the caller unchanged.
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<List<TallyPayerVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<TallyPayerVo> tallyPayerVos = new List<TallyPayerVo>();
            List<TallyPayerRBO> tallyPayerRBOs = httpRemote.Data;
            if (tallyPayerRBOs != null && tallyPayerRBOs.Count > 0) {
                foreach (TallyPayerRBO tallyPayerRBO in tallyPayerRBOs) {
                    // The list mapping copies eleven fields but not Remark, so list items keep
                    // Remark at its default; only GetDetail fills it.
                    TallyPayerVo tallyPayerVo = new TallyPayerVo();
                    tallyPayerVo.Id = tallyPayerRBO.Id;
                    tallyPayerVo.TraderId = tallyPayerRBO.TraderId;
                    tallyPayerVo.TraderName = tallyPayerRBO.TraderName;
                    tallyPayerVo.TraderPhone = tallyPayerRBO.TraderPhone;
                    tallyPayerVo.TraderTime = tallyPayerRBO.TraderTime;
                    tallyPayerVo.Money = tallyPayerRBO.Money;
                    tallyPayerVo.AccumulateMoney = tallyPayerRBO.AccumulateMoney;
                    tallyPayerVo.AccountId = tallyPayerRBO.AccountId;
                    tallyPayerVo.AccountName = tallyPayerRBO.AccountName;
                    tallyPayerVo.AddTime = tallyPayerRBO.AddTime;
                    tallyPayerVo.LastUpdateTime = tallyPayerRBO.LastUpdateTime;
                    tallyPayerVos.Add(tallyPayerVo);
                }
            }
            return BizVo.Success<List<TallyPayerVo>>(tallyPayerVos);
        }

        /// <summary>
        /// Sends a new payment record; the request object has no Id field, so any Id on
        /// tallyPayerVo is ignored.
        /// </summary>
        public BizVo Add(TallyPayerVo tallyPayerVo) {
            // Whitespace-only names are rejected locally before any network call. tallyPayerVo
            // itself must not be null, or this line throws.
            if (String.IsNullOrWhiteSpace(tallyPayerVo.TraderName)) {
                return BizVo.Failure("客户名称不能为空");
            }
            AddTallyPayerRDTO tallyPayerRDTO = new AddTallyPayerRDTO();
            tallyPayerRDTO.TraderName = tallyPayerVo.TraderName;
            tallyPayerRDTO.TraderPhone = tallyPayerVo.TraderPhone;
            tallyPayerRDTO.Remark = tallyPayerVo.Remark;
            tallyPayerRDTO.TraderTime = tallyPayerVo.TraderTime;
            tallyPayerRDTO.Money = tallyPayerVo.Money;
            tallyPayerRDTO.AccountId = tallyPayerVo.AccountId;
            RemoteResponse<HttpRemote> response = this.TallyPayerHttpService.Add(tallyPayerRDTO);
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            // Reached only after every check above has passed, so a failed or rejected add never
            // calls SetTallyPayerAccountId; the value stored is the AccountId that was submitted,
            // not one returned by the server.
            GBiz.DataConfigService.SetTallyPayerAccountId(tallyPayerVo.AccountId);
            return BizVo.Success();
        }

        /// <summary>
        /// Uses the same blank-name rule as Add, and tallyPayerVo must not be null for the same
        /// reason.
        /// </summary>
        public BizVo Edit(TallyPayerVo tallyPayerVo) {
            if (String.IsNullOrWhiteSpace(tallyPayerVo.TraderName)) {
                return BizVo.Failure("客户名称不能为空");
            }
            EditTallyPayerRDTO tallyPayerRDTO = new EditTallyPayerRDTO();
            // A null Id becomes 0 through GetValueOrDefault and the request is still sent; for
            // example Id = null goes out as Id = 0.
            tallyPayerRDTO.Id = tallyPayerVo.Id.GetValueOrDefault();
            tallyPayerRDTO.TraderName = tallyPayerVo.TraderName;
            tallyPayerRDTO.TraderPhone = tallyPayerVo.TraderPhone;
            tallyPayerRDTO.Remark = tallyPayerVo.Remark;
            tallyPayerRDTO.TraderTime = tallyPayerVo.TraderTime;
            tallyPayerRDTO.Money = tallyPayerVo.Money;
            tallyPayerRDTO.AccountId = tallyPayerVo.AccountId;
            RemoteResponse<HttpRemote> response = this.TallyPayerHttpService.Edit(tallyPayerRDTO);
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            // Unlike Add, a successful edit does not touch DataConfigService.
            return BizVo.Success();
        }

        /// <summary>
        /// Loads one record by id; it adds a check the list method lacks, treating a null Data as
        /// invalid data rather than as an empty success.
        /// </summary>
        public BizVo<TallyPayerVo> GetDetail(string id) {
            RemoteResponse<HttpRemote<TallyPayerRBO>> response = this.TallyPayerHttpService.View(id);
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure<TallyPayerVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure<TallyPayerVo>("服务器发生错了");
            }
            HttpRemote<TallyPayerRBO> httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure<TallyPayerVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<TallyPayerVo>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null) {
                return BizVo.Failure<TallyPayerVo>("服务器发生错了,原因：无效数据");
            }
            TallyPayerRBO tallyPayerRBO = httpRemote.Data;
            // This mapping includes Remark, which GetAllByPage does not copy.
            TallyPayerVo tallyPayerVo = new TallyPayerVo() {
                Id = tallyPayerRBO.Id,
                TraderId = tallyPayerRBO.TraderId,
                TraderName = tallyPayerRBO.TraderName,
                TraderPhone = tallyPayerRBO.TraderPhone,
                TraderTime = tallyPayerRBO.TraderTime,
                Money = tallyPayerRBO.Money,
                AccumulateMoney = tallyPayerRBO.AccumulateMoney,
                AccountId = tallyPayerRBO.AccountId,
                AccountName = tallyPayerRBO.AccountName,
                Remark = tallyPayerRBO.Remark,
                AddTime = tallyPayerRBO.AddTime,
                LastUpdateTime = tallyPayerRBO.LastUpdateTime
            };
            return BizVo.Success<TallyPayerVo>(tallyPayerVo);
        }

        /// <summary>
        /// Deletes one record by id and returns a Success with no data.
        /// </summary>
        public BizVo Remove(string id) {
            RemoteResponse<HttpRemote> response = this.TallyPayerHttpService.Del(id);
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure(1500 ,"您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// ids is sent as a single string, neither split nor validated here; the checks on the
        /// reply are the same as in Remove.
        /// </summary>
        public BizVo RemoveBatch(string ids) {
            RemoteResponse<HttpRemote> response = this.TallyPayerHttpService.DelBatch(ids);
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// Prints a payment slip from tallyPayerPrintVo. Failures come only from the printer
        /// settings or from Start throwing; the layout calls themselves are not guarded.
        /// </summary>
        public BizVo Print(TallyPayerPrintVo tallyPayerPrintVo) {
            // 打印设置
            BizVo<PurchaserConfigPrinterVo> purchaserPrintSettingBizVo = GBiz.PurchaserConfigService.GetPrinter();
            // A failed settings lookup is passed on with its own Code and Mistake.
            if (!purchaserPrintSettingBizVo.Flag) {
                return BizVo.Failure(purchaserPrintSettingBizVo.Code, purchaserPrintSettingBizVo.Mistake);
            }
            PurchaserConfigPrinterVo purchaserPrintSettingVo = purchaserPrintSettingBizVo.Data;
            // Both the printer name and the driver must be non-blank before a Printer is created,
            // so nothing is built for a half-configured printer.
            if (String.IsNullOrWhiteSpace(purchaserPrintSettingVo.SmallPrinterName)) {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }
            if (String.IsNullOrWhiteSpace(purchaserPrintSettingVo.PrinterDriver)) {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }
            string printerName = purchaserPrintSettingVo.SmallPrinterName;
            string printDriver = purchaserPrintSettingVo.PrinterDriver;
            // SmallPageType is cast straight to the PaperWidth enum with no range check.
            int paperType = purchaserPrintSettingVo.SmallPageType; // 只有小票打印机有这个设置
            // Unset margins become 0 through GetValueOrDefault.
            float leftMargin = purchaserPrintSettingVo.SmallLeftMargin.GetValueOrDefault();
            float topMargin = purchaserPrintSettingVo.SmallTopMargin.GetValueOrDefault();
            Printer printer = PrinterFactory.GetPrinter(printerName, leftMargin, topMargin, (PaperWidth)paperType);
            // The dash style and the auto row-width flag are set before any content is laid out.
            printer.DefaultPen.DashStyle = DashStyle.Dash;
            printer.IsAutoRefreshRowWidth = false;
            // Only the driver value "SmallPrinter" uses the configured copy count, cast to short;
            // any other driver value prints exactly one copy.
            if (printDriver == "SmallPrinter") {
                printer.PageCount = (short)purchaserPrintSettingVo.SmallPrinterCount;
            } else {
                printer.PageCount = 1;
            }
            // The session's Authority supplies the company name, address, phone and worker name
            // for the optional rows further down.
            AuthorityLite loginLite = LocalSession.Authority;
            // Every row uses these widths, with labels fixed at "106" and values taking "*", so
            // labels and values line up in two columns.
            string valueWidth = "*";
            string labelWidth = "106";
            int titleFontSize = 14;
            int nameFontSize = 11;
            int valueFontSize = 11;
            // 标题
            Boundary boundaryAlignCenterTitle = new Boundary(0);
            printer.PrintText("付款单", valueWidth, boundaryAlignCenterTitle, titleFontSize, Align.Center);
            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            // 客户名称
            Boundary boundaryPrintValue = new Boundary(0, 4, 0, 4);
            // Each table row follows one pattern: horizontal rule, new row, vertical line, label,
            // vertical line, value, vertical line, new row. The rule that opens the next row also
            // closes the one above it.
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户姓名", labelWidth, boundaryPrintValue, nameFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(tallyPayerPrintVo.TraderName, valueWidth, boundaryPrintValue, valueFontSize, Align.MiddleLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            // 客户电话
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户电话", labelWidth, boundaryPrintValue, nameFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(tallyPayerPrintVo.TraderPhone, valueWidth, boundaryPrintValue, valueFontSize, Align.MiddleLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            // 付款方式
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("付款方式", labelWidth, boundaryPrintValue, nameFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(tallyPayerPrintVo.AccountName, valueWidth, boundaryPrintValue, valueFontSize, Align.MiddleLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            // 付款金额
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("付款金额", labelWidth, boundaryPrintValue, nameFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // Money is turned into text with Convert.ToString, so its format follows the current
            // culture.
            printer.PrintText(Convert.ToString(tallyPayerPrintVo.Money), valueWidth, boundaryPrintValue, valueFontSize, Align.MiddleLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            // 付款时间
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("付款时间", labelWidth, boundaryPrintValue, nameFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // TraderTime uses a fixed 24-hour pattern, so the slip's time format does not depend
            // on culture.
            printer.PrintText(tallyPayerPrintVo.TraderTime.ToString("yyyy-MM-dd HH:mm:ss"), valueWidth, boundaryPrintValue, valueFontSize, Align.MiddleLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            // This rule closes the last fixed row, since no further fixed row follows to close it.
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            // 信息
            Boundary boundaryAlignLeftString = new Boundary(0, 4, 0, 4);
            // The top rule of the optional block is drawn only when at least one of the five flags
            // is set, so no stray line appears when all are off.
            if (purchaserPrintSettingVo.SmallPrintCompanyNameChecked || purchaserPrintSettingVo.SmallPrintWorkerChecked ||
                purchaserPrintSettingVo.SmallPrintPhoneChecked || purchaserPrintSettingVo.SmallPrintAddressChecked ||
                purchaserPrintSettingVo.SmallPrintRemarkChecked) {
                printer.PrintHorizontalLineWidthPen();
            }
            // Each optional row ends with its own horizontal rule, so any mix of flags gives a
            // closed table. Rows always print in the order company name, address, phone, worker,
            // remark.
            if (purchaserPrintSettingVo.SmallPrintCompanyNameChecked) {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司名称", labelWidth, boundaryAlignLeftString, nameFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(loginLite.CompanyName, valueWidth, boundaryAlignLeftString, valueFontSize, Align.MiddleLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserPrintSettingVo.SmallPrintAddressChecked) {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司地址", labelWidth, boundaryAlignLeftString, nameFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(loginLite.CompanyFullAddress, valueWidth, boundaryAlignLeftString, valueFontSize, Align.MiddleLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserPrintSettingVo.SmallPrintPhoneChecked) {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("联系电话", labelWidth, boundaryAlignLeftString, nameFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(loginLite.CompanyContactPhone, valueWidth, boundaryAlignLeftString, valueFontSize, Align.MiddleLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserPrintSettingVo.SmallPrintWorkerChecked) {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("操作人员", labelWidth, boundaryAlignLeftString, nameFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(loginLite.WorkerName, valueWidth, boundaryAlignLeftString, valueFontSize, Align.MiddleLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserPrintSettingVo.SmallPrintRemarkChecked) {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("备注说明", labelWidth, boundaryAlignLeftString, nameFontSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                // Unlike the other optional rows, the remark comes from the slip data rather than
                // from the session.
                printer.PrintText(tallyPayerPrintVo.Remark, valueWidth, boundaryAlignLeftString, valueFontSize, Align.MiddleLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            // 签名
            Boundary boundarySign = new Boundary(0, 10, 0, 10);
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("付款人(签字)", labelWidth, boundarySign, nameFontSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // A single space is printed so the value cell is drawn with its borders but left
            // empty.
            printer.PrintText(" ", valueWidth, boundarySign, valueFontSize, Align.MiddleLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            // 广告
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            Boundary boundaryAlignCenterPromotion = new Boundary(0);
            // The footer line is fixed text at font size 10 and is printed on every slip
            // regardless of settings.
            printer.PrintText("示例商店 WWW.SHOP.EXAMPLE", valueWidth, boundaryAlignCenterPromotion, 10, Align.Center);
            printer.NewRow();
            // 打印
            try {
                printer.Start();
            } catch (Exception e) {
                return BizVo.Failure(e.Message);
            }
            return BizVo.Success();
        }
    }
}
