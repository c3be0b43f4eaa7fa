// Stand-in for the remote server of Syrenix.Biz: the figures computed from the stored orders
// (remain, statistics, report, profit, home) and the accounts' ledgers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Main/ExchangeRemain, Main/ExchangeStatistics, Main/ExchangeReport, Gather/Profit, Main/Home
    /// and Main/AccountOrderLog. Volumes are the orders' TotalVolume (jin), prices their TotalPrice;
    /// an average price is price over volume. Remain is purchased less sold, valued at the average
    /// purchase price. Orders carry no product feature, so a product is its one grade.
    /// </summary>
    public class Figures : IController
    {
        public void Map(Server s)
        {
            s.Derive("Shipper", (r, x) => x["RemainVolume"] = Sums(Flows(r).Where(o => (string)o["ShipperId"] == (string)x["Id"]).ToList())["RemainVolume"]);
            Remain(s);
            Statistics(s);
            Report(s);
            Profit(s);
            Home(s);
            Ledger(s);
        }

        /// <summary>
        /// The purchase and sale orders (OrderType 1, 2).
        /// </summary>
        private static List<JObject> Flows(Request r)
        {
            return r.T(Trade.Collect.Table).All().Concat(r.T(Trade.Sale.Table).All()).ToList();
        }

        /// <summary>
        /// The rows (by default the orders, or trader rows) that the filters sent take in: the time span (unless
        /// inTime is false), ShipperIdList, ProductIdList, OrderTypeList, ShipperId, ProductId and
        /// the ShipperName and ProductName keywords.
        /// </summary>
        private static List<JObject> Scope(Request r, IEnumerable<JObject> rows = null, bool inTime = true)
        {
            rows = rows ?? Flows(r);
            return r.Like(r.Like(inTime ? r.Between(rows, "OrderTime", "StartTime", "EndTime") : rows, "ShipperName", "ShipperName"), "ProductName", "ProductName")
                .Where(x => Trade.In(r, "ShipperIdList", x["ShipperId"]) && Trade.In(r, "ProductIdList", x["ProductId"]) && Trade.In(r, "OrderTypeList", x["OrderType"])
                            && (string.IsNullOrEmpty(r.S("ShipperId")) || r.S("ShipperId") == (string)x["ShipperId"])
                            && (string.IsNullOrEmpty(r.S("ProductId")) || r.S("ProductId") == (string)x["ProductId"])).ToList();
        }

        private static List<JObject> Collected(Request r, bool inTime = true)
        {
            return Scope(r, null, inTime).Where(x => 1 == (int)x["OrderType"]).ToList();
        }

        /// <summary>
        /// prefix + Volume, Price, AvgPrice, Tonnage and OrderCount of orders.
        /// </summary>
        public static JObject Totals(ICollection<JObject> orders, string prefix)
        {
            double volume = Math.Round(orders.Sum(x => (double?)x["TotalVolume"] ?? 0), 4);
            decimal price = orders.Sum(x => (decimal?)x["TotalPrice"] ?? 0m);
            return new JObject
            {
                [prefix + "Volume"] = volume,
                [prefix + "Price"] = price,
                [prefix + "AvgPrice"] = Trade.Avg(price, volume),
                [prefix + "Tonnage"] = Trade.Ton(volume),
                [prefix + "OrderCount"] = orders.Count
            };
        }

        /// <summary>
        /// Totals of the purchases (Collect…) and sales (Sale…), the Remain figures, and the counts
        /// of orders, shippers and products.
        /// </summary>
        private static JObject Sums(ICollection<JObject> orders)
        {
            JObject sums = Totals(orders.Where(x => 1 == (int)x["OrderType"]).ToList(), "Collect");
            sums.Merge(Totals(orders.Where(x => 2 == (int)x["OrderType"]).ToList(), "Sale"));
            double remain = Math.Round((double)sums["CollectVolume"] - (double)sums["SaleVolume"], 4);
            sums["RemainVolume"] = remain;
            sums["RemainTonnage"] = Trade.Ton(remain);
            sums["RemainAvgPrice"] = sums["CollectAvgPrice"];
            sums["RemainPrice"] = Math.Round((decimal)sums["CollectAvgPrice"] * (decimal)remain, 2);
            sums["OrderCount"] = orders.Count;
            sums["ShipperCount"] = orders.Select(x => (string)x["ShipperId"]).Distinct().Count();
            sums["ProductCount"] = orders.Select(x => (string)x["ProductId"]).Distinct().Count();
            return sums;
        }

        /// <summary>
        /// Sums per group of the keys ("Shipper" groups by ShipperId and names it by ShipperName).
        /// </summary>
        private static List<JObject> Group(IEnumerable<JObject> orders, params string[] keys)
        {
            return orders.GroupBy(x => string.Join("/", keys.Select(k => (string)x[k + "Id"]))).Select(g =>
            {
                JObject sums = Sums(g.ToList());
                foreach (string key in keys)
                {
                    sums[key + "Id"] = g.Last()[key + "Id"];
                    sums[key + "Name"] = g.Last()[key + "Name"];
                }
                return sums;
            }).ToList();
        }

        private static JObject With(JObject row, string field, JToken value)
        {
            row[field] = value;
            return row;
        }

        private static void Remain(Server s)
        {
            const string E = "Main/ExchangeRemain/";
            foreach (string path in "detailListSummary shipperListSummary listGatherProductSummaryByShipper productListSummary listGatherShipperSummaryByProduct traderListSummary".Split(' '))
            {
                s.Map(E + path, r => Sums(Scope(r)));
            }
            s.Map(E + "detailList", r => r.Page(Group(Scope(r), "Shipper", "Product")));
            s.Map(E + "shipperList", r => r.Page(Group(Scope(r), "Shipper")
                .Select(x => With(With(x, "ShipperPhone", r.T("Shipper").Find((string)x["ShipperId"])?["Phone"]), "FeatureCount", x["ProductCount"]))));
            s.Map(E + "productList", r => r.Page(Group(Scope(r), "Product").Select(x => With(x, "ProductImageUrl", r.T("Product").Find((string)x["ProductId"])?["ImgUrl"]))));
            s.Map(E + "listGatherProductByShipper", r => r.Page(Group(Scope(r), "Product")));
            s.Map(E + "listGatherShipperByProduct", r => r.Page(Group(Scope(r), "Shipper")));
            s.Map(E + "listSimpleProductByShipper", r => Scope(r).Select(x => (string)x["ProductId"]).Distinct().Select(id => r.T("Product").Find(id)).Where(x => null != x).ToList());
            s.Map(E + "listShipperByProduct", r => Scope(r).Select(x => (string)x["ShipperId"]).Distinct().Select(id => r.Server.Decorate(r, "Shipper", r.T("Shipper").Find(id))).Where(x => null != x).ToList());
            s.Map(E + "listFeatureByProductShipper", r => Group(Scope(r), "Product")
                .Select(x => With(With(With(x, "FeatureId", x["ProductId"]), "FeatureName", x["ProductName"]), "FeatureSequence", 1)).ToList());
            foreach (string path in new[] { "traderList", "listTraderByProductShipper" })
            {
                s.Map(E + path, r => r.Page(Scope(r, Running(Flows(r)))));
            }
            s.Map(E + "listTraderSummaryByProductShipper", r =>
            {
                JObject sums = Sums(Scope(r));
                return new JObject
                {
                    ["TotalCollectVolume"] = sums["CollectVolume"],
                    ["TotalSaleVolume"] = sums["SaleVolume"],
                    ["TotalRemainVolume"] = sums["RemainVolume"],
                    ["TotalOrderNumber"] = sums["OrderCount"]
                };
            });
        }

        /// <summary>
        /// One row per order, latest first, with the shipper's remain of the product just after it
        /// (orders taken in order time).
        /// </summary>
        private static IEnumerable<JObject> Running(IEnumerable<JObject> orders)
        {
            List<JObject> rows = new List<JObject>();
            foreach (IGrouping<string, JObject> group in orders.OrderBy(x => (string)x["OrderTime"]).GroupBy(x => x["ShipperId"] + "/" + x["ProductId"]))
            {
                double remain = 0;
                foreach (JObject order in group)
                {
                    double volume = (double)order["TotalVolume"];
                    remain = Math.Round(remain + (1 == (int)order["OrderType"] ? volume : -volume), 4);
                    JObject row = new JObject { ["Volume"] = volume, ["Tonnage"] = Trade.Ton(volume), ["RemainVolume"] = remain, ["RemainTonnage"] = Trade.Ton(remain) };
                    foreach (string field in "Id,Sn,OrderType,Source,ShipperId,ShipperName,ProductId,ProductName,OrderTime".Split(','))
                    {
                        row[field] = order[field];
                    }
                    rows.Add(row);
                }
            }
            return rows.AsEnumerable().Reverse().OrderByDescending(x => (string)x["OrderTime"]);
        }

        /// <summary>
        /// Totals (Total…, AvgPrice, Tonnage) per product of orders.
        /// </summary>
        private static List<JObject> PerProduct(IEnumerable<JObject> orders)
        {
            return orders.GroupBy(x => (string)x["ProductId"]).Select(g =>
            {
                JObject totals = Totals(g.ToList(), "Total");
                totals["ProductId"] = g.Key;
                totals["ProductName"] = g.Last()["ProductName"];
                totals["AvgPrice"] = totals["TotalAvgPrice"];
                totals["Tonnage"] = totals["TotalTonnage"];
                return totals;
            }).ToList();
        }

        private static void Statistics(Server s)
        {
            const string S = "Main/ExchangeStatistics/";
            s.Map(S + "collect", r => PerProduct(Scope(r).Where(x => 1 == (int)x["OrderType"])));
            s.Map(S + "sale", r => PerProduct(Scope(r).Where(x => 2 == (int)x["OrderType"])));
            s.Map(S + "summary", r =>
            {
                List<JObject> orders = Scope(r);
                return new JObject
                {
                    ["CollectList"] = new JArray(PerProduct(orders.Where(x => 1 == (int)x["OrderType"]))),
                    ["SaleList"] = new JArray(PerProduct(orders.Where(x => 2 == (int)x["OrderType"])))
                };
            });
        }

        private static DateTime? Date(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date.Date : (DateTime?)null;
        }

        /// <summary>
        /// Totals per day from one date to another (days without orders included), the day under key.
        /// </summary>
        private static List<JObject> Days(IEnumerable<JObject> orders, DateTime from, DateTime to, string key)
        {
            ILookup<string, JObject> byDay = orders.ToLookup(Trade.Day);
            return Enumerable.Range(0, Math.Max(0, (to - from).Days + 1)).Select(i => from.AddDays(i).ToString("yyyy-MM-dd"))
                .Select(day => With(Totals(byDay[day].ToList(), string.Empty), key, day)).ToList();
        }

        /// <summary>
        /// The orders of the days from one date to another.
        /// </summary>
        private static List<JObject> Span(IEnumerable<JObject> orders, DateTime from, DateTime to)
        {
            return orders.Where(x => string.CompareOrdinal(Trade.Day(x), from.ToString("yyyy-MM-dd")) >= 0 && string.CompareOrdinal(Trade.Day(x), to.ToString("yyyy-MM-dd")) <= 0).ToList();
        }

        /// <summary>
        /// Purchases: per day of the span (volumeList), per product (proportionVolumeList), per
        /// product with today, yesterday and this day last year (trendFeaturePriceList), per day of
        /// the 30 days to the span's end this year and last year (trendThirtyAvgPriceList), per day
        /// of the span this year and last year (qualityComparisonList); purchases and sales per
        /// shipper, most first (rankingShipperList). A span not sent is the 30 days to today.
        /// </summary>
        private static void Report(Server s)
        {
            const string P = "Main/ExchangeReport/";
            Func<Request, DateTime> to = r => Date(r.S("EndTime")) ?? DateTime.Today;
            Func<Request, DateTime> from = r => Date(r.S("StartTime")) ?? to(r).AddDays(-29);
            s.Map(P + "volumeList", r => Days(Collected(r), from(r), to(r), "OrderTime"));
            s.Map(P + "proportionVolumeList", r => PerProduct(Collected(r)).Select(x => With(x, "Volume", x["TotalVolume"])).ToList());
            s.Map(P + "trendFeaturePriceList", r => PerProduct(Collected(r)).Select(x =>
            {
                List<JObject> all = Collected(r, false).Where(o => (string)o["ProductId"] == (string)x["ProductId"]).ToList();
                x.Merge(Totals(Span(all, DateTime.Today, DateTime.Today), "Today"));
                x.Merge(Totals(Span(all, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1)), "Yesterday"));
                x.Merge(Totals(Span(all, DateTime.Today.AddYears(-1), DateTime.Today.AddYears(-1)), "LastToday"));
                x["Volume"] = x["TotalVolume"];
                x["Price"] = x["TotalPrice"];
                return x;
            }).ToList());
            s.Map(P + "trendThirtyAvgPriceList", r =>
            {
                List<JObject> all = Collected(r, false);
                DateTime end = to(r);
                return new JObject
                {
                    ["TotalAvgPrice"] = Totals(Span(all, end.AddDays(-29), end), "Total")["TotalAvgPrice"],
                    ["TrendYearThirtyAvgPriceList"] = new JArray(new[] { 0, 1 }.Select(back => new JObject
                    {
                        ["Year"] = end.Year - back,
                        ["TrendThirtyAvgPriceList"] = new JArray(Days(all, end.AddYears(-back).AddDays(-29), end.AddYears(-back), "OrderTime"))
                    }))
                };
            });
            s.Map(P + "qualityComparisonList", r => new[] { 0, 1 }.Select(back => new JObject
            {
                ["Year"] = from(r).Year - back,
                ["VolumeList"] = new JArray(Days(Collected(r, false), from(r).AddYears(-back), to(r).AddYears(-back), "OrderTime"))
            }).ToList());
            s.Map(P + "rankingShipperList", r => Group(Scope(r), "Shipper")
                .Select(x => With(With(x, "SummaryVolume", (double)x["CollectVolume"] + (double)x["SaleVolume"]), "ShipperPhone", r.T("Shipper").Find((string)x["ShipperId"])?["Phone"]))
                .OrderByDescending(x => (double)x["SummaryVolume"]).Select((x, i) => With(x, "Rank", i + 1)).ToList());
        }

        /// <summary>
        /// The part as a percent of the whole (20 for 20%).
        /// </summary>
        private static double Rate(decimal part, decimal whole)
        {
            return 0m == whole ? 0d : Math.Round((double)(part / whole * 100), 2);
        }

        /// <summary>
        /// Gather/Profit: per product, the remain valued at the average purchase price
        /// (RemainPrice = RemainProfitLossCost), the money still laid out (RemainActualCost =
        /// purchases less sales), the profit on what was sold (ProfitLossPrice = sales less their
        /// cost at the average purchase price) over that cost (ProfitLossRate) and over the purchases
        /// (ProfitRate), both in percent, and TotalAssetPrice = sales + remain. The report sums
        /// them, its rates over the purchases too; its StockOtherPrice is the OtherPrice of the
        /// saved stock orders.
        /// </summary>
        private static void Profit(Server s)
        {
            Func<Request, List<JObject>> products = r => Group(Scope(r), "Product").Select(p =>
            {
                decimal collect = (decimal)p["CollectPrice"], sale = (decimal)p["SalePrice"], remain = (decimal)p["RemainPrice"];
                decimal cost = Math.Round((decimal)p["CollectAvgPrice"] * (decimal)(double)p["SaleVolume"], 2), profit = sale - cost;
                return new JObject
                {
                    ["ProductId"] = p["ProductId"],
                    ["ProductName"] = p["ProductName"],
                    ["ExchangeCollectVolume"] = p["CollectVolume"],
                    ["ExchangeCollectPrice"] = collect,
                    ["ExchangeCollectAvgPrice"] = p["CollectAvgPrice"],
                    ["ExchangeSaleVolume"] = p["SaleVolume"],
                    ["ExchangeSalePrice"] = sale,
                    ["ExchangeSaleAvgPrice"] = p["SaleAvgPrice"],
                    ["RemainVolume"] = p["RemainVolume"],
                    ["RemainPrice"] = remain,
                    ["RemainAvgPrice"] = p["RemainAvgPrice"],
                    ["RemainProfitLossCost"] = remain,
                    ["RemainActualCost"] = collect - sale,
                    ["ProfitLossPrice"] = profit,
                    ["ProfitLossRate"] = Rate(profit, cost),
                    ["ProfitRate"] = Rate(profit, collect),
                    ["TotalAssetPrice"] = sale + remain
                };
            }).ToList();
            s.Map("Gather/Profit/listProduct", r => products(r));
            s.Map("Gather/Profit/statisticsReport", r =>
            {
                List<JObject> rows = products(r);
                Func<string, decimal> sum = field => rows.Sum(x => (decimal)x[field]);
                decimal stock = r.Between(r.T(StockOrders.In.Table).All().Concat(r.T(StockOrders.Out.Table).All()), "OrderTime", "StartTime", "EndTime")
                    .Where(x => 2 == (int)x["Status"] && Trade.In(r, "ShipperIdList", x["StockCustomerId"])).Sum(x => (decimal?)x["OtherPrice"] ?? 0m);
                Func<string, string, string, Func<JObject, bool>, decimal> total = (table, time, money, keep) =>
                    r.Between(r.T(table).All(), time, "StartTime", "EndTime").Where(keep).Sum(x => (decimal?)x[money] ?? 0m);
                decimal salary = total("AttendanceRegister", "RegTime", "SalaryPrice", x => true);
                decimal expenseIncome = total("Expense", "CostTime", "Money", x => 2 == (int)x["Type"]);
                decimal expenseOutcome = total("Expense", "CostTime", "Money", x => 1 == (int)x["Type"]);
                decimal tallyIncome = total("TallyPayee", "TraderTime", "Money", x => true);
                decimal tallyOutcome = total("TallyPayer", "TraderTime", "Money", x => true);
                decimal gross = sum("ProfitLossPrice"), business = gross + stock - salary;
                return new JObject
                {
                    ["ExchangeSalePrice"] = sum("ExchangeSalePrice"),
                    ["ExchangeCollectPrice"] = sum("ExchangeCollectPrice"),
                    ["RemainProfitLossCost"] = sum("RemainProfitLossCost"),
                    ["RemainActualCost"] = sum("RemainActualCost"),
                    ["GrossProfitPrice"] = gross,
                    ["StockOtherPrice"] = stock,
                    ["AttendanceSalaryPrice"] = salary,
                    ["BusinessProfitPrice"] = business,
                    ["ExpenseIncomePrice"] = expenseIncome,
                    ["ExpenseOutcomePrice"] = expenseOutcome,
                    ["TallyBookIncomePrice"] = tallyIncome,
                    ["TallyBookOutcomePrice"] = tallyOutcome,
                    ["RetainedProfitPrice"] = business + expenseIncome + tallyIncome - expenseOutcome - tallyOutcome,
                    ["ProductProfitRate"] = Rate(gross, sum("ExchangeCollectPrice")),
                    ["InvestmentRate"] = Rate(business, sum("ExchangeCollectPrice"))
                };
            });
        }

        /// <summary>
        /// Main/Home: purchases of today and yesterday, of this year (and last year's volume), and
        /// per day of the last 30 days.
        /// </summary>
        private static void Home(Server s)
        {
            const string H = "Main/Home/";
            s.Map(H + "summaryCollectDay", r =>
            {
                JObject day = Totals(Span(Collected(r), DateTime.Today, DateTime.Today), "TodayCollect");
                day.Merge(Totals(Span(Collected(r), DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1)), "YesterdayCollect"));
                return day;
            });
            s.Map(H + "summaryCollectYear", r =>
            {
                Func<int, List<JObject>> year = y => Span(Collected(r), new DateTime(y, 1, 1), new DateTime(y, 12, 31));
                JObject totals = Totals(year(DateTime.Today.Year), "TotalCollect");
                totals["TotalOrderNumber"] = totals["TotalCollectOrderCount"];
                totals["TotalLastYearCollectVolume"] = Totals(year(DateTime.Today.Year - 1), string.Empty)["Volume"];
                totals["LastUpdateTime"] = DateTime.Now;
                return totals;
            });
            s.Map(H + "summaryTrendAvgPrice", r => Days(Collected(r), DateTime.Today.AddDays(-29), DateTime.Today, "MonthDay"));
        }

        /// <summary>
        /// Main/AccountOrderLog: an account's ledger rows of the span sent (sTime, eTime), latest
        /// first, each with the opening balance and the balance just after it; the summary counts
        /// them and sums income, expense and their difference.
        /// </summary>
        private static void Ledger(Server s)
        {
            Func<Request, List<JObject>> rows = r =>
            {
                string id = r.S("accountId");
                decimal origin = (decimal?)r.T("Account").Find(id)?["OriginPrice"] ?? 0m, balance = origin;
                List<JObject> ledger = r.T("AccountOrderLog").Where(x => (string)x["AccountId"] == id);
                foreach (JObject row in ledger)
                {
                    balance += (decimal)row["Price"];
                    row["AccountOriginPrice"] = origin;
                    row["AccumulatePrice"] = balance;
                }
                return r.Between(ledger, "AddTime", "sTime", "eTime").ToList();
            };
            s.Map("Main/AccountOrderLog/list", r => r.Page(rows(r).AsEnumerable().Reverse()));
            s.Map("Main/AccountOrderLog/listSummary", r =>
            {
                List<JObject> ledger = rows(r);
                decimal income = ledger.Sum(x => Math.Max((decimal)x["Price"], 0m)), expense = -ledger.Sum(x => Math.Min((decimal)x["Price"], 0m));
                return new JObject { ["OrderCount"] = ledger.Count, ["InComePrice"] = income, ["ExpendPrice"] = expense, ["RemainPrice"] = income - expense };
            });
        }
    }
}
