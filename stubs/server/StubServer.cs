// Stand-in for the two outside servers that the program calls, on 127.0.0.1 at the port given on
// the command line: Pastebin (POST /api/api_post.php, GET /raw/<id>) and the game's character API
// (GET /character-window/get-characters, get-items, get-passive-skills), served from the account
// files in data/ (data/<account>.json: characters, items and passives by character name).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class Server
    {
        private static readonly ConcurrentDictionary<string, string> pastes = new ConcurrentDictionary<string, string>();
        private static int lastId;

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("listening on http://127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(int port)
        {
            string root = "http://127.0.0.1:" + port;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(root + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    try { Answer(context, root); } catch (Exception e) { Console.WriteLine(e); }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        private static void Answer(HttpListenerContext context, string root)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            string account = request.QueryString["accountName"] ?? "";
            string character = request.QueryString["character"] ?? "";
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", Path.GetFileName(account) + ".json");
            JObject data = account.Length > 0 && File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
            string body = null;

            if (request.HttpMethod == "POST" && path == "/api/api_post.php")
            {
                string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                string id = "p" + Interlocked.Increment(ref lastId);
                // The api_dev_key and api_option fields are never checked, unlike Pastebin, which
                // rejects a post without a valid developer key. Pastes live only in this process's
                // memory.
                pastes[id] = HttpUtility.ParseQueryString(form)["api_paste_code"] ?? "";
                body = root + "/" + id;
            }
            else if (path.StartsWith("/raw/"))
            {
                pastes.TryGetValue(path.Substring(5), out body);
            }
            else if (path == "/character-window/get-characters")
            {
                body = data == null ? null : data["characters"].ToString();
            }
            else if (path == "/character-window/get-items" || path == "/character-window/get-passive-skills")
            {
                JToken found = data == null ? null : data[path.EndsWith("items") ? "items" : "passives"][character];
                body = found != null ? found.ToString() : "{\"error\":{\"code\":1,\"message\":\"Resource not found\"}}";
            }

            context.Response.StatusCode = body == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not Found");
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
