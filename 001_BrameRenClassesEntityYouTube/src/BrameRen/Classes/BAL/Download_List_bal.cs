/*
 * Forwards download-queue operations to the inherited data layer: adding entries, removing them,
 * changing URL, type, location and status, and setting or clearing bookmark and archive marks.
 * Single-ID overloads wrap the ID in a one-element ArrayList and call the same list-based data
 * method as their list overloads, so both forms share one path. Status filters and counts pass
 * Status_Download codes (Added, Downloaded, Error) down to the data layer. The last chosen
 * location and type live in the static Last_Action fields. Download_Last_Selection_Save writes
 * those fields before saving, and Download_Last_Selection_Set reloads them from storage.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BrameRen.Classes.BAL
{
    public class Download_List_bal : DAL.Download_List_dal
    {
        /// <summary>
        /// Returns whatever int the data layer gives back for the single added entry, without
        /// checking it.
        /// </summary>
        public int Download_List_Add(BrameRen.Classes.Entity.Download_List download_List)
        {
            try
            {
                return Download_List_Add_dal(download_List);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The whole list goes to the data layer in one call, and nothing is returned for the
        /// batch.
        /// </summary>
        public void Download_List_Add(List<Entity.Download_List> download_Lists)
        {
            try
            {
                Download_List_Add_dal(download_Lists);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The ID is wrapped in a one-element ArrayList so that single and batch removal run
        /// through the same data call.
        /// </summary>
        public void Download_List_Remove(string ID)
        {
            try
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                list.Add(ID);
                Download_List_Remove_dal(list);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The list is passed through unchanged. The single-ID overload fills it with string IDs,
        /// so elements of that form match what that overload sends.
        /// </summary>
        public void Download_List_Remove(System.Collections.ArrayList IDs)
        {
            try
            {
                Download_List_Remove_dal(IDs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Location, type, and both together each have their own data call. Pick the one that
        /// matches the fields being changed.
        /// </summary>
        public void Download_List_Update_Download_Location(string ID, string Download_Location)
        {
            try
            {
                Download_List_Update_Download_Location_dal(ID, Download_Location);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Update_Download_Type(string ID, string Download_Type_ID)
        {
            try
            {
                Download_List_Update_Download_Type_dal(ID, Download_Type_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Update_Download_Type_AndLocation(string ID, string Download_Type_ID, string Download_Location)
        {
            try
            {
                Download_List_Update_Download_Type_AndLocation_dal(ID, Download_Type_ID, Download_Location);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the URL together with type and location in one data call, so all three are sent
        /// even when only the URL changes.
        /// </summary>
        public void Download_List_Update_URL(string ID, string URL, string Download_Type_ID, string Download_Location)
        {
            try
            {
                Download_List_Update_URL_dal(ID, URL, Download_Type_ID, Download_Location);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Update_Status_OnDownloaded(string ID, string Downloaded_FilePath)
        {
            try
            {
                // Status codes are the Status_Download values. Downloaded is the only
                // status here that also stores the resulting file path.
                Download_List_Update_Status_dal(ID, Status_Download.Downloaded, Downloaded_FilePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Error status carries the message in place of a file path and goes through its own data
        /// call, unlike the Downloaded and Added updates.
        /// </summary>
        public void Download_List_Update_Status_OnError(string ID, string ErrorMsg)
        {
            try
            {
                Download_List_Update_Status_OnError_dal(ID, Status_Download.Error, ErrorMsg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Puts the entry back to Added with no path or message. Added is the code that
        /// Download_List_Display_Pendings and the Pending count filter on.
        /// </summary>
        public void Download_List_Update_Status_OnAdded(string ID)
        {
            try
            {
                Download_List_Update_Status_dal(ID, Status_Download.Added);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Batch form of the overload above: every ID in the list is set to Added in a single data
        /// call.
        /// </summary>
        public void Download_List_Update_Status_OnAdded(System.Collections.ArrayList IDs)
        {
            try
            {
                Download_List_Update_Status_dal(IDs, Status_Download.Added);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same one-element-list wrapping as Download_List_Remove, so single and batch
        /// bookmarking share one data call.
        /// </summary>
        public void Download_List_Bookmarks_Add(string Download_List_ID)
        {
            try
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                list.Add(Download_List_ID);
                Download_List_Bookmarks_Add_dal(list);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Bookmarks_Add(System.Collections.ArrayList Download_List_IDs)
        {
            try
            {
                Download_List_Bookmarks_Add_dal(Download_List_IDs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Bookmarks_Remove(string Download_List_ID)
        {
            try
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                list.Add(Download_List_ID);
                Download_List_Bookmarks_Remove_dal(list);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Bookmarks_Remove(System.Collections.ArrayList Download_List_IDs)
        {
            try
            {
                Download_List_Bookmarks_Remove_dal(Download_List_IDs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Archiving is a flag written by one data call: 1 marks the listed entries archived, and
        /// the Remove methods pass 0 to clear it. A single ID is wrapped in a one-element list
        /// first.
        /// </summary>
        public void Download_List_Archives_Add(string ID)
        {
            try
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                list.Add(ID);
                Download_List_Update_Archive_dal(list, 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Archives_Add(System.Collections.ArrayList IDs)
        {
            try
            {
                Download_List_Update_Archive_dal(IDs, 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Archives_Remove(string ID)
        {
            try
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                list.Add(ID);
                Download_List_Update_Archive_dal(list, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Download_List_Archives_Remove(System.Collections.ArrayList IDs)
        {
            try
            {
                Download_List_Update_Archive_dal(IDs, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets Last_Action before saving, so the static values change even if the save then fails.
        /// Location and type ID are trimmed for Last_Action only; the data layer gets the strings
        /// as passed. A type ID of " 3 " becomes 3. A non-numeric one such as "abc" makes
        /// Convert.ToInt32 throw FormatException before anything is saved, and by then the new
        /// location is already in Last_Action. Download_Type_Text is kept only in Last_Action and
        /// is not sent to storage.
        /// </summary>
        public void Download_Last_Selection_Save(string Download_Location, string Download_Type_ID, string Download_Type_Text)
        {
            try
            {
                Last_Action.Download_Location = Download_Location.Trim();
                Last_Action.Download_Type_ID = Convert.ToInt32(Download_Type_ID.Trim());
                Last_Action.Download_Type_Text = Download_Type_Text;
                Download_Last_Selection_Save_dal(Download_Location, Download_Type_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies each returned row into Last_Action in turn, so with several rows the last one
        /// wins and with none Last_Action keeps its current values. The display text comes from the
        /// Download_Type_Name column, since the save call stores only location and type ID. A
        /// DBNull type ID makes Convert.ToInt32 throw InvalidCastException.
        /// </summary>
        public void Download_Last_Selection_Set()
        {
            try
            {
                DataTable dataTable = Download_Last_Selection_Get_dal();
                foreach (DataRow dr in dataTable.Rows)
                {
                    Last_Action.Download_Location = Convert.ToString(dr["Download_Location"]);
                    Last_Action.Download_Type_ID = Convert.ToInt32(dr["Download_Type_ID"]);
                    Last_Action.Download_Type_Text = Convert.ToString(dr["Download_Type_Name"]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the data layer's table of download types unchanged, as a DataTable rather than
        /// as entity objects.
        /// </summary>
        public DataTable Download_Type_Display()
        {
            try
            {
                return Download_Type_Display_dal();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// No status filter is applied here; the overload below narrows the list to one
        /// Status_Download code.
        /// </summary>
        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display()
        {
            try
            {
                return Download_List_Display_dal();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display(int Status_Download_ID)
        {
            try
            {
                return Download_List_Display_dal(Status_Download_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pendings, Downloaded and Errors differ only in the Status_Download code they hand to the
        /// filtered Download_List_Display: Added, Downloaded and Error.
        /// </summary>
        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display_Pendings()
        {
            try
            {
                return Download_List_Display(Status_Download.Added);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display_Downloaded()
        {
            try
            {
                return Download_List_Display(Status_Download.Downloaded);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display_Errors()
        {
            try
            {
                return Download_List_Display(Status_Download.Error);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Archived entries use their own data calls, with and without a status code, instead of
        /// the status filter above.
        /// </summary>
        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display_Archives()
        {
            try
            {
                return Download_List_Display_Archives_dal();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display_Archives(int Status_Download_ID)
        {
            try
            {
                return Download_List_Display_Archives_dal(Status_Download_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Bookmarked entries come from a separate data call that takes no status argument.
        /// </summary>
        public List<BrameRen.Classes.Entity.Download_List> Download_List_Display_Bookmarks()
        {
            try
            {
                return Download_List_Display_Bookmarks_dal();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills each count with its own data call, five in all: three by Status_Download code,
        /// then the archive and bookmark totals. There is no try/catch here, so data-layer
        /// exceptions reach the caller, as they do from the rethrowing methods.
        /// </summary>
        public BrameRen.Classes.Entity.Download_List_Counts_Navigation Download_List_Count_Navigation()
        {
            return new BrameRen.Classes.Entity.Download_List_Counts_Navigation
            {
                Pending = Download_List_Display_Count_dal(Status_Download.Added),
                Downloaded = Download_List_Display_Count_dal(Status_Download.Downloaded),
                Errors = Download_List_Display_Count_dal(Status_Download.Error),
                Archives = Download_List_Display_Archives_Count_dal(),
                BookMarks = Download_List_Display_Bookmarks_Count_dal()
            };
        }
    }
}
