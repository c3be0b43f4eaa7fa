/*
 * Forwards stock-point list, detail, add, edit and delete calls to StockHttpService, passing each
 * reply through RemoteResults. All reads map through ToStockVo. Deleting takes SendDelValidCode
 * first and then RemoveStock with the received code.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the stock point (仓库) remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class StockService
    {
        [InjectProperty]
        public StockHttpService StockHttpService { get; set; }

        /**
         * 仓库分页列表
         */
        public BizVo<List<StockVo>> GetAllPage(string keyword, int pageIndex, int pageSize)
        {
            // Paging values are forwarded unchanged, and each row maps through ToStockVo.
            return RemoteResults.MapList(this.StockHttpService.List(keyword, pageIndex, pageSize), ToStockVo);
        }

        /**
         * 仓库简单列表 - 不分页；enabled 为 -1 时不按启用状态过滤
         */
        public BizVo<List<StockVo>> GetSimpleAll(string keyword, int enabled)
        {
            // Unlike ShipperService.GetSimpleList, the keyword is forwarded here, so this list can
            // be narrowed by name as well as by enabled state.
            return RemoteResults.MapList(this.StockHttpService.ListSimple(keyword, enabled), ToStockVo);
        }

        /**
         * 仓库详情；仓库不存在时 Data 为 null
         */
        public BizVo<StockVo> GetStockDetail(string id)
        {
            // A successful reply with no stock point gives null Data instead of passing null into
            // ToStockVo.
            return RemoteResults.Map(this.StockHttpService.View(id), item => null == item ? null : ToStockVo(item));
        }

        /**
         * 新增仓库
         */
        public BizVo AddStock(string name, int enabled, string description)
        {
            // Takes the fields as separate arguments rather than a VO. Enabled follows
            // GetEnableDictionary: 1 is 启用 and 0 is 禁用.
            return RemoteResults.ToBizVo(this.StockHttpService.Add(new AddStockRDTO { Name = name, Enabled = enabled, Description = description }));
        }

        /**
         * 编辑仓库
         */
        public BizVo EditStock(string id, string name, int enabled, string description)
        {
            // Id selects the stock point; the other three fields are sent as given.
            return RemoteResults.ToBizVo(this.StockHttpService.Edit(new EditStockRDTO { Id = id, Name = name, Enabled = enabled, Description = description }));
        }

        /**
         * 发送删除验证码
         */
        public BizVo SendDelValidCode()
        {
            // Call this before RemoveStock so the user has a code to enter.
            return RemoteResults.ToBizVo(this.StockHttpService.SendDelValidCode());
        }

        /**
         * 删除仓库，需要短信验证码
         */
        public BizVo RemoveStock(string id, string validCode)
        {
            // A code the server rejects comes back as a failed BizVo.
            return RemoteResults.ToBizVo(this.StockHttpService.Del(new StockDelReqRO { Id = id, ValidCode = validCode }));
        }

        /// <summary>
        /// Customer count and volume default to 0 and Enabled defaults to 1, so a record without
        /// the flag shows as enabled.
        /// </summary>
        private static StockVo ToStockVo(StockRespRO item)
        {
            return new StockVo
            {
                Id = item.Id,
                Name = item.Name,
                CustomerCount = item.CustomerCount ?? 0,
                Volume = item.Volume ?? 0,
                Enabled = item.Enabled ?? 1,
                Description = item.Description,
                AddTime = item.AddTime,
                LastUpdateTime = item.LastUpdateTime
            };
        }
    }
}
