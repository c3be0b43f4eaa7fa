/*
 * Builds the home screen's view objects. Three methods fetch daily, yearly and recent-trend
 * collection figures through the injected HomeHttpService. One method builds the logged-in company
 * card from LocalSession without any remote call. Each remote method checks the reply in a fixed
 * order: a null response or HTTP 408 becomes CommonRemoteTimeout, any other non-200 status becomes
 * a generic server failure, a null body becomes an invalid-data failure, and any business Code
 * other than 1000 is returned as a failure with the server's Mistake text. Only after all four
 * checks pass is Data copied field by field into a Vo and wrapped in BizVo.Success.
 */
using Syrenix.Biz.Model;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 首页
    /// </summary>
    [InjectService]
    public class HomeService
    {
        /// <summary>
        /// Set by the injection framework because of InjectProperty. Every remote method below
        /// dereferences it, so those methods can only run after injection has happened.
        /// </summary>
        [InjectProperty]
        public HomeHttpService HomeHttpService { get; set; }

        /// <summary>
        /// 获取买入卖出摘要
        /// </summary>
        /// <returns></returns>
        public PurchaseSaleSummaryVo GetPurchaseSaleSummary()
        {
            return new PurchaseSaleSummaryVo() { };
        }

        /// <summary>
        /// 获取年收购出售摘要
        /// </summary>
        /// <returns></returns>
        public YearPurchaseSaleSummaryVo GetYearPurchaseSaleSummary()
        {
            return new YearPurchaseSaleSummaryVo() { };
        }

        /// <summary>
        /// 获取每天概况
        /// </summary>
        /// <returns></returns>
        public BizVo<HomeDayCollectVo> GetDayCollectSummary()
        {
            // The Vo is created before the call, but it is only filled and returned on success;
            // every failure path returns a new BizVo failure instead.
            HomeDayCollectVo homeDayCollectVo = new HomeDayCollectVo();

            RemoteResponse<HttpRemote<HomeDayCollectRBO>> remote = HomeHttpService.SummaryCollectDay();
            // remote is tested for null before StatusCode is read. A missing response is therefore
            // reported as the same network timeout as HTTP 408 rather than throwing.
            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure<HomeDayCollectVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure<HomeDayCollectVo>("服务器发生错了");
            HttpRemote<HomeDayCollectRBO> response = remote.Body;
            // The body is checked before its Code is read, so an empty 200 reply becomes an
            // invalid-data failure.
            if (response == null)
                return BizVo.Failure<HomeDayCollectVo>("服务器发生错了,原因：无效数据");
            // 1000 is the only Code treated as success. For example, a body with Code 2001 returns
            // Failure(2001, Mistake) and no data is copied.
            if (response.Code != 1000)
                return BizVo.Failure<HomeDayCollectVo>(response.Code, response.Mistake);

            #region 查询成功

            var homeDayCollectRBO = response.Data;
            // Today and yesterday figures are assigned directly. The yearly and trend methods, by
            // contrast, pass their numbers through GetValueOrDefault.
            homeDayCollectVo.TodayCollectVolume = homeDayCollectRBO.TodayCollectVolume;
            homeDayCollectVo.TodayCollectPrice = homeDayCollectRBO.TodayCollectPrice;
            homeDayCollectVo.TodayCollectAvgPrice = homeDayCollectRBO.TodayCollectAvgPrice;
            homeDayCollectVo.TodayCollectTonnage = homeDayCollectRBO.TodayCollectTonnage;
            homeDayCollectVo.TodayCollectOrderCount = homeDayCollectRBO.TodayCollectOrderCount;
            homeDayCollectVo.YesterdayCollectVolume = homeDayCollectRBO.YesterdayCollectVolume;
            homeDayCollectVo.YesterdayCollectPrice = homeDayCollectRBO.YesterdayCollectPrice;
            homeDayCollectVo.YesterdayCollectAvgPrice = homeDayCollectRBO.YesterdayCollectAvgPrice;
            homeDayCollectVo.YesterdayCollectTonnage = homeDayCollectRBO.YesterdayCollectTonnage;
            homeDayCollectVo.YesterdayCollectOrderCount = homeDayCollectRBO.YesterdayCollectOrderCount;

            return BizVo.Success(homeDayCollectVo);

            #endregion
        }


        /// <summary>
        /// 获取年收购概况
        /// </summary>
        /// <returns></returns>
        public BizVo<HomeYearCollectVo> GetYearCollectSummary()
        {

            HomeYearCollectVo HomeYearCollectVo = new HomeYearCollectVo();

            RemoteResponse<HttpRemote<HomeYearCollectRBO>> remote = HomeHttpService.SummaryCollectYear();
            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure<HomeYearCollectVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure<HomeYearCollectVo>("服务器发生错了");
            HttpRemote<HomeYearCollectRBO> response = remote.Body;
            if (response == null)
                return BizVo.Failure<HomeYearCollectVo>("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure<HomeYearCollectVo>(response.Code, response.Mistake);

            #region 查询成功

            var homeYearCollectRBO = response.Data;
            // GetValueOrDefault turns a missing number into zero, so a null TotalOrderNumber
            // yields 0 and the totals never carry null. LastUpdateTime is copied as-is.
            HomeYearCollectVo.TotalOrderNumber = homeYearCollectRBO.TotalOrderNumber.GetValueOrDefault();
            HomeYearCollectVo.TotalCollectAvgPrice = homeYearCollectRBO.TotalCollectAvgPrice.GetValueOrDefault();
            HomeYearCollectVo.TotalCollectPrice = homeYearCollectRBO.TotalCollectPrice.GetValueOrDefault();
            HomeYearCollectVo.TotalCollectVolume = homeYearCollectRBO.TotalCollectVolume.GetValueOrDefault();
            HomeYearCollectVo.TotalCollectTonnage = homeYearCollectRBO.TotalCollectTonnage.GetValueOrDefault();
            HomeYearCollectVo.TotalCollectAmount = homeYearCollectRBO.TotalCollectAmount.GetValueOrDefault();
            HomeYearCollectVo.LastUpdateTime = homeYearCollectRBO.LastUpdateTime;
            HomeYearCollectVo.TotalLastYearCollectVolume = homeYearCollectRBO.TotalLastYearCollectVolume.GetValueOrDefault();

            return BizVo.Success(HomeYearCollectVo);

            #endregion

        }

        /// <summary>
        /// 获取近期数据汇总
        /// </summary>
        /// <returns></returns>
        public BizVo<List<HomeLatelyTrendSummaryVo>> GetLatelyAvgPriceSummary()
        {

            List<HomeLatelyTrendSummaryVo> ret = new List<HomeLatelyTrendSummaryVo>();

            RemoteResponse<HttpRemote<List<HomeLatelyTrendCollectRBO>>> remote = HomeHttpService.SummaryTrendAvgPrice();

            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure<List<HomeLatelyTrendSummaryVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure<List<HomeLatelyTrendSummaryVo>>("服务器发生错了");
            HttpRemote<List<HomeLatelyTrendCollectRBO>> response = remote.Body;
            if (response == null)
                return BizVo.Failure<List<HomeLatelyTrendSummaryVo>>("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure<List<HomeLatelyTrendSummaryVo>>(response.Code, response.Mistake);

            #region 查询成功

            // Each RBO becomes one Vo, in the same order as the server list. An empty Data list
            // gives a successful empty result.
            foreach (HomeLatelyTrendCollectRBO homeLatelyTrendCollectRBO in response.Data)
            {
                HomeLatelyTrendSummaryVo homeLatelyTrendSummaryVo = new HomeLatelyTrendSummaryVo();

                // MonthDay arrives as a string and is parsed with DateTime.Parse under the current
                // culture. A string it cannot read throws FormatException out of this method
                // instead of producing a BizVo failure.
                homeLatelyTrendSummaryVo.MonthDay = DateTime.Parse(homeLatelyTrendCollectRBO.MonthDay);
                homeLatelyTrendSummaryVo.Volume = homeLatelyTrendCollectRBO.Volume.GetValueOrDefault();
                homeLatelyTrendSummaryVo.Price = homeLatelyTrendCollectRBO.Price.GetValueOrDefault();
                homeLatelyTrendSummaryVo.AvgPrice = homeLatelyTrendCollectRBO.AvgPrice.GetValueOrDefault();

                ret.Add(homeLatelyTrendSummaryVo);
            }

            return BizVo.Success(ret);

            #endregion
        }

        /// <summary>
        /// 获取登录采购商信息
        /// </summary>
        /// <returns></returns>
        public HomeCompanyVo GetLoginCompany()
        {
            // Operator name, company name, member type and avatar come from
            // LocalSession.Authority. Nothing here calls the server, so the card shows whatever
            // the session holds at call time.
            HomeCompanyVo homeCompanyVo = new HomeCompanyVo
            {
                //操作员用户名
                Username = LocalSession.Authority.WorkerName,
                //公司名称
                CompanyName = LocalSession.Authority.CompanyName,
                //店铺认证
                MemberType = LocalSession.Authority.MemberType,
                //头像
                Avatar = LocalSession.Authority.Avatar
            };

            // Contact and address come from a separate session object, PurchaserCompany. This
            // method expects that object to be set before it is called.
            var purchaseCompanyInfo = LocalSession.PurchaserCompany;
            //联系方式
            homeCompanyVo.Contact = purchaseCompanyInfo.Contact;
            //地址
            homeCompanyVo.AddressDetail = purchaseCompanyInfo.FullAddress;
            return homeCompanyVo;
        }
    }
}
