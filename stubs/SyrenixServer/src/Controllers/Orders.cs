// Stand-in for the remote server of Syrenix.Biz: the weighing tickets of purchase and sale, their
// drafts and change history, and what the order controllers share.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// One kind of order: its table (drafts in table + "Hang"), the table of its other party,
    /// OrderType, the sign of its money on the account ledger, the ledger's type code and name and
    /// the prefix of its Sn.
    /// </summary>
    public class Kind
    {
        public string Table, Party, Code, Name, Prefix;
        public int Type, Sign;

        public string Hang => Table + "Hang";
    }

    /// <summary>
    /// The rules the order controllers share: ticket figures, names, filters, sealing, ledger
    /// booking and change history.
    /// </summary>
    public static class Trade
    {
        public static readonly Kind Collect = new Kind { Table = "CollectOrder", Party = "Farmer", Type = 1, Sign = -1, Code = "collect", Name = "收购", Prefix = "SG" },
            Sale = new Kind { Table = "SaleOrder", Party = "Buyer", Type = 2, Sign = 1, Code = "sale", Name = "销售", Prefix = "XS" };

        private static long sequence;

        public static string Sn(Kind kind)
        {
            return kind.Prefix + DateTime.Now.ToString("yyyyMMddHHmmss") + (Interlocked.Increment(ref sequence) % 1000).ToString("D3");
        }

        /// <summary>
        /// Money after the clearing mode: mode % 4 is the way (0 cut off, 1 round up from 5, 2 from
        /// 6), to the jiao, or to the yuan for the modes from 4 on.
        /// </summary>
        public static decimal Money(decimal money, int mode)
        {
            return Clear(money, mode >= 4 ? 1 : 10, mode % 4);
        }

        /// <summary>
        /// A weight after the clearing mode, to whole jin; mode 3 keeps it as it is.
        /// </summary>
        public static double Volume(double jin, int mode)
        {
            return 3 == mode ? jin : (double)Clear((decimal)jin, 1, mode);
        }

        private static decimal Clear(decimal value, decimal scale, int way)
        {
            decimal scaled = Math.Round(value * scale, 6), kept = Math.Truncate(scaled);
            int next = (int)Math.Abs(Math.Truncate((scaled - kept) * 10));
            return (kept + ((1 == way && next >= 5) || (2 == way && next >= 6) ? Math.Sign(scaled) : 0)) / scale;
        }

        /// <summary>
        /// Tons of a weight in jin (2000 jin a ton), to four places.
        /// </summary>
        public static double Ton(double jin)
        {
            return Math.Round(jin / 2000, 4, MidpointRounding.AwayFromZero);
        }

        public static decimal Avg(decimal money, double volume)
        {
            return 0 == volume ? 0m : Math.Round(money / (decimal)volume, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The Name of a record, null when no id is sent; an unknown id fails.
        /// </summary>
        public static JToken Name(Request r, string table, string id)
        {
            return string.IsNullOrEmpty(id) ? null : r.T(table).Get(id)["Name"];
        }

        /// <summary>
        /// Whether a value is in the id list sent (an absent or empty list takes every value).
        /// </summary>
        public static bool In(Request r, string listParam, JToken value)
        {
            JArray ids = r.V(listParam) as JArray;
            return null == ids || 0 == ids.Count || ids.Any(id => (string)id == (string)value);
        }

        public static string Day(JObject row)
        {
            string time = (string)row["OrderTime"] ?? string.Empty;
            return time.Length > 10 ? time.Substring(0, 10) : time;
        }

        /// <summary>
        /// Fails when the day of an order time is on or before a sealing (SealingTime "yyyy-MM-dd").
        /// </summary>
        public static void Sealed(Request r, JObject order)
        {
            if (r.T("SealingAccount").All().Any(x => string.CompareOrdinal(Day(order), (string)x["SealingTime"]) <= 0))
            {
                throw new Fail("该时间段已封账，不能新增、修改或删除单据");
            }
        }

        /// <summary>
        /// Replaces the ledger rows of an order by one of the signed price on its account (none when
        /// the price is 0 or no account is named).
        /// </summary>
        public static void Book(Request r, JObject order, string code, string name, decimal price)
        {
            r.T("AccountOrderLog").Remove(x => (string)x["DataId"] == (string)order["Id"]);
            if (!string.IsNullOrEmpty((string)order["AccountId"]) && 0m != price)
            {
                Accounts.Ledger(r, (string)order["AccountId"], price, code, name, (string)order["Id"], (string)order["Sn"], (string)order["Remark"]);
            }
        }

        /// <summary>
        /// Sets field + "Changed" to 1 where the field differs from before (0 when there is no
        /// before).
        /// </summary>
        public static void Flag(JObject now, JObject before, string fields)
        {
            foreach (string field in fields.Split(','))
            {
                now[field + "Changed"] = null != before && !JToken.DeepEquals(before[field], now[field]) ? 1 : 0;
            }
        }

        /// <summary>
        /// Adds a change history row (ActionMode 1 add, 2 edit, 3 delete; DataTemplateId ten
        /// times that), flagged against the order's previous row, items against the previous
        /// row's item of the same product.
        /// </summary>
        public static void Record(Request r, string table, JObject row, int action, string fields)
        {
            JObject last = r.T(table).Where(x => (string)x["OrderId"] == (string)row["OrderId"]).LastOrDefault();
            Flag(row, last, fields);
            foreach (JObject item in row["StockOrderItemList"] ?? new JArray())
            {
                Flag(item, null == last ? null : last["StockOrderItemList"].FirstOrDefault(x => (string)x["ProductId"] == (string)item["ProductId"]) as JObject ?? new JObject(),
                    "ProductName,Amount,SingleVolume,Volume,Tonnage");
            }
            row["ActionMode"] = action;
            row["DataTemplateId"] = action * 10;
            row["WorkerId"] = r.WorkerId;
            row["WorkerName"] = r.WorkerName;
            r.T(table).Add(row);
        }

        /// <summary>
        /// Maps list (the rows of an order Sn) and dropList (the Sn with the keyword) of a change
        /// history.
        /// </summary>
        public static void Records(Server s, string controller, string table)
        {
            s.Map(controller + "/list", r => r.T(table).Where(x => (int)x["OrderType"] == r.I("orderType") && (string)x["Sn"] == r.S("orderSn")));
            s.Map(controller + "/dropList", r => r.Like(r.T(table).Where(x => (int)x["OrderType"] == r.I("orderType")), "keyword", "Sn")
                .GroupBy(x => (string)x["Sn"]).Select(g => new JObject { ["Sn"] = g.Key, ["OrderTime"] = g.Last()["OrderTime"] }).ToList());
        }
    }

    /// <summary>
    /// Main/CollectOrder and Main/SaleOrder: single-product weighing tickets. The farmer (buyer) is
    /// found by the Name and Phone sent, or created; the figures follow from the net weight (kg):
    /// TotalVolume = JinWeight = jin after the ClearingVolumeMode, TotalTonnage, TotalPrice =
    /// UnitPrice × TotalVolume after the ClearingMoneyMode. A purchase books −TotalPrice on its
    /// account, a sale +TotalPrice. Main/ExchangeOrderRecord: the change history (OrderType 1
    /// purchase, 2 sale). Exports are CSV files served under Main/Export/file.
    /// </summary>
    public class ExchangeOrders : IController
    {
        private const string History = "TraderName,TraderPhone,ShipperName,ProductName,OrderTime,Description,AccountName,TotalVolume,TotalPrice,UnitPrice,PoundBottom,RoughVolume,TareVolume,NetVolume";

        private readonly ConcurrentDictionary<string, byte[]> files = new ConcurrentDictionary<string, byte[]>();

        public void Map(Server s)
        {
            foreach (Kind kind in new[] { Trade.Collect, Trade.Sale })
            {
                Map(s, kind);
            }
            Trade.Records(s, "Main/ExchangeOrderRecord", "ExchangeOrderRecord");
            s.Map("Main/Export/file/*", r =>
            {
                byte[] bytes;
                if (!files.TryGetValue(r.Path.Substring(r.Path.LastIndexOf('/') + 1), out bytes))
                {
                    throw new Fail("文件不存在");
                }
                return new Raw { Bytes = bytes, Type = "text/csv; charset=utf-8" };
            }, true);
        }

        /// <summary>
        /// The orders of a kind that the list filters sent take in, latest first.
        /// </summary>
        public static IEnumerable<JObject> Find(Request r, Kind kind)
        {
            return r.Like(r.Between(r.T(kind.Table).All(), "OrderTime", "StartTime", "EndTime"), "Keyword", "Sn,ProductName,ShipperName,Remark," + kind.Party + "Name," + kind.Party + "Phone")
                .Where(x => Trade.In(r, "ShipperIdList", x["ShipperId"]) && Trade.In(r, "ProductIdList", x["ProductId"]) && Trade.In(r, "AccountIdList", x["AccountId"]))
                .Reverse().OrderByDescending(x => (string)x["OrderTime"]);
        }

        private void Map(Server s, Kind kind)
        {
            string prefix = "Main/" + kind.Table + "/", party = kind.Party;
            s.Derive(party, (r, x) =>
            {
                List<JObject> mine = r.T(kind.Table).Where(o => (string)o[party + "Id"] == (string)x["Id"]);
                x["ExchangeOrderCount"] = mine.Count;
                x["ExchangeOrderVolume"] = mine.Sum(o => (double)o["TotalVolume"]);
                x["ExchangeOrderPrice"] = mine.Sum(o => (decimal)o["TotalPrice"]);
                x["ExchangeLastTime"] = mine.Max(o => (string)o["OrderTime"]);
            });
            s.Map(prefix + "list", r => r.Page(Find(r, kind)));
            s.Map(prefix + "listSummary", r =>
            {
                List<JObject> orders = Find(r, kind).ToList();
                JObject totals = Figures.Totals(orders, "Total");
                totals["OrderCount"] = orders.Count;
                return totals;
            });
            s.Map(prefix + "listExport", r =>
            {
                StringBuilder csv = new StringBuilder("\uFEFF单据编号,客户名称,客户电话,商品,货主,单价,净重(kg),总重量(斤),总金额(元),账户,交易时间\r\n");
                foreach (JObject o in Find(r, kind))
                {
                    csv.AppendLine(string.Join(",", new[] { "Sn", party + "Name", party + "Phone", "ProductName", "ShipperName", "UnitPrice", "NetVolume", "TotalVolume", "TotalPrice", "AccountName", "OrderTime" }
                        .Select(f => Convert.ToString((o[f] as JValue)?.Value, CultureInfo.InvariantCulture).Replace(",", " "))));
                }
                string name = Guid.NewGuid().ToString("N") + ".csv";
                files[name] = Encoding.UTF8.GetBytes(csv.ToString());
                return r.Context.Request.Url.GetLeftPart(UriPartial.Authority) + "/Main/Export/file/" + name;
            });
            s.Map(prefix + "listHang", r => r.Page(r.T(kind.Hang).All().AsEnumerable().Reverse()));
            s.Map(prefix + "hangOrderCount", r => r.T(kind.Hang).All().Count);
            s.Map(prefix + "fetch", r => r.T(kind.Hang).Get(r.S("id")));
            s.Map(prefix + "view", r => r.T(kind.Table).Get(r.S("id")));
            s.Map(prefix + "hang", r =>
            {
                JObject draft = Ticket(r, kind, true);
                if (null == r.T(kind.Hang).Find(r.S("HangId")))
                {
                    draft["Sn"] = Trade.Sn(kind);
                }
                return (string)r.T(kind.Hang).Put(x => (string)x["Id"] == r.S("HangId"), draft)["Id"];
            });
            s.Map(prefix + "delHang", r =>
            {
                r.T(kind.Hang).Del(r.S("id"));
                return null;
            });
            s.Map(prefix + "add", r =>
            {
                JObject order = Ticket(r, kind, false);
                order["Sn"] = Trade.Sn(kind);
                order["WorkerId"] = r.WorkerId;
                order["WorkerName"] = r.WorkerName;
                order = r.T(kind.Table).Add(order);
                r.T(kind.Hang).Remove(x => null != r.S("HangId") && (string)x["Id"] == r.S("HangId"));
                Keep(r, kind, order, 1);
                return (string)order["Id"];
            });
            s.Map(prefix + "edit", r =>
            {
                Trade.Sealed(r, r.T(kind.Table).Get(r.S("Id")));
                Keep(r, kind, r.T(kind.Table).Edit(r.S("Id"), Ticket(r, kind, false)), 2);
                return null;
            });
            s.Map(prefix + "del", r =>
            {
                JObject order = r.T(kind.Table).Get(r.S("Id"));
                Trade.Sealed(r, order);
                r.T(kind.Table).Del(r.S("Id"));
                Keep(r, kind, order, 3);
                return null;
            });
        }

        /// <summary>
        /// The ticket sent, names and figures filled; an order (not a draft) needs a product, a
        /// shipper and a net weight above 0 and a time outside the sealed days.
        /// </summary>
        private static JObject Ticket(Request r, Kind kind, bool draft)
        {
            string party = kind.Party;
            JObject row = r.Pick("TraderType," + party + "Name," + party + "Phone,ShipperId,ProductId,AccountId,OrderTime,ClearingMoneyMode,ClearingVolumeMode,UnitPrice,PoundBottom,PoundBottomStatus,RoughVolume,TareVolume,NetVolume,Remark");
            double? net = (double?)row["NetVolume"];
            row["OrderTime"] = Table.Time(r.S("OrderTime"));
            row["PoundBottomStatus"] = r.I("PoundBottomStatus");
            if (!draft)
            {
                if (string.IsNullOrEmpty(r.S("ProductId")) || string.IsNullOrEmpty(r.S("ShipperId")) || !(net > 0))
                {
                    throw new Fail("请选择商品和货主，并填写大于0的净重");
                }
                Trade.Sealed(r, row);
            }
            row["ProductName"] = Trade.Name(r, "Product", r.S("ProductId"));
            row["ShipperName"] = Trade.Name(r, "Shipper", r.S("ShipperId"));
            row["AccountName"] = Trade.Name(r, "Account", r.S("AccountId"));
            string name = r.S(party + "Name"), phone = string.IsNullOrWhiteSpace(r.S(party + "Phone")) ? null : r.S(party + "Phone");
            row[party + "Id"] = string.IsNullOrWhiteSpace(name) ? null
                : r.T(party).Put(x => (string)x["Name"] == name && (string)x["Phone"] == phone, new JObject { ["Name"] = name, ["Phone"] = phone })["Id"];
            if (null != net)
            {
                double jin = Trade.Volume(net.Value * 2, r.I("ClearingVolumeMode", 3));
                row["TotalVolume"] = row["JinWeight"] = jin;
                row["TotalTonnage"] = Trade.Ton(jin);
                row["TotalPrice"] = Trade.Money(r.M("UnitPrice") * (decimal)jin, r.I("ClearingMoneyMode"));
            }
            row["OrderType"] = kind.Type;
            row["Status"] = row["Source"] = 1;
            return row;
        }

        /// <summary>
        /// Books an added, edited or deleted order (action 1, 2, 3) on the ledger and the change
        /// history.
        /// </summary>
        private static void Keep(Request r, Kind kind, JObject order, int action)
        {
            Trade.Book(r, order, kind.Code, kind.Name, 3 == action ? 0m : kind.Sign * (decimal)order["TotalPrice"]);
            JObject row = new JObject
            {
                ["OrderType"] = kind.Type,
                ["OrderId"] = order["Id"],
                ["TraderId"] = order[kind.Party + "Id"],
                ["TraderName"] = order[kind.Party + "Name"],
                ["TraderPhone"] = order[kind.Party + "Phone"],
                ["Description"] = order["Remark"],
                ["OrderWorkerName"] = order["WorkerName"]
            };
            foreach (string field in "Sn,ShipperId,ShipperName,ProductId,ProductName,OrderTime,AccountId,AccountName,TotalVolume,TotalTonnage,TotalPrice,UnitPrice,PoundBottom,RoughVolume,TareVolume,NetVolume".Split(','))
            {
                row[field] = order[field];
            }
            Trade.Record(r, "ExchangeOrderRecord", row, action, History);
        }
    }
}
