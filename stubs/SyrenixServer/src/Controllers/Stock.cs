// Stand-in for the remote server of Syrenix.Biz: the stock points' goods (stock-in and stock-out
// orders, their drafts and change history, what each stock point holds).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Main/StockInOrder and Main/StockOutOrder: orders of a customer's (a shipper's) goods into or
    /// out of a stock point, with items {ProductId, Amount, SingleVolume}; Volume = Amount ×
    /// SingleVolume (jin). Status 2 is a saved order, 1 a draft, 3 a revoked one ("back"). A
    /// stock-out cannot take more pieces than are held, nor can a revoke or delete leave fewer than
    /// none. OtherPrice is booked as income on the account. Main/StockRemain: what is held, in
    /// less out, by stock point, customer and product. Main/StockOrderRecord: the change history
    /// (OrderType 1 in, 2 out).
    /// </summary>
    public class StockOrders : IController
    {
        public static readonly Kind In = new Kind { Table = "StockInOrder", Type = 1, Code = "stockin", Name = "入库", Prefix = "RK" },
            Out = new Kind { Table = "StockOutOrder", Type = 2, Code = "stockout", Name = "出库", Prefix = "CK" };

        public void Map(Server s)
        {
            foreach (Kind kind in new[] { In, Out })
            {
                Map(s, kind);
            }
            Trade.Records(s, "Main/StockOrderRecord", "StockOrderRecord");
            s.Derive("Stock", (r, x) =>
            {
                List<JObject> held = Held(r, (string)x["Id"], null).ToList();
                x["CustomerCount"] = held.Select(y => (string)y["StockCustomerId"]).Distinct().Count();
                x["Volume"] = held.Sum(y => (decimal)y["Volume"]);
            });
            const string R = "Main/StockRemain/";
            s.Map(R + "list", r => r.Page(Filtered(r)));
            s.Map(R + "listSummary", r =>
            {
                List<JObject> held = Filtered(r);
                return new JObject
                {
                    ["TotalRemainAmount"] = held.Sum(x => (long)x["Amount"]),
                    ["TotalRemainVolume"] = held.Sum(x => (double)x["Volume"]),
                    ["TotalRemainTonnage"] = Trade.Ton(held.Sum(x => (double)x["Volume"])),
                    ["TotalStockNumber"] = held.Select(x => (string)x["StockId"]).Distinct().Count(),
                    ["TotalCustomerNumber"] = held.Select(x => (string)x["StockCustomerId"]).Distinct().Count(),
                    ["TotalProductNumber"] = held.Select(x => (string)x["ProductId"]).Distinct().Count(),
                    ["TotalOrderNumber"] = held.SelectMany(x => x["OrderIds"]).Select(id => (string)id).Distinct().Count()
                };
            });
            // Items carry no product feature: the product is its one grade.
            s.Map(R + "listFeatureAmount", r => Remains(Saved(r)).Where(x => (string)x["ProductId"] == r.S("productId")).GroupBy(x => (string)x["ProductId"])
                .Select(g => new JObject { ["FeatureId"] = g.Key, ["FeatureName"] = g.First()["ProductName"], ["FeatureSequence"] = 1, ["TotalAmount"] = g.Sum(x => (long)x["Amount"]) }).ToList());

            const string O = "Main/StockOutOrder/";
            s.Map(O + "listOutProduct", r => r.Page(r.Like(Held(r, r.S("StockId"), r.S("StockCustomerId")), "Keyword", "ProductName")));
            s.Map(O + "listProductRemain", r => Held(r, r.S("StockId"), r.S("StockCustomerId")).Where(x => Trade.In(r, "ProductIdList", x["ProductId"])).ToList());
            s.Map(O + "listOutCustomer", r => Held(r, r.S("StockId"), null).GroupBy(x => (string)x["StockCustomerId"])
                .Where(g => Enabled(r, "Shipper", g.Key))
                .Select(g => new JObject { ["StockCustomerId"] = g.Key, ["StockCustomerName"] = g.First()["StockCustomerName"], ["StockCustomerPhone"] = r.T("Shipper").Find(g.Key)?["Phone"] }).ToList());
            s.Map(O + "listOutStock", r => Held(r, null, r.S("CustomerId")).GroupBy(x => (string)x["StockId"])
                .Where(g => Enabled(r, "Stock", g.Key))
                .Select(g => new JObject { ["StockId"] = g.Key, ["StockName"] = g.First()["StockName"] }).ToList());
        }

        /// <summary>
        /// The saved (status 2) orders in and out.
        /// </summary>
        private static IEnumerable<JObject> Saved(Request r)
        {
            return r.T(In.Table).All().Concat(r.T(Out.Table).All()).Where(x => 2 == (int)x["Status"]);
        }

        /// <summary>
        /// What the orders leave held, by stock point, customer and product: Amount, Volume (in
        /// less out), SingleVolume, Tonnage and the OrderIds that moved it.
        /// </summary>
        private static List<JObject> Remains(IEnumerable<JObject> orders)
        {
            return orders.SelectMany(o => o["StockOrderItemList"].Select(i => new { Order = o, Item = i, Sign = 1 == (int)o["OrderType"] ? 1 : -1 }))
                .GroupBy(x => x.Order["StockId"] + "/" + x.Order["StockCustomerId"] + "/" + x.Item["ProductId"])
                .Select(g =>
                {
                    long amount = g.Sum(x => x.Sign * (long)x.Item["Amount"]);
                    double volume = Math.Round(g.Sum(x => x.Sign * (double)x.Item["Volume"]), 4);
                    var last = g.Last();
                    return new JObject
                    {
                        ["StockId"] = last.Order["StockId"],
                        ["StockName"] = last.Order["StockName"],
                        ["StockCustomerId"] = last.Order["StockCustomerId"],
                        ["StockCustomerName"] = last.Order["StockCustomerName"],
                        ["ProductId"] = last.Item["ProductId"],
                        ["ProductName"] = last.Item["ProductName"],
                        ["Amount"] = amount,
                        ["Volume"] = volume,
                        ["SingleVolume"] = 0 == amount ? 0 : Math.Round(volume / amount, 4),
                        ["Tonnage"] = Trade.Ton(volume),
                        ["OrderIds"] = new JArray(g.Select(x => x.Order["Id"]).Distinct())
                    };
                }).ToList();
        }

        /// <summary>
        /// The products held (a piece or more) at a stock point for a customer (either one may be
        /// left out).
        /// </summary>
        private static IEnumerable<JObject> Held(Request r, string stockId, string customerId)
        {
            return Remains(Saved(r)).Where(x => (long)x["Amount"] > 0 && (null == stockId || (string)x["StockId"] == stockId)
                                                    && (null == customerId || (string)x["StockCustomerId"] == customerId));
        }

        private static bool Enabled(Request r, string table, string id)
        {
            int? enabled = r.N("Enabled");
            return null == enabled || enabled < 0 || (int?)r.T(table).Find(id)?["Enabled"] == enabled;
        }

        /// <summary>
        /// The StockRemain list: what the orders of the time span sent leave held, as filtered.
        /// </summary>
        private static List<JObject> Filtered(Request r)
        {
            return Remains(r.Between(Saved(r), "OrderTime", "StartTime", "EndTime"))
                .Where(x => ((long)x["Amount"] != 0 || (double)x["Volume"] != 0) && Trade.In(r, "StockIdList", x["StockId"])
                            && Trade.In(r, "CustomIdList", x["StockCustomerId"]) && Trade.In(r, "ProductIdList", x["ProductId"])).ToList();
        }

        /// <summary>
        /// Fails when the saved orders, changed so, would leave fewer than no pieces anywhere.
        /// </summary>
        private static void Check(Request r, IEnumerable<JObject> saved)
        {
            JObject lacking = Remains(saved).FirstOrDefault(x => (long)x["Amount"] < 0);
            if (null != lacking)
            {
                throw new Fail("库存不足：" + lacking["StockName"] + " " + lacking["StockCustomerName"] + " " + lacking["ProductName"]);
            }
        }

        private static void Map(Server s, Kind kind)
        {
            string prefix = "Main/" + kind.Table + "/";
            s.Map(prefix + "list", r => r.Page(Find(r, kind)));
            s.Map(prefix + "listSummary", r =>
            {
                List<JObject> orders = Find(r, kind).ToList();
                List<JToken> items = orders.SelectMany(o => o["StockOrderItemList"]).ToList();
                string way = 1 == kind.Type ? "In" : "Out";
                return new JObject
                {
                    ["Total" + way + "Amount"] = items.Sum(i => (long)i["Amount"]),
                    ["Total" + way + "Volume"] = items.Sum(i => (double)i["Volume"]),
                    ["Total" + way + "Tonnage"] = Trade.Ton(items.Sum(i => (double)i["Volume"])),
                    ["TotalOrderNumber"] = orders.Count,
                    ["TotalStockNumber"] = orders.Select(o => (string)o["StockId"]).Distinct().Count(),
                    ["TotalCustomerNumber"] = orders.Select(o => (string)o["StockCustomerId"]).Distinct().Count(),
                    ["TotalProductNumber"] = items.Select(i => (string)i["ProductId"]).Distinct().Count()
                };
            });
            s.Map(prefix + "view", r => Stocked(r, kind, r.T(kind.Table).Get(r.S("id"))));
            s.Map(prefix + "fetch", r => Stocked(r, kind, r.T(kind.Hang).Find(r.S("id")) ?? r.T(kind.Table).Get(r.S("id"))));
            s.Map(prefix + "copy", r =>
            {
                JObject order = Stocked(r, kind, r.T(kind.Table).Get(r.S("id")));
                order.Remove("Id");
                order.Remove("Sn");
                return order;
            });
            s.Map(prefix + "hang", r =>
            {
                JObject draft = Order(r, kind, true);
                r.T(kind.Hang).Remove(x => (string)x["Id"] == r.S("HangId"));
                return (string)r.T(kind.Hang).Add(draft)["Id"];
            });
            s.Map(prefix + "add", r =>
            {
                JObject order = Order(r, kind, false);
                Check(r, Saved(r).Concat(new[] { order }));
                order = r.T(kind.Table).Add(order);
                r.T(kind.Hang).Remove(x => (string)x["Id"] == r.S("HangId"));
                Keep(r, kind, order, 1);
                return (string)order["Id"];
            });
            s.Map(prefix + "back", r =>
            {
                JObject order = Revisable(r, kind, r.S("orderId"));
                Keep(r, kind, r.T(kind.Table).Edit((string)order["Id"], new JObject { ["Status"] = 3 }), 2);
                return null;
            });
            s.Map(prefix + "del", r =>
            {
                if (r.T(kind.Hang).Remove(x => (string)x["Id"] == r.S("Id")) > 0)
                {
                    return null;
                }
                JObject order = Revisable(r, kind, r.S("Id"));
                r.T(kind.Table).Del((string)order["Id"]);
                Keep(r, kind, order, 3);
                return null;
            });
        }

        /// <summary>
        /// The orders of a kind, hung ones (Status 1) too, that the list filters sent take in (Status
        /// 0 takes every status; the keyword matches the items' product names too), latest first;
        /// with ProductIdList only the items of those products.
        /// </summary>
        private static IEnumerable<JObject> Find(Request r, Kind kind)
        {
            foreach (JObject order in r.Like(r.Between(r.T(kind.Table).All().Concat(r.T(kind.Hang).All()), "OrderTime", "StartTime", "EndTime"), "Keyword", "Sn,StockName,StockCustomerName,Remark,StockOrderItemList[*].ProductName")
                         .Where(x => (r.I("Status") <= 0 || (int)x["Status"] == r.I("Status")) && Trade.In(r, "StockIdList", x["StockId"])
                                     && Trade.In(r, "CustomIdList", x["StockCustomerId"]) && Trade.In(r, "AccountIdList", x["AccountId"]))
                         .Reverse().OrderByDescending(x => (string)x["OrderTime"]))
            {
                order["StockOrderItemList"] = new JArray(order["StockOrderItemList"].Where(i => Trade.In(r, "ProductIdList", i["ProductId"])));
                if (order["StockOrderItemList"].Any())
                {
                    yield return order;
                }
            }
        }

        /// <summary>
        /// The order sent, names and figures filled; a saved order needs a stock point, a customer
        /// and items of a piece or more, and a time outside the sealed days.
        /// </summary>
        private static JObject Order(Request r, Kind kind, bool draft)
        {
            JObject order = r.Pick("StockId,StockCustomerId,Remark,AccountId,OtherPrice");
            order["Id"] = Guid.NewGuid().ToString("N");
            order["Sn"] = Trade.Sn(kind);
            order["OrderTime"] = Table.Time(r.S("OrderTime"));
            JObject customer = string.IsNullOrEmpty(r.S("StockCustomerId")) ? null : r.T("Shipper").Get(r.S("StockCustomerId"));
            order["StockName"] = Trade.Name(r, "Stock", r.S("StockId"));
            order["StockCustomerName"] = customer?["Name"];
            order["StockCustomerPhone"] = customer?["Phone"];
            order["AccountName"] = Trade.Name(r, "Account", r.S("AccountId"));
            JArray items = new JArray();
            foreach (JObject sent in (r.V("StockOrderItemList") as JArray ?? new JArray()).OfType<JObject>())
            {
                Func<string, JToken> f = name => sent.GetValue(name, StringComparison.OrdinalIgnoreCase);
                long amount = (long?)f("Amount") ?? 0;
                double volume = Math.Round(amount * ((double?)f("SingleVolume") ?? 0), 4);
                if (!draft && amount <= 0)
                {
                    throw new Fail("商品数量须大于0");
                }
                items.Add(new JObject
                {
                    ["Id"] = Guid.NewGuid().ToString("N"),
                    ["Sequence"] = items.Count + 1,
                    ["ProductId"] = f("ProductId"),
                    ["ProductName"] = Trade.Name(r, "Product", (string)f("ProductId")),
                    ["OrderId"] = order["Id"],
                    ["OrderSn"] = order["Sn"],
                    ["Amount"] = amount,
                    ["SingleVolume"] = f("SingleVolume"),
                    ["Volume"] = volume,
                    ["Tonnage"] = Trade.Ton(volume),
                    ["Deleted"] = 0
                });
            }
            if (!draft)
            {
                if (null == customer || null == order["StockName"] || 0 == items.Count)
                {
                    throw new Fail("请选择仓库、客户和商品");
                }
                Trade.Sealed(r, order);
            }
            order["StockOrderItemList"] = items;
            order["OrderType"] = kind.Type;
            order["Status"] = draft ? 1 : 2;
            order["Source"] = 1;
            order["Deleted"] = 0;
            order["WorkerId"] = r.WorkerId;
            order["WorkerName"] = r.WorkerName;
            return order;
        }

        /// <summary>
        /// A saved order that may be revoked or deleted: outside the sealed days, and not leaving
        /// fewer than no pieces held.
        /// </summary>
        private static JObject Revisable(Request r, Kind kind, string id)
        {
            JObject order = r.T(kind.Table).Get(id);
            Trade.Sealed(r, order);
            Check(r, Saved(r).Where(x => (string)x["Id"] != id));
            return order;
        }

        /// <summary>
        /// Sets on the items of a stock-out what the stock point holds of them for the customer.
        /// </summary>
        private static JObject Stocked(Request r, Kind kind, JObject order)
        {
            foreach (JToken item in Out == kind ? order["StockOrderItemList"] : new JArray())
            {
                JObject held = Held(r, (string)order["StockId"], (string)order["StockCustomerId"]).FirstOrDefault(x => (string)x["ProductId"] == (string)item["ProductId"]);
                item["StockAmount"] = held?["Amount"] ?? 0;
                item["StockVolume"] = held?["Volume"] ?? 0;
            }
            return order;
        }

        /// <summary>
        /// Books an added, revoked or deleted order (action 1, 2, 3) on the ledger (a saved order's
        /// OtherPrice) and the change history.
        /// </summary>
        private static void Keep(Request r, Kind kind, JObject order, int action)
        {
            Trade.Book(r, order, kind.Code, kind.Name, 3 != action && 2 == (int)order["Status"] ? (decimal?)order["OtherPrice"] ?? 0m : 0m);
            JArray items = (JArray)order["StockOrderItemList"].DeepClone();
            JObject row = new JObject
            {
                ["OrderId"] = order["Id"],
                ["OrderWorkerName"] = order["WorkerName"],
                ["TotalProductCount"] = items.Select(i => (string)i["ProductId"]).Distinct().Count(),
                ["TotalAmount"] = items.Sum(i => (long)i["Amount"]),
                ["TotalVolume"] = items.Sum(i => (double)i["Volume"]),
                ["StockOrderItemList"] = items
            };
            foreach (string field in "OrderType,Sn,StockId,StockName,StockCustomerId,StockCustomerName,StockCustomerPhone,Remark,AccountId,AccountName,OtherPrice,OrderTime".Split(','))
            {
                row[field] = order[field];
            }
            Trade.Record(r, "StockOrderRecord", row, action, "StockName,StockCustomerName,StockCustomerPhone,AccountName,OtherPrice,OrderTime,TotalProductCount,TotalAmount,TotalVolume");
        }
    }
}
