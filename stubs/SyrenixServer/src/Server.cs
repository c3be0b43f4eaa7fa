// Stand-in for the remote server that the *HttpService interfaces of Syrenix.Biz call (the real
// one cannot be had): it answers those calls on 127.0.0.1 with records kept in memory per run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SyrenixServer
{
    /// <summary>
    /// Answers one call; what it returns becomes the Data of the reply.
    /// </summary>
    public delegate object Handler(Request r);

    /// <summary>
    /// A controller group: every non-abstract class implementing it is created by the Server,
    /// which calls Map once so that it can map its paths.
    /// </summary>
    public interface IController
    {
        void Map(Server s);
    }

    /// <summary>
    /// Thrown by a handler to answer with a business code other than 1000 and its message.
    /// </summary>
    public class Fail : Exception
    {
        public int Code { get; }

        public Fail(string mistake, int code = 1001) : base(mistake)
        {
            Code = code;
        }
    }

    /// <summary>
    /// A reply sent as it is, outside the envelope (a served file).
    /// </summary>
    public class Raw
    {
        public byte[] Bytes;
        public string Type;
    }

    /// <summary>
    /// Who is signed in: the main account (the tenant), the staff member if a staff account signed
    /// in, the device, and the token handed out.
    /// </summary>
    public class Session
    {
        public string Token, AccountId, StaffId, DeviceId;
    }

    /// <summary>
    /// The server: an HttpListener on 127.0.0.1 that routes "Controller/path" to the handlers the
    /// controllers map and answers with the JSON envelope {Code, Mistake, Data} (1000 = success).
    /// A call to a route not mapped as open needs a known "AccessToken" header, else code 20411.
    /// </summary>
    public class Server
    {
        /// <summary>
        /// Verbs of the writes that go to the operation log; ActionType is the index + 1.
        /// </summary>
        public static readonly string[] Verbs = { "add", "edit", "del", "save" }, VerbNames = { "新增", "编辑", "删除", "保存" };

        private readonly Dictionary<string, Handler> routes = new Dictionary<string, Handler>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> open = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<Action<Request, JObject>>> derivers = new Dictionary<string, List<Action<Request, JObject>>>();
        private readonly Random random = new Random();
        private HttpListener listener;

        public Store Store { get; } = new Store();

        public ConcurrentDictionary<string, Session> Sessions { get; } = new ConcurrentDictionary<string, Session>();

        /// <summary>
        /// Tickets of the multi-step calls (register, find password, device verify, scan, clear).
        /// </summary>
        public ConcurrentDictionary<string, JObject> Tickets { get; } = new ConcurrentDictionary<string, JObject>();

        /// <summary>
        /// The validation code last sent to each phone.
        /// </summary>
        public ConcurrentDictionary<string, string> Codes { get; } = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Controllers that logged writes, in the order they were mapped; ModuleType is the index + 1.
        /// </summary>
        public List<string> Modules { get; } = new List<string>();

        /// <summary>
        /// The account that last logged in or registered: a scan-code ticket is confirmed for it.
        /// </summary>
        public Session Last { get; set; }

        /// <summary>
        /// The folder of the release packages ("&lt;version&gt;.zip") that Main/Software offers.
        /// </summary>
        public string ReleaseFolder { get; set; }

        public Server()
        {
            foreach (Type type in typeof(Server).Assembly.GetTypes().Where(t => typeof(IController).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
            {
                ((IController)Activator.CreateInstance(type)).Map(this);
            }
        }

        /// <summary>
        /// Maps "Controller/path" (a path ending in "/*" takes any last segment); an open route
        /// needs no token.
        /// </summary>
        public void Map(string path, Handler handler, bool isOpen = false)
        {
            routes[path] = handler;
            if (isOpen)
            {
                open.Add(path);
            }
            else if (!Modules.Contains(Controller(path)))
            {
                Modules.Add(Controller(path));
            }
        }

        /// <summary>
        /// Adds a step that fills the derived fields of a table's rows before they are replied.
        /// </summary>
        public void Derive(string table, Action<Request, JObject> deriver)
        {
            if (!derivers.ContainsKey(table))
            {
                derivers[table] = new List<Action<Request, JObject>>();
            }
            derivers[table].Add(deriver);
        }

        public JObject Decorate(Request r, string table, JObject row)
        {
            if (null != row && derivers.ContainsKey(table))
            {
                derivers[table].ForEach(d => d(r, row));
            }
            return row;
        }

        /// <summary>
        /// Sends a random validation code to a phone: the stand-in prints it on the console.
        /// </summary>
        public void SendCode(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
            {
                throw new Fail("手机号不能为空");
            }
            string code;
            lock (random)
            {
                code = random.Next(100000, 1000000).ToString();
            }
            Codes[phone] = code;
            Console.WriteLine("[SMS] " + phone + " : " + code);
        }

        /// <summary>
        /// Checks a code against the one last sent to the phone; a code is good once.
        /// </summary>
        public void CheckCode(string phone, string code)
        {
            string sent;
            if (null == phone || string.IsNullOrEmpty(code) || !Codes.TryGetValue(phone, out sent) || sent != code)
            {
                throw new Fail("验证码错误");
            }
            Codes.TryRemove(phone, out sent);
        }

        public string Ticket(string kind, JObject data)
        {
            string ticket = Guid.NewGuid().ToString("N");
            data["Kind"] = kind;
            Tickets[ticket] = data;
            return ticket;
        }

        /// <summary>
        /// Takes (and ends) a ticket of the given kind.
        /// </summary>
        public JObject Take(string ticket, string kind)
        {
            JObject data;
            if (null == ticket || !Tickets.TryGetValue(ticket, out data) || kind != (string)data["Kind"] || !Tickets.TryRemove(ticket, out data))
            {
                throw new Fail("凭证无效或已过期");
            }
            return data;
        }

        /// <summary>
        /// The table that holds the row of a signed-in identity: the main accounts, or the staff
        /// of the tenant.
        /// </summary>
        public Table People(Session who)
        {
            return null == who.StaffId ? Store.Global("Client") : Store[who.AccountId, "PurchaserStaff"];
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static string Controller(string path)
        {
            return path.Substring(0, Math.Max(0, path.LastIndexOf('/')));
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200, code = 1000;
            string mistake = null;
            object data = null;
            try
            {
                string path = context.Request.Url.AbsolutePath.Trim('/');
                string key = routes.ContainsKey(path) ? path : Controller(path) + "/*";
                if (!routes.ContainsKey(key))
                {
                    status = code = 404;
                    mistake = "无此接口：" + path;
                }
                else
                {
                    Request r = new Request(this, context, path);
                    if (!open.Contains(key) && null == r.Session)
                    {
                        code = 20411;
                        mistake = "登录已失效，请重新登录";
                    }
                    else
                    {
                        data = routes[key](r);
                        if (data is Raw raw)
                        {
                            Write(context, 200, raw.Type, raw.Bytes);
                            return;
                        }
                        if (!open.Contains(key))
                        {
                            Audit(r, path);
                        }
                    }
                }
            }
            catch (Fail e)
            {
                code = e.Code;
                mistake = e.Message;
                data = null;
            }
            catch (Exception e)
            {
                status = code = 500;
                mistake = e.Message;
                data = null;
                Console.WriteLine(e);
            }
            JObject reply = new JObject { ["Code"] = code, ["Mistake"] = mistake, ["Data"] = null == data ? JValue.CreateNull() : JToken.FromObject(data) };
            Write(context, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply.ToString(Formatting.None)));
        }

        private static void Write(HttpListenerContext context, int status, string type, byte[] bytes)
        {
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = type;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException)
            {
                // The client went away.
            }
        }

        /// <summary>
        /// Writes a successful write call to the tenant's operation log.
        /// </summary>
        private void Audit(Request r, string path)
        {
            string action = path.Substring(path.LastIndexOf('/') + 1);
            int verb = Array.FindIndex(Verbs, v => action.StartsWith(v, StringComparison.OrdinalIgnoreCase));
            if (verb < 0 || null == r.Session)
            {
                return;
            }
            r.T("OperationLog").Add(new JObject
            {
                ["ActionType"] = verb + 1,
                ["ActionTypeName"] = VerbNames[verb],
                ["ModuleType"] = Modules.IndexOf(Controller(path)) + 1,
                ["ModuleTypeName"] = Controller(path),
                ["Content"] = (path + " " + (r.S("Name") ?? r.S("Id"))).Trim(),
                ["WorkerId"] = r.WorkerId,
                ["WorkerName"] = r.WorkerName
            });
        }

        /// <summary>
        /// Starts the server on the port given as first argument (default 8620), with the release
        /// folder given as second, and waits.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8620;
            new Server { ReleaseFolder = args.Length > 1 ? args[1] : null }.Start(port);
            Console.WriteLine("SyrenixServer listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
