/*
 * Tests Request's login and licence calls against ApiStub, an HTTP server this class starts on a
 * free loopback port. xUnit builds a new instance for each test, so each test gets its own port
 * and server, which Dispose stops. loginAsync takes its base URL as an argument, but the licence
 * calls do not, so their client sends through ToStub, which redirects every request to the local
 * port. The tests check the messages returned for success, a missing password, an unknown path and
 * a port with nothing listening, and they check that refused licence calls keep the caller's
 * values.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using WAVESCommonLib.src.dto.db;
using WAVESCommonLib.src.dto.page;
using WAVESCommonLib.src.page;
using WavesApiStub;
using Xunit;

namespace Tests
{
    public class RequestTest : IDisposable
    {
        const string REFUSED = "このライセンスは受け付けられません。";
        readonly int port = freePort();
        readonly ApiStub stub;
        readonly string baseUrl;

        public RequestTest()
        {
            stub = new ApiStub(port);
            baseUrl = "http://127.0.0.1:" + port + "/";
        }

        public void Dispose() { stub.Dispose(); }

        static int freePort()
        {
            // Port 0 lets the operating system choose a free port; the listener is stopped again
            // so ApiStub can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        /// <summary>The caller's client: sends the licence host's requests to the stand-in on this machine.</summary>
        class ToStub : DelegatingHandler
        {
            readonly int port;
            /// <summary>
            /// HttpClientHandler performs the actual send after the address is rewritten.
            /// </summary>
            public ToStub(int port) : base(new HttpClientHandler()) { this.port = port; }
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
            {
                // Only the scheme, host and port change, while the path and query stay as built by
                // Request.
                request.RequestUri = new UriBuilder(request.RequestUri) { Scheme = "http", Host = "127.0.0.1", Port = port }.Uri;
                return base.SendAsync(request, token);
            }
        }

        [Fact]
        public async Task loginAsync_answers()
        {
            using (var client = new HttpClient())
            {
                // An empty string means the login succeeded.
                Assert.Equal("", await Request.loginAsync(baseUrl, client, new UserDto { user_id = "teacher1", password = "password1" }));
                Assert.Equal("先生IDとパスワードを入力してください。", await Request.loginAsync(baseUrl, client, new UserDto { user_id = "teacher1", password = "" }));
                // A path the server does not serve gives the longer message, which asks the user
                // to retry on a better connection.
                Assert.Equal("通信に失敗しました。通信状態のよい環境で再度お試しください。", await Request.loginAsync(baseUrl + "missing/", client, new UserDto { user_id = "teacher1", password = "password1" }));
                // A newly freed port with nothing listening fails to connect and gives the shorter
                // message.
                Assert.Equal("通信に失敗しました。", await Request.loginAsync("http://127.0.0.1:" + freePort() + "/", client, new UserDto { user_id = "teacher1", password = "password1" }));
            }
        }

        [Fact]
        public async Task licenseCalls_areRefused_andKeepTheCallersValues()
        {
            using (var client = new HttpClient(new ToStub(port)))
            {
                LicenseDto first = await Request.licenseFirstTime(client, "ABCDEF123456", "cpu");
                Assert.Equal(REFUSED, first.error_msg);
                Assert.Equal("ABCDEF123456", first.license_cd);
                Assert.Equal("cpu", first.cpu_id);

                // All three calls start at once, and the loop awaits each in turn.
                foreach (var task in new[] {
                    Request.licenseUserRegist(client, "ABCDEF123456", "cpu", "teacher1", "password1"),
                    Request.licenseUserLogin(client, "ABCDEF123456", "cpu", "teacher1", "password1"),
                    Request.licenseUpdate(client, "ABCDEF123456", "cpu", "teacher1", "password1", "OLD") })
                {
                    LicenseDto dto = await task;
                    Assert.Equal(REFUSED, dto.error_msg);
                    Assert.Equal(new[] { "ABCDEF123456", "cpu", "teacher1", "password1" }, new[] { dto.license_cd, dto.cpu_id, dto.user_id, dto.password });
                    // A refused call sets use_kbn to -1.
                    Assert.Equal(-1, dto.use_kbn);
                }

                LicenseDto cloud = await Request.licenseUpdateCloud(client, "ABCDEF123456", "cpu");
                Assert.Equal(REFUSED, cloud.error_msg);
                Assert.Equal("cpu", cloud.cpu_id);

                LicenseDto toDate = await Request.licenseCheckToDate(client, "teacher1");
                Assert.Equal(REFUSED, toDate.error_msg);
                // This call returns an empty user_id, not the one passed in.
                Assert.Equal("", toDate.user_id);
            }
        }
    }
}
