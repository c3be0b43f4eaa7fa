// Stand-in for the remote server of Syrenix.Biz: income and expense entries over their configured
// types.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Main/ExpenseConfig (the types: Type 1 expense, 2 income; Icon from the global icon catalog
    /// "ExpenseIcon" {Id, Type, Icon}, which Main/ExpenseIcon lists), Main/Expense (entries: Code =
    /// the type's Id, whose Type, Name and Icon they take; the Money is booked on the account, -
    /// for an expense, + for an income; AccumulateMoney is the running sum of the entries of that
    /// Type in CostTime order).
    /// </summary>
    public class Expense : IController
    {
        public void Map(Server s)
        {
            Table icons = s.Store.Global("ExpenseIcon");
            s.Map("Main/ExpenseIcon/listAll", r => icons.Where(x => (int?)x["Type"] == r.I("expenseType")));

            s.Derive("ExpenseConfig", (r, x) => x["Icon"] = icons.Find((string)x["IconId"])?["Icon"]);
            Crud configs = new Crud(s, "Main/ExpenseConfig", "ExpenseConfig", "Name,Type,IconId");
            Func<Request, IEnumerable<JObject>> ofType = r => configs.Rows(r)
                .Where(x => r.I("expenseConfigType") <= 0 || (int?)x["Type"] == r.I("expenseConfigType")).OrderBy(x => (int)x["Sort"]);
            configs.Map("list", r => r.Page(ofType(r))).Map("simpleList", r => ofType(r).ToList()).View("view", "expenseConfigId")
                .Add("add", (r, x) =>
                {
                    ConfigName(r);
                    if (1 != r.I("Type") && 2 != r.I("Type"))
                    {
                        throw new Fail("收支类型无效");
                    }
                    x["Sort"] = configs.T(r).All().Select(y => (int)y["Sort"]).DefaultIfEmpty().Max() + 1;
                })
                .Edit("edit", "Id", (r, x) =>
                {
                    ConfigName(r);
                    x.Remove("Type");
                });
            s.Map("Main/ExpenseConfig/del", r =>
            {
                if (r.T("Expense").Where(x => (string)x["Code"] == r.S("expenseConfigId")).Any())
                {
                    throw new Fail("该项目已有收支记录，不能删除");
                }
                r.T("ExpenseConfig").Del(r.S("expenseConfigId"));
                return null;
            });

            s.Derive("Expense", (r, x) =>
            {
                JObject config = s.Decorate(r, "ExpenseConfig", r.T("ExpenseConfig").Find((string)x["Code"]));
                x["Name"] = config?["Name"];
                x["Icon"] = config?["Icon"];
                x["AccountName"] = r.T("Account").Find((string)x["AccountId"])?["Name"];
                x["AccumulateMoney"] = Applets.Accumulate(r.T("Expense").Where(y => (int)y["Type"] == (int)x["Type"]), x, "CostTime");
            });
            Crud entries = new Crud(s, "Main/Expense", "Expense", "Code,Money,Description,AccountId,CostTime", "Name,Description");
            entries.Map("list", r => r.Page(r.Between(entries.Rows(r), "CostTime", "StartTime", "EndTime")
                    .Where(x => (null == r.N("Type") || (int)x["Type"] == r.N("Type"))
                                && (!(r.V("AccountIdList") is JArray ids) || ids.Count == 0 || ids.Any(id => (string)id == (string)x["AccountId"])))
                    .OrderByDescending(x => (string)x["CostTime"], StringComparer.Ordinal)))
                .View("view", "id")
                .Map("add", r =>
                {
                    JObject row = Entry(r);
                    row["Serial"] = entries.T(r).All().Select(x => (int)x["Serial"]).DefaultIfEmpty().Max() + 1;
                    Applets.By("User")(r, row);
                    row = entries.T(r).Add(row);
                    return Book(r, (string)row["Id"], row);
                })
                .Map("edit", r =>
                {
                    entries.T(r).Get(r.S("Id"));
                    return Book(r, r.S("Id"), entries.T(r).Edit(r.S("Id"), Entry(r)));
                })
                .Map("del", r => Del(r, r.S("id")))
                .Map("delBatch", r =>
                {
                    foreach (string id in Applets.Ids(r, "ids"))
                    {
                        Del(r, id);
                    }
                    return null;
                });
        }

        private static void ConfigName(Request r)
        {
            if (string.IsNullOrWhiteSpace(r.S("Name")))
            {
                throw new Fail("项目名称不能为空");
            }
        }

        /// <summary>
        /// The entry sent, checked, with the Type of its configured type.
        /// </summary>
        private static JObject Entry(Request r)
        {
            JObject config = r.T("ExpenseConfig").Find(r.S("Code"));
            if (null == config)
            {
                throw new Fail("请选择收支项目");
            }
            JObject row = Applets.Money(r, r.Pick("Code,Money,Description,AccountId,CostTime"));
            row["Type"] = config["Type"];
            return row;
        }

        private static object Book(Request r, string id, JObject row)
        {
            return Applets.Book(r, "expense", "收支记账", 1 == (int)row["Type"] ? -1m : 1m, id, row);
        }

        private static object Del(Request r, string id)
        {
            r.T("Expense").Get(id);
            Applets.Book(r, "expense", null, 0m, id, null);
            r.T("Expense").Del(id);
            return null;
        }
    }
}
