/*
 * Fetches stock order tracking records and lightweight search results through an injected HTTP
 * client and wraps them as BizVo view objects. Both methods follow the same sequence. First a null
 * response or status 408 becomes a timeout failure, then any other non-200 status or a null body
 * becomes a generic failure, and then a body code other than 1000 becomes a failure carrying the
 * remote code and message. Only after these checks are remote records copied field by field into
 * new view objects. A null or empty data list therefore still yields success with an empty list.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class StockOrderRecordService
    {
        /// <summary>
        /// Filled by property injection. Both methods dereference it without a null check, so it
        /// must be set before either method is called.
        /// </summary>
        [InjectProperty]
        public StockOrderRecordHttpService StockOrderRecordHttpService { get; set; }

        /// <summary>
        /// Passes orderType and orderSn unchanged to the remote List call. Returns one
        /// StockOrderTrackerVo per remote entity, in the order received.
        /// </summary>
        public BizVo<List<StockOrderTrackerVo>> GetAllByPage(int orderType, string orderSn)
        {
            var response = StockOrderRecordHttpService.List(orderType, orderSn);
            // A null response is handled like an HTTP 408, so callers get the timeout state code
            // rather than a generic error.
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<List<StockOrderTrackerVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            // Any other non-200 status, such as 500 or 404, gives a failure without a specific
            // state code.
            if (response.StatusCode != 200)
            {
                return BizVo.Failure<List<StockOrderTrackerVo>>("服务器发生错了");
            }

            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<StockOrderTrackerVo>>("服务器发生错了,原因：无效数据");
            }

            // Only 1000 counts as success. Any other code, together with the remote Mistake text,
            // is passed through unchanged in the failure.
            if (remote.Code != 1000)
            {
                return BizVo.Failure<List<StockOrderTrackerVo>>(remote.Code, remote.Mistake);
            }

            // Created before the data check, so a null or empty Data list still returns success
            // with zero records.
            List<StockOrderTrackerVo> list = new List<StockOrderTrackerVo>();

            var result = remote.Data;
            if (result != null && result.Count > 0)
            {
                foreach (var entity in result)
                {
                    var so = new StockOrderTrackerVo();
                    so.Id = entity.Id;
                    so.Sn = entity.Sn;
                    so.OrderId = entity.OrderId;
                    so.Remark = entity.Remark;
                    so.ActionMode = entity.ActionMode;
                    so.DataTemplateId = entity.DataTemplateId;
                    so.StockId = entity.StockId;
                    so.StockName = entity.StockName;
                    so.StockCustomerId = entity.StockCustomerId;
                    so.StockCustomerName = entity.StockCustomerName;
                    so.StockCustomerPhone = entity.StockCustomerPhone;
                    so.AccountId = entity.AccountId;
                    so.AccountName = entity.AccountName;
                    so.OrderTime = entity.OrderTime;
                    so.WorkerId = entity.WorkerId;
                    so.WorkerName = entity.WorkerName;
                    so.OrderWorkerName = entity.OrderWorkerName;
                    so.OtherPrice = entity.OtherPrice;
                    so.AddTime = entity.AddTime;
                    so.TotalProductCount = entity.TotalProductCount;
                    so.TotalAmount = entity.TotalAmount;
                    so.TotalVolume = entity.TotalVolume;
                    so.TotalProductCountChanged = entity.TotalProductCountChanged;
                    so.TotalAmountChanged = entity.TotalAmountChanged;
                    so.TotalVolumeChanged = entity.TotalVolumeChanged;
                    so.OtherPriceChanged = entity.OtherPriceChanged;
                    so.StockNameChanged = entity.StockNameChanged;
                    so.StockCustomerNameChanged = entity.StockCustomerNameChanged;
                    so.StockCustomerPhoneChanged = entity.StockCustomerPhoneChanged;
                    so.OrderTimeChanged = entity.OrderTimeChanged;
                    so.AccountNameChanged = entity.AccountNameChanged;
                    // Always assigned, so each returned record has an empty item list rather than
                    // null when the remote entity has no items.
                    so.StockOrderItemList = new List<StockOrderItemTrackerVo>();
                    var itemRbos = entity.StockOrderItemList;

                    if (itemRbos != null && itemRbos.Count > 0)
                    {
                        // Items are copied one to one in remote order. The *Changed fields are
                        // carried over as they arrive, without being compared or computed here.
                        foreach (var itemRbo in itemRbos)
                        {
                            var itemVo = new StockOrderItemTrackerVo();
                            itemVo.Id = itemRbo.Id;
                            itemVo.ProductId = itemRbo.ProductId;
                            itemVo.ProductName = itemRbo.ProductName;
                            itemVo.Amount = itemRbo.Amount;
                            itemVo.Volume = itemRbo.Volume;
                            itemVo.SingleVolume = itemRbo.SingleVolume;
                            itemVo.Tonnage = itemRbo.Tonnage;
                            itemVo.ProductNameChanged = itemRbo.ProductNameChanged;
                            itemVo.AmountChanged = itemRbo.AmountChanged;
                            itemVo.VolumeChanged = itemRbo.VolumeChanged;
                            itemVo.SingleVolumeChanged = itemRbo.SingleVolumeChanged;

                            so.StockOrderItemList.Add(itemVo);
                        }
                    }

                    list.Add(so);
                }
            }

            return BizVo.Success(list);
        }

        /// <summary>
        /// Uses the same response checks as GetAllByPage against the remote DropList call for
        /// keyword. Keeps only Sn and OrderTime of each returned entry.
        /// </summary>
        public BizVo<List<OrderTrackerSearchVo>> GetSearchDropList(int orderType, string keyword)
        {
            var response = StockOrderRecordHttpService.DropList(orderType, keyword);
            if (response == null || response.StatusCode == 408)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }

            if (response.StatusCode != 200)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>("服务器发生错了");
            }

            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>("服务器发生错了,原因：无效数据");
            }

            if (remote.Code != 1000)
            {
                return BizVo.Failure<List<OrderTrackerSearchVo>>(remote.Code, remote.Mistake);
            }

            List<OrderTrackerSearchVo> list = new List<OrderTrackerSearchVo>();

            var result = remote.Data;
            if (result != null && result.Count > 0)
            {
                foreach (var entity in result)
                {
                    // Any other fields on the remote entry are dropped, so these two values are
                    // all a caller receives per match.
                    var order = new OrderTrackerSearchVo
                    {
                        Sn = entity.Sn,
                        OrderTime = entity.OrderTime
                    };

                    list.Add(order);
                }
            }

            // Returns success even when no entries matched, with an empty list.
            return BizVo.Success(list);
        }

    }
}
