/*
 * Binds download types to a combo box and shows saved download entries as rows in a DataGridView
 * (or ListView), keeping the grid's cells in step with records that the inherited
 * Download_List_bal methods save and update. Entries are saved first, and only then added as rows,
 * which are styled by their Status. The grid must have the columns the code names: ID,
 * imgBookmarks, URL, Download_Location, Download_Type_ID, Download_Type_Text, Status,
 * Download_Status_Text, AddedDate and DownloadedDate. Cell Tags hold values the visible text
 * hides: the bookmark flag, the raw URL and the downloaded file path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BrameRen.Classes.Entity;
using BrameRen.Properties;
using BrameRen.Classes.BAL;

namespace BrameRen.Classes.Presentation_L
{
    public class Download_List_P : Download_List_bal
    {
        public void Download_Type_Display_in_Drowpdown(ComboBox cmbName)
        {
            try
            {
                // The data source is set before DisplayMember and ValueMember, so the combo shows
                // Download_Type_Name for each item and returns its ID as the selected value.
                cmbName.DataSource = Download_Type_Display();
                cmbName.DisplayMember = "Download_Type_Name";
                cmbName.ValueMember = "ID";
            }
            catch (Exception ex)
            { throw ex; }
        }

        public void Download_List_AddRow_In_ListView(ListView lvDownloadList, Entity.Download_List download_List)
        {
            ListViewItem rLvViewItems = new ListViewItem(download_List.ID.ToString());
            // The bookmark subitem shows the flag as "True" or "False" text, and its Tag is set to
            // an empty string.
            rLvViewItems.SubItems.Add(download_List.IsBookmarked.ToString()).Tag = "";
            rLvViewItems.SubItems.Add(download_List.Download_Type_Text);
            rLvViewItems.SubItems.Add(download_List.Download_Location);
            lvDownloadList.Items.Add(rLvViewItems);
        }
        public void Download_List_AddRow_In_Grid(DataGridView dgDownloadList, Entity.Download_List download_List)
        {
            // The URL cell shows the trimmed title, or the raw URL when the title is blank; a
            // description is added below it after a blank line. For example, title "Song" with
            // description "Live" shows "Song\r\n\r\nLive".
            string URL_Title = "";
            if (download_List.Title.Trim() != "")
            {
                URL_Title = download_List.Title.Trim();
            }
            else
                URL_Title = download_List.URL;

            if (!string.IsNullOrWhiteSpace(download_List.Description)) URL_Title = URL_Title + "\r\n" + "\r\n" + download_List.Description;

            int index = dgDownloadList.Rows.Add();
            // The Tag keeps the bookmark flag as a bool, so later code can read the state without
            // comparing images; Update_InGrid_On_Bookmarks and Update_InGrid_On_Bookmarks_Remove
            // keep the two in step.
            dgDownloadList.Rows[index].Cells["imgBookmarks"].Value = (download_List.IsBookmarked == true) ? Properties.Resources.Bookmarked_img : Properties.Resources.UnBookmarked_img;
            dgDownloadList.Rows[index].Cells["imgBookmarks"].Tag = download_List.IsBookmarked;
            dgDownloadList.Rows[index].Cells["imgBookmarks"].ToolTipText = "Click here to attach/detach bookmarks";
            dgDownloadList.Rows[index].Cells["ID"].Value = download_List.ID;
            dgDownloadList.Rows[index].Cells["URL"].Value = URL_Title;
            // The Tag keeps the raw URL even when Value shows a title;
            // Get_Selected_URL_Title_From_GridView_ToCopy compares the two to decide what to copy.
            dgDownloadList.Rows[index].Cells["URL"].Tag = download_List.URL;
            dgDownloadList.Rows[index].Cells["URL"].ToolTipText = download_List.URL;
            dgDownloadList.Rows[index].Cells["Download_Location"].Value = download_List.Download_Location;
            // The cell shows the chosen folder, while the Tag keeps the downloaded file path that
            // Update_Download_Status_OnDownload writes later.
            dgDownloadList.Rows[index].Cells["Download_Location"].Tag = download_List.Downloaded_FilePath;
            dgDownloadList.Rows[index].Cells["Download_Type_ID"].Value = download_List.Download_Type_ID;
            dgDownloadList.Rows[index].Cells["Download_Type_Text"].Value = download_List.Download_Type_Text;
            dgDownloadList.Rows[index].Cells["Status"].Value = download_List.Status;
            dgDownloadList.Rows[index].Cells["Download_Status_Text"].Value = download_List.Status_Text;
            dgDownloadList.Rows[index].Cells["AddedDate"].Value = download_List.Added_Date;
            dgDownloadList.Rows[index].Cells["DownloadedDate"].Value = download_List.Download_Date;

            // Adding Style
            if (download_List.Status == Status_Download.Downloaded)
            {
                // This is the same colour that Update_Download_Status_OnDownload uses as the
                // selection back colour; rows with any other status keep the grid's default style.
                dgDownloadList.Rows[index].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#C5E1A5");
            }
            else if (download_List.Status == Status_Download.Error)
            {
                dgDownloadList.Rows[index].DefaultCellStyle.BackColor = Color.White;
                dgDownloadList.Rows[index].DefaultCellStyle.ForeColor = Color.Red;
                // Setting ErrorText shows the grid's error glyph on the row; a null message falls
                // back to "Error".
                dgDownloadList.Rows[index].ErrorText = (download_List.ErrorMsg != null) ? download_List.ErrorMsg : "Error";
            }
            // The bookmark cell stays white whatever colour the row has, so the bookmark icon
            // stands apart from the status colour.
            dgDownloadList.Rows[index].Cells["imgBookmarks"].Style.SelectionBackColor = Color.White;
            dgDownloadList.Rows[index].Cells["imgBookmarks"].Style.BackColor = Color.White;
        }
        public void Download_List_AddRow_In_Grid_And_Save(DataGridView dgDownloadList, Entity.Download_List download_List)
        {
            // The ID returned by the save is written back before the row is drawn, so the grid's
            // ID cell holds the saved record's ID.
            download_List.ID = Download_List_Add(download_List);
            Download_List_AddRow_In_Grid(dgDownloadList, download_List);
        }
        /// <summary>
        /// Every link becomes an entry with the same location and type; the whole batch is saved in
        /// one Download_List_Add call before any row is added.
        /// </summary>
        public void Download_List_AddRow_In_Grid_And_Save(DataGridView dgDownloadList, ArrayList DownloadLinks, string Download_Location, int Download_Type_ID, string Download_Type_Text)
        {
            List<Entity.Download_List> download_Lists = new List<Entity.Download_List>();
            foreach (string downloadLink in DownloadLinks)
            {
                download_Lists.Add(new Entity.Download_List
                {
                    URL = downloadLink,
                    Download_Location = Download_Location,
                    Download_Type_ID = Download_Type_ID,
                    Download_Type_Text = Download_Type_Text
                });
            }
            Download_List_Add(download_Lists);
            foreach (Entity.Download_List download_List in download_Lists)
            {
                Download_List_AddRow_In_Grid(dgDownloadList, download_List);
            }
        }
        /// <summary>
        /// Only each entry's trimmed URL is kept; location and type come from the parameters, so
        /// any other fields on the given entries are dropped.
        /// </summary>
        public void Download_List_AddRow_In_Grid_And_Save(DataGridView dgDownloadList, List<Entity.Download_List> DownloadLinks, string Download_Location, int Download_Type_ID, string Download_Type_Text)
        {
            ArrayList DownloadLinks_STR = new ArrayList();
            foreach (Entity.Download_List download_List in DownloadLinks)
            {
                DownloadLinks_STR.Add(download_List.URL.Trim());
            }
            Download_List_AddRow_In_Grid_And_Save(dgDownloadList, DownloadLinks_STR, Download_Location, Download_Type_ID, Download_Type_Text);
        }
        /// <summary>
        /// Unlike the overload above, the entries are saved exactly as given, keeping their own
        /// locations, types and other fields.
        /// </summary>
        public void Download_List_AddRow_In_Grid_And_Save(DataGridView dgDownloadList, List<Entity.Download_List> download_Lists)
        {
            Download_List_Add(download_Lists);
            foreach (Entity.Download_List download_List in download_Lists)
            {
                Download_List_AddRow_In_Grid(dgDownloadList, download_List);
            }
        }
        public void Update_Download_Status_OnDownload(DataGridViewRow dgvr, string Downloaded_FilePath)
        {
            // The record is found by the ID cell's text, so the row must have a non-null ID; the
            // store is updated before the row is restyled.
            Download_List_Update_Status_OnDownloaded(dgvr.Cells["ID"].Value.ToString(), Downloaded_FilePath);
            dgvr.DefaultCellStyle.BackColor = Color.FromArgb(141, 184, 94);
            dgvr.DefaultCellStyle.ForeColor = Color.Black;
            dgvr.DefaultCellStyle.SelectionBackColor = ColorTranslator.FromHtml("#C5E1A5");
            dgvr.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgvr.Cells["Status"].Value = Status_Download.Downloaded;
            dgvr.Cells["Download_Status_Text"].Value = "Downloaded";
            dgvr.Cells["DownloadedDate"].Value = DateTime.Now;
            dgvr.Cells["Download_Location"].Tag = Downloaded_FilePath.Trim();
            dgvr.Cells["imgBookmarks"].Style.SelectionBackColor = Color.White;
            // This clears any error glyph left by an earlier failed attempt.
            dgvr.ErrorText = "";
        }
        public void Update_Download_Status_OnError(DataGridViewRow dgvr, string ErrorMsg)
        {
            // Only the fore colour changes here; the back colour stays whatever the row had
            // before.
            Download_List_Update_Status_OnError(dgvr.Cells["ID"].Value.ToString(), ErrorMsg);
            dgvr.ErrorText = ErrorMsg;
            dgvr.DefaultCellStyle.ForeColor = Color.Red;
            dgvr.Cells["Status"].Value = Status_Download.Error;
            dgvr.Cells["Download_Status_Text"].Value = "Error";

            dgvr.Cells["imgBookmarks"].Style.BackColor = Color.White;
            dgvr.Cells["imgBookmarks"].Style.SelectionBackColor = Color.White;
        }
        /// <summary>
        /// This saves the "Added" status and resets the row to pending, clearing its colours and
        /// error text.
        /// </summary>
        public void Update_Download_Status_OnAdded(DataGridViewRow dgvr)
        {
            Download_List_Update_Status_OnAdded(dgvr.Cells["ID"].Value.ToString());
            dgvr.DefaultCellStyle.BackColor = Color.White;
            dgvr.DefaultCellStyle.ForeColor = Color.Black;
            dgvr.ErrorText = "";
            dgvr.Cells["Status"].Value = Status_Download.Added;
            dgvr.Cells["Download_Status_Text"].Value = "Pending";

            dgvr.Cells["imgBookmarks"].Style.BackColor = Color.White;
            dgvr.Cells["imgBookmarks"].Style.SelectionBackColor = Color.White;
        }
        /// <summary>
        /// This restyles the row like Update_Download_Status_OnAdded but makes no save call, so it
        /// changes only the grid.
        /// </summary>
        public void Update_Download_Status_InGrid_On_MarkAsNotDownloaded(DataGridViewRow dgvr)
        {
            dgvr.DefaultCellStyle.BackColor = Color.White;
            dgvr.DefaultCellStyle.ForeColor = Color.Black;
            dgvr.ErrorText = "";
            dgvr.Cells["Status"].Value = Status_Download.Added;
            dgvr.Cells["Download_Status_Text"].Value = "Pending";
            dgvr.Cells["imgBookmarks"].Style.BackColor = Color.White;
            dgvr.Cells["imgBookmarks"].Style.SelectionBackColor = Color.White;
        }
        public void Update_InGrid_On_Bookmarks(DataGridViewRow dgvr)
        {
            dgvr.Cells["imgBookmarks"].Tag = true;
            dgvr.Cells["imgBookmarks"].Value = Properties.Resources.Bookmarked_img;
        }
        public void Update_InGrid_On_Bookmarks_Remove(DataGridViewRow dgvr)
        {
            dgvr.Cells["imgBookmarks"].Tag = false;
            dgvr.Cells["imgBookmarks"].Value = Properties.Resources.UnBookmarked_img;
        }

        public ArrayList Get_SelectedIDs_From_GridView(DataGridView dgDownloadList)
        {
            ArrayList selectedIDs = new ArrayList();
            foreach (DataGridViewRow dgr in dgDownloadList.SelectedRows)
            {
                // IDs are collected as strings, in the order of the SelectedRows collection.
                selectedIDs.Add(dgr.Cells["ID"].Value.ToString());
            }
            return selectedIDs;
        }
        public string Get_Selected_URL_Title_From_GridView_ToCopy(DataGridView dgDownloadList)
        {
            string URL_Copy = "";
            string Single_URL_Copy = "";
            foreach (DataGridViewRow dgr in dgDownloadList.SelectedRows)
            {
                // When the shown text equals the URL (no title), only the URL is copied; otherwise
                // the shown text is copied with the URL on the line below it.
                if (dgr.Cells["URL"].Tag.ToString().Trim() == dgr.Cells["URL"].Value.ToString().Trim())
                {
                    Single_URL_Copy = dgr.Cells["URL"].Tag.ToString();
                }
                else
                {
                    Single_URL_Copy = dgr.Cells["URL"].Value.ToString() + Environment.NewLine + dgr.Cells["URL"].Tag.ToString();
                }
                // Entries are joined with a blank line between them. For example, rows "A" (URL
                // "u1") and "u2" give "A\nu1\n\nu2", using Environment.NewLine.
                if (URL_Copy.Trim() == "")
                {
                    URL_Copy = Single_URL_Copy;
                }
                else
                    URL_Copy = URL_Copy + Environment.NewLine + Environment.NewLine + Single_URL_Copy;
            }
            return URL_Copy.Trim();
        }

        /// <summary>
        /// The path counts as a network path when MapPath.GetNetworkPath returns a UNC path
        /// starting with two backslashes; any exception gives false.
        /// </summary>
        public bool IsNetwork_FolderPath_Including_MapDrive(string FolderPath)
        {
            try
            {
                if (MapPath.GetNetworkPath(FolderPath).StartsWith(@"\\"))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
