// Stand-in for the remote server of Syrenix.Biz: its records, kept in memory per run.
using System;
using System.Globalization;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace SyrenixServer
{
    /// <summary>
    /// All tables, by tenant (the main account's id; "" for the global ones) and name.
    /// </summary>
    public class Store
    {
        private readonly ConcurrentDictionary<string, Table> tables = new ConcurrentDictionary<string, Table>();
        private readonly HashSet<string> longIds = new HashSet<string>();

        public Table this[string tenant, string name] => tables.GetOrAdd(tenant + "/" + name, _ => new Table(longIds.Contains(name)));

        public Table Global(string name)
        {
            return this[string.Empty, name];
        }

        /// <summary>
        /// Makes the tables of this name number their ids (long) instead of GUID strings.
        /// </summary>
        public void LongIds(string name)
        {
            longIds.Add(name);
        }
    }

    /// <summary>
    /// A list of records (JSON objects) with an Id, AddTime and LastUpdateTime. What it hands out
    /// are copies.
    /// </summary>
    public class Table
    {
        private readonly List<JObject> rows = new List<JObject>();
        private readonly bool longIds;
        private long sequence;

        public Table(bool longIds)
        {
            this.longIds = longIds;
        }

        public static string Now => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// A time as the server keeps it ("yyyy-MM-dd HH:mm:ss"), now when none or none readable is sent.
        /// </summary>
        public static string Time(string sent)
        {
            DateTime time;
            return DateTime.TryParse(sent, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time.ToString("yyyy-MM-dd HH:mm:ss") : Now;
        }

        public JObject Add(JObject row)
        {
            row = (JObject)row.DeepClone();
            if (null == row["Id"] || row["Id"].Type == JTokenType.Null)
            {
                row["Id"] = longIds ? (JToken)Interlocked.Increment(ref sequence) : Guid.NewGuid().ToString("N");
            }
            row["AddTime"] = row["LastUpdateTime"] = Now;
            lock (rows)
            {
                rows.Add(row);
            }
            return (JObject)row.DeepClone();
        }

        /// <summary>
        /// Sets the given fields of a record.
        /// </summary>
        public JObject Edit(string id, JObject changes)
        {
            lock (rows)
            {
                JObject row = Row(id);
                foreach (JProperty property in changes.Properties().Where(p => p.Name != "Id"))
                {
                    row[property.Name] = property.Value.DeepClone();
                }
                row["LastUpdateTime"] = Now;
                return (JObject)row.DeepClone();
            }
        }

        /// <summary>
        /// Sets the values on the first record that matches, or adds them as a new record.
        /// </summary>
        public JObject Put(Func<JObject, bool> match, JObject values)
        {
            lock (rows)
            {
                JObject row = rows.FirstOrDefault(match);
                return null == row ? Add(values) : Edit((string)row["Id"], values);
            }
        }

        public void Del(string id)
        {
            lock (rows)
            {
                rows.Remove(Row(id));
            }
        }

        /// <summary>
        /// Removes the records that match; returns how many.
        /// </summary>
        public int Remove(Func<JObject, bool> match)
        {
            lock (rows)
            {
                return rows.RemoveAll(x => match(x));
            }
        }

        public JObject Find(string id)
        {
            lock (rows)
            {
                return (JObject)rows.FirstOrDefault(x => (string)x["Id"] == id)?.DeepClone();
            }
        }

        public JObject Get(string id)
        {
            lock (rows)
            {
                return (JObject)Row(id).DeepClone();
            }
        }

        public List<JObject> All()
        {
            lock (rows)
            {
                return rows.Select(x => (JObject)x.DeepClone()).ToList();
            }
        }

        public List<JObject> Where(Func<JObject, bool> match)
        {
            return All().Where(match).ToList();
        }

        private JObject Row(string id)
        {
            JObject row = rows.FirstOrDefault(x => (string)x["Id"] == id);
            if (null == row)
            {
                throw new Fail("记录不存在");
            }
            return row;
        }
    }

    /// <summary>
    /// Maps the usual list/view/add/edit/del paths of a controller onto one tenant table. Lists
    /// filter by the keyword over KeyFields, by "enabled" (Enabled; -1 or absent = all) and by
    /// "startOrderCount"/"endOrderCount" (ExchangeOrderCount; 0 is a bound, -1 or absent none), as
    /// far as those are sent; replies carry the derived fields (Server.Derive).
    /// </summary>
    public class Crud
    {
        private readonly Server server;

        public string Controller { get; }

        public string Table { get; }

        /// <summary>
        /// The fields that add and edit store, e.g. "Name,Phone,Description".
        /// </summary>
        public string Fields { get; }

        public string KeyFields { get; }

        public Crud(Server server, string controller, string table, string fields, string keyFields = "Name")
        {
            this.server = server;
            Controller = controller;
            Table = table;
            Fields = fields;
            KeyFields = keyFields;
        }

        public Table T(Request r)
        {
            return r.T(Table);
        }

        public JObject Decorate(Request r, JObject row)
        {
            return server.Decorate(r, Table, row);
        }

        /// <summary>
        /// The records, derived fields filled, filtered by what the call sent.
        /// </summary>
        public IEnumerable<JObject> Rows(Request r, string keywordParam = "keyword")
        {
            IEnumerable<JObject> rows = r.Like(T(r).All().Select(x => Decorate(r, x)), keywordParam, KeyFields);
            int? enabled = r.N("enabled");
            int from = r.I("startOrderCount", -1), to = r.I("endOrderCount", -1);
            return rows.Where(x => (null == enabled || enabled < 0 || (int?)x["Enabled"] == enabled)
                                   && (from < 0 || ((long?)x["ExchangeOrderCount"] ?? 0) >= from)
                                   && (to < 0 || ((long?)x["ExchangeOrderCount"] ?? 0) <= to));
        }

        public Crud Map(string path, Handler handler)
        {
            server.Map(Controller + "/" + path, handler);
            return this;
        }

        public Crud List(string path, bool paged = true, string keywordParam = "keyword")
        {
            return Map(path, r => paged ? r.Page(Rows(r, keywordParam)) : Rows(r, keywordParam).ToList());
        }

        public Crud View(string path, string idParam)
        {
            return Map(path, r => Decorate(r, T(r).Get(r.S(idParam))));
        }

        /// <summary>
        /// Stores the Fields sent; before may check them and add more.
        /// </summary>
        public Crud Add(string path, Action<Request, JObject> before = null)
        {
            return Map(path, r =>
            {
                JObject row = r.Pick(Fields);
                before?.Invoke(r, row);
                T(r).Add(row);
                return null;
            });
        }

        public Crud Edit(string path, string idParam = "Id", Action<Request, JObject> before = null)
        {
            return Map(path, r =>
            {
                JObject changes = r.Pick(Fields);
                T(r).Get(r.S(idParam));
                before?.Invoke(r, changes);
                T(r).Edit(r.S(idParam), changes);
                return null;
            });
        }

        /// <summary>
        /// Deletes the record; with checkCode the call must carry the ValidCode sent to the main
        /// account's phone (sendDelValidCode).
        /// </summary>
        public Crud Del(string path, string idParam, bool checkCode = false)
        {
            return Map(path, r =>
            {
                T(r).Get(r.S(idParam));
                if (checkCode)
                {
                    server.CheckCode((string)r.Account["Phone"], r.S("ValidCode"));
                }
                T(r).Del(r.S(idParam));
                return null;
            });
        }

        /// <summary>
        /// Sends a validation code to the main account's phone.
        /// </summary>
        public Crud SendCode(string path)
        {
            return Map(path, r =>
            {
                server.SendCode((string)r.Account["Phone"]);
                return null;
            });
        }
    }
}
