/*
 * Forwards buyer paged list, name drop-down, detail, add, edit and remove calls to the injected
 * BuyerHttpService and hands each remote result to RemoteResults. Both list reads and the detail
 * read share ToBuyerVo. Add and edit copy name, phone and description, and edit also copies the
 * id.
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
    /// Wraps the buyer (买家) remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class BuyerService
    {
        [InjectProperty]
        public BuyerHttpService BuyerHttpService { get; set; }

        /**
         * 买家分页列表；交易次数在 startOrderCount 与 endOrderCount 之间，-1 表示不限
         */
        public BizVo<List<BuyerVo>> GetAllByPage(string keyword, int startOrderCount, int endOrderCount, int pageIndex, int pageSize)
        {
            // The order-count bounds, -1 included, are forwarded unchanged; nothing here checks or
            // swaps them.
            return RemoteResults.MapList(this.BuyerHttpService.List(keyword, startOrderCount, endOrderCount, pageIndex, pageSize), ToBuyerVo);
        }

        /**
         * 按名称查找买家，用于下拉提示
         */
        public BizVo<List<BuyerVo>> GetDropList(string buyerName)
        {
            // buyerName is forwarded as given, including empty or null.
            return RemoteResults.MapList(this.BuyerHttpService.ListDrop(buyerName), ToBuyerVo);
        }

        /**
         * 买家详情；买家不存在时 Data 为 null
         */
        public BizVo<BuyerVo> GetBuyerDetail(string id)
        {
            // Checks for null first, because ToBuyerVo reads the fields of its argument.
            return RemoteResults.Map(this.BuyerHttpService.View(id), item => null == item ? null : ToBuyerVo(item));
        }

        public BizVo AddBuyer(BuyerVo buyerVo)
        {
            // Id is left unset on add; EditBuyer is the only write that sends it.
            return RemoteResults.ToBizVo(this.BuyerHttpService.Add(new AddBuyerRDTO
            {
                Name = buyerVo.Name,
                Phone = buyerVo.Phone,
                Description = buyerVo.Description
            }));
        }

        public BizVo EditBuyer(BuyerVo buyerVo)
        {
            return RemoteResults.ToBizVo(this.BuyerHttpService.Edit(new EditBuyerRDTO
            {
                Id = buyerVo.Id,
                Name = buyerVo.Name,
                Phone = buyerVo.Phone,
                Description = buyerVo.Description
            }));
        }

        public BizVo RemoveBuyer(string id)
        {
            return RemoteResults.ToBizVo(this.BuyerHttpService.Del(id));
        }

        /// <summary>
        /// Copies the RBO fields one for one with no defaults, unlike ToAccountVo. Exchange order
        /// count, volume, price and last time arrive as the remote returned them.
        /// </summary>
        private static BuyerVo ToBuyerVo(BuyerRBO item)
        {
            return new BuyerVo
            {
                Id = item.Id,
                Name = item.Name,
                Phone = item.Phone,
                Description = item.Description,
                ExchangeOrderCount = item.ExchangeOrderCount,
                ExchangeOrderVolume = item.ExchangeOrderVolume,
                ExchangeOrderPrice = item.ExchangeOrderPrice,
                ExchangeLastTime = item.ExchangeLastTime
            };
        }
    }
}
