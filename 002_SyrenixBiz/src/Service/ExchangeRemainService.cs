/*
 * Turns remote exchange-remain queries into view objects and returns them to the caller wrapped in
 * BizVo. Each public method fills a request object from its arguments, sends it through the
 * injected ExchangeRemainHttpService and checks the reply before touching any data. The check runs
 * in the same order in every method. A missing reply or a RequestTimeout status gives a
 * CommonRemoteTimeout failure, and any other non-OK status gives a generic failure. A null body is
 * reported as invalid data, and a body Code other than 1000 becomes a failure that carries the
 * server's own Code and Mistake. Only after that are the remote values copied into view objects,
 * with most nullable numbers turned into zero. Most methods come in pairs: a paged list and a
 * summary built from the same filters. They share no state apart from the injected HTTP service,
 * so they can be called in any order.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 兑换业务类
    /// </summary>
    [InjectService]
    public class ExchangeRemainService
    {
        /// <summary>
        /// Every method calls through this property. It is marked for injection and has a public
        /// setter, and none of the methods tests it for null, so it must be assigned before the
        /// first call.
        /// </summary>
        [InjectProperty]
        public ExchangeRemainHttpService ExchangeRemainHttpService { get; set; }

        #region 明细列表
        /// <summary>
        /// 分页查询明细列表
        /// </summary>
        /// <returns></returns>
        public BizVo<List<ShipperProductVo>> GetDetailByPage(string startTime, string endTime,List<string> shipperIdList,List<string> productIdList,int pageIndex = 1,int pageSize = 50)
        {
            // Returns one page of detail rows, filtered by a time window, shipper ids and product
            // ids. Each row carries a shipper, a product and their collect, sale and remain
            // figures. The list is created up front so that the null-Data branch further down can
            // return it empty as a success.
            List<ShipperProductVo> resultList = new List<ShipperProductVo>();

            // The time strings are forwarded exactly as the caller gave them, with no parsing,
            // format check or ordering check between start and end.
            ScanExchangeRemainDetailReqVO reqVo = new ScanExchangeRemainDetailReqVO();
            reqVo.StartTime = startTime;
            reqVo.EndTime = endTime;
            // The id lists are assigned as references rather than copied, so the request object
            // sees the caller's own list instances.
            reqVo.ShipperIdList = shipperIdList;
            reqVo.ProductIdList = productIdList;
            // pageIndex defaults to 1 and pageSize to 50. Neither is validated here, so 0 or a
            // negative value is sent as it stands.
            reqVo.PageIndex = pageIndex;
            reqVo.PageSize = pageSize;
            // This is a synchronous call. rr holds the HTTP status and the parsed reply body, and
            // a null rr is handled below exactly like a timeout.
            var rr = ExchangeRemainHttpService.DetailList(reqVo);
            // A null reply and an HTTP 408 are both treated as a connectivity problem. They are
            // reported with StateCode.CommonRemoteTimeout, which lets callers tell them apart from
            // server-side errors.
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ShipperProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // This test runs only after the timeout test, so a 408 never reaches it. Every other
            // status except 200 ends here, with a message and no specific state code.
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                // This failure carries only a message, unlike the timeout branch above, which also
                // passes a state code.
                return BizVo.Failure<List<ShipperProductVo>>("服务器发生错了");
            }
            // The body is an envelope with its own Code, Mistake and Data. It is separate from the
            // HTTP status, so a 200 reply can still carry a business error.
            var respVo = rr.Body;
            if (respVo == null)
            {
                // A 200 reply without an envelope is reported as invalid data, not as an empty
                // result.
                return BizVo.Failure<List<ShipperProductVo>>("服务器发生错了,原因：无效数据");
            }

            // Mapping continues only when the envelope Code is 1000. Any other value is returned
            // as the failure's state code, with Mistake as the message. For example, Code 2001
            // becomes Failure(2001, Mistake).
            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ShipperProductVo>>(respVo.Code, respVo.Mistake);
            }

            // A successful reply whose Data is null counts as a valid empty page, so the empty
            // list built at the top is returned as a success.
            if (respVo.Data == null)
            {
                return BizVo.Success<List<ShipperProductVo>>(resultList);
            }

            // Rows are copied in the order the server sent them. No sorting, filtering or removal
            // of duplicates happens here.
            foreach (var item in respVo.Data)
            {
                ShipperProductVo vo = new ShipperProductVo();
                // Ids and names are copied unchanged, so a null name from the server stays null in
                // the view object.
                vo.ShipperId = item.ShipperId;
                vo.ShipperName = item.ShipperName;

                vo.ProductId = item.ProductId;
                vo.ProductName = item.ProductName;

                // Each nullable figure turns null into zero. A null CollectVolume becomes 0.0 and
                // 12.5 stays 12.5. Afterwards a caller cannot tell a missing figure from a real
                // zero.
                vo.CollectVolume = (item.CollectVolume == null ? default(double) : item.CollectVolume.Value);
                // Prices use decimal and volumes use double, following the remote types.
                // default(decimal) is 0m.
                vo.CollectPrice = (item.CollectPrice == null ? default(decimal) : item.CollectPrice.Value);
                // The average price is taken as the server sent it. It is not worked out here from
                // CollectPrice and CollectVolume, so it is never recalculated when one of them is
                // zero.
                vo.CollectAvgPrice = (item.CollectAvgPrice == null ? default(decimal) : item.CollectAvgPrice.Value);

                // The sale figures follow the same rule as the collect figures: a null SaleVolume
                // gives 0.0 and a null SalePrice gives 0m.
                vo.SaleVolume = (item.SaleVolume == null ? default(double) : item.SaleVolume.Value);
                vo.SalePrice = (item.SalePrice == null ? default(decimal) : item.SalePrice.Value);
                vo.SaleAvgPrice = (item.SaleAvgPrice == null ? default(decimal) : item.SaleAvgPrice.Value);

                // The remain figures follow the same null-to-zero rule.
                vo.RemainVolume = (item.RemainVolume == null ? default(double) : item.RemainVolume.Value);
                vo.RemainPrice = (item.RemainPrice == null ? default(decimal) : item.RemainPrice.Value);
                // The remote RemainTonnage is written to the view property spelled RemainTunnage.
                vo.RemainTunnage = (item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value);
                vo.RemainAvgPrice = (item.RemainAvgPrice == null ? default(decimal) : item.RemainAvgPrice.Value);

                resultList.Add(vo);
            }

            // The list holds only this page's rows. Totals for the whole filter come from
            // GetDetailSummaryBy.
            return BizVo.Success<List<ShipperProductVo>>(resultList);
        }

        /// <summary>
        /// 求明细列表汇总数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <returns></returns>
        public BizVo<RemainDetailSummaryVo> GetDetailSummaryBy(string startTime, string endTime, List<string> shipperIdList, List<string> productIdList)
        {
            // Returns totals for the same filters as GetDetailByPage, without paging. resultVO is
            // created before the call but is returned only after every check on the reply passes.
            RemainDetailSummaryVo resultVO = new RemainDetailSummaryVo();

            // PageIndex and PageSize are not set here, so the request keeps whatever the new
            // object holds for them.
            ScanExchangeRemainDetailReqVO reqVo = new ScanExchangeRemainDetailReqVO();
            reqVo.StartTime = startTime;
            reqVo.EndTime = endTime;
            reqVo.ShipperIdList = shipperIdList;
            reqVo.ProductIdList = productIdList;

            // DetailListSummary takes the same request type as DetailList, so the list and the
            // summary can be given identical filter values.
            var rr = ExchangeRemainHttpService.DetailListSummary(reqVo);
            // This is the same four-step check on the reply as in the list methods, in the same
            // order and with the same messages.
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<RemainDetailSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<RemainDetailSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<RemainDetailSummaryVo>("服务器发生错了,原因：无效数据");
            }

            // From here on Data is read as a single summary object rather than a list.
            if (respVo.Code != 1000)
            {
                return BizVo.Failure<RemainDetailSummaryVo>(respVo.Code, respVo.Mistake);
            }

            var summaryRBO = respVo.Data;

            // Each total turns null into 0. A null CollectVolume gives TotalCollectVolume 0, while
            // a SaleVolume of 30 gives TotalSaleVolume 30.
            resultVO.TotalCollectVolume = summaryRBO.CollectVolume == null ? 0 : summaryRBO.CollectVolume.Value;
            resultVO.TotalCollectPrice = summaryRBO.CollectPrice == null ? 0 : summaryRBO.CollectPrice.Value;
            resultVO.TotalSaleVolume = summaryRBO.SaleVolume == null ? 0 : summaryRBO.SaleVolume.Value;
            resultVO.TotalSalePrice = summaryRBO.SalePrice == null ? 0 : summaryRBO.SalePrice.Value;
            // RemainVolume and RemainTonnage follow the same rule and fill TotalRemainVolume and
            // TotalRemainTonnage.
            resultVO.TotalRemainVolume = summaryRBO.RemainVolume == null ? 0 : summaryRBO.RemainVolume.Value;
            resultVO.TotalRemainTonnage = summaryRBO.RemainTonnage == null ? 0 : summaryRBO.RemainTonnage.Value;
            // ShipperCount, OrderCount and ProductCount go into TotalShipperNumber,
            // TotalOrderNumber and TotalProductNumber, and a null count gives 0.
            resultVO.TotalShipperNumber = summaryRBO.ShipperCount == null ? 0 : summaryRBO.ShipperCount.Value;
            resultVO.TotalOrderNumber = summaryRBO.OrderCount == null ? 0 : summaryRBO.OrderCount.Value;
            resultVO.TotalProductNumber = summaryRBO.ProductCount == null ? 0 : summaryRBO.ProductCount.Value;
            return BizVo.Success<RemainDetailSummaryVo>(resultVO);
        }
        #endregion

        #region 供应商列表
        /// <summary>
        /// 分页查询供应商结果列表
        /// </summary>
        /// <returns></returns>
        public BizVo<List<RemainShipperInfoVo>> GetRemainInfoByShipperPage(string keyword, int pageIndex = 1, int pageSize = 50)
        {
            // Returns one page of shippers filtered by a name keyword. Each row carries the
            // shipper's product count, feature count and remain figures.
            List<RemainShipperInfoVo> resultList = new List<RemainShipperInfoVo>();

            ScanExchangeRemainShipperNameRDTO reqVo = new ScanExchangeRemainShipperNameRDTO();
            // The keyword is sent as ShipperName unchanged. A null or empty keyword gets no
            // special handling here.
            reqVo.ShipperName = keyword;
            reqVo.PageIndex = pageIndex;
            reqVo.PageSize = pageSize;
            // ShipperList and ShipperListSummary take the same request type, so the keyword
            // filters both in the same way.
            var rr = ExchangeRemainHttpService.ShipperList(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<RemainShipperInfoVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<RemainShipperInfoVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<RemainShipperInfoVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                // The server's Code and Mistake are passed through unchanged, as in every other
                // method of this class.
                return BizVo.Failure<List<RemainShipperInfoVo>>(respVo.Code, respVo.Mistake);
            }

            // Creates one view object for each returned shipper, in the order the server sent
            // them.
            foreach (var item in respVo.Data)
            {
                RemainShipperInfoVo vo = new RemainShipperInfoVo();
                vo.ShipperId = item.ShipperId;
                vo.ShipperName = item.ShipperName;
                // The image URL is copied as a plain string, without any check or rewriting.
                vo.ShipperImgUrl = item.ShipperImgUrl;
                // The counts are ints that turn null into 0. A null ProductCount gives
                // ProductNumber 0, and 4 stays 4. FeatureCount goes into FeatureNumber in the same
                // way.
                vo.ProductNumber = item.ProductCount == null ? 0 : item.ProductCount.Value;
                vo.FeatureNumber = item.FeatureCount == null ? 0 : item.FeatureCount.Value;

                // Only the remain volume and tonnage are kept for a shipper row. Collect and sale
                // figures are not part of this view.
                vo.RemainVolume = (item.RemainVolume == null ? default(double) : item.RemainVolume.Value);
                vo.RemainTunnage = (item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value);

                resultList.Add(vo);
            }

            return BizVo.Success<List<RemainShipperInfoVo>>(resultList);
        }
        /// <summary>
        /// 求供应商汇总数据
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public BizVo<RemainShipperInfoSummaryVo> GetRemainInfoSummaryByShipper(string keyword)
        {
            // Returns totals across all shippers that match the keyword. Only ShipperName is set
            // on the request.
            RemainShipperInfoSummaryVo resultVO = new RemainShipperInfoSummaryVo();

            ScanExchangeRemainShipperNameRDTO reqVo = new ScanExchangeRemainShipperNameRDTO();
            reqVo.ShipperName = keyword;
            // This call uses the same request type as ShipperList, without the paging values.
            var rr = ExchangeRemainHttpService.ShipperListSummary(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<RemainShipperInfoSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<RemainShipperInfoSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<RemainShipperInfoSummaryVo>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<RemainShipperInfoSummaryVo>(respVo.Code, respVo.Mistake);
            }

            var summaryRBO = respVo.Data;

            // Only the product count, the shipper count and the remain figures are copied. This
            // summary type receives no collect or sale totals.
            resultVO.TotalProductNumber = summaryRBO.ProductCount == null ? 0 : summaryRBO.ProductCount.Value;
            resultVO.TotalShipperNumber = summaryRBO.ShipperCount == null ? 0 : summaryRBO.ShipperCount.Value;
            resultVO.TotalRemainVolume = summaryRBO.RemainVolume == null ? 0 : summaryRBO.RemainVolume.Value;
            // RemainTonnage goes into TotalRemainTunnage, and a null value gives 0.
            resultVO.TotalRemainTunnage = summaryRBO.RemainTonnage == null ? 0 : summaryRBO.RemainTonnage.Value;
            return BizVo.Success<RemainShipperInfoSummaryVo>(resultVO);
        }

        /// <summary>
        /// 根据供应商 ID 查询产品列表
        /// </summary>
        /// <param name="shipperId"></param>
        /// <returns></returns>
        public BizVo<List<ProductVo>> GetProductSimpleListByShipperId(string shipperId)
        {
            // Sends the bare shipperId rather than a request object. Returns a flat list of that
            // shipper's products, with no remain figures and no paging.
            var rr = ExchangeRemainHttpService.ListSimpleProductByShipper(shipperId);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ProductVo>>(respVo.Code, respVo.Mistake);
            }

            // The result list is built only after the checks pass. A null Data and an empty Data
            // both end in a successful empty list.
            var resultList = new List<ProductVo>();
            var productList = respVo.Data;
            // The Count > 0 test only skips the loop, because an empty Data already leaves the
            // list empty.
            if (productList != null
                && productList.Count > 0)
            {
                foreach (var item in productList)
                {
                    ProductVo customVo = new ProductVo();
                    customVo.Id = item.Id;
                    customVo.Name = item.Name;
                    // Enabled turns null into 1, not 0. A product whose flag the server leaves out
                    // therefore gets Enabled 1, while an explicit 0 is kept as 0.
                    customVo.Enabled = item.Enabled == null ? 1 : item.Enabled.Value;
                    // The remote ImgUrl is copied into ImageUrl.
                    customVo.ImageUrl = item.ImgUrl;

                    // The two timestamps are copied without conversion.
                    customVo.AddTime = item.AddTime;
                    customVo.LastUpdateTime = item.LastUpdateTime;

                    resultList.Add(customVo);
                }
            }
            return BizVo.Success<List<ProductVo>>(resultList);
        }

        /// <summary>
        /// 分页获取供应商详情
        /// </summary>
        /// <param name="shipperId"></param>
        /// <returns></returns>
        public BizVo<List<ShipperProductVo>> GetProductListByShipperId(string shipperId, List<string> productIdList, int pageIndex = 1, int pageSize = 50)
        {
            // Returns one page of per-product rows for a single shipper, optionally narrowed by
            // product ids. The rows carry volumes and tonnage only, so the price fields of
            // ShipperProductVo are not set here.
            ScanExchangeRemainShipperGatherRDTO reqRDTO = new ScanExchangeRemainShipperGatherRDTO();
            reqRDTO.ShipperId = shipperId;
            reqRDTO.ProductIdList = productIdList;
            reqRDTO.PageIndex = pageIndex;
            reqRDTO.PageSize = pageSize;

            // The request type is separate from the one GetDetailByPage uses. It carries a single
            // ShipperId instead of a shipper list.
            var rr = ExchangeRemainHttpService.ListGatherProductByShipper(reqRDTO);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ShipperProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ShipperProductVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ShipperProductVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ShipperProductVo>>(respVo.Code, respVo.Mistake);
            }

            // Built after the checks, so a null or empty Data gives a successful empty list.
            var resultList = new List<ShipperProductVo>();
            var dataLisst = respVo.Data;
            if (dataLisst != null
                && dataLisst.Count > 0)
            {
                foreach (var item in dataLisst)
                {
                    ShipperProductVo customVo = new ShipperProductVo();
                    // ShipperId and ShipperName are not filled, because the request already fixes
                    // the shipper and the caller holds shipperId.
                    customVo.ProductId = item.ProductId;
                    customVo.ProductName = item.ProductName;

                    // The four volume figures turn null into 0.0, following the same rule as the
                    // other row mappings.
                    customVo.CollectVolume = item.CollectVolume == null ? default(double) : item.CollectVolume.Value;
                    customVo.SaleVolume = item.SaleVolume == null ? default(double) : item.SaleVolume.Value;
                    customVo.RemainVolume = item.RemainVolume == null ? default(double) : item.RemainVolume.Value;
                    customVo.RemainTunnage = item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value;

                    resultList.Add(customVo);
                }
            }
            return BizVo.Success<List<ShipperProductVo>>(resultList);
        }
        /// <summary>
        /// 求供应商产品列表汇总数据
        /// </summary>
        /// <param name="shipperId"></param>
        /// <param name="productIdList"></param>
        /// <returns></returns>
        public BizVo<RemainDetailSummaryVo> GetProductListSummaryByShipperId(string shipperId, List<string> productIdList, int pageIndex = 1, int pageSize = 50)
        {
            // Returns totals for one shipper's products. Unlike most summary methods it forwards
            // pageIndex and pageSize, and their defaults of 1 and 50 match
            // GetProductListByShipperId, so both methods can be given the same arguments.
            RemainDetailSummaryVo resultVO = new RemainDetailSummaryVo();

            ScanExchangeRemainShipperGatherRDTO reqVo = new ScanExchangeRemainShipperGatherRDTO();
            reqVo.ShipperId = shipperId;
            reqVo.ProductIdList = productIdList;
            reqVo.PageIndex = pageIndex;
            reqVo.PageSize = pageSize;
            // This call uses the same request object type as ListGatherProductByShipper.
            var rr = ExchangeRemainHttpService.ListGatherProductSummaryByShipper(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<RemainDetailSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<RemainDetailSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<RemainDetailSummaryVo>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<RemainDetailSummaryVo>(respVo.Code, respVo.Mistake);
            }

            // Data is read here as a single summary object.
            var summaryRBO = respVo.Data;

            // Price totals and TotalShipperNumber are not set in this summary. Only volumes,
            // tonnage, the product count and the order count are copied, and each null becomes 0.
            resultVO.TotalCollectVolume = summaryRBO.CollectVolume == null ? 0 : summaryRBO.CollectVolume.Value;
            resultVO.TotalSaleVolume = summaryRBO.SaleVolume == null ? 0 : summaryRBO.SaleVolume.Value;
            resultVO.TotalRemainVolume = summaryRBO.RemainVolume == null ? 0 : summaryRBO.RemainVolume.Value;
            resultVO.TotalRemainTonnage = summaryRBO.RemainTonnage == null ? 0 : summaryRBO.RemainTonnage.Value;
            resultVO.TotalProductNumber = summaryRBO.ProductCount == null ? 0 : summaryRBO.ProductCount.Value;
            resultVO.TotalOrderNumber = summaryRBO.OrderCount == null ? 0 : summaryRBO.OrderCount.Value;
            return BizVo.Success<RemainDetailSummaryVo>(resultVO);
        }
        /// <summary>
        /// 获取产品的交易明细
        /// </summary>
        /// <param name="shipperId"></param>
        /// <param name="productId"></param>
        public BizVo<List<ProductExchangeOrderVo>> GetTraderListByShipperProduct(string shipperId, string productId, int pageIndex = 1, int pageSize = 50)
        {
            // Returns one page of orders for a single shipper and product as
            // ProductExchangeOrderVo. GetTraderListByProductShipper sends the same request to the
            // same endpoint and differs only in the view type it fills.
            ScanExchangeRemainTraderByProductShipperRDTO reqVo = new ScanExchangeRemainTraderByProductShipperRDTO();
            reqVo.ProductId = productId;
            reqVo.ShipperId = shipperId;
            reqVo.PageIndex = pageIndex;
            reqVo.PageSize = pageSize;

            // This is the same HTTP call as in GetTraderListByProductShipper.
            var rr = ExchangeRemainHttpService.ListTraderByProductShipper(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ProductExchangeOrderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ProductExchangeOrderVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ProductExchangeOrderVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ProductExchangeOrderVo>>(respVo.Code, respVo.Mistake);
            }

            var resultList = new List<ProductExchangeOrderVo>();
            // A null or empty Data gives a successful empty list.
            var tradeList = respVo.Data;
            if (tradeList != null
                && tradeList.Count > 0)
            {
                foreach (var item in tradeList)
                {
                    ProductExchangeOrderVo customVo = new ProductExchangeOrderVo();
                    // Id and Sn are copied unchanged.
                    customVo.Id = item.Id;
                    customVo.Sn = item.Sn;

                    // A null OrderType becomes 0. Any other integer is copied as it stands,
                    // without checking it against a set of known order types.
                    customVo.OrderType = item.OrderType == null ? default(int) : item.OrderType.Value;
                    // OrderTime is copied without conversion.
                    customVo.OrderTime = item.OrderTime;
                    // The remote Volume is exposed as TotalVolume, and null gives 0.0. The order's
                    // total tonnage is not copied into this view, only its remain tonnage.
                    customVo.TotalVolume = item.Volume == null ? default(double) : item.Volume.Value;
                    customVo.RemainVolume = item.RemainVolume == null ? default(double) : item.RemainVolume.Value;
                    customVo.RemainTonnage = item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value;

                    resultList.Add(customVo);
                }
            }

            return BizVo.Success<List<ProductExchangeOrderVo>>(resultList);
        }

        /// <summary>
        /// 求供应商指定产品的交易汇总
        /// </summary>
        /// <param name="shipperId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public BizVo<ProductExchangeOrderSummaryVo> GetTraderListSummaryByShipperProduct(string shipperId, string productId)
        {
            // Returns order totals for one shipper and product, without paging. Only ProductId and
            // ShipperId are set on the request.
            ScanExchangeRemainTraderByProductShipperRDTO reqVo = new ScanExchangeRemainTraderByProductShipperRDTO();
            reqVo.ProductId = productId;
            reqVo.ShipperId = shipperId;

            // GetTraderListSummaryByProductShipper makes the same call and copies the same four
            // fields into a different summary type.
            var rr = ExchangeRemainHttpService.ListTraderSummaryByProductShipper(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<ProductExchangeOrderSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<ProductExchangeOrderSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<ProductExchangeOrderSummaryVo>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<ProductExchangeOrderSummaryVo>(respVo.Code, respVo.Mistake);
            }

            var summaryRBO = respVo.Data;

            // totalVo is created before the null test, so a null Data still gives a success, with
            // the summary object left as it was constructed.
            ProductExchangeOrderSummaryVo totalVo = new ProductExchangeOrderSummaryVo();
            if (summaryRBO != null)
            {
                // These four fields are assigned directly, without the null-to-zero step used
                // elsewhere, so the remote types and the view types must stay assignable to each
                // other.
                totalVo.TotalCollectVolume = summaryRBO.TotalCollectVolume;
                totalVo.TotalSaleVolume = summaryRBO.TotalSaleVolume;
                totalVo.TotalOrderNumber = summaryRBO.TotalOrderNumber;
                totalVo.TotalRemainVolume = summaryRBO.TotalRemainVolume;
            }
            return BizVo.Success<ProductExchangeOrderSummaryVo>(totalVo);
        }
        #endregion

        #region 产品列表
        /// <summary>
        /// 分页查询产品结果列表
        /// </summary>
        /// <returns></returns>
        public BizVo<List<RemainProductInfoVo>> GetRemainProductByPage(string keyword, int pageIndex = 1, int pageSize = 50)
        {
            // Returns one page of products filtered by a name keyword. It is the product-side
            // counterpart of GetRemainInfoByShipperPage.
            List<RemainProductInfoVo> resultList = new List<RemainProductInfoVo>();

            ScanExchangeRemainProductNameRDTO reqVo = new ScanExchangeRemainProductNameRDTO();
            // The keyword is sent as ProductName unchanged.
            reqVo.ProductName = keyword;
            reqVo.PageIndex = pageIndex;
            reqVo.PageSize = pageSize;
            // ProductList and ProductListSummary take the same request type, so one keyword drives
            // both.
            var rr = ExchangeRemainHttpService.ProductList(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<RemainProductInfoVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<RemainProductInfoVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<RemainProductInfoVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<RemainProductInfoVo>>(respVo.Code, respVo.Mistake);
            }

            // Creates one view object for each returned product, in the order the server sent
            // them.
            foreach (var item in respVo.Data)
            {
                RemainProductInfoVo vo = new RemainProductInfoVo();
                vo.ProductId = item.ProductId;
                vo.ProductName = item.ProductName;
                // The image URL is copied as a plain string, without any change.
                vo.ProductImageUrl = item.ProductImageUrl;
                // ProductCount and ShipperCount go into ProductNumber and ShipperNumber, and a
                // null count gives 0.
                vo.ProductNumber = item.ProductCount == null ? 0 : item.ProductCount.Value;
                vo.ShipperNumber = item.ShipperCount == null ? 0 : item.ShipperCount.Value;

                // Only the remain volume and tonnage are kept for a product row, with null
                // becoming 0.0.
                vo.RemainVolume = (item.RemainVolume == null ? default(double) : item.RemainVolume.Value);
                vo.RemainTunnage = (item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value);

                resultList.Add(vo);
            }

            return BizVo.Success<List<RemainProductInfoVo>>(resultList);
        }
        /// <summary>
        /// 产品列表汇总数据
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public BizVo<RemainProductInfoSummaryVo> GetRemainProductSummaryBy(string keyword)
        {
            // Returns totals across all products that match the keyword. Only ProductName is set
            // on the request.
            RemainProductInfoSummaryVo resultVO = new RemainProductInfoSummaryVo();

            ScanExchangeRemainProductNameRDTO reqVo = new ScanExchangeRemainProductNameRDTO();
            reqVo.ProductName = keyword;
            var rr = ExchangeRemainHttpService.ProductListSummary(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<RemainProductInfoSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<RemainProductInfoSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<RemainProductInfoSummaryVo>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<RemainProductInfoSummaryVo>(respVo.Code, respVo.Mistake);
            }

            var summaryRBO = respVo.Data;

            // Only counts and remain figures are copied, and each null becomes 0. This summary
            // type receives no collect or sale totals.
            resultVO.TotalProductNumber = summaryRBO.ProductCount == null ? 0 : summaryRBO.ProductCount.Value;
            resultVO.TotalShipperNumber = summaryRBO.ShipperCount == null ? 0 : summaryRBO.ShipperCount.Value;
            resultVO.TotalRemainVolume = summaryRBO.RemainVolume == null ? 0 : summaryRBO.RemainVolume.Value;
            resultVO.TotalRemainTunnage = summaryRBO.RemainTonnage == null ? 0 : summaryRBO.RemainTonnage.Value;
            return BizVo.Success<RemainProductInfoSummaryVo>(resultVO);
        }


        /// <summary>
        /// 根据 产品ID 获取 供应商详情
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BizVo<List<ShipperProductVo>> GetDetailByProduct(string productId, List<string> shipperIdList, int pageIndex = 1, int pageSize = 50)
        {
            // Returns one page of per-shipper rows for a single product, optionally narrowed by
            // shipper ids. It mirrors GetProductListByShipperId with the roles of shipper and
            // product swapped.
            ScanExchangeRemainProductGatherRDTO reqRDTO = new ScanExchangeRemainProductGatherRDTO();
            reqRDTO.ProductId = productId;
            reqRDTO.ShipperIdList = shipperIdList;
            reqRDTO.PageIndex = pageIndex;
            reqRDTO.PageSize = pageSize;

            // The request carries one ProductId plus an optional shipper list, the reverse of the
            // request used by ListGatherProductByShipper.
            var rr = ExchangeRemainHttpService.ListGatherShipperByProduct(reqRDTO);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ShipperProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ShipperProductVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ShipperProductVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ShipperProductVo>>(respVo.Code, respVo.Mistake);
            }

            var resultList = new List<ShipperProductVo>();
            // A null or empty Data gives a successful empty list.
            var dataLisst = respVo.Data;
            if (dataLisst != null
                && dataLisst.Count > 0)
            {
                foreach (var item in dataLisst)
                {
                    ShipperProductVo customVo = new ShipperProductVo();
                    // ProductId and ProductName are not filled, because the request already fixes
                    // the product.
                    customVo.ShipperId = item.ShipperId;
                    customVo.ShipperName = item.ShipperName;

                    // Volumes and tonnage turn null into 0.0, and prices are not set for these
                    // rows.
                    customVo.CollectVolume = item.CollectVolume == null ? default(double) : item.CollectVolume.Value;
                    customVo.SaleVolume = item.SaleVolume == null ? default(double) : item.SaleVolume.Value;
                    customVo.RemainVolume = item.RemainVolume == null ? default(double) : item.RemainVolume.Value;
                    customVo.RemainTunnage = item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value;

                    resultList.Add(customVo);
                }
            }
            return BizVo.Success<List<ShipperProductVo>>(resultList);
        }
        /// <summary>
        /// 求产品的供应商汇总数据
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="shipperIdList"></param>
        /// <returns></returns>
        public BizVo<RemainDetailSummaryVo> GetDetailSummaryByProduct(string productId, List<string> shipperIdList)
        {
            // Returns totals for one product across shippers. No paging values are set on the
            // request.
            RemainDetailSummaryVo resultVO = new RemainDetailSummaryVo();

            ScanExchangeRemainProductGatherRDTO reqVo = new ScanExchangeRemainProductGatherRDTO();
            reqVo.ProductId = productId;
            reqVo.ShipperIdList = shipperIdList;
            var rr = ExchangeRemainHttpService.ListGatherShipperSummaryByProduct(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<RemainDetailSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<RemainDetailSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<RemainDetailSummaryVo>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<RemainDetailSummaryVo>(respVo.Code, respVo.Mistake);
            }

            // Data is read here as a single summary object.
            var summaryRBO = respVo.Data;

            // This uses the same field set as GetProductListSummaryByShipperId, except that
            // TotalShipperNumber takes the place of TotalProductNumber. Each null becomes 0.
            resultVO.TotalCollectVolume = summaryRBO.CollectVolume == null ? 0 : summaryRBO.CollectVolume.Value;
            resultVO.TotalSaleVolume = summaryRBO.SaleVolume == null ? 0 : summaryRBO.SaleVolume.Value;
            resultVO.TotalShipperNumber = summaryRBO.ShipperCount == null ? 0 : summaryRBO.ShipperCount.Value;
            resultVO.TotalRemainVolume = summaryRBO.RemainVolume == null ? 0 : summaryRBO.RemainVolume.Value;
            resultVO.TotalRemainTonnage = summaryRBO.RemainTonnage == null ? 0 : summaryRBO.RemainTonnage.Value;
            resultVO.TotalOrderNumber = summaryRBO.OrderCount == null ? 0 : summaryRBO.OrderCount.Value;
            return BizVo.Success<RemainDetailSummaryVo>(resultVO);
        }

        /// <summary>
        /// 根据产品 ID 获取供应商列表
        /// </summary>
        /// <returns></returns>
        public BizVo<List<ShipperVo>> GetShipperListByProduct(string productId)
        {
            // Sends the bare productId and returns that product's shippers as a flat list of ids
            // and names, without paging.
            var rr = ExchangeRemainHttpService.ListShipperByProduct(productId);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ShipperVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ShipperVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ShipperVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ShipperVo>>(respVo.Code, respVo.Mistake);
            }

            // A null or empty Data gives a successful empty list.
            var resultList = new List<ShipperVo>();
            var shipperList = respVo.Data;
            if (shipperList != null
                && shipperList.Count > 0)
            {
                foreach (var item in shipperList)
                {
                    ShipperVo customVo = new ShipperVo();
                    // Only Id and Name are copied into each ShipperVo.
                    customVo.Id = item.Id;
                    customVo.Name = item.Name;

                    resultList.Add(customVo);
                }
            }
            return BizVo.Success<List<ShipperVo>>(resultList);
        }

        /// <summary>
        /// 获取供应商的交易明细
        /// </summary>
        /// <param name="shipperId"></param>
        /// <param name="productId"></param>
        public BizVo<List<ShipperExchangeOrderVo>> GetTraderListByProductShipper(string shipperId, string productId, int pageIndex = 1, int pageSize = 50)
        {
            // Uses the same request and endpoint as GetTraderListByShipperProduct. The only
            // difference is the result type, ShipperExchangeOrderVo, which receives the same seven
            // fields.
            ScanExchangeRemainTraderByProductShipperRDTO reqVo = new ScanExchangeRemainTraderByProductShipperRDTO();
            reqVo.ProductId = productId;
            reqVo.ShipperId = shipperId;
            reqVo.PageIndex = pageIndex;
            reqVo.PageSize = pageSize;

            // This is the same HTTP call as in GetTraderListByShipperProduct, so the two methods
            // return the same rows for the same arguments.
            var rr = ExchangeRemainHttpService.ListTraderByProductShipper(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ShipperExchangeOrderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ShipperExchangeOrderVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ShipperExchangeOrderVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ShipperExchangeOrderVo>>(respVo.Code, respVo.Mistake);
            }

            var resultList = new List<ShipperExchangeOrderVo>();
            var tradeList = respVo.Data;
            if (tradeList != null
                && tradeList.Count > 0)
            {
                foreach (var item in tradeList)
                {
                    ShipperExchangeOrderVo customVo = new ShipperExchangeOrderVo();
                    customVo.Id = item.Id;
                    customVo.Sn = item.Sn;

                    // A null OrderType becomes 0, and any other value is copied unchanged.
                    customVo.OrderType = item.OrderType == null ? default(int) : item.OrderType.Value;
                    customVo.OrderTime = item.OrderTime;
                    // The remote Volume becomes TotalVolume, and the remain figures follow the
                    // usual null-to-zero rule.
                    customVo.TotalVolume = item.Volume == null ? default(double) : item.Volume.Value;
                    customVo.RemainVolume = item.RemainVolume == null ? default(double) : item.RemainVolume.Value;
                    customVo.RemainTonnage = item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value;

                    resultList.Add(customVo);
                }
            }

            return BizVo.Success<List<ShipperExchangeOrderVo>>(resultList);
        }

        /// <summary>
        /// 求供应商指定产品的交易汇总
        /// </summary>
        /// <param name="shipperId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public BizVo<ShipperExchangeOrderSummaryVo> GetTraderListSummaryByProductShipper(string shipperId, string productId)
        {
            // Returns order totals for one shipper and product, without paging, as
            // ShipperExchangeOrderSummaryVo.
            ScanExchangeRemainTraderByProductShipperRDTO reqVo = new ScanExchangeRemainTraderByProductShipperRDTO();
            reqVo.ProductId = productId;
            reqVo.ShipperId = shipperId;

            // This is the same summary call as in GetTraderListSummaryByShipperProduct.
            var rr = ExchangeRemainHttpService.ListTraderSummaryByProductShipper(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<ShipperExchangeOrderSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<ShipperExchangeOrderSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<ShipperExchangeOrderSummaryVo>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<ShipperExchangeOrderSummaryVo>(respVo.Code, respVo.Mistake);
            }

            var summaryRBO = respVo.Data;

            // Created before the null test, so a null Data still gives a success with an untouched
            // summary object.
            ShipperExchangeOrderSummaryVo totalVo = new ShipperExchangeOrderSummaryVo();
            if (summaryRBO != null)
            {
                // The four totals are assigned directly, without any null-to-zero step.
                totalVo.TotalCollectVolume = summaryRBO.TotalCollectVolume;
                totalVo.TotalSaleVolume = summaryRBO.TotalSaleVolume;
                totalVo.TotalOrderNumber = summaryRBO.TotalOrderNumber;
                totalVo.TotalRemainVolume = summaryRBO.TotalRemainVolume;
            }
            return BizVo.Success<ShipperExchangeOrderSummaryVo>(totalVo);
        }
        #endregion

        #region 交易列表
        /// <summary>
        /// 分页查询交易列表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <param name="orderTypeList"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BizVo<List<ExchangeOrderTraderVo>> GetTraderListBy(string startTime, string endTime, List<string> shipperIdList, List<string> productIdList, List<int> orderTypeList, int pageIndex = 1, int pageSize = 50)
        {
            // Returns one page of orders across shippers and products, filtered by a time window,
            // id lists and a list of order-type integers. Each row names both its shipper and its
            // product.
            ScanExchangeRemainTraderReqRO reqVo = new ScanExchangeRemainTraderReqRO();
            reqVo.StartTime = startTime;
            reqVo.EndTime = endTime;
            reqVo.ShipperIdList = shipperIdList;
            reqVo.ProductIdList = productIdList;
            // orderTypeList is forwarded unchanged. Its integers are compared remotely with the
            // same OrderType values that the rows carry.
            reqVo.OrderTypeList = orderTypeList;
            reqVo.PageIndex = pageIndex;
            reqVo.PageSize = pageSize;

            // TraderList and TraderListSummary take the same request type, so the list and the
            // summary can share every filter value.
            var rr = ExchangeRemainHttpService.TraderList(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ExchangeOrderTraderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ExchangeOrderTraderVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ExchangeOrderTraderVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ExchangeOrderTraderVo>>(respVo.Code, respVo.Mistake);
            }

            // Built after the checks. A null Data returns it empty as a success.
            List<ExchangeOrderTraderVo> resultList = new List<ExchangeOrderTraderVo>();
            if (respVo.Data == null)
            {
                return BizVo.Success<List<ExchangeOrderTraderVo>>(resultList);
            }
            foreach (var item in respVo.Data)
            {
                ExchangeOrderTraderVo vo = new ExchangeOrderTraderVo();
                vo.Id = item.Id;
                vo.ProductId = item.ProductId;
                vo.ProductName = item.ProductName;
                // OrderTime and Sn are copied without conversion.
                vo.OrderTime = item.OrderTime;
                // OrderType and Source both turn null into 0.
                vo.OrderType = item.OrderType == null ? default(int) : item.OrderType.Value;
                vo.Sn = item.Sn;
                vo.Source = item.Source == null ? default(int) : item.Source.Value;
                vo.ShipperId = item.ShipperId;
                vo.ShipperName = item.ShipperName;
                // Volume and Tonnage become TotalVolume and TotalTonnage. This is the only mapping
                // in the class that copies an order's total tonnage.
                vo.TotalVolume = item.Volume == null ? default(double) : item.Volume.Value;
                vo.TotalTonnage = item.Tonnage == null ? default(double) : item.Tonnage.Value;
                vo.RemainVolume = item.RemainVolume == null ? default(double) : item.RemainVolume.Value;
                // The remain figures follow the same null-to-zero rule.
                vo.RemainTonnage = item.RemainTonnage == null ? default(double) : item.RemainTonnage.Value;
                resultList.Add(vo);
            }
            return BizVo.Success<List<ExchangeOrderTraderVo>>(resultList);
        }

        /// <summary>
        /// 求交易列表汇总数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="shipperIdList"></param>
        /// <param name="productIdList"></param>
        /// <param name="orderTypeList"></param>
        /// <returns></returns>
        public BizVo<ExchangeOrderTraderSummaryVo> GetTraderSummaryBy(string startTime, string endTime, List<string> shipperIdList, List<string> productIdList, List<int> orderTypeList)
        {
            // Returns totals for the same filters as GetTraderListBy, without paging. The result
            // is split into collect and sale order counts and volumes, plus overall order, remain,
            // product and shipper totals.
            ExchangeOrderTraderSummaryVo resultVO = new ExchangeOrderTraderSummaryVo();

            ScanExchangeRemainTraderReqRO reqVo = new ScanExchangeRemainTraderReqRO();
            reqVo.StartTime = startTime;
            reqVo.EndTime = endTime;
            reqVo.ShipperIdList = shipperIdList;
            reqVo.ProductIdList = productIdList;
            reqVo.OrderTypeList = orderTypeList;

            // Only the paging values are left unset, compared with the request GetTraderListBy
            // sends.
            var rr = ExchangeRemainHttpService.TraderListSummary(reqVo);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<ExchangeOrderTraderSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<ExchangeOrderTraderSummaryVo>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<ExchangeOrderTraderSummaryVo>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<ExchangeOrderTraderSummaryVo>(respVo.Code, respVo.Mistake);
            }

            var summaryRBO = respVo.Data;

            // CollectOrderCount is copied on its own, and a null gives 0.
            resultVO.TotalCollectOrderNumber = summaryRBO.CollectOrderCount== null ? 0 : summaryRBO.CollectOrderCount.Value;
            resultVO.TotalCollectVolume = summaryRBO.CollectVolume == null ? 0 : summaryRBO.CollectVolume.Value;

            // SaleOrderCount is copied separately from OrderCount. Nothing here checks that the
            // collect and sale counts add up to the total; for example, 3 and 5 are kept alongside
            // whatever OrderCount the server sends.
            resultVO.TotalSaleOrderNumber = summaryRBO.SaleOrderCount == null ? 0 : summaryRBO.SaleOrderCount.Value;
            resultVO.TotalSaleVolume = summaryRBO.SaleVolume == null ? 0 : summaryRBO.SaleVolume.Value;

            resultVO.TotalOrderNumber = summaryRBO.OrderCount == null ? 0 : summaryRBO.OrderCount.Value;
            // The remote RemainTonnage goes into TotalRemainTunnage.
            resultVO.TotalRemainVolume = summaryRBO.RemainVolume == null ? 0 : summaryRBO.RemainVolume.Value;
            resultVO.TotalRemainTunnage = summaryRBO.RemainTonnage == null ? 0 : summaryRBO.RemainTonnage.Value;
            
            // The product and shipper counts turn null into 0, like every other total in this
            // method.
            resultVO.TotalProductNumber = summaryRBO.ProductCount == null ? 0 : summaryRBO.ProductCount.Value;
            resultVO.TotalShipperNumber = summaryRBO.ShipperCount == null ? 0 : summaryRBO.ShipperCount.Value;

            return BizVo.Success<ExchangeOrderTraderSummaryVo>(resultVO);
        }

        #endregion

        #region 特征明细
        /// <summary>
        /// 获取供应商指定产品的特征明细
        /// </summary>
        /// <param name="shipperId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public BizVo<List<ProductFeatureRemainSummaryVo>> GetFeatureDetailBy(string shipperId, string productId)
        {
            // Returns a per-feature breakdown of one shipper's product. The two bare ids are
            // passed in the order shipperId, productId.
            var rr = ExchangeRemainHttpService.ListFeatureByProductShipper( shipperId,productId);
            if (rr == null || rr.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                // 无网络连接或断开
                return BizVo.Failure<List<ProductFeatureRemainSummaryVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (rr.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ProductFeatureRemainSummaryVo>>("服务器发生错了");
            }
            var respVo = rr.Body;
            if (respVo == null)
            {
                return BizVo.Failure<List<ProductFeatureRemainSummaryVo>>("服务器发生错了,原因：无效数据");
            }

            if (respVo.Code != 1000)
            {
                return BizVo.Failure<List<ProductFeatureRemainSummaryVo>>(respVo.Code, respVo.Mistake);
            }

            // Data is read as a list of feature rows.
            var dataList = respVo.Data;
            List<ProductFeatureRemainSummaryVo> resultList = new List<ProductFeatureRemainSummaryVo>();
            // A null Data returns the empty list as a success.
            if (dataList == null)
            {
                return BizVo.Success<List<ProductFeatureRemainSummaryVo>>(resultList);
            }
            foreach (var item in dataList)
            {
                ProductFeatureRemainSummaryVo vo = new ProductFeatureRemainSummaryVo();
                // The remote FeatureId and FeatureName become ProductFeatureId and
                // ProductFeatureName.
                vo.ProductFeatureId = item.FeatureId;
                vo.ProductFeatureName = item.FeatureName;
                // The literal 0 converts to double or decimal as each target needs, so the effect
                // is the same as the default(...) form used in the other methods. A null
                // CollectPrice gives 0m.
                vo.CollectVolume = item.CollectVolume == null ? 0 : item.CollectVolume.Value;
                vo.CollectPrice = item.CollectPrice == null ? 0 : item.CollectPrice.Value;
                vo.CollectAvgPrice = item.CollectAvgPrice == null ? 0 : item.CollectAvgPrice.Value;

                // The sale figures follow the same null-to-zero rule, with averages taken as the
                // server sent them.
                vo.SaleVolume = item.SaleVolume == null ? 0 : item.SaleVolume.Value;
                vo.SalePrice = item.SalePrice == null ? 0 : item.SalePrice.Value;
                vo.SaleAvgPrice = item.SaleAvgPrice == null ? 0 : item.SaleAvgPrice.Value;


                // The remain figures, including the remain price and its average, turn null into
                // 0. RemainTonnage goes into RemainTunnage.
                vo.RemainVolume = item.RemainVolume == null ? 0 : item.RemainVolume.Value;
                vo.RemainPrice = item.RemainPrice == null ? 0 : item.RemainPrice.Value;
                vo.RemainTunnage = item.RemainTonnage == null ? 0 : item.RemainTonnage.Value;
                vo.RemainAvgPrice = item.RemainAvgPrice == null ? 0 : item.RemainAvgPrice.Value;

                resultList.Add(vo);
            }
            // Returns one view object for each returned feature, in the order the server sent
            // them.
            return BizVo.Success<List<ProductFeatureRemainSummaryVo>>(resultList);
        }
        #endregion
    }
}
