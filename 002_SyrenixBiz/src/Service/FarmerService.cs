namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Entity;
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
         * 按名称查找农户，用于下拉提示
         */
        public BizVo<List<FarmerVo>> GetDropList(string farmerName)
        {
            return RemoteResults.MapList(this.FarmerHttpService.ListDrop(farmerName), item => new FarmerVo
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
            });
        }

        /**
         * 删除农户
         */
        public BizVo RemoveFarmer(string id)
        {
            return RemoteResults.ToBizVo(this.FarmerHttpService.Del(id));
        }
    }
}
