/*
 * Reads stock-remain data from a remote HTTP service and maps it into view objects wrapped in
 * BizVo results. Each of the three public methods passes its filters to a different call on
 * StockRemainHttpService. Each method then checks the response in the same order: a missing
 * response or status 408 gives a timeout failure, and any other non-200 status gives a generic
 * failure. A null body gives an invalid-data failure, and a business code other than 1000 passes
 * the remote code and message through. The only shared state is the injected HTTP service, which
 * must be set before any method runs.
 */
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using System.Collections.Generic;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class StockRemainService
    {
        /// <summary>
        /// Set by the injection framework; every method calls it, so it must be assigned before any
        /// call.
        /// </summary>
        [InjectProperty]
        public StockRemainHttpService StockRemainHttpService { set; get; }

        /// <summary>
        /// 获取计量存货
        /// </summary>
        public BizVo<List<StockProductVo>> GetAllByPage(string sTime, string eTime, List<string> stockIdList,
            List<string> customerIdList, List<string> productIdList, int pageIndex = 1, int pageSize = 50)
        {
            // Copies the time range, the three id filters and the paging values one to one onto
            // the request object.
            var rdto = new ScanStockRemainRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.StockIdList = stockIdList;
            rdto.CustomIdList = customerIdList;
            rdto.ProductIdList = productIdList;
            // With the defaults, a call without paging arguments asks for page 1 with 50 rows.
            rdto.PageIndex = pageIndex;
            rdto.PageSize = pageSize;
            var response = StockRemainHttpService.List(rdto);
            // A null response and a 408 status are handled alike, so both give the timeout state
            // code instead of the generic server failure below.
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure<List<StockProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any status other than 408 and 200 reaches this branch; 404 and 500, for example,
            // both give the same message with no code.
            if ((int)response.StatusCode != 200)
            {
                return BizVo.Failure<List<StockProductVo>>("服务器发生错了");
            }
            //处理远程数据
            var httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<StockProductVo>>("服务器发生错了,原因：无效数据");
            }
            // Only business code 1000 counts as success; any other code is returned to the caller
            // together with the remote message.
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            var stockRemainRboList = httpRemote.Data;
            var lists = new List<StockProductVo>();
            // Builds one view object per remote record, in the order the service returned them.
            foreach (var item in stockRemainRboList)
            {
                var spVo = new StockProductVo();
                spVo.StockId = item.StockId;
                spVo.StockName = item.StockName;
                spVo.StockCustomerId = item.StockCustomerId;
                spVo.StockCustomerName = item.StockCustomerName;
                spVo.ProductId = item.ProductId;
                spVo.ProductName = item.ProductName;
                // The four numeric fields are nullable on the remote record, so a missing value
                // becomes 0; a null Amount maps to 0 here.
                spVo.Amount = item.Amount.GetValueOrDefault();
                spVo.SingleVolume = item.SingleVolume.GetValueOrDefault();
                spVo.Volume = item.Volume.GetValueOrDefault();
                spVo.Tonnage = item.Tonnage.GetValueOrDefault();
                lists.Add(spVo);
            }
            return BizVo.Success<List<StockProductVo>>(lists);
        }

        /// <summary>
        /// 获取计量存货统计
        /// </summary>
        public BizVo<StockProductSummaryVo> GetStockProductSummary(string sTime, string eTime, List<string> stockIdList,
            List<string> customerIdList, List<string> productIdList)
        {
            // This request sets no paging values, unlike the list query, and uses the same
            // filters.
            var rdto = new ScanStockRemainRDTO();
            rdto.StartTime = sTime;
            rdto.EndTime = eTime;
            rdto.StockIdList = stockIdList;
            rdto.CustomIdList = customerIdList;
            rdto.ProductIdList = productIdList;
            var summaryResponse = StockRemainHttpService.ListSummary(rdto);
            // Uses the same order of status and body checks as the paged list query.
            if (summaryResponse == null || (int)summaryResponse.StatusCode == 408)
            {
                return BizVo.Failure<StockProductSummaryVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)summaryResponse.StatusCode != 200)
            {
                return BizVo.Failure<StockProductSummaryVo>("服务器发生错了");
            }
            var httpRemote = summaryResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<StockProductSummaryVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<StockProductSummaryVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // Copies the count and remaining-total fields as they are, with no null-to-zero
            // conversion.
            StockRemainSummaryRBO summaryRbo = httpRemote.Data;
            var stockProductSummaryVo = new StockProductSummaryVo()
            {
                TotalCustomerNumber = summaryRbo.TotalCustomerNumber,
                TotalProductNumber = summaryRbo.TotalProductNumber,
                TotalOrderNumber = summaryRbo.TotalOrderNumber,
                TotalStockNumber = summaryRbo.TotalStockNumber,

                TotalRemainVolume = summaryRbo.TotalRemainVolume,
                TotalRemainAmount = summaryRbo.TotalRemainAmount,
                TotalRemainTonnage = summaryRbo.TotalRemainTonnage
            };
            return BizVo.Success<StockProductSummaryVo>(stockProductSummaryVo);
        }

        /// <summary>
        /// 获取特征值的库存(按特征统计所有库存值)
        /// </summary>
        /// <param name="productId">产品Id</param>
        public BizVo<List<StockFeatureAmountVo>> GetRemainAmountByProductId(string productId)
        {
            // Takes only the product id and sends no time or stock filters.
            var response = StockRemainHttpService.ListFeatureAmount(productId);
            if (response == null || (int)response.StatusCode == 408)
            {
                return BizVo.Failure<List<StockFeatureAmountVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)response.StatusCode != 200)
            {
                return BizVo.Failure<List<StockFeatureAmountVo>>("服务器发生错了");
            }
            var httpRemote = response.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<StockFeatureAmountVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<StockFeatureAmountVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            var stockFeatureAmount = httpRemote.Data;
            var lists = new List<StockFeatureAmountVo>();
            foreach (var item in stockFeatureAmount)
            {
                var fsVo = new StockFeatureAmountVo();
                fsVo.FeatureId = item.FeatureId;
                fsVo.FeatureName = item.FeatureName;
                // The remote TotalAmount becomes Amount, and null becomes 0, so a feature with no
                // reported total still appears in the list.
                fsVo.Amount = item.TotalAmount.GetValueOrDefault();
                lists.Add(fsVo);
            }
            return BizVo.Success<List<StockFeatureAmountVo>>(lists);
        }
    }
}
