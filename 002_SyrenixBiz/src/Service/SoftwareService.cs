/*
 * Wraps the server's data-clearing and release-check endpoints on the injected
 * SoftwareHttpService. Clearing spans three calls. SendDataClearValidCode asks the server to send
 * a verification code, ClearConfirm submits that code and returns a ticket, and Clear sends
 * per-category 1/0 flags together with a ticket and a confirmation phrase. GetLatest fetches the
 * newest release description. Every method checks the reply in the same order before touching
 * Data: transport response, HTTP status, body, then business Code 1000.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    /**
     * 系统软件控制Service
     */
    [InjectService]
    public class SoftwareService
    {
        /// <summary>
        /// 系统软件 HTTP服务
        /// </summary>
        [InjectProperty]
        public SoftwareHttpService SoftwareHttpService { get; set; }

        /// <summary>
        /// 清除所有数据
        /// </summary>
        /// <param name="exchangeOrderClear">清除交易订单数据，1-清除，0-不清除</param>
        /// <param name="stockOrderClear">清除进货订单数据，1-清除，0-不清除</param>
        /// <param name="stockClear">清除进货筹码数据，1-清除，0-不清除</param>
        /// <param name="productClear">清除商品数据，1-清除，0-不清除</param>
        /// <param name="shipperClear">清除货主客户数据，1-清除，0-不清除</param>
        /// <param name="usernameClear">清除操作员数据，1-清除，0-不清除</param>
        /// <param name="ticket">二次验证票据</param>
        /// <param name="confirmWord">清除语句</param>
        /// <returns></returns>
        public BizVo Clear(int exchangeOrderClear, int stockOrderClear, int stockClear, int productClear, int shipperClear, int usernameClear, string ticket, string confirmWord)
        {
            // Flags are forwarded as given, with no range check. For example, passing 1 for
            // stockClear and 0 for the rest asks the server to clear only stock data; values other
            // than 0 or 1 are also sent untouched.
            DataClearReqRO dataClearReqRO = new DataClearReqRO
            {
                ExchangeOrderClear = exchangeOrderClear,
                StockOrderClear = stockOrderClear,
                StockClear = stockClear,
                ProductClear = productClear,
                ShipperClear = shipperClear,
                UsernameClear = usernameClear,
                Ticket = ticket,
                ConfirmWord = confirmWord
            };
            // A failure here does not roll anything back locally; the outcome depends entirely on
            // the server reply.
            RemoteResponse<HttpRemote> remote = SoftwareHttpService.Clear(dataClearReqRO);
            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure( "服务器发生错了");
            HttpRemote response = remote.Body;
            if (response == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                 return BizVo.Failure(response.Code, response.Mistake);

            #region 清除成功

            return BizVo.Success();
          
            #endregion
        }

        /// <summary>
        /// 清除数据，二次确认
        /// </summary>
        /// <param name="validCode"></param>
        /// <returns></returns>
        public BizVo<string> ClearConfirm(string validCode)
        {
            // The code is sent exactly as typed, without trimming or a blank check.
            DataClearConfirmReqRO dataClearConfirmReqRO = new DataClearConfirmReqRO();
            dataClearConfirmReqRO.ValidCode = validCode;

            RemoteResponse<HttpRemote<DataClearConfirmRespRO>> remote = SoftwareHttpService.ClearConfirm(dataClearConfirmReqRO);

            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure<string>("服务器发生错了");
            HttpRemote<DataClearConfirmRespRO> response = remote.Body;
            if (response == null)
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure<string>(response.Code, response.Mistake);

            #region 发送成功

            var dataClearConfirmRespRO = response.Data;
            // A successful reply whose Data is null still yields Success, with a null ticket,
            // because of the null-conditional access. Callers should test the ticket before
            // passing it to Clear.
            string ticket = dataClearConfirmRespRO?.Ticket;
            return BizVo.Success(ticket);

            #endregion

        }

        /// <summary>
        /// 发送清除数据的验证码
        /// </summary>
        /// <returns></returns>
        public BizVo SendDataClearValidCode()
        {
            RemoteResponse<HttpRemote> remote = SoftwareHttpService.SendDataClearValidCode();
            // Unlike the other methods, a null response or 408 here returns a message-only failure
            // without the CommonRemoteTimeout state code. Callers that branch on that state code
            // will not see it from this method.
            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure("服务器发生错了");
            HttpRemote response = remote.Body;
            if (response == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure(response.Code, response.Mistake);

            #region 发送成功

            return BizVo.Success();

            #endregion
        }


        /// <summary>
        /// 获取最新的软件发行版本
        /// </summary>
        /// <returns></returns>
        public BizVo<SysSoftwareVersionVo> GetLatest()
        {
            RemoteResponse<HttpRemote<SysSoftwareVersionRBO>> remote = SoftwareHttpService.Release();
            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure<SysSoftwareVersionVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure<SysSoftwareVersionVo>("服务器发生错了");
            HttpRemote<SysSoftwareVersionRBO> response = remote.Body;
            if (response == null)
                return BizVo.Failure<SysSoftwareVersionVo>("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure<SysSoftwareVersionVo>(response.Code, response.Mistake);

            #region 查询成功

            SysSoftwareVersionRBO release = response.Data;
            // A null Data after a passing Code check is still turned into a failure. Because Code
            // has already been confirmed as 1000, that failure carries Code 1000 along with the
            // empty-version message.
            if (release == null)
                return BizVo.Failure<SysSoftwareVersionVo>(response.Code, "返回的版本信息是空的");

            // HTTP 请求成功，并且处理逻辑得当，则返回具体结果
            return BizVo.Success(new SysSoftwareVersionVo()
            {
                Id = release.Id,
                Title = release.Title,
                Description = release.Description,
                Version = release.Version,
                FileUrl = release.FileUrl,
                Forced = release.Forced
            });

            #endregion
        }

    }
}
