using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrameRen.Classes;
using BrameRen.Classes.BAL;
using BrameRen.Classes.DAL;
using SearchStandIn;
using Taldalin.Forms;
using Xunit;

namespace Taldalin.Tests
{
    public class SearchTests : IDisposable
    {
        /// <summary>
        /// A fresh random folder under the temp path holds the pages, keys.txt and updates.json
        /// that the server is built from.
        /// </summary>
        private readonly string data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly StandInServer server;
        private readonly DownloadsTab tab;

        public SearchTests()
        {
            // The database is rebuilt before the tab exists, so counts such as the two pending
            // downloads start from zero.
            TestDatabase.Fresh();
            string pages = Directory.CreateDirectory(Path.Combine(data, "pages")).FullName;
            // Only a.htm and b.htm mention tomatoes, so c.htm is the page a search for it must
            // leave out.
            File.WriteAllText(Path.Combine(pages, "a.htm"), "<html><head><title>Tomato sauce</title></head><body>Cook tomatoes with garlic.</body></html>");
            File.WriteAllText(Path.Combine(pages, "b.htm"), "<html><head><title>Garden</title></head><body>Tomatoes, tomatoes and more tomatoes grow here.</body></html>");
            File.WriteAllText(Path.Combine(pages, "c.htm"), "<html><head><title>Bread</title></head><body>Flour and water.</body></html>");
            // This is the key and search engine id pair the server is expected to accept; the
            // Check test confirms it accepts GOODKEY and rejects BADKEY.
            File.WriteAllText(Path.Combine(data, "keys.txt"), "GOODKEY GOODCX\n");
            // Two entries share product 5 and one has product 6. The update check is expected to
            // report 1.2, the display version of the higher product 5 entry, and not 9.0.0.0.
            File.WriteAllText(Path.Combine(data, "updates.json"), "[{\"ProductID\":\"5\",\"Product_Version_For_Update\":\"1.0.0.0\",\"DownloadURL\":\"http://127.0.0.1/old\"},"
                + "{\"ProductID\":\"5\",\"Product_Version_For_Update\":\"1.2.0.0\",\"Product_Version_For_Show\":\"1.2\",\"DownloadURL\":\"http://127.0.0.1/new\"},"
                + "{\"ProductID\":\"6\",\"Product_Version_For_Update\":\"9.0.0.0\",\"DownloadURL\":\"http://127.0.0.1/other\"}]");
            server = new StandInServer(PageServer.FreePort(), pages, Path.Combine(data, "keys.txt"), Path.Combine(data, "updates.json"));
            Google_API.Google_Search_URL = server.BaseURL + "customsearch/v1?key=";
            Google_API.Google_Search_Suggesion_URL = server.BaseURL + "complete/search?output=toolbar&hl=en&q=";
            DownloadsTab.DuckDuckGo_Search_URL = server.BaseURL + "html/?q=";
            Software_upgrade_dal.Update_Service_URL = server.BaseURL + "updates/";

            // Lets work that the tab posts back to this thread run when Wait calls
            // Application.DoEvents, because a test thread has no such context of its own.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            tab = new DownloadsTab();
            tab.txtFolder.Text = data;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private void Wait()
        {
            // Runs anything already queued, such as work posted by a text change, before
            // IsSearching is first read; the last DoEvents runs updates posted as the search
            // ended.
            Application.DoEvents();
            while (tab.IsSearching)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        private GoogleSettingsDialog Settings(string key, string cx)
        {
            GoogleSettingsDialog dialog = new GoogleSettingsDialog();
            dialog.txtKey.Text = key;
            dialog.txtCX.Text = cx;
            return dialog;
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void A_Google_or_DuckDuckGo_search_adds_the_matching_pages_to_the_list(int engine)
        {
            // Saves the accepted pair so the Google search is made with it; the DuckDuckGo case
            // also runs with it saved.
            Settings("GOODKEY", "GOODCX").Save();
            tab.cmbEngine.SelectedIndex = engine;
            tab.txtSearch.Text = "tomatoes";

            tab.Search();
            Wait();

            // The Tag of each row's URL cell holds the full address. b.htm is expected before
            // a.htm, and c.htm not at all.
            Assert.Equal(new[] { server.BaseURL + "pages/b.htm", server.BaseURL + "pages/a.htm" },
                tab.grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["URL"].Tag));
            // Both results also land in the download list as pending entries.
            Assert.Equal(2, new Download_List_bal().Download_List_Count_Navigation().Pending);
            Assert.Equal("2 results added.", tab.StatusText);
        }

        [Fact]
        public void A_DuckDuckGo_result_without_its_snippet_does_not_shift_the_later_ones()
        {
            using (PageServer pages = new PageServer())
            {
                string block = "<div class=\"links_main links_deep result__body\"><h2><a href=\"/l/?uddg=http%3A%2F%2F127.0.0.1%2F{0}\">{0}</a></h2>{1}</div>";
                // The middle block, two, has no snippet. The test expects it to be dropped and
                // three to keep its own URL instead of taking a neighbour's.
                pages.Write("ddg.htm", "<html><body>" + string.Format(block, "one", "<a class=\"result__snippet\">first</a>")
                    + string.Format(block, "two", "") + string.Format(block, "three", "<a class=\"result__snippet\">third</a>") + "</body></html>");
                DownloadsTab.DuckDuckGo_Search_URL = pages.BaseURL + "ddg.htm?q=";
                tab.cmbEngine.SelectedIndex = 1;
                tab.txtSearch.Text = "anything";

                tab.Search();
                Wait();
            }

            // This reads from the download list after the page server is disposed, so only stored
            // results count.
            Assert.Equal(new[] { "http://127.0.0.1/one", "http://127.0.0.1/three" },
                new Download_List_bal().Download_List_Display().Select(item => item.URL));
        }

        [Fact]
        public void Typing_a_prefix_shows_the_titles_and_words_starting_with_it()
        {
            tab.txtSearch.Text = "to";
            // There is no Search call here: the test expects setting the text alone to fill the
            // suggestions, which Wait lets finish.
            Wait();

            Assert.Equal(new[] { "Tomato sauce", "tomatoes", "tomato" }, tab.lstSuggestions.Items.Cast<object>().Select(item => item.ToString()));
        }

        [Fact]
        public void The_Google_settings_are_stored_encrypted_and_load_back_at_start()
        {
            // The spaces around the key are expected to be gone when it loads back.
            Settings(" MYKEY ", "MYCX").Save();
            // Clearing the statics means the values checked below can only come from
            // Startup.Prepare reading the database.
            Google_API.API_KEY = "";
            Google_API.CX = "";

            Startup.Prepare();

            Assert.Equal("MYKEY", Google_API.API_KEY);
            Assert.Equal("MYCX", Google_API.CX);
            Assert.Equal("MYCX", new GoogleSettingsDialog().txtCX.Text);
            // The raw column must differ from the plain key.
            Assert.NotEqual("MYKEY", Convert.ToString(new MelriNix.Classes.MiddleTire().ExecScalar("SELECT API_KEY FROM Google_API_Settings")));
        }

        [Fact]
        public void Check_accepts_a_known_key_and_rejects_an_unknown_one()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                // Message texts raised inside the using block are read back from dialogs.Texts in
                // order: first the success text, then one carrying the server's 400 status.
                Assert.True(Settings("GOODKEY", "GOODCX").Check());
                Assert.False(Settings("BADKEY", "GOODCX").Check());
                Assert.Equal("The API key and search engine id work.", dialogs.Texts[0]);
                Assert.Contains("400", dialogs.Texts[1]);
            }
        }

