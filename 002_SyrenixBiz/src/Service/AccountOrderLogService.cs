/*
 * Fetches an account's order log for a time range, as a page or as a summary, from the remote
 * account-order-log HTTP service and maps the reply into view objects wrapped in BizVo. Both
 * methods check the reply in the same order: a missing response or HTTP 408 gives the
 * remote-timeout code, any other non-200 status gives a generic server error, a missing body gives
 * an invalid-data error, and a body code other than 1000 is returned with the server's own code
 * and message. Only the paged listing writes shared state: after a successful fetch it stores the
 * queried range in the data config.
 */
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject.Annotation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class AccountOrderLogService
    {
        [InjectProperty]
        public AccountOrderLogHttpService AccountOrderLogHttpService { get; set; }

        /// <summary>
        /// Passes the filters and paging straight to the HTTP service and copies each returned
        /// record into a new AccountOrderLogVo, so the result is a fresh list that is never null; a
        /// success with no records yields an empty list.
        /// </summary>
        public BizVo<List<AccountOrderLogVo>> GetAllPage(string accountId, String sTime, String eTime, int pageIndex = 1, int pageSize = 50)
        {
            var httpRsp = AccountOrderLogHttpService.List(accountId, sTime, eTime, pageIndex, pageSize);
            // A null response is grouped with a 408 status, so both show the user the
            // network-problem message under CommonRemoteTimeout.
            if (httpRsp == null || (Int32)httpRsp.StatusCode == 408)
            {
                return BizVo.Failure<List<AccountOrderLogVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((Int32)httpRsp.StatusCode != 200)
            {
                return BizVo.Failure<List<AccountOrderLogVo>>("服务器发生错了");
            }
            var httpRsq = httpRsp.Body;
            if (httpRsq == null)
            {
                return BizVo.Failure<List<AccountOrderLogVo>>("服务器发生错了,原因：无效数据");
            }
            // 1000 is the only body code treated as success; any other code is handed on to the
            // caller unchanged, along with Mistake.
            if (httpRsq.Code != 1000)
            {
                return BizVo.Failure<List<AccountOrderLogVo>>(httpRsq.Code, httpRsq.Mistake);
            }
            List<AccountOrderLogVo> resultList = new List<AccountOrderLogVo>();
            List<AccountOrderLogRBO> accountRecordList = httpRsq.Data;
            if (accountRecordList != null && accountRecordList.Count > 0)
            {
                foreach (AccountOrderLogRBO accountRecord in accountRecordList)
                {
                    AccountOrderLogVo accountOrderLogVo = new AccountOrderLogVo();
                    accountOrderLogVo.Id = accountRecord.Id;
                    accountOrderLogVo.AccountId = accountRecord.AccountId;
                    accountOrderLogVo.AccountName = accountRecord.AccountName;
                    accountOrderLogVo.AccountOriginPrice = accountRecord.AccountOriginPrice;
                    accountOrderLogVo.DataNo = accountRecord.DataNo;
                    accountOrderLogVo.DataId = accountRecord.DataId;
                    // A missing DataType becomes 0 in the view object, so 0 cannot be told apart
                    // from "not given".
                    accountOrderLogVo.DataType = accountRecord.DataType ?? default(Int32);
                    accountOrderLogVo.OrderTypeCode = accountRecord.DataTypeCode;
                    accountOrderLogVo.OrderTypeName = accountRecord.DataTypeName;
                    accountOrderLogVo.AccumulatePrice = accountRecord.AccumulatePrice;
                    accountOrderLogVo.Price = accountRecord.Price;
                    accountOrderLogVo.Remark = accountRecord.Remark;
                    accountOrderLogVo.Description = accountRecord.Description;
                    accountOrderLogVo.AddTime = accountRecord.AddTime;
                    resultList.Add(accountOrderLogVo);
                }
            }

            // Runs only on success, even when the list is empty, and stores the range as JSON such
            // as {"sTime":"<sTime>","eTime":"<eTime>"} under the key UsedAccountRecordDate; a null
            // sTime or eTime is serialized as null.
            var useRecordDate = JsonConvert.SerializeObject(new Dictionary<string, string>() { { "sTime", sTime }, { "eTime", eTime } });
            GBiz.DataConfigService.SetDataConfig("UsedAccountRecordDate", useRecordDate);
            return BizVo.Success<List<AccountOrderLogVo>>(resultList);
        }

        /// <summary>
        /// Applies the same reply checks as GetAllPage, then copies the four summary figures into
        /// the view object; unlike the paged listing, it writes nothing to the data config.
        /// </summary>
        public BizVo<AccountOrderLogSummaryVo> GetAllSummary(string accountId, String sTime, String eTime)
        {
            AccountOrderLogSummaryVo accountOrderLogSummaryVo = new AccountOrderLogSummaryVo();
            var httpRsp = AccountOrderLogHttpService.ListSummary(accountId, sTime, eTime);
            if (httpRsp == null || (Int32)httpRsp.StatusCode == 408)
            {
                return BizVo.Failure<AccountOrderLogSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if ((Int32)httpRsp.StatusCode != 200)
            {
                return BizVo.Failure<AccountOrderLogSummaryVo>("服务器发生错了");
            }
            var httpRsq = httpRsp.Body;
            if (httpRsq == null)
            {
                return BizVo.Failure<AccountOrderLogSummaryVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRsq.Code != 1000)
            {
                return BizVo.Failure<AccountOrderLogSummaryVo>(httpRsq.Code, httpRsq.Mistake);
            }

            // A success response with no data is treated as invalid data.
            AccountOrderLogSummaryRBO summaryRbo = httpRsq.Data;
            if (summaryRbo == null)
            {
                return BizVo.Failure<AccountOrderLogSummaryVo>("服务器发生错了,原因：无效数据");
            }
            accountOrderLogSummaryVo.OrderCount = summaryRbo.OrderCount;
            accountOrderLogSummaryVo.InComePrice = summaryRbo.InComePrice;
            accountOrderLogSummaryVo.ExpendPrice = summaryRbo.ExpendPrice;
            accountOrderLogSummaryVo.RemainPrice = summaryRbo.RemainPrice;
            return BizVo.Success<AccountOrderLogSummaryVo>(accountOrderLogSummaryVo);
        }
    }
}
