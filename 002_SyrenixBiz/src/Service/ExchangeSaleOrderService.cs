/*
 * Wraps the remote exchange sale order endpoints for the client. Each method builds a request from
 * filter arguments or form values and calls the injected ExchangeSaleOrderHttpService, then maps
 * the reply onto a BizVo result that carries view objects. Every call checks its reply the same
 * way: a null reply or HTTP 408 becomes a timeout failure, and any other non-200 status becomes a
 * generic server error. A missing body counts as invalid data, and a body code other than 1000
 * passes through the server's own code and message. Adding an order also saves last-used choices
 * locally, export either downloads a server-built file or builds an XLSX sheet with NPOI, and
 * printing lays out a bordered receipt.
 */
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
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 换货卖出单服务管理
    /// </summary>
    [InjectService]
    public class ExchangeSaleOrderService
    {
        /// <summary>
        /// 换货卖出单HTTP服务
        /// </summary>
        [InjectProperty]
        public ExchangeSaleOrderHttpService ExchangeSaleOrderHttpService { get; set; }

        #region 获取卖出单列表分页

        /// <summary>
        /// 获取卖出单列表分页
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
        public BizVo<List<ExchangeSaleOrderVo>> GetAllByPage(string sTime, string eTime, string keyword, List<string> shipperIdList, List<string> productIdList, List<string> accountIdList, int pageIndex = 1, int pageSize = 50)
        {
            //获取远程数据
            var scanExchangeSaleOrderRdto = new ScanExchangeSaleOrderRDTO
            {
                StartTime = sTime,
                EndTime = eTime,
                Keyword = keyword,

                ShipperIdList = shipperIdList,
                ProductIdList = productIdList,
                AccountIdList = accountIdList,

                PageIndex = pageIndex,
                PageSize = pageSize
            };

            //发起请求
            var response = ExchangeSaleOrderHttpService.List(scanExchangeSaleOrderRdto);
            // A null reply is grouped with HTTP 408 (Request Timeout) because neither gives a
            // usable answer. The caller receives StateCode.CommonRemoteTimeout and a message
            // asking the user to check the network, rather than an exception.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<List<ExchangeSaleOrderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            // Any status other than 200 is reported as a generic server error with no code
            // attached, so the real status value is not passed to the caller. This includes other
            // 4xx or 5xx codes and redirects.
            if (response.StatusCode != 200)
            {
                return BizVo.Failure<List<ExchangeSaleOrderVo>>("服务器发生错了");
            }

            // A 200 reply can still arrive without a body. That case is reported as invalid data,
            // separately from a failed request, so the two can be told apart in the message.
            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<List<ExchangeSaleOrderVo>>("服务器发生错了,原因：无效数据");
            }

            // Only body code 1000 counts as success. Any other code is returned to the caller
            // unchanged, together with the server's Mistake text, so business errors keep their
            // own code instead of being collapsed into a generic failure.
            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure<List<ExchangeSaleOrderVo>>(HttpRemote.Code, HttpRemote.Mistake);
            }

            // A null or empty Data list is not an error. The method then succeeds with an empty
            // list, so a caller can tell "no matching orders" apart from a failed request by
            // checking the result flag rather than the list.
            var ret = new List<ExchangeSaleOrderVo>();
            var remoteData = HttpRemote.Data;
            if (remoteData != null && remoteData.Count > 0)
            {
                foreach (ExchangeSaleOrderRBO item in remoteData)
                {
                    // Each remote record is copied field by field into a view object. Nullable
                    // TotalVolume and TotalPrice become 0 through GetValueOrDefault, while the
                    // weighing fields, unit price and pound bottom are passed through as they are.
                    // TraderType and TotalTonnage are not part of this list mapping, whereas the
                    // detail mapping below carries them.
                    var vo = new ExchangeSaleOrderVo
                    {
                        #region 订单基本信息

                        Id = item.Id,

                        BuyerId = item.BuyerId,
                        BuyerName = item.BuyerName,
                        BuyerPhone = item.BuyerPhone,

                        ProductId = item.ProductId,
                        ProductName = item.ProductName,

                        AccountId = item.AccountId,
                        AccountName = item.AccountName,
                        OrderTime = item.OrderTime,

                        Sn = item.Sn,
                        Source = item.Source,
                        ClearingMoneyMode = item.ClearingMoneyMode,//聚合资金类表列表的资金类型
                        ClearingVolumeMode = item.ClearingVolumeMode,//订单斤重类型

                        ShipperId = item.ShipperId,
                        ShipperName = item.ShipperName,

                        Remark = item.Remark,
                        LastUpdateTime = item.LastUpdateTime,
                        AddTime = item.AddTime,

                        WorkerId = item.WorkerId,
                        WorkerName = item.WorkerName,

                        TotalVolume = item.TotalVolume.GetValueOrDefault(),
                        TotalPrice = item.TotalPrice.GetValueOrDefault(),
                        #endregion

                        #region 订单金额

                        UnitPrice = item.UnitPrice,//单价
                        PoundBottom = item.PoundBottom,//磅底
                        RoughVolume = item.RoughVolume,//毛重
                        TareVolume = item.TareVolume,//皮重
                        NetVolume = item.NetVolume,//净重
                        PoundBottomStatus = item.PoundBottomStatus
                        #endregion
                    };
                    // Results keep the order of the remote list. No sorting, filtering or
                    // de-duplication is applied locally, so paging consistency depends entirely on
                    // the server.
                    ret.Add(vo);
                }
            }
            // Paging is done by the server. pageIndex defaults to 1 and pageSize to 50 and are
            // only forwarded in the request, so this list holds exactly the records the server
            // sent for that page.
            return BizVo.Success(ret);
        }

        #endregion

        #region 获取卖出单数量统计

        /// <summary>
        /// 获取卖出单数量统计
        /// </summary>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <param name="keyword"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <param name="accountIdList"></param>
        /// <returns></returns>
        public BizVo<ExchangeSaleOrderListSummaryVo> GetSummary(string sTime, string eTime, string keyword, List<string> shipperIdList, List<string> productIdList, List<string> accountIdList)
        {
            //获取远程数据
            var scanExchangeSaleOrderRdto = new ScanExchangeSaleOrderRDTO
            {
                StartTime = sTime,
                EndTime = eTime,
                Keyword = keyword,

                ShipperIdList = shipperIdList,
                ProductIdList = productIdList,
                AccountIdList = accountIdList
            };

            //发起请求
            var response = ExchangeSaleOrderHttpService.ListSummary(scanExchangeSaleOrderRdto);
            // The summary uses the same time, keyword and id-list filters as GetAllByPage but
            // sends no paging values. Its totals therefore describe every matching order rather
            // than one page, and the same reply checks run before any data is read.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<ExchangeSaleOrderListSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            // As in the list call, a non-200 status loses its numeric value here and reaches the
            // user only as the generic server error text.
            if (response.StatusCode != 200)
            {
                return BizVo.Failure<ExchangeSaleOrderListSummaryVo>("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<ExchangeSaleOrderListSummaryVo>("服务器发生错了,原因：无效数据");
            }

            // A business failure keeps the server's code, so callers that react to specific codes
            // see the same values here as from the list call.
            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure<ExchangeSaleOrderListSummaryVo>(HttpRemote.Code, HttpRemote.Mistake);
            }

            var remoteData = HttpRemote.Data;

            // Count, volume and tonnage are nullable on the wire and default to 0 when the server
            // omits them. TotalPrice and TotalAvgPrice are copied without a default, so they keep
            // whatever the server sent.
            var vo = new ExchangeSaleOrderListSummaryVo
            {
                OrderCount = remoteData.OrderCount.GetValueOrDefault(),
                TotalVolume = remoteData.TotalVolume.GetValueOrDefault(),
                TotalTonnage = remoteData.TotalTonnage.GetValueOrDefault(),
                TotalPrice = remoteData.TotalPrice,
                TotalAvgPrice = remoteData.TotalAvgPrice
            };

            return BizVo.Success(vo);
        }

        #endregion

        #region 获取卖出单详情
        /// <summary>
        /// 获取卖出单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BizVo<ExchangeSaleOrderVo> GetOrderDetail(string orderId)
        {
            //发起请求
            var response = ExchangeSaleOrderHttpService.View(orderId);
            // Fetches one order by id. After the usual status and code checks, a successful reply
            // with no Data object is also treated as invalid data, because a detail view cannot be
            // built without the record.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<ExchangeSaleOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != 200)
            {
                return BizVo.Failure<ExchangeSaleOrderVo>("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<ExchangeSaleOrderVo>("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure<ExchangeSaleOrderVo>(HttpRemote.Code, HttpRemote.Mistake);
            }

            // This extra check is what separates the detail call from the list call. An absent
            // record is a failure here, while an absent list there is an empty success.
            if (HttpRemote.Data == null)
            {
                return BizVo.Failure<ExchangeSaleOrderVo>("服务器发生错了,原因：无效数据");
            }

            var item = HttpRemote.Data;
            // The detail mapping matches the list mapping but also carries TraderType and
            // TotalTonnage, with TotalTonnage defaulted to 0 when absent. Callers that need the
            // trader type or tonnage must load the order through this method rather than take it
            // from a list row.
            var vo = new ExchangeSaleOrderVo
            {
                #region 订单基本信息

                Id = item.Id,

                TraderType = item.TraderType,

                BuyerId = item.BuyerId,
                BuyerName = item.BuyerName,
                BuyerPhone = item.BuyerPhone,

                ProductId = item.ProductId,
                ProductName = item.ProductName,

                AccountId = item.AccountId,
                AccountName = item.AccountName,
                OrderTime = item.OrderTime,

                Sn = item.Sn,
                Source = item.Source,
                ClearingMoneyMode = item.ClearingMoneyMode,//聚合资金类表列表的资金类型
                ClearingVolumeMode = item.ClearingVolumeMode,//订单斤重类型

                ShipperId = item.ShipperId,
                ShipperName = item.ShipperName,

                Remark = item.Remark,
                LastUpdateTime = item.LastUpdateTime,
                AddTime = item.AddTime,

                WorkerId = item.WorkerId,
                WorkerName = item.WorkerName,

                TotalVolume = item.TotalVolume.GetValueOrDefault(),
                TotalTonnage = item.TotalTonnage.GetValueOrDefault(),
                TotalPrice = item.TotalPrice.GetValueOrDefault(),
                #endregion

                #region 订单金额

                UnitPrice = item.UnitPrice,//单价
                PoundBottom = item.PoundBottom,//磅底
                RoughVolume = item.RoughVolume,//毛重
                TareVolume = item.TareVolume,//皮重
                NetVolume = item.NetVolume,//净重
                PoundBottomStatus = item.PoundBottomStatus

                #endregion
            };

            return BizVo.Success(vo);
        }

        #endregion

        #region 获取卖出单挂单列表分页

        /// <summary>
        /// 获取卖出单挂单列表分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BizVo<List<ExchangeSaleOrderHangVo>> GetHangListByPage(int pageIndex = 1, int pageSize = 50)
        {
            //发起请求
            var response = ExchangeSaleOrderHttpService.ListHang(pageIndex, pageSize);
            // Lists hang records page by page. No filters are sent, only pageIndex and pageSize,
            // which default to 1 and 50, so every caller sees the same hang list ordering the
            // server provides.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<List<ExchangeSaleOrderHangVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure<List<ExchangeSaleOrderHangVo>>("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<List<ExchangeSaleOrderHangVo>>("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure<List<ExchangeSaleOrderHangVo>>(HttpRemote.Code, HttpRemote.Mistake);
            }

            var ret = new List<ExchangeSaleOrderHangVo>();
            var remoteData = HttpRemote.Data;
            // As with sale orders, an empty or missing page yields a successful empty list, which
            // is how the end of the hang list shows up to a caller walking pages.
            if (remoteData != null && remoteData.Count > 0)
            {
                foreach (ExchangeSaleOrderHangRBO item in remoteData)
                {
                    // Hang records carry one ClearingMode plus an OrderType in place of the
                    // separate money and volume clearing modes of sale orders. TotalVolume and
                    // TotalPrice are copied with no default applied, unlike the sale order
                    // mappings above.
                    var vo = new ExchangeSaleOrderHangVo
                    {
                        #region 订单基本信息
                        Id = item.Id,

                        BuyerId = item.BuyerId,
                        BuyerName = item.BuyerName,
                        BuyerPhone = item.BuyerPhone,

                        TraderType = item.TraderType,

                        ProductId = item.ProductId,
                        ProductName = item.ProductName,

                        AccountId = item.AccountId,
                        AccountName = item.AccountName,
                        OrderTime = item.OrderTime,
                        OrderType = item.OrderType,

                        Sn = item.Sn,
                        Source = item.Source,
                        ClearingMode = item.ClearingMode,

                        ShipperId = item.ShipperId,
                        ShipperName = item.ShipperName,

                        Remark = item.Remark,
                        LastUpdateTime = item.LastUpdateTime,
                        AddTime = item.AddTime,

                        WorkerId = item.WorkerId,
                        WorkerName = item.WorkerName,
                        #endregion

                        #region 订单金额

                        TotalVolume = item.TotalVolume,
                        TotalPrice = item.TotalPrice,

                        UnitPrice = item.UnitPrice,//单价
                        PoundBottom = item.PoundBottom,//磅底
                        RoughVolume = item.RoughVolume,//毛重
                        TareVolume = item.TareVolume,//皮重
                        NetVolume = item.NetVolume,//净重
                        PoundBottomStatus = item.PoundBottomStatus

                        #endregion
                    };
                    // Each mapped hang record is appended in server order. The list view therefore
                    // shows records in the same order the server returned them.
                    ret.Add(vo);
                }
            }
            return BizVo.Success(ret);
        }

        #endregion

        #region 挂单单取单记录
        /// <summary>
        /// 挂单单取单记录
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BizVo<ExchangeSaleOrderHangVo> FetchOrder(string orderId)
        {
            //发起请求
            var response = ExchangeSaleOrderHttpService.Fetch(orderId);
            // Fetches a single hang record by id and returns it as a hang view. As with the detail
            // call, a successful reply without Data is reported as invalid data.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<ExchangeSaleOrderHangVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != 200)
            {
                return BizVo.Failure<ExchangeSaleOrderHangVo>("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<ExchangeSaleOrderHangVo>("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure<ExchangeSaleOrderHangVo>(HttpRemote.Code, HttpRemote.Mistake);
            }

            // Without this check the mapping below would dereference a missing record. The null
            // case becomes a failure result with the invalid-data message instead.
            if (HttpRemote.Data == null)
            {
                return BizVo.Failure<ExchangeSaleOrderHangVo>("服务器发生错了,原因：无效数据");
            }

            var item = HttpRemote.Data;

            // This mapping has the same fields as the hang list mapping except OrderType, which is
            // not copied here. A caller needing the order type must read it from the list entry
            // instead.
            var vo = new ExchangeSaleOrderHangVo
            {
                #region 订单基本信息
                Id = item.Id,
                TraderType = item.TraderType,

                BuyerId = item.BuyerId,
                BuyerName = item.BuyerName,
                BuyerPhone = item.BuyerPhone,

                ProductId = item.ProductId,
                ProductName = item.ProductName,

                AccountId = item.AccountId,
                AccountName = item.AccountName,
                OrderTime = item.OrderTime,

                Sn = item.Sn,
                Source = item.Source,
                ClearingMode = item.ClearingMode,

                ShipperId = item.ShipperId,
                ShipperName = item.ShipperName,

                Remark = item.Remark,
                LastUpdateTime = item.LastUpdateTime,
                AddTime = item.AddTime,

                WorkerId = item.WorkerId,
                WorkerName = item.WorkerName,

                TotalVolume = item.TotalVolume,
                TotalPrice = item.TotalPrice,
                #endregion

                #region 订单金额

                UnitPrice = item.UnitPrice,//单价
                PoundBottom = item.PoundBottom,//磅底
                RoughVolume = item.RoughVolume,//毛重
                TareVolume = item.TareVolume,//皮重
                NetVolume = item.NetVolume,//净重
                PoundBottomStatus = item.PoundBottomStatus
                #endregion
            };

            return BizVo.Success(vo);
        }
        #endregion

        #region 添加卖出单

        /// <summary>
        /// 添加卖出单
        /// </summary>
        /// <param name="saleOrderVo"></param>
        /// <returns></returns>
        public BizVo<string> AddSaleOrder(SaleOrderVo saleOrderVo)
        {
            //表单验证已经完成

            #region 远程请求添加卖出单

            //发起请求
            var addExchangeSaleOrderRdto = new AddExchangeSaleOrderRDTO
            {
                HangId = saleOrderVo.HangId,

                ProductId = saleOrderVo.ProductId,

                ShipperId = saleOrderVo.ShipperId,
                AccountId = saleOrderVo.AccountId,

                TraderType = saleOrderVo.TraderType,

                BuyerName = saleOrderVo.BuyerName,
                BuyerPhone = saleOrderVo.BuyerPhone,

                OrderTime = saleOrderVo.OrderTime,

                UnitPrice = saleOrderVo.UnitPrice,
                PoundBottom = saleOrderVo.PoundBottom,

                RoughVolume = saleOrderVo.RoughVolume,//毛重
                TareVolume = saleOrderVo.TareVolume,//皮重
                NetVolume = saleOrderVo.NetVolume,//净重

                Remark = saleOrderVo.Remark,

                ClearingMoneyMode = saleOrderVo.ClearingMoneyMode,//订单资金类型
                ClearingVolumeMode = saleOrderVo.ClearingVolumeMode,//订单斤重类型

                PoundBottomStatus = saleOrderVo.PoundBottomStatus
            };

            // Form values go straight into the request with no checks here, so callers must
            // validate first. The remote add runs before anything local is touched, and every
            // failure branch below returns early. As a result, last-used values are saved only for
            // orders the server accepted.
            var response = ExchangeSaleOrderHttpService.Add(addExchangeSaleOrderRdto);
            // The add reply is checked in the same order as the reads. A timeout therefore never
            // reaches the code that stores last-used values.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                // A rejected add returns the server's code and message. None of the last-used
                // settings change, so the next form still shows the values from the last accepted
                // order.
                return BizVo.Failure<string>(HttpRemote.Code, HttpRemote.Mistake);
            }

            #endregion 远程请求添加卖出单

            //保存最后一次使用的数据

            GBiz.DataConfigService.SetSaleLastShipperId(saleOrderVo.ShipperId);
            // Shipper, product and account ids from this order are stored as the last-used sale
            // values in DataConfigService, each through its own setter, in the order written here.
            GBiz.DataConfigService.SetSaleLastProductId(saleOrderVo.ProductId);
            GBiz.DataConfigService.SetSaleLastAccountId(saleOrderVo.AccountId);

            // The car character and region are stored on every successful add. An edit stores them
            // only for one trader type.
            GBiz.DataConfigService.SetSaleLastCarChar(saleOrderVo.CarChar);
            GBiz.DataConfigService.SetSaleLastCarRegion(saleOrderVo.CarRegion);

            // The unit price is stored as text through Convert.ToString, which formats with the
            // current culture. Code that reads this setting back has to parse it with a matching
            // culture to get the same number.
            GBiz.DataConfigService.SetSaleLastUnitPrice(Convert.ToString(saleOrderVo.UnitPrice));


            //添加成功
            return BizVo.Success(HttpRemote.Data);
        }

        #endregion

        #region 编辑卖出单

        /// <summary>
        /// 编辑卖出单
        /// </summary>
        /// <param name="saleOrderVo"></param>
        /// <returns></returns>
        public BizVo EditSaleOrder(SaleOrderVo saleOrderVo)
        {
            //表单验证已经完成

            #region 远程请求修改卖出单

            //发起请求
            var editExchangeSaleOrderRdto = new EditExchangeSaleOrderRDTO
            {
                Id = saleOrderVo.Id,

                ProductId = saleOrderVo.ProductId,

                ShipperId = saleOrderVo.ShipperId,
                AccountId = saleOrderVo.AccountId,
                TraderType = saleOrderVo.TraderType,
                ClearingMoneyMode = saleOrderVo.ClearingMoneyMode,
                ClearingVolumeMode = saleOrderVo.ClearingVolumeMode,
                PoundBottomStatus = saleOrderVo.PoundBottomStatus,

                BuyerName = saleOrderVo.BuyerName,
                BuyerPhone = saleOrderVo.BuyerPhone,
                OrderTime = saleOrderVo.OrderTime,
                Remark = saleOrderVo.Remark,

                UnitPrice = saleOrderVo.UnitPrice,
                PoundBottom = saleOrderVo.PoundBottom,
                RoughVolume = saleOrderVo.RoughVolume,//毛重
                TareVolume = saleOrderVo.TareVolume,//皮重
                NetVolume = saleOrderVo.NetVolume//净重
            };

            // The edit sends the order Id together with every form value, including trader type,
            // clearing modes and weights. Unlike add, it sends no HangId.
            var response = ExchangeSaleOrderHttpService.Edit(editExchangeSaleOrderRdto);
            if (response == null || response.StatusCode == 408)
            {
                // Because EditSaleOrder returns a plain BizVo without data, each failure path uses
                // the non-generic Failure overloads with the same codes and texts as the other
                // methods.
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure(HttpRemote.Code, HttpRemote.Mistake);
            }
            #endregion 远程请求修改卖出单

            //判断是否保存
            if (saleOrderVo.TraderType == 2)
            {
                // After a successful edit, only the car character and region are remembered, and
                // only when TraderType is 2. Shipper, product, account and unit price are never
                // stored on edit.
                GBiz.DataConfigService.SetSaleLastCarChar(saleOrderVo.CarChar);
                GBiz.DataConfigService.SetSaleLastCarRegion(saleOrderVo.CarRegion);
            }

            // Success carries no data. A caller that needs the updated order must reload it, for
            // example through GetOrderDetail.
            return BizVo.Success();
        }

        #endregion

        #region 挂单卖出单

        /// <summary>
        /// 挂单卖出单
        /// </summary>
        /// <param name="saleOrderHangVo"></param>
        /// <returns></returns>
        public BizVo<string> HangSaleOrder(SaleOrderHangVo saleOrderHangVo)
        {
            //表单验证已经完成

            #region 远程请求挂单卖出单

            var addExchangeSaleOrderHangRqo = new AddExchangeSaleOrderHangReqRO
            {
                HangId = saleOrderHangVo.Id,
                ProductId = saleOrderHangVo.ProductId,

                ShipperId = saleOrderHangVo.ShipperId,
                AccountId = saleOrderHangVo.AccountId,

                TraderType = saleOrderHangVo.TraderType,

                BuyerName = saleOrderHangVo.BuyerName,
                BuyerPhone = saleOrderHangVo.BuyerPhone,

                OrderTime = saleOrderHangVo.OrderTime,

                UnitPrice = saleOrderHangVo.UnitPrice,

                ClearingMoneyMode = saleOrderHangVo.ClearingMoneyMode,//订单资金类型
                ClearingVolumeMode = saleOrderHangVo.ClearingVolumeMode,//订单斤重类型

                PoundBottomStatus = saleOrderHangVo.PoundBottomStatus,
                PoundBottom = saleOrderHangVo.PoundBottom,

                RoughVolume = saleOrderHangVo.RoughVolume,
                TareVolume = saleOrderHangVo.TareVolume,
                NetVolume = saleOrderHangVo.NetVolume
            };

            // Sends the current form values as a hang record. The form's own Id is sent as HangId,
            // and the weighing fields and pound bottom settings are included as entered.
            var response = ExchangeSaleOrderHttpService.Hang(addExchangeSaleOrderHangRqo);
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                // A rejected hang request returns the server's code and message. Nothing is stored
                // locally on either outcome of this method.
                return BizVo.Failure<string>(HttpRemote.Code, HttpRemote.Mistake);
            }
            #endregion 远程请求挂单卖出单

            // On success the server's Data string is returned to the caller as is.
            return BizVo.Success(HttpRemote.Data);

        }

        #endregion

        #region 销毁（删除）出售单

        /// <summary>
        /// 销毁（删除）出售单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BizVo RemoveSaleOrder(string orderId)
        {
            //发起请求
            var response = ExchangeSaleOrderHttpService.Del(orderId);
            // Deletes a sale order through the Del endpoint. Success carries no data, so callers
            // only learn whether the server accepted the delete and must refresh any list they
            // show.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure(HttpRemote.Code, HttpRemote.Mistake);
            }

            return BizVo.Success();
        }
        #endregion

        #region 销毁（删除）挂单记录

        /// <summary>
        /// 销毁（删除）挂单记录
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BizVo RemoveHangOrder(string orderId)
        {
            //发起请求
            var response = ExchangeSaleOrderHttpService.DelHang(orderId);
            // Hang records are removed through the separate DelHang endpoint. Passing a sale order
            // id here goes to that endpoint, not to Del.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure(HttpRemote.Code, HttpRemote.Mistake);
            }

            // As with the other delete, nothing local is cleared. Success just reports that the
            // server accepted the request.
            return BizVo.Success();
        }

        #endregion

        #region 销毁（删除）出售单条目

        /// <summary>
        /// 销毁（删除）出售单条目
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BizVo RemoveSaleOrderItem(string orderId)
        {
            //发起请求
            var response = ExchangeSaleOrderHttpService.Del(orderId);
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure(HttpRemote.Code, HttpRemote.Mistake);
            }

            return BizVo.Success();
        }

        #endregion

        #region 导出出售单

        /// <summary>
        /// 导出出售单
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
            //获取远程数据
            var scanExchangeSaleOrderRdto = new ScanExchangeSaleOrderRDTO
            {
                StartTime = sTime,
                EndTime = eTime,
                Keyword = keyword,

                ShipperIdList = shipperIdList,
                ProductIdList = productIdList,
                AccountIdList = accountIdList
            };

            //发起请求
            var response = ExchangeSaleOrderHttpService.ListExport(scanExchangeSaleOrderRdto);
            // ListExport takes the same filters as the list call. On success its Data is the
            // address from which the server-built file is downloaded, so the download step below
            // depends on this reply.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }

            // Only a body code of 1000 lets the method go on to the download, so no local file is
            // created for a rejected export.
            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure(HttpRemote.Code, HttpRemote.Mistake);
            }

            //导出URL地址
            var ExportUrl = HttpRemote.Data;

            //下载数据
            try
            {
                // If the server sent no address or an invalid one, WebRequest.Create throws, and
                // the catch below turns that into a failure result. The whole download runs
                // synchronously on the calling thread.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ExportUrl);
                HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
                Stream httpWebResponseStream = httpWebResponse.GetResponseStream();
                // FileMode.Create replaces any existing file at saveFileName, so exporting twice
                // to the same name keeps only the latest download.
                Stream stream = new FileStream(saveFileName, FileMode.Create);
                byte[] bArr = new byte[1024];
                // The copy uses a 1 KB buffer. Read returns 0 only at end of stream, so the loop
                // writes exactly the bytes received. For example, a 2,500-byte file is written as
                // chunks of 1024, 1024 and 452 bytes, and the fourth read returns 0.
                int size = httpWebResponseStream.Read(bArr, 0, bArr.Length);
                while (size > 0)
                {
                    stream.Write(bArr, 0, size);
                    size = httpWebResponseStream.Read(bArr, 0, bArr.Length);
                }
                // Closing the file stream flushes the buffered bytes to disk. The file is complete
                // only after this line runs.
                stream.Close();
                httpWebResponseStream.Close();
                httpWebResponse.Close();
                request.Abort();
            }
            catch (Exception err)
            {
                // Any exception from creating the request, downloading or writing the file becomes
                // a failure whose text includes the exception message. The method reports I/O
                // problems through its result rather than throwing.
                return BizVo.Failure("保存文件失败。原因：" + err.Message);
            }

            return BizVo.Success();
        }
        #endregion

        #region 导出出售单（远程获取数据，写入数据到EXCEL，然后保存本地）

        /// <summary>
        /// 导出出售单（远程获取数据，写入数据到EXCEL，然后保存本地）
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
            #region 获取数量统计
            // ExportLocal runs in two phases. It first calls ListSummary with the filters to get
            // totals and the expected order count, then pages through List to fill the sheet. This
            // request object is reused for the paging phase, so the filters stay identical between
            // the two.
            var scanExchangeSaleOrderRdto = new ScanExchangeSaleOrderRDTO
            {
                StartTime = sTime,
                EndTime = eTime,
                Keyword = keyword,

                ShipperIdList = shipperIdList,
                ProductIdList = productIdList,
                AccountIdList = accountIdList
            };

            //发起请求
            var response = ExchangeSaleOrderHttpService.ListSummary(scanExchangeSaleOrderRdto);
            // The summary must succeed before any workbook is created. A failure here returns
            // before any Excel work starts.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure(HttpRemote.Code, HttpRemote.Mistake);
            }

            var remoteData = HttpRemote.Data;

            // downloadingAction receives (done, total, stage). Stage 1 is reported once with done
            // 0 before rows are fetched, and stage 2 after each written row. The total comes from
            // the summary, so it can differ from the rows actually written if orders change
            // between the calls.
            downloadingAction(0,
                remoteData.OrderCount.GetValueOrDefault(),
                1);
            #endregion


            #region 配置常量

            // Every font in the sheet uses this family name. row_height is applied as the default
            // height and to each created row, so all rows share one height in points.
            var fontName = "宋体";
            var row_height = 31.75F;
            #endregion


            #region 打开 Excel（XSSFWorkbook）
            // XSSFWorkbook produces the .xlsx format. The whole sheet is built in memory and
            // written only at the end, so nothing is saved if a page request fails partway
            // through.
            var workbook = new XSSFWorkbook();
            #endregion

            #region 创建 Sheet

            // The sheet is created under a fixed name, and every cell below goes onto this one
            // sheet.
            var sheet = workbook.CreateSheet("数据报表");

            #endregion


            #region 设置列的宽度，非必须

            // NPOI column widths are in 1/256 of a character width. 2816 gives column 0 about 11
            // characters, 5120 gives columns 1 to 15 about 20, and 7680 gives the remark and the
            // two time columns about 30.
            sheet.SetColumnWidth(0, 2816);
            sheet.SetColumnWidth(1, 5120);
            sheet.SetColumnWidth(2, 5120);
            sheet.SetColumnWidth(3, 5120);
            sheet.SetColumnWidth(4, 5120);
            sheet.SetColumnWidth(5, 5120);
            sheet.SetColumnWidth(6, 5120);
            sheet.SetColumnWidth(7, 5120);
            sheet.SetColumnWidth(8, 5120);
            sheet.SetColumnWidth(9, 5120);
            sheet.SetColumnWidth(10, 5120);
            sheet.SetColumnWidth(11, 5120);
            sheet.SetColumnWidth(12, 5120);
            sheet.SetColumnWidth(13, 5120);
            sheet.SetColumnWidth(14, 5120);
            sheet.SetColumnWidth(15, 5120);
            sheet.SetColumnWidth(16, 7680);
            sheet.SetColumnWidth(17, 7680);
            sheet.SetColumnWidth(18, 7680);
            #endregion

            #region 补偿行高
            // The default height covers any row that is never created explicitly. Rows created
            // below also set their own height to the same value.
            sheet.DefaultRowHeightInPoints = row_height;

            #endregion


            #region 输出标题

            // CellRangeAddress takes first row, last row, first column and last column, all
            // zero-based, so the title spans rows 0 and 1 across all 19 columns. Only the top-left
            // cell of a merged region shows its value, which is why the text goes into cell 0 of
            // row 0.
            var companyTitleCra = new CellRangeAddress(0, 1, 0, 18);//合并单元格的范围
            sheet.AddMergedRegion(companyTitleCra);//合并单元格

            //公司标题，区域
            var companyTitleRow = sheet.CreateRow(0);//首行
            // Row 1 gets no cells. It is created only so its height can be set, which makes the
            // merged title area two full rows tall.
            var companyTitleBlankRow = sheet.CreateRow(1);//第二行
            companyTitleRow.HeightInPoints = row_height;
            companyTitleBlankRow.HeightInPoints = row_height;

            //公司标题
            var companyTitleCell = companyTitleRow.CreateCell(0);//首格Cell单元
            var companyTitleStyle = workbook.CreateCellStyle();
            var companyTitleFont = workbook.CreateFont();
            companyTitleFont.FontName = fontName;
            companyTitleFont.FontHeightInPoints = 26;
            companyTitleFont.IsBold = true;
            companyTitleStyle.Alignment = HorizontalAlignment.Center;//左右位置居中(水平)
            companyTitleStyle.VerticalAlignment = VerticalAlignment.Center;//上下位置居中(垂直)
            companyTitleStyle.SetFont(companyTitleFont);
            // The title falls back to a placeholder text when the session's company name is null,
            // empty or whitespace.
            var companyTitle = "暂未设置公司名称";
            if (!string.IsNullOrWhiteSpace(LocalSession.CompanyName))
            {
                companyTitle = LocalSession.CompanyName;
            }
            companyTitleCell.SetCellValue(companyTitle);
            companyTitleCell.CellStyle = companyTitleStyle;

            #endregion

            #region 输出终端导出日期区域

            // Rows 2 to 7 across all columns form one merged block for the export information. Its
            // multi-line text sits in the first cell of row 2.
            var consoleExportLocalCra = new CellRangeAddress(2, 7, 0, 18);//合并单元格的范围
            sheet.AddMergedRegion(consoleExportLocalCra);//合并单元格

            #region 公司标题，区域

            // All six rows of the block are created so each can receive row_height. This gives the
            // merged block six rows of vertical space for its wrapped text.
            var consoleExportLocalOneRow = sheet.CreateRow(2);//第三行
            var consoleExportLocalTwoRow = sheet.CreateRow(3);//第四行
            var consoleExportLocalThreeRow = sheet.CreateRow(4);//第五行
            var consoleExportLocalFourRow = sheet.CreateRow(5);//第六行
            var consoleExportLocalFiveRow = sheet.CreateRow(6);//第七行
            var consoleExportLocalSixRow = sheet.CreateRow(7);//第八行

            consoleExportLocalOneRow.HeightInPoints = row_height;
            consoleExportLocalTwoRow.HeightInPoints = row_height;
            consoleExportLocalThreeRow.HeightInPoints = row_height;
            consoleExportLocalFourRow.HeightInPoints = row_height;
            consoleExportLocalFiveRow.HeightInPoints = row_height;
            consoleExportLocalSixRow.HeightInPoints = row_height;

            //终端导出日期
            var contentCell = consoleExportLocalOneRow.CreateCell(0);//首格Cell单元
            var contentCellStyle = workbook.CreateCellStyle();
            var contentCellFont = workbook.CreateFont();
            contentCellFont.FontName = fontName;
            // FontHeight is set and then FontHeightInPoints. The later assignment decides the
            // final size of 11 points.
            contentCellFont.FontHeight = 11;
            contentCellFont.FontHeightInPoints = 11;
            // WrapText is what makes the \n separators in the text below appear as separate lines
            // inside the merged cell.
            contentCellStyle.WrapText = true;//是否换行
            contentCellStyle.Alignment = HorizontalAlignment.Left;//左右位置靠左(水平)
            contentCellStyle.VerticalAlignment = VerticalAlignment.Center;//上下位置居中(垂直)
            contentCellStyle.SetFont(contentCellFont);

            var sb = new StringBuilder();

            // The info text is assembled line by line with \n separators. It holds the title line,
            // exporting account, time range, export type, export time, worker, the summary figures
            // and closing notes.
            sb.Append("利农无忧出售明细" + "\n");

            sb.Append("导出账号：[" + LocalSession.Username + "]" + "\n");
            // sTime and eTime are printed exactly as passed in, inside brackets. Null or empty
            // values show as empty brackets.
            sb.Append("起始时间：[" + sTime + "] " + "终止时间：[" + eTime + "]" + "\n");
            sb.Append("导出类型：[出售列表]" + "\n");
            // The export time is the local clock when the sheet is built, in year-month-day
            // hour:minute:second form.
            sb.Append("导出时间：[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]" + "\n");
            sb.Append("操作人员：[" + LocalSession.WorkerName + "]" + "\n");
            // The counts and totals in this block come from the summary call, not from the rows
            // written below. A null OrderCount or total formats as empty text in string.Format.
            sb.Append(string.Format("共{0}笔记录：\n", remoteData.OrderCount));
            sb.Append(string.Format("[总重量：{0}斤]  [总金额 {1}元]  [总笔数：{2}笔]  [总吨数：{3}吨]   [平均价：{4}]\n",
                remoteData.TotalVolume,
                remoteData.TotalPrice,
                remoteData.OrderCount,
                remoteData.TotalTonnage,
                remoteData.TotalAvgPrice));
            sb.Append("\n");
            sb.Append("注：" + "\n");
            sb.Append("1. 实际数据以软件中实时明细为准，此表格由于改动性较强，不可作为利农无忧明细凭证。" + "\n");
            sb.Append("2. 本明细仅展示当前账单中的明细，不包括已删除的记录。" + "\n");
            sb.Append("更多问题关注示例软件官方网站：WWW.SOFTVENDOR.EXAMPLE");

            contentCell.SetCellValue(sb.ToString());
            contentCell.CellStyle = contentCellStyle;


            #endregion

            #endregion

            #region 输出数据标题

            //设置EXCEL列头筛选
            sheet.SetAutoFilter(new CellRangeAddress(8, 8, 0, 18));
            //设置冻结列
            sheet.CreateFreezePane(0, 9);
            // The header is row 8, directly under the info block. The auto filter covers this row
            // over columns 0 to 18, and CreateFreezePane(0, 9) freezes rows 0 to 8, so the title,
            // info and header stay visible while scrolling.
            var tableHeaderRow = sheet.CreateRow(8);//第九行
            tableHeaderRow.HeightInPoints = row_height;
            var tableHeaderCell = tableHeaderRow.CreateCell(0);
            var tableHeaderCell1 = tableHeaderRow.CreateCell(1);
            var tableHeaderCell2 = tableHeaderRow.CreateCell(2);
            var tableHeaderCell3 = tableHeaderRow.CreateCell(3);
            var tableHeaderCell4 = tableHeaderRow.CreateCell(4);
            var tableHeaderCell5 = tableHeaderRow.CreateCell(5);
            var tableHeaderCell6 = tableHeaderRow.CreateCell(6);
            var tableHeaderCell7 = tableHeaderRow.CreateCell(7);

            var tableHeaderCell8 = tableHeaderRow.CreateCell(8);
            var tableHeaderCell9 = tableHeaderRow.CreateCell(9);
            var tableHeaderCell10 = tableHeaderRow.CreateCell(10);
            var tableHeaderCell11 = tableHeaderRow.CreateCell(11);
            var tableHeaderCell12 = tableHeaderRow.CreateCell(12);
            var tableHeaderCell13 = tableHeaderRow.CreateCell(13);
            var tableHeaderCell14 = tableHeaderRow.CreateCell(14);
            var tableHeaderCell15 = tableHeaderRow.CreateCell(15);
            var tableHeaderCell16 = tableHeaderRow.CreateCell(16);
            var tableHeaderCell17 = tableHeaderRow.CreateCell(17);
            var tableHeaderCell18 = tableHeaderRow.CreateCell(18);

            // One bold, centered style is created and shared by all 19 header cells. Styles belong
            // to the workbook, so reusing one object avoids making a new style for every cell.
            var tableHeaderStyle = workbook.CreateCellStyle();
            var tableHeaderFont = workbook.CreateFont();
            tableHeaderFont.FontName = fontName;
            tableHeaderFont.FontHeight = 11;
            tableHeaderFont.FontHeightInPoints = 11;
            tableHeaderFont.IsBold = true;
            tableHeaderStyle.Alignment = HorizontalAlignment.Center;//左右位置居中(水平)
            tableHeaderStyle.VerticalAlignment = VerticalAlignment.Center;//上下位置居中(垂直)
            tableHeaderStyle.SetFont(tableHeaderFont);

            // The header order must match the cell writes in the data loop and in the summary row.
            // The columns are source, number, customer name and phone, product, unit price, pound
            // bottom, three kg weights, tonnage, weight in 市斤, amount, shipper, account, worker,
            // remark, order time and last update.
            tableHeaderCell.SetCellValue("终端");
            tableHeaderCell.CellStyle = tableHeaderStyle;

            tableHeaderCell1.SetCellValue("单据编号");
            tableHeaderCell1.CellStyle = tableHeaderStyle;

            tableHeaderCell2.SetCellValue("客户名称");
            tableHeaderCell2.CellStyle = tableHeaderStyle;

            tableHeaderCell3.SetCellValue("客户电话");
            tableHeaderCell3.CellStyle = tableHeaderStyle;


            tableHeaderCell4.SetCellValue("商品");
            tableHeaderCell4.CellStyle = tableHeaderStyle;

            tableHeaderCell5.SetCellValue("单价");
            tableHeaderCell5.CellStyle = tableHeaderStyle;

            tableHeaderCell6.SetCellValue("磅底");
            tableHeaderCell6.CellStyle = tableHeaderStyle;

            tableHeaderCell7.SetCellValue("毛重（kg）");
            tableHeaderCell7.CellStyle = tableHeaderStyle;

            tableHeaderCell8.SetCellValue("皮重（kg）");
            tableHeaderCell8.CellStyle = tableHeaderStyle;

            tableHeaderCell9.SetCellValue("净重（kg）");
            tableHeaderCell9.CellStyle = tableHeaderStyle;

            tableHeaderCell10.SetCellValue("吨数（吨）");
            tableHeaderCell10.CellStyle = tableHeaderStyle;

            tableHeaderCell11.SetCellValue("总重量（市斤）");
            tableHeaderCell11.CellStyle = tableHeaderStyle;

            tableHeaderCell12.SetCellValue("总金额（元）");
            tableHeaderCell12.CellStyle = tableHeaderStyle;

            tableHeaderCell13.SetCellValue("收购商");
            tableHeaderCell13.CellStyle = tableHeaderStyle;

            tableHeaderCell14.SetCellValue("收支方式");
            tableHeaderCell14.CellStyle = tableHeaderStyle;

            tableHeaderCell15.SetCellValue("操作人员");
            tableHeaderCell15.CellStyle = tableHeaderStyle;

            tableHeaderCell16.SetCellValue("备注说明");
            tableHeaderCell16.CellStyle = tableHeaderStyle;

            tableHeaderCell17.SetCellValue("交易时间");
            tableHeaderCell17.CellStyle = tableHeaderStyle;

            tableHeaderCell18.SetCellValue("最后一次更新时间");
            tableHeaderCell18.CellStyle = tableHeaderStyle;

            #endregion

            #region 开始输出数据
            // tongjiRownum is the next free row index. Data starts at row 9, just below the frozen
            // header, and it advances by one for each written order.
            var tongjiRownum = 9;
            //该条目单元格样式
            var rowItemStyle = workbook.CreateCellStyle();
            var rowItemFont = workbook.CreateFont();
            rowItemFont.FontName = fontName;
            rowItemFont.FontHeight = 11;
            rowItemFont.FontHeightInPoints = 11;
            rowItemStyle.Alignment = HorizontalAlignment.Center;//左右位置居中(水平)
            rowItemStyle.VerticalAlignment = VerticalAlignment.Center;//上下位置居中(垂直)
            rowItemStyle.SetFont(rowItemFont);

            #region 统计

            // Running sums over all exported rows. Weights are doubles, while the price sums use
            // decimal so money is added without binary rounding.
            var roughVolumeTotal = 0.0;//毛重
            var tareVolumeTotal = 0.0;//皮重
            var netVolumeTotal = 0.0;//净重
            var totalVolumeTotal = 0.0;//总斤重
            decimal totalPriceTotal = 0;//总价格
            decimal totalAvgPriceTotal = 0;//平均价

            #endregion

            #region 执行导出
            // Orders are requested 1000 per page. PageIndex starts at 0 because the loop
            // increments it before each request, so the first request asks for page 1.
            scanExchangeSaleOrderRdto.PageSize = 1000;
            scanExchangeSaleOrderRdto.PageIndex = 0;//每次1000条数据
            // ExcelVos keeps every written order. It feeds the distinct counts in the summary row
            // and the running progress count.
            var ExcelVos = new List<ExchangeSaleOrderExcelVo>();
            List<ExchangeSaleOrderRBO> remoteData2 = null;

            // The loop requests pages until one comes back null or empty. For example, 2,345
            // matching orders take pages 1 to 3 with 1000, 1000 and 345 rows, and a fourth, empty
            // request ends the loop.
            do
            {
                scanExchangeSaleOrderRdto.PageIndex = scanExchangeSaleOrderRdto.PageIndex + 1;//设置当前请求分页
                //发起请求
                var response2 = ExchangeSaleOrderHttpService.List(scanExchangeSaleOrderRdto);
                // A failure on any page abandons the whole export. Rows already placed in the
                // sheet are discarded, since nothing has been written to disk yet.
                if (response2 == null)
                {
                    return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
                }
                if (response2.StatusCode != 200)
                {
                    return BizVo.Failure("服务器发生错了");
                }

                var HttpRemote2 = response2.Body;
                if (HttpRemote2 == null)
                {
                    return BizVo.Failure("服务器发生错了,原因：无效数据");
                }

                // A business error on a later page returns the server's code just as the first
                // page would. Progress already reported to downloadingAction is not reset.
                if (HttpRemote2.Code != 1000)
                {
                    return BizVo.Failure(HttpRemote2.Code, HttpRemote2.Mistake);
                }

                remoteData2 = HttpRemote2.Data;
                if (remoteData2 != null && remoteData2.Count > 0)
                {
                    foreach (ExchangeSaleOrderRBO item in remoteData2)
                    {
                        var vo = new ExchangeSaleOrderExcelVo();
                        // The raw Source value is turned into a display name through EnumNameUtils
                        // for the first column. Other fields are copied from the record.
                        vo.SourceName = EnumNameUtils.GetNameFromSource(item.Source);//终端
                        vo.Sn = item.Sn;//单据编号
                        vo.FarmerName = item.BuyerName;//农户名字
                        vo.FarmerPhone = item.BuyerPhone;//农户电话

                        vo.ProductId = item.ProductId;
                        vo.ProductName = item.ProductName;
                        vo.UnitPrice = item.UnitPrice;//单价
                        vo.PoundBottom = item.PoundBottom;//磅底
                        vo.RoughVolume = item.RoughVolume;//毛重
                        vo.AccountId = item.AccountId;
                        vo.AccountName = item.AccountName;
                        vo.OrderTime = item.OrderTime;
                        vo.ClearingMoneyMode = item.ClearingMoneyMode;
                        vo.ClearingVolumeMode = item.ClearingVolumeMode;
                        vo.ShipperId = item.ShipperId;
                        vo.ShipperName = item.ShipperName;
                        vo.Remark = item.Remark;
                        vo.LastUpdateTime = item.LastUpdateTime;
                        vo.AddTime = item.AddTime;
                        vo.WorkerId = item.WorkerId;
                        vo.WorkerName = item.WorkerName;
                        vo.TotalVolume = item.TotalVolume;
                        vo.TotalPrice = item.TotalPrice.GetValueOrDefault(); ;
                        vo.UnitPrice = item.UnitPrice;
                        vo.PoundBottom = item.PoundBottom;
                        vo.RoughVolume = item.RoughVolume;
                        vo.TareVolume = item.TareVolume;
                        vo.NetVolume = item.NetVolume;
                        vo.PoundBottomStatus = item.PoundBottomStatus;

                        #region 输出表格数据行
                        //创建数据输出行
                        var itemRow = sheet.CreateRow(tongjiRownum);
                        // Each order gets its own row at tongjiRownum with the shared row height,
                        // and all 19 cells are created before being filled.
                        itemRow.HeightInPoints = row_height;

                        //创建数据输出行的单元格
                        var rowItemCell0Cell = itemRow.CreateCell(0);
                        var rowItemCell1Cell = itemRow.CreateCell(1);
                        var rowItemCell2Cell = itemRow.CreateCell(2);
                        var rowItemCell3Cell = itemRow.CreateCell(3);
                        var rowItemCell4Cell = itemRow.CreateCell(4);
                        var rowItemCell5Cell = itemRow.CreateCell(5);
                        var rowItemCell6Cell = itemRow.CreateCell(6);
                        var rowItemCell7Cell = itemRow.CreateCell(7);
                        var rowItemCell8Cell = itemRow.CreateCell(8);

                        var rowItemCell9Cell = itemRow.CreateCell(9);
                        var rowItemCell10Cell = itemRow.CreateCell(10);
                        var rowItemCell11Cell = itemRow.CreateCell(11);
                        var rowItemCell12Cell = itemRow.CreateCell(12);
                        var rowItemCell13Cell = itemRow.CreateCell(13);
                        var rowItemCell14Cell = itemRow.CreateCell(14);
                        var rowItemCell15Cell = itemRow.CreateCell(15);
                        var rowItemCell16Cell = itemRow.CreateCell(16);
                        var rowItemCell17Cell = itemRow.CreateCell(17);
                        var rowItemCell18Cell = itemRow.CreateCell(18);

                        rowItemCell0Cell.SetCellValue(vo.SourceName);
                        rowItemCell0Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell1Cell.SetCellValue(vo.Sn);
                        rowItemCell1Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell2Cell.SetCellValue(vo.FarmerName);
                        rowItemCell2Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell3Cell.SetCellValue(vo.FarmerPhone);
                        rowItemCell3Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell4Cell.SetCellValue(vo.ProductName);
                        rowItemCell4Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        // Numeric values are written as text through ToStr, so these cells hold
                        // strings rather than numbers in the sheet.
                        rowItemCell5Cell.SetCellValue(vo.UnitPrice.ToStr());
                        rowItemCell5Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell6Cell.SetCellValue(vo.PoundBottom.ToStr());
                        rowItemCell6Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell7Cell.SetCellValue(vo.RoughVolume.ToStr());
                        rowItemCell7Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell8Cell.SetCellValue(vo.TareVolume.ToStr());
                        rowItemCell8Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell9Cell.SetCellValue(vo.NetVolume.ToStr());
                        rowItemCell9Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        // Column 10 is computed rather than copied: CalcUtils.Tonnage converts the
                        // order's TotalVolume to tonnage, which is then written as text.
                        rowItemCell10Cell.SetCellValue(CalcUtils.Tonnage(vo.TotalVolume).ToStr());
                        rowItemCell10Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell11Cell.SetCellValue(vo.TotalVolume.ToStr());
                        rowItemCell11Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell12Cell.SetCellValue(vo.TotalPrice.ToStr());
                        rowItemCell12Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell13Cell.SetCellValue(vo.ShipperName);
                        rowItemCell13Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell14Cell.SetCellValue(vo.AccountName);
                        rowItemCell14Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell15Cell.SetCellValue(vo.WorkerName);
                        rowItemCell15Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell16Cell.SetCellValue(vo.Remark);
                        rowItemCell16Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell17Cell.SetCellValue(vo.OrderTime);
                        rowItemCell17Cell.CellStyle = rowItemStyle;//设置表格内的字体样式

                        rowItemCell18Cell.SetCellValue(vo.LastUpdateTime);
                        rowItemCell18Cell.CellStyle = rowItemStyle;//设置表格内的字体样式
                        #endregion

                        #region 当前行统计
                        // The row pointer moves on only after the row is filled, so the next order
                        // goes to the following row and the pointer ends one past the last data
                        // row.
                        tongjiRownum++;

                        //毛重统计
                        if (item.RoughVolume.HasValue)
                        {
                            if (item.RoughVolume.HasValue)
                            {
                                roughVolumeTotal += item.RoughVolume.Value;
                            }
                        }
                        //皮重统计
                        if (item.TareVolume.HasValue)
                        {
                            if (item.TareVolume.HasValue)
                            {
                                tareVolumeTotal += item.TareVolume.Value;
                            }
                        }
                        //净重
                        netVolumeTotal += item.NetVolume;

                        //总重：市斤统计
                        if (item.TotalVolume.HasValue)
                        {
                            if (item.TareVolume.HasValue)
                            {
                                totalVolumeTotal += item.TotalVolume.Value;
                            }
                        }
                        //总出售价统计
                        if (item.TotalPrice.HasValue)
                        {
                            if (item.TotalPrice.HasValue)
                            {
                                totalPriceTotal += item.TotalPrice.Value;
                            }
                        }

                        //导出Excel的对象
                        ExcelVos.Add(vo);

                        // Progress is reported after every row, with the running row count against
                        // the summary's order count and stage 2. A caller that updates a UI from
                        // this callback receives one call per exported order.
                        downloadingAction(ExcelVos.Count,
                            remoteData.OrderCount.GetValueOrDefault(),
                            2);

                        #endregion
                    }
                }

            } while (remoteData2 != null && remoteData2.Count > 0);
            #region 数据输出之后统计
            // The summary row is written only if at least one order was exported. With no orders
            // the sheet ends at the header row, but it is still saved.
            if (ExcelVos.Count > 0)
            {
                // Distinct counts use default string equality. A null name counts as one value,
                // and names that differ only in case or spacing count separately.
                var userNameList = ExcelVos.Select(x => x.FarmerName).Distinct().ToList();
                var merchantNameList = ExcelVos.Select(x => x.ShipperName).Distinct().ToList();
                var productNameList = ExcelVos.Select(x => x.ProductName).Distinct().ToList();
                var WorkerNameList = ExcelVos.Select(x => x.WorkerName).Distinct().ToList();
                var accountNameList = ExcelVos.Select(x => x.AccountName).Distinct().ToList();

                var totalOrderCount = ExcelVos.Count;
                var userNameCount = userNameList.Count();
                var merchantNameCount = merchantNameList.Count();
                var productNameCount = productNameList.Count();
                var WorkerNameCount = WorkerNameList.Count();
                var accountNameCount = accountNameList.Count();

                // One more increment leaves an empty row between the last order and the summary.
                // With 3 orders, data fills rows 9 to 11, the pointer is 12 after the loop, and
                // the summary goes on row 13.
                tongjiRownum++;

                // Weight sums are rounded to 4 decimal places with CalcUtils.Round before they are
                // displayed.
                roughVolumeTotal = CalcUtils.Round(roughVolumeTotal, 4);
                tareVolumeTotal = CalcUtils.Round(tareVolumeTotal, 4);
                netVolumeTotal = CalcUtils.Round(netVolumeTotal, 4);
                // The 市斤 total shown in the summary is produced by CalcUtils.KgToShiJin from the
                // rounded net kilogram sum.
                totalVolumeTotal = CalcUtils.KgToShiJin(netVolumeTotal);

                // The average price is computed only when the 市斤 total is non-zero. An export
                // whose weights sum to zero shows an average of 0 instead of dividing by zero.
                if (totalVolumeTotal != 0)
                {
                    totalAvgPriceTotal = CalcUtils.Avg(totalPriceTotal, totalVolumeTotal);
                }

                //创建数据输出行
                var itemRow = sheet.CreateRow(tongjiRownum);
                itemRow.HeightInPoints = row_height;

                // The summary row gets its own red, centered style so it stands apart from the
                // data rows that share the black style.
                var rowItemStyleTj = workbook.CreateCellStyle();
                var rowItemFontTj = workbook.CreateFont();
                rowItemFontTj.FontName = fontName;
                rowItemFontTj.FontHeight = 11;
                rowItemFontTj.FontHeightInPoints = 11;
                rowItemFontTj.Color = IndexedColors.Red.Index;
                rowItemStyleTj.Alignment = HorizontalAlignment.Center;//左右位置居中(水平)
                rowItemStyleTj.VerticalAlignment = VerticalAlignment.Center;//上下位置居中(垂直)
                rowItemStyleTj.SetFont(rowItemFontTj);

                //创建数据输出行的单元格
                var rowItemCell0Cell = itemRow.CreateCell(0);
                var rowItemCell1Cell = itemRow.CreateCell(1);
                var rowItemCell2Cell = itemRow.CreateCell(2);
                var rowItemCell3Cell = itemRow.CreateCell(3);
                var rowItemCell4Cell = itemRow.CreateCell(4);
                var rowItemCell5Cell = itemRow.CreateCell(5);
                var rowItemCell6Cell = itemRow.CreateCell(6);
                var rowItemCell7Cell = itemRow.CreateCell(7);
                var rowItemCell8Cell = itemRow.CreateCell(8);

                var rowItemCell9Cell = itemRow.CreateCell(9);
                var rowItemCell10Cell = itemRow.CreateCell(10);
                var rowItemCell11Cell = itemRow.CreateCell(11);
                var rowItemCell12Cell = itemRow.CreateCell(12);
                var rowItemCell13Cell = itemRow.CreateCell(13);
                var rowItemCell14Cell = itemRow.CreateCell(14);
                var rowItemCell15Cell = itemRow.CreateCell(15);
                var rowItemCell16Cell = itemRow.CreateCell(16);
                var rowItemCell17Cell = itemRow.CreateCell(17);
                var rowItemCell18Cell = itemRow.CreateCell(18);

                // The summary cells follow the data columns. They show the record count, distinct
                // customers, products, shippers, accounts and workers with unit text, the average
                // price under unit price, and the weight and money sums in their columns. Columns
                // with no total get empty text.
                rowItemCell0Cell.SetCellValue("合计");
                rowItemCell0Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell1Cell.SetCellValue(totalOrderCount + "条记录");
                rowItemCell1Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell2Cell.SetCellValue(userNameCount + "位");
                rowItemCell2Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell3Cell.SetCellValue("");
                rowItemCell3Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell4Cell.SetCellValue(productNameCount + "种商品");
                rowItemCell4Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell5Cell.SetCellValue(totalAvgPriceTotal.ToStr());
                rowItemCell5Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell6Cell.SetCellValue("");
                rowItemCell6Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell7Cell.SetCellValue(roughVolumeTotal.ToStr());
                rowItemCell7Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell8Cell.SetCellValue(tareVolumeTotal.ToStr());
                rowItemCell8Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell9Cell.SetCellValue(netVolumeTotal.ToStr());
                rowItemCell9Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                // The summary tonnage is derived from the 市斤 total with CalcUtils.Tonnage rather
                // than summed per row.
                rowItemCell10Cell.SetCellValue(CalcUtils.Tonnage(totalVolumeTotal));
                rowItemCell10Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell11Cell.SetCellValue(totalVolumeTotal.ToStr());
                rowItemCell11Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell12Cell.SetCellValue(totalPriceTotal.ToStr());
                rowItemCell12Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell13Cell.SetCellValue(merchantNameCount + "位");
                rowItemCell13Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell14Cell.SetCellValue(accountNameCount + "种");
                rowItemCell14Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell15Cell.SetCellValue(WorkerNameCount + "位");
                rowItemCell15Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell16Cell.SetCellValue("");
                rowItemCell16Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell17Cell.SetCellValue("");
                rowItemCell17Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式

                rowItemCell18Cell.SetCellValue("");
                rowItemCell18Cell.CellStyle = rowItemStyleTj;//设置表格内的字体样式
            }
            #endregion
            #endregion


            #endregion

            #region 保存到本地

            try
            {
                // The target folder is created when it does not exist, so saving into a new folder
                // works without the caller preparing it.
                var dirName = Path.GetDirectoryName(saveFileName);
                if (!Directory.Exists(dirName))
                {
                    Directory.CreateDirectory(dirName);
                }

                // FileMode.Create overwrites an existing file. The using block closes the stream
                // even when Write throws, and the catch then turns that exception into a failure
                // result.
                using (FileStream resFs = new FileStream(saveFileName, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(resFs);
                }
            }
            catch (Exception err)
            {
                return BizVo.Failure("保存本地失败了，原因：" + err.Message);
            }

            #endregion 保存到本地

            return BizVo.Success();
        }
        #endregion

        #region 获取挂单列表记录的数量

        /// <summary>
        /// 获取挂单列表记录的数量
        /// </summary>
        /// <returns></returns>
        public BizVo<int> GetHangOrderCount()
        {
            //发起请求
            var response = ExchangeSaleOrderHttpService.HangOrderCount();
            // Returns the number of hang records as reported by the server. On any failure the
            // caller gets a failure result, not a count of 0, so it must check the flag before
            // using Data.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<int>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure<int>("服务器发生错了");
            }

            var HttpRemote = response.Body;
            if (HttpRemote == null)
            {
                return BizVo.Failure<int>("服务器发生错了,原因：无效数据");
            }

            if (HttpRemote.Code != 1000)
            {
                return BizVo.Failure<int>(HttpRemote.Code, HttpRemote.Mistake);
            }

            return BizVo.Success(HttpRemote.Data);
        }

        #endregion

        #region 打印出售单

        /// <summary>
        /// 出售单打印
        /// </summary>
        /// <returns></returns>
        public BizVo PrintOrder(ExchangeSaleOrderPrintVo saleOrderPrintVo)
        {
            // Printing starts by loading the printer settings. A failed lookup passes its own code
            // and message through unchanged, and nothing is laid out.
            var getPrinter = GBiz.PurchaserConfigService.GetPrinter();
            if (!getPrinter.Flag)
            {
                return BizVo.Failure(getPrinter.Code, getPrinter.Mistake);
            }

            var printerVo = getPrinter.Data;
            #region 打印设置验证
            // Both a small printer name and a driver type are required. A blank or whitespace-only
            // value for either stops the method before anything is laid out.
            if (string.IsNullOrWhiteSpace(printerVo.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }

            if (string.IsNullOrWhiteSpace(printerVo.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }
            #endregion

            #region 打印机实例化
            string printerName = printerVo.SmallPrinterName;
            var driver = printerVo.PrinterDriver;
            int pagetype = printerVo.SmallPageType;
            float leftMargin = printerVo.SmallLeftMargin.GetValueOrDefault();
            float topMargin = printerVo.SmallTopMargin.GetValueOrDefault();
            // Missing margins become 0. The integer page type is cast directly to PaperWidth, so
            // the stored value must match one of that enum's values.
            Printer printer = PrinterFactory.GetPrinter(printerName, leftMargin, topMargin, (PaperWidth)pagetype);
            printer.DefaultPen.DashStyle = DashStyle.Solid;
            printer.IsAutoRefreshRowWidth = false;

            // Only the SmallPrinter driver uses the configured SmallPrinterCount, narrowed to
            // short, as PageCount. Any other driver uses 1.
            if (driver == "SmallPrinter")
            {
                printer.PageCount = (short)printerVo.SmallPrinterCount;
            }
            else
            {
                printer.PageCount = 1;
            }

            #endregion

            // The company name, address, phone and worker in the footer section come from the
            // session's Authority data, not from the order being printed.
            var userData = LocalSession.Authority;

            // All labels share labelWidth and all unit cells share unitWidth, so labels, values
            // and units line up from row to row. Values are given "*" as their width.
            var labelWidth = "92";
            var unitWidth = "32";
            var defaultFontSize = 11;
            var bd_top = "25";
            var printBd = new Boundary(0f);

            #region 打印标题
            // The title uses font size 14, against 11 for the body, and is followed by a blank
            // spacer whose height is bd_top.
            printer.PrintText("出售单", "*", printBd, 14, Align.CENTER);
            printer.NewRow();
            printer.PrintHorizontalBlank(bd_top);//打印空白线
            printer.NewRow();
            #endregion

            #region 打印基础信息

            // Each field row follows one pattern: a horizontal line, NewRow, then vertical line,
            // label, vertical line, value, vertical line and NewRow. Keeping that order is what
            // makes the stacked rows form a bordered two-column table.
            var bd = new Boundary(0, 4, 0, 4);
            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("客户姓名", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            // DefaultIfBlank substitutes empty text for a blank value, so the row is still drawn
            // with its borders when a field is missing.
            printer.PrintText(saleOrderPrintVo.BuyerName.DefaultIfBlank(""), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("客户电话", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText(saleOrderPrintVo.BuyerPhone.DefaultIfBlank(""), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("单据编号", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText(saleOrderPrintVo.Sn.DefaultIfBlank(""), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("交易时间", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText(saleOrderPrintVo.OrderTime.DefaultIfBlank(""), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();
            printer.PrintHorizontalBlank(bd_top);//打印空白线
            printer.NewRow();
            #endregion


            #region 打印重量信息
            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("商品", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText(saleOrderPrintVo.ProductName.DefaultIfBlank(""), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("单价", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            // Numbers are printed through Convert.ToString in the current culture's format,
            // followed by a separate unit cell inside the same borders.
            printer.PrintText(Convert.ToString(saleOrderPrintVo.UnitPrice), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintText("元", unitWidth, bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线

            // The pound bottom row appears only when PoundBottomStatus is 1. The NewRow calls are
            // arranged so that, in both cases, exactly one NewRow follows the last horizontal line
            // before the rough weight row.
            if (saleOrderPrintVo.PoundBottomStatus == 1)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText("磅底", labelWidth, bd, defaultFontSize, Align.CENTER);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText(Convert.ToString(saleOrderPrintVo.PoundBottom), "*", bd, defaultFontSize, Align.LEFT);
                printer.PrintText("%", unitWidth, bd, defaultFontSize, Align.LEFT);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();//打印横线

            }
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("毛重", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            // A null rough weight prints the manual net weight text in place of a number, so the
            // row and its borders are still printed. The tare row below follows the same rule.
            printer.PrintText(
                (saleOrderPrintVo.RoughVolume == null) ?
                "手动输入净重" :
                    (saleOrderPrintVo.RoughVolume.Value.ToString())
                , "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintText("KG", unitWidth, bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("皮重", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线

            printer.PrintText(
                (saleOrderPrintVo.TareVolume == null) ?
                "手动输入净重" :
                    (saleOrderPrintVo.TareVolume.Value.ToString())
                , "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintText("KG", unitWidth, bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("净重", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText(Convert.ToString(saleOrderPrintVo.NetVolume), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintText("KG", unitWidth, bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("斤重", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText(Convert.ToString(saleOrderPrintVo.TotalVolume), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintText("斤", unitWidth, bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("吨数", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            // Tonnage is computed at print time from TotalVolume with CalcUtils.Ton rather than
            // read from the order.
            printer.PrintText(CalcUtils.Ton(saleOrderPrintVo.TotalVolume).ToString(), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintText("吨", unitWidth, bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText("金额", labelWidth, bd, defaultFontSize, Align.CENTER);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.PrintText(Convert.ToString(saleOrderPrintVo.TotalPrice), "*", bd, defaultFontSize, Align.LEFT);
            printer.PrintText("元", unitWidth, bd, defaultFontSize, Align.LEFT);
            printer.PrintVerticalLineWidthPen();//打印竖线
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();//打印横线
            printer.NewRow();
            printer.PrintHorizontalBlank(bd_top);//打印空白线
            printer.NewRow();
            #endregion


            #region 打印公司信息

            var bd1 = new Boundary(0, 4, 0, 4);
            // The top border of the company section is drawn once if any of the five optional rows
            // is enabled. Each optional row then draws its own bottom border, so the section is
            // closed for any enabled subset.
            if (printerVo.SmallPrintCompanyNameChecked || printerVo.SmallPrintWorkerChecked
                || printerVo.SmallPrintPhoneChecked || printerVo.SmallPrintAddressChecked
                || printerVo.SmallPrintRemarkChecked)
            {
                printer.PrintHorizontalLineWidthPen();//打印横线
            }

            // The optional rows always print in the order company name, address, phone, worker,
            // remark, whatever order the settings were ticked in.
            if (printerVo.SmallPrintCompanyNameChecked)
            {
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText("公司名称", labelWidth, bd1, defaultFontSize, Align.CENTER);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText(userData.CompanyName, "*", bd1, defaultFontSize, Align.LEFT);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();//打印横线
            }
            if (printerVo.SmallPrintAddressChecked)
            {
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText("公司地址", labelWidth, bd1, defaultFontSize, Align.CENTER);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText(userData.CompanyFullAddress, "*", bd1, defaultFontSize, Align.LEFT);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();//打印横线
            }
            if (printerVo.SmallPrintPhoneChecked)
            {
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText("联系电话", labelWidth, bd1, defaultFontSize, Align.CENTER);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText(userData.CompanyContactPhone, "*", bd1, defaultFontSize, Align.LEFT);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();//打印横线
            }
            if (printerVo.SmallPrintWorkerChecked)
            {
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText("操作人员", labelWidth, bd1, defaultFontSize, Align.CENTER);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText(userData.WorkerName, "*", bd1, defaultFontSize, Align.LEFT);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();//打印横线
            }
            if (printerVo.SmallPrintRemarkChecked)
            {
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.PrintText("备注说明", labelWidth, bd1, defaultFontSize, Align.CENTER);
                printer.PrintVerticalLineWidthPen();//打印竖线
                // The remark is the only optional row taken from the order being printed. The
                // others use session data.
                printer.PrintText(saleOrderPrintVo.Remark, "*", bd1, defaultFontSize, Align.LEFT);
                printer.PrintVerticalLineWidthPen();//打印竖线
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();//打印横线
            }

            // A blank spacer of bd_top height separates the table from the closing line, whether
            // or not any optional rows were printed.
            printer.NewRow();
            printer.PrintHorizontalBlank(bd_top);//打印空白线
            printer.NewRow();
            #endregion

            #region 打印广告说明
            //打印广告说明
            var bd2 = new Boundary(0);

            printer.NewRow();
            // A centered closing line in font size 10, smaller than the body text, ends the
            // receipt.
            printer.PrintText("利农无忧 WWW.SOFTVENDOR.EXAMPLE", "*", bd2, 10, Align.CENTER);

            printer.NewRow();
            #endregion

            #region 执行打印
            // Only Start is inside the try. An exception thrown while laying out rows reaches the
            // caller directly, while one thrown from Start becomes a failure result carrying its
            // message.
            try
            {
                printer.Start();
            }
            catch (Exception err)
            {
                return BizVo.Failure(err.Message);
            }
            #endregion
            return BizVo.Success();
        }
        #endregion


    }
}
