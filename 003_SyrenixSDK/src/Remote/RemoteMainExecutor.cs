/*
 * Sends the remote proxies' HTTP requests through HttpWebRequest and turns each reply into a
 * RemoteResponse. Execute builds the URL from BaseUrl and the path, picks the body encoding from
 * the arguments it is given, and writes the body. It then hands the reply, or the error reply, to
 * Read. Encode, Multipart and Write produce the body bytes. BaseUrl, AccessToken and Timeout are
 * static and shared by every call in the process, so a token set after login applies to all later
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using NLog;

namespace Syrenix.SDK.Remote
{
    /// <summary>
    /// Sends the requests of the remote proxies. The base address comes from the app setting
    /// "RemoteBaseUrl"; the token handed out at login goes with every request in the
    /// "AccessToken" header. A refused connection or a timeout never throws: it comes back as
    /// status 408.
    /// </summary>
    public static class RemoteMainExecutor
    {
        /// <summary>
        /// Used for two things: connections that failed without a reply, and 200 replies whose JSON
        /// could not be read.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null until the getter or setter first runs; the getter caches the config value here, so
        /// the app setting is read once and afterwards only the setter changes it.
        /// </summary>
        private static string baseUrl;

        public static string BaseUrl
        {
            // A missing app setting becomes an empty string and is cached like any other value, so
            // every URL is then just "/" followed by the path.
            get { return baseUrl ?? (baseUrl = ConfigurationManager.AppSettings["RemoteBaseUrl"] ?? string.Empty); }
            set { baseUrl = value; }
        }

        /// <summary>
        /// Sent as a header only when it is neither null nor empty.
        /// </summary>
        public static string AccessToken { get; set; }

        /// <summary>
        /// Milliseconds a request may take before it counts as timed out.
        /// </summary>
        public static int Timeout { get; set; } = 30000;

        /// <summary>
        /// Sends a request to path (relative to BaseUrl) and reads the reply into replyType.
        /// body is the JSON text of a JSON request; fields are form or query fields; files are
        /// form parts whose value is a local path.
        /// </summary>
        public static RemoteResponse<T> Execute<T>(string method, string path, string body,
            IList<KeyValuePair<string, string>> fields, IList<KeyValuePair<string, string>> files)
        {
            string url = BaseUrl.TrimEnd('/') + "/" + path.TrimStart('/');
            // Fields go into the query string only for GET; a GET never sends body or files.
            if ("GET" == method && fields.Count > 0)
            {
                url += "?" + Encode(fields);
            }
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                // Timeout limits getting the request stream and the response, and ReadWriteTimeout
                // limits each read or write on those streams; both use the same value.
                request.Timeout = Timeout;
                request.ReadWriteTimeout = Timeout;
                if (!string.IsNullOrEmpty(AccessToken))
                {
                    request.Headers["AccessToken"] = AccessToken;
                }
                // Only POST writes a body; any method other than GET and POST sends nothing but
                // the URL and headers.
                if ("POST" == method)
                {
                    byte[] content;
                    // The first match decides the body. A non-null body is sent as JSON, and the
                    // fields and files are then not sent. Otherwise any files make a multipart
                    // body. Otherwise the fields are URL-encoded, which gives an empty body when
                    // there are none.
                    if (null != body)
                    {
                        request.ContentType = "application/json; charset=utf-8";
                        content = Encoding.UTF8.GetBytes(body);
                    }
                    else if (files.Count > 0)
                    {
                        // A fresh GUID makes the boundary unlikely to occur inside any part.
                        string boundary = "----" + Guid.NewGuid().ToString("N");
                        request.ContentType = "multipart/form-data; boundary=" + boundary;
                        content = Multipart(boundary, fields, files);
                    }
                    else
                    {
                        request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                        content = Encoding.UTF8.GetBytes(Encode(fields));
                    }
                    // The whole body is already in memory, so its exact length is known and set
                    // before the request stream is opened.
                    request.ContentLength = content.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(content, 0, content.Length);
                    }
                }
                // GetResponse throws a WebException for a status outside 2xx; that reply is caught
                // below and read the same way.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return Read<T>(response);
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                // An error status such as 404 or 500 still carries a response. Disposing it
                // releases the connection, and Read turns it into a result instead of an
                // exception.
                using (HttpWebResponse response = (HttpWebResponse)e.Response)
                {
                    return Read<T>(response);
                }
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                // Only WebExceptions without an HttpWebResponse, and IOExceptions, reach here: a
                // refused connection, a timeout, or a missing upload file, since
                // FileNotFoundException is an IOException. Any other exception goes to the caller.
                Logger.Warn(e, "远程调用失败：{0}", url);
                return new RemoteResponse<T> { StatusCode = 408, Description = e.Message };
            }
        }

        /// <summary>
        /// Builds the result for a reply of any status: status and reason phrase first, then the
        /// whole reply read as UTF-8 text, whatever charset the server names.
        /// </summary>
        private static RemoteResponse<T> Read<T>(HttpWebResponse response)
        {
            RemoteResponse<T> remoteResponse = new RemoteResponse<T>
            {
                StatusCode = (int)response.StatusCode,
                Description = response.StatusDescription
            };
            string text;
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }
            // Only status 200 is deserialized. A 201, a 204 or any error status returns with no
            // Body, and a non-blank reply text replaces the reason phrase so the server's message
            // reaches the caller.
            if (HttpStatusCode.OK != response.StatusCode)
            {
                if (!string.IsNullOrWhiteSpace(text))
                {
                    remoteResponse.Description = text;
                }
                return remoteResponse;
            }
            try
            {
                remoteResponse.Body = JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException e)
            {
                // Unreadable JSON is logged with its text and leaves Body at its default while the
                // status stays 200, so a 200 with an empty Body means the reply could not be read.
                Logger.Warn(e, "无法读取的回复：{0}", text);
            }
            return remoteResponse;
        }

        /// <summary>
        /// Joins the pairs with '&amp;' and percent-encodes each key and value: ("a","x y") and
        /// ("b","1&amp;2") give "a=x%20y&amp;b=1%262". Duplicate keys are kept in order, and no
        /// fields give an empty string.
        /// </summary>
        private static string Encode(IEnumerable<KeyValuePair<string, string>> fields)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (builder.Length > 0)
                {
                    builder.Append('&');
                }
                builder.Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the whole multipart body in memory: one part per field, then one part per file
        /// with its bytes, then the closing boundary. Names, values and file names are written as
        /// raw UTF-8 without escaping.
        /// </summary>
        private static byte[] Multipart(string boundary, IEnumerable<KeyValuePair<string, string>> fields,
            IEnumerable<KeyValuePair<string, string>> files)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                foreach (KeyValuePair<string, string> field in fields)
                {
                    Write(stream, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
                }
                foreach (KeyValuePair<string, string> file in files)
                {
                    Write(stream, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Key + "\"; filename=\""
                                  + Path.GetFileName(file.Value) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    // Each file is read fully into memory, so the finished body holds every file
                    // at once.
                    byte[] data = File.ReadAllBytes(file.Value);
                    stream.Write(data, 0, data.Length);
                    Write(stream, "\r\n");
                }
                Write(stream, "--" + boundary + "--\r\n");
                // ToArray copies the bytes out before the using block disposes the stream.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes adds no byte order mark, so parts are concatenated as plain text.
        /// </summary>
        private static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Formats with the invariant culture, so 1.5 is always sent as "1.5" and dates use one
        /// fixed format on every machine; null gives an empty string.
        /// </summary>
        internal static string ToField(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
