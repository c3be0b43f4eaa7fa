/*
 * Wraps a remote stock-out order HTTP service in BizVo results, and prints a stock-out order on
 * the configured small printer. Each remote method builds a request object from its arguments and
 * calls one method on the injected StockOutOrderHttpService. It then runs the same ladder of
 * checks: a missing response (or, in most methods, HTTP 408) becomes a timeout failure, any other
 * non-200 status becomes a generic server error, a null body becomes an invalid-data error, and a
 * body Code other than 1000 becomes a failure carrying the remote code and message. Only after all
 * checks pass is the payload copied field by field into view objects, with nullable values
 * flattened by GetValueOrDefault. The print method reads printer settings from
 * GBiz.PurchaserConfigService and company details from LocalSession, then draws a bordered table
 * row by row before starting the job.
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
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Holds no state of its own beyond the injected HTTP service, so one instance can serve any
    /// number of calls. Every method except PrintStockOutOrder dereferences that service directly,
    /// so it must be injected before those methods are used.
    /// </summary>
    [InjectService]
    public class StockOutOrderService
    {
        /// <summary>
        /// Remote endpoint wrapper for all stock-out order calls: List, ListSummary,
        /// ListOutProduct, ListProductRemain, ListOutCustomer, ListOutStock, Add, View, Copy,
        /// Fetch, Hang, Back and Del. Each call returns a RemoteResponse whose StatusCode and Body
        /// this class inspects.
        /// </summary>
        [InjectProperty] public StockOutOrderHttpService StockOutOrderHttpService { get; set; }


        /// <summary>
        /// Returns one row per order line rather than one per order: each order's header fields are
        /// repeated on every item row. For example, a page holding two orders, one with three items
        /// and one with none, yields three rows. pageIndex and pageSize default to 1 and 50 and are
        /// passed to the request unchanged; the filters are copied in as given, including null
        /// lists.
        /// </summary>
        public BizVo<List<StockOutOrderDescVo>> GetAllByPage(string sTime, string eTime, string keyword, int status ,List<String> stockIdList , List<String> customerIdList ,List<String> productIdList, int pageIndex = 1, int pageSize = 50)
        {
            ScanStockOutOrderRDTO rdto = new ScanStockOutOrderRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.Keyword = keyword;
            rdto.Status = status;
            rdto.StockIdList = stockIdList;
            // The customer filter list goes into the request property named CustomIdList.
            rdto.CustomIdList = customerIdList;
            rdto.ProductIdList = productIdList;
            rdto.PageIndex = pageIndex;
            rdto.PageSize = pageSize;
            RemoteResponse<HttpRemote<List<StockOutOrderRBO>>> httpResponse = StockOutOrderHttpService.List(rdto);
            // The null test comes first and || short-circuits, so StatusCode is never read from a
            // missing response. A 408 status is grouped with a missing response under
            // StateCode.CommonRemoteTimeout and a network-problem message for the user.
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<StockOutOrderDescVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any status other than 200, including other 2xx codes, ends here with a generic
            // server-error message and no status code attached.
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<StockOutOrderDescVo>>("服务器发生错了");
            }
            HttpRemote<List<StockOutOrderRBO>> httpRemote = httpResponse.Body;
            // A 200 response whose body could not be produced is reported as a server error with
            // an invalid-data reason.
            if (httpRemote is null)
            {
                return BizVo.Failure<List<StockOutOrderDescVo>>("服务器发生错了,原因：无效数据");
            }
            // The body carries its own result code. Any value other than 1000 is returned as a
            // failure that passes the server's Code and Mistake through unchanged, so the caller
            // sees the remote reason rather than a local message.
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockOutOrderDescVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<StockOutOrderRBO> dataList = httpRemote.Data;
            List<StockOutOrderDescVo> voList = new List<StockOutOrderDescVo>();
            foreach (StockOutOrderRBO dataItem in dataList)
            {
                List<StockOutOrderItemRBO> rList = dataItem.StockOrderItemList;
                // Orders whose item list is null or empty add no rows at all, so they vanish from
                // the flattened result instead of appearing as header-only rows.
                if(rList != null && rList.Count > 0)
                {
                    foreach (StockOutOrderItemRBO rItem in rList)
                    {
                        // A fresh view object is built per item. Status and Source from the order,
                        // and Amount, SingleVolume, Volume and Tonnage from the item, use
                        // GetValueOrDefault, so a missing value becomes the type's default (zero
                        // for numbers) instead of a null.
                        StockOutOrderDescVo descVo = new StockOutOrderDescVo();
                        descVo.Id = dataItem.Id;
                        descVo.StockId = dataItem.StockId;
                        descVo.StockName = dataItem.StockName;
                        descVo.StockCustomerId = dataItem.StockCustomerId;
                        descVo.StockCustomerName = dataItem.StockCustomerName;
                        descVo.Status = dataItem.Status.GetValueOrDefault();
                        descVo.OrderTime = dataItem.OrderTime;
                        descVo.Sn = dataItem.Sn;
                        descVo.Source = dataItem.Source.GetValueOrDefault();
                        descVo.ProductId = rItem.ProductId;
                        descVo.ProductName = rItem.ProductName;
                        descVo.Amount = rItem.Amount.GetValueOrDefault();
                        descVo.SingleVolume = rItem.SingleVolume.GetValueOrDefault();
                        descVo.Volume = rItem.Volume.GetValueOrDefault();
                        descVo.Tonnage = rItem.Tonnage.GetValueOrDefault();
                        voList.Add(descVo);
                    }
                }
            }
            // Success is returned even when the list is empty, for example when every order on the
            // page had no items.
            return BizVo.Success(voList);
        }

        /// <summary>
        /// Takes the same filters as GetAllByPage but no paging, and asks ListSummary for totals
        /// over the whole filtered set. Keeping the filter arguments identical to the list call
        /// keeps the totals consistent with what the list shows.
        /// </summary>
        public BizVo<StockOutOrderDescSummaryVo> GetAllSummary(string sTime, string eTime, string keyword, int status, List<String> stockIdList, List<String> customerIdList, List<String> productIdList)
        {
            ScanStockOutOrderRDTO rdto = new ScanStockOutOrderRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.Keyword = keyword;
            rdto.Status = status;
            rdto.StockIdList = stockIdList;
            rdto.CustomIdList = customerIdList;
            rdto.ProductIdList = productIdList;
            // The response has the same shape as the list call, with a single summary object as
            // Data.
            RemoteResponse<HttpRemote<StockOutOrderListSummaryRBO>> httpResponse = StockOutOrderHttpService.ListSummary(rdto);
            if(httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<StockOutOrderDescSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<StockOutOrderDescSummaryVo>("服务器发生错了");
            }
            HttpRemote<StockOutOrderListSummaryRBO> httpRemote = httpResponse.Body;
            if(httpRemote is null)
            {
                return BizVo.Failure<StockOutOrderDescSummaryVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<StockOutOrderDescSummaryVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // Each total arrives nullable and is flattened with GetValueOrDefault, so a total the
            // server leaves out shows as zero in the view object.
            StockOutOrderListSummaryRBO dataSum = httpRemote.Data;
            return BizVo.Success(new StockOutOrderDescSummaryVo()
            {
                TotalOrderNumber = dataSum.TotalOrderNumber.GetValueOrDefault(),
                TotalProductNumber = dataSum.TotalProductNumber.GetValueOrDefault(),
                TotalCustomerNumber = dataSum.TotalCustomerNumber.GetValueOrDefault(),
                TotalOutAmount = dataSum.TotalOutAmount.GetValueOrDefault(),
                TotalStockNumber = dataSum.TotalStockNumber.GetValueOrDefault(),
                TotalOutVolume = dataSum.TotalOutVolume.GetValueOrDefault(),
                TotalOutTonnage = dataSum.TotalOutTonnage.GetValueOrDefault()
            });
        }

        /// <summary>
        /// Lists products available for stock-out in one stock for one customer, narrowed by a
        /// search keyword and paged like GetAllByPage with the same 1 and 50 defaults. Each remote
        /// product becomes exactly one StockProductVo, in server order.
        /// </summary>
        public BizVo<List<StockProductVo>> GetStockOutProductList(string stockId, string customerId, string searchKeyword, int pageIndex = 1, int pageSize = 50)
        {
            ScanStockOutProductRDTO rdto = new ScanStockOutProductRDTO();
            rdto.Keyword = searchKeyword;
            rdto.StockId = stockId;
            rdto.StockCustomerId = customerId;
            rdto.PageIndex = pageIndex;
            rdto.PageSize = pageSize;
            RemoteResponse<HttpRemote<List<StockProductRBO>>> httpResponse = StockOutOrderHttpService.ListOutProduct(rdto);
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<StockProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<StockProductVo>>("服务器发生错了");
            }
            HttpRemote<List<StockProductRBO>> httpRemote = httpResponse.Body;
            if (httpRemote is null)
            {
                return BizVo.Failure<List<StockProductVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<StockProductRBO> dataList = httpRemote.Data;
            List<StockProductVo> voList = new List<StockProductVo>();
            // Amount, SingleVolume, Volume and Tonnage are flattened with GetValueOrDefault, so
            // missing quantities display as zero.
            foreach (StockProductRBO dataItem in dataList)
            {
                StockProductVo productVo = new StockProductVo();
                productVo.ProductId = dataItem.ProductId;
                productVo.ProductName = dataItem.ProductName;
                productVo.Amount = dataItem.Amount.GetValueOrDefault();
                productVo.SingleVolume = dataItem.SingleVolume.GetValueOrDefault();
                productVo.Volume = dataItem.Volume.GetValueOrDefault();
                productVo.Tonnage = dataItem.Tonnage.GetValueOrDefault();
                voList.Add(productVo);
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// Asks ListProductRemain for the products in productIdList within the given stock and
        /// customer. The request type comes from the Model.Remote.Stock namespace instead of an
        /// RDTO, but the result is mapped to StockProductVo exactly as in GetStockOutProductList.
        /// </summary>
        public BizVo<List<StockProductVo>> GetStockOutProductRemainList(string stockId, string customerId, List<String> productIdList)
        {
            Model.Remote.Stock.StockProductRemainReqRO r = new Model.Remote.Stock.StockProductRemainReqRO();
            r.StockId = stockId;
            r.StockCustomerId = customerId;
            r.ProductIdList = productIdList;
            RemoteResponse<HttpRemote<List<StockProductRBO>>> httpResponse = StockOutOrderHttpService.ListProductRemain(r);
            // Only a missing response is reported as a timeout here. A 408 status falls through to
            // the next check and gets the generic server-error message.
            if (httpResponse is null)
            {
                return BizVo.Failure<List<StockProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<StockProductVo>>("服务器发生错了");
            }
            HttpRemote<List<StockProductRBO>> httpRemote = httpResponse.Body;
            if (httpRemote is null)
            {
                return BizVo.Failure<List<StockProductVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<StockProductRBO> dataList = httpRemote.Data;
            List<StockProductVo> voList = new List<StockProductVo>();
            // Each product row is copied field by field with nullable quantities set to zero, the
            // same mapping as the paged product list.
            foreach (StockProductRBO dataItem in dataList)
            {
                StockProductVo productVo = new StockProductVo();
                productVo.ProductId = dataItem.ProductId;
                productVo.ProductName = dataItem.ProductName;
                productVo.Amount = dataItem.Amount.GetValueOrDefault();
                productVo.SingleVolume = dataItem.SingleVolume.GetValueOrDefault();
                productVo.Volume = dataItem.Volume.GetValueOrDefault();
                productVo.Tonnage = dataItem.Tonnage.GetValueOrDefault();
                voList.Add(productVo);
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// Lists the customers attached to a stock. enabled is passed through as given, null
        /// included, so any filtering on it happens on the remote side.
        /// </summary>
        public BizVo<List<StockOutCustomerVo>> GetStockOutCustomerList(string stockId, int? enabled)
        {
            Model.Remote.Stock.StockOutCustomerReqRO r = new Model.Remote.Stock.StockOutCustomerReqRO();
            r.StockId = stockId;
            r.Enabled = enabled;
            RemoteResponse<HttpRemote<List<Model.Remote.Stock.StockOutCustomerRespRO>>> httpResponse = StockOutOrderHttpService.ListOutCustomer(r);
            // As with the remain lookup, only a null response counts as a timeout; a 408 is
            // treated like any other non-200 status.
            if (httpResponse is null)
            {
                return BizVo.Failure<List<StockOutCustomerVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<StockOutCustomerVo>>("服务器发生错了");
            }
            HttpRemote<List<Model.Remote.Stock.StockOutCustomerRespRO>> httpRemote = httpResponse.Body;
            if (httpRemote is null)
            {
                return BizVo.Failure<List<StockOutCustomerVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockOutCustomerVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<Model.Remote.Stock.StockOutCustomerRespRO> dataList = httpRemote.Data;
            List<StockOutCustomerVo> voList = new List<StockOutCustomerVo>();
            // Only the customer id, name and phone are carried into the view object.
            foreach (Model.Remote.Stock.StockOutCustomerRespRO dataItem in dataList)
            {
                StockOutCustomerVo customerVo = new StockOutCustomerVo();
                customerVo.StockCustomerId = dataItem.StockCustomerId;
                customerVo.StockCustomerName = dataItem.StockCustomerName;
                customerVo.StockCustomerPhone = dataItem.StockCustomerPhone;
                voList.Add(customerVo);
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// The mirror of GetStockOutCustomerList: lists the stocks linked to a customer, with the
        /// same optional enabled filter and the same null-only timeout test.
        /// </summary>
        public BizVo<List<StockOutStockVo>> GetStockOutStockList(string customerId, int? enabled)
        {
            Model.Remote.Stock.StockOutStockReqRO r = new Model.Remote.Stock.StockOutStockReqRO();
            r.CustomerId = customerId;
            r.Enabled = enabled;
            RemoteResponse<HttpRemote<List<Model.Remote.Stock.StockOutStockRespRO>>> httpResponse = StockOutOrderHttpService.ListOutStock(r);
            if (httpResponse is null)
            {
                return BizVo.Failure<List<StockOutStockVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<StockOutStockVo>>("服务器发生错了");
            }
            HttpRemote<List<Model.Remote.Stock.StockOutStockRespRO>> httpRemote = httpResponse.Body;
            if (httpRemote is null)
            {
                return BizVo.Failure<List<StockOutStockVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockOutStockVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<Model.Remote.Stock.StockOutStockRespRO> dataList = httpRemote.Data;
            List<StockOutStockVo> voList = new List<StockOutStockVo>();
            // Each stock contributes just its id and name.
            foreach (Model.Remote.Stock.StockOutStockRespRO dataItem in dataList)
            {
                StockOutStockVo stockVo = new StockOutStockVo();
                stockVo.StockId = dataItem.StockId;
                stockVo.StockName = dataItem.StockName;
                voList.Add(stockVo);
            }
            return BizVo.Success(voList);
        }


        /// <summary>
        /// Submits a new stock-out order and returns the string the server sends back in Data on
        /// success. The view object's Id is sent as HangId, and the header fields are copied over
        /// unchanged.
        /// </summary>
        public BizVo<string> AddStockOutOrder(StockOutOrderVo stockOutOrderVo)
        {
            AddStockOutOrderRDTO rDTO = new AddStockOutOrderRDTO();
            rDTO.HangId = stockOutOrderVo.Id;
            rDTO.StockId = stockOutOrderVo.StockId;
            rDTO.StockCustomerId = stockOutOrderVo.StockCustomerId;
            rDTO.AccountId = stockOutOrderVo.AccountId;
            rDTO.OrderTime = stockOutOrderVo.OrderTime;
            rDTO.Remark = stockOutOrderVo.Remark;
            rDTO.OtherPrice = stockOutOrderVo.OtherPrice;
            // Lines are converted only after the header is copied, but the empty check below still
            // runs before any remote call, so a rejected order never reaches the server.
            List<StockOutOrderItemVo> itemVos = stockOutOrderVo.StockOutOrderItemList;
            List<AddStockOutOrderItemRDTO> itemRdtos = new List<AddStockOutOrderItemRDTO>();
            // A null or empty item list fails locally with a message saying the outgoing products
            // must not be empty.
            if (itemVos == null || itemVos.Count == 0)
            {
                return BizVo.Failure<string>("出库商品不能为空");
            }
            foreach (StockOutOrderItemVo item in itemVos)
            {
                // Each line sends only ProductId, Amount and SingleVolume. Volume, tonnage and
                // names are not part of the request.
                AddStockOutOrderItemRDTO itemRdto = new AddStockOutOrderItemRDTO();
                itemRdto.ProductId = item.ProductId;
                itemRdto.Amount = item.Amount;
                itemRdto.SingleVolume = item.SingleVolume;
                itemRdtos.Add(itemRdto);
            }
            rDTO.StockOrderItemList = itemRdtos;
            // The status and body checks after this call follow the same order as the list
            // methods, with the body checks nested inside the else branch.
            RemoteResponse<HttpRemote<string>> httpResponse = StockOutOrderHttpService.Add(rDTO);
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }
            else
            {
                HttpRemote<string> httpRemote = httpResponse.Body;
                if (httpRemote is null)
                {
                    return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
                }
                if (httpRemote.Code != 1000)
                {
                    return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
                }
                // The raw Data string is returned; its content is whatever the server put there.
                return BizVo.Success(httpRemote.Data);
            }
        }

        /// <summary>
        /// Loads one order by id through View and rebuilds a StockOutOrderVo with its lines. This
        /// mapping includes StockCustomerPhone, but unlike CopyStockOutOrder and FetchStockOutOrder
        /// it does not copy the per-line StockAmount and StockVolume.
        /// </summary>
        public BizVo<StockOutOrderVo> GetStockOutOrder(string id)
        {
            RemoteResponse<HttpRemote<StockOutOrderRBO>> httpResponse = StockOutOrderHttpService.View(id);
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<StockOutOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<StockOutOrderVo>("服务器发生错了");
            }
            HttpRemote<StockOutOrderRBO> httpRemote = httpResponse.Body;
            if (httpRemote is null)
            {
                return BizVo.Failure<StockOutOrderVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<StockOutOrderVo>(httpRemote.Code, httpRemote.Mistake);
            }
            else
            {
                // From here the header is copied; Source and Status are flattened with
                // GetValueOrDefault, and OtherPrice, dates and ids are copied as they are.
                StockOutOrderRBO dataItem = httpRemote.Data;
                StockOutOrderVo orderVo = new StockOutOrderVo();
                orderVo.Id = dataItem.Id;
                orderVo.Sn = dataItem.Sn;
                orderVo.StockId = dataItem.StockId;
                orderVo.StockName = dataItem.StockName;
                orderVo.StockCustomerId = dataItem.StockCustomerId;
                orderVo.StockCustomerName = dataItem.StockCustomerName;
                orderVo.StockCustomerPhone = dataItem.StockCustomerPhone;
                orderVo.OrderTime = dataItem.OrderTime;
                orderVo.AccountId = dataItem.AccountId;
                orderVo.AccountName = dataItem.AccountName;
                orderVo.Source = dataItem.Source.GetValueOrDefault();
                orderVo.Status = dataItem.Status.GetValueOrDefault();
                orderVo.Remark = dataItem.Remark;
                orderVo.OtherPrice = dataItem.OtherPrice;
                orderVo.WorkerId = dataItem.WorkerId;
                orderVo.WorkerName = dataItem.WorkerName;
                orderVo.AddTime = dataItem.AddTime;
                orderVo.LastUpdateTime = dataItem.LastUpdateTime;
                List<StockOutOrderItemRBO> itemRbos = dataItem.StockOrderItemList;
                List<StockOutOrderItemVo> itemVos = new List<StockOutOrderItemVo>();
                // Lines keep the server's order, and each keeps its own Sequence, which is
                // defaulted to zero when missing. Line Tonnage is not copied into the view object.
                foreach (StockOutOrderItemRBO item in itemRbos)
                {
                    StockOutOrderItemVo stockOutOrderItemVo = new StockOutOrderItemVo();
                    stockOutOrderItemVo.Id = item.Id;
                    stockOutOrderItemVo.Sequence = item.Sequence.GetValueOrDefault();
                    stockOutOrderItemVo.ProductId = item.ProductId;
                    stockOutOrderItemVo.ProductName = item.ProductName;
                    stockOutOrderItemVo.OrderId = item.OrderId;
                    stockOutOrderItemVo.OrderSn = item.OrderSn;
                    stockOutOrderItemVo.Amount = item.Amount.GetValueOrDefault();
                    stockOutOrderItemVo.SingleVolume = item.SingleVolume.GetValueOrDefault();
                    stockOutOrderItemVo.Volume = item.Volume.GetValueOrDefault();
                    stockOutOrderItemVo.AddTime = item.AddTime;
                    stockOutOrderItemVo.LastUpdateTime = item.LastUpdateTime;
                    itemVos.Add(stockOutOrderItemVo);
                }
                // The rebuilt lines replace the view object's item list.
                orderVo.StockOutOrderItemList = itemVos;
                return BizVo.Success(orderVo);
            }
        }


        /// <summary>
        /// Same response handling as GetStockOutOrder, but it calls the Copy endpoint with the id.
        /// The mapping leaves out StockCustomerPhone and adds each line's StockAmount and
        /// StockVolume, defaulted to zero.
        /// </summary>
        public BizVo<StockOutOrderVo> CopyStockOutOrder(string id)
        {
            RemoteResponse<HttpRemote<StockOutOrderRBO>> httpResponse = StockOutOrderHttpService.Copy(id);
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<StockOutOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<StockOutOrderVo>("服务器发生错了");
            }
            else
            {
                HttpRemote<StockOutOrderRBO> httpRemote = httpResponse.Body;
                if (httpRemote is null)
                {
                    return BizVo.Failure<StockOutOrderVo>("服务器发生错了,原因：无效数据");
                }
                if (httpRemote.Code != 1000)
                {
                    return BizVo.Failure<StockOutOrderVo>(httpRemote.Code, httpRemote.Mistake);
                }
                else
                {
                    // Header fields are copied exactly as in FetchStockOutOrder, so any change to
                    // one mapping likely belongs in the other.
                    StockOutOrderRBO dataItem = httpRemote.Data;
                    StockOutOrderVo orderVo = new StockOutOrderVo();
                    orderVo.Id = dataItem.Id;
                    orderVo.Sn = dataItem.Sn;
                    orderVo.StockId = dataItem.StockId;
                    orderVo.StockName = dataItem.StockName;
                    orderVo.StockCustomerId = dataItem.StockCustomerId;
                    orderVo.StockCustomerName = dataItem.StockCustomerName;
                    orderVo.OrderTime = dataItem.OrderTime;
                    orderVo.AccountId = dataItem.AccountId;
                    orderVo.AccountName = dataItem.AccountName;
                    orderVo.Source = dataItem.Source.GetValueOrDefault();
                    orderVo.Status = dataItem.Status.GetValueOrDefault();
                    orderVo.Remark = dataItem.Remark;
                    orderVo.OtherPrice = dataItem.OtherPrice;
                    orderVo.WorkerId = dataItem.WorkerId;
                    orderVo.WorkerName = dataItem.WorkerName;
                    orderVo.AddTime = dataItem.AddTime;
                    orderVo.LastUpdateTime = dataItem.LastUpdateTime;
                    List<StockOutOrderItemRBO> itemRbos = dataItem.StockOrderItemList;
                    List<StockOutOrderItemVo> itemVos = new List<StockOutOrderItemVo>();
                    // StockAmount and StockVolume are taken from each returned line, next to the
                    // ordered Amount and Volume.
                    foreach (StockOutOrderItemRBO item in itemRbos)
                    {
                        StockOutOrderItemVo stockOutOrderItemVo = new StockOutOrderItemVo();
                        stockOutOrderItemVo.Id = item.Id;
                        stockOutOrderItemVo.Sequence = item.Sequence.GetValueOrDefault();
                        stockOutOrderItemVo.ProductId = item.ProductId;
                        stockOutOrderItemVo.ProductName = item.ProductName;
                        stockOutOrderItemVo.OrderId = item.OrderId;
                        stockOutOrderItemVo.OrderSn = item.OrderSn;
                        stockOutOrderItemVo.Amount = item.Amount.GetValueOrDefault();
                        stockOutOrderItemVo.SingleVolume = item.SingleVolume.GetValueOrDefault();
                        stockOutOrderItemVo.Volume = item.Volume.GetValueOrDefault();
                        stockOutOrderItemVo.StockAmount = item.StockAmount.GetValueOrDefault();
                        stockOutOrderItemVo.StockVolume = item.StockVolume.GetValueOrDefault();
                        stockOutOrderItemVo.AddTime = item.AddTime;
                        stockOutOrderItemVo.LastUpdateTime = item.LastUpdateTime;
                        itemVos.Add(stockOutOrderItemVo);
                    }
                    orderVo.StockOutOrderItemList = itemVos;
                    return BizVo.Success(orderVo);
                }
            }
        }

        /// <summary>
        /// Identical in mapping to CopyStockOutOrder, including StockAmount and StockVolume and
        /// excluding StockCustomerPhone, but it calls the Fetch endpoint.
        /// </summary>
        public BizVo<StockOutOrderVo> FetchStockOutOrder(string id)
        {
            RemoteResponse<HttpRemote<StockOutOrderRBO>> httpResponse = StockOutOrderHttpService.Fetch(id);
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<StockOutOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<StockOutOrderVo>("服务器发生错了");
            }
            else
            {
                HttpRemote<StockOutOrderRBO> httpRemote = httpResponse.Body;
                if (httpRemote is null)
                {
                    return BizVo.Failure<StockOutOrderVo>("服务器发生错了,原因：无效数据");
                }
                if (httpRemote.Code != 1000)
                {
                    return BizVo.Failure<StockOutOrderVo>(httpRemote.Code, httpRemote.Mistake);
                }
                else
                {
                    // The header copy here matches CopyStockOutOrder line for line.
                    StockOutOrderRBO dataItem = httpRemote.Data;
                    StockOutOrderVo orderVo = new StockOutOrderVo();
                    orderVo.Id = dataItem.Id;
                    orderVo.Sn = dataItem.Sn;
                    orderVo.StockId = dataItem.StockId;
                    orderVo.StockName = dataItem.StockName;
                    orderVo.StockCustomerId = dataItem.StockCustomerId;
                    orderVo.StockCustomerName = dataItem.StockCustomerName;
                    orderVo.OrderTime = dataItem.OrderTime;
                    orderVo.AccountId = dataItem.AccountId;
                    orderVo.AccountName = dataItem.AccountName;
                    orderVo.Source = dataItem.Source.GetValueOrDefault();
                    orderVo.Status = dataItem.Status.GetValueOrDefault();
                    orderVo.Remark = dataItem.Remark;
                    orderVo.OtherPrice = dataItem.OtherPrice;
                    orderVo.WorkerId = dataItem.WorkerId;
                    orderVo.WorkerName = dataItem.WorkerName;
                    orderVo.AddTime = dataItem.AddTime;
                    orderVo.LastUpdateTime = dataItem.LastUpdateTime;
                    List<StockOutOrderItemRBO> itemRbos = dataItem.StockOrderItemList;
                    List<StockOutOrderItemVo> itemVos = new List<StockOutOrderItemVo>();
                    // Each line carries both the ordered quantities and the stock quantities, all
                    // defaulted to zero when missing.
                    foreach (StockOutOrderItemRBO item in itemRbos)
                    {
                        StockOutOrderItemVo stockOutOrderItemVo = new StockOutOrderItemVo();
                        stockOutOrderItemVo.Id = item.Id;
                        stockOutOrderItemVo.Sequence = item.Sequence.GetValueOrDefault();
                        stockOutOrderItemVo.ProductId = item.ProductId;
                        stockOutOrderItemVo.ProductName = item.ProductName;
                        stockOutOrderItemVo.OrderId = item.OrderId;
                        stockOutOrderItemVo.OrderSn = item.OrderSn;
                        stockOutOrderItemVo.Amount = item.Amount.GetValueOrDefault();
                        stockOutOrderItemVo.SingleVolume = item.SingleVolume.GetValueOrDefault();
                        stockOutOrderItemVo.Volume = item.Volume.GetValueOrDefault();
                        stockOutOrderItemVo.StockAmount = item.StockAmount.GetValueOrDefault();
                        stockOutOrderItemVo.StockVolume = item.StockVolume.GetValueOrDefault();
                        stockOutOrderItemVo.AddTime = item.AddTime;
                        stockOutOrderItemVo.LastUpdateTime = item.LastUpdateTime;
                        itemVos.Add(stockOutOrderItemVo);
                    }
                    orderVo.StockOutOrderItemList = itemVos;
                    return BizVo.Success(orderVo);
                }
            }
        }


        /// <summary>
        /// Builds the same AddStockOutOrderRDTO as AddStockOutOrder, including sending Id as
        /// HangId, but sends it to the Hang endpoint. Unlike AddStockOutOrder it has no empty-item
        /// check, so an order with an empty list is still sent.
        /// </summary>
        public BizVo<string> HangStockOutOrder(StockOutOrderVo stockOutOrderVo)
        {
            AddStockOutOrderRDTO rDTO = new AddStockOutOrderRDTO();
            rDTO.HangId = stockOutOrderVo.Id;
            rDTO.StockId = stockOutOrderVo.StockId;
            rDTO.StockCustomerId = stockOutOrderVo.StockCustomerId;
            rDTO.AccountId = stockOutOrderVo.AccountId;
            rDTO.OrderTime = stockOutOrderVo.OrderTime;
            rDTO.Remark = stockOutOrderVo.Remark;
            rDTO.OtherPrice = stockOutOrderVo.OtherPrice;
            List<StockOutOrderItemVo> itemVos = stockOutOrderVo.StockOutOrderItemList;
            List<AddStockOutOrderItemRDTO> itemRdtos = new List<AddStockOutOrderItemRDTO>();
            // Lines are converted in the same way as AddStockOutOrder: only ProductId, Amount and
            // SingleVolume are sent.
            foreach (StockOutOrderItemVo item in itemVos)
            {
                AddStockOutOrderItemRDTO itemRdto = new AddStockOutOrderItemRDTO();
                itemRdto.ProductId = item.ProductId;
                itemRdto.Amount = item.Amount;
                itemRdto.SingleVolume = item.SingleVolume;
                itemRdtos.Add(itemRdto);
            }
            rDTO.StockOrderItemList = itemRdtos;
            // The response handling matches AddStockOutOrder, including the 408-as-timeout rule,
            // and returns the server's Data string on success.
            RemoteResponse<HttpRemote<string>> httpResponse = StockOutOrderHttpService.Hang(rDTO);
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }
            else
            {
                HttpRemote<string> httpRemote = httpResponse.Body;
                if (httpRemote is null)
                {
                    return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
                }
                if (httpRemote.Code != 1000)
                {
                    return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
                }
                return BizVo.Success(httpRemote.Data);
            }
        }

        /// <summary>
        /// Sends only the id to the Back endpoint and returns a non-generic BizVo, since the
        /// response body carries no data beyond its code and message.
        /// </summary>
        public BizVo CancelStockOutOrder(string id)
        {
            RemoteResponse<HttpRemote> httpResponse = StockOutOrderHttpService.Back(id);
            // Same four checks as the typed methods, using the non-generic BizVo.Failure
            // overloads.
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = httpResponse.Body;
            if (httpRemote is null)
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
        /// Deletion is sent as a DelStockOutOrderRDTO that carries the id, Deleted set to 1 and an
        /// empty, non-null item list, rather than the bare id used by Cancel.
        /// </summary>
        public BizVo DeleteStockOutOrder(string id)
        {
            DelStockOutOrderRDTO rdto = new DelStockOutOrderRDTO();
            rdto.Id = id;
            rdto.Deleted = 1;
            rdto.StockOrderItemList = new List<DelStockOutOrderItemRDTO>();
            RemoteResponse<HttpRemote> httpResponse = StockOutOrderHttpService.Del(rdto);
            if (httpResponse is null || (int)httpResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)httpResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = httpResponse.Body;
            if (httpRemote is null)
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
        /// Prints a stock-out order on the small receipt printer. It lays out a title, a block of
        /// label/value rows for the order header, a five-column item table, an optional totals row,
        /// optional company rows chosen in the printer settings, and a footer line. Nothing is
        /// printed until Start is called at the end.
        /// </summary>
        public BizVo PrintStockOutOrder(StockOutOrderPrintVo stockOutOrderPrintVo)
        {
            // Printer settings are fetched on every print call, so a settings change takes effect
            // on the next print. A failed lookup is returned with its own code and message.
            BizVo<PurchaserConfigPrinterVo> printerResult = GBiz.PurchaserConfigService.GetPrinter();
            if (!printerResult.Flag)
            {
                return BizVo.Failure(printerResult.Code, printerResult.Mistake);
            }
            PurchaserConfigPrinterVo purchaserConfigPrinterVo = printerResult.Data;
            // A blank or whitespace-only printer name stops the print with a message telling the
            // user to choose a printer under the print settings, before any printer object is
            // created.
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinterVo.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }

            // The driver type is also required, because it decides below how many copies are
            // printed.
            if (string.IsNullOrWhiteSpace(purchaserConfigPrinterVo.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }
            string printerName = purchaserConfigPrinterVo.SmallPrinterName;
            string printerDriver = purchaserConfigPrinterVo.PrinterDriver;
            int pageType = purchaserConfigPrinterVo.SmallPageType;
            // Margins that are not set become 0 through GetValueOrDefault. The integer page type
            // is cast directly to the PaperWidth enum.
            float leftSetting = purchaserConfigPrinterVo.SmallLeftMargin.GetValueOrDefault();
            float topSetting = purchaserConfigPrinterVo.SmallTopMargin.GetValueOrDefault();
            Printer printer = PrinterFactory.GetPrinter(printerName, leftSetting, topSetting, (PaperWidth)pageType, null);
            printer.DefaultPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            printer.IsAutoRefreshRowWidth = false;
            // The match on the driver string is exact and case-sensitive. Only "SmallPrinter" uses
            // the configured SmallPrinterCount, narrowed to short; any other driver prints a
            // single copy.
            if (printerDriver == "SmallPrinter")
            {
                printer.PageCount = (short)purchaserConfigPrinterVo.SmallPrinterCount;
            }
            else
            {
                printer.PageCount = 1;
            }
            // The session authority supplies the company name, address, phone and worker name for
            // the optional rows near the end.
            AuthorityLite authority = LocalSession.Authority;
            // Label cells in the header and company blocks use the width string "96", while value
            // cells and all table cells pass "*" as their width.
            string defaultWidth = "96";
            int printContentFontSize = 11;
            Boundary headerBoundary = new Boundary(0f);
            // The title row uses a zero boundary and font size 14, centred.
            printer.PrintText("出库单", "*", headerBoundary, 14, Align.Middle);
            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            // This padding (0, 4, 0, 4) is shared by every header row. Each row follows the same
            // pattern: a vertical rule, the label, a vertical rule, the value, a closing vertical
            // rule, a new row, then a horizontal rule and a new row before the next label.
            Boundary boundary = new Boundary(0f, 4f, 0f, 4f);
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();

            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户姓名", defaultWidth, boundary, printContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            // Blank values go through CommonUtils.DefaultIfBlank with an empty default, so a
            // missing customer name still draws an empty bordered cell.
            printer.PrintText(CommonUtils.DefaultIfBlank(stockOutOrderPrintVo.StockCustomerName, ""), "*", boundary, printContentFontSize, Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户电话", defaultWidth, boundary, printContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(stockOutOrderPrintVo.StockCustomerPhone, ""), "*", boundary, printContentFontSize, Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("仓库名称", defaultWidth, boundary, printContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(stockOutOrderPrintVo.StockName, ""), "*", boundary, printContentFontSize, Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();

            printer.PrintText("单据编号", defaultWidth, boundary, printContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            // The order number is printed exactly as supplied in the print view object, not
            // fetched again from the server.
            printer.PrintText(CommonUtils.DefaultIfBlank(stockOutOrderPrintVo.Sn, ""), "*", boundary, printContentFontSize, Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("出库时间", defaultWidth, boundary, printContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(stockOutOrderPrintVo.OrderTime, ""), "*", boundary, printContentFontSize, Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();

            printer.PrintText("其他费用", defaultWidth, boundary, printContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            // OtherPrice is formatted with Convert.ToString rather than DefaultIfBlank.
            printer.PrintText(Convert.ToString(stockOutOrderPrintVo.OtherPrice), "*", boundary, printContentFontSize, Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();

            printer.PrintHorizontalBlank("25");
            printer.NewRow();
            // The table uses its own boundary and font-size variables, but they start with the
            // same values as the header block, so the two parts currently look alike.
            Boundary tboundary = new Boundary(0f, 4f, 0f, 4f);
            int tprintContentFontSize = printContentFontSize;
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            // The header row has five equal "*" columns: product, quantity, per-piece, weight and
            // tonnage. Each item row and the totals row must keep this same sequence of vertical
            // rules and cells to stay aligned.
            printer.PrintText("商品", "*", tboundary, tprintContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("数量", "*", tboundary, tprintContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("每件", "*", tboundary, tprintContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("重量", "*", tboundary, tprintContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("吨数", "*", tboundary, tprintContentFontSize, Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            // Each item starts with a new row and a horizontal rule and ends with another, so
            // every line is boxed on its own. An empty item list prints only the header row.
            foreach (StockOutOrderItemPrintVo stockOutOrderItemPrintVo in stockOutOrderPrintVo.StockOutOrderItemList)
            {
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();
                // A null product name becomes a single space through StringUtils.DefaultOfNull, so
                // the cell is still drawn.
                printer.PrintText(StringUtils.DefaultOfNull(stockOutOrderItemPrintVo.ProductName, " "), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockOutOrderItemPrintVo.Amount), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockOutOrderItemPrintVo.SingleVolume), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockOutOrderItemPrintVo.Volume), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                // The tonnage column is computed from Volume with CalcUtils.Tonnage at print time,
                // not taken from a stored tonnage value.
                printer.PrintText(Convert.ToString(CalcUtils.Tonnage(stockOutOrderItemPrintVo.Volume)), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            // The totals row is printed only when a summary object is supplied. Its per-piece cell
            // is a single space, and its tonnage is derived from TotalVolume in the same way as
            // the item rows.
            StockOutOrderItemPrintSumVo stockOutOrderItemPrintSumVo = stockOutOrderPrintVo.StockOutOrderItemPrintSum;
            if (stockOutOrderItemPrintSumVo != null)
            {
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();
                printer.PrintText("合计", "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockOutOrderItemPrintSumVo.TotalAmount), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(" ", "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockOutOrderItemPrintSumVo.TotalVolume), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(CalcUtils.Tonnage(stockOutOrderItemPrintSumVo.TotalVolume)), "*", tboundary, tprintContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }

            // A fixed horizontal blank of "25" separates the table from the company block,
            // matching the gaps after the title and the header block.
            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            Boundary infoboundary = new Boundary(0f, 4f, 0f, 4f);
            // The top rule of the company block is drawn only if at least one of the five options
            // is checked. Each option then draws its own closing rule, so a block with no options
            // checked adds nothing but the spacing around it.
            if (purchaserConfigPrinterVo.SmallPrintCompanyNameChecked || purchaserConfigPrinterVo.SmallPrintWorkerChecked || purchaserConfigPrinterVo.SmallPrintPhoneChecked || purchaserConfigPrinterVo.SmallPrintAddressChecked || purchaserConfigPrinterVo.SmallPrintRemarkChecked)
                printer.PrintHorizontalLineWidthPen();
            // Rows print in a fixed order regardless of the settings: company name, address,
            // phone, worker, then remark.
            if (purchaserConfigPrinterVo.SmallPrintCompanyNameChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();

                printer.PrintText("公司名称", defaultWidth, infoboundary, printContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                // Authority values are printed as they are, without the blank defaulting used for
                // the order header rows.
                printer.PrintText(authority.CompanyName, "*", infoboundary, printContentFontSize, Align.Left);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintAddressChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司地址", defaultWidth, infoboundary, printContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authority.CompanyFullAddress, "*", infoboundary, printContentFontSize, Align.Left);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintPhoneChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();

                printer.PrintText("联系电话", defaultWidth, infoboundary, printContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authority.CompanyContactPhone, "*", infoboundary, printContentFontSize, Align.Left);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintWorkerChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();

                printer.PrintText("操作人员", defaultWidth, infoboundary, printContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authority.WorkerName, "*", infoboundary, printContentFontSize, Align.Left);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            if (purchaserConfigPrinterVo.SmallPrintRemarkChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();

                printer.PrintText("备注说明", defaultWidth, infoboundary, printContentFontSize, Align.Middle);
                printer.PrintVerticalLineWidthPen();
                // The remark comes from the print view object, unlike the other rows in this
                // block, which come from the session authority.
                printer.PrintText(stockOutOrderPrintVo.Remark, "*", infoboundary, printContentFontSize, Align.Left);
                printer.PrintVerticalLineWidthPen();
                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }
            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            // The footer line uses a zero boundary and font size 10, centred, and is always
            // printed.
            Boundary footerBoundary = new Boundary(0f);
            printer.PrintText("丰收助手 WWW.FARMHELPER.EXAMPLE", "*", footerBoundary, 10, Align.Middle);
            printer.NewRow();
            // Only Start is guarded: an exception while printing is returned as a failure carrying
            // its message, while errors in the earlier layout calls are not caught here.
            try
            {
                printer.Start();
            }
            catch (Exception e)
            {
                return BizVo.Failure(e.Message);
            }
            return BizVo.Success();
        }
    }
}
