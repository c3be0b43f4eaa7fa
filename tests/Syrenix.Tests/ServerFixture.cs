using System;
using System.Net;
using System.Net.Sockets;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Remote;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// Starts the server stand-in in-process on a free port of 127.0.0.1 and points the remote
    /// calls at it; the tests of the "Server" collection share it.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private static int phones;

        public ServerFixture()
        {
            Server = new SyrenixServer.Server();
            Port = FreePort();
            Server.Start(Port);
            RemoteMainExecutor.BaseUrl = "http://127.0.0.1:" + Port + "/";
        }

        public SyrenixServer.Server Server { get; }

        public int Port { get; }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// A phone number no account uses yet.
        /// </summary>
        public string NewPhone()
        {
            return "139" + (10000000 + System.Threading.Interlocked.Increment(ref phones) + Port % 1000 * 1000).ToString().Substring(0, 8);
        }

        /// <summary>
        /// Registers a main account through the sign-in service, as the register pages do, logs it
        /// in and returns its username (its phone).
        /// </summary>
        public string SignUp(string password = "pass123456")
        {
            string phone = NewPhone();
            Assert.True(GBiz.AuthorityService.SendRegisterCode(phone).Flag);
            BizVo<string> ticket = GBiz.AuthorityService.Register(phone, Server.Codes[phone]);
            Assert.True(ticket.Flag, ticket.Mistake);
            BizVo registered = GBiz.AuthorityService.RegisterPassword(ticket.Data, password, password);
            Assert.True(registered.Flag, registered.Mistake);
            BizVo<LoginResultVo> login = GBiz.AuthorityService.Login(phone, password);
            Assert.True(login.Flag, login.Mistake);
            return phone;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
