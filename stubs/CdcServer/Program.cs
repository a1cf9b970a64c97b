// Stand-in for the public data service that GetStatsModel asks (the provisional drug overdose
// death counts dataset, a3uk-kgrx), which these machines cannot reach. It serves the sample rows
// of data.json beside it on 127.0.0.1, keeping the rows whose fields equal the query's values.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace CdcServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            Start(port);
            Console.WriteLine($"CdcServer: http://127.0.0.1:{port}/resource/a3uk-kgrx.json");
            Thread.Sleep(Timeout.Infinite);
        }

        // Starts answering on 127.0.0.1:port until the returned listener is closed.
        public static HttpListener Start(int port)
        {
            var rows = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json"))).AsArray();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    Answer(context, rows);
                }
            });
            return listener;
        }

        static void Answer(HttpListenerContext context, JsonArray rows)
        {
            var query = context.Request.QueryString;
            bool known = query.AllKeys.All(key => key != null && rows.Any(row => row.AsObject().ContainsKey(key)));
            JsonNode reply;
            if (context.Request.Url.AbsolutePath != "/resource/a3uk-kgrx.json")
            {
                context.Response.StatusCode = 404;
                reply = new JsonObject { ["message"] = "No such resource" };
            }
            else if (!known)
            {
                context.Response.StatusCode = 400;
                reply = new JsonObject { ["message"] = "A query parameter names no column" };
            }
            else
            {
                reply = new JsonArray(rows.Where(row => query.AllKeys.All(key => (string)row[key] == query[key]))
                    .Select(row => row.DeepClone()).ToArray());
            }
            var body = Encoding.UTF8.GetBytes(reply.ToJsonString());
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }
}
