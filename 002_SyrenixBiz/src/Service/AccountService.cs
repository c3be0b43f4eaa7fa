namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the account remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class AccountService
    {
        [InjectProperty]
        public AccountHttpService AccountHttpService { get; set; }

        /**
         * 获取账户简单列表 - 不分页；enabled 为 -1 时不按启用状态过滤
         */
        public BizVo<List<AccountVo>> GetSimpleList(int enabled = -1)
        {
            return RemoteResults.MapList(this.AccountHttpService.ListSimple(new AccountSimpleListReqRO { Enabled = enabled }),
                item => new AccountVo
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
                });
        }
    }
}
