/*
 * Reads pinned reminders and a month's reminders from RemindHttpService, and forwards add,
 * mark-done and delete requests. Both reads map through ToVo. The write calls return only success
 * or the server's code and message, as produced by RemoteResults.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RBO;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the reminder remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class RemindService
    {
        [InjectProperty]
        public RemindHttpService RemindHttpService { get; set; }

        /**
         * 置顶提醒列表
         */
        public BizVo<List<RemindVo>> GetTopList()
        {
            // No filters are sent; the list is whatever topList returns, mapped through ToVo.
            return RemoteResults.MapList(this.RemindHttpService.topList(), ToVo);
        }

        /**
         * 某月的提醒列表（level 0=全部；status 0=全部，1=已完成，2=未完成；month 为 yyyy-MM）
         */
        public BizVo<List<RemindVo>> GetListByMonth(int level, int status, string month)
        {
            // The month is passed as text, so it must be in the year-month form the server reads.
            // The level and status codes go through unchanged.
            return RemoteResults.MapList(this.RemindHttpService.ListByMonth(level, status, month), ToVo);
        }

        /// <summary>
        /// A field-for-field copy shared by both list calls, so a new reminder field needs changing
        /// only here.
        /// </summary>
        private static RemindVo ToVo(RemindRBO item)
        {
            return new RemindVo
            {
                Id = item.Id,
                RegTime = item.RegTime,
                Title = item.Title,
                Content = item.Content,
                RemindLevel = item.RemindLevel,
                RemindOpen = item.RemindOpen,
                RemindMinute = item.RemindMinute,
                RemindFrequency = item.RemindFrequency,
                Status = item.Status,
                UserId = item.UserId,
                UserName = item.UserName,
                AddTime = item.AddTime,
                LastUpdateTime = item.LastUpdateTime
            };
        }

        /**
         * 新增提醒
         */
        public BizVo AddRemind(RemindVo vo)
        {
            // Each nullable VO setting falls back to its type's default through GetValueOrDefault,
            // so an unset level or minute is sent as 0. Title, Status and the user fields of the
            // VO are not sent.
            return RemoteResults.ToBizVo(this.RemindHttpService.Add(new AddRemindRDTO
            {
                RegTime = vo.RegTime,
                Content = vo.Content,
                RemindLevel = vo.RemindLevel.GetValueOrDefault(),
                RemindOpen = vo.RemindOpen.GetValueOrDefault(),
                RemindMinute = vo.RemindMinute.GetValueOrDefault(),
                RemindFrequency = vo.RemindFrequency.GetValueOrDefault()
            }));
        }

        /**
         * 提醒已完成
         */
        public BizVo Done(string id)
        {
            // Only the id is sent. The result says whether the server accepted the change.
            return RemoteResults.ToBizVo(this.RemindHttpService.Done(id));
        }

        /**
         * 删除提醒
         */
        public BizVo Remove(string id)
        {
            // Deletion is by id. A failure comes back with the server's code and message.
            return RemoteResults.ToBizVo(this.RemindHttpService.Del(id));
        }
    }
}
