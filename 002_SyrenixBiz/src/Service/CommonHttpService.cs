/*
 * Declares the shared lookup calls under the Main/Common route: three region lists fetched level
 * by level, plus a document URL list. Each region call returns RegionRBO items. DocUrlList is the
 * only call that sends a request object, so it alone is marked as JSON; the region calls send at
 * most one plain code.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// CityList takes a province code and CountyList takes a city code, so regions are fetched one
    /// level at a time, with each call keyed by a code from the level above. DocUrlList uses
    /// DocUrlReqRO both as its request and as the element type of the list it returns.
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Common")]
    public interface CommonHttpService
    {
        /// <summary>
        /// 获得一级地区列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("provinceList")]
        RemoteResponse<HttpRemote<List<RegionRBO>>> ProvinceList();

        /// <summary>
        /// 获得二级地区列表
        /// </summary>
        /// <param name="provinceCode"></param>
        /// <returns></returns>
        [PostMapping("cityList")]
        RemoteResponse<HttpRemote<List<RegionRBO>>> CityList(string provinceCode);

        /// <summary>
        /// 获得三级地区列表
        /// </summary>
        /// <param name="cityCode"></param>
        /// <returns></returns>
        [PostMapping("countyList")]
        RemoteResponse<HttpRemote<List<RegionRBO>>> CountyList(string cityCode);

        /// <summary>
        /// 获取文档Url列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("docUrlList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<DocUrlReqRO>>> DocUrlList(DocUrlReqRO reqRo);
    }
}
