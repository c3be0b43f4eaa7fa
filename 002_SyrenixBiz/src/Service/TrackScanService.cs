/*
 * Reads paged scan records and two scan reports, by product and by region, from
 * TrackScanHttpService for a time range. Each reply is checked by RemoteResults. The records are
 * returned as the remote objects themselves, while the reports are copied into view objects.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RBO.MyApp;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the traceability scan remote service: scan records and the scan reports.
    /// </summary>
    [InjectService]
    public class TrackScanService
    {
        [InjectProperty]
        public TrackScanHttpService TrackScanHttpService { get; set; }

        /**
         * 扫描记录分页列表
         */
        public BizVo<List<TrackScanRBO>> GetAllByPage(string sTime, string eTime, string keyword, int pageIndex, int pageSize)
        {
            // Identity mapping: the page gets the remote scan records as they are.
            return RemoteResults.MapList(this.TrackScanHttpService.List(sTime, eTime, keyword, pageIndex, pageSize), item => item);
        }

        /**
         * 产品扫描报表
         */
        public BizVo<List<ScanProductReportVo>> GetProductReport(string sTime, string eTime)
        {
            // Count and proportion are copied as the server computed them; nothing is defaulted
            // here.
            return RemoteResults.MapList(this.TrackScanHttpService.ProductReport(sTime, eTime), item => new ScanProductReportVo
            {
                ProductName = item.ProductName,
                ScanCount = item.ScanCount,
                Proportion = item.Proportion
            });
        }

        /**
         * 地区扫描报表
         */
        public BizVo<List<ScanRegionReportVo>> GetRegionReport(string sTime, string eTime)
        {
            // Adds the region code to each row, so a row can be matched to its region as well as
            // shown by name.
            return RemoteResults.MapList(this.TrackScanHttpService.RegionReport(sTime, eTime), item => new ScanRegionReportVo
            {
                RegionCode = item.RegionCode,
                RegionName = item.RegionName,
                ScanCount = item.ScanCount,
                Proportion = item.Proportion
            });
        }
    }
}
