/*
 * Fetches four summaries of traceability scans for one time range from TrackDataHttpService:
 * overall totals, per-province counts, per-city counts with shares, and daily counts. Each reply
 * goes through RemoteResults. The list mappers copy fields without defaults, so the pages see the
 * values the server sent.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the traceability data summary remote service: scan figures of a time range.
    /// </summary>
    [InjectService]
    public class TrackDataService
    {
        [InjectProperty]
        public TrackDataHttpService TrackDataHttpService { get; set; }

        /**
         * 扫描总数、人数、区域数与打印总数
         */
        public BizVo<TrackDataHeaderVo> GetHeaderSummary(string sTime, string eTime)
        {
            // The summary is a single object, and the mapper reads it with null-conditional
            // access. A successful reply without data still gives a VO, with all four totals null,
            // instead of failing.
            return RemoteResults.Map(this.TrackDataHttpService.SumHeader(sTime, eTime), item => new TrackDataHeaderVo
            {
                TotalScanCount = item?.TotalScanCount,
                TotalScanPersonCount = item?.TotalScanPersonCount,
                TotalScanRegionCount = item?.TotalScanRegionCount,
                TotalPrintCount = item?.TotalPrintCount
            });
        }

        /**
         * 各省扫描数量
         */
        public BizVo<List<TrackDataProvinceVo>> GetProvinceSummary(string sTime, string eTime)
        {
            // Counts are copied without a zero default, so a missing count stays as the server
            // sent it.
            return RemoteResults.MapList(this.TrackDataHttpService.SumProvince(sTime, eTime), item => new TrackDataProvinceVo
            {
                RegionCode = item.RegionCode,
                RegionName = item.RegionName,
                ScanCount = item.ScanCount
            });
        }

        /**
         * 各市扫描数量与占比
         */
        public BizVo<List<TrackDataRegionVo>> GetCountySummary(string sTime, string eTime)
        {
            // Proportion is taken from the server as given; this service computes no shares.
            return RemoteResults.MapList(this.TrackDataHttpService.SumCounty(sTime, eTime), item => new TrackDataRegionVo
            {
                ProvinceCode = item.ProvinceCode,
                ProvinceName = item.ProvinceName,
                Address = item.Address,
                ScanCount = item.ScanCount,
                Proportion = item.Proportion
            });
        }

        /**
         * 每日扫描数量
         */
        public BizVo<List<TrackDataTrendVo>> GetTrendSummary(string sTime, string eTime)
        {
            // Each point is one day's scan time and count, passed through unchanged.
            return RemoteResults.MapList(this.TrackDataHttpService.SumTrend(sTime, eTime), item => new TrackDataTrendVo
            {
                ScanTime = item.ScanTime,
                ScanCount = item.ScanCount
            });
        }
    }
}
