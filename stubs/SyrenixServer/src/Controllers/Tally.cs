// Stand-in for the remote server of Syrenix.Biz: the tally book (payee and payer entries and the
// traders gathered from them).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Applet/TallyPayee (money received, booked + on its account), Applet/TallyPayer (money paid,
    /// booked -) and Applet/TallyTrader, all with long ids. An entry's trader is the one of its
    /// TraderName, made on first use; AccumulateMoney is the trader's running sum of the entries
    /// of that kind in TraderTime order.
    /// </summary>
    public class Tally : IController
    {
        private static readonly string[] Kinds = { "Payee", "Payer" };

        public void Map(Server s)
        {
            s.Store.LongIds("TallyTrader");
            Entries(s, "Payee", "记账收款", 1m);
            Entries(s, "Payer", "记账付款", -1m);
            s.Derive("TallyTrader", (r, x) =>
            {
                foreach (string kind in Kinds)
                {
                    List<JObject> rows = r.T("Tally" + kind).Where(y => (string)y["TraderId"] == (string)x["Id"]);
                    x["Tally" + kind + "Number"] = rows.Count;
                    x["Tally" + kind + "Money"] = rows.Sum(y => (decimal)y["Money"]);
                }
                x["TallyDifferMoney"] = (decimal)x["TallyPayeeMoney"] - (decimal)x["TallyPayerMoney"];
            });
            new Crud(s, "Applet/TallyTrader", "TallyTrader", "Name,Phone", "Name,Phone").List("list", true, "name");
            s.Map("Applet/TallyTrader/del", r =>
            {
                if (Kinds.Any(kind => r.T("Tally" + kind).Where(x => (string)x["TraderId"] == r.S("id")).Any()))
                {
                    throw new Fail("该交易商还有记账记录，不能删除");
                }
                r.T("TallyTrader").Del(r.S("id"));
                return null;
            });
        }

        private static void Entries(Server s, string kind, string typeName, decimal sign)
        {
            string table = "Tally" + kind;
            s.Store.LongIds(table);
            s.Derive(table, (r, x) =>
            {
                x["AccountName"] = r.T("Account").Find((string)x["AccountId"])?["Name"];
                x["AccumulateMoney"] = Applets.Accumulate(r.T(table).Where(y => (string)y["TraderId"] == (string)x["TraderId"]), x, "TraderTime");
            });
            Crud entries = new Crud(s, "Applet/" + table, table, "TraderName,TraderPhone,AccountId,TraderTime,Money,Remark", "TraderName,TraderPhone,Remark");
            entries.Map("list", r => r.Page(r.Between(entries.Rows(r), "TraderTime", "startTime", "endTime")
                    .Where(x => Applets.Ids(r, "accountIds").Length == 0 || Applets.Ids(r, "accountIds").Contains((string)x["AccountId"]))
                    .OrderByDescending(x => (string)x["TraderTime"], System.StringComparer.Ordinal)))
                .View("view", "id")
                .Map("add", r =>
                {
                    JObject row = entries.T(r).Add(Entry(r));
                    return Applets.Book(r, table, typeName, sign, (string)row["Id"], row);
                })
                .Map("edit", r =>
                {
                    entries.T(r).Get(r.S("Id"));
                    return Applets.Book(r, table, typeName, sign, r.S("Id"), entries.T(r).Edit(r.S("Id"), Entry(r)));
                })
                .Map("del", r => Del(r, entries.T(r), table, r.S("id")))
                .Map("delBatch", r =>
                {
                    foreach (string id in Applets.Ids(r, "ids"))
                    {
                        Del(r, entries.T(r), table, id);
                    }
                    return null;
                });
        }

        /// <summary>
        /// The entry sent, checked, with the trader of its name (made on first use; a phone sent
        /// becomes the trader's).
        /// </summary>
        private static JObject Entry(Request r)
        {
            string name = (r.S("TraderName") ?? string.Empty).Trim();
            if (name.Length == 0)
            {
                throw new Fail("客户名称不能为空");
            }
            JObject row = Applets.Money(r, r.Pick("TraderName,TraderPhone,AccountId,TraderTime,Money,Remark"));
            row["TraderName"] = name;
            JObject trader = new JObject { ["Name"] = name };
            if (!string.IsNullOrEmpty(r.S("TraderPhone")))
            {
                trader["Phone"] = r.S("TraderPhone");
            }
            row["TraderId"] = r.T("TallyTrader").Put(x => (string)x["Name"] == name, trader)["Id"];
            row["MoneyType"] = 1;
            return row;
        }

        private static object Del(Request r, Table entries, string table, string id)
        {
            entries.Get(id);
            Applets.Book(r, table, null, 0m, id, null);
            entries.Del(id);
            return null;
        }
    }
}
