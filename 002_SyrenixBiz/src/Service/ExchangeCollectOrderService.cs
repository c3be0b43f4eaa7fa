/*
 * Wraps the remote exchange collect-order API. Each public method builds a request from its
 * arguments, calls one ExchangeCollectOrderHttpService endpoint and returns a BizVo, copying
 * remote RBO objects field by field into Vo objects. Every remote reply passes the same ordered
 * checks: missing reply or timeout, non-200 status, empty body, then a business code other than
 * 1000. The first check that fails ends the method with a failed BizVo. After a successful call,
 * AddCollectOrder and EditCollectOrder save last-used values to GBiz.DataConfigService. Export
 * downloads a file the server prepares, ExportLocal builds an NPOI .xlsx workbook from the summary
 * and 1000-order pages, and PrintOrder lays out a receipt from printer settings without calling
 * the order API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Framework.Stamp;
using Syrenix.SDK.Extension;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// The class keeps no state besides the injected HTTP client, so each method stands alone.
    /// Failures come back as a failed BizVo rather than as thrown exceptions, except where a
    /// method's own try block catches one.
    /// </summary>
    [InjectService]
    public class ExchangeCollectOrderService
    {
        /// <summary>
        /// Every remote call in this class goes through this property. The injection framework
        /// fills it, and calling any method before it is set throws a NullReferenceException on
        /// first use.
        /// </summary>
        [InjectProperty]
        public ExchangeCollectOrderHttpService ExchangeCollectOrderHttpService { get; set; }
        /// <summary>
        /// 获取兑换的收购列表
        /// </summary>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="keyword"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <param name="accountIdList"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BizVo<List<ExchangeCollectOrderVo>> GetAllByPage(string sTime, string eTime, string keyword, List<string> shipperIdList, List<string> productIdList, List<string> accountIdList, int pageIndex = 1, int pageSize = 50)
        {
            // The same query shape is reused by GetSummary, Export and ExportLocal. Only this
            // method and ExportLocal set the paging fields, so the summary and server export cover
            // the whole filtered range rather than one page.
            ScanExchangeCollectOrderRDTO rdto = new ScanExchangeCollectOrderRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.Keyword = keyword;
            rdto.ShipperIdList = shipperIdList;
            rdto.ProductIdList = productIdList;
            rdto.AccountIdList = accountIdList;
            rdto.PageIndex = pageIndex;
            rdto.PageSize = pageSize;

            RemoteResponse<HttpRemote<List<ExchangeCollectOrderRBO>>> response = ExchangeCollectOrderHttpService.List(rdto);
            // A null reply is treated the same as HTTP 408. Both map to
            // StateCode.CommonRemoteTimeout, so callers can tell network trouble apart from server
            // errors, which carry no such code.
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<ExchangeCollectOrderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any other non-200 status, for example 500 or 404, ends here with a generic message
            // and no explicit state code.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ExchangeCollectOrderVo>>("服务器发生错了");
            }

            HttpRemote<List<ExchangeCollectOrderRBO>> httpRemote = response.Body;
            // A 200 reply whose body did not arrive as the expected envelope leaves Body null, and
            // that is reported as invalid data.
            if (httpRemote == null)
            {
                return BizVo.Failure<List<ExchangeCollectOrderVo>>("服务器发生错了,原因：无效数据");
            }
            // 1000 is the envelope's success code. Any other value is passed back unchanged with
            // the server's Mistake text, so the caller sees the server's own code and reason.
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<ExchangeCollectOrderVo>>(httpRemote.Code, httpRemote.Mistake);
            }

            List<ExchangeCollectOrderVo> vos = new List<ExchangeCollectOrderVo>();
            List<ExchangeCollectOrderRBO> rbos = httpRemote.Data;
            // A null or empty Data list is not an error. A page past the last record, for example,
            // still returns Success with zero items.
            if (rbos != null && rbos.Count > 0)
            {
                foreach (var rbo in rbos)
                {
                    // Unlike GetOrderDetail, this copy leaves TraderType and TotalTonnage unset on
                    // each list item.
                    ExchangeCollectOrderVo vo = new ExchangeCollectOrderVo();
                    vo.Id = rbo.Id;
                    vo.FarmerId = rbo.FarmerId;
                    vo.FarmerName = rbo.FarmerName;
                    vo.FarmerPhone = rbo.FarmerPhone;
                    vo.ProductId = rbo.ProductId;
                    vo.ProductName = rbo.ProductName;
                    vo.AccountId = rbo.AccountId;
                    vo.AccountName = rbo.AccountName;
                    vo.OrderTime = rbo.OrderTime;
                    vo.Sn = rbo.Sn;
                    vo.Source = rbo.Source;
                    vo.ClearingMoneyMode = rbo.ClearingMoneyMode;
                    vo.ClearingVolumeMode = rbo.ClearingVolumeMode;
                    vo.ShipperId = rbo.ShipperId;
                    vo.ShipperName = rbo.ShipperName;
                    vo.Remark = rbo.Remark;
                    vo.LastUpdateTime = rbo.LastUpdateTime;
                    vo.AddTime = rbo.AddTime;
                    vo.WorkerId = rbo.WorkerId;
                    vo.WorkerName = rbo.WorkerName;
                    vo.TotalVolume = rbo.TotalVolume;
                    vo.TotalPrice = rbo.TotalPrice;
                    vo.UnitPrice = rbo.UnitPrice;
                    vo.PoundBottom = rbo.PoundBottom;
                    vo.RoughVolume = rbo.RoughVolume;
                    vo.TareVolume = rbo.TareVolume;
                    vo.NetVolume = rbo.NetVolume;
                    vo.PoundBottomStatus = rbo.PoundBottomStatus;

                    vos.Add(vo);
                }
            }

            return BizVo.Success(vos);
        }


        /// <summary>
        /// Uses the same filters as GetAllByPage but without paging, so the totals cover every
        /// matching order. ExportLocal calls the same remote summary to fill its sheet header.
        /// </summary>
        public BizVo<ExchangeCollectOrderListSummaryVo> GetSummary(string sTime, string eTime, string keyword, List<string> shipperIdList, List<string> productIdList, List<string> accountIdList)
        {
            ScanExchangeCollectOrderRDTO rdto = new ScanExchangeCollectOrderRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.Keyword = keyword;
            rdto.ShipperIdList = shipperIdList;
            rdto.ProductIdList = productIdList;
            rdto.AccountIdList = accountIdList;
            RemoteResponse<HttpRemote<ExchangeCollectOrderListSummaryRBO>> response = ExchangeCollectOrderHttpService.ListSummary(rdto);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<ExchangeCollectOrderListSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<ExchangeCollectOrderListSummaryVo>("服务器发生错了");
            }

            HttpRemote<ExchangeCollectOrderListSummaryRBO> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<ExchangeCollectOrderListSummaryVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<ExchangeCollectOrderListSummaryVo>(httpRemote.Code, httpRemote.Mistake);
            }

            // The three counts are nullable on the remote side and become 0 here: a reply with
            // OrderCount null gives OrderCount 0. TotalPrice and TotalAvgPrice are copied as they
            // arrive.
            ExchangeCollectOrderListSummaryRBO rbo = httpRemote.Data;
            return BizVo.Success(new ExchangeCollectOrderListSummaryVo()
            {
                OrderCount = rbo.OrderCount != null ? rbo.OrderCount.Value : 0,
                TotalVolume = rbo.TotalVolume != null ? rbo.TotalVolume.Value : 0,
                TotalTonnage = rbo.TotalTonnage != null ? rbo.TotalTonnage.Value : 0,
                TotalPrice = rbo.TotalPrice,
                TotalAvgPrice = rbo.TotalAvgPrice
            });
        }

        /// <summary>
        /// Hung orders are listed by page only, with no time, keyword or id filters. The reply
        /// checks are the same as in GetAllByPage.
        /// </summary>
        public BizVo<List<ExchangeCollectOrderHangVo>> GetHangListByPage(int pageIndex = 1, int pageSize = 50)
        {
            RemoteResponse<HttpRemote<List<ExchangeCollectOrderHangRBO>>> response = ExchangeCollectOrderHttpService.ListHang(pageIndex, pageSize);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<ExchangeCollectOrderHangVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ExchangeCollectOrderHangVo>>("服务器发生错了");
            }

            HttpRemote<List<ExchangeCollectOrderHangRBO>> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<ExchangeCollectOrderHangVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<ExchangeCollectOrderHangVo>>(httpRemote.Code, httpRemote.Mistake);
            }

            List<ExchangeCollectOrderHangVo> vos = new List<ExchangeCollectOrderHangVo>();
            List<ExchangeCollectOrderHangRBO> rbos = httpRemote.Data;
            if (rbos != null && rbos.Count > 0)
            {
                foreach (var rbo in rbos)
                {
                    // Besides the fields GetAllByPage copies, each hung-order item also carries
                    // TraderType and OrderType.
                    ExchangeCollectOrderHangVo vo = new ExchangeCollectOrderHangVo();
                    vo.Id = rbo.Id;
                    vo.FarmerId = rbo.FarmerId;
                    vo.FarmerName = rbo.FarmerName;
                    vo.FarmerPhone = rbo.FarmerPhone;
                    vo.TraderType = rbo.TraderType;
                    vo.ProductId = rbo.ProductId;
                    vo.ProductName = rbo.ProductName;
                    vo.AccountId = rbo.AccountId;
                    vo.AccountName = rbo.AccountName;
                    vo.OrderTime = rbo.OrderTime;
                    vo.OrderType = rbo.OrderType;
                    vo.Sn = rbo.Sn;
                    vo.Source = rbo.Source;
                    vo.ClearingMoneyMode = rbo.ClearingMoneyMode;
                    vo.ClearingVolumeMode = rbo.ClearingVolumeMode;
                    vo.ShipperId = rbo.ShipperId;
                    vo.ShipperName = rbo.ShipperName;
                    vo.Remark = rbo.Remark;
                    vo.LastUpdateTime = rbo.LastUpdateTime;
                    vo.AddTime = rbo.AddTime;
                    vo.WorkerId = rbo.WorkerId;
                    vo.WorkerName = rbo.WorkerName;
                    vo.TotalVolume = rbo.TotalVolume;
                    vo.TotalPrice = rbo.TotalPrice;
                    vo.UnitPrice = rbo.UnitPrice;
                    vo.PoundBottom = rbo.PoundBottom;
                    vo.RoughVolume = rbo.RoughVolume;
                    vo.TareVolume = rbo.TareVolume;
                    vo.NetVolume = rbo.NetVolume;
                    vo.PoundBottomStatus = rbo.PoundBottomStatus;

                    vos.Add(vo);
                }
            }

            return BizVo.Success(vos);
        }


        /// <summary>
        /// Loads one hung order through the remote Fetch call. The copy at the end leaves OrderType
        /// unset.
        /// </summary>
        public BizVo<ExchangeCollectOrderHangVo> FetchOrder(string orderId)
        {
            RemoteResponse<HttpRemote<ExchangeCollectOrderHangRBO>> response = ExchangeCollectOrderHttpService.Fetch(orderId);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<ExchangeCollectOrderHangVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<ExchangeCollectOrderHangVo>("服务器发生错了");
            }

            HttpRemote<ExchangeCollectOrderHangRBO> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<ExchangeCollectOrderHangVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<ExchangeCollectOrderHangVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // Unlike the list methods, a success reply with null Data becomes an invalid-data
            // failure, so a successful result always holds an order.
            if (httpRemote.Data == null)
            {
                return BizVo.Failure<ExchangeCollectOrderHangVo>("服务器发生错了,原因：无效数据");
            }
            ExchangeCollectOrderHangRBO rbo = httpRemote.Data;
            return BizVo.Success(new ExchangeCollectOrderHangVo()
            {
                Id = rbo.Id,
                TraderType = rbo.TraderType,
                FarmerId = rbo.FarmerId,
                FarmerName = rbo.FarmerName,
                FarmerPhone = rbo.FarmerPhone,
                ProductId = rbo.ProductId,
                ProductName = rbo.ProductName,
                AccountId = rbo.AccountId,
                AccountName = rbo.AccountName,
                OrderTime = rbo.OrderTime,
                Sn = rbo.Sn,
                Source = rbo.Source,
                ClearingMoneyMode = rbo.ClearingMoneyMode,
                ClearingVolumeMode = rbo.ClearingVolumeMode,
                ShipperId = rbo.ShipperId,
                ShipperName = rbo.ShipperName,
                Remark = rbo.Remark,
                LastUpdateTime = rbo.LastUpdateTime,
                AddTime = rbo.AddTime,
                WorkerId = rbo.WorkerId,
                WorkerName = rbo.WorkerName,
                TotalVolume = rbo.TotalVolume,
                TotalPrice = rbo.TotalPrice,
                UnitPrice = rbo.UnitPrice,
                PoundBottom = rbo.PoundBottom,
                RoughVolume = rbo.RoughVolume,
                TareVolume = rbo.TareVolume,
                NetVolume = rbo.NetVolume,
                PoundBottomStatus = rbo.PoundBottomStatus
            });
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <returns></returns>
        public BizVo<ExchangeCollectOrderVo> GetOrderDetail(string orderId)
        {
            // Reads one order through the remote View call. It runs the same four checks plus a
            // null-Data check, so success always carries an order.
            RemoteResponse<HttpRemote<ExchangeCollectOrderRBO>> response = ExchangeCollectOrderHttpService.View(orderId);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<ExchangeCollectOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<ExchangeCollectOrderVo>("服务器发生错了");
            }

            HttpRemote<ExchangeCollectOrderRBO> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<ExchangeCollectOrderVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<ExchangeCollectOrderVo>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null)
            {
                return BizVo.Failure<ExchangeCollectOrderVo>("服务器发生错了,原因：无效数据");
            }
            ExchangeCollectOrderRBO rbo = httpRemote.Data;
            // This copy includes TraderType and TotalTonnage, which the list mapping in
            // GetAllByPage leaves out.
            return BizVo.Success(new ExchangeCollectOrderVo()
            {
                Id = rbo.Id,
                TraderType = rbo.TraderType,
                FarmerId = rbo.FarmerId,
                FarmerName = rbo.FarmerName,
                FarmerPhone = rbo.FarmerPhone,
                ProductId = rbo.ProductId,
                ProductName = rbo.ProductName,
                AccountId = rbo.AccountId,
                AccountName = rbo.AccountName,
                OrderTime = rbo.OrderTime,
                Sn = rbo.Sn,
                Source = rbo.Source,
                ClearingMoneyMode = rbo.ClearingMoneyMode,
                ClearingVolumeMode = rbo.ClearingVolumeMode,
                ShipperId = rbo.ShipperId,
                ShipperName = rbo.ShipperName,
                Remark = rbo.Remark,
                LastUpdateTime = rbo.LastUpdateTime,
                AddTime = rbo.AddTime,
                WorkerId = rbo.WorkerId,
                WorkerName = rbo.WorkerName,
                TotalVolume = rbo.TotalVolume,
                TotalTonnage = rbo.TotalTonnage,
                TotalPrice = rbo.TotalPrice,
                UnitPrice = rbo.UnitPrice,
                PoundBottom = rbo.PoundBottom,
                RoughVolume = rbo.RoughVolume,
                TareVolume = rbo.TareVolume,
                NetVolume = rbo.NetVolume,
                PoundBottomStatus = rbo.PoundBottomStatus
            });
        }
        /// <summary>
        /// 添加收购记录
        /// </summary>
        /// <param name="collectOrderVo"></param>
        /// <returns></returns>
        public BizVo<string> AddCollectOrder(CollectOrderVo collectOrderVo)
        {
            // HangId is sent along with the order fields. CarChar and CarRegion are not part of
            // the request; they are used only for the saved settings after success.
            AddExchangeCollectOrderRDTO rdto = new AddExchangeCollectOrderRDTO();
            rdto.HangId = collectOrderVo.HangId;
            rdto.ProductId = collectOrderVo.ProductId;
            rdto.ShipperId = collectOrderVo.ShipperId;
            rdto.AccountId = collectOrderVo.AccountId;
            rdto.TraderType = collectOrderVo.TraderType;
            rdto.FarmerName = collectOrderVo.FarmerName;
            rdto.FarmerPhone = collectOrderVo.FarmerPhone;
            rdto.ClearingMoneyMode = collectOrderVo.ClearingMoneyMode;
            rdto.ClearingVolumeMode = collectOrderVo.ClearingVolumeMode;
            rdto.PoundBottomStatus = collectOrderVo.PoundBottomStatus;
            rdto.OrderTime = collectOrderVo.OrderTime;
            rdto.UnitPrice = collectOrderVo.UnitPrice;
            rdto.PoundBottom = collectOrderVo.PoundBottom;
            rdto.RoughVolume = collectOrderVo.RoughVolume;
            rdto.TareVolume = collectOrderVo.TareVolume;
            rdto.NetVolume = collectOrderVo.NetVolume;
            rdto.Remark = collectOrderVo.Remark;

            RemoteResponse<HttpRemote<string>> response = ExchangeCollectOrderHttpService.Add(rdto);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }

            HttpRemote<string> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
            }
            // On success, Data holds the id the server returned for the new order, and it is
            // passed back unchanged.
            string orderId = httpRemote.Data;

            // 更新配置
            GBiz.DataConfigService.SetCollectLastShipperId(collectOrderVo.ShipperId);
            // These writes run only after a successful add, because every failure path has already
            // returned. A rejected order therefore never changes the remembered defaults.
            GBiz.DataConfigService.SetCollectLastProductId(collectOrderVo.ProductId);
            GBiz.DataConfigService.SetCollectLastAccountId(collectOrderVo.AccountId);
            GBiz.DataConfigService.SetCollectLastCarChar(collectOrderVo.CarChar);
            GBiz.DataConfigService.SetCollectLastCarRegion(collectOrderVo.CarRegion);
            // The unit price is stored as text through Convert.ToString, which uses the current
            // culture's number format.
            GBiz.DataConfigService.SetCollectLastUnitPrice(Convert.ToString(collectOrderVo.UnitPrice));

            return BizVo.Success(orderId);
        }
        /// <summary>
        /// 挂单
        /// </summary>
        /// <param name="collectOrderHangVo"></param>
        /// <returns></returns>
        public BizVo<string> HangCollectOrder(CollectOrderHangVo collectOrderHangVo)
        {
            // The vo's Id is sent as HangId; all other fields are copied by name.
            AddExchangeCollectOrderHangReqRO ro = new AddExchangeCollectOrderHangReqRO();
            ro.HangId = collectOrderHangVo.Id;
            ro.ProductId = collectOrderHangVo.ProductId;
            ro.ShipperId = collectOrderHangVo.ShipperId;
            ro.AccountId = collectOrderHangVo.AccountId;
            ro.TraderType = collectOrderHangVo.TraderType;
            ro.FarmerName = collectOrderHangVo.FarmerName;
            ro.FarmerPhone = collectOrderHangVo.FarmerPhone;
            ro.ClearingMoneyMode = collectOrderHangVo.ClearingMoneyMode;
            ro.ClearingVolumeMode = collectOrderHangVo.ClearingVolumeMode;
            ro.PoundBottomStatus = collectOrderHangVo.PoundBottomStatus;
            ro.OrderTime = collectOrderHangVo.OrderTime;
            ro.UnitPrice = collectOrderHangVo.UnitPrice;
            ro.PoundBottom = collectOrderHangVo.PoundBottom;
            ro.RoughVolume = collectOrderHangVo.RoughVolume;
            ro.TareVolume = collectOrderHangVo.TareVolume;
            ro.NetVolume = collectOrderHangVo.NetVolume;
            ro.Remark = collectOrderHangVo.Remark;

            RemoteResponse<HttpRemote<string>> response = ExchangeCollectOrderHttpService.Hang(ro);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }

            HttpRemote<string> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
            }

            // Data is returned as received, so a success carrying a null string can reach the
            // caller, unlike FetchOrder, which rejects null data.
            return BizVo.Success(httpRemote.Data);
        }
        /// <summary>
        /// 编辑收购记录
        /// </summary>
        /// <param name="collectOrderVo"></param>
        /// <returns></returns>
        public BizVo EditCollectOrder(CollectOrderVo collectOrderVo)
        {
            // The edit request is keyed by Id, and HangId is not sent.
            EditExchangeCollectOrderRDTO rdto = new EditExchangeCollectOrderRDTO();
            rdto.Id = collectOrderVo.Id;
            rdto.ProductId = collectOrderVo.ProductId;
            rdto.ShipperId = collectOrderVo.ShipperId;
            rdto.AccountId = collectOrderVo.AccountId;
            rdto.ClearingMoneyMode = collectOrderVo.ClearingMoneyMode;
            rdto.ClearingVolumeMode = collectOrderVo.ClearingVolumeMode;
            rdto.TraderType = collectOrderVo.TraderType;
            rdto.FarmerName = collectOrderVo.FarmerName;
            rdto.FarmerPhone = collectOrderVo.FarmerPhone;
            rdto.OrderTime = collectOrderVo.OrderTime;
            rdto.Remark = collectOrderVo.Remark;
            rdto.UnitPrice = collectOrderVo.UnitPrice;
            rdto.PoundBottom = collectOrderVo.PoundBottom;
            rdto.PoundBottomStatus = collectOrderVo.PoundBottomStatus;
            rdto.RoughVolume = collectOrderVo.RoughVolume;
            rdto.TareVolume = collectOrderVo.TareVolume;
            rdto.NetVolume = collectOrderVo.NetVolume;

            RemoteResponse<HttpRemote> response = ExchangeCollectOrderHttpService.Edit(rdto);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }

            HttpRemote httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            // 更新配置            
            if (collectOrderVo.TraderType == 2)
            {
                // Only an edit with TraderType 2 updates the remembered CarChar and CarRegion. The
                // shipper, product, account and price defaults that AddCollectOrder saves stay as
                // they were.
                GBiz.DataConfigService.SetCollectLastCarChar(collectOrderVo.CarChar);
                GBiz.DataConfigService.SetCollectLastCarRegion(collectOrderVo.CarRegion);
            }

            return BizVo.Success();
        }
        /// <summary>
        /// 删除收购记录
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BizVo RemoveCollectOrder(string orderId)
        {
            // Deletion wraps the id in a request object, while RemoveHangOrder passes its id
            // directly. Success carries no data.
            DelExchangeCollectOrderRDTO rdto = new DelExchangeCollectOrderRDTO();
            rdto.Id = orderId;

            RemoteResponse<HttpRemote> response = ExchangeCollectOrderHttpService.Del(rdto);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }

            HttpRemote httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            return BizVo.Success();
        }

        /// <summary>
        /// 删除挂单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BizVo RemoveHangOrder(string orderId)
        {
            // Runs the same four checks as the other calls; a successful reply carries nothing to
            // return.
            RemoteResponse<HttpRemote> response = ExchangeCollectOrderHttpService.DelHang(orderId);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }

            HttpRemote httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            return BizVo.Success();
        }

        /// <summary>
        /// 导出数据余Excel
        /// </summary>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="keyword"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <param name="accountIdList"></param>
        /// <param name="saveFileName"></param>
        /// <returns></returns>
        public BizVo Export(string sTime, string eTime, string keyword, List<string> shipperIdList, List<string> productIdList, List<string> accountIdList, string saveFileName)
        {
            // The server builds the export file itself and replies with its location; this method
            // then downloads that file to saveFileName.
            ScanExchangeCollectOrderRDTO rdto = new ScanExchangeCollectOrderRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.Keyword = keyword;
            rdto.ShipperIdList = shipperIdList;
            rdto.ProductIdList = productIdList;
            rdto.AccountIdList = accountIdList;

            RemoteResponse<HttpRemote<string>> response = ExchangeCollectOrderHttpService.ListExport(rdto);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }

            HttpRemote<string> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            // The Data string is used directly as the download URL. A null or malformed value
            // makes WebRequest.Create throw, and the catch below turns that into a failure.
            string url = httpRemote.Data;
            try
            {
                //从URL读取文件  
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response2 = (HttpWebResponse)request.GetResponse();

                Stream stream = response2.GetResponseStream();
                // FileMode.Create overwrites any existing file with the same name.
                Stream fs = new FileStream(saveFileName, FileMode.Create);
                byte[] buffer = new byte[1024];
                // Copies at most 1 KB per read until Read returns 0, which marks the end of the
                // body. A 2,500-byte file might arrive as 1024, 1024 and 452 bytes before the
                // final 0.
                int size = stream.Read(buffer, 0, buffer.Length);
                while (size > 0)
                {
                    fs.Write(buffer, 0, size);
                    size = stream.Read(buffer, 0, buffer.Length);
                }
                fs.Close();
                stream.Close();
                response2.Close();
                request.Abort();
            }
            catch (Exception ex)
            {
                // Any failure in connecting, reading or writing returns a failure that carries the
                // exception message.
                return BizVo.Failure("保存文件失败。原因：" + ex.Message);
            }

            return BizVo.Success();
        }

        /// <summary>
        /// 导出数据余Excel
        /// </summary>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="keyword"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <param name="accountIdList"></param>
        /// <param name="saveFileName"></param>
        /// <param name="downloadingAction"></param>
        /// <returns></returns>
        public BizVo ExportLocal(string sTime, string eTime, string keyword, List<string> shipperIdList, List<string> productIdList, List<string> accountIdList, string saveFileName, Action<long, long, int> downloadingAction)
        {
            // Builds the workbook locally in four stages: summary, 1000-order pages written as
            // rows, a totals row, then save. downloadingAction receives (loaded, total, phase):
            // phase 1 once at the start with 0 loaded, then phase 2 after each written row.
            ScanExchangeCollectOrderRDTO rdto = new ScanExchangeCollectOrderRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.Keyword = keyword;
            rdto.ShipperIdList = shipperIdList;
            rdto.ProductIdList = productIdList;
            rdto.AccountIdList = accountIdList;

            // 预先获取统计信息
            RemoteResponse<HttpRemote<ExchangeCollectOrderListSummaryRBO>> summaryResponse = ExchangeCollectOrderHttpService.ListSummary(rdto);
            // A failed summary stops the export before any workbook work. Its OrderCount becomes
            // the progress total, and its totals fill the header text.
            if (summaryResponse == null || summaryResponse.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (summaryResponse.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }

            HttpRemote<ExchangeCollectOrderListSummaryRBO> summaryHttpRemote = summaryResponse.Body;
            if (summaryHttpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (summaryHttpRemote.Code != 1000)
            {
                return BizVo.Failure(summaryHttpRemote.Code, summaryHttpRemote.Mistake);
            }
            ExchangeCollectOrderListSummaryRBO summaryRBO = summaryHttpRemote.Data;

            // 报告下载开始
            downloadingAction(0, (long)summaryRBO.OrderCount.GetValueOrDefault(), 1);

            // This font name is applied to every font created in the sheet.
            string fontName = "宋体";
            // 15.875 × 2 = 31.75 points. The same height is used for the default and for every row
            // created below.
            float fRowHeight = 15.875f * 2;
            // XSSFWorkbook builds an .xlsx workbook in memory. Every page of rows accumulates here
            // and is written only at the end.
            IWorkbook xworkbook = new XSSFWorkbook();
            ISheet xssheet = xworkbook.CreateSheet("数据报表");
            // 列宽
            xssheet.SetColumnWidth(0, 1024 * 2 + 768);
            // Widths are in 1/256 of a character. Column 0 gets 2816 (11 characters), columns 1–15
            // get 5120 (20 characters) and columns 16–18 get 7680 (30 characters).
            xssheet.SetColumnWidth(1, 128 * 40);
            xssheet.SetColumnWidth(2, 128 * 40);
            xssheet.SetColumnWidth(3, 128 * 40);
            xssheet.SetColumnWidth(4, 128 * 40);
            xssheet.SetColumnWidth(5, 128 * 40);
            xssheet.SetColumnWidth(6, 128 * 40);
            xssheet.SetColumnWidth(7, 128 * 40);
            xssheet.SetColumnWidth(8, 128 * 40);
            xssheet.SetColumnWidth(9, 128 * 40);
            xssheet.SetColumnWidth(10, 128 * 40);
            xssheet.SetColumnWidth(11, 128 * 40);
            xssheet.SetColumnWidth(12, 128 * 40);
            xssheet.SetColumnWidth(13, 128 * 40);
            xssheet.SetColumnWidth(14, 128 * 40);
            xssheet.SetColumnWidth(15, 128 * 40);
            xssheet.SetColumnWidth(16, 128 * 60);
            xssheet.SetColumnWidth(17, 128 * 60);
            xssheet.SetColumnWidth(18, 128 * 60);
            // This is the fallback for rows without their own height; every row created below also
            // sets HeightInPoints itself.
            xssheet.DefaultRowHeightInPoints = fRowHeight;
            // 公司名称
            CellRangeAddress car1 = new CellRangeAddress(0, 1, 0, 18);
            // The title merge spans rows 0–1 and columns 0–18, the full 19-column width (A to S)
            // used by the header, data and totals rows.
            xssheet.AddMergedRegion(car1);
            IRow xrow1 = xssheet.CreateRow(0);
            IRow xrow2 = xssheet.CreateRow(1);
            xrow1.HeightInPoints = fRowHeight;
            xrow2.HeightInPoints = fRowHeight;
            // Only the top-left cell of a merged region is shown, so the title goes into row 0,
            // column 0.
            ICell xcell1 = xrow1.CreateCell(0);
            // 公司名称样式
            ICellStyle xcellstyle11 = xworkbook.CreateCellStyle();
            IFont xcellstyle11font = xworkbook.CreateFont();
            xcellstyle11font.FontName = fontName;
            xcellstyle11font.FontHeightInPoints = 26;
            xcellstyle11font.IsBold = true;
            // 内容左右上下居中
            xcellstyle11.Alignment = HorizontalAlignment.Center;
            xcellstyle11.VerticalAlignment = VerticalAlignment.Center;
            xcellstyle11.SetFont(xcellstyle11font);
            // 公司名
            string sCompanyName = "暂未设置公司名称";
            // A placeholder title is used when the session's company name is null, empty or
            // whitespace only.
            if (!string.IsNullOrWhiteSpace(LocalSession.CompanyName))
            {
                sCompanyName = LocalSession.CompanyName;
            }
            xcell1.SetCellValue(sCompanyName);
            xcell1.CellStyle = xcellstyle11;

            // 统计信息
            CellRangeAddress car2 = new CellRangeAddress(2, 7, 0, 18);
            // The notes block merges rows 2–7 across all 19 columns. Its text goes into row 2,
            // column 0, and the six rows of 31.75 points give it 190.5 points of height.
            xssheet.AddMergedRegion(car2);
            IRow xrow3 = xssheet.CreateRow(2);
            IRow xrow4 = xssheet.CreateRow(3);
            IRow xrow5 = xssheet.CreateRow(4);
            IRow xrow6 = xssheet.CreateRow(5);
            IRow xrow7 = xssheet.CreateRow(6);
            IRow xrow8 = xssheet.CreateRow(7);
            xrow3.HeightInPoints = fRowHeight;
            xrow4.HeightInPoints = fRowHeight;
            xrow5.HeightInPoints = fRowHeight;
            xrow6.HeightInPoints = fRowHeight;
            xrow7.HeightInPoints = fRowHeight;
            xrow8.HeightInPoints = fRowHeight;
            ICell xcell2 = xrow3.CreateCell(0);
            // 第一行
            ICellStyle xcellstyle2 = xworkbook.CreateCellStyle();
            IFont xcellstyle2font = xworkbook.CreateFont();
            xcellstyle2font.FontName = fontName;
            xcellstyle2font.FontHeight = 11;
            // FontHeight is measured in twentieths of a point; this later FontHeightInPoints
            // assignment sets the size that takes effect, 11 points.
            xcellstyle2font.FontHeightInPoints = 11;
            // 内容左对齐上下居中，自动换行
            xcellstyle2.WrapText = true;
            // WrapText is needed because the notes text is split with \n; without it the breaks
            // would not show as separate lines in the cell.
            xcellstyle2.Alignment = HorizontalAlignment.Left;
            xcellstyle2.VerticalAlignment = VerticalAlignment.Center;
            xcellstyle2.SetFont(xcellstyle2font);

            // The totals in these notes come from the summary call made before paging, not from
            // the rows written below.
            StringBuilder sbRemark = new StringBuilder();
            sbRemark.Append("利农无忧收购明细\n");
            sbRemark.Append("导出账号：[" + LocalSession.Username + "]\n");
            // sTime and eTime are inserted as given, so an empty filter shows as empty brackets.
            sbRemark.Append("起始时间：[" + sTime + "] 终止时间：[" + eTime + "]\n");
            sbRemark.Append("导出类型：[收购列表]\n");
            sbRemark.Append("导出时间：[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]\n");
            sbRemark.Append("操作人员：[" + LocalSession.WorkerName + "]\n");
            // OrderCount is nullable, and string.Format renders a null argument as empty text,
            // giving "共笔记录".
            sbRemark.Append(string.Format("共{0}笔记录：\n", summaryRBO.OrderCount));
            sbRemark.Append(string.Format("[总重量：{0}斤]  [总金额 {1}元]  [总笔数：{2}笔]  [总吨数：{3}吨]   [平均价：{4}]\n", summaryRBO.TotalVolume, summaryRBO.TotalPrice, summaryRBO.OrderCount, summaryRBO.TotalTonnage, summaryRBO.TotalAvgPrice));
            sbRemark.Append("\n");
            sbRemark.Append("注：\n");
            sbRemark.Append("1. 实际数据以软件中实时明细为准，此表格由于改动性较强，不可作为利农无忧明细凭证。\n");
            sbRemark.Append("2. 本明细仅展示当前账单中的明细，不包括已删除的记录。\n");
            sbRemark.Append("更多问题关注示例软件官方网站：WWW.VENDOR.EXAMPLE");
            xcell2.SetCellValue(sbRemark.ToString());
            xcell2.CellStyle = xcellstyle2;
            // 冻结标题头
            xssheet.SetAutoFilter(new CellRangeAddress(8, 8, 0, 18));
            // The auto-filter sits on header row 8. CreateFreezePane(0, 9) freezes no columns and
            // the top nine rows (title, notes, header), so they stay visible while scrolling.
            xssheet.CreateFreezePane(0, 9);
            // 表头
            IRow xheadrow = xssheet.CreateRow(8);
            xheadrow.HeightInPoints = fRowHeight;
            // Each header index matches the data cell index in the loop and in the totals row; for
            // example, column 5 is unit price and column 12 is total amount. Changing a column
            // means changing all three places.
            ICell xcellxzly = xheadrow.CreateCell(0);
            ICell xcelldjbh = xheadrow.CreateCell(1);
            ICell xcellkhmc = xheadrow.CreateCell(2);
            ICell xcellkhdh = xheadrow.CreateCell(3);
            ICell xcellsp = xheadrow.CreateCell(4);
            ICell xcelldj = xheadrow.CreateCell(5);
            ICell xcellbd = xheadrow.CreateCell(6);
            ICell xcellmz = xheadrow.CreateCell(7);
            ICell xcellpz = xheadrow.CreateCell(8);
            ICell xcelljz = xheadrow.CreateCell(9);
            ICell xcelldss = xheadrow.CreateCell(10);
            ICell xcellzzl = xheadrow.CreateCell(11);
            ICell xcellzje = xheadrow.CreateCell(12);
            ICell xcellswm = xheadrow.CreateCell(13);
            ICell xcellswfs = xheadrow.CreateCell(14);
            ICell xcellczry = xheadrow.CreateCell(15);
            ICell xcellbzsm = xheadrow.CreateCell(16);
            ICell xcelljyrq = xheadrow.CreateCell(17);
            ICell xcellywgxrq = xheadrow.CreateCell(18);
            // 表头样式
            ICellStyle xcellstylehead = xworkbook.CreateCellStyle();
            IFont xcellstyleheadfont = xworkbook.CreateFont();
            xcellstyleheadfont.FontName = fontName;
            xcellstyleheadfont.FontHeight = 11;
            xcellstyleheadfont.FontHeightInPoints = 11;
            xcellstyleheadfont.IsBold = true;
            xcellstylehead.Alignment = HorizontalAlignment.Center;
            xcellstylehead.VerticalAlignment = VerticalAlignment.Center;
            xcellstylehead.SetFont(xcellstyleheadfont);
            xcellxzly.SetCellValue("终端");
            xcellxzly.CellStyle = xcellstylehead;
            xcelldjbh.SetCellValue("单据编号");
            xcelldjbh.CellStyle = xcellstylehead;
            xcellkhmc.SetCellValue("客户名称");
            xcellkhmc.CellStyle = xcellstylehead;
            xcellkhdh.SetCellValue("客户电话");
            xcellkhdh.CellStyle = xcellstylehead;
            xcellsp.SetCellValue("商品");
            xcellsp.CellStyle = xcellstylehead;
            xcelldj.SetCellValue("单价");
            xcelldj.CellStyle = xcellstylehead;
            xcellbd.SetCellValue("磅底");
            xcellbd.CellStyle = xcellstylehead;
            xcellmz.SetCellValue("毛重（kg）");
            xcellmz.CellStyle = xcellstylehead;
            xcellpz.SetCellValue("皮重（kg）");
            xcellpz.CellStyle = xcellstylehead;
            xcelljz.SetCellValue("净重（kg）");
            xcelljz.CellStyle = xcellstylehead;
            xcelldss.SetCellValue("吨数（吨）");
            xcelldss.CellStyle = xcellstylehead;
            xcellzzl.SetCellValue("总重量（市斤）");
            xcellzzl.CellStyle = xcellstylehead;
            xcellzje.SetCellValue("总金额（元）");
            xcellzje.CellStyle = xcellstylehead;
            xcellswm.SetCellValue("收购商");
            xcellswm.CellStyle = xcellstylehead;
            xcellswfs.SetCellValue("收支方式");
            xcellswfs.CellStyle = xcellstylehead;
            xcellczry.SetCellValue("操作人员");
            xcellczry.CellStyle = xcellstylehead;
            xcellbzsm.SetCellValue("备注说明");
            xcellbzsm.CellStyle = xcellstylehead;
            xcelljyrq.SetCellValue("交易时间");
            xcelljyrq.CellStyle = xcellstylehead;
            xcellywgxrq.SetCellValue("最后一次更新时间");
            xcellywgxrq.CellStyle = xcellstylehead;

            // Data rows start at row 9, directly under header row 8. The index advances by one for
            // each written order.
            int iNoNumIndex = 9;
            // 数据列的样式
            ICellStyle xcellstyle3 = xworkbook.CreateCellStyle();
            IFont xcellstyle3font = xworkbook.CreateFont();
            xcellstyle3font.FontName = fontName;
            xcellstyle3font.FontHeight = 11;
            xcellstyle3font.FontHeightInPoints = 11;
            // 内容左右上下居中
            xcellstyle3.Alignment = HorizontalAlignment.Center;
            xcellstyle3.VerticalAlignment = VerticalAlignment.Center;
            xcellstyle3.SetFont(xcellstyle3font);

            // 分页总合计
            double pageTotalRoughVolume = 0.0;
            // These running totals cover every exported order, not just one page. Weights are kept
            // as double and money as decimal.
            double pageTotalTare = 0.0;
            double pageTotalNetVolume = 0.0;
            double pageTotalNetVolumeJin = 0.0;
            decimal pageTotalPrice = 0;
            decimal pageTotalAvg = 0;

            #region 遍历加载数据接口中的数据并将其写入文件
            // 每次请求1000条数据
            rdto.PageSize = 1000;
            // PageIndex starts at 0 because the loop increments it before each request, so the
            // first request asks for page 1.
            rdto.PageIndex = 0;
            // Collects every converted row. After the loop it is used only for the record count
            // and distinct-name counts of the totals row.
            List<ExchangeCollectOrderExcelVo> excelVos = new List<ExchangeCollectOrderExcelVo>();
            // list is declared outside the loop so the while condition can see the most recent
            // page.
            List<ExchangeCollectOrderRBO> list = null;
            // 如果返回的数量大于0则一直循环
            int iLoadSum = 0;
            // The loop keeps requesting until a page comes back null or empty, so it always makes
            // one extra call. For 2500 matching orders it fetches pages 1 (1000), 2 (1000), 3
            // (500) and 4 (empty), four calls in all.
            do
            {
                ++rdto.PageIndex;
                // 换到下一个页码继续请求
                RemoteResponse<HttpRemote<List<ExchangeCollectOrderRBO>>> response2 = ExchangeCollectOrderHttpService.List(rdto);
                // Here only a null reply maps to the timeout code. An HTTP 408 falls through to
                // the next check and is reported as a generic server error.
                if (response2 == null)
                {
                    // A failure on any page abandons the whole export; rows already built are
                    // discarded and nothing is written to disk.
                    return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
                }
                if (response2.StatusCode != HttpStatusCode.OK)
                {
                    return BizVo.Failure("服务器发生错了");
                }

                HttpRemote<List<ExchangeCollectOrderRBO>> httpRemote2 = response2.Body;
                if (httpRemote2 == null)
                {
                    return BizVo.Failure("服务器发生错了,原因：无效数据");
                }
                if (httpRemote2.Code != 1000)
                {
                    return BizVo.Failure(httpRemote2.Code, httpRemote2.Mistake);
                }

                list = httpRemote2.Data;
                if (list != null && list.Count > 0)
                {
                    // 循环写入文件
                    foreach (var orderOnceVo in list)
                    {
                        // 转换为VO
                        ExchangeCollectOrderExcelVo excelVo = new ExchangeCollectOrderExcelVo();
                        // EnumNameUtils turns the source value into the display text shown in
                        // column 0.
                        excelVo.SourceName = EnumNameUtils.GetNameFromSource(orderOnceVo.Source);
                        excelVo.Sn = orderOnceVo.Sn;
                        excelVo.FarmerName = orderOnceVo.FarmerName;
                        excelVo.FarmerPhone = orderOnceVo.FarmerPhone;
                        excelVo.ProductId = orderOnceVo.ProductId;
                        excelVo.ProductName = orderOnceVo.ProductName;
                        excelVo.UnitPrice = orderOnceVo.UnitPrice;
                        excelVo.PoundBottom = orderOnceVo.PoundBottom;
                        excelVo.RoughVolume = orderOnceVo.RoughVolume;
                        excelVo.AccountId = orderOnceVo.AccountId;
                        excelVo.AccountName = orderOnceVo.AccountName;
                        excelVo.OrderTime = orderOnceVo.OrderTime;
                        excelVo.ClearingMoneyMode = orderOnceVo.ClearingMoneyMode;
                        excelVo.ClearingVolumeMode = orderOnceVo.ClearingVolumeMode;
                        excelVo.ShipperId = orderOnceVo.ShipperId;
                        excelVo.ShipperName = orderOnceVo.ShipperName;
                        excelVo.Remark = orderOnceVo.Remark;
                        excelVo.LastUpdateTime = orderOnceVo.LastUpdateTime;
                        excelVo.AddTime = orderOnceVo.AddTime;
                        excelVo.WorkerId = orderOnceVo.WorkerId;
                        excelVo.WorkerName = orderOnceVo.WorkerName;
                        excelVo.TotalVolume = orderOnceVo.TotalVolume;
                        excelVo.TotalPrice = orderOnceVo.TotalPrice;
                        excelVo.UnitPrice = orderOnceVo.UnitPrice;
                        excelVo.PoundBottom = orderOnceVo.PoundBottom;
                        excelVo.RoughVolume = orderOnceVo.RoughVolume;
                        excelVo.TareVolume = orderOnceVo.TareVolume;
                        excelVo.NetVolume = orderOnceVo.NetVolume;
                        excelVo.PoundBottomStatus = orderOnceVo.PoundBottomStatus;

                        // 制表格
                        IRow xrow = xssheet.CreateRow(iNoNumIndex);
                        xrow.HeightInPoints = fRowHeight;
                        ICell xrowcell1 = xrow.CreateCell(0);
                        ICell xrowcell2 = xrow.CreateCell(1);
                        ICell xrowcell3 = xrow.CreateCell(2);
                        ICell xrowcell4 = xrow.CreateCell(3);
                        ICell xrowcell5 = xrow.CreateCell(4);
                        ICell xrowcell6 = xrow.CreateCell(5);
                        ICell xrowcell7 = xrow.CreateCell(6);
                        ICell xrowcell8 = xrow.CreateCell(7);
                        ICell xrowcell9 = xrow.CreateCell(8);
                        ICell xrowcell10 = xrow.CreateCell(9);
                        ICell xrowcell11 = xrow.CreateCell(10);
                        ICell xrowcell12 = xrow.CreateCell(11);
                        ICell xrowcell13 = xrow.CreateCell(12);
                        ICell xrowcell14 = xrow.CreateCell(13);
                        ICell xrowcell15 = xrow.CreateCell(14);
                        ICell xrowcell16 = xrow.CreateCell(15);
                        ICell xrowcell17 = xrow.CreateCell(16);
                        ICell xrowcell18 = xrow.CreateCell(17);
                        ICell xrowcell19 = xrow.CreateCell(18);
                        xrowcell1.SetCellValue(excelVo.SourceName);
                        xrowcell1.CellStyle = xcellstyle3;
                        xrowcell2.SetCellValue(excelVo.Sn);
                        xrowcell2.CellStyle = xcellstyle3;
                        xrowcell3.SetCellValue(excelVo.FarmerName);
                        xrowcell3.CellStyle = xcellstyle3;
                        xrowcell4.SetCellValue(excelVo.FarmerPhone);
                        xrowcell4.CellStyle = xcellstyle3;
                        xrowcell5.SetCellValue(excelVo.ProductName);
                        xrowcell5.CellStyle = xcellstyle3;
                        // Numbers are written as text through the ToStr extension, so these cells
                        // hold strings rather than numeric values.
                        xrowcell6.SetCellValue(excelVo.UnitPrice.ToStr());
                        xrowcell6.CellStyle = xcellstyle3;
                        xrowcell7.SetCellValue(excelVo.PoundBottom.ToStr());
                        xrowcell7.CellStyle = xcellstyle3;
                        xrowcell8.SetCellValue(excelVo.RoughVolume.ToStr());
                        xrowcell8.CellStyle = xcellstyle3;
                        xrowcell9.SetCellValue(excelVo.TareVolume.ToStr());
                        xrowcell9.CellStyle = xcellstyle3;
                        xrowcell10.SetCellValue(excelVo.NetVolume.ToStr());
                        xrowcell10.CellStyle = xcellstyle3;
                        // Column 10 shows tonnage that CalcUtils.Tonnage derives from TotalVolume,
                        // the 市斤 weight, not from the kg net weight in column 9.
                        xrowcell11.SetCellValue(CalcUtils.Tonnage(excelVo.TotalVolume).ToStr());
                        xrowcell11.CellStyle = xcellstyle3;
                        xrowcell12.SetCellValue(excelVo.TotalVolume.ToStr());
                        xrowcell12.CellStyle = xcellstyle3;
                        xrowcell13.SetCellValue(excelVo.TotalPrice.ToStr());
                        xrowcell13.CellStyle = xcellstyle3;
                        xrowcell14.SetCellValue(excelVo.ShipperName);
                        xrowcell14.CellStyle = xcellstyle3;
                        xrowcell15.SetCellValue(excelVo.AccountName);
                        xrowcell15.CellStyle = xcellstyle3;
                        xrowcell16.SetCellValue(excelVo.WorkerName);
                        xrowcell16.CellStyle = xcellstyle3;
                        xrowcell17.SetCellValue(excelVo.Remark);
                        xrowcell17.CellStyle = xcellstyle3;
                        // OrderTime and LastUpdateTime are written exactly as the server sent
                        // them.
                        xrowcell18.SetCellValue(excelVo.OrderTime);
                        xrowcell18.CellStyle = xcellstyle3;
                        xrowcell19.SetCellValue(excelVo.LastUpdateTime);
                        xrowcell19.CellStyle = xcellstyle3;

                        iNoNumIndex += 1;
                        // 累加统计
                        if (orderOnceVo.RoughVolume != null)
                        {
                            if (orderOnceVo.RoughVolume != null)
                            {
                                pageTotalRoughVolume += orderOnceVo.RoughVolume.Value;
                            }
                        }
                        if (orderOnceVo.TareVolume != null)
                        {
                            if (orderOnceVo.TareVolume != null)
                            {
                                pageTotalTare += orderOnceVo.TareVolume.Value;
                            }
                        }
                        pageTotalNetVolume += orderOnceVo.NetVolume;
                        if (orderOnceVo.TotalVolume != null)
                        {
                            if (orderOnceVo.TareVolume != null)
                            {
                                pageTotalNetVolumeJin += orderOnceVo.TotalVolume.Value;
                            }
                        }
                        pageTotalPrice += orderOnceVo.TotalPrice; // 先加着再算均价
                        excelVos.Add(excelVo);

                        iLoadSum += 1;
                        // Progress is reported after every row with phase 2. The total is the
                        // summary's OrderCount, or 0 if null, so loaded can pass the total when
                        // more orders come back than the summary counted.
                        downloadingAction(iLoadSum, (long)summaryRBO.OrderCount.GetValueOrDefault(), 2);
                    }
                }
            } while (list != null && list.Count > 0);
            #endregion

            // 有数据时写入合计行
            if (excelVos.Count > 0)
            {
                // 分页统计
                List<string> distVillagerNames = excelVos.Select(x => x.FarmerName).Distinct().ToList();
                List<string> distShipperNames = excelVos.Select(x => x.ShipperName).Distinct().ToList();
                List<string> distProductNames = excelVos.Select(x => x.ProductName).Distinct().ToList();
                List<string> distWorkerNames = excelVos.Select(x => x.WorkerName).Distinct().ToList();
                List<string> distAccountNames = excelVos.Select(x => x.AccountName).Distinct().ToList();
                // The distinct counts compare names, so two farmers who share a name count once
                // and all null names count as one value. FarmerName values A, B, A give 2.
                int iPageOrderCount = excelVos.Count;
                int iPageVillagerCount = distVillagerNames.Count();
                int iPageShipperCount = distShipperNames.Count();
                int iPageProductCount = distProductNames.Count();
                int iPageWorkerCount = distWorkerNames.Count();
                int iPageAccountCount = distAccountNames.Count();

                // 进行分页求和
                iNoNumIndex += 1;
                // Sums are rounded to 4 decimals by CalcUtils.Round before display. The increment
                // just above leaves one blank row: with 3 orders in rows 9–11 the index is 12, so
                // the totals go to row 13.
                pageTotalRoughVolume = CalcUtils.Round(pageTotalRoughVolume, 4);
                pageTotalTare = CalcUtils.Round(pageTotalTare, 4);
                pageTotalNetVolume = CalcUtils.Round(pageTotalNetVolume, 4);
                // The 市斤 total shown in the totals row and used for the average is recomputed from
                // the rounded kg net total by CalcUtils.KgToShiJin, replacing the value gathered
                // in the loop.
                pageTotalNetVolumeJin = CalcUtils.KgToShiJin(pageTotalNetVolume);
                // 平均价格，防止单价差距太大而两者不平衡，永远使用金额除以净重（市斤）。
                // 这样当单价为1.0时应为1.0不会变成1.00001的数值。
                if (pageTotalNetVolumeJin != 0)
                {
                    // Skipped when the 市斤 total is zero, which leaves the average at 0 and avoids
                    // dividing by zero.
                    pageTotalAvg = CalcUtils.Avg(pageTotalPrice, pageTotalNetVolumeJin);
                }

                // 底部分页统计行
                IRow xrow = xssheet.CreateRow(iNoNumIndex);
                xrow.HeightInPoints = fRowHeight;
                // 字体颜色为红色
                ICellStyle xcellstyle4 = xworkbook.CreateCellStyle();
                // The red font sets the totals row apart from the data rows, which use the plain
                // centred style.
                IFont xcellstyle4font = xworkbook.CreateFont();
                xcellstyle4font.FontName = fontName;
                xcellstyle4font.FontHeight = 11;
                xcellstyle4font.FontHeightInPoints = 11;
                xcellstyle4font.Color = IndexedColors.Red.Index;
                xcellstyle4.Alignment = HorizontalAlignment.Center;
                xcellstyle4.VerticalAlignment = VerticalAlignment.Center;
                xcellstyle4.SetFont(xcellstyle4font);
                ICell xrowcell1 = xrow.CreateCell(0);
                ICell xrowcell2 = xrow.CreateCell(1);
                ICell xrowcell3 = xrow.CreateCell(2);
                ICell xrowcell4 = xrow.CreateCell(3);
                ICell xrowcell5 = xrow.CreateCell(4);
                ICell xrowcell6 = xrow.CreateCell(5);
                ICell xrowcell7 = xrow.CreateCell(6);
                ICell xrowcell8 = xrow.CreateCell(7);
                ICell xrowcell9 = xrow.CreateCell(8);
                ICell xrowcell10 = xrow.CreateCell(9);
                ICell xrowcell11 = xrow.CreateCell(10);
                ICell xrowcell12 = xrow.CreateCell(11);
                ICell xrowcell13 = xrow.CreateCell(12);
                ICell xrowcell14 = xrow.CreateCell(13);
                ICell xrowcell15 = xrow.CreateCell(14);
                ICell xrowcell16 = xrow.CreateCell(15);
                ICell xrowcell17 = xrow.CreateCell(16);
                ICell xrowcell18 = xrow.CreateCell(17);
                ICell xrowcell19 = xrow.CreateCell(18);
                // The totals row mirrors the header columns: record count, distinct farmers,
                // products, shippers, accounts and workers, the average price in the unit-price
                // column, and summed weights and amount. Columns without a total get empty
                // strings.
                xrowcell1.SetCellValue("合计");
                xrowcell1.CellStyle = xcellstyle4;
                xrowcell2.SetCellValue(iPageOrderCount.ToString() + "条记录");
                xrowcell2.CellStyle = xcellstyle4;
                xrowcell3.SetCellValue(iPageVillagerCount.ToString() + "位");
                xrowcell3.CellStyle = xcellstyle4;
                xrowcell4.SetCellValue("");
                xrowcell4.CellStyle = xcellstyle4;
                xrowcell5.SetCellValue(iPageProductCount.ToString() + "种商品");
                xrowcell5.CellStyle = xcellstyle4;
                xrowcell6.SetCellValue(pageTotalAvg.ToStr());
                xrowcell6.CellStyle = xcellstyle4;
                xrowcell7.SetCellValue("");
                xrowcell7.CellStyle = xcellstyle4;
                xrowcell8.SetCellValue(pageTotalRoughVolume.ToStr());
                xrowcell8.CellStyle = xcellstyle4;
                xrowcell9.SetCellValue(pageTotalTare.ToStr());
                xrowcell9.CellStyle = xcellstyle4;
                xrowcell10.SetCellValue(pageTotalNetVolume.ToStr());
                xrowcell10.CellStyle = xcellstyle4;
                xrowcell11.SetCellValue(CalcUtils.Tonnage(pageTotalNetVolumeJin));
                xrowcell11.CellStyle = xcellstyle4;
                xrowcell12.SetCellValue(pageTotalNetVolumeJin.ToStr());
                xrowcell12.CellStyle = xcellstyle4;
                xrowcell13.SetCellValue(pageTotalPrice.ToStr());
                xrowcell13.CellStyle = xcellstyle4;
                xrowcell14.SetCellValue(iPageShipperCount.ToString() + "位");
                xrowcell14.CellStyle = xcellstyle4;
                xrowcell15.SetCellValue(iPageAccountCount.ToString() + "种");
                xrowcell15.CellStyle = xcellstyle4;
                xrowcell16.SetCellValue(iPageWorkerCount.ToString() + "位");
                xrowcell16.CellStyle = xcellstyle4;
                xrowcell17.SetCellValue("");
                xrowcell17.CellStyle = xcellstyle4;
                xrowcell18.SetCellValue("");
                xrowcell18.CellStyle = xcellstyle4;
                xrowcell19.SetCellValue("");
                xrowcell19.CellStyle = xcellstyle4;
            }

            // 进行保存处理
            try
            {
                // The parent folder is created if it is missing, so a save path inside a new
                // folder still works.
                string basepath = Path.GetDirectoryName(saveFileName);
                if (!Directory.Exists(basepath))
                {
                    Directory.CreateDirectory(basepath);
                }

                // The workbook reaches disk only here, after every page has loaded. The using
                // block closes the file even if Write throws, and the catch reports the error.
                using (FileStream file = new FileStream(saveFileName, FileMode.Create, FileAccess.Write))
                {
                    xworkbook.Write(file);
                }
            }
            catch (Exception ex)
            {
                return BizVo.Failure("保存本地失败了，原因：" + ex.Message);
            }

            return BizVo.Success();
        }

        /// <summary>
        /// 获取挂单数量
        /// </summary>
        /// <returns></returns>
        public BizVo<int> GetHangOrderCount()
        {
            // Returns the server's count of hung orders after the same four checks; Data is passed
            // through as received.
            RemoteResponse<HttpRemote<int>> response = ExchangeCollectOrderHttpService.HangOrderCount();
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<int>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<int>("服务器发生错了");
            }

            HttpRemote<int> httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<int>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<int>(httpRemote.Code, httpRemote.Mistake);
            }

            return BizVo.Success(httpRemote.Data);
        }

        public BizVo PrintOrder(ExchangeCollectOrderPrintVo collectOrderPrintVo)
        {
            // Prints a receipt for the given order from the vo's own fields, using the
            // small-printer settings. A failed settings load is passed on with its own code and
            // message.
            BizVo<PurchaserConfigPrinterVo> printerBizVo = GBiz.PurchaserConfigService.GetPrinter();
            if (!printerBizVo.Flag)
            {
                return BizVo.Failure(printerBizVo.Code, printerBizVo.Mistake);
            }
            PurchaserConfigPrinterVo printerVo = printerBizVo.Data;
            // Printer name and driver must both be non-blank; otherwise the user gets a message
            // asking them to set them.
            if (string.IsNullOrWhiteSpace(printerVo.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }
            if (string.IsNullOrWhiteSpace(printerVo.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }

            string printerName = printerVo.SmallPrinterName;
            string printerDriver = printerVo.PrinterDriver;
            int pageType = printerVo.SmallPageType;
            // Missing margins default to 0 through GetValueOrDefault. The stored page type is cast
            // to PaperWidth, so it must match one of that enum's values.
            float leftMargin = printerVo.SmallLeftMargin.GetValueOrDefault();
            float topMargin = printerVo.SmallTopMargin.GetValueOrDefault();
            Printer printer = PrinterFactory.GetPrinter(printerName, leftMargin, topMargin, (PaperWidth)pageType);
            printer.DefaultPen.DashStyle = DashStyle.Solid;
            printer.IsAutoRefreshRowWidth = false;
            // The configured SmallPrinterCount is used only when the driver string is exactly
            // "SmallPrinter" (the comparison is case-sensitive). Every other driver prints one
            // copy.
            if (printerDriver == "SmallPrinter")
            {
                printer.PageCount = (short)printerVo.SmallPrinterCount;
            }
            else
            {
                printer.PageCount = 1;
            }

            // 程序内存中的权限信息
            AuthorityLite authority = LocalSession.Authority;

            /* 标题等 */
            Boundary defaultBound = new Boundary(0);
            // The title and footer rows use a Boundary of 0, while the bordered field rows below
            // use an inset of 4 on two sides.
            printer.PrintText("收购单", "*", defaultBound, 14, Align.AlignCenter);
            printer.NewRow();
            // 横向空白行
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            /* 数据列表 */
            string keyWordTypeWidth = "92";
            // Each field below follows one pattern: horizontal rule, new row, left border, label
            // of width "92", divider, value of width "*", an optional unit of width "32", right
            // border, new row. Each row's bottom rule is drawn before the next row starts.
            string unitWidth = "32";
            int fontSize = 11;
            Boundary textBoundary = new Boundary(0, 4, 0, 4);
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户姓名", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            // DefaultIfBlank substitutes empty text for a blank value, so the row is still drawn
            // with an empty value cell.
            printer.PrintText(CommonUtils.DefaultIfBlank(collectOrderPrintVo.FarmerName, ""), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户电话", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(collectOrderPrintVo.FarmerPhone, ""), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("单据编号", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(collectOrderPrintVo.Sn, ""), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("交易时间", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(collectOrderPrintVo.OrderTime, ""), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            // 横向空白行
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("商品", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(collectOrderPrintVo.ProductName, ""), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();


            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("单价", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            // Numbers are printed through Convert.ToString with the current culture, so 1.5 prints
            // as "1.5" with no fixed number of decimals.
            printer.PrintText(Convert.ToString(collectOrderPrintVo.UnitPrice), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintText("元", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            // The pound-bottom row appears only when PoundBottomStatus is 1. In either case, the
            // rule drawn just above closes the unit-price row.
            if (collectOrderPrintVo.PoundBottomStatus == 1)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("磅底", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(collectOrderPrintVo.PoundBottom), "*", textBoundary, fontSize, Align.AlignLeft);
                printer.PrintText("%", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("毛重", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            // With no rough weight, the cell shows the text "手动输入净重" instead of a number, and the
            // KG unit is still printed after it. The tare row below works the same way.
            string sRoughVolume = collectOrderPrintVo.RoughVolume.HasValue && collectOrderPrintVo.RoughVolume != null ? collectOrderPrintVo.RoughVolume.Value.ToString() : "手动输入净重";
            printer.PrintText(sRoughVolume, "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintText("KG", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("皮重", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            string sTareVolume = collectOrderPrintVo.TareVolume.HasValue && collectOrderPrintVo.TareVolume != null ? collectOrderPrintVo.TareVolume.Value.ToString() : "手动输入净重";
            printer.PrintText(sTareVolume, "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintText("KG", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("净重", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(Convert.ToString(collectOrderPrintVo.NetVolume), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintText("KG", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("斤重", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(Convert.ToString(collectOrderPrintVo.TotalVolume), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintText("斤", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("吨数", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            // Tonnage comes from CalcUtils.Ton applied to TotalVolume (市斤), the same source the
            // export uses for its tonnage column.
            printer.PrintText(Convert.ToString(CalcUtils.Ton(collectOrderPrintVo.TotalVolume)), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintText("吨", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("金额", keyWordTypeWidth, textBoundary, fontSize, Align.AlignCenter);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(Convert.ToString(collectOrderPrintVo.TotalPrice), "*", textBoundary, fontSize, Align.AlignLeft);
            printer.PrintText("元", unitWidth, textBoundary, fontSize, Align.AlignLeft); // 单位
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            Boundary commonBoundary = new Boundary(0, 4, 0, 4);
            // One opening rule is drawn if any of the five footer options is on, and each enabled
            // row then draws its own closing rule. With none enabled, the whole footer block is
            // skipped.
            if (printerVo.SmallPrintCompanyNameChecked || printerVo.SmallPrintWorkerChecked || printerVo.SmallPrintPhoneChecked || printerVo.SmallPrintAddressChecked || printerVo.SmallPrintRemarkChecked)
            {
                printer.PrintHorizontalLineWidthPen();
            }

            // Footer rows print in a fixed order: company name, address, phone, worker, remark.
            // Company details and the worker come from the session authority; the remark comes
            // from the order.
            if (printerVo.SmallPrintCompanyNameChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司名称", keyWordTypeWidth, commonBoundary, fontSize, Align.AlignCenter);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authority.CompanyName, "*", commonBoundary, fontSize, Align.AlignLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            if (printerVo.SmallPrintAddressChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司地址", keyWordTypeWidth, commonBoundary, fontSize, Align.AlignCenter);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authority.CompanyFullAddress, "*", commonBoundary, fontSize, Align.AlignLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            if (printerVo.SmallPrintPhoneChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("联系电话", keyWordTypeWidth, commonBoundary, fontSize, Align.AlignCenter);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authority.CompanyContactPhone, "*", commonBoundary, fontSize, Align.AlignLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            if (printerVo.SmallPrintWorkerChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("操作人员", keyWordTypeWidth, commonBoundary, fontSize, Align.AlignCenter);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authority.WorkerName, "*", commonBoundary, fontSize, Align.AlignLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            if (printerVo.SmallPrintRemarkChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("备注说明", keyWordTypeWidth, commonBoundary, fontSize, Align.AlignCenter);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(collectOrderPrintVo.Remark, "*", commonBoundary, fontSize, Align.AlignLeft);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }

            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            // 底部官方信息
            Boundary defaultBound2 = new Boundary(0);
            // A fixed centred line at font size 10 closes the receipt, after one more blank
            // spacer.
            printer.PrintText("利农无忧 WWW.VENDOR.EXAMPLE", "*", defaultBound2, 10, Align.AlignCenter);
            printer.NewRow();
            try
            {
                // Start is the only call wrapped in a try block; an exception it throws becomes a
                // failure carrying the exception message.
                printer.Start();
            }
            catch (System.Exception e)
            {
                return BizVo.Failure(e.Message);
            }

            return BizVo.Success();
        }
    }
}
