// Stand-in for the game's HTTP server, the one at GlobalOption.masterServerAd: a plain server on a
// loopback address, its state read from GameServer.json beside it. It answers the paths the scripts
// ask, every value a string as the game parses them, and keeps each request for the host to read.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

public class GameServer
{
    public class Request
    {
        public string path;
        public NameValueCollection form;
    }

    public readonly List<Request> requests = new List<Request>();
    private readonly HttpListener listener = new HttpListener();
    private readonly JsonObject state;
    private readonly HashSet<string> claims = new HashSet<string>();
    private readonly HashSet<string> paid = new HashSet<string>();

    private GameServer(string address)
    {
        string dir = Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
        state = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "GameServer", "GameServer.json"))).AsObject();
        listener.Prefixes.Add(address);
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>Starts answering at a loopback address such as http://127.0.0.1:37002/.</summary>
    public static GameServer Start(string address)
    {
        return new GameServer(address);
    }

    public void Stop()
    {
        listener.Close();
    }

    /// <summary>Sets a daily stamina window, "midday" or "night", from start to end ("hh:mm:ss").</summary>
    public void SetWindow(string name, string start, string end)
    {
        state["dailySp"][name]["start"] = start;
        state["dailySp"][name]["end"] = end;
    }

    /// <summary>Marks the player's purchase paid: only the host's own call does.</summary>
    public void MarkPaid(string uid)
    {
        paid.Add(uid);
    }

    private void Serve()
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
            Request request = new Request { path = context.Request.Url.AbsolutePath.TrimStart('/') };
            request.form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            lock (requests) requests.Add(request);
            JsonObject reply = Answer(request.path, request.form, request.form["uid"] ?? string.Empty);
            context.Response.StatusCode = reply == null ? 404 : 200;
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(reply == null ? "no such path" : reply.ToJsonString()));
            context.Response.Close();
        }
    }

    private JsonObject Answer(string path, NameValueCollection form, string uid)
    {
        switch (path)
        {
            case "platform/uc/login_check/":
                string ucid = (string)state["ucSessions"][form["tokenKey"] ?? string.Empty];
                JsonObject login = new JsonObject { ["state"] = new JsonObject { ["code"] = ucid == null ? "0" : "1" } };
                if (ucid != null) login["data"] = new JsonObject { ["ucid"] = ucid };
                return login;
            case "user/rank/":
                return Rank(form["type"] ?? string.Empty, form["start"], form["end"], uid);
            case "user/daily_sp/":
                JsonObject daily = new JsonObject();
                string now = DateTime.Now.ToString("HH:mm:ss");
                foreach (string name in new[] { "midday", "night" })
                {
                    JsonObject window = state["dailySp"][name].DeepClone().AsObject();
                    bool open = string.CompareOrdinal((string)window["start"], now) <= 0 && string.CompareOrdinal(now, (string)window["end"]) < 0;
                    window["status"] = open && !claims.Contains(Claim(uid, name)) ? "true" : "false";
                    daily[name] = window;
                }
                return daily;
            case "user/receive_sp/":
                claims.Add(Claim(uid, form["time_type"]));
                return new JsonObject { ["state"] = new JsonObject { ["code"] = "1" } };
            case "user/pay_check/":
                return new JsonObject { ["paid"] = paid.Contains(uid) ? "true" : "false" };
            default:
                return null;
        }
    }

    /// <summary>Ranks start..end of a list, or with neither the ten of the page holding the player's rank.</summary>
    private JsonObject Rank(string type, string start, string end, string uid)
    {
        List<JsonNode> ranked = state["players"].AsArray().Where(p => p[type] != null).OrderByDescending(p => double.Parse((string)p[type])).ToList();
        int own = ranked.FindIndex(p => (string)p["uid"] == uid) + 1;
        int first = start == null ? Math.Max(own - 1, 0) / 10 * 10 + 1 : int.Parse(start);
        int last = start == null ? first + 9 : int.Parse(end);
        JsonObject list = new JsonObject();
        for (int rank = first; rank <= last && rank <= ranked.Count; rank++)
            list[rank.ToString()] = new JsonObject { ["name"] = (string)ranked[rank - 1]["name"], ["score"] = (string)ranked[rank - 1][type] };
        return new JsonObject { ["rank_list"] = list, ["own"] = new JsonArray(own.ToString()) };
    }

    private static string Claim(string uid, string window)
    {
        return uid + " " + window + " " + DateTime.Today.ToString("yyyy-MM-dd");
    }
}
