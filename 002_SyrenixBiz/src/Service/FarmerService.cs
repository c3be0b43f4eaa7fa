/*
 * Forwards farmer list, lookup, detail, add, edit and delete calls to FarmerHttpService and passes
 * each reply to RemoteResults. All reads share ToFarmerVo, which defaults the exchange figures to
 * 0. Writes copy only the editable fields of a FarmerVo into request objects and return only
 * success or failure.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Entity;
    using Syrenix.Biz.Model.Remote;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the farmer (农户) remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class FarmerService
    {
        [InjectProperty]
        public FarmerHttpService FarmerHttpService { get; set; }

        /**
         * 农户分页列表；交易次数在 startOrderCount 与 endOrderCount 之间，-1 表示不限
         */
        public BizVo<List<FarmerVo>> GetAllByPage(string keyword, int startOrderCount, int endOrderCount, int pageIndex, int pageSize)
        {
            // The order-count bounds are forwarded unchanged. A range value such as "51,-1" from
            // DataConstantService.GetBizCounts, once split, gives startOrderCount 51 and
            // endOrderCount -1, meaning no upper bound.
            return RemoteResults.MapList(this.FarmerHttpService.List(keyword, startOrderCount, endOrderCount, pageIndex, pageSize), ToFarmerVo);
        }

        /**
         * 按名称查找农户，用于下拉提示
         */
        public BizVo<List<FarmerVo>> GetDropList(string farmerName)
        {
            // Uses the same ToFarmerVo mapping as the paged list, so drop-down entries carry the
            // same fields.
            return RemoteResults.MapList(this.FarmerHttpService.ListDrop(farmerName), ToFarmerVo);
        }

        /**
         * 农户详情；农户不存在时 Data 为 null
         */
        public BizVo<FarmerVo> GetFarmerDetail(string id)
        {
            // The null check sits inside the mapper because a successful reply may carry no
            // farmer. Without it, RemoteResults would pass null into ToFarmerVo.
            return RemoteResults.Map(this.FarmerHttpService.View(id), item => null == item ? null : ToFarmerVo(item));
        }

        /// <summary>
        /// Only name, phone and description are sent. Id and the exchange totals in the VO are
        /// ignored here.
        /// </summary>
        public BizVo AddFarmer(FarmerVo farmerVo)
        {
            return RemoteResults.ToBizVo(this.FarmerHttpService.Add(new AddFarmerRDTO
            {
                Name = farmerVo.Name,
                Phone = farmerVo.Phone,
                Description = farmerVo.Description
            }));
        }

        public BizVo EditFarmer(FarmerVo farmerVo)
        {
            // Sends the same fields as AddFarmer plus Id, which selects the farmer to update.
            return RemoteResults.ToBizVo(this.FarmerHttpService.Edit(new EditFarmerRDTO
            {
                Id = farmerVo.Id,
                Name = farmerVo.Name,
                Phone = farmerVo.Phone,
                Description = farmerVo.Description
            }));
        }

        /**
         * 删除农户
         */
        public BizVo RemoveFarmer(string id)
        {
            return RemoteResults.ToBizVo(this.FarmerHttpService.Del(id));
        }

        /// <summary>
        /// Order count, volume and price default to 0 when the reply leaves them out. The time
        /// fields are copied unchanged.
        /// </summary>
        private static FarmerVo ToFarmerVo(FarmerRBO item)
        {
            return new FarmerVo
            {
                Id = item.Id,
                Name = item.Name,
                Phone = item.Phone,
                Description = item.Description,
                ExchangeOrderCount = item.ExchangeOrderCount ?? 0,
                ExchangeOrderVolume = item.ExchangeOrderVolume ?? 0,
                ExchangeOrderPrice = item.ExchangeOrderPrice ?? 0,
                ExchangeLastTime = item.ExchangeLastTime,
                AddTime = item.AddTime,
                LastUpdateTime = item.LastUpdateTime
            };
        }
    }
}
