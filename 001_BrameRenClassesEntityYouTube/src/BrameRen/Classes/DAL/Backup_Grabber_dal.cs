/*
 * Takes a scheduled application-data backup and restores this program's own tables from one.
 * Take_Application_Data_backup_Grabber reads the schedule row (folder, retention days, location ID
 * and FTP settings). It then loads every listed table from the SQLite database into one DataSet
 * through Application_Backup_Grabber and writes the DataSet as an XML file with schema. After that
 * it records the backup date, prunes old backups and, for location ID 2, uploads the file over
 * FTP. On restore, the Application_Restore_Table override lets the base class run first, then
 * clears the Download_*, Google_API_Settings and Download_Last_Selection tables and reinserts each
 * backed-up row. The restore side matches on the same table names used when filling the DataSet.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BrameRen.Classes.DAL
{
    /// <summary>
    /// Extends the base backup class; the restore override below adds this program's tables to
    /// whatever the base restore handles.
    /// </summary>
    public class Backup_Grabber_dal : MelriNix.Classes.cls_Backup
    {
        /// <summary>
        /// Runs one scheduled backup end to end. Errors are shown in a message box and swallowed,
        /// so the method returns normally whether or not a file was written.
        /// </summary>
        public void Take_Application_Data_backup_Grabber()
        {
            // Reused for two results: first the schedule settings, then the full data snapshot.
            // The finally block disposes whichever one it holds last.
            DataSet dsSchedule = new DataSet();
            string strDateTime;
            int intDaysBack;
            string strFTP_Host;
            string strFTP_User;
            string strFTP_Password;
            string strFTP_Path;
            // Stays false unless the schedule row's Passive_Mode is exactly "1" after trimming.
            bool blnPassive = false;
            try
            {
                // Only row 0 of table 0 is read; an empty schedule table throws here and ends in
                // the catch message.
                dsSchedule = Backup_Application_Data_Display();
                string Backup_path;
                Backup_path = dsSchedule.Tables[0].Rows[0]["Backup_path"].ToString().Trim();
                // Checked before anything else is read or written, so a missing folder stops the
                // run with no file, no date update and no pruning.
                if (!Directory.Exists(Backup_path))
                {
                    MessageBox.Show("Scheduled application data backup location is invalid, please select valid location from Back up->Application data backup to continue");
                    return;
                }
                // RemoveOlderThan must parse as an integer, or the conversion throws into the
                // catch. The value is the days-back argument of the pruning step.
                intDaysBack = Convert.ToInt32(dsSchedule.Tables[0].Rows[0]["RemoveOlderThan"].ToString().Trim());
                // Location 2 triggers the FTP upload after the local file is written; any other
                // value keeps the backup local only.
                int Backup_Location_ID = Convert.ToInt32(dsSchedule.Tables[0].Rows[0]["Backup_Location_ID"].ToString().Trim());
                strFTP_Host = dsSchedule.Tables[0].Rows[0]["FTP_Host"].ToString().Trim();
                strFTP_User = dsSchedule.Tables[0].Rows[0]["FTP_User"].ToString().Trim();
                strFTP_Password = dsSchedule.Tables[0].Rows[0]["FTP_Password"].ToString().Trim();
                strFTP_Path = dsSchedule.Tables[0].Rows[0]["FTP_Path"].ToString().Trim();
                // Passed to the upload call as the passive-mode flag.
                if (dsSchedule.Tables[0].Rows[0]["Passive_Mode"].ToString().Trim() == "1")
                {
                    blnPassive = true;
                }

                // Replaces the schedule DataSet with the snapshot of all tables; the FTP values
                // were already copied into locals above.
                dsSchedule = Application_Backup_Grabber();

                // Builds the file-name stamp from the current culture's date-time text with only
                // '/', space and ':' removed. Other separators such as '.' or '-' used by some
                // cultures stay in the name.
                strDateTime = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");

                #region Update tables name, as table name can't be saved

                // Table 11
                if (dsSchedule.Tables[11] != null)
                {
                    // Indexes 11 to 14 match the fill order in Application_Backup_Grabber, where
                    // Sync_List is the twelfth fill; reordering the fills there would rename the
                    // wrong tables here.
                    dsSchedule.Tables[11].TableName = "Sync_List";
                }
                if (dsSchedule.Tables[12] != null)
                {
                    dsSchedule.Tables[12].TableName = "Friends_Master";
                }
                if (dsSchedule.Tables[13] != null)
                {
                    dsSchedule.Tables[13].TableName = "Message_Details";
                }
                if (dsSchedule.Tables[14] != null)
                {
                    dsSchedule.Tables[14].TableName = "Message_Attachment";
                }

                #endregion Update tables name, as table name can't be saved

                // The name is the stamp followed by the shared prefix from Functions and ".xml";
                // for example, stamp S and prefix P give "SP.xml" inside the backup folder.
                string strFilePath = Path.Combine(Backup_path.Trim() + "", strDateTime + MelriNix.Classes.Functions.strAppDataBakupPrefix + ".xml");
                // WriteSchema puts the table and column definitions inline with the data, so the
                // file can be read back with the same structure.
                dsSchedule.WriteXml(strFilePath, XmlWriteMode.WriteSchema);

                // The last-backup date is updated only after WriteXml succeeds; an exception there
                // skips this step and everything after it.
                Backup_Application_Data_Update_Last_Backup_date();

                // Pruning runs on the local folder before any upload, using the retention days
                // taken from the schedule row.
                DeleteApplicationDataBackup(Backup_path, intDaysBack);

                if (Backup_Location_ID == 2)
                {
                    // The zip helper is disposed as soon as the upload call returns. It receives
                    // the new file's path, the remote path and the local folder.
                    using (MelriNix.Classes.cls_Zip Zip = new MelriNix.Classes.cls_Zip())
                    {
                        Zip.Upload_ApplicationData_Backup(strFTP_Host, strFTP_User, strFTP_Password, blnPassive, strFilePath, strFTP_Path, Backup_path);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure above ends here with the exception text appended, including parse,
                // database, file and upload errors.
                MessageBox.Show("Please check applocation data backup Back up->Application data backup " + ex.Message);
                return;
            }
            finally
            {
                // Disposes the last DataSet assigned, which is the snapshot if the run got past
                // the schedule read.
                dsSchedule.Dispose();
            }
        }

        /// <summary>
        /// Loads each listed table with SELECT * through one adapter. A single command is reused by
        /// swapping its CommandText before every Fill.
        /// </summary>
        public DataSet Application_Backup_Grabber()
        {
            try
            {
                // The connection is never opened here; the adapter opens and closes it around each
                // Fill.
                using (System.Data.SQLite.SQLiteConnection cnn = new System.Data.SQLite.SQLiteConnection(strCon))
                {
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(cnn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using (System.Data.SQLite.SQLiteDataAdapter da = new System.Data.SQLite.SQLiteDataAdapter(cmd))
                        {
                            using (System.Data.DataSet ds = new System.Data.DataSet())
                            {
                                // Twenty-one queries, one per table, run in the fixed order of the
                                // Fill calls below.
                                string sqlBackup_Source_Error = "Select * from Backup_Source_Error";
                                string sqlBakup_list = "Select * from Bakup_list";
                                string sqlBakup_Source = "Select * from Bakup_Source";
                                string sqlBookmarks_doc = "Select * from Bookmarks_doc";
                                string sqlDoc_Comments = "Select * from Doc_Comments";
                                string sqlFTP_Upload_List = "Select * from FTP_Upload_List";
                                string sqlLabel_Documents = "Select * from Label_Documents";
                                string sqlLabel_Master = "Select * from Label_Master";
                                string sqlReports_Track = "Select * from Reports_Track";
                                string sqlReports_Track_Settings = "Select * from Reports_Track_Settings";
                                string sqlBackup_Application_Data = "Select * from Backup_Application_Data";
                                string sqlSync_List = "Select * from Sync_List";
                                string sqlFriends_Master = "Select * from Friends_Master";
                                string sqlMessage_Details = "Select * from Message_Details";
                                string sqlMessage_Attachment = "Select * from Message_Attachment";
                                string sqlDLMaster = "Select * from Download_List";
                                string sqlDLBookmark = "Select * from Download_List_Bookmarks";
                                string sqlDLComment = "Select * from Download_List_Comments";
                                string sqlDLAttachment = "Select * from Download_List_Label_Attachments";
                                string sqlSettings = "Select * from Google_API_Settings";
                                string sqlDLLastSelection = "Select * from Download_Last_Selection";

                                // The first eleven results get the generic names "Table" to
                                // "Table10", so their position is what identifies them. The last
                                // ten carry their database table names, which are the names
                                // Application_Restore_UpdateTable_Grabber compares against.
                                cmd.CommandText = sqlBackup_Source_Error;
                                da.Fill(ds, "Table");
                                cmd.CommandText = sqlBakup_list;
                                da.Fill(ds, "Table1");
                                cmd.CommandText = sqlBakup_Source;
                                da.Fill(ds, "Table2");
                                cmd.CommandText = sqlBookmarks_doc;
                                da.Fill(ds, "Table3");
                                cmd.CommandText = sqlDoc_Comments;
                                da.Fill(ds, "Table4");
                                cmd.CommandText = sqlFTP_Upload_List;
                                da.Fill(ds, "Table5");
                                cmd.CommandText = sqlLabel_Documents;
                                da.Fill(ds, "Table6");
                                cmd.CommandText = sqlLabel_Master;
                                da.Fill(ds, "Table7");
                                cmd.CommandText = sqlReports_Track;
                                da.Fill(ds, "Table8");
                                cmd.CommandText = sqlReports_Track_Settings;
                                da.Fill(ds, "Table9");
                                cmd.CommandText = sqlBackup_Application_Data;
                                da.Fill(ds, "Table10");
                                cmd.CommandText = sqlSync_List;
                                da.Fill(ds, "Sync_List");
                                cmd.CommandText = sqlFriends_Master;
                                da.Fill(ds, "Friends_Master");
                                cmd.CommandText = sqlMessage_Details;
                                da.Fill(ds, "Message_Details");
                                cmd.CommandText = sqlMessage_Attachment;
                                da.Fill(ds, "Message_Attachment");
                                cmd.CommandText = sqlDLMaster;
                                da.Fill(ds, "Download_List");
                                cmd.CommandText = sqlDLBookmark;
                                da.Fill(ds, "Download_List_Bookmarks");
                                cmd.CommandText = sqlDLComment;
                                da.Fill(ds, "Download_List_Comments");
                                cmd.CommandText = sqlDLAttachment;
                                da.Fill(ds, "Download_List_Label_Attachments");
                                cmd.CommandText = sqlSettings;
                                da.Fill(ds, "Google_API_Settings");
                                cmd.CommandText = sqlDLLastSelection;
                                da.Fill(ds, "Download_Last_Selection");
                                da.Dispose();

                                return ds;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows, so Take_Application_Data_backup_Grabber's catch reports the message to
                // the user.
                throw ex;
            }
        }

        /// <summary>Restores the tables of the base class and the Download_* tables.</summary>
        protected override void Application_Restore_Table(string strTableName, DataTable dtData, System.Data.SQLite.SQLiteCommand cmd)
        {
            base.Application_Restore_Table(strTableName, dtData, cmd);
            Application_Restore_UpdateTable_Grabber(strTableName, dtData, cmd);
        }

        /// <summary>
        /// For a recognised table name, deletes every existing row and inserts each backup row with
        /// named parameters. An unknown name does nothing, and an empty DataTable leaves the table
        /// empty. The names are distinct, so at most one branch runs.
        /// </summary>
        public void Application_Restore_UpdateTable_Grabber(string strTableName, DataTable dtData, System.Data.SQLite.SQLiteCommand cmd)
        {
            // Clears parameters left on the shared command by earlier use before this method adds
            // its own.
            cmd.Parameters.Clear();

            // The name is trimmed before comparison, so "Download_List " still matches; the
            // comparison is case-sensitive.
            if (strTableName.Trim() == "Download_List")
            {
                // Delete-then-insert leaves exactly the backup rows, original IDs included, so
                // Download_List_ID values restored in the other Download_* tables point at the
                // same rows.
                cmd.CommandText = "Delete from Download_List";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Download_List(ID,URL,Title,Description,Download_Location,Downloaded_FilePath,Download_Type_ID,Added_Date,Download_Date,Status,IsArchive,Archive_Date,ErrorMsg) " +
                        "values(@ID,@URL,@Title,@Description,@Download_Location,@Downloaded_FilePath,@Download_Type_ID,@Added_Date,@Download_Date,@Status,@IsArchive,@Archive_Date,@ErrorMsg)";

                    // Keys and IDs are bound as trimmed strings taken from the DataRow.
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@URL", dr["URL"].ToString().Trim()));
                    // Convert.ToString turns DBNull into "", so a null title is restored as an
                    // empty string rather than as null.
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Title", Convert.ToString(dr["Title"]).Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Description", Convert.ToString(dr["Description"]).Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_Location", Convert.ToString(dr["Download_Location"]).Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Downloaded_FilePath", Convert.ToString(dr["Downloaded_FilePath"]).Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_Type_ID", dr["Download_Type_ID"].ToString().Trim()));
                    // Stored dates (UTC) go back into the database as they were saved.
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Added_Date", dr["Added_Date"]));
                    // An empty or DBNull date binds a null parameter instead of "", so the column
                    // does not receive a blank string.
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Download_Date"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_Date", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_Date", dr["Download_Date"]));
                    }

                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Status", dr["Status"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@IsArchive", dr["IsArchive"].ToString().Trim()));
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Archive_Date"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Archive_Date", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Archive_Date", dr["Archive_Date"]));
                    }
                    // If the backup table has no ErrorMsg column, the indexer throws, the catch
                    // swallows it and "" is used. This is the column
                    // CheckAndUpdate_Database_Structure adds.
                    string ErrorMsgTxt = "";
                    try
                    {
                        ErrorMsgTxt = dr["ErrorMsg"] != null ? Convert.ToString(dr["ErrorMsg"]) : "";
                    }
                    catch
                    { }
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ErrorMsg", ErrorMsgTxt));

                    cmd.ExecuteNonQuery();
                }
            }

            // Same delete-and-reinsert pattern, for bookmark rows that point to a Download_List
            // ID.
            if (strTableName.Trim() == "Download_List_Bookmarks")
            {
                cmd.CommandText = "Delete from Download_List_Bookmarks";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Download_List_Bookmarks(ID,Download_List_ID,Date1) " +
                        "values(@ID,@Download_List_ID,@Date1)";

                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_List_ID", dr["Download_List_ID"].ToString().Trim()));
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Date1"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Date1", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Date1", dr["Date1"]));
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            if (strTableName.Trim() == "Download_List_Comments")
            {
                cmd.CommandText = "Delete from Download_List_Comments";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Download_List_Comments(ID,Download_List_ID,Comments,P_ID,Status,Date1,Updated_Date) " +
                        "values(@ID,@Download_List_ID,@Comments,@P_ID,@Status,@Date1,@Updated_Date)";

                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_List_ID", dr["Download_List_ID"].ToString().Trim()));
                    // Comments and Status are not trimmed, so any surrounding whitespace is kept.
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Comments", Convert.ToString(dr["Comments"])));
                    // An empty or DBNull P_ID is stored as null; otherwise it is trimmed and bound
                    // as text.
                    if (string.IsNullOrEmpty(Convert.ToString(dr["P_ID"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@P_ID", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@P_ID", dr["P_ID"].ToString().Trim()));
                    }
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Status", Convert.ToString(dr["Status"])));
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Date1"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Date1", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Date1", dr["Date1"]));
                    }

                    if (string.IsNullOrEmpty(Convert.ToString(dr["Updated_Date"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Updated_Date", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Updated_Date", dr["Updated_Date"]));
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            if (strTableName.Trim() == "Download_List_Label_Attachments")
            {
                cmd.CommandText = "Delete from Download_List_Label_Attachments";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Download_List_Label_Attachments(ID,Label_ID,Download_List_ID,Date1,Status) " +
                        "values(@ID,@Label_ID,@Download_List_ID,@Date1,@Status)";

                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Label_ID", dr["Label_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_List_ID", dr["Download_List_ID"].ToString().Trim()));
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Date1"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Date1", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Date1", dr["Date1"]));
                    }
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Status", dr["Status"].ToString().Trim()));

                    cmd.ExecuteNonQuery();
                }
            }
            // API_KEY and CX are copied untrimmed and unchanged, so they go back in the encoded
            // form that Configuration_dal stored.
            if (strTableName.Trim() == "Google_API_Settings")
            {
                cmd.CommandText = "Delete from Google_API_Settings";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Google_API_Settings(ID,API_KEY,CX,Created_Date,Updated_Date) " +
                        "values(@ID,@API_KEY,@CX,@Created_Date,@Updated_Date)";

                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@API_KEY", dr["API_KEY"].ToString()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@CX", dr["CX"].ToString()));
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Created_Date"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Created_Date", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Created_Date", dr["Created_Date"]));
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dr["Updated_Date"])))
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Updated_Date", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Updated_Date", dr["Updated_Date"]));
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            // ID, location and type are copied as text, and only ID is trimmed.
            if (strTableName.Trim() == "Download_Last_Selection")
            {
                cmd.CommandText = "Delete from Download_Last_Selection";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Download_Last_Selection(ID,Download_Location,Download_Type_ID) " +
                        "values(@ID,@Download_Location,@Download_Type_ID)";

                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_Location", dr["Download_Location"].ToString()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Download_Type_ID", dr["Download_Type_ID"].ToString()));

                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
