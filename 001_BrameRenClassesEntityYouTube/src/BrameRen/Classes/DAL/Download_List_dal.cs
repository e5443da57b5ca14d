/*
 * Stores and reads a download queue in a SQLite database. It covers three tables: Download_List
 * rows with URL, type, status, location, archive flag and error text; a Download_List_Bookmarks
 * table that marks items; and a one-row Download_Last_Selection that remembers the last chosen
 * location and type. Single-item operations go through inherited helpers (ExecScalar,
 * SQLInsert_Update_Delete_Data, GetDataSet). The list overloads open their own connection from
 * strCon, run every statement on one reused SQLiteCommand inside a single transaction, and roll
 * the whole batch back if any item fails. Status and archive changes stamp dates with SQLite's UTC
 * datetime('now'), and every list query maps its rows through one shared row mapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using BrameRen.Classes.Entity;

namespace BrameRen.Classes.DAL
{
    /// <summary>
    /// Data access for the download list, built on the MiddleTire base class whose ExecScalar,
    /// SQLInsert_Update_Delete_Data, GetDataSet and strCon it uses. Almost every member is
    /// protected, so they are reached only through a derived class; the command-taking overloads
    /// and the row mapper are private helpers for the batch and display methods here.
    /// </summary>
    public class Download_List_dal : MelriNix.Classes.MiddleTire
    {
        /// <summary>
        /// Save last download selection for future use
        /// </summary>
        protected void Download_Last_Selection_Save_dal(string Download_Location, string Download_Type_ID)
        {
            try
            {
                // Counting rows decides between insert and update, which keeps
                // Download_Last_Selection at a single row. On the first call the count is 0 and a
                // row is inserted; on every later call the count is at least 1 and the existing
                // row is overwritten.
                string sQuery1 = "Select Count(ID) from Download_Last_Selection";
                string sQuery = "";
                if (Convert.ToInt32(ExecScalar(sQuery1)) < 1)
                {
                    sQuery = "Insert into Download_Last_Selection(Download_Location,Download_Type_ID) values(@Download_Location,@Download_Type_ID)";
                }
                else
                {
                    // The UPDATE has no WHERE clause, so it rewrites every row in the table; with
                    // the insert-once rule above, that is the one saved selection.
                    sQuery = "UPDATE Download_Last_Selection SET Download_Location=@Download_Location,Download_Type_ID=@Download_Type_ID";
                }

                // Both values are trimmed before binding, so neither argument may be null; the
                // type ID is bound as text.
                SQLInsert_Update_Delete_Data(sQuery, "@Download_Location", Download_Location.Trim(), "@Download_Type_ID", Download_Type_ID.ToString().Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ADD Downloded List
        /// </summary>
        protected int Download_List_Add_dal(Download_List download_List)
        {
            // ret stays 0 only when no ID comes back; on success it holds the ID read after the
            // insert.
            int ret = 0;
            try
            {
                // Unlike the batch insert below, this statement also writes Status, always as
                // Status_Download.Added, so a newly added item shows up in the list for that
                // status.
                string sQuery = "Insert into Download_List(URL,Title,Description,Download_Location,Download_Type_ID,Status) values(@URL,@Title,@Description,@Download_Location,@Download_Type_ID,@Status)";

                // A null URL, Title or Description becomes an empty string, and non-null ones are
                // trimmed. Download_Location is replaced by an empty string when null but is
                // otherwise stored untrimmed.
                this.SQLInsert_Update_Delete_Data(sQuery, "@URL", download_List.URL == null ? "" : download_List.URL.Trim(),
                                                  "@Title", download_List.Title == null ? "" : download_List.Title.Trim(),
                                                  "@Description", download_List.Description == null ? "" : download_List.Description.Trim(),
                                                  "@Download_Location", download_List.Download_Location == null ? "" : download_List.Download_Location,
                                                  "@Download_Type_ID", download_List.Download_Type_ID.ToString(), "@Status", Status_Download.Added.ToString());

                // The new row's ID is read back as the largest ID in Download_List; since the
                // insert just ran, the table has at least one row. Example: if IDs 1 to 7 exist
                // and the new row is the highest at 8, Max(ID) returns 8 and the method returns 8.
                object objID = ExecScalar("Select Max(ID) from Download_List");
                if (objID != null)
                {
                    ret = Convert.ToInt32(objID);
                }
                else
                {
                    ret = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Inserts one item through a command the caller owns, so it runs on the caller's open
        /// connection and inside its transaction. It writes the resulting ID into the entity and
        /// also returns it. No Status column is written by this statement.
        /// </summary>
        private int Download_List_Add_dal(SQLiteCommand cmd, Download_List download_List)
        {
            string sQuery = "Insert into Download_List(URL,Download_Location,Download_Type_ID,Title,Description) values(@URL,@Download_Location,@Download_Type_ID,@Title,@Description)";
            // The same command is reused for every item and for the Max(ID) read, so parameters
            // from the previous statement are cleared before new ones are bound.
            cmd.Parameters.Clear();
            cmd.CommandText = sQuery;

            cmd.Parameters.Add(new SQLiteParameter("@URL", (download_List.URL == null ? "" : download_List.URL.Trim())));
            cmd.Parameters.Add(new SQLiteParameter("@Download_Location", (download_List.Download_Location == null ? "" : download_List.Download_Location)));
            cmd.Parameters.Add(new SQLiteParameter("@Download_Type_ID", Convert.ToString(download_List.Download_Type_ID)));
            cmd.Parameters.Add(new SQLiteParameter("@Title", (download_List.Title == null ? "" : download_List.Title.Trim())));
            cmd.Parameters.Add(new SQLiteParameter("@Description", (download_List.Description == null ? "" : download_List.Description.Trim())));

            cmd.ExecuteNonQuery();

            // The Max(ID) read runs on the same connection and transaction as the insert, so it
            // sees the row just added even though nothing is committed yet.
            sQuery = "Select Max(ID) from Download_List";
            cmd.Parameters.Clear();
            cmd.CommandText = sQuery;
            object objID = cmd.ExecuteScalar();
            if (objID != null)
            {
                download_List.ID = Convert.ToInt32(objID);
            }
            else
            {
                download_List.ID = 0;
            }

            return download_List.ID;
        }

        /// <summary>
        /// ADD Downloded List
        /// </summary>
        protected void Download_List_Add_dal(List<Download_List> download_Lists)
        {
            try
            {
                // One connection is opened for the whole batch; the command and the transaction
                // are created on it, and every item is written through them.
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    try
                    {
                        conn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            using (SQLiteTransaction tran = conn.BeginTransaction())
                            {
                                try
                                {
                                    // The command-based overload already sets download_List.ID,
                                    // and assigning its return value stores the same number again.
                                    // An empty list simply commits an empty transaction.
                                    foreach (Download_List download_List in download_Lists)
                                    {
                                        download_List.ID = Download_List_Add_dal(cmd, download_List);
                                    }

                                    // Commit runs only after the loop, so the batch is all or
                                    // nothing. If item 3 of 5 throws, the rollback discards items
                                    // 1 and 2 as well, although their ID properties were already
                                    // set in memory.
                                    tran.Commit();
                                }
                                catch (Exception ex)
                                {
                                    tran.Rollback();
                                    throw ex;
                                }
                            }
                        }
                        // This Close covers the success path. The finally below closes the
                        // connection when an exception left it open, and the using block disposes
                        // it in either case.
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Remove
        /// </summary>
        protected void Download_List_Remove_dal(string ID)
        {
            try
            {
                string sQuery = "DELETE FROM Download_List WHERE ID=@ID";
                // Only the Download_List row is deleted here; unlike the ArrayList overload,
                // bookmark rows for this ID are not touched.
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Remove
        /// </summary>
        protected void Download_List_Remove_dal(System.Collections.ArrayList IDs)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    try
                    {
                        conn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            using (SQLiteTransaction tran = conn.BeginTransaction())
                            {
                                try
                                {
                                    // Both statement texts are built once and reused for every ID;
                                    // only the bound parameter changes per iteration.
                                    string sQuery = "DELETE FROM Download_List WHERE ID=@ID";
                                    string sQuery1 = "DELETE FROM Download_List_Bookmarks WHERE Download_List_ID=@Download_List_ID";

                                    // The foreach casts each element of IDs to string, so the list
                                    // must hold strings. An ID's bookmark rows are deleted before
                                    // its Download_List row, so a committed batch leaves no
                                    // bookmark naming a removed item.
                                    foreach (string itemid in IDs)
                                    {
                                        cmd.Parameters.Clear();
                                        cmd.CommandText = sQuery1;
                                        cmd.Parameters.Add(new SQLiteParameter("@Download_List_ID", itemid));
                                        cmd.ExecuteNonQuery();

                                        cmd.Parameters.Clear();
                                        cmd.CommandText = sQuery;
                                        cmd.Parameters.Add(new SQLiteParameter("@ID", itemid));
                                        cmd.ExecuteNonQuery();
                                    }

                                    // Committing once at the end means either every ID loses both
                                    // its bookmarks and its row or, after any failure, none does.
                                    tran.Commit();
                                }
                                catch (Exception ex)
                                {
                                    tran.Rollback();
                                    throw ex;
                                }
                            }
                        }
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Status_Update
        /// </summary>
        protected void Download_List_Update_Status_dal(string ID, int status)
        {
            try
            {
                // SQLite's datetime('now') yields the current UTC time as text, which the row
                // mapper later passes through DateFormats.Convert_GMT_To_LocalTime. Download_Date
                // therefore records the time of the last status change, whatever that status is.
                string sQuery = "UPDATE Download_List SET Status=@Status,Download_Date=datetime('now') WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@Status", status.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update ErrorMsg
        /// </summary>
        protected void Download_List_Update_Status_OnError_dal(string ID, int status,string ErrorMsg)
        {
            try
            {
                // Same as the plain status update, plus the error text; ErrorMsg is trimmed, so it
                // must not be null.
                string sQuery = "UPDATE Download_List SET Status=@Status,ErrorMsg=@ErrorMsg,Download_Date=datetime('now') WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@Status", status.ToString(),"@ErrorMsg", ErrorMsg.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Status_Update
        /// </summary>
        protected void Download_List_Update_Status_dal(string ID, int status,string Downloaded_FilePath)
        {
            try
            {
                // Also stores the path of the produced file, trimmed, so the path argument must be
                // non-null.
                string sQuery = "UPDATE Download_List SET Status=@Status,Download_Date=datetime('now'),Downloaded_FilePath=@Downloaded_FilePath WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@Status", status.ToString(),"@Downloaded_FilePath", Downloaded_FilePath.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Update_Status_dal
        /// </summary>
        private void Download_List_Update_Status_dal(string ID, int status, SQLiteCommand cmd)
        {
            try
            {
                // Works on a caller-supplied command so it can take part in the caller's
                // transaction. Here status is bound as an int, whereas the helper-based overloads
                // pass it as a string.
                string sQuery = "UPDATE Download_List SET Status=@Status,Download_Date=datetime('now') WHERE ID=@ID";
                cmd.Parameters.Clear();
                cmd.CommandText = sQuery;

                cmd.Parameters.Add(new SQLiteParameter("@ID", ID));
                cmd.Parameters.Add(new SQLiteParameter("@Status", status));
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Status_Update
        /// </summary>
        protected void Download_List_Update_Status_dal(System.Collections.ArrayList IDs, int status)
        {
            try
            {
                // Follows the same one-connection, one-transaction pattern as the batch insert:
                // every ID gets the new status and date, or, on the first failure, none does.
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    try
                    {
                        conn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            using (SQLiteTransaction tran = conn.BeginTransaction())
                            {
                                try
                                {
                                    foreach (string ID in IDs)
                                    {
                                        this.Download_List_Update_Status_dal(ID, status, cmd);
                                    }

                                    tran.Commit();
                                }
                                catch (Exception ex)
                                {
                                    tran.Rollback();
                                    throw ex;
                                }
                            }
                        }
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Download_Location_Update
        /// </summary>
        protected void Download_List_Update_Download_Location_dal(string ID, string Download_Location)
        {
            try
            {
                // Changing the location also resets Status to Status_Download.Added, so the item
                // moves back among the Added items listed by Download_List_Display_dal(int).
                // Download_Date is left as it was.
                string sQuery = "UPDATE Download_List SET Download_Location=@Download_Location, Status=@Status WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@Download_Location", Download_Location.Trim(), "@Status", Status_Download.Added.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Download_Type_Update
        /// </summary>
        protected void Download_List_Update_Download_Type_dal(string ID, string Download_Type_ID)
        {
            try
            {
                // As with the location change, a new download type resets Status to Added.
                string sQuery = "UPDATE Download_List SET Download_Type_ID=@Download_Type_ID, Status=@Status WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@Download_Type_ID", Download_Type_ID.Trim(), "@Status", Status_Download.Added.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Download_Type_Update
        /// </summary>
        protected void Download_List_Update_Download_Type_AndLocation_dal(string ID, string Download_Type_ID, string Download_Location)
        {
            try
            {
                // Sets type and location in one statement and resets Status to Added, the same end
                // result as the two single updates but in one write.
                string sQuery = "UPDATE Download_List SET Download_Type_ID=@Download_Type_ID,Download_Location=@Download_Location, Status=@Status WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@Download_Type_ID", Download_Type_ID.Trim(), "@Download_Location", Download_Location.Trim(), "@Status", Status_Download.Added.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_URL_Download_Type_Download_Location_Update
        /// </summary>
        protected void Download_List_Update_URL_dal(string ID, string URL, string Download_Type_ID, string Download_Location)
        {
            try
            {
                // Unlike the other edit methods, this one keeps the current Status. All three
                // string arguments are trimmed and must be non-null.
                string sQuery = "UPDATE Download_List SET URL=@URL, Download_Type_ID=@Download_Type_ID,Download_Location=@Download_Location WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@URL", URL.Trim(), "@Download_Type_ID", Download_Type_ID.Trim(), "@Download_Location", Download_Location.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //---------------------------------------Bookmarks ---------------------
        /// <summary>
        /// Add Bookmark
        /// </summary>
        protected void Download_List_Bookmarks_Add_dal(string Download_List_ID)
        {
            try
            {
                // The connection is opened before the inner try, so a failure in Open goes
                // straight to the outer catch.
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    try
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.Parameters.Clear();
                            // Existence check before insert: a bookmark row is added only when
                            // none exists yet for this ID, so repeated calls leave a single row.
                            string sQuery1 = "Select COUNT(ID) FROM Download_List_Bookmarks WHERE Download_List_ID=@Download_List_ID " + SQLite_NOCASE;
                            cmd.CommandText = sQuery1;
                            cmd.Parameters.Add(new SQLiteParameter("@Download_List_ID", Download_List_ID.Trim()));
                            if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                            {
                                string sQuery = "INSERT INTO Download_List_Bookmarks(Download_List_ID) Values(@Download_List_ID)";
                                cmd.Parameters.Clear();
                                cmd.CommandText = sQuery;
                                cmd.Parameters.Add(new SQLiteParameter("@Download_List_ID", Download_List_ID.Trim()));
                                cmd.ExecuteNonQuery();
                            }

                        }
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Add Bookmark
        /// </summary>
        protected void Download_List_Bookmarks_Add_dal(System.Collections.ArrayList Download_List_IDs)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    try
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            using (SQLiteTransaction tran = conn.BeginTransaction())
                            {
                                try
                                {
                                    string sQuery1 = "Select COUNT(ID) FROM Download_List_Bookmarks WHERE Download_List_ID=@Download_List_ID " + SQLite_NOCASE;
                                    string sQuery = "INSERT INTO Download_List_Bookmarks(Download_List_ID) Values(@Download_List_ID)";
                                    // The check runs inside the same transaction as earlier
                                    // inserts, so a repeated ID in the input is caught. For IDs 4,
                                    // 9, 4: the first 4 counts 0 and is inserted, 9 likewise, and
                                    // the second 4 counts 1 and is skipped.
                                    foreach (string Download_List_ID in Download_List_IDs)
                                    {
                                        cmd.Parameters.Clear();
                                        cmd.CommandText = sQuery1;
                                        cmd.Parameters.Add(new SQLiteParameter("@Download_List_ID", Download_List_ID.Trim()));
                                        if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                                        {
                                            cmd.Parameters.Clear();
                                            cmd.CommandText = sQuery;
                                            cmd.Parameters.Add(new SQLiteParameter("@Download_List_ID", Download_List_ID.Trim()));
                                            cmd.ExecuteNonQuery();
                                        }
                                    }

                                    // All new bookmarks become visible together; an exception
                                    // rolls back every insert in the batch.
                                    tran.Commit();
                                }
                                catch (Exception ex)
                                {
                                    tran.Rollback();
                                    throw ex;
                                }
                            }
                        }
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Remove Bookmark
        /// </summary>
        protected void Download_List_Bookmarks_Remove_dal(string Download_List_ID)
        {
            try
            {
                string sQuery = "DELETE FROM Download_List_Bookmarks WHERE Download_List_ID=@Download_List_ID";
                // Deletes every bookmark row for the trimmed ID; an ID with no bookmark deletes
                // nothing and raises no error.
                this.SQLInsert_Update_Delete_Data(sQuery, "@Download_List_ID", Download_List_ID.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Remove Bookmark
        /// </summary>
        protected void Download_List_Bookmarks_Remove_dal(System.Collections.ArrayList Download_List_IDs)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    try
                    {
                        conn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            using (SQLiteTransaction tran = conn.BeginTransaction())
                            {
                                try
                                {
                                    string sQuery = "DELETE FROM Download_List_Bookmarks WHERE Download_List_ID=@Download_List_ID";

                                    // IDs are bound without trimming, unlike the single-ID
                                    // overload, so each element must already match the stored
                                    // value exactly.
                                    foreach (String Download_List_ID in Download_List_IDs)
                                    {
                                        cmd.Parameters.Clear();
                                        cmd.CommandText = sQuery;
                                        cmd.Parameters.Add(new SQLiteParameter("@Download_List_ID", Download_List_ID));
                                        cmd.ExecuteNonQuery();
                                    }

                                    tran.Commit();
                                }
                                catch (Exception ex)
                                {
                                    tran.Rollback();
                                    throw ex;
                                }
                            }
                        }
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Archive
        /// </summary>
        protected void Download_List_Update_Archive_dal(string ID, int IsArchive)
        {
            try
            {
                // Archive_Date is stamped with the UTC time whenever the flag is written, whether
                // IsArchive is being set or cleared. The flag decides whether the IsArchive=0 or
                // the IsArchive=1 display and count queries include the item.
                string sQuery = "UPDATE Download_List SET IsArchive=@IsArchive,Archive_Date=datetime('now') WHERE ID=@ID";
                this.SQLInsert_Update_Delete_Data(sQuery, "@ID", ID, "@IsArchive", IsArchive.ToString().Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Downloaded_List_Archive
        /// </summary>
        protected void Download_List_Update_Archive_dal(System.Collections.ArrayList IDs, int IsArchive)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    try
                    {
                        conn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            using (SQLiteTransaction tran = conn.BeginTransaction())
                            {
                                try
                                {
                                    string sQuery = "UPDATE Download_List SET IsArchive=@IsArchive,Archive_Date=datetime('now') WHERE ID=@ID";

                                    // IsArchive is bound as an int here, while the single-ID
                                    // overload passes it as trimmed text; as with the other
                                    // batches, one failure rolls back every ID.
                                    foreach (string itemid in IDs)
                                    {
                                        cmd.Parameters.Clear();
                                        cmd.CommandText = sQuery;
                                        cmd.Parameters.Add(new SQLiteParameter("@ID", itemid));
                                        cmd.Parameters.Add(new SQLiteParameter("@IsArchive", IsArchive));
                                        cmd.ExecuteNonQuery();
                                    }

                                    tran.Commit();
                                }
                                catch (Exception ex)
                                {
                                    tran.Rollback();
                                    throw ex;
                                }
                            }
                        }
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Display
        /// </summary>
        protected List<Download_List> Download_List_Display_dal()
        {
            try
            {
                // The inner joins on Download_Type and Download_Status drop any item whose type or
                // status ID has no match there. The left join on bookmarks keeps unbookmarked
                // items, giving them a null IsBookmarked column. Only non-archived items are
                // returned, oldest added first.
                string sQuery = @"SELECT DL.ID,DL.URL,DL.Title,DL.Description,DL.Download_Location,Downloaded_FilePath,
                                 DL.Download_Type_ID,DL.Added_Date,DL.Status,DL.Download_Date,
                                    DT.Download_Type_Name,DS.Status_Text,DL.IsArchive,DL.Archive_Date, DLB.ID AS IsBookmarked,DL.ErrorMsg
                                    FROM Download_List DL
                                    INNER JOIN Download_Type DT ON DL.Download_Type_ID=DT.ID
                                    INNER JOIN Download_Status DS ON DL.Status=DS.ID
                                    LEFT JOIN Download_List_Bookmarks DLB ON DLB.Download_List_ID=DL.ID
                                    WHERE DL.IsArchive=0 
                                    ORDER BY DL.Added_Date";

                // Only the first table of the result set is used. Each row becomes an entity
                // through Download_List_GetRowItem, so every list query must select the column
                // names that mapper reads.
                DataTable dt = this.GetDataSet(sQuery).Tables[0];
                List<Download_List> lst = new List<Download_List>();
                foreach (DataRow dr in dt.Rows)
                {
                    lst.Add(Download_List_GetRowItem(dr));
                }

                return lst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Download Row
        /// </summary>
        private Download_List Download_List_GetRowItem(DataRow dr)
        {

            // Either date column may be NULL in the database; DBNull maps to a null DateTime?
            // instead of being parsed.
            DateTime? Download_Date = new DateTime?();
            DateTime? Archive_Date = new DateTime?();
            if (dr["Download_Date"] is System.DBNull)
            {
                Download_Date = null;
            }
            else
            {
                // The stored text passes through DateFormats.Convert_GMT_To_LocalTime and is then
                // parsed by Convert.ToDateTime.
                Download_Date = Convert.ToDateTime(DateFormats.Convert_GMT_To_LocalTime(dr["Download_Date"].ToString()));
            }

            if (dr["Archive_Date"] is System.DBNull)
            {
                Archive_Date = null;
            }
            else
            {
                Archive_Date = Convert.ToDateTime(DateFormats.Convert_GMT_To_LocalTime(dr["Archive_Date"].ToString()));
            }

            // Added_Date has no DBNull check, so every row must carry a value for it. IsBookmarked
            // is true exactly when the joined bookmark ID is non-null: DBNull gives 0 and false,
            // any value gives 1 and true. Title and Description are trimmed again on read.
            return new Download_List()
            {
                ID = Convert.ToInt32(dr["ID"]),
                URL = Convert.ToString(dr["URL"]),
                Title = Convert.ToString(dr["Title"]).Trim(),
                Description = Convert.ToString(dr["Description"]).Trim(),
                Download_Location = Convert.ToString(dr["Download_Location"]),
                Download_Type_ID = Convert.ToInt32(dr["Download_Type_ID"]),
                Added_Date = Convert.ToDateTime(DateFormats.Convert_GMT_To_LocalTime(dr["Added_Date"].ToString())),
                Download_Date = Download_Date,
                Status = Convert.ToInt32(dr["Status"]),
                Status_Text = Convert.ToString(dr["Status_Text"]),
                Download_Type_Text = Convert.ToString(dr["Download_Type_Name"]),
                Archive_Date = Archive_Date,
                IsArchive = Convert.ToInt32(dr["IsArchive"]),
                IsBookmarked = (dr["IsBookmarked"] is System.DBNull ? 0 : 1) == 1 ? true : false,
                Downloaded_FilePath = Convert.ToString(dr["Downloaded_FilePath"]),
                ErrorMsg = Convert.ToString(dr["ErrorMsg"])
            };
        }

        /// <summary>
        /// Download_List_Display
        /// </summary>
        protected List<Download_List> Download_List_Display_dal(int Status_Download_ID)
        {
            try
            {
                // The sort column depends on the requested status. Added items sort by when they
                // were added, Downloaded and Error items by Download_Date, which the status
                // updates stamp, and any other status falls back to Added_Date. Example:
                // Status_Download.Error yields ORDER BY DL.Download_Date DESC.
                string sortbyDate = " ORDER BY DL.Added_Date DESC";
                if (Status_Download_ID == Status_Download.Added)
                {
                    sortbyDate = " ORDER BY DL.Added_Date DESC";
                }
                else if (Status_Download_ID == Status_Download.Downloaded)
                {
                    sortbyDate = " ORDER BY DL.Download_Date DESC";
                }
                else if (Status_Download_ID == Status_Download.Error)
                {
                    sortbyDate = " ORDER BY DL.Download_Date DESC";
                }

                // The ORDER BY is appended as text, but it is always one of the fixed strings
                // above; the status itself is sent as a parameter.
                string sQuery = @"SELECT DL.ID,DL.URL,DL.Title,DL.Description,DL.Download_Location,Downloaded_FilePath,
                                 DL.Download_Type_ID,DL.Added_Date,DL.Status,DL.Download_Date,
                                    DT.Download_Type_Name,DS.Status_Text,DL.IsArchive,DL.Archive_Date,DLB.ID AS IsBookmarked,DL.ErrorMsg
                                    FROM Download_List DL
                                    INNER JOIN Download_Type DT ON DL.Download_Type_ID=DT.ID
                                    INNER JOIN Download_Status DS ON DL.Status=DS.ID
                                    LEFT JOIN Download_List_Bookmarks DLB ON DLB.Download_List_ID=DL.ID
                                    WHERE DL.IsArchive=0 AND DL.Status=@Status_Download_ID " + sortbyDate;

                DataTable dt = this.GetDataSet(sQuery, "Status_Download_ID", Status_Download_ID.ToString()).Tables[0];
                List<Download_List> lst = new List<Download_List>();
                foreach (DataRow dr in dt.Rows)
                {
                    lst.Add(Download_List_GetRowItem(dr));
                }

                return lst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Display
        /// </summary>
        protected List<Download_List> Download_List_Display_Archives_dal()
        {
            try
            {
                // Archived items only, most recently archived first.
                string sQuery = @"SELECT DL.ID,DL.URL,DL.Title,DL.Description,DL.Download_Location,Downloaded_FilePath,
                                 DL.Download_Type_ID,DL.Added_Date,DL.Status,DL.Download_Date,
                                    DT.Download_Type_Name,DS.Status_Text,DL.IsArchive,DL.Archive_Date, DLB.ID AS IsBookmarked,DL.ErrorMsg
                                    FROM Download_List DL
                                    INNER JOIN Download_Type DT ON DL.Download_Type_ID=DT.ID
                                    INNER JOIN Download_Status DS ON DL.Status=DS.ID
                                    LEFT JOIN Download_List_Bookmarks DLB ON DLB.Download_List_ID=DL.ID
                                    WHERE DL.IsArchive=1 
                                    ORDER BY DL.Archive_Date DESC";
                DataTable dt = this.GetDataSet(sQuery).Tables[0];
                List<Download_List> lst = new List<Download_List>();
                foreach (DataRow dr in dt.Rows)
                {
                    lst.Add(Download_List_GetRowItem(dr));
                }

                return lst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Display
        /// </summary>
        protected List<Download_List> Download_List_Display_Archives_dal(int Status_Download_ID)
        {
            try
            {
                // Combines the archive filter with a status filter, sorted by Archive_Date like
                // the unfiltered archive list.
                string sQuery = @"SELECT DL.ID,DL.URL,DL.Title,DL.Description,DL.Download_Location,Downloaded_FilePath,
                                 DL.Download_Type_ID,DL.Added_Date,DL.Status,DL.Download_Date,
                                    DT.Download_Type_Name,DS.Status_Text,DL.IsArchive,DL.Archive_Date, DLB.ID AS IsBookmarked,DL.ErrorMsg
                                    FROM Download_List DL
                                    INNER JOIN Download_Type DT ON DL.Download_Type_ID=DT.ID
                                    INNER JOIN Download_Status DS ON DL.Status=DS.ID
                                    LEFT JOIN Download_List_Bookmarks DLB ON DLB.Download_List_ID=DL.ID
                                    WHERE DL.IsArchive=1 AND DL.Status=@Status_Download_ID  
                                    ORDER BY DL.Archive_Date DESC";
                DataTable dt = this.GetDataSet(sQuery, "@Status_Download_ID", Status_Download_ID.ToString()).Tables[0];
                List<Download_List> lst = new List<Download_List>();
                foreach (DataRow dr in dt.Rows)
                {
                    lst.Add(Download_List_GetRowItem(dr));
                }

                return lst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Display
        /// </summary>
        protected List<Download_List> Download_List_Display_Bookmarks_dal()
        {
            try
            {
                // The inner join on Download_List_Bookmarks returns only bookmarked items. There
                // is no IsArchive filter, so archived and active bookmarks appear together, newest
                // added first.
                string sQuery = @"SELECT DL.ID,DL.URL,DL.Title,DL.Description,DL.Download_Location,Downloaded_FilePath,
                                 DL.Download_Type_ID,DL.Added_Date,DL.Status,DL.Download_Date,
                                    DT.Download_Type_Name,DS.Status_Text,DL.IsArchive,DL.Archive_Date, DLB.ID AS IsBookmarked,DL.ErrorMsg
                                    FROM Download_List DL
                                    INNER JOIN Download_Type DT ON DL.Download_Type_ID=DT.ID
                                    INNER JOIN Download_Status DS ON DL.Status=DS.ID
                                    INNER JOIN Download_List_Bookmarks DLB ON DL.ID=DLB.Download_List_ID
                                    ORDER BY DL.Added_Date DESC";

                DataTable dt = this.GetDataSet(sQuery).Tables[0];
                List<Download_List> lst = new List<Download_List>();
                foreach (DataRow dr in dt.Rows)
                {
                    lst.Add(Download_List_GetRowItem(dr));
                }

                return lst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_List_Display_Count
        /// </summary>
        protected int Download_List_Display_Count_dal(int Status_Download_ID)
        {
            try
            {
                // Uses the same IsArchive=0 and Status filter as Download_List_Display_dal(int),
                // but without its joins to Download_Type and Download_Status.
                string sQuery = @"SELECT COUNT(ID) AS Count1
                                    FROM Download_List
                                    WHERE IsArchive=0 AND Status=@Status_Download_ID ";

                // COUNT returns one row even when nothing matches, so the scalar converts to 0
                // rather than being empty.
                return Convert.ToInt32(this.ExecScalar(sQuery,
                     "@Status_Download_ID", Status_Download_ID.ToString()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Count counterpart of Download_List_Display_Archives_dal(int): archived items with the
        /// given status, without the lookup joins.
        /// </summary>
        protected int Download_List_Display_Archives_Count_dal(int Status_Download_ID)
        {
            try
            {
                string sQuery = @"SELECT COUNT(ID) AS Count1
                                    FROM Download_List
                                    WHERE IsArchive=1 AND Status=@Status_Download_ID ";

                return Convert.ToInt32(this.ExecScalar(sQuery,
                     "@Status_Download_ID", Status_Download_ID.ToString()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts all archived items regardless of status, using the same filter as
        /// Download_List_Display_Archives_dal().
        /// </summary>
        protected int Download_List_Display_Archives_Count_dal()
        {
            try
            {
                string sQuery = @"SELECT COUNT(ID) AS Count1
                                    FROM Download_List
                                    WHERE IsArchive=1 ";

                return Convert.ToInt32(this.ExecScalar(sQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts through the same inner join as the bookmarks list, so only items with a bookmark
        /// row are counted, archived ones included.
        /// </summary>
        protected int Download_List_Display_Bookmarks_Count_dal()
        {
            try
            {
                string sQuery = @"SELECT COUNT(DL.ID) AS Count1
                                    FROM Download_List DL
                                    INNER JOIN Download_List_Bookmarks DLB ON DL.ID=DLB.Download_List_ID ";

                return Convert.ToInt32(this.ExecScalar(sQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download_Type_Display
        /// </summary>
        protected DataTable Download_Type_Display_dal()
        {
            try
            {
                // Only download types with Status=1 are returned, ordered by their Sequence
                // column. The caller gets the raw DataTable rather than entities.
                string sQuery = "SELECT ID,Download_Type_Name FROM Download_Type where Status=1 ORDER BY Sequence";

                return this.GetDataSet(sQuery).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get_Download_Last_Selection
        /// </summary>
        protected DataTable Download_Last_Selection_Get_dal()
        {
            try
            {
                // Because of the inner join, a saved Download_Type_ID with no matching type yields
                // an empty table, just as when nothing has been saved yet.
                string sQuery = "SELECT A.Download_Location, A.Download_Type_ID, B.Download_Type_Name  FROM Download_Last_Selection A inner join Download_Type B ON A.Download_Type_ID=B.ID";

                return this.GetDataSet(sQuery).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
