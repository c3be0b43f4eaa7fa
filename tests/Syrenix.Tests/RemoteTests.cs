/*
 * Checks how the remote HTTP services, resolved from InjectContainer, encode requests and decode
 * replies. Call opens an HttpListener on a free loopback port and points the static
 * RemoteMainExecutor.BaseUrl at it. It runs the call, records the first request's method, path,
 * content type, AccessToken header and body, and answers with the given JSON. It then restores
 * BaseUrl and AccessToken, which are static and shared by every caller. The tests cover a
 * form-encoded list call, a JSON add call, and a call to a port with nothing listening.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json.Linq;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Service;
using Syrenix.SDK.Inject;
using Syrenix.SDK.Remote;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The remote contracts, called through the container's proxy against a listener that
    /// records one request and sends a given reply.
    /// </summary>
    public class RemoteTests
    {
        /// <summary>
        /// Binding port 0 makes the OS pick a free port, which is read back and released so the
        /// listener can take it.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Filled on the listener's task and read only after serve.Wait, once the request has been
        /// handled.
        /// </summary>
        private sealed class Recorded
        {
            public string Method, Path, Body, ContentType, Token;
        }

        private static Recorded Call(string reply, Action call)
        {
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Recorded recorded = new Recorded();
            // GetContext is called once, so only the first request is recorded and answered.
            Task serve = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                recorded.Method = context.Request.HttpMethod;
                recorded.Path = context.Request.Url.PathAndQuery;
                recorded.ContentType = context.Request.ContentType;
                recorded.Token = context.Request.Headers["AccessToken"];
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    recorded.Body = reader.ReadToEnd();
                }
                byte[] data = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            });
            // Saved so the finally block can undo both this redirect and any token a test set
            // before calling.
            string baseUrl = RemoteMainExecutor.BaseUrl, token = RemoteMainExecutor.AccessToken;
            RemoteMainExecutor.BaseUrl = "http://127.0.0.1:" + port + "/";
            try
            {
                call();
                // Waits up to 5 s for the listener task to finish recording and replying.
                serve.Wait(5000);
            }
            finally
            {
                listener.Close();
                RemoteMainExecutor.BaseUrl = baseUrl;
                RemoteMainExecutor.AccessToken = token;
            }
            return recorded;
        }

        [Fact]
        public void FormCallSendsFieldsAndTokenAndReadsReply()
        {
            RemoteResponse<HttpRemote<List<RemindRBO>>> response = null;
            RemoteMainExecutor.AccessToken = "token-1";
            // The reply's Data is a one-element array, decoded into List<RemindRBO>.
            Recorded recorded = Call("{\"Code\":1000,\"Mistake\":\"\",\"Data\":[{\"Id\":\"r1\",\"Content\":\"买种子\"}]}",
                () => response = InjectContainer.Resolve<RemindHttpService>().List(1, 2, null, 3, 20));

            Assert.Equal("POST", recorded.Method);
            Assert.Equal("/Main/Remind/list", recorded.Path);
            Assert.StartsWith("application/x-www-form-urlencoded", recorded.ContentType);
            Assert.Equal("token-1", recorded.Token);
            NameValueCollection fields = HttpUtility.ParseQueryString(recorded.Body);
            Assert.Equal("1", fields["level"]);
            Assert.Equal("2", fields["status"]);
            // A null argument leaves its field out of the form entirely instead of sending it
            // empty.
            Assert.Null(fields["month"]);
            Assert.Equal("3", fields["pageIndex"]);
            Assert.Equal("20", fields["pageSize"]);
            // HttpListener answers 200 by default, since the reply sets no status.
            Assert.Equal(200, (int)response.StatusCode);
            Assert.Equal(1000, response.Body.Code);
            Assert.Equal("买种子", response.Body.Data[0].Content);
        }

        [Fact]
        public void JsonCallSendsBodyAndReturnsServerCode()
        {
            RemoteResponse<HttpRemote> response = null;
            // The reply is HTTP 200 with a business error Code 1403 in the body.
            Recorded recorded = Call("{\"Code\":1403,\"Mistake\":\"内容不能为空\",\"Data\":null}",
                () => response = InjectContainer.Resolve<RemindHttpService>().Add(new AddRemindRDTO { Content = "浇水", RemindLevel = 2 }));

            Assert.Equal("/Main/Remind/add", recorded.Path);
            Assert.StartsWith("application/json", recorded.ContentType);
            JObject body = JObject.Parse(recorded.Body);
            Assert.Equal("浇水", (string)body["Content"]);
            Assert.Equal(2, (int)body["RemindLevel"]);
            Assert.True(response.StatusCode == HttpStatusCode.OK);
            // The server's Code and Mistake come through unchanged; the call is not turned into a
            // failure or an exception.
            Assert.Equal(1403, response.Body.Code);
            Assert.Equal("内容不能为空", response.Body.Mistake);
        }

        [Fact]
        public void RefusedConnectionGivesTimeoutStatusNotException()
        {
            string baseUrl = RemoteMainExecutor.BaseUrl;
            // The port was just released and nothing listens on it, so the connection is refused.
            RemoteMainExecutor.BaseUrl = "http://127.0.0.1:" + FreePort() + "/";
            RemoteResponse<HttpRemote<List<RemindRBO>>> response = InjectContainer.Resolve<RemindHttpService>().topList();
            RemoteMainExecutor.BaseUrl = baseUrl;
            // A refused connection yields either a null response or status 408; it does not throw.
            Assert.True(null == response || 408 == response.StatusCode);
        }
    }
}
