/*
 * Fetches exchange-order tracking records and search drop-down entries from a remote HTTP service
 * and turns them into view objects wrapped in BizVo results. Both methods follow the same ladder:
 * a missing response or status 408 is reported as a timeout, any other non-200 status or a null
 * body gives a generic failure, and a business code other than 1000 is passed through with the
 * server's message. Only after those checks are the remote records copied field by field into view
 * objects.
 */
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using LiteDB;
using Syrenix.Biz.Model;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class ExchangeOrderRecordService
    {
        /// <summary>
        /// Filled by the injection framework. Both methods call it without a null check, so they
        /// only work after injection has run.
        /// </summary>
        [InjectProperty]
        public ExchangeOrderRecordHttpService ExchangeOrderRecordHttpService { get; set; }

        /// <summary>
        /// The name suggests paging, but the code passes only orderType and orderSn to the remote
        /// List call and returns every record it gets back.
        /// </summary>
        public BizVo<List<ExchangeOrderTrackerVo>> GetAllByPage(int orderType, string orderSn)
        {
            var response = this.ExchangeOrderRecordHttpService.List(orderType, orderSn);
            // A null response and an HTTP 408 are treated the same way, so the caller receives
            // CommonRemoteTimeout and a network-error message for either.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<List<ExchangeOrderTrackerVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any other non-200 status, such as 500, gives a failure with only a message and no
            // state code.
            if (response.StatusCode != 200)
            {
                return BizVo.Failure<List<ExchangeOrderTrackerVo>>("服务器发生错了");
            }
            HttpRemote<List<ExchangeOrderTrackerRBO>> result = response.Body;
            if (result == null)
            {
                return BizVo.Failure<List<ExchangeOrderTrackerVo>>("服务器发生错了,原因：无效数据");
            }
            // 1000 is the only business code treated as success. Any other code is returned to the
            // caller unchanged, together with the server's Mistake text.
            if (result.Code != 1000)
            {
                return BizVo.Failure<List<ExchangeOrderTrackerVo>>(result.Code, result.Mistake);
            }

            // The list is created before Data is inspected, so a null or empty Data still produces
            // a successful result with an empty list instead of a failure.
            List<ExchangeOrderTrackerVo> list = new List<ExchangeOrderTrackerVo>();

            List<ExchangeOrderTrackerRBO> rboList = result.Data;
            if (rboList != null && rboList.Count > 0)
            {
                foreach (var rbo in rboList)
                {
                    // The copy is manual, so a property added to the RBO reaches the view only if
                    // it is also assigned here. This includes the *Changed flags, which are copied
                    // as they are, one for each edited field.
                    ExchangeOrderTrackerVo vo = new ExchangeOrderTrackerVo();
                    vo.Id = rbo.Id;
                    vo.Sn = rbo.Sn;
                    vo.OrderId = rbo.OrderId;
                    vo.ActionMode = rbo.ActionMode;
                    vo.DataTemplateId = rbo.DataTemplateId;
                    vo.Description = rbo.Description;
                    vo.TraderId = rbo.TraderId;
                    vo.TraderName = rbo.TraderName;
                    vo.TraderPhone = rbo.TraderPhone;
                    vo.ProductId = rbo.ProductId;
                    vo.ProductName = rbo.ProductName;
                    vo.AccountId = rbo.AccountId;
                    vo.AccountName = rbo.AccountName;
                    vo.OrderTime = rbo.OrderTime;
                    vo.ShipperId = rbo.ShipperId;
                    vo.ShipperName = rbo.ShipperName;
                    vo.WorkerId = rbo.WorkerId;
                    vo.WorkerName = rbo.WorkerName;
                    vo.OrderWorkerName = rbo.OrderWorkerName;
                    vo.TotalVolume = rbo.TotalVolume;
                    vo.TotalPrice = rbo.TotalPrice;
                    vo.UnitPrice = rbo.UnitPrice;
                    vo.PoundBottom = rbo.PoundBottom;
                    vo.RoughVolume = rbo.RoughVolume;
                    vo.TareVolume = rbo.TareVolume;
                    vo.NetVolume = rbo.NetVolume;
                    vo.AddTime = rbo.AddTime;
                    vo.TraderPhoneChanged = rbo.TraderPhoneChanged;
                    vo.TraderNameChanged = rbo.TraderNameChanged;
                    vo.OrderTimeChanged = rbo.OrderTimeChanged;
                    vo.AccountNameChanged = rbo.AccountNameChanged;
                    vo.ProductNameChanged = rbo.ProductNameChanged;
                    vo.ShipperNameChanged = rbo.ShipperNameChanged;
                    vo.UnitPriceChanged = rbo.UnitPriceChanged;
                    vo.RoughVolumeChanged = rbo.RoughVolumeChanged;
                    vo.TareVolumeChanged = rbo.TareVolumeChanged;
                    vo.NetVolumeChanged = rbo.NetVolumeChanged;
                    vo.PoundBottomChanged = rbo.PoundBottomChanged;
                    vo.TotalVolumeChanged = rbo.TotalVolumeChanged;
                    vo.TotalPriceChanged = rbo.TotalPriceChanged;
                    vo.DescriptionChanged = rbo.DescriptionChanged;
                    list.Add(vo);
                }
            }


            return BizVo.Success<List<ExchangeOrderTrackerVo>>(list);
        }

        /// <summary>
        /// Uses the same status and business-code checks as GetAllByPage, but calls the remote
        /// DropList with a keyword instead of an order number.
        /// </summary>
        public BizVo<List<OrderTrackerSearchVo>> GetSearchDropList(int orderType, string keyword)
        {
            var response = this.ExchangeOrderRecordHttpService.DropList(orderType, keyword);
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != 200)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>("服务器发生错了");
            }
            HttpRemote<List<ExchangeOrderTrackerSearchRBO>> result = response.Body;
            if (result == null)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>("服务器发生错了,原因：无效数据");
            }
            if (result.Code != 1000)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>(result.Code, result.Mistake);
            }

            List<OrderTrackerSearchVo> list = new List<OrderTrackerSearchVo>();

            List<ExchangeOrderTrackerSearchRBO> rboList = result.Data;
            if (rboList != null && rboList.Count > 0)
            {
                foreach (var rbo in rboList)
                {
                    // Only Sn and OrderTime are kept from each search record. Any other fields on
                    // the remote object are dropped.
                    OrderTrackerSearchVo vo = new OrderTrackerSearchVo();
                    vo.Sn = rbo.Sn;
                    vo.OrderTime = rbo.OrderTime;
                    list.Add(vo);
                }
            }

            // A null or empty Data also gives a successful result here, with an empty list.
            return BizVo.Success<List<OrderTrackerSearchVo>>(list);
        }


    }
}