        [Fact]
        public void Check_for_updates_shows_the_newest_version_for_the_product_or_that_there_is_none()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                tab.CheckForUpdates();
                File.WriteAllText(Path.Combine(data, "updates.json"), "[{\"ProductID\":\"5\",\"Product_Version_For_Update\":\"1.0.0.0\"}]");
                tab.CheckForUpdates();

                Assert.Equal("Version 1.2 is available." + Environment.NewLine + "http://127.0.0.1/new", dialogs.Texts[0]);
                Assert.Equal("You have the latest version (1.0.0.0).", dialogs.Texts[1]);
            }
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void A_search_with_the_server_down_gives_an_empty_list(int engine)
        {
            // FreePort gives a port that nothing listens on here, so both engine URLs fail to
            // connect.
            string down = "http://127.0.0.1:" + PageServer.FreePort() + "/";
            Google_API.Google_Search_URL = down + "customsearch/v1?key=";
            DownloadsTab.DuckDuckGo_Search_URL = down + "html/?q=";

            // A failed request is expected to yield an empty result, not an exception.
            Assert.Empty(new Google_Search_bal().Search_in_SearchEngin(DownloadsTab.Search_URL("tomatoes", engine), engine));
        }

        [Fact]
        public void Suggestions_are_null_on_a_reply_that_is_not_suggest_XML()
        {
            // Points suggestions at the search endpoint, whose reply is not suggest XML.
            Google_API.Google_Search_Suggesion_URL = server.BaseURL + "customsearch/v1?key=GOODKEY&cx=GOODCX&q=";

            Assert.Null(new Google_SearchSuggestionsAPI().GetSearchSuggestions("tomatoes"));
        }
    }
}
