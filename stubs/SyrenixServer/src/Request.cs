// Stand-in for the remote server of Syrenix.Biz: one incoming call, parsed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace SyrenixServer
{
    /// <summary>
    /// A call: its JSON body, its form fields (url-encoded or multipart) and query string, its
    /// uploaded files and its session. Field names match without regard to case; a value is looked
    /// up in the JSON body first, then in the form and query.
    /// </summary>
    public class Request
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        public Server Server { get; }

        public HttpListenerContext Context { get; }

        public string Path { get; }

        public JObject Json { get; } = new JObject();

        public Dictionary<string, string> Form { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Uploaded files by field name (their file names are in Form).
        /// </summary>
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        public Session Session { get; }

        public Request(Server server, HttpListenerContext context, string path)
        {
            Server = server;
            Context = context;
            Path = path;
            Parse(context.Request.Url.Query.TrimStart('?'));
            byte[] body;
            using (MemoryStream stream = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(stream);
                body = stream.ToArray();
            }
            string type = context.Request.ContentType ?? string.Empty;
            if (type.Contains("json"))
            {
                JToken json = body.Length == 0 ? null : JToken.Parse(Encoding.UTF8.GetString(body));
                Json = json as JObject ?? Json;
            }
            else if (type.Contains("multipart"))
            {
                Multipart(body, type);
            }
            else
            {
                Parse(Encoding.UTF8.GetString(body));
            }
            string token = context.Request.Headers["AccessToken"];
            Session session;
            Session = null != token && server.Sessions.TryGetValue(token, out session) ? session : null;
        }

        private void Parse(string text)
        {
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                Form[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : string.Empty;
            }
        }

        private void Multipart(byte[] body, string type)
        {
            string boundary = "--" + type.Substring(type.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"');
            foreach (string part in Latin1.GetString(body).Split(new[] { boundary }, StringSplitOptions.None))
            {
                int split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0)
                {
                    continue;
                }
                string head = part.Substring(0, split), content = part.Substring(split + 4);
                byte[] bytes = Latin1.GetBytes(content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content);
                string name = Regex.Match(head, "\\bname=\"([^\"]*)\"").Groups[1].Value;
                Match file = Regex.Match(head, "filename=\"([^\"]*)\"");
                Form[name] = file.Success ? file.Groups[1].Value : Encoding.UTF8.GetString(bytes);
                if (file.Success)
                {
                    Files[name] = bytes;
                }
            }
        }

        /// <summary>
        /// A value as sent (a JSON token, or a form value as a string), or null when not sent.
        /// </summary>
        public JToken V(string name)
        {
            JToken token = Json.GetValue(name, StringComparison.OrdinalIgnoreCase);
            string value;
            return token ?? (Form.TryGetValue(name, out value) ? new JValue(value) : null);
        }

        public string S(string name)
        {
            JToken token = V(name);
            return null == token || token.Type == JTokenType.Null ? null : token is JValue ? (string)token : token.ToString();
        }

        public int? N(string name)
        {
            string value = S(name);
            return string.IsNullOrWhiteSpace(value) ? (int?)null : (int)decimal.Parse(value, CultureInfo.InvariantCulture);
        }

        public int I(string name, int def = 0)
        {
            return N(name) ?? def;
        }

        public decimal M(string name)
        {
            string value = S(name);
            return string.IsNullOrWhiteSpace(value) ? 0m : decimal.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The named fields that were sent ("Name,Phone"), under those names.
        /// </summary>
        public JObject Pick(string fields)
        {
            JObject row = new JObject();
            foreach (string field in fields.Split(','))
            {
                JToken token = V(field);
                if (null != token)
                {
                    row[field] = token.DeepClone();
                }
            }
            return row;
        }

        /// <summary>
        /// The page pageIndex (1-based) of pageSize rows; a page past the end is empty.
        /// </summary>
        public List<JObject> Page(IEnumerable<JObject> rows)
        {
            int size = I("pageSize", 50);
            return rows.Skip((Math.Max(I("pageIndex", 1), 1) - 1) * size).Take(size).ToList();
        }

        /// <summary>
        /// Rows whose field contains the keyword sent under keywordParam in one of the fields (JSON
        /// paths, e.g. "Items[*].Name").
        /// </summary>
        public IEnumerable<JObject> Like(IEnumerable<JObject> rows, string keywordParam, string fields)
        {
            string keyword = S(keywordParam);
            return string.IsNullOrWhiteSpace(keyword) ? rows
                : rows.Where(x => fields.Split(',').Any(f => x.SelectTokens(f).Any(v => ((string)v ?? string.Empty).IndexOf(keyword.Trim(), StringComparison.OrdinalIgnoreCase) >= 0)));
        }

        /// <summary>
        /// Rows whose time field (a "yyyy-MM-dd HH:mm:ss" string) lies between the times sent under
        /// startParam and endParam; a shorter end ("yyyy-MM-dd", "yyyy-MM") takes in its whole span.
        /// </summary>
        public IEnumerable<JObject> Between(IEnumerable<JObject> rows, string field, string startParam, string endParam)
        {
            string start = S(startParam), end = S(endParam);
            return rows.Where(x =>
            {
                string value = (string)x[field] ?? string.Empty;
                return (string.IsNullOrWhiteSpace(start) || string.CompareOrdinal(value, start.Substring(0, Math.Min(value.Length, start.Length))) >= 0)
                       && (string.IsNullOrWhiteSpace(end) || string.CompareOrdinal(value.Substring(0, Math.Min(value.Length, end.Length)), end) <= 0);
            });
        }

        /// <summary>
        /// A table of the signed-in tenant.
        /// </summary>
        public Table T(string name)
        {
            return Server.Store[Session.AccountId, name];
        }

        /// <summary>
        /// The main account of the session (the tenant).
        /// </summary>
        public JObject Account => Server.Store.Global("Client").Find(Session.AccountId);

        /// <summary>
        /// The row of who is signed in: the staff member, or else the main account.
        /// </summary>
        public JObject Who => Server.People(Session).Find(Session.StaffId ?? Session.AccountId);

        public string WorkerId => Session.StaffId ?? Session.AccountId;

        public string WorkerName => (string)Who?[null == Session.StaffId ? "Nickname" : "StaffName"] ?? (string)Who?["Username"];
    }
}
