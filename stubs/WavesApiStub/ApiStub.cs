// Stand-in for the two servers Request.cs talks to, on 127.0.0.1 only:
// - POST logincheck/           the web sign-in service: accepts any user that gives both an id and a
//                              password, and answers with that user.
// - POST api/license/<name>/   the licence server: refuses every request.
// Answers have the shape Request reads: {"status":0,"res":{...}} or {"status":1,"error":"..."}.
// Start: mono WavesApiStub.exe PORT (runs until Enter), or new ApiStub(port) in process.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace WavesApiStub
{
    public sealed class ApiStub : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public ApiStub(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(onRequest, null);
        }

        public static void Main(string[] args)
        {
            using (new ApiStub(int.Parse(args[0])))
            {
                Console.WriteLine("listening on 127.0.0.1:" + args[0] + "; Enter stops");
                Console.ReadLine();
            }
        }

        private void onRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(onRequest, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            string path = context.Request.Url.AbsolutePath;
            JObject answer = null;
            if (context.Request.HttpMethod == "POST" && path == "/logincheck/")
            {
                answer = loginCheck(JObject.Parse(body));
            }
            else if (context.Request.HttpMethod == "POST" && path.StartsWith("/api/license/"))
            {
                answer = new JObject { ["status"] = 1, ["error"] = "このライセンスは受け付けられません。" };
            }
            reply(context.Response, answer);
        }

        private static JObject loginCheck(JObject user)
        {
            string userId = (string)user["user_id"];
            string password = (string)user["password"];
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(password))
            {
                return new JObject { ["status"] = 1, ["error"] = "先生IDとパスワードを入力してください。" };
            }
            return new JObject { ["status"] = 0, ["res"] = new JObject { ["user_id"] = userId, ["password"] = password } };
        }

        private static void reply(HttpListenerResponse response, JObject answer)
        {
            response.StatusCode = answer == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "not found" : answer.ToString());
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
