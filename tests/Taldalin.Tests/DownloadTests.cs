/*
 * Drives the DownloadsTab form directly against a fresh database, with PageServer serving files
 * that each test writes over HTTP on loopback. Tests fill txtURLs and call the tab's methods as
 * its buttons would. They then read the grid's cell values and Tags and the lists from
 * Download_List_bal. DownloadAll starts downloading and pumps Windows Forms messages until
 * IsDownloading clears. It relies on the WindowsFormsSynchronizationContext that the constructor
 * installs before the tab is made.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BrameRen.Classes;
using BrameRen.Classes.BAL;
using Taldalin.Forms;
using Xunit;

namespace Taldalin.Tests
{
    /// <summary>A small web server on 127.0.0.1 serving the files of a folder the test writes.</summary>
    public sealed class PageServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        /// <summary>
        /// Request paths are mapped to files under this folder.
        /// </summary>
        public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        /// <summary>
        /// The port is chosen at field initialisation, before the constructor registers this
        /// prefix.
        /// </summary>
        public readonly string BaseURL = "http://127.0.0.1:" + FreePort() + "/";

        public PageServer()
        {
            listener.Prefixes.Add(BaseURL);
            listener.Start();
            // Serves one request at a time until the listener stops.
            thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        // GetContext blocks; once Dispose stops the listener it throws, the catch
                        // swallows it, and IsListening ends the loop.
                        HttpListenerContext context = listener.GetContext();
                        // The leading slash is trimmed because Path.Combine would otherwise return
                        // the rooted path alone.
                        string file = Path.Combine(Folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                        // A missing file gets status 404 with an empty body.
                        byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                        context.Response.StatusCode = File.Exists(file) ? 200 : 404;
                        context.Response.ContentType = file.EndsWith(".htm") ? "text/html; charset=utf-8" : file.EndsWith(".css") ? "text/css" : file.EndsWith(".png") ? "image/png" : "application/octet-stream";
                        context.Response.ContentLength64 = body.Length;
                        // HEAD requests get the headers, including the length, but no body.
                        if (context.Request.HttpMethod != "HEAD") context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Also used to get a port that nothing listens on, for the unreachable-URL test.
        /// </summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public string Write(string name, string text)
        {
            File.WriteAllText(Path.Combine(Folder, name), text);
            return BaseURL + name;
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
            // Returns once the serving loop has seen the stopped listener.
            thread.Join();
        }
    }

    public class DownloadTests : IDisposable
    {
        private readonly PageServer server = new PageServer();
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly DownloadsTab tab;

        public DownloadTests()
        {
            TestDatabase.Fresh();
            // Installed before the tab is made, so anything posted through this thread's
            // SynchronizationContext is handled when DownloadAll calls Application.DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            tab = new DownloadsTab();
            tab.txtFolder.Text = folder;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private void Add(params string[] urls)
        {
            // One URL per line.
            tab.txtURLs.Text = string.Join(Environment.NewLine, urls);
            tab.AddURLs();
        }

        private void DownloadAll()
        {
            tab.Download(true);
            // Pumps messages every 10 ms while downloading; the last DoEvents handles updates
            // posted as the download ends.
            while (tab.IsDownloading)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        private string Cell(int row, string column)
        {
            // Convert.ToString turns a null cell value into "".
            return Convert.ToString(tab.grid.Rows[row].Cells[column].Value);
        }

        [Fact]
        public void Two_URLs_are_added_with_the_chosen_type_and_folder_which_are_remembered()
        {
            // Type 4 is shown as "Download files (incl. Text File (*.txt))", and type 3 as the
            // HTML-only web page.
            tab.SelectType(4);
            Add("http://127.0.0.1/a.htm", "http://127.0.0.1/b.htm");

            Assert.Equal(2, tab.grid.Rows.Count);
            // The Tag holds the full URL; the Value may show a title instead, as the links test
            // shows.
            Assert.Equal("http://127.0.0.1/a.htm", tab.grid.Rows[0].Cells["URL"].Tag);
            Assert.Equal("Download files (incl. Text File (*.txt))", Cell(1, "Download_Type_Text"));
            Assert.Equal("Pending", Cell(1, "Download_Status_Text"));
            Assert.Equal(2, new Download_List_bal().Download_List_Count_Navigation().Pending);

            tab.grid.ClearSelection();
            tab.grid.Rows[1].Selected = true;
            tab.txtURLs.Text = "http://127.0.0.1/c.htm";
            tab.SelectType(3);
            tab.ChangeURL();
            // Looked up by Tag rather than position, since the change may reorder the grid.
            DataGridViewRow changed = tab.grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells["URL"].Tag == "http://127.0.0.1/c.htm");
            Assert.Equal("Download files (incl. Web Page, HTML only (*.htm;*.html))", changed.Cells["Download_Type_Text"].Value);
            // Switching back to 4 makes that the type saved as the last selection.
            tab.SelectType(4);

            // Cleared so the new tab must take its folder from the stored last selection.
            Last_Action.Download_Location = "";
            new Download_List_bal().Download_Last_Selection_Set();
            DownloadsTab next = new DownloadsTab();
            Assert.Equal(folder, next.txtFolder.Text);
            // SelectedValue is compared as a boxed long, hence 4L.
            Assert.Equal(4L, next.cmbType.SelectedValue);
            Assert.Equal(2, next.grid.Rows.Count);
        }

        [Fact]
        public void Each_download_type_saves_its_files_and_a_file_URL_is_saved_as_it_is()
        {
            File.WriteAllBytes(Path.Combine(server.Folder, "leaf.png"), new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            server.Write("site.css", "body { color: green; }");
            string page = server.Write("page.htm", "<html><head><title>Leaf page</title><link rel=\"stylesheet\" href=\"site.css\"><script>var x = 1;</script></head>"
                + "<body><h1>Green &amp; leafy</h1><img src=\"leaf.png\"><p><a href=\"next.htm\">Second line</a></p></body></html>");
            string notes = server.Write("notes.bin", "plain bytes");
            // Adds the same page with types 3, 1, 2 and 4 in turn; notes.bin is then added with
            // type 4 still selected.
            foreach (int type in new[] { 3, 1, 2, 4 })
            {
                tab.SelectType(type);
                Add(page);
            }
            Add(notes);

            DownloadAll();

            Assert.All(tab.grid.Rows.Cast<DataGridViewRow>(), row => Assert.Equal("Downloaded", row.Cells["Download_Status_Text"].Value));
            string[] saved = tab.grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["Download_Location"].Tag).ToArray();
            // The first two saves would both be "Leaf page.htm", so the second becomes "Leaf
            // page_2.htm"; the other types get .mht and .txt.
            Assert.Equal(new[] { "Leaf page.htm", "Leaf page_2.htm", "Leaf page.mht", "Leaf page.txt", "notes.bin" }, saved.Select(Path.GetFileName));
            // The HTML-only save leaves resource links as written.
            Assert.Contains("<img src=\"leaf.png\">", File.ReadAllText(saved[0]));

            string complete = File.ReadAllText(saved[1]);
            // The complete page points resources at a "<saved name>_files" folder and rewrites the
            // relative link to an absolute one against the page's URL.
            Assert.Contains("href=\"Leaf page_2_files/site.css\"", complete);
            Assert.Contains("src=\"Leaf page_2_files/leaf.png\"", complete);
            Assert.Contains("href=\"" + server.BaseURL + "next.htm\"", complete);
            Assert.Equal(new byte[] { 137, 80, 78, 71, 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "Leaf page_2_files", "leaf.png")));

            string mht = File.ReadAllText(saved[2]);
            Assert.Contains("Content-Type: multipart/related;", mht);
            // Each MHT part is base64 encoded and names its source URL in Content-Location.
            Assert.Contains("Content-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\nContent-Location: " + page + "\r\n", mht);
            Assert.Contains("Content-Type: image/png\r\nContent-Transfer-Encoding: base64\r\nContent-Location: " + server.BaseURL + "leaf.png\r\n\r\n"
                + Convert.ToBase64String(new byte[] { 137, 80, 78, 71, 1, 2, 3 }), mht);

            // The text save has the title, a blank line, the heading with &amp; decoded and the
            // link text; the script is dropped.
            Assert.Equal("Leaf page" + Environment.NewLine + Environment.NewLine + "Green & leafy" + Environment.NewLine + "Second line" + Environment.NewLine, File.ReadAllText(saved[3]));
            // A URL that is not a page is saved byte for byte under its own name, even with the
            // text type selected.
            Assert.Equal("plain bytes", File.ReadAllText(saved[4]));
            // The stored downloaded paths must match the grid's, compared without regard to order.
            Assert.Equal(saved.OrderBy(path => path), new Download_List_bal().Download_List_Display_Downloaded().Select(row => row.Downloaded_FilePath).OrderBy(path => path));
        }

        [Fact]
        public void An_unreachable_URL_and_a_missing_page_end_as_errors_with_their_messages()
        {
            // The first URL uses a free port where nothing listens, so it fails to connect; the
            // second gets a 404 from the server.
            Add("http://127.0.0.1:" + PageServer.FreePort() + "/gone.htm", server.BaseURL + "missing.htm");

            DownloadAll();

            var errors = new Download_List_bal().Download_List_Display_Errors();
            Assert.Equal(2, errors.Count);
            Assert.Equal("Error", Cell(0, "Download_Status_Text"));
            // The grid row's error text must be the same message that was stored for that URL.
            Assert.Equal(tab.grid.Rows[0].ErrorText, errors.Single(row => row.URL.EndsWith("gone.htm")).ErrorMsg);
            Assert.NotEqual("", tab.grid.Rows[0].ErrorText);
            Assert.Contains("404", errors.Single(row => row.URL.EndsWith("missing.htm")).ErrorMsg);
            Assert.Equal("0 downloaded, 2 with errors.", tab.StatusText);
        }

        [Fact]
        public void Bookmark_archive_and_mark_as_not_downloaded_change_the_lists_and_counts()
        {
            Add("http://127.0.0.1/a.htm", "http://127.0.0.1/b.htm", "http://127.0.0.1/c.htm");
            Download_List_bal bal = new Download_List_bal();

            tab.grid.ClearSelection();
            tab.grid.Rows[0].Selected = true;
            tab.Bookmark(true);
            Assert.True((bool)tab.grid.Rows[0].Cells["imgBookmarks"].Tag);
            tab.grid.ClearSelection();
            tab.grid.Rows[1].Selected = true;
            tab.Archive(true);
            var counts = bal.Download_List_Count_Navigation();
            // A bookmarked row still counts as pending, while the archived one leaves the pending
            // list and the grid.
            Assert.Equal(new[] { 2, 1, 1 }, new[] { counts.Pending, counts.Archives, counts.BookMarks });
            Assert.Equal(2, tab.grid.Rows.Count);

            tab.ShowList(Download_Display_Type.Archives);
            Assert.Equal("http://127.0.0.1/b.htm", tab.grid.Rows[0].Cells["URL"].Tag);
            tab.grid.Rows[0].Selected = true;
            tab.Archive(false);
            Assert.Equal(0, tab.grid.Rows.Count);

            tab.ShowList(Download_Display_Type.Bookmarks);
            tab.grid.Rows[0].Selected = true;
            tab.Bookmark(false);
            // Forces the first pending row into the error list so MarkAsNotDownloaded has a row to
            // move back.
            bal.Download_List_Update_Status_OnError(bal.Download_List_Display_Pendings()[0].ID.ToString(), "boom");
            tab.ShowList(Download_Display_Type.Error);
            tab.grid.Rows[0].Selected = true;
            tab.MarkAsNotDownloaded();
            counts = bal.Download_List_Count_Navigation();
            // All three rows end up pending again, with no errors, archives or bookmarks.
            Assert.Equal(new[] { 3, 0, 0, 0 }, new[] { counts.Pending, counts.Errors, counts.Archives, counts.BookMarks });
        }

        [Fact]
        public void Links_of_a_page_are_added_with_absolute_URLs_and_titles()
        {
            // Covers a relative, a root-relative, an absolute and a scheme-relative href; the last
            // takes the page's http scheme.
            string page = server.Write("index.htm", "<html><body><a href=\"docs/one.htm\">One</a> <a href=\"/two.htm\">Two</a> <a href=\"http://127.0.0.1/three.htm\">Three</a> <a href=\"//127.0.0.2/four.htm\">Four</a></body></html>");
            tab.txtURLs.Text = page;

            tab.AddLinksOfPage();

            Assert.Equal(new[] { server.BaseURL + "docs/one.htm", server.BaseURL + "two.htm", "http://127.0.0.1/three.htm", "http://127.0.0.2/four.htm" },
                tab.grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["URL"].Tag));
            // The URL cell shows the link's text while its Tag keeps the full address.
            Assert.Equal("One", Cell(0, "URL"));
            Assert.Equal(4, new Download_List_bal().Download_List_Count_Navigation().Pending);
        }

        [Fact]
        public void Stored_GMT_dates_read_back_in_local_time_under_a_culture_without_AM_PM()
        {
            Add("http://127.0.0.1/a.htm");
            // Writes Added_Date directly as GMT text, bypassing the code under test.
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + Startup.DatabaseFile))
            using (SQLiteCommand cmd = new SQLiteCommand("UPDATE Download_List SET Added_Date='2024-01-01 15:30:00'", cnn))
            {
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
            // InvariantCulture is read-only, so a clone is changed to have empty AM and PM
            // designators.
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.AMDesignator = culture.DateTimeFormat.PMDesignator = "";
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
                TimeZoneInfo.ClearCachedData();

                // 15:30 GMT plus Asia/Kolkata's 5:30 offset gives 21:00 local on the same day.
                DateTime local = new DateTime(2024, 1, 1, 21, 0, 0);
                Assert.Equal(local, new Download_List_bal().Download_List_Display().Single().Added_Date);
                // The same GMT time given as text must convert to the same local value.
                Assert.Equal(local, DateFormats.Convert_GMT_To_LocalTime("Mon, 01 Jan 2024 15:30:00 GMT"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
                Environment.SetEnvironmentVariable("TZ", zone);
                // Clearing the cache again makes the restored TZ take effect.
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
