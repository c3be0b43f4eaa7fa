// Stand-in for the remote server of Syrenix.Biz: the small office apps (notepad, phone book, SMS
// group sends, reminders) and the helpers the app records share.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Helpers shared by the app records (office apps, tally, expense, attendance).
    /// </summary>
    public static class Applets
    {
        /// <summary>
        /// The ids sent joined in one string ("1,2,3").
        /// </summary>
        public static string[] Ids(Request r, string name)
        {
            return (r.S(name) ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Marks a new record with who wrote it ({who}Id, {who}Name).
        /// </summary>
        public static Action<Request, JObject> By(string who)
        {
            return (r, x) =>
            {
                x[who + "Id"] = r.WorkerId;
                x[who + "Name"] = r.WorkerName;
            };
        }

        /// <summary>
        /// Checks the Money (above 0) and the money account (if one is chosen) of an entry.
        /// </summary>
        public static JObject Money(Request r, JObject x)
        {
            if (r.M("Money") <= 0m)
            {
                throw new Fail("金额须大于0");
            }
            if (!string.IsNullOrEmpty(r.S("AccountId")) && null == r.T("Account").Find(r.S("AccountId")))
            {
                throw new Fail("资金账户不存在");
            }
            return x;
        }

        /// <summary>
        /// Books an entry's signed Money on the ledger of its money account, in place of what the
        /// entry booked before; a null row only takes back the old booking.
        /// </summary>
        public static object Book(Request r, string typeCode, string typeName, decimal sign, string id, JObject row)
        {
            r.T("AccountOrderLog").Remove(x => (string)x["DataTypeCode"] == typeCode && (string)x["DataId"] == id);
            if (null != row && !string.IsNullOrEmpty((string)row["AccountId"]))
            {
                Accounts.Ledger(r, (string)row["AccountId"], sign * (decimal)row["Money"], typeCode, typeName, id, null, (string)row["Remark"] ?? (string)row["Description"]);
            }
            return null;
        }

        /// <summary>
        /// The Money of the rows up to and including x, in the order of their time field.
        /// </summary>
        public static decimal Accumulate(IEnumerable<JObject> rows, JObject x, string timeField)
        {
            decimal sum = 0m;
            foreach (JObject y in rows.OrderBy(y => (string)y[timeField], StringComparer.Ordinal))
            {
                sum += (decimal?)y["Money"] ?? 0m;
                if ((string)y["Id"] == (string)x["Id"])
                {
                    break;
                }
            }
            return sum;
        }
    }

    /// <summary>
    /// Applet/Notepad: notes of the tenant, pinned ones (Top 1) first; a note marked Myself is
    /// listed only to its writer.
    /// </summary>
    public class Notepad : IController
    {
        public void Map(Server s)
        {
            Crud notes = new Crud(s, "Applet/Notepad", "Notepad", "Title,Content,Top,Myself", "Title,Content");
            notes.Map("list", r => r.Page(notes.Rows(r).Where(x => 1 != (int?)x["Myself"] || (string)x["UserId"] == r.WorkerId)
                    .OrderByDescending(x => (int?)x["Top"] ?? 0).ThenByDescending(x => (string)x["LastUpdateTime"])))
                .View("view", "id").Add("add", Applets.By("User")).Edit("edit").Del("del", "id")
                .Map("cancelTop", r => notes.T(r).Edit(r.S("id"), new JObject { ["Top"] = 0 }));
        }
    }

    /// <summary>
    /// Applet/PhoneBookGroup (groups in Sequence order; move direction 1 = up, else down) and
    /// Applet/PhoneBook (contacts; listExport writes a CSV file and replies its URL, which GET
    /// serves without a token).
    /// </summary>
    public class PhoneBook : IController
    {
        private readonly ConcurrentDictionary<string, byte[]> files = new ConcurrentDictionary<string, byte[]>();

        public void Map(Server s)
        {
            const string G = "Applet/PhoneBookGroup/";
            s.Map(G + "simpleList", r => Groups(r));
            s.Map(G + "view", r => r.T("PhoneBookGroup").Get(r.S("id")));
            s.Map(G + "add", r => r.T("PhoneBookGroup").Add(new JObject
            {
                ["Name"] = GroupName(r),
                ["Sequence"] = Groups(r).Select(x => (int)x["Sequence"]).DefaultIfEmpty().Max() + 1
            }));
            s.Map(G + "edit", r => r.T("PhoneBookGroup").Edit(r.S("id"), new JObject { ["Name"] = GroupName(r) }));
            s.Map(G + "move", r =>
            {
                List<JObject> groups = Groups(r);
                int i = groups.FindIndex(x => (string)x["Id"] == r.S("id")), j = 1 == r.I("direction") ? i - 1 : i + 1;
                if (i < 0)
                {
                    throw new Fail("记录不存在");
                }
                if (j >= 0 && j < groups.Count)
                {
                    r.T("PhoneBookGroup").Edit((string)groups[i]["Id"], new JObject { ["Sequence"] = groups[j]["Sequence"] });
                    r.T("PhoneBookGroup").Edit((string)groups[j]["Id"], new JObject { ["Sequence"] = groups[i]["Sequence"] });
                }
                return null;
            });
            s.Map(G + "del", r =>
            {
                if (r.T("PhoneBook").Where(x => (string)x["PhoneBookGroupId"] == r.S("id")).Any())
                {
                    throw new Fail("该分组下还有联系人，不能删除");
                }
                r.T("PhoneBookGroup").Del(r.S("id"));
                return null;
            });

            s.Derive("PhoneBook", (r, x) => x["PhoneBookGroupName"] = r.T("PhoneBookGroup").Find((string)x["PhoneBookGroupId"])?["Name"]);
            Crud book = new Crud(s, "Applet/PhoneBook", "PhoneBook", "ContactName,ContactPhone,Gender,PhoneBookGroupId,Address,Remark", "ContactName,ContactPhone");
            Action<Request, JObject> check = (r, x) =>
            {
                if (string.IsNullOrWhiteSpace(r.S("ContactName")))
                {
                    throw new Fail("联系人不能为空");
                }
                if (!string.IsNullOrEmpty(r.S("PhoneBookGroupId")))
                {
                    r.T("PhoneBookGroup").Get(r.S("PhoneBookGroupId"));
                }
            };
            // Group "0" is the contacts in no group.
            Func<Request, List<JObject>> inGroup = r => book.Rows(r).Where(x => string.IsNullOrEmpty(r.S("phoneBookGroupId"))
                || ("0" == r.S("phoneBookGroupId") ? string.IsNullOrEmpty((string)x["PhoneBookGroupId"]) : (string)x["PhoneBookGroupId"] == r.S("phoneBookGroupId"))).ToList();
            book.Map("list", r => r.Page(inGroup(r))).List("listSimple", false).View("view", "id")
                .Add("add", (r, x) =>
                {
                    check(r, x);
                    Applets.By("Worker")(r, x);
                })
                .Edit("edit", "Id", check).Del("del", "id")
                .Map("move", r =>
                {
                    string group = "0" == r.S("phoneBookGroupId") ? null : (string)r.T("PhoneBookGroup").Get(r.S("phoneBookGroupId"))["Id"];
                    foreach (string id in Applets.Ids(r, "ids"))
                    {
                        book.T(r).Edit(id, new JObject { ["PhoneBookGroupId"] = group });
                    }
                    return null;
                })
                .Map("deleteBatch", r =>
                {
                    foreach (string id in Applets.Ids(r, "ids"))
                    {
                        book.T(r).Del(id);
                    }
                    return null;
                })
                .Map("listExport", r =>
                {
                    StringBuilder csv = new StringBuilder("联系人,电话,性别,分组,地址,备注\r\n");
                    foreach (JObject x in inGroup(r))
                    {
                        x["Gender"] = new[] { "未知", "先生", "女士" }[(int?)x["Gender"] ?? 0];
                        csv.Append(string.Join(",", "ContactName,ContactPhone,Gender,PhoneBookGroupName,Address,Remark".Split(',')
                            .Select(f => "\"" + ((string)x[f] ?? string.Empty).Replace("\"", "\"\"") + "\""))).Append("\r\n");
                    }
                    string name = Guid.NewGuid().ToString("N") + ".csv";
                    files[name] = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(csv.ToString())).ToArray();
                    return r.Context.Request.Url.GetLeftPart(UriPartial.Authority) + "/Applet/PhoneBook/file/" + name;
                });
            s.Map("Applet/PhoneBook/file/*", r =>
            {
                byte[] bytes;
                if (!files.TryGetValue(r.Path.Substring(r.Path.LastIndexOf('/') + 1), out bytes))
                {
                    throw new Fail("文件不存在");
                }
                return new Raw { Bytes = bytes, Type = "text/csv; charset=utf-8" };
            }, true);
        }

        private static List<JObject> Groups(Request r)
        {
            return r.T("PhoneBookGroup").All().OrderBy(x => (int)x["Sequence"]).ToList();
        }

        /// <summary>
        /// The group name sent: set and not used by another group.
        /// </summary>
        private static string GroupName(Request r)
        {
            string name = (r.S("name") ?? string.Empty).Trim();
            if (name.Length == 0)
            {
                throw new Fail("分组名称不能为空");
            }
            if (r.T("PhoneBookGroup").Where(x => (string)x["Name"] == name && (string)x["Id"] != r.S("id")).Any())
            {
                throw new Fail("分组名称已存在");
            }
            return name;
        }
    }

    /// <summary>
    /// Applet/SmsGroup: a send keeps the message with its receivers (long ids); the stand-in
    /// prints each message on the console instead of sending it.
    /// </summary>
    public class SmsGroup : IController
    {
        public void Map(Server s)
        {
            s.Store.LongIds("SmsGroup");
            Crud sends = new Crud(s, "Applet/SmsGroup", "SmsGroup", "Content", "Content");
            sends.Map("list", r => r.Page(r.Between(sends.Rows(r), "SendTime", "startTime", "endTime").Reverse()))
                .View("view", "id")
                .Map("send", r =>
                {
                    string content = r.S("Content"), now = Table.Now;
                    JObject[] receivers = (r.V("ReceiverList") as JArray ?? new JArray()).OfType<JObject>().ToArray();
                    if (string.IsNullOrWhiteSpace(content) || receivers.Length == 0)
                    {
                        throw new Fail("请填写短信内容并选择接收人");
                    }
                    JObject send = new JObject
                    {
                        ["Content"] = content,
                        ["TotalSenderCount"] = receivers.Length,
                        ["SendTime"] = now,
                        ["Deleted"] = 0,
                        ["SmsGroupReceiverList"] = new JArray(receivers.Select((x, i) =>
                        {
                            Console.WriteLine("[SMS] " + x.GetValue("Phone", StringComparison.OrdinalIgnoreCase) + " : " + content);
                            JObject receiver = (JObject)x.DeepClone();
                            receiver["Id"] = i + 1;
                            receiver["Status"] = 1;
                            receiver["SendTime"] = now;
                            return receiver;
                        }))
                    };
                    Applets.By("Worker")(r, send);
                    return sends.T(r).Add(send)["Id"];
                });
        }
    }

    /// <summary>
    /// Main/Remind: reminders with Status 1 (open) or 0 (done). Lists filter by level (0 = all),
    /// status (0 = all, 1 = done, 2 = open) and month ("yyyy-MM" of RegTime), in RegTime order; topList gives the
    /// five nearest open reminders from today on. A reminder added without a title takes the
    /// start of its content.
    /// </summary>
    public class Remind : IController
    {
        public void Map(Server s)
        {
            Crud reminds = new Crud(s, "Main/Remind", "Remind", "RegTime,Title,Content,RemindLevel,RemindOpen,RemindMinute,RemindFrequency", "Title,Content");
            Func<Request, IEnumerable<JObject>> filter = r => reminds.Rows(r)
                .Where(x => (r.I("level") <= 0 || (int?)x["RemindLevel"] == r.I("level")) && (0 == r.I("status") || (1 == r.I("status") ? 0 : 1) == (int?)x["Status"])
                            && ((string)x["RegTime"] ?? string.Empty).StartsWith(r.S("month") ?? string.Empty))
                .OrderBy(x => (string)x["RegTime"], StringComparer.Ordinal);
            reminds.Map("list", r => r.Page(filter(r))).Map("listByMonth", r => filter(r).ToList())
                .Map("topList", r => reminds.Rows(r).Where(x => 1 == (int?)x["Status"] && string.CompareOrdinal((string)x["RegTime"], DateTime.Today.ToString("yyyy-MM-dd")) >= 0)
                    .OrderBy(x => (string)x["RegTime"], StringComparer.Ordinal).Take(5).ToList())
                .View("view", "id")
                .Add("add", (r, x) =>
                {
                    string line = (r.S("Content") ?? string.Empty).Trim().Split('\n')[0].Trim();
                    if (line.Length == 0)
                    {
                        throw new Fail("提醒内容不能为空");
                    }
                    x["Title"] = r.S("Title") ?? line.Substring(0, Math.Min(20, line.Length));
                    x["Status"] = 1;
                    Applets.By("User")(r, x);
                })
                .Edit("edit").Del("del", "id")
                .Map("done", r => reminds.T(r).Edit(r.S("id"), new JObject { ["Status"] = 0 }));
        }
    }
}
