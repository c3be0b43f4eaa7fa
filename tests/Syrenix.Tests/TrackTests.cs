/*
 * Tests traceability templates, code printing and scan statistics, each under a new account.
 * Template builds a template whose two routes are listed out of Sequence order, so reading it back
 * shows whether routes return sorted. Print creates one record holding the requested number of
 * codes. Scan posts form fields straight to the server's applet scan path, outside the client
 * services, and the summary services then count those scans by person, region, province and
 * product.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using Syrenix.Biz.Model.Remote.RBO.MyApp;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    [Collection("Server")]
    public class TrackTests
    {
        private readonly ServerFixture fixture;

        public TrackTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static TrackTemplateVo Template()
        {
            // Listing Sequence 2 before Sequence 1 lets the order test tell whether the server
            // sorts routes by Sequence or keeps insertion order.
            return new TrackTemplateVo
            {
                Name = "红富士",
                ProductName = "苹果",
                ProductProvinceName = "山东省",
                ProductCityName = "烟台市",
                QualityExpiration = 30,
                EnterpriseName = "果园合作社",
                TrackRouteList = new List<TrackRouteVo>
                {
                    new TrackRouteVo { DocName = "入库", Sequence = 2, TrackTime = "2024-05-02 08:00:00" },
                    new TrackRouteVo { DocName = "采摘", Sequence = 1, TrackTime = "2024-05-01 08:00:00" }
                }
            };
        }

        /// <summary>
        /// A phone scanning a printed code: the stand-in's open scan path, as the code's link
        /// would call it.
        /// </summary>
        private void Scan(string printCode, string scanner, string provinceCode, string provinceName, string regionCode)
        {
            // UploadValues sends a form POST and its response is ignored, so a scan that fails
            // shows up only in the later counts.
            using (WebClient web = new WebClient())
            {
                // No access token is attached, so this path is reached without the signed-in
                // session.
                web.UploadValues("http://127.0.0.1:" + fixture.Port + "/Applet/TrackScan/scan", new NameValueCollection
                {
                    ["printCode"] = printCode,
                    ["Scanner"] = scanner,
                    ["ProvinceCode"] = provinceCode,
                    ["ProvinceName"] = provinceName,
                    ["RegionCode"] = regionCode,
                    ["RegionName"] = regionCode
                });
            }
        }

        [Fact]
        public void TemplateKeepsItsRoutesInOrder()
        {
            fixture.SignUp();

            Assert.True(GBiz.TrackTemplateService.Add(Template()).Flag);

            // Searching by name and taking Single also confirms the new account holds only this
            // one template.
            TrackTemplateRBO template = GBiz.TrackTemplateService.GetAllByPage("红富士", 1, 50).Data.Single();
            Assert.Equal(new[] { "采摘", "入库" }, template.TrackRouteList.Select(x => x.DocName));
        }

        [Fact]
        public void PrintRecordHoldsItsCodesAndScansAreSummed()
        {
            fixture.SignUp();
            // Print returns the ids of the three new codes, and GetItems must return the same ids
            // in the same order.
            List<long> ids = GBiz.TrackPrintService.Print(Template(), 3).Data;
            TrackPrintRBO record = GBiz.TrackPrintService.GetAllByPage(null, null, "苹果", 1, 50).Data.Single();
            List<TrackPrintItemRBO> items = GBiz.TrackPrintService.GetItems(record.Id.Value).Data;
            Assert.Equal(ids, items.Select(x => x.Id.Value));

            // Three scans in total: phone-1 scans the first code twice from one region, and
            // phone-2 scans the second code once from another.
            Scan(items[0].PrintCode, "phone-1", "370000", "山东省", "370202");
            Scan(items[0].PrintCode, "phone-1", "370000", "山东省", "370202");
            Scan(items[1].PrintCode, "phone-2", "440000", "广东省", "440305");

            TrackDataHeaderVo header = GBiz.TrackDataService.GetHeaderSummary(null, null).Data;
            // The repeated scan raises the scan count to 3 but adds no person or region, giving 3
            // scans, 2 scanners, 2 regions and 3 printed codes.
            Assert.Equal(new long?[] { 3, 2, 2, 3 }, new[] { header.TotalScanCount, header.TotalScanPersonCount, header.TotalScanRegionCount, header.TotalPrintCount });
            // The first province row must be the one with 2 of the 3 scans, so this relies on
            // provinces coming back ordered by scan count.
            TrackDataProvinceVo first = GBiz.TrackDataService.GetProvinceSummary(null, null).Data.First();
            Assert.Equal("山东省", first.RegionName);
            Assert.Equal(2, first.ScanCount);
            ScanProductReportVo product = GBiz.TrackScanService.GetProductReport(null, null).Data.Single();
            // Every scan is of one product, so its proportion is 100.
            Assert.Equal(100, product.Proportion);
            // Filtering the scan list by product returns every scan, the repeated one included.
            Assert.Equal(3, GBiz.TrackScanService.GetAllByPage(null, null, "苹果", 1, 50).Data.Count);
        }

        [Fact]
        public void PrintOfNoCodesIsRefused()
        {
            fixture.SignUp();

            BizVo<List<long>> print = GBiz.TrackPrintService.Print(Template(), 0);

            // The refusal is checked by its exact code and its exact message text.
            Assert.Equal(1001, print.Code);
            Assert.Equal("打印数量须大于0", print.Mistake);
        }
    }
}
