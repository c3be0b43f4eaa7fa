using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Registered for injection; ExpenseHttpService is filled in by property injection, so it is
    /// null if the service is built with new.
    /// </summary>
    [InjectService]
    public class ExpenseService
    {
        [InjectProperty]
        public ExpenseHttpService ExpenseHttpService { get; set; }

        /// <summary>
        /// Pages through expense records for the given time range, keyword, type and accounts.
        /// pageIndex starts at 1 by default, and pageSize defaults to 50.
        /// </summary>
        public BizVo<List<ExpenseVo>> GetAllByPage(string startTime, string endTime, string keyword, int type,
            List<string> accountIdList, int pageIndex = 1, int pageSize = 50)
        {
            var expenseListReqrO = new ExpenseListReqRO
            {
                StartTime = startTime,
                EndTime = endTime,
                AccountIdList = accountIdList,
                Keyword = keyword,
                PageIndex = pageIndex,
                PageSize = pageSize,
            };
            // A type of 0 or below leaves Type unset, so records of every type are requested.
            if (type > 0)
            {
                expenseListReqrO.Type = type;
            }
            // Every call below checks the response in the same order. A null response or HTTP
            // status 0x198 (408) is reported as a network problem with code 1500. Any other
            // non-200 status gives a generic server error. A missing body is reported as invalid
            // data. Otherwise the API's own Code and Mistake are passed through.
            var remoteResponse = ExpenseHttpService.List(expenseListReqrO);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure<List<ExpenseVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<ExpenseVo>>("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<ExpenseVo>>("服务器发生错了,原因：无效数据");
            }
            // 0x3e8 (1000) is the only API code treated as success. Any other code is returned to
            // the caller unchanged, together with the server's message.
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure<List<ExpenseVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            // A null or empty Data list still succeeds, with an empty list, so callers never
            // receive null on success.
            var expenseView = new List<ExpenseVo>();
            var expenseRboList = httpRemote.Data;
            if (expenseRboList != null && expenseRboList.Count > 0)
            {
                foreach (var expenseRbo in expenseRboList)
                {
                    var expenseVo = new ExpenseVo
                    {
                        Serial = expenseRbo.Serial,
                        Id = expenseRbo.Id,
                        Name = expenseRbo.Name,
                        Icon = expenseRbo.Icon,
                        Code = expenseRbo.Code,
                        CostTime = expenseRbo.CostTime,
                        Type = expenseRbo.Type,
                        Description = expenseRbo.Description,
                        Money = expenseRbo.Money,
                        AccountId = expenseRbo.AccountId,
                        AccountName = expenseRbo.AccountName,
                        UserName = expenseRbo.UserName,
                        LastUpdateTime = expenseRbo.LastUpdateTime,
                        AccumulateMoney = expenseRbo.AccumulateMoney
                    };
                    expenseView.Add(expenseVo);
                }
            }
            return BizVo.Success(expenseView);
        }

        /// <summary>
        /// Unlike the list mapping, detail also carries UserId and UserName but not Serial.
        /// </summary>
        public BizVo<ExpenseVo> GetDetail(string id)
        {
            var remoteResponse = ExpenseHttpService.View(id);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure<ExpenseVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<ExpenseVo>("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<ExpenseVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure<ExpenseVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // A success code with no Data counts as invalid data, not as an empty success.
            if (httpRemote.Data == null)
            {
                return BizVo.Failure<ExpenseVo>("服务器发生错了,原因：无效数据");
            }
            var expenseRbo = httpRemote.Data;
            return BizVo.Success(new ExpenseVo
            {
                Id = expenseRbo.Id,
                Name = expenseRbo.Name,
                Icon = expenseRbo.Icon,
                Code = expenseRbo.Code,
                Type = expenseRbo.Type,
                Description = expenseRbo.Description,
                Money = expenseRbo.Money,
                AccumulateMoney = expenseRbo.AccumulateMoney,
                AccountId = expenseRbo.AccountId,
                AccountName = expenseRbo.AccountName,
                LastUpdateTime = expenseRbo.LastUpdateTime,
                CostTime = expenseRbo.CostTime,
                UserId = expenseRbo.UserId,
                UserName = expenseRbo.UserName
            });
        }

        /// <summary>
        /// Only the fields the server accepts are sent. Id, Name, Icon and Serial are left out, as
        /// the server assigns them.
        /// </summary>
        public BizVo AddExpense(ExpenseVo expenseVo)
        {
            var expenseAddReqrO = new ExpenseAddReqRO
            {
                Code = expenseVo.Code,
                Type = expenseVo.Type,
                Description = expenseVo.Description,
                Money = expenseVo.Money,
                CostTime = expenseVo.CostTime,
                AccountId = expenseVo.AccountId,
                AccountName = expenseVo.AccountName
            };
            var remoteResponse = ExpenseHttpService.Add(expenseAddReqrO);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            // The account is remembered only after the server confirms the add, so a failed add
            // never changes the stored default. Type 1 updates the spending account, and every
            // other type, including 0, updates the income account.
            if (expenseVo.Type == 1)
            {
                GBiz.DataConfigService.SetExpenseExpendAccountId(expenseVo.AccountId);
            }
            else
            {
                GBiz.DataConfigService.SetExpenseIncomeAccountId(expenseVo.AccountId);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// Editing does not update the remembered accounts, only adding does.
        /// </summary>
        public BizVo EditExpense(ExpenseVo expenseVo)
        {
            var expenseEditReqrO = new ExpenseEditReqRO
            {
                Id = expenseVo.Id,
                Code = expenseVo.Code,
                Type = expenseVo.Type,
                Description = expenseVo.Description,
                Money = expenseVo.Money,
                CostTime = expenseVo.CostTime,
                AccountId = expenseVo.AccountId,
                AccountName = expenseVo.AccountName
            };
            var remoteResponse = ExpenseHttpService.Edit(expenseEditReqrO);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        public BizVo Remove(string id)
        {
            var remoteResponse = ExpenseHttpService.Del(id);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// ids is forwarded as a single string in whatever form the HTTP service expects. No
        /// splitting or checking happens here.
        /// </summary>
        public BizVo RemoveBatch(string ids)
        {
            var remoteResponse = ExpenseHttpService.DelBatch(ids);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }
    }
}
