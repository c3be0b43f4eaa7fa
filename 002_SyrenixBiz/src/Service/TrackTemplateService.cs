/*
 * Passes callers' requests about traceability templates to TrackTemplateHttpService, and hands
 * each reply to RemoteResults, which builds the BizVo that is returned. Listing forwards its
 * arguments untouched. Adding and editing first copy a TrackTemplateVo, field by field, into the
 * request object that the remote contract takes. The class keeps no state of its own beyond the
 * injected contract, so its methods can be called in any order.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RBO.MyApp;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the traceability template remote service.
    /// </summary>
    [InjectService]
    public class TrackTemplateService
    {
        /// <summary>
        /// Set through [InjectProperty] rather than a constructor, so it stays null until the
        /// container fills it; every method reads it afresh on each call.
        /// </summary>
        [InjectProperty]
        public TrackTemplateHttpService TrackTemplateHttpService { get; set; }

        /**
         * 追溯模板分页列表
         */
        public BizVo<List<TrackTemplateRBO>> GetAllByPage(string keyword, int pageIndex, int pageSize)
        {
            // The item => item selector hands each TrackTemplateRBO on as it is, so the list keeps
            // the remote model type; keyword, pageIndex and pageSize go to the remote List call
            // unchecked, with no clamping of a zero or negative page here.
            return RemoteResults.MapList(this.TrackTemplateHttpService.List(keyword, pageIndex, pageSize), item => item);
        }

        /**
         * 新增追溯模板
         */
        public BizVo Add(TrackTemplateVo vo)
        {
            // Product and enterprise places are sent as code and name pairs taken straight from
            // the vo, with no lookup of one from the other. TrackRouteList must not be null,
            // because Select throws on a null source; an empty list goes out as an empty list.
            // Routes keep the vo's order and their own Sequence values, so two routes with the
            // same Sequence are sent unchanged.
            return RemoteResults.ToBizVo(this.TrackTemplateHttpService.Add(new AddTrackTemplateRDTO
            {
                Name = vo.Name,
                ProductName = vo.ProductName,
                ProductProvinceCode = vo.ProductProvinceCode,
                ProductProvinceName = vo.ProductProvinceName,
                ProductCityCode = vo.ProductCityCode,
                ProductCityName = vo.ProductCityName,
                ProductDistrictCode = vo.ProductDistrictCode,
                ProductDistrictName = vo.ProductDistrictName,
                QualityExpiration = vo.QualityExpiration,
                ListingDate = vo.ListingDate,
                EnterpriseName = vo.EnterpriseName,
                EnterpriseProvinceCode = vo.EnterpriseProvinceCode,
                EnterpriseProvinceName = vo.EnterpriseProvinceName,
                EnterpriseCityCode = vo.EnterpriseCityCode,
                EnterpriseCityName = vo.EnterpriseCityName,
                EnterpriseDistrictCode = vo.EnterpriseDistrictCode,
                EnterpriseDistrictName = vo.EnterpriseDistrictName,
                EnterpriseAddress = vo.EnterpriseAddress,
                EnterpriseDescription = vo.EnterpriseDescription,
                TrackRouteList = vo.TrackRouteList.Select(route => new AddTrackRouteRDTO
                {
                    DocName = route.DocName,
                    TrackTime = route.TrackTime,
                    Sequence = route.Sequence
                }).ToList()
            }));
        }

        /**
         * 编辑追溯模板
         */
        public BizVo Edit(TrackTemplateVo vo)
        {
            // Same copy as Add, plus the template Id and each route's Id. A field added to
            // TrackTemplateVo has to be copied both here and in Add, since neither method reuses
            // the other.
            return RemoteResults.ToBizVo(this.TrackTemplateHttpService.Edit(new EditTrackTemplateRDTO
            {
                Id = vo.Id,
                Name = vo.Name,
                ProductName = vo.ProductName,
                ProductProvinceCode = vo.ProductProvinceCode,
                ProductProvinceName = vo.ProductProvinceName,
                ProductCityCode = vo.ProductCityCode,
                ProductCityName = vo.ProductCityName,
                ProductDistrictCode = vo.ProductDistrictCode,
                ProductDistrictName = vo.ProductDistrictName,
                QualityExpiration = vo.QualityExpiration,
                ListingDate = vo.ListingDate,
                EnterpriseName = vo.EnterpriseName,
                EnterpriseProvinceCode = vo.EnterpriseProvinceCode,
                EnterpriseProvinceName = vo.EnterpriseProvinceName,
                EnterpriseCityCode = vo.EnterpriseCityCode,
                EnterpriseCityName = vo.EnterpriseCityName,
                EnterpriseDistrictCode = vo.EnterpriseDistrictCode,
                EnterpriseDistrictName = vo.EnterpriseDistrictName,
                EnterpriseAddress = vo.EnterpriseAddress,
                EnterpriseDescription = vo.EnterpriseDescription,
                TrackRouteList = vo.TrackRouteList.Select(route => new EditTrackRouteRDTO
                {
                    Id = route.Id,
                    DocName = route.DocName,
                    TrackTime = route.TrackTime,
                    Sequence = route.Sequence
                }).ToList()
            }));
        }
    }
}
