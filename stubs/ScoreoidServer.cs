// Stand-in for the Scoreoid leaderboard service, which can't be had here: a small HTTP server on
// 127.0.0.1 that keeps players in memory and answers createPlayer and getPlayer in XML, as the game's
// requests expect (an <error> element when the call fails).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public class ScoreoidServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, string> scores = new Dictionary<string, string>();
    public readonly string url;

    /// <summary>Starts listening on a free loopback port; url is its root, ending in a slash.</summary>
    public ScoreoidServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException) { return; }
            var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            var body = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath, form["username"] ?? "", form["score"] ?? "0"));
            context.Response.ContentType = "text/xml";
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }

    string Answer(string path, string username, string score)
    {
        lock (scores)
        {
            if (path.EndsWith("/createPlayer"))
                return scores.TryAdd(username, score) ? "<success>The player has been created</success>" : "<error>Username already taken</error>";
            if (path.EndsWith("/getPlayer"))
                return scores.TryGetValue(username, out var best)
                    ? $"<players><player username=\"{SecurityElement.Escape(username)}\" score=\"{SecurityElement.Escape(best)}\"/></players>"
                    : "<error>Player not found</error>";
            return "<error>Unknown method</error>";
        }
    }

    public void Dispose() => listener.Close();
}
