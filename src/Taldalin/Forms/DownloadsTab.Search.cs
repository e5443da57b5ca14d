/*
 * Lets the user search the web from the Downloads tab and turn the hits into download rows, with
 * live suggestions under the search box. Search builds the engine's address and hands it to
 * searchWorker. SearchCompleted then runs back on the UI thread and saves the results through
 * PrepareAdd and the shared downloads helper. Each edit of the search box calls Suggest, which
 * runs suggestWorker one request at a time. SuggestCompleted fills and places lstSuggestions, and
 * asks again when the text changed in the meantime. InitializeSearch, called from the constructor,
 * puts the search row into the shared tools panel and wires the controls and both workers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameRen.Classes;
using BrameRen.Classes.BAL;
using BrameRen.Classes.DAL;
using Download_List = BrameRen.Classes.Entity.Download_List;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Downloads tab's web search (Google Custom Search or DuckDuckGo, results into the
    /// download list), suggestions while typing, the Google API settings and the update check.
    /// </summary>
    public partial class DownloadsTab
    {
        /// <summary>The DuckDuckGo HTML search address; the query is appended. The start sets it from the settings.</summary>
        public static string DuckDuckGo_Search_URL = "https://html.duckduckgo.com/html/?q=";

        public readonly TextBox txtSearch = new TextBox();
        /// <summary>
        /// cmbEngine lists Google at index 0 and DuckDuckGo at index 1; EngineID maps those indexes
        /// to engine ids.
        /// </summary>
        public readonly ComboBox cmbEngine = new ComboBox();
        public readonly ListBox lstSuggestions = new ListBox();
        private readonly BackgroundWorker searchWorker = new BackgroundWorker();
        private readonly BackgroundWorker suggestWorker = new BackgroundWorker();
        /// <summary>
        /// Set only while ChooseSuggestion writes the chosen text into txtSearch, so the
        /// TextChanged it raises does not start a new suggestion fetch.
        /// </summary>
        private bool choosingSuggestion;
        /// <summary>
        /// The trimmed query of the last suggestion fetch; SuggestCompleted compares it with the
        /// box's current text to catch edits made during the fetch.
        /// </summary>
        private string suggestedFor = "";

        /// <summary>
        /// The search row ends with a flow break, so the list buttons the constructor adds next
        /// start on a new row.
        /// </summary>
        private void InitializeSearch()
        {
            txtSearch.Width = 420;
            cmbEngine.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEngine.Items.AddRange(new object[] { "Google", "DuckDuckGo" });
            cmbEngine.SelectedIndex = 0;
            AddTool(new Label { Text = "Search the web:", AutoSize = true });
            AddTool(txtSearch);
            AddTool(cmbEngine);
            tools.SetFlowBreak(AddButton("Search", (s, e) => Search()), true);

            // The suggestion list is added straight to this control rather than to the tools
            // panel, so it can float over the grid at the position SuggestCompleted computes.
            lstSuggestions.Visible = false;
            lstSuggestions.Width = 420;
            Controls.Add(lstSuggestions);
            lstSuggestions.Click += (s, e) => ChooseSuggestion();
            lstSuggestions.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ChooseSuggestion(); };
            txtSearch.TextChanged += (s, e) => Suggest();
            txtSearch.KeyDown += (s, e) =>
            {
                // Enter searches, Down moves focus into a visible suggestion list so the arrow
                // keys pick from it, and Escape hides the list.
                if (e.KeyCode == Keys.Enter)
                    Search();
                else if (e.KeyCode == Keys.Down && lstSuggestions.Visible)
                    lstSuggestions.Focus();
                else if (e.KeyCode == Keys.Escape)
                    lstSuggestions.Visible = false;
            };

            // The argument is the pair Search sends: the address, then the engine id as text. The
            // id is converted back to an int for the search call, and the resulting list becomes
            // e.Result.
            searchWorker.DoWork += (s, e) =>
            {
                string[] search = (string[])e.Argument;
                e.Result = new Google_Search_bal().Search_in_SearchEngin(search[0], Convert.ToInt32(search[1]));
            };
            searchWorker.RunWorkerCompleted += (s, e) => SearchCompleted((List<Download_List>)e.Result);
            suggestWorker.DoWork += (s, e) => e.Result = new Google_SearchSuggestionsAPI().GetSearchSuggestions((string)e.Argument);
            // A failed suggestion fetch is passed on as null, which SuggestCompleted treats as no
            // suggestions and so hides the list.
            suggestWorker.RunWorkerCompleted += (s, e) => SuggestCompleted(e.Error == null ? (List<GoogleSuggestion>)e.Result : null);
        }

        /// <summary>Search_Engine_Type of the engine choice.</summary>
        private int EngineID
        {
            // Index 1 is DuckDuckGo; any other index, including -1 with nothing selected, counts
            // as Google.
            get { return cmbEngine.SelectedIndex == 1 ? Search_Engine_Type.DuckDuckGo : Search_Engine_Type.Google; }
        }

        /// <summary>
        /// The search address for the query, as IsGoogleAPI_Valid builds it for Google
        /// (URL + key + "&amp;cx=" + cx + "&amp;q=" + query), or the DuckDuckGo address + query.
        /// </summary>
        public static string Search_URL(string query, int engineID)
        {
            // The query is escaped before it is appended, e.g. "a b&c" becomes "a%20b%26c", so its
            // characters cannot end the q parameter or start another one.
            if (engineID == Search_Engine_Type.DuckDuckGo)
            {
                return DuckDuckGo_Search_URL + Uri.EscapeDataString(query);
            }
            return Google_API.Google_Search_URL + Google_API.API_KEY + "&cx=" + Google_API.CX + "&q=" + Uri.EscapeDataString(query);
        }

        /// <summary>Searches the web off the UI thread; the results go into the download list.</summary>
        public void Search()
        {
            // Hides the suggestion list first; an empty query or a search still running then ends
            // here without a second request.
            lstSuggestions.Visible = false;
            string query = txtSearch.Text.Trim();
            if (query == "" || searchWorker.IsBusy)
            {
                return;
            }
            lblStatus.Text = "Searching...";
            searchWorker.RunWorkerAsync(new[] { Search_URL(query, EngineID), EngineID.ToString() });
        }

        public bool IsSearching
        {
            get { return searchWorker.IsBusy || suggestWorker.IsBusy; }
        }

        /// <summary>
        /// Runs on the UI thread through RunWorkerCompleted. With no folder, PrepareAdd shows its
        /// message and nothing is saved. Otherwise the results are saved with the chosen folder and
        /// type and appended to the grid, which PrepareAdd has switched to Pending.
        /// </summary>
        private void SearchCompleted(List<Download_List> results)
        {
            if (results == null || results.Count == 0)
            {
                lblStatus.Text = "No results.";
                return;
            }
            if (!PrepareAdd())
            {
                lblStatus.Text = "";
                return;
            }
            downloads.Download_List_AddRow_In_Grid_And_Save(grid, results, Folder, TypeID, TypeText);
            lblStatus.Text = results.Count + " results added.";
            RefreshCounts();
        }

        /// <summary>Fetches suggestions for the search box's text off the UI thread.</summary>
        private void Suggest()
        {
            // Only one fetch runs at a time. Text typed while suggestWorker is busy is not lost,
            // because SuggestCompleted calls Suggest again when suggestedFor no longer matches the
            // box.
            if (choosingSuggestion || suggestWorker.IsBusy)
            {
                return;
            }
            string query = txtSearch.Text.Trim();
            if (query == "")
            {
                lstSuggestions.Visible = false;
                return;
            }
            // E.g. typing "ca" and then "cat" during the fetch for "ca": the call for "cat"
            // returns above, and the completion of "ca" sees "ca" differ from "cat" and fetches
            // again.
            suggestedFor = query;
            suggestWorker.RunWorkerAsync(query);
        }

        private void SuggestCompleted(List<GoogleSuggestion> suggestions)
        {
            // The list is rebuilt from scratch and shown only when there are suggestions and the
            // box is not empty, since the user may have cleared it while the fetch ran.
            lstSuggestions.Items.Clear();
            if (suggestions != null)
            {
                lstSuggestions.Items.AddRange(suggestions.ToArray());
            }
            lstSuggestions.Visible = lstSuggestions.Items.Count > 0 && txtSearch.Text.Trim() != "";
            if (lstSuggestions.Visible)
            {
                // Shows at most eight rows plus 6 pixels of border: 12 suggestions with an item
                // height of 13 give 8 × 13 + 6 = 110.
                lstSuggestions.Height = Math.Min(lstSuggestions.Items.Count, 8) * lstSuggestions.ItemHeight + 6;
                // txtSearch sits inside the tools panel, so its bottom-left corner is taken to
                // screen coordinates through its parent and then into this control's coordinates,
                // placing the list just under the box; BringToFront keeps it above the grid.
                lstSuggestions.Location = PointToClient(txtSearch.Parent.PointToScreen(new System.Drawing.Point(txtSearch.Left, txtSearch.Bottom)));
                lstSuggestions.BringToFront();
            }
            // The text may have changed while the suggestions were fetched.
            if (suggestedFor != txtSearch.Text.Trim())
            {
                Suggest();
            }
        }

        private void ChooseSuggestion()
        {
            if (lstSuggestions.SelectedItem == null)
            {
                return;
            }
            // The flag brackets the text change, so the TextChanged handler's Suggest call returns
            // at once instead of fetching suggestions for the chosen text.
            choosingSuggestion = true;
            txtSearch.Text = lstSuggestions.SelectedItem.ToString();
            choosingSuggestion = false;
            lstSuggestions.Visible = false;
            txtSearch.Focus();
        }

        /// <summary>Tools menu: the Google API key and search engine id.</summary>
        public void ShowGoogleSettings()
        {
            using (GoogleSettingsDialog dialog = new GoogleSettingsDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Help menu: asks the update service for this product's newest version and shows it with
        /// its download address when it is newer than the running one.
        /// </summary>
        public void CheckForUpdates()
        {
            try
            {
                Version running = typeof(DownloadsTab).Assembly.GetName().Version;
                Product_detail detail = new Software_upgrade_bal().Product_Details_Get(Product_Information.Product_ID, running.ToString());
                Version offered;
                if (Version.TryParse(detail.Product_Version_For_Update ?? "", out offered) && offered > running)
                {
                    // The display version is preferred when present, else the parsed one; the
                    // download address follows on a new line.
                    MessageBox.Show("Version " + (detail.Product_Version_For_Show ?? offered.ToString()) + " is available." + Environment.NewLine + detail.DownloadURL, "Check for updates");
                }
                else
                {
                    MessageBox.Show("You have the latest version (" + running + ").", "Check for updates");
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported by its innermost exception's message instead of escaping
                // to the menu handler.
                MessageBox.Show(ex.GetBaseException().Message, "Check for updates");
            }
        }
    }
}
