/*
 * Exposes account list, detail, add, edit and remove calls by forwarding each to the injected
 * AccountHttpService and handing the remote result to RemoteResults. Reads use ToAccountVo as the
 * mapper, and writes copy AccountVo fields into request objects. The injected service is the only
 * state it keeps.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the account remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class AccountService
    {
        /// <summary>
        /// Marked InjectProperty for injection; every method calls through it, so a null value
        /// throws on first use.
        /// </summary>
        [InjectProperty]
        public AccountHttpService AccountHttpService { get; set; }

        /**
         * 账户分页列表
         */
        public BizVo<List<AccountVo>> GetAllPage(string keyword, int pageIndex, int pageSize)
        {
            // The keyword and paging values are forwarded as given, with no range check here.
            return RemoteResults.MapList(this.AccountHttpService.List(keyword, pageIndex, pageSize), ToAccountVo);
        }

        /**
         * 获取账户简单列表 - 不分页；enabled 为 -1 时不按启用状态过滤
         */
        public BizVo<List<AccountVo>> GetSimpleList(int enabled = -1)
        {
            return RemoteResults.MapList(this.AccountHttpService.ListSimple(new AccountSimpleListReqRO { Enabled = enabled }), ToAccountVo);
        }

        /**
         * 账户详情；账户不存在时 Data 为 null
         */
        public BizVo<AccountVo> GetAccountDetail(string id)
        {
            // Checks for null first, because ToAccountVo reads the fields of its argument.
            return RemoteResults.Map(this.AccountHttpService.View(id), item => null == item ? null : ToAccountVo(item));
        }

        public BizVo AddAccount(AccountVo accountVo)
        {
            return RemoteResults.ToBizVo(this.AccountHttpService.Add(new AddAccountRDTO
            {
                Name = accountVo.Name,
                Description = accountVo.Description,
                Enabled = accountVo.Enabled
            }));
        }

        public BizVo EditAccount(AccountVo accountVo)
        {
            return RemoteResults.ToBizVo(this.AccountHttpService.Edit(new EditAccountRDTO
            {
                Id = accountVo.Id,
                Name = accountVo.Name,
                Description = accountVo.Description,
                Enabled = accountVo.Enabled
            }));
        }

        public BizVo RemoveAccount(string id)
        {
            return RemoteResults.ToBizVo(this.AccountHttpService.Del(id));
        }

        /// <summary>
        /// Fills defaults for missing remote values: Enabled becomes 1 and the three prices become
        /// 0. For example, Enabled null and RealPrice null yield Enabled 1 and RealPrice 0. Text
        /// and time fields pass through unchanged.
        /// </summary>
        private static AccountVo ToAccountVo(AccountRespRO item)
        {
            return new AccountVo
            {
                Id = item.Id,
                Name = item.Name,
                Enabled = item.Enabled ?? 1,
                Description = item.Description,
                OriginPrice = item.OriginPrice ?? 0,
                RemainPrice = item.RemainPrice ?? 0,
                RealPrice = item.RealPrice ?? 0,
                AddTime = item.AddTime,
                LastUpdateTime = item.LastUpdateTime
            };
        }
    }
}
