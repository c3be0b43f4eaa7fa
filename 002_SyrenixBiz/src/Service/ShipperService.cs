/*
 * Forwards shipper list, detail, add, edit and delete calls to ShipperHttpService, passing each
 * reply through RemoteResults. Every read maps through ToShipperVo. Deleting takes two calls in
 * order: SendDelValidCode first, then RemoveShipper with the code the user received.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote;
    using Syrenix.Biz.Model.Remote.RDTO;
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
         * 货主分页列表
         */
        public BizVo<List<ShipperVo>> GetAllPage(string keyword, int pageIndex, int pageSize)
        {
            // The keyword and paging values are forwarded unchanged, and each row maps through
            // ToShipperVo.
            return RemoteResults.MapList(this.ShipperHttpService.List(keyword, pageIndex, pageSize), ToShipperVo);
        }

        /**
         * 获取货主简单列表 - 不分页；enabled 为 -1 时不按启用状态过滤
         */
        public BizVo<List<ShipperVo>> GetSimpleList(int enabled = -1)
        {
            // The first ListSimple argument is always null, so this list is never narrowed by
            // keyword. With the default -1, shippers come back whatever their enabled state.
            return RemoteResults.MapList(this.ShipperHttpService.ListSimple(null, enabled), ToShipperVo);
        }

        /**
         * 货主详情；货主不存在时 Data 为 null
         */
        public BizVo<ShipperVo> GetShipperDetail(string id)
        {
            // The null check inside the mapper lets a successful reply with no shipper come back
            // as null Data instead of failing in ToShipperVo.
            return RemoteResults.Map(this.ShipperHttpService.View(id), item => null == item ? null : ToShipperVo(item));
        }

        public BizVo AddShipper(ShipperVo shipperVo)
        {
            // Enabled is sent exactly as the VO holds it. RemainVolume is never sent.
            return RemoteResults.ToBizVo(this.ShipperHttpService.Add(new AddShipperRDTO
            {
                Name = shipperVo.Name,
                Phone = shipperVo.Phone,
                Enabled = shipperVo.Enabled,
                Description = shipperVo.Description
            }));
        }

        public BizVo EditShipper(ShipperVo shipperVo)
        {
            // The same fields as AddShipper, plus Id to select the shipper.
            return RemoteResults.ToBizVo(this.ShipperHttpService.Edit(new EditShipperRDTO
            {
                Id = shipperVo.Id,
                Name = shipperVo.Name,
                Phone = shipperVo.Phone,
                Enabled = shipperVo.Enabled,
                Description = shipperVo.Description
            }));
        }

        /**
         * 发送删除验证码
         */
        public BizVo SendDelValidCode()
        {
            // Must come before RemoveShipper, which needs the code this call has sent.
            return RemoteResults.ToBizVo(this.ShipperHttpService.SendDelValidCode());
        }

        /**
         * 删除货主，需要短信验证码
         */
        public BizVo RemoveShipper(string id, string validCode)
        {
            // A code the server rejects comes back as a failed BizVo with the server's code and
            // message.
            return RemoteResults.ToBizVo(this.ShipperHttpService.Del(new ShipperDelReqRO { Id = id, ValidCode = validCode }));
        }

        /// <summary>
        /// A missing Enabled defaults to 1 and RemainVolume to 0. A shipper whose reply lacks the
        /// flag therefore shows as enabled, since 1 means 启用 in GetEnableDictionary.
        /// </summary>
        private static ShipperVo ToShipperVo(ShipperRespRO item)
        {
            return new ShipperVo
            {
                Id = item.Id,
                Name = item.Name,
                Phone = item.Phone,
                Enabled = item.Enabled ?? 1,
                RemainVolume = item.RemainVolume ?? 0,
                Description = item.Description,
                AddTime = item.AddTime,
                LastUpdateTime = item.LastUpdateTime
            };
        }
    }
}
