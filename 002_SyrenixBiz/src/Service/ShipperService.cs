namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the shipper (挂帐客户) remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class ShipperService
    {
        [InjectProperty]
        public ShipperHttpService ShipperHttpService { get; set; }

        /**
         * 获取货主简单列表 - 不分页；enabled 为 -1 时不按启用状态过滤
         */
        public BizVo<List<ShipperVo>> GetSimpleList(int enabled = -1)
        {
            return RemoteResults.MapList(this.ShipperHttpService.ListSimple(null, enabled),
                item => new ShipperVo
                {
                    Id = item.Id,
                    Name = item.Name,
                    Phone = item.Phone,
                    Enabled = item.Enabled ?? 1,
                    RemainVolume = item.RemainVolume ?? 0,
                    Description = item.Description,
                    AddTime = item.AddTime,
                    LastUpdateTime = item.LastUpdateTime
                });
        }
    }
}
