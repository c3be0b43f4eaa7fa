/*
 * Turns stock-in order requests into calls on the injected StockInOrderHttpService and turns the
 * replies into BizVo results; it also prints one order on the configured receipt printer. Every
 * remote method follows the same path: build a request object or pass an id, call the HTTP
 * service, then check in order for a null or 408 response, a non-200 status, a null body and a
 * body code other than 1000, and only then map the payload into view objects. A failure carries
 * StateCode.CommonRemoteTimeout, the server's own code and message, or a fixed text. The injected
 * HTTP service property is the only shared state, and it must be set before any remote method
 * runs. Printing instead reads printer settings from GBiz.PurchaserConfigService and company and
 * worker data from LocalSession.Authority.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using System.Drawing.Drawing2D;
using Syrenix.Biz.Model;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Framework.Stamp;
using Enumerable = System.Linq.Enumerable;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Marked for the injection framework, which creates the service and fills its [InjectProperty]
    /// members.
    /// </summary>
    [InjectService]
    public class StockInOrderService
    {
        /// <summary>
        /// Filled by injection. Each remote method here calls it without a null check, so it must
        /// be set before any of them runs.
        /// </summary>
        [InjectProperty]
        public StockInOrderHttpService StockInOrderHttpService { get; set; }

        /// <summary>
        /// Returns one flattened row per order item, not one row per order. The filters and the
        /// paging values (pageIndex defaults to 1, pageSize to 50) go to the server unchanged, so
        /// the page is applied to orders on the server side. The row count can therefore differ
        /// from pageSize.
        /// </summary>
        public BizVo<List<StockInOrderDescVo>> GetAllByPage(string sTime, string eTime, string keyword, int status, List<string> stockIdList, List<string> customerIdList, List<string> productIdList, int pageIndex = 1, int pageSize = 50)
        {
            // The filter fields are copied one for one; customerIdList goes into the property
            // named CustomIdList.
            ScanStockInOrderRDTO scanStockInOrderRDTO = new ScanStockInOrderRDTO();
            scanStockInOrderRDTO.StartTime = sTime;
            scanStockInOrderRDTO.EndTime = eTime;
            scanStockInOrderRDTO.Keyword = keyword;
            scanStockInOrderRDTO.Status = status;
            scanStockInOrderRDTO.StockIdList = stockIdList;
            scanStockInOrderRDTO.CustomIdList = customerIdList;
            scanStockInOrderRDTO.ProductIdList = productIdList;
            scanStockInOrderRDTO.PageIndex = pageIndex;
            scanStockInOrderRDTO.PageSize = pageSize;

            // The reply is checked in layers: first the transport (null or HTTP status), then the
            // wrapped body (null or business code).
            var httpResponse = StockInOrderHttpService.List(scanStockInOrderRDTO);

            // A null response is handled the same way as HTTP 408. Both yield the timeout state
            // code and the network-error message, so callers can tell them apart from server
            // errors.
            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<List<StockInOrderDescVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any other non-200 status gets a fixed message with no specific code, so the real
            // status is not passed on to the caller.
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<List<StockInOrderDescVo>>("服务器发生错了");
            }

            // The body is the server's envelope. Code, Mistake and Data are read from it below.
            HttpRemote<List<StockInOrderRBO>> httpRemote = httpResponse.Body;
            // A 200 reply whose body could not be read as the envelope ends here with the
            // invalid-data message.
            if (httpRemote == null)
            {
                return BizVo.Failure<List<StockInOrderDescVo>>("服务器发生错了,原因：无效数据");
            }
            // The server marks success with code 1000. Any other code is returned as is, together
            // with the server's Mistake text, so the caller sees the server's own error.
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockInOrderDescVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<StockInOrderRBO> stockInOrderRBOList = httpRemote.Data;

            List<StockInOrderDescVo> stockInOrderDescVoList = new List<StockInOrderDescVo>();

            // Flattens orders into item rows. For example, an order with three items followed by
            // an order with none gives three rows, and all three carry the first order's Id, Sn,
            // stock and customer.
            foreach (StockInOrderRBO stockInOrderRBO in stockInOrderRBOList)
            {
                List<StockInOrderItemRBO> stockInOrderItemRBOList = stockInOrderRBO.StockOrderItemList;
                // An order with a null or empty item list adds no row at all, so it does not
                // appear in the result.
                if(stockInOrderItemRBOList != null && stockInOrderItemRBOList.Count>0)
                { 
                    foreach (StockInOrderItemRBO stockInOrderItemRBO in stockInOrderItemRBOList)
                    {
                        // Each row repeats the order header and adds one item's product and
                        // quantity fields.
                        StockInOrderDescVo stockInOrderDescVo = new StockInOrderDescVo();
                        stockInOrderDescVo.Id = stockInOrderRBO.Id;
                        stockInOrderDescVo.StockId = stockInOrderRBO.StockId;
                        stockInOrderDescVo.StockName = stockInOrderRBO.StockName;
                        stockInOrderDescVo.StockCustomerId = stockInOrderRBO.StockCustomerId;
                        stockInOrderDescVo.StockCustomerName = stockInOrderRBO.StockCustomerName;
                        // Nullable server values become the default of their underlying type
                        // through GetValueOrDefault, so a missing Status, Source, Amount or volume
                        // arrives as that default and not as null.
                        stockInOrderDescVo.Status = stockInOrderRBO.Status.GetValueOrDefault();
                        stockInOrderDescVo.OrderTime = stockInOrderRBO.OrderTime;
                        stockInOrderDescVo.Sn = stockInOrderRBO.Sn;
                        stockInOrderDescVo.Source = stockInOrderRBO.Source.GetValueOrDefault();
                        stockInOrderDescVo.ProductId = stockInOrderItemRBO.ProductId;
                        stockInOrderDescVo.ProductName = stockInOrderItemRBO.ProductName;
                        stockInOrderDescVo.Amount = stockInOrderItemRBO.Amount.GetValueOrDefault();
                        stockInOrderDescVo.SingleVolume = stockInOrderItemRBO.SingleVolume.GetValueOrDefault();
                        stockInOrderDescVo.Volume = stockInOrderItemRBO.Volume.GetValueOrDefault();
                        stockInOrderDescVo.Tonnage = stockInOrderItemRBO.Tonnage.GetValueOrDefault();
                        stockInOrderDescVoList.Add(stockInOrderDescVo);
                    }
                }
            }
            // An empty list is still a success, for example when no order has items.
            return BizVo.Success(stockInOrderDescVoList);
        }

        /// <summary>
        /// Takes the same filters as GetAllByPage but no paging, and returns one set of totals from
        /// ListSummary.
        /// </summary>
        public BizVo<StockInOrderDescSummaryVo> GetAllSummary(string sTime, string eTime, string keyword, int status, List<string> stockIdList, List<string> customerIdList, List<string> productIdList)
        {

            // Only the filter fields are set; PageIndex and PageSize are left untouched on this
            // request.
            ScanStockInOrderRDTO scanStockInOrderRDTO = new ScanStockInOrderRDTO();
            scanStockInOrderRDTO.StartTime = sTime;
            scanStockInOrderRDTO.EndTime = eTime;
            scanStockInOrderRDTO.Keyword = keyword;
            scanStockInOrderRDTO.Status = status;
            scanStockInOrderRDTO.StockIdList = stockIdList;
            scanStockInOrderRDTO.CustomIdList = customerIdList;
            scanStockInOrderRDTO.ProductIdList = productIdList;

            // ListSummary is checked with the same four steps as the paged list.
            var httpResponse = StockInOrderHttpService.ListSummary(scanStockInOrderRDTO);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderDescSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderDescSummaryVo>("服务器发生错了");
            }

            HttpRemote<StockInOrderListSummaryRBO> httpRemote = httpResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<StockInOrderDescSummaryVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<StockInOrderDescSummaryVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // Data is read without a null check. Each total then falls back to its type's default
            // when the server leaves it null.
            StockInOrderListSummaryRBO stockInOrderListSummaryRBO = httpRemote.Data;

            // The server's TotalInTonnage value goes into the view property spelled
            // TotalInTunnage.
            StockInOrderDescSummaryVo stockInOrderDescSummaryVo = new StockInOrderDescSummaryVo()
            {
                TotalOrderNumber = stockInOrderListSummaryRBO.TotalOrderNumber.GetValueOrDefault(),
                TotalProductNumber = stockInOrderListSummaryRBO.TotalProductNumber.GetValueOrDefault(),
                TotalCustomerNumber = stockInOrderListSummaryRBO.TotalCustomerNumber.GetValueOrDefault(),
                TotalInAmount = stockInOrderListSummaryRBO.TotalInAmount.GetValueOrDefault(),
                TotalStockNumber = stockInOrderListSummaryRBO.TotalStockNumber.GetValueOrDefault(),
                TotalInVolume = stockInOrderListSummaryRBO.TotalInVolume.GetValueOrDefault(),
                TotalInTunnage = stockInOrderListSummaryRBO.TotalInTonnage.GetValueOrDefault()
            };

            return BizVo.Success(stockInOrderDescSummaryVo);
        }

        /// <summary>
        /// Loads one order by id through View and maps it, with its items, into an editable
        /// StockInOrderVo.
        /// </summary>
        public BizVo<StockInOrderVo> GetStockInOrder(string id)
        {
            // The id is passed straight to the HTTP service, with no check for null or blank.
            var httpResponse = StockInOrderHttpService.View(id);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderVo>("服务器发生错了");
            }

            HttpRemote<StockInOrderRBO> httpRemote = httpResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<StockInOrderVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<StockInOrderVo>(httpRemote.Code, httpRemote.Mistake);
            }
            StockInOrderRBO stockInOrderRBO = httpRemote.Data;

            // Copies the header fields. This is the one mapping of the three single-order loaders
            // that also copies StockCustomerPhone.
            StockInOrderVo stockInOrderVo = new StockInOrderVo()
            {
                Id = stockInOrderRBO.Id,
                Sn = stockInOrderRBO.Sn,
                StockId = stockInOrderRBO.StockId,
                StockName = stockInOrderRBO.StockName,
                StockCustomerId = stockInOrderRBO.StockCustomerId,
                StockCustomerName = stockInOrderRBO.StockCustomerName,
                StockCustomerPhone = stockInOrderRBO.StockCustomerPhone,
                OrderTime = stockInOrderRBO.OrderTime,
                AccountId = stockInOrderRBO.AccountId,
                AccountName = stockInOrderRBO.AccountName,
                Source = stockInOrderRBO.Source.GetValueOrDefault(),
                Status = stockInOrderRBO.Status.GetValueOrDefault(),
                Remark = stockInOrderRBO.Remark,
                OtherPrice = stockInOrderRBO.OtherPrice,
                WorkerId = stockInOrderRBO.WorkerId,
                WorkerName = stockInOrderRBO.WorkerName,
                AddTime = stockInOrderRBO.AddTime,
                LastUpdateTime = stockInOrderRBO.LastUpdateTime
            };

            // The item list is iterated directly, so this mapping expects the server to send a
            // list, even an empty one.
            List<StockInOrderItemRBO> stockInOrderItemRBOList = stockInOrderRBO.StockOrderItemList;

            List<StockInOrderItemVo> stockInOrderItemVoList = new List<StockInOrderItemVo>();

            foreach (StockInOrderItemRBO stockInOrderItemRBO in stockInOrderItemRBOList)
            {
                // Item Sequence and the numeric quantities default when null. Tonnage is not
                // copied into the item view here, unlike the flattened list rows.
                StockInOrderItemVo stockInOrderItemVo = new StockInOrderItemVo()
                {
                    Id = stockInOrderItemRBO.Id,
                    Sequence = stockInOrderItemRBO.Sequence.GetValueOrDefault(),
                    ProductId = stockInOrderItemRBO.ProductId,
                    ProductName = stockInOrderItemRBO.ProductName,
                    OrderId = stockInOrderItemRBO.OrderId,
                    OrderSn = stockInOrderItemRBO.OrderSn,
                    Amount = stockInOrderItemRBO.Amount.GetValueOrDefault(),
                    SingleVolume = stockInOrderItemRBO.SingleVolume.GetValueOrDefault(),
                    Volume = stockInOrderItemRBO.Volume.GetValueOrDefault(),
                    AddTime = stockInOrderItemRBO.AddTime,
                    LastUpdateTime = stockInOrderItemRBO.LastUpdateTime
                };
                stockInOrderItemVoList.Add(stockInOrderItemVo);
            }
            // The new list replaces whatever item list the view object held, so the item order
            // follows the server's order.
            stockInOrderVo.StockInOrderItemList = stockInOrderItemVoList;
            return BizVo.Success(stockInOrderVo);
        }


        /// <summary>
        /// Same mapping as GetStockInOrder, but the data comes from the HTTP service's Fetch call.
        /// </summary>
        public BizVo<StockInOrderVo> FetchStockInOrder(string id)
        {
            var httpResponse = StockInOrderHttpService.Fetch(id);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderVo>("服务器发生错了");
            }

            HttpRemote<StockInOrderRBO> httpRemote = httpResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<StockInOrderVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<StockInOrderVo>(httpRemote.Code, httpRemote.Mistake);
            }
            StockInOrderRBO stockInOrderRBO = httpRemote.Data;

            // Unlike GetStockInOrder, StockCustomerPhone is not set in this mapping.
            StockInOrderVo stockInOrderVo = new StockInOrderVo()
            {
                Id = stockInOrderRBO.Id,
                Sn = stockInOrderRBO.Sn,
                StockId = stockInOrderRBO.StockId,
                StockName = stockInOrderRBO.StockName,
                StockCustomerId = stockInOrderRBO.StockCustomerId,
                StockCustomerName = stockInOrderRBO.StockCustomerName,
                OrderTime = stockInOrderRBO.OrderTime,
                AccountId = stockInOrderRBO.AccountId,
                AccountName = stockInOrderRBO.AccountName,
                Source = stockInOrderRBO.Source.GetValueOrDefault(),
                Status = stockInOrderRBO.Status.GetValueOrDefault(),
                Remark = stockInOrderRBO.Remark,
                OtherPrice = stockInOrderRBO.OtherPrice,
                WorkerId = stockInOrderRBO.WorkerId,
                WorkerName = stockInOrderRBO.WorkerName,
                AddTime = stockInOrderRBO.AddTime,
                LastUpdateTime = stockInOrderRBO.LastUpdateTime
            };

            List<StockInOrderItemRBO> stockInOrderItemRBOList = stockInOrderRBO.StockOrderItemList;

            List<StockInOrderItemVo> stockInOrderItemVoList = new List<StockInOrderItemVo>();

            // The items map field for field as in GetStockInOrder.
            foreach (StockInOrderItemRBO stockInOrderItemRBO in stockInOrderItemRBOList)
            {
                StockInOrderItemVo stockInOrderItemVo = new StockInOrderItemVo()
                {
                    Id = stockInOrderItemRBO.Id,
                    Sequence = stockInOrderItemRBO.Sequence.GetValueOrDefault(),
                    ProductId = stockInOrderItemRBO.ProductId,
                    ProductName = stockInOrderItemRBO.ProductName,
                    OrderId = stockInOrderItemRBO.OrderId,
                    OrderSn = stockInOrderItemRBO.OrderSn,
                    Amount = stockInOrderItemRBO.Amount.GetValueOrDefault(),
                    SingleVolume = stockInOrderItemRBO.SingleVolume.GetValueOrDefault(),
                    Volume = stockInOrderItemRBO.Volume.GetValueOrDefault(),
                    AddTime = stockInOrderItemRBO.AddTime,
                    LastUpdateTime = stockInOrderItemRBO.LastUpdateTime
                };
                stockInOrderItemVoList.Add(stockInOrderItemVo);
            }
            stockInOrderVo.StockInOrderItemList = stockInOrderItemVoList;
            return BizVo.Success(stockInOrderVo);
        }


        /// <summary>
        /// Maps the result of the HTTP service's Copy call for an existing order id into a
        /// StockInOrderVo. The mapping is the same as FetchStockInOrder.
        /// </summary>
        public BizVo<StockInOrderVo> CopyStockInOrder(string id)
        {
            var httpResponse = StockInOrderHttpService.Copy(id);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<StockInOrderVo>("服务器发生错了");
            }

            HttpRemote<StockInOrderRBO> httpRemote = httpResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<StockInOrderVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<StockInOrderVo>(httpRemote.Code, httpRemote.Mistake);
            }
            StockInOrderRBO stockInOrderRBO = httpRemote.Data;

            // As in FetchStockInOrder, StockCustomerPhone is not set here.
            StockInOrderVo stockInOrderVo = new StockInOrderVo()
            {
                Id = stockInOrderRBO.Id,
                Sn = stockInOrderRBO.Sn,
                StockId = stockInOrderRBO.StockId,
                StockName = stockInOrderRBO.StockName,
                StockCustomerId = stockInOrderRBO.StockCustomerId,
                StockCustomerName = stockInOrderRBO.StockCustomerName,
                OrderTime = stockInOrderRBO.OrderTime,
                AccountId = stockInOrderRBO.AccountId,
                AccountName = stockInOrderRBO.AccountName,
                Source = stockInOrderRBO.Source.GetValueOrDefault(),
                Status = stockInOrderRBO.Status.GetValueOrDefault(),
                Remark = stockInOrderRBO.Remark,
                OtherPrice = stockInOrderRBO.OtherPrice,
                WorkerId = stockInOrderRBO.WorkerId,
                WorkerName = stockInOrderRBO.WorkerName,
                AddTime = stockInOrderRBO.AddTime,
                LastUpdateTime = stockInOrderRBO.LastUpdateTime
            };

            List<StockInOrderItemRBO> stockInOrderItemRBOList = stockInOrderRBO.StockOrderItemList;

            List<StockInOrderItemVo> stockInOrderItemVoList = new List<StockInOrderItemVo>();

            foreach (StockInOrderItemRBO stockInOrderItemRBO in stockInOrderItemRBOList)
            {
                StockInOrderItemVo stockInOrderItemVo = new StockInOrderItemVo()
                {
                    Id = stockInOrderItemRBO.Id,
                    Sequence = stockInOrderItemRBO.Sequence.GetValueOrDefault(),
                    ProductId = stockInOrderItemRBO.ProductId,
                    ProductName = stockInOrderItemRBO.ProductName,
                    OrderId = stockInOrderItemRBO.OrderId,
                    OrderSn = stockInOrderItemRBO.OrderSn,
                    Amount = stockInOrderItemRBO.Amount.GetValueOrDefault(),
                    SingleVolume = stockInOrderItemRBO.SingleVolume.GetValueOrDefault(),
                    Volume = stockInOrderItemRBO.Volume.GetValueOrDefault(),
                    AddTime = stockInOrderItemRBO.AddTime,
                    LastUpdateTime = stockInOrderItemRBO.LastUpdateTime
                };
                stockInOrderItemVoList.Add(stockInOrderItemVo);
            }
            stockInOrderVo.StockInOrderItemList = stockInOrderItemVoList;
            return BizVo.Success(stockInOrderVo);
        }

        /// <summary>
        /// Submits a new stock-in order built from the view object. On success it returns the
        /// string the server puts in Data.
        /// </summary>
        public BizVo<string> AddStockInOrder(StockInOrderVo stockInOrderVo)
        {
            AddStockInOrderRDTO addStockInOrderRDTO = new AddStockInOrderRDTO();
            // The view's Id is sent as HangId, so an order loaded earlier keeps its id in the
            // request.
            addStockInOrderRDTO.HangId = stockInOrderVo.Id;
            addStockInOrderRDTO.StockId = stockInOrderVo.StockId;
            addStockInOrderRDTO.StockCustomerId = stockInOrderVo.StockCustomerId;
            addStockInOrderRDTO.AccountId = stockInOrderVo.AccountId;
            addStockInOrderRDTO.OrderTime = stockInOrderVo.OrderTime;
            addStockInOrderRDTO.Remark = stockInOrderVo.Remark;
            addStockInOrderRDTO.OtherPrice = stockInOrderVo.OtherPrice;

            // Items are read before the check below, but no request is sent until the check
            // passes.
            List<StockInOrderItemVo> stockInOrderItemVoList = stockInOrderVo.StockInOrderItemList;

            List<AddStockInOrderItemRDTO> addStockInOrderItemRDTOList = new List<AddStockInOrderItemRDTO>();

            // A null or empty item list fails locally with a fixed message, and the server is
            // never called.
            if (stockInOrderItemVoList == null || stockInOrderItemVoList.Count == 0)
            {
                return BizVo.Failure<string>("入库商品不能为空");
            }

            // Only ProductId, Amount and SingleVolume go to the server for each item. Volume,
            // tonnage and item ids from the view are not sent.
            foreach (var stockInOrderItemVo in stockInOrderItemVoList)
            {
                AddStockInOrderItemRDTO addStockInOrderItemRDTO = new AddStockInOrderItemRDTO();
                addStockInOrderItemRDTO.ProductId = stockInOrderItemVo.ProductId;
                addStockInOrderItemRDTO.Amount = stockInOrderItemVo.Amount;
                addStockInOrderItemRDTO.SingleVolume = stockInOrderItemVo.SingleVolume;
                addStockInOrderItemRDTOList.Add(addStockInOrderItemRDTO);
            }

            addStockInOrderRDTO.StockOrderItemList = addStockInOrderItemRDTOList;

            // The finished request goes through Add and is checked with the same four steps as the
            // read calls.
            var httpResponse = StockInOrderHttpService.Add(addStockInOrderRDTO);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }

            HttpRemote<string> httpRemote = httpResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
            }

            // The server's Data string is returned as the result; the code does not read or check
            // it.
            return BizVo.Success(httpRemote.Data);
        }

        /// <summary>
        /// Builds the same request as AddStockInOrder, field for field, but sends it through Hang
        /// instead of Add.
        /// </summary>
        public BizVo<string> HangStockInOrder(StockInOrderVo stockInOrderVo)
        {
            AddStockInOrderRDTO addStockInOrderRDTO = new AddStockInOrderRDTO();
            addStockInOrderRDTO.HangId = stockInOrderVo.Id;
            addStockInOrderRDTO.StockId = stockInOrderVo.StockId;
            addStockInOrderRDTO.StockCustomerId = stockInOrderVo.StockCustomerId;
            addStockInOrderRDTO.AccountId = stockInOrderVo.AccountId;
            addStockInOrderRDTO.OrderTime = stockInOrderVo.OrderTime;
            addStockInOrderRDTO.Remark = stockInOrderVo.Remark;
            addStockInOrderRDTO.OtherPrice = stockInOrderVo.OtherPrice;

            List<StockInOrderItemVo> stockInOrderItemVoList = stockInOrderVo.StockInOrderItemList;

            List<AddStockInOrderItemRDTO> addStockInOrderItemRDTOList = new List<AddStockInOrderItemRDTO>();

            // There is no emptiness check here, so an empty item list is sent to the server as is.
            foreach (var stockInOrderItemVo in stockInOrderItemVoList)
            {
                AddStockInOrderItemRDTO addStockInOrderItemRDTO = new AddStockInOrderItemRDTO();
                addStockInOrderItemRDTO.ProductId = stockInOrderItemVo.ProductId;
                addStockInOrderItemRDTO.Amount = stockInOrderItemVo.Amount;
                addStockInOrderItemRDTO.SingleVolume = stockInOrderItemVo.SingleVolume;
                addStockInOrderItemRDTOList.Add(addStockInOrderItemRDTO);
            }

            addStockInOrderRDTO.StockOrderItemList = addStockInOrderItemRDTOList;

            // Only the endpoint differs from AddStockInOrder; the reply is checked the same way.
            var httpResponse = StockInOrderHttpService.Hang(addStockInOrderRDTO);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }

            HttpRemote<string> httpRemote = httpResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
            }

            return BizVo.Success(httpRemote.Data);
        }

        /// <summary>
        /// Sends the order id to the HTTP service's Back call and reports only success or failure,
        /// since the reply carries no data.
        /// </summary>
        public BizVo CancelStockInOrder(string id)
        {
            // Uses the non-generic response and envelope types, so there is no Data to read.
            var httpResponse = StockInOrderHttpService.Back(id);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure("服务器发生错了");
            }

            HttpRemote httpRemote = httpResponse.Body;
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
        /// Builds a delete request for the id and sends it through Del. The result carries no data.
        /// </summary>
        public BizVo DeleteStockInOrder(string id)
        {
            DelStockInOrderRDTO delStockInOrderRDTO = new DelStockInOrderRDTO();

            delStockInOrderRDTO.Id = id;
            
            // Deleted is set to 1, and an empty item list is sent with it.
            delStockInOrderRDTO.Deleted = 1;

            // A new empty list is sent, not null, so the request always has the item field
            // present.
            delStockInOrderRDTO.StockOrderItemList = new List<DelStockInOrderItemRDTO>();

            var httpResponse = StockInOrderHttpService.Del(delStockInOrderRDTO);

            if (httpResponse == null || 408 == (int)httpResponse.StatusCode)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (200 != (int)httpResponse.StatusCode)
            {
                return BizVo.Failure("服务器发生错了");
            }

            HttpRemote httpRemote = httpResponse.Body;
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
        /// Prints one stock-in order as a bordered table: order header rows, an item table, an
        /// optional totals row, optional company rows and a footer. Any failure before printing
        /// starts comes back as a BizVo failure, not an exception.
        /// </summary>
        public BizVo PrintStockInOrder(StockInOrderPrintVo stockInOrderPrintVo)
        {
            // Printer settings come from the purchaser configuration. If that load fails, its code
            // and message are passed on unchanged.
            var bizVo = GBiz.PurchaserConfigService.GetPrinter();
            if (!bizVo.Flag)
            {
                return BizVo.Failure(bizVo.Code, bizVo.Mistake);
            }
            var printerVo = bizVo.Data;
            // Both the printer name and the driver type must be set. Without either one, printing
            // stops with a message telling the user to configure it.
            if (string.IsNullOrWhiteSpace(printerVo.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }
            if (string.IsNullOrWhiteSpace(printerVo.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }

            var printerDev = printerVo.SmallPrinterName;
            var printerDriver = printerVo.PrinterDriver;
            // SmallPageType is cast to PaperWidth when the printer is created, so the stored value
            // must be one of that enum's values.
            var printerWidth = printerVo.SmallPageType;
            // Missing margins fall back to 0, which puts the output at the printer's origin.
            var offsetX = printerVo.SmallLeftMargin.GetValueOrDefault();
            var offsetY = printerVo.SmallTopMargin.GetValueOrDefault();

            // The last argument is passed as null.
            var printer = PrinterFactory.GetPrinter(printerDev, offsetX, offsetY, (PaperWidth)printerWidth, null);

            // All table borders below use this pen, so they print as solid lines.
            printer.DefaultPen.DashStyle = DashStyle.Solid;

            printer.IsAutoRefreshRowWidth = false;

            // 打印份数:
            if (printerDriver == "SmallPrinter")
            {
                // Only the "SmallPrinter" driver uses the configured copy count, cast to short.
                // For example, a count of 2 prints the receipt twice.
                printer.PageCount = (short)printerVo.SmallPrinterCount;
            }
            else
            {
                // 打印机单据只打印一份
                printer.PageCount = 1;
            }

            // The session authority is read once here and supplies the company name, address,
            // phone and worker name in the footer rows.
            AuthorityLite authorityLite = LocalSession.Authority;

            // Value cells and all item-table cells pass "*" as their width argument, while labels
            // pass the fixed "96" below.
            const string Star = "*";
            // Label width and font size are shared by every two-column row so the labels line up.
            string labelWidth = "96";
            int fSize = 11;
            Boundary boundary;

            // Title at size 14, then a blank spacer of "25" before the table starts.
            printer.PrintText("入库单", Star, new Boundary(0), 14, Align.Center);
            printer.NewRow();

            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            // The same 4-unit left and right padding is used for every cell below.
            boundary = new Boundary(0, 4, 0, 4);

            printer.PrintHorizontalLineWidthPen();

            // Each header row follows one pattern: new row, border, label, border, value, border,
            // new row, then a horizontal line that closes the row.
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户姓名", labelWidth, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // A blank customer name prints as an empty cell instead of failing, and the other text
            // fields below are handled the same way.
            printer.PrintText(CommonUtils.DefaultIfBlank(stockInOrderPrintVo.StockCustomerName, ""), Star, boundary, fSize, Align.Left);
            printer.PrintVerticalLineWidthPen();

            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("客户电话", labelWidth, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(stockInOrderPrintVo.StockCustomerPhone, ""), Star, boundary, fSize, Align.Left);
            printer.PrintVerticalLineWidthPen();

            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("仓库名称", labelWidth, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(stockInOrderPrintVo.StockName, ""), Star, boundary, fSize, Align.Left);
            printer.PrintVerticalLineWidthPen();

            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("单据编号", labelWidth, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(stockInOrderPrintVo.Sn, ""), Star, boundary, fSize, Align.Left);
            printer.PrintVerticalLineWidthPen();

            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("入库时间", labelWidth, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(stockInOrderPrintVo.OrderTime, ""), Star, boundary, fSize, Align.Left);
            printer.PrintVerticalLineWidthPen();

            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("其他费用", labelWidth, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            // OtherPrice is turned into text with Convert.ToString, so its printed format follows
            // that call.
            printer.PrintText(Convert.ToString(stockInOrderPrintVo.OtherPrice), Star, boundary, fSize, Align.Left);
            printer.PrintVerticalLineWidthPen();

            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();

            printer.NewRow();
            // A "25" spacer separates the header block from the item table.
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();

            boundary = new Boundary(0, 4, 0, 4);

            // The item table has five columns: product, quantity, per-piece value, weight and
            // tonnage. The header row is built with the same border pattern.
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("商品", Star, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("数量", Star, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("每件", Star, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("重量", Star, boundary, fSize, Align.Center);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("吨数", Star, boundary, fSize, Align.Center);

            printer.PrintVerticalLineWidthPen();

            printer.NewRow();

            printer.PrintHorizontalLineWidthPen();

            // Each item adds a new row and a horizontal line before its cells, then a new row and
            // a line after them.
            foreach (var stockInOrderItemPrintVo in stockInOrderPrintVo.StockInOrderItemList)
            {
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();
                // A null product name prints as a single space, so the cell keeps its place in the
                // row.
                printer.PrintText(StringUtils.DefaultOfNull(stockInOrderItemPrintVo.ProductName, " "), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockInOrderItemPrintVo.Amount), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockInOrderItemPrintVo.SingleVolume), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockInOrderItemPrintVo.Volume), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();

                // Tonnage is worked out from Volume with CalcUtils.Tonnage at print time; no
                // stored tonnage is read.
                printer.PrintText(Convert.ToString(CalcUtils.Tonnage(stockInOrderItemPrintVo.Volume)), Star, boundary, fSize, Align.Center);

                printer.PrintVerticalLineWidthPen();

                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();

            }

            // The totals row is printed only when a sum object is supplied. Without it the table
            // ends after the last item.
            StockInOrderItemPrintSumVo stockInOrderItemPrintSumVo = stockInOrderPrintVo.StockInOrderItemPrintSum;

            if (stockInOrderItemPrintSumVo != null)
            {
                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
                printer.NewRow();

                printer.PrintVerticalLineWidthPen();
                printer.PrintText("合计", Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockInOrderItemPrintSumVo.TotalAmount), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                // The per-piece column stays blank in the totals row.
                printer.PrintText(Convert.ToString(" "), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(Convert.ToString(stockInOrderItemPrintSumVo.TotalVolume), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                // Total tonnage is also worked out from TotalVolume, in the same way as each item
                // row.
                printer.PrintText(Convert.ToString(CalcUtils.Tonnage(stockInOrderItemPrintSumVo.TotalVolume)), Star, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();

                printer.NewRow();

                printer.PrintHorizontalLineWidthPen();
            }

            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            boundary = new Boundary(0, 4, 0, 4);
            // The top border for the footer block is drawn only if at least one of the five footer
            // rows is enabled, so no stray line prints when none is.
            if (printerVo.SmallPrintCompanyNameChecked || printerVo.SmallPrintWorkerChecked ||
                printerVo.SmallPrintPhoneChecked || printerVo.SmallPrintAddressChecked || printerVo.SmallPrintRemarkChecked)
            {
                printer.PrintHorizontalLineWidthPen();
            }
            // 打印公司名称
            if (printerVo.SmallPrintCompanyNameChecked)
            {
                // Each enabled footer row uses the same label-and-value pattern as the header rows
                // and ends with its own bottom border.
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司名称", labelWidth, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authorityLite.CompanyName, Star, boundary, fSize, Align.Left);
                printer.PrintVerticalLineWidthPen();

                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }

            // 打印设置里面配置了打印公司地址、联系电话，则打印。
            if (printerVo.SmallPrintAddressChecked)
            {
                // The address row prints CompanyFullAddress from the session authority.
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("公司地址", labelWidth, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authorityLite.CompanyFullAddress, Star, boundary, fSize, Align.Left);
                printer.PrintVerticalLineWidthPen();

                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }

            if (printerVo.SmallPrintPhoneChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("联系电话", labelWidth, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authorityLite.CompanyContactPhone, Star, boundary, fSize, Align.Left);
                printer.PrintVerticalLineWidthPen();

                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }

            if (printerVo.SmallPrintWorkerChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("操作人员", labelWidth, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                printer.PrintText(authorityLite.WorkerName, Star, boundary, fSize, Align.Left);
                printer.PrintVerticalLineWidthPen();

                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }

            // 打印备注说明
            if (printerVo.SmallPrintRemarkChecked)
            {
                printer.NewRow();
                printer.PrintVerticalLineWidthPen();
                printer.PrintText("备注说明", labelWidth, boundary, fSize, Align.Center);
                printer.PrintVerticalLineWidthPen();
                // The remark comes from the print view, not from the session, and it is passed
                // without a blank-value default.
                printer.PrintText(stockInOrderPrintVo.Remark, Star, boundary, fSize, Align.Left);
                printer.PrintVerticalLineWidthPen();

                printer.NewRow();
                printer.PrintHorizontalLineWidthPen();
            }
            printer.NewRow();
            printer.PrintHorizontalBlank("25");
            printer.NewRow();

            // A fixed footer line is printed at font size 10 with zero padding, after a final "25"
            // spacer.
            var yinLiang = new Boundary(0);
            printer.PrintText("示例商贸 WWW.SAMPLETRADE.EXAMPLE", Star, yinLiang, 10, Align.Center);
            printer.NewRow();

            // Only Start is wrapped in the try block. Nothing is sent to the printer until it
            // runs, after the whole layout is built.
            try
            {
                printer.Start();
            }
            catch (System.Exception e)
            {
                // An exception thrown while printing becomes a failure that carries its message.
                return BizVo.Failure(e.Message);
            }

            // Success means Start returned without throwing.
            return BizVo.Success();
        }
    }
}
