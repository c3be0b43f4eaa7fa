// Stand-in for the remote server of Syrenix.Biz: traceability (templates, print batches and their
// codes, scans of the codes and the figures counted from the scans).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Applet/TrackTemplate, Applet/TrackPrint, Applet/TrackScan, Applet/TrackData and
    /// Applet/TrackSys, all with long ids. A print keeps the template sent as a batch and makes
    /// PrintCount codes in the global table "TrackPrintItem" (PurchaserId = the tenant). A phone
    /// that scans a code calls the open path TrackScan/scan {printCode, Scanner, ProvinceCode,
    /// ProvinceName, Address (city), RegionCode, RegionName}, which keeps a scan for the code's
    /// tenant and replies the code with its batch. TrackSys/video replies the Url of the global
    /// table "TrackVideo" (null when none is stored).
    /// </summary>
    public class Track : IController
    {
        private const string TemplateFields = "Name,ProductName,ProductProvinceCode,ProductProvinceName,ProductCityCode,ProductCityName,ProductDistrictCode,"
                                              + "ProductDistrictName,QualityExpiration,ListingDate,EnterpriseName,EnterpriseProvinceCode,EnterpriseProvinceName,"
                                              + "EnterpriseCityCode,EnterpriseCityName,EnterpriseDistrictCode,EnterpriseDistrictName,EnterpriseAddress,EnterpriseDescription";

        public void Map(Server s)
        {
            foreach (string table in new[] { "TrackTemplate", "TrackPrint", "TrackPrintItem", "TrackScan" })
            {
                s.Store.LongIds(table);
            }
            s.Derive("TrackTemplate", (r, x) =>
            {
                foreach (JObject route in x["TrackRouteList"])
                {
                    route["TrackTemplateId"] = x["Id"];
                }
            });
            new Crud(s, "Applet/TrackTemplate", "TrackTemplate", TemplateFields, "Name,ProductName")
                .List("list").View("view", "id").Add("add", Routes).Edit("edit", "Id", Routes).Del("del", "id");

            Table items = s.Store.Global("TrackPrintItem");
            s.Map("Applet/TrackPrint/list", r => r.Page(r.Like(r.Between(r.T("TrackPrint").All(), "AddTime", "startTime", "endTime"), "keyword", "ProductName,EnterpriseName,ProductBatchNumber").Reverse()));
            s.Map("Applet/TrackPrint/print", r =>
            {
                int count = r.I("PrintCount");
                if (count <= 0)
                {
                    throw new Fail("打印数量须大于0");
                }
                JObject batch = r.Pick(TemplateFields + ",PrintCount");
                Routes(r, batch);
                batch["ProductBatchNumber"] = DateTime.Now.ToString("yyyyMMdd") + (r.T("TrackPrint").All().Count + 1).ToString("D4");
                batch = r.T("TrackPrint").Add(batch);
                return Enumerable.Range(0, count).Select(i =>
                {
                    string code = Guid.NewGuid().ToString("N").ToUpper();
                    return (long)items.Add(new JObject
                    {
                        ["TrackPrintId"] = batch["Id"],
                        ["PrintCode"] = code.Substring(0, 16),
                        ["AntiFakeNumber"] = code.Substring(16, 8),
                        ["ProductAddress"] = r.S("ProductProvinceName") + r.S("ProductCityName") + r.S("ProductDistrictName"),
                        ["QualityExpiration"] = batch["QualityExpiration"],
                        ["PurchaserId"] = r.Session.AccountId
                    })["Id"];
                }).ToList();
            });
            s.Map("Applet/TrackPrint/item", r => items.Where(x => (string)x["PurchaserId"] == r.Session.AccountId && (string)x["TrackPrintId"] == r.S("trackPrintId")));
            s.Map("Applet/TrackPrint/detail", r =>
            {
                JObject item = items.Find(r.S("trackPrintItemId"));
                if ((string)item?["PurchaserId"] != r.Session.AccountId)
                {
                    throw new Fail("记录不存在");
                }
                item["TrackPrint"] = r.T("TrackPrint").Find((string)item["TrackPrintId"]);
                return item;
            });
            s.Map("Applet/TrackSys/video", r => (string)s.Store.Global("TrackVideo").All().LastOrDefault()?["Url"]);

            s.Map("Applet/TrackScan/scan", r =>
            {
                JObject item = items.Where(x => (string)x["PrintCode"] == r.S("printCode")).FirstOrDefault();
                if (null == item)
                {
                    throw new Fail("追溯码不存在");
                }
                Table batches = s.Store[(string)item["PurchaserId"], "TrackPrint"];
                JObject scan = r.Pick("Scanner,ProvinceCode,ProvinceName,Address,RegionCode,RegionName");
                item["TrackPrint"] = batches.Get((string)item["TrackPrintId"]);
                scan["PrintCode"] = item["PrintCode"];
                scan["ProductName"] = item["TrackPrint"]["ProductName"];
                scan["ScanTime"] = Table.Now;
                s.Store[(string)item["PurchaserId"], "TrackScan"].Add(scan);
                return item;
            }, true);
            Func<Request, List<JObject>> scans = r => r.Between(r.T("TrackScan").All(), "ScanTime", "startTime", "endTime").ToList();
            s.Map("Applet/TrackScan/list", r => r.Page(r.Like(scans(r), "keyword", "PrintCode,ProductName,ProvinceName,Address,RegionName").Reverse()));
            s.Map("Applet/TrackScan/productReport", r => Count(scans(r), "ProductName"));
            s.Map("Applet/TrackScan/regionReport", r => Count(scans(r), "RegionCode,RegionName"));
            s.Map("Applet/TrackData/sumHeader", r =>
            {
                List<JObject> list = scans(r);
                return new JObject
                {
                    ["TotalScanCount"] = list.Count,
                    ["TotalScanPersonCount"] = list.Select(x => (string)x["Scanner"]).Distinct().Count(),
                    ["TotalScanRegionCount"] = list.Select(x => (string)x["RegionCode"]).Distinct().Count(),
                    ["TotalPrintCount"] = r.Between(r.T("TrackPrint").All(), "AddTime", "startTime", "endTime").Sum(x => (long)x["PrintCount"])
                };
            });
            s.Map("Applet/TrackData/sumProvince", r => Count(scans(r), "RegionCode:ProvinceCode,RegionName:ProvinceName"));
            s.Map("Applet/TrackData/sumCounty", r => Count(scans(r), "ProvinceCode,ProvinceName,Address"));
            s.Map("Applet/TrackData/sumTrend", r => scans(r).GroupBy(x => ((string)x["ScanTime"]).Substring(0, 10)).OrderBy(g => g.Key, StringComparer.Ordinal)
                .Select(g => new JObject { ["ScanTime"] = g.Key, ["ScanCount"] = g.Count() }).ToList());
        }

        /// <summary>
        /// Keeps the routes sent (TrackRouteList {DocName, TrackTime, Sequence}) in Sequence order,
        /// numbered from 1.
        /// </summary>
        private static void Routes(Request r, JObject x)
        {
            x["TrackRouteList"] = new JArray((r.V("TrackRouteList") as JArray ?? new JArray()).OfType<JObject>()
                .OrderBy(y => (int?)y["Sequence"]).Select((y, i) =>
                {
                    JObject route = (JObject)y.DeepClone();
                    route["Id"] = i + 1;
                    return route;
                }));
        }

        /// <summary>
        /// The scans grouped by the fields ("Out:In" replies In under the name Out), most first,
        /// with their ScanCount and Proportion (percent of all).
        /// </summary>
        private static List<JObject> Count(List<JObject> scans, string fields)
        {
            string[][] names = fields.Split(',').Select(f => f.Split(':')).ToArray();
            return scans.GroupBy(x => string.Join("|", names.Select(n => (string)x[n.Last()])))
                .Select(g =>
                {
                    JObject row = new JObject();
                    foreach (string[] n in names)
                    {
                        row[n[0]] = g.First()[n.Last()];
                    }
                    row["ScanCount"] = g.Count();
                    row["Proportion"] = (long)Math.Round(g.Count() * 100m / scans.Count);
                    return row;
                })
                .OrderByDescending(x => (int)x["ScanCount"]).ToList();
        }
    }
}
