// Stand-in web server for the outside services of Taldalin's download list and web search, so that
// runs and tests never leave this machine. It listens on 127.0.0.1 at the port given and answers
// from what it reads on each request:
//   GET /customsearch/v1?key=&cx=&q=     Google Custom Search JSON: the pages of the pages folder
//                                        holding every query word, {"items":[{link,title,snippet}]};
//                                        a key/cx pair not in the key file answers 400.
//   GET /complete/search?output=toolbar&q=  Google suggest (toolbar XML): page titles and words of
//                                        the pages that start with q.
//   GET /html/?q=                        DuckDuckGo HTML: the same search in DuckDuckGo's result markup.
//   GET <any>/Check_Software_Updates?ProductID=&Product_Version=
//                                        the update service: the data file's newest entry (by
//                                        Product_Version_For_Update) for that ProductID, or 404.
//   GET /pages/<file>                    the files of the pages folder (the links the searches give).
// Usage: SearchStandIn.exe <port> <pages folder> <key file> <update data file>
//   key file: one "key cx" pair a line; data file: a JSON array of Product_detail objects, each
//   with a "ProductID".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace SearchStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("Usage: SearchStandIn.exe <port> <pages folder> <key file> <update data file>");
                Environment.Exit(2);
            }
            using (StandInServer server = new StandInServer(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.WriteLine("Listening on " + server.BaseURL);
                new ManualResetEvent(false).WaitOne();
            }
        }
    }

    public sealed class StandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly string pagesFolder;
        private readonly string keyFile;
        private readonly string dataFile;

        public StandInServer(int port, string pagesFolder, string keyFile, string dataFile)
        {
            this.pagesFolder = Path.GetFullPath(pagesFolder);
            this.keyFile = keyFile;
            this.dataFile = dataFile;
            BaseURL = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseURL);
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true };
            thread.Start();
        }

        public string BaseURL { get; private set; }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
            thread.Join();
        }

        private void Listen()
        {
            while (listener.IsListening)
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
                ThreadPool.QueueUserWorkItem(state => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            var query = context.Request.QueryString;
            try
            {
                if (path == "/customsearch/v1")
                    GoogleSearch(context, query["key"], query["cx"], query["q"]);
                else if (path == "/complete/search")
                    Reply(context, 200, "text/xml; charset=utf-8", Suggest(query["q"] ?? ""));
                else if (path == "/html/" || path == "/html")
                    Reply(context, 200, "text/html; charset=utf-8", DuckDuckGo(query["q"] ?? ""));
                else if (path.EndsWith("/Check_Software_Updates"))
                    Update(context, query["ProductID"]);
                else if (path.StartsWith("/pages/"))
                    PageFile(context, Uri.UnescapeDataString(path.Substring("/pages/".Length)));
                else
                    Reply(context, 404, "text/plain", "Not found");
            }
            catch (Exception ex)
            {
                Reply(context, 500, "text/plain", ex.Message);
            }
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            Reply(context, status, contentType, Encoding.UTF8.GetBytes(text));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            if (context.Request.HttpMethod != "HEAD")
            {
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }

        /// <summary>One HTML page of the pages folder: its address here, title and text.</summary>
        private class Page
        {
            public string Link;
            public string Title;
            public string Text;
            public string[] Words;
        }

        private List<Page> Pages()
        {
            List<Page> pages = new List<Page>();
            foreach (string file in Directory.GetFiles(pagesFolder).Where(f => Regex.IsMatch(f, @"\.html?$", RegexOptions.IgnoreCase)).OrderBy(f => f, StringComparer.Ordinal))
            {
                string html = File.ReadAllText(file);
                Match title = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                string text = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", " "));
                text = Regex.Replace(text, @"\s+", " ").Trim();
                Page page = new Page
                {
                    Link = BaseURL + "pages/" + Uri.EscapeDataString(Path.GetFileName(file)),
                    Title = title.Success ? Regex.Replace(WebUtility.HtmlDecode(title.Groups[1].Value), @"\s+", " ").Trim() : Path.GetFileName(file),
                    Text = text
                };
                page.Words = Words(page.Title + " " + text);
                pages.Add(page);
            }
            return pages;
        }

        private static string[] Words(string text)
        {
            return Regex.Matches(text.ToLowerInvariant(), @"\w+").Cast<Match>().Select(m => m.Value).ToArray();
        }

        /// <summary>
        /// The pages holding every word of the query, the most occurrences first, each with the
        /// text around the first word as its snippet.
        /// </summary>
        private List<KeyValuePair<Page, string>> Search(string q)
        {
            string[] words = Words(q);
            List<KeyValuePair<Page, string>> found = new List<KeyValuePair<Page, string>>();
            if (words.Length == 0)
            {
                return found;
            }
            var matches = Pages()
                .Where(page => words.All(word => page.Words.Contains(word)))
                .Select(page => new { Page = page, Count = page.Words.Count(word => words.Contains(word)) })
                .OrderByDescending(match => match.Count);
            foreach (var match in matches)
            {
                Match at = Regex.Match(match.Page.Text, @"\b" + Regex.Escape(words[0]) + @"\b", RegexOptions.IgnoreCase);
                int start = at.Success ? Math.Max(0, at.Index - 60) : 0;
                string snippet = match.Page.Text.Substring(start, Math.Min(200, match.Page.Text.Length - start));
                found.Add(new KeyValuePair<Page, string>(match.Page, (start > 0 ? "..." : "") + snippet + (start + snippet.Length < match.Page.Text.Length ? "..." : "")));
            }
            return found;
        }

        private void GoogleSearch(HttpListenerContext context, string key, string cx, string q)
        {
            bool known = File.ReadAllLines(keyFile)
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Any(pair => pair.Length == 2 && pair[0] == key && pair[1] == cx);
            if (!known || string.IsNullOrEmpty(q))
            {
                string message = known ? "Missing query." : "API key not valid. Please pass a valid API key.";
                // The error body holds only code and message. Google's Custom Search errors also
                // carry an errors list and a status field.
                JObject error = new JObject(new JProperty("error", new JObject(new JProperty("code", 400), new JProperty("message", message))));
                Reply(context, 400, "application/json; charset=utf-8", error.ToString());
                return;
            }
            // The answer holds only kind and, when something matched, items. The real Custom
            // Search API also returns objects such as queries, context and searchInformation.
            JObject answer = new JObject(new JProperty("kind", "customsearch#search"));
            // Every matching page is returned in one answer, and any start or num parameter is
            // ignored. The real API gives at most ten results a request and pages through the rest
            // with start.
            List<KeyValuePair<Page, string>> found = Search(q);
            if (found.Count > 0)
            {
                answer.Add("items", new JArray(found.Select(match => new JObject(
                    new JProperty("link", match.Key.Link),
                    new JProperty("title", match.Key.Title),
                    new JProperty("snippet", match.Value)))));
            }
            Reply(context, 200, "application/json; charset=utf-8", answer.ToString());
        }

        /// <summary>Titles starting with q, then words starting with q (the most frequent first); ten at most.</summary>
        private string Suggest(string q)
        {
            string prefix = q.Trim().ToLowerInvariant();
            List<Page> pages = Pages();
            IEnumerable<string> titles = pages.Select(page => page.Title).Where(title => title.ToLowerInvariant().StartsWith(prefix));
            IEnumerable<string> words = pages.SelectMany(page => page.Words)
                .Where(word => word.StartsWith(prefix))
                .GroupBy(word => word)
                .OrderByDescending(group => group.Count()).ThenBy(group => group.Key, StringComparer.Ordinal)
                .Select(group => group.Key);
            IEnumerable<string> suggestions = prefix == "" ? Enumerable.Empty<string>() : titles.Concat(words).Distinct(StringComparer.OrdinalIgnoreCase).Take(10);
            XElement toplevel = new XElement("toplevel", suggestions.Select(s =>
                new XElement("CompleteSuggestion", new XElement("suggestion", new XAttribute("data", s)))));
            return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + toplevel;
        }

        private string DuckDuckGo(string q)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><title>" + WebUtility.HtmlEncode(q) + " at DuckDuckGo</title></head><body><div id=\"links\" class=\"results\">\n");
            foreach (KeyValuePair<Page, string> match in Search(q))
            {
                string href = "//duckduckgo.com/l/?kh=-1&amp;uddg=" + Uri.EscapeDataString(match.Key.Link);
                html.Append("<div class=\"result results_links results_links_deep web-result \"><div class=\"links_main links_deep result__body\">\n");
                html.Append("<h2 class=\"result__title\"><a rel=\"nofollow\" class=\"result__a\" href=\"" + href + "\">" + WebUtility.HtmlEncode(match.Key.Title) + "</a></h2>\n");
                html.Append("<a class=\"result__snippet\" href=\"" + href + "\">" + WebUtility.HtmlEncode(match.Value) + "</a>\n");
                html.Append("</div></div>\n");
            }
            html.Append("</div></body></html>\n");
            return html.ToString();
        }

        private void Update(HttpListenerContext context, string productID)
        {
            JObject newest = JArray.Parse(File.ReadAllText(dataFile)).OfType<JObject>()
                .Where(entry => (string)entry["ProductID"] == productID)
                .OrderByDescending(entry => Version.Parse((string)entry["Product_Version_For_Update"]))
                .FirstOrDefault();
            if (newest == null)
                Reply(context, 404, "application/json; charset=utf-8", "{}");
            else
                Reply(context, 200, "application/json; charset=utf-8", newest.ToString());
        }

        private void PageFile(HttpListenerContext context, string relative)
        {
            string file = Path.GetFullPath(Path.Combine(pagesFolder, relative));
            if (!file.StartsWith(pagesFolder + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Reply(context, 404, "text/plain", "Not found");
                return;
            }
            Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { ".htm", "text/html; charset=utf-8" }, { ".html", "text/html; charset=utf-8" }, { ".css", "text/css" },
                { ".js", "application/javascript" }, { ".png", "image/png" }, { ".jpg", "image/jpeg" },
                { ".gif", "image/gif" }, { ".txt", "text/plain" }
            };
            string type;
            Reply(context, 200, types.TryGetValue(Path.GetExtension(file), out type) ? type : "application/octet-stream", File.ReadAllBytes(file));
        }
    }
}
