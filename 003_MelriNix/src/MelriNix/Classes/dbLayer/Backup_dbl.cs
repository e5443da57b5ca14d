/*
 * Reads and writes the SQLite tables behind scheduled file backups. These are backup jobs in
 * Bakup_list, their source folders in Bakup_Source, per-source errors in Backup_Source_Error,
 * queued FTP uploads in FTP_Upload_List, and the application-data backup job in
 * Backup_Application_Data. Most methods build a parameterized SQL string and pass it, with
 * name/value pairs, to the inherited GetDataSet, ExecScalar or SQLInsert_Update_Delete_Data
 * helpers; the job insert and update and the backup and restore code open their own connection
 * from the inherited strCon. Application_Backup copies fifteen tables into one DataSet.
 * Application_Restore reads such a DataSet back from XML, maps its table names back through
 * Application_Restore_TableName, and replaces each table inside one transaction. The table order
 * in Application_Backup and the name array in Application_Restore_TableName must stay in step for
 * that round trip to work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelriNix.Classes.dbProviders;
using System.Data.SQLite;
using System.IO;

namespace MelriNix.Classes.dbLayer
{
    /// <summary>
    /// Data layer for backup jobs built on MiddleTire, which supplies strCon and the query helpers.
    /// Every method that catches an exception rethrows the same exception object, so callers see
    /// the types raised by the SQLite provider or by the conversions, except for constraint
    /// failures in the job insert and update.
    /// </summary>
    public class Backup_dbl : MiddleTire
    {

        #region Get SQLite Server Connection
        /// <summary>
        /// Hands back the inherited connection string unchanged; the try/catch only rethrows.
        /// </summary>
        public string GetSQLite_ConnectionStr()
        {
            try
            {
                return strCon;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "Backup Source"

        public string strSQL_Bakup_Source_Display = "SELECT " +
"  ID, Bakup_list_ID, Source_Path " +
"  FROM Bakup_Source where Bakup_list_ID=@Bakup_list_ID ";

        /// <summary>
        /// Returns every job whose Schedule_frequency is 3, with all its scheduling and FTP
        /// columns, as the first table of the result.
        /// </summary>
        public DataTable Bakup_list_Display_Schduled()
        {
            try
            {
                string str = "SELECT " +
                    " ID, Backup_name, Backup_path,  Job_Type, Schedule_frequency," +
                    " Schedule_DateTime, RemoveOlderThan,  Backup_Format_ID," +
                    " Backup_Location_ID,  FTP_Host, FTP_User, FTP_Password, " +
                    " Passive_Mode, FTP_Path, Last_backup_date, Date1" +
                    "" +
                    "  FROM Bakup_list  " +
                    " where Schedule_frequency=3";

                // Tables[0] holds the single result set of the SELECT.
                return GetDataSet(str).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Lists the names of Schedule_frequency 3 jobs whose run was missed. That is a job never
        /// run (Last_backup_date null), a job last run two or more days back, or a job last run
        /// before today whose scheduled time of day has already passed. For example, with a 09:00
        /// schedule and a last run yesterday, the job is listed at 10:00 but not at 08:00; with a
        /// last run two days ago it is listed at any hour.
        /// </summary>
        public DataSet Bakup_list_Display_Schduled_Missing()
        {
            try
            {
                // The date comparisons use UTC dates, matching Last_backup_date as stored by
                // datetime('now'), while the schedule's time of day is compared with the local
                // clock through 'localtime'. Only the time part of Schedule_DateTime matters here,
                // so the date it was saved with is ignored.
                string str = "SELECT " +
                    " Backup_name" +
                    "  FROM Bakup_list " +
                    " where Schedule_frequency=3 AND " +
                    "((date(Last_backup_date) < date('now') \tand " +
                    " \t(" +
                    "    \ttime(Schedule_DateTime) < time('now','localtime')     " +
                    "    OR date(Last_backup_date) < date('now', '-1 day') " +
                    "\t)" +
                    "\t) OR Last_backup_date is null)";
                // The whole DataSet is returned, whereas the scheduled listing above returns only
                // its first table.
                return GetDataSet(str);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a backup job and returns its ID, read back as MAX(ID) on the same connection right
        /// after the insert. The two match as long as IDs only grow and no other writer inserts in
        /// between. A constraint violation is reported as an Exception carrying
        /// Functions.Msg_AlreadyExist.
        /// </summary>
        public int Bakup_List_Insert(string Backup_Name, string Destination_path,
         string strJobType,
            string strSchedule_frequency, string dtp_time_Dailyat, 
            string RemoveOlderThan, string Backup_Format, string Backup_Location,
          string FTPHost, string FTPUser, string FTPPassword, string Passive_Mode, string FTPPath)
        {
            try
            {
                string str = " INSERT INTO Bakup_list (Backup_name,Backup_path, " +
                    " Job_Type, Schedule_frequency,Schedule_DateTime," +
                    "RemoveOlderThan,Backup_Format_ID,Backup_Location_ID,FTP_Host," +
                    "FTP_User,FTP_Password,Passive_Mode,FTP_Path)" +
                "VALUES(@Backup_name,@Backup_path, " +
                    " @Job_Type, @Schedule_frequency, @Schedule_DateTime," +
                    "@RemoveOlderThan,@Backup_Format_ID,@Backup_Location_ID,@FTP_Host," +
                    "@FTP_User,@FTP_Password,@Passive_Mode,@FTP_Path)";

                // A dedicated connection is opened here, rather than going through the inherited
                // helpers, so that the insert and the MAX(ID) read share one connection.
                using (SQLiteConnection cnn = new SQLiteConnection(strCon))
                {

                    using (SQLiteCommand cmd = new SQLiteCommand(str, cnn))
                    {
                        // Opening before the inner try means an open failure skips that finally
                        // and goes straight to the outer catch clauses.
                        cnn.Open();
                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Every text argument except job type and frequency is trimmed. A null
                            // argument throws a NullReferenceException when ToString is called on
                            // it, before the insert runs.
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_name", Backup_Name.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_path", Destination_path.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Job_Type", strJobType));
                            cmd.Parameters.Add(new SQLiteParameter("@Schedule_frequency", strSchedule_frequency));
                            // Convert.ToDateTime parses the text with the current culture:
                            // unparsable text throws FormatException, while a null string becomes
                            // DateTime.MinValue.
                            cmd.Parameters.Add(new SQLiteParameter("@Schedule_DateTime",Convert.ToDateTime( dtp_time_Dailyat)));
                            cmd.Parameters.Add(new SQLiteParameter("@RemoveOlderThan",RemoveOlderThan.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_Format_ID",Backup_Format.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_Location_ID", Backup_Location.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_Host",FTPHost.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_User",FTPUser.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_Password",FTPPassword.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Passive_Mode", Passive_Mode.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_Path",FTPPath.ToString().Trim()));
                            
                            cmd.ExecuteNonQuery();

                            // The second command shares the already open connection, so it sees
                            // the row the insert has just written.
                            using (SQLiteCommand cmdMaxID = new SQLiteCommand("Select MAX(ID) from Bakup_list", cnn))
                            {
                                // ExecuteScalar yields the single MAX value, and Convert.ToInt32
                                // turns it into an int.
                                return Convert.ToInt32(cmdMaxID.ExecuteScalar());
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            // Closes the connection whether the insert succeeded or threw; the
                            // enclosing using would dispose it as well.
                            cnn.Close();
                        }

                    }
                }

            }
            catch (SQLiteException ex)
            {
                // A constraint failure, such as a duplicate in a unique column, becomes a plain
                // Exception with the already-exists message and the SQLite error as
                // InnerException. The inner catch rethrows the same SQLiteException, so it still
                // reaches this branch. Other SQLite errors pass through unchanged.
                if (ex.ErrorCode == (int)SQLiteErrorCode.Constraint)
                {
                    throw new Exception(Functions.Msg_AlreadyExist, ex);
                }
                else { 
                    throw ex; 
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites every editable column of the job whose ID matches, with the same trimming, date
        /// parsing and constraint mapping as Bakup_List_Insert. The returned number is MAX(ID) over
        /// the whole table after the update. An ID that matches no row changes nothing, and the
        /// same maximum still comes back.
        /// </summary>
        public int Bakup_List_Update(string ID,string Backup_Name, string Destination_path,
         string strJobType,
            string strSchedule_frequency, string dtp_time_Dailyat,
            string RemoveOlderThan, string Backup_Format, string Backup_Location,
          string FTPHost, string FTPUser, string FTPPassword, string Passive_Mode, string FTPPath)
        {
            try
            {
                string str = " UPDATE Bakup_list SET Backup_name=@Backup_name, Backup_path=@Backup_path, " +
                    " Job_Type=@Job_Type, Schedule_frequency=@Schedule_frequency, Schedule_DateTime=@Schedule_DateTime," +
                    " RemoveOlderThan=@RemoveOlderThan, Backup_Format_ID=@Backup_Format_ID, Backup_Location_ID=@Backup_Location_ID,"+
                    "FTP_Host=@FTP_Host,"+
                    "FTP_User=@FTP_User, FTP_Password=@FTP_Password, Passive_Mode=@Passive_Mode, FTP_Path=@FTP_Path " +
                 " WHERE ID=@ID " ;
               
                // Own connection again, so the update and the MAX(ID) read run on one open
                // connection.
                using (SQLiteConnection cnn = new SQLiteConnection(strCon))
                {

                    using (SQLiteCommand cmd = new SQLiteCommand(str, cnn))
                    {
                        cnn.Open();
                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            cmd.Parameters.Add(new SQLiteParameter("@ID",ID.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_name", Backup_Name.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_path", Destination_path.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Job_Type", strJobType));
                            cmd.Parameters.Add(new SQLiteParameter("@Schedule_frequency", strSchedule_frequency));
                            cmd.Parameters.Add(new SQLiteParameter("@Schedule_DateTime", Convert.ToDateTime(dtp_time_Dailyat)));
                            cmd.Parameters.Add(new SQLiteParameter("@RemoveOlderThan",RemoveOlderThan.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_Format_ID",Backup_Format.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Backup_Location_ID", Backup_Location.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_Host",FTPHost.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_User",FTPUser.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_Password",FTPPassword.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@Passive_Mode", Passive_Mode.ToString().Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@FTP_Path",FTPPath.ToString().Trim()));

                            cmd.ExecuteNonQuery();

                            // Same read as in Bakup_List_Insert, so the value is taken over the
                            // whole table, not from the row that was updated.
                            using (SQLiteCommand cmdMaxID = new SQLiteCommand("Select MAX(ID) from Bakup_list", cnn))
                            {
                                return Convert.ToInt32(cmdMaxID.ExecuteScalar());
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            cnn.Close();
                        }

                    }
                }

            }
            catch (SQLiteException ex)
            {
                // Same mapping as in Bakup_List_Insert: constraint failures surface as the
                // already-exists message with the SQLite error inside.
                if (ex.ErrorCode == (int)SQLiteErrorCode.Constraint)
                {
                    throw new Exception(Functions.Msg_AlreadyExist, ex);
                }
                else
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes a job and everything that refers to it, children first: the errors of its
        /// sources, then its sources, its queued FTP uploads, and finally the job row. Each DELETE
        /// is a separate call with no shared transaction, so a failure part-way through leaves the
        /// earlier deletes in place.
        /// </summary>
        public void Bakup_List_Delete(string Bakup_list_ID)
        {
            try
            {

                // The errors must go before the sources, because this subquery finds them through
                // the Bakup_Source rows that the next statement removes.
                SQLInsert_Update_Delete_Data("Delete  from Backup_Source_Error where Backup_Source_ID in(Select ID from Bakup_Source where Bakup_list_ID=@Bakup_list_ID)", "@Bakup_list_ID", Bakup_list_ID);
                SQLInsert_Update_Delete_Data("Delete  from Bakup_Source where Bakup_list_ID=@Bakup_list_ID", "@Bakup_list_ID", Bakup_list_ID);
                // Upload rows are matched on their Backup_list_ID column, spelled differently from
                // the Bakup_Source column.
                SQLInsert_Update_Delete_Data("Delete  from FTP_Upload_List where Backup_list_ID=@Bakup_list_ID", "@Bakup_list_ID", Bakup_list_ID);
                // The job row goes last, once no source, error or upload row points to it any
                // more.
                SQLInsert_Update_Delete_Data("Delete  from Bakup_list where ID=@Bakup_list_ID", "@Bakup_list_ID", Bakup_list_ID);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Stamps one job with datetime('now'), a UTC text timestamp; the missed-schedule queries
        /// compare this value by date.
        /// </summary>
        public void Backup_list_Update_Last_Backup_date(string ID)
        {
            try
            {
                SQLInsert_Update_Delete_Data("UPDATE Bakup_list SET last_backup_date=datetime('now') WHERE ID=@ID", "@ID", ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves an edited source table row by row. A row with an ID updates the existing
        /// Bakup_Source record, and a row whose ID is DBNull is inserted as new. Rows are written
        /// one at a time without a transaction, and each row must carry the ID, Bakup_list_ID and
        /// Source_Path columns.
        /// </summary>
        public void Bakup_Source_Update(DataTable dt)
        {
            foreach (DataRow drRow in dt.Rows)
            {
                // A DBNull ID sends the row to the insert branch, where the database assigns its
                // ID.
                if (drRow["ID"] != DBNull.Value)
                {
                    Bakup_Source_Update(drRow["ID"].ToString().Trim(),
                    drRow["Bakup_list_ID"].ToString().Trim(),
                    drRow["Source_Path"].ToString().Trim());
                }
                else
                {
                    Bakup_Source_Insert(drRow["Bakup_list_ID"].ToString().Trim(),
                    drRow["Source_Path"].ToString().Trim());
                }

                
            }
        }

        /// <summary>
        /// Inserts one source folder for a job, trimming the path but passing the job ID exactly as
        /// given.
        /// </summary>
        public void Bakup_Source_Insert(string Bakup_list_ID, string Source_Path)
        {
            try
            {
                string SQL = "INSERT INTO Bakup_Source " +
                    "(Bakup_list_ID,Source_Path) " +
                "VALUES" +
                "(@Bakup_list_ID,@Source_Path)";
                // Only Source_Path is trimmed here; the DataTable overload has already trimmed
                // both values before calling.
                SQLInsert_Update_Delete_Data(SQL, "@Bakup_list_ID", Bakup_list_ID,"@Source_Path",Source_Path.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Rewrites both the owning job and the path of one source, matched by trimmed ID, so a
        /// source can be moved to another job.
        /// </summary>
        public void Bakup_Source_Update(string ID, string Bakup_list_ID, string Source_Path)
        {
            try
            {
                string SQL = "Update Bakup_Source set " +
                  "Bakup_list_ID=@Bakup_list_ID,Source_Path=@Source_Path " +
             " WHERE ID=@ID";
                SQLInsert_Update_Delete_Data(SQL, "@Bakup_list_ID",
                        Bakup_list_ID, "@Source_Path", Source_Path.Trim(), "@ID", ID.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Lists all jobs with display names and an error flag. Job_Type_Name and
        /// Schedule_frequency_Name come from correlated subqueries on their lookup tables and are
        /// null when no lookup row matches. Error_Status is the ID of any one error row belonging
        /// to any of the job's sources (LIMIT 1), or null when there is none. Callers therefore
        /// test it for null rather than reading it as a count.
        /// </summary>
        public DataTable Bakup_List_Display()
        {
            try
            {
                string str = " SELECT " +
                    "   ID, Backup_name, Backup_path, " +
                        " Job_Type, (Select Job_Type_name from Job_Type where ID=Bakup_list.Job_Type) as Job_Type_Name, " +
                        " Schedule_frequency," +
                        "(Select Schedule_frequency_Name from Schedule_frequency where ID=Bakup_list.Schedule_frequency) as Schedule_frequency_Name, " +
                        " Schedule_DateTime, RemoveOlderThan,Last_backup_date," +
                        "(Select ID from Backup_Source_Error where Backup_Source_ID in(Select ID From Bakup_Source where Bakup_list_ID=Bakup_list.ID) LIMIT 1 ) " +
                        "as Error_Status, " +
                    "Backup_Format_ID, Backup_Location_ID, FTP_Host, FTP_User, FTP_Password, Passive_Mode, FTP_Path, Date1 " +
                     " FROM  Bakup_list";
                return GetDataSet(str).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Returns the sources of one job. Error_Status is the ID of one of that source's error
        /// rows, or null when it has none, following the same rule as the job-level column in
        /// Bakup_List_Display.
        /// </summary>
        public DataSet Bakup_Source_Display(string Bakup_list_ID)
        {
            try
            {
                string SQL = "SELECT " +
            "   ID, Bakup_list_ID, Source_Path,(Select ID from Backup_Source_Error where Backup_Source_ID=Bakup_Source.ID limit 1) as Error_Status " +
            " " +
            "  FROM Bakup_Source where Bakup_list_ID=@Bakup_list_ID ";
                return GetDataSet(SQL, "@Bakup_list_ID", Bakup_list_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True when at least one error row references the source. COUNT always returns exactly one
        /// row, so a source with no errors converts to 0 rather than null.
        /// </summary>
        public bool IsBackup_Source_Error(string Backup_Source_ID)
        {
            try
            {
                object oResult;
                // The placeholder is spelled @Bakup_Source_ID while the column is
                // Backup_Source_ID; only the placeholder and the bound name have to agree.
                string SQL = "Select Count(ID) as count1 from Backup_Source_Error where Backup_Source_ID=@Bakup_Source_ID";
                oResult = ExecScalar(SQL, "@Bakup_Source_ID", Backup_Source_ID.Trim());
                if (Convert.ToInt32(oResult) != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records one failure for a source. Date1 is not bound, so it gets whatever the table
        /// assigns on insert, and Backup_Source_Error_Display sorts by it.
        /// </summary>
        public void Backup_Source_Error_Insert(string strBackup_SourceID, string strError_Path, string strError_msg)
        {
            try
            {
                // The error path and message are stored exactly as passed, without trimming.
                string SQL = "Insert into Backup_Source_Error(Backup_Source_ID,Error_Path,Error_msg) values(@Backup_Source_ID,@Error_Path,@Error_msg)";
                SQLInsert_Update_Delete_Data(SQL, "@Backup_Source_ID", strBackup_SourceID, "@Error_Path", strError_Path, "@Error_msg", strError_msg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears all error rows of one source; after this, IsBackup_Source_Error returns false for
        /// it.
        /// </summary>
        public void Backup_Source_Error_Delete(string Backup_Source_ID)
        {
            try
            {
                string SQL = "Delete FROM Backup_Source_Error where Backup_Source_ID=@Backup_Source_ID";
                SQLInsert_Update_Delete_Data(SQL, "@Backup_Source_ID", Backup_Source_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears the errors of every source of one job through the same subquery Bakup_List_Delete
        /// uses, and leaves the sources themselves in place.
        /// </summary>
        public void Backup_Source_Error_Delete_By_Backup_List_ID(string Bakup_list_ID)
        {
            try
            {
                string SQL = "DELETE from  Backup_Source_Error where  Backup_Source_ID in(Select ID from Bakup_Source where Bakup_list_ID=@Bakup_list_ID)";
                SQLInsert_Update_Delete_Data(SQL, "@Bakup_list_ID", Bakup_list_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes Bakup_Source's stored Error_Status column. This is separate from the Error_Status
        /// that Bakup_Source_Display and Bakup_List_Display compute from Backup_Source_Error.
        /// </summary>
        public void Backup_Source_Update_Error_Status(string ID, string Error_Status)
        {
            try
            {
                string SQL = "Update Bakup_Source set Error_Status=@Error_Status Where ID=@ID";
                SQLInsert_Update_Delete_Data(SQL,"@Error_Status", Error_Status, "@ID", ID);
                                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one source's error rows, newest first by Date1.
        /// </summary>
        public DataSet Backup_Source_Error_Display(string Backup_Source_ID)
        {
            try
            {
                string SQL = "Select ID,Error_Path,Error_msg,Date1 from Backup_Source_Error where Backup_Source_ID=@Backup_Source_ID Order by Date1 Desc";
                return GetDataSet(SQL, "@Backup_Source_ID", Backup_Source_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True if any source of any job has an error row; the whole table is counted with no
        /// filter.
        /// </summary>
        public bool Backup_Source_Error_GetCount_HasError()
        {
            try
            {
                string SQL = "Select Count(ID) from Backup_Source_Error";
                object oResult = ExecScalar(SQL);
                if (Convert.ToInt32(oResult) != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "FTP Upload List"

        /// <summary>
        /// True when the job already has an upload row with exactly this path. The values are
        /// compared as passed, with no trimming.
        /// </summary>
        public bool FTP_Upload_List_Exists(string Backup_list_ID, string Upload_path)
        {
            try
            {
                string SQL = "Select count(ID) as count1 from FTP_Upload_List where Backup_list_ID=@Backup_list_ID and Upload_path=@Upload_path";

                object oResult = ExecScalar(SQL, "@Backup_list_ID", Backup_list_ID, "@Upload_path", Upload_path);
                if (Convert.ToInt32(oResult) != 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Queues one path for FTP upload unless the same job and path pair is already queued, so
        /// repeated calls with the same values leave one row.
        /// </summary>
        public void FTP_Upload_List_Insert(string Backup_list_ID,string Bakup_Source_ID, string Upload_path,string path_type_ID)
        {
            try
            {
                // Existence is checked per job and path, not per source, so two sources that
                // produce the same upload path share a single row.
                if (!FTP_Upload_List_Exists(Backup_list_ID,Upload_path))
                {
                    string SQL = "INSERT INTO FTP_Upload_List(Backup_list_ID,Bakup_Source_ID,Upload_path,path_type_ID)" +
                        "VALUES(@Backup_list_ID,@Bakup_Source_ID,@Upload_path,@path_type_ID)";
                    SQLInsert_Update_Delete_Data(SQL,"@Backup_list_ID", Backup_list_ID.Trim(),
                        "@Bakup_Source_ID", Bakup_Source_ID.Trim(),
                        "@Upload_path", Upload_path.Trim(), "@path_type_ID", path_type_ID.Trim());
                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public void FTP_Upload_List_Delete(string Backup_list_ID, string Upload_path)
        {
            try
            {
                // Both values are trimmed before matching, in line with the trimmed values
                // FTP_Upload_List_Insert stores.
                string SQL = "Delete from FTP_Upload_List Where Backup_list_ID=@Backup_list_ID and Upload_path=@Upload_path";
                SQLInsert_Update_Delete_Data(SQL, "@Backup_list_ID", Backup_list_ID.Trim(), "@Upload_path", Upload_path.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the job row as table t0 and its queued uploads as table t1 in one DataSet,
        /// filling both through a single adapter whose command changes only its CommandText. The
        /// connection string comes from a new DatabaseLayer_SQLite instance rather than the
        /// inherited strCon. The adapter opens and closes the connection itself around each Fill.
        /// </summary>
        public DataSet FTP_Upload_list_GetFor_Upload(string Backup_list_ID)
        {
            
            DatabaseLayer_SQLite dbl = new DatabaseLayer_SQLite();
            try
            {
                using (SQLiteConnection sqliteConnection = new SQLiteConnection(dbl.strCon))
                {
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                    {

                        sqliteCommand.CommandType = CommandType.Text;
                        // Bound once: both SELECTs below use @Backup_list_ID, so the same
                        // parameter serves each Fill.
                        sqliteCommand.Parameters.Add(new SQLiteParameter("@Backup_list_ID", Backup_list_ID));

                        using (SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCommand))
                        {
                            using (DataSet dsData = new DataSet())
                            {
                                string strSQL_Bakup_list = "Select * from Bakup_list where ID=@Backup_list_ID";
                                string strSQL_FTP_Upload_List = "Select * from FTP_Upload_List where Backup_list_ID=@Backup_list_ID";

                                sqliteCommand.CommandText = strSQL_Bakup_list;
                                sqliteDataAdapter.Fill(dsData, "t0");

                                sqliteCommand.CommandText = strSQL_FTP_Upload_List;
                                sqliteDataAdapter.Fill(dsData, "t1");

                                sqliteDataAdapter.Dispose();

                                return dsData;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion


 
        #region Backup_Application_Data

        /// <summary>
        /// Returns every column of every application-data job row. The table holds at most one row
        /// when it is written only through Backup_Application_Data_Insert_update.
        /// </summary>
        public DataSet Backup_Application_Data_Display()
        {
            try
            {
                string SQL = "Select * from Backup_Application_Data";
                return GetDataSet(SQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Applies the same missed-schedule rule as Bakup_list_Display_Schduled_Missing to the
        /// application-data job, returning all its columns instead of only the name.
        /// </summary>
        public DataSet Backup_Application_Data_Display_Missing()
        {
            try
            {
                string SQL = "SELECT " +
                    " * FROM Backup_Application_Data" +
                    " where Schedule_frequency=3 AND " +
                    "((date(Last_backup_date) < date('now') \tand " +
                    "(time(Schedule_DateTime) < time('now','localtime')   " +
                    "OR date(Last_backup_date) < date('now', '-1 day') )) OR Last_backup_date is null)";

                return GetDataSet(SQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stamps every row with the UTC datetime('now'), since the statement has no WHERE clause.
        /// </summary>
        public void Backup_Application_Data_Update_Last_Backup_date()
        {
            try
            {
                SQLInsert_Update_Delete_Data("UPDATE Backup_Application_Data SET last_backup_date=datetime('now') ");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Reports whether Backup_Application_Data has any row: a count above zero gives true, and
        /// a null scalar counts as no rows.
        /// </summary>
        bool Backup_Application_Data_Exists()
        {
            try
            {
                object oresult = ExecScalar("Select count(ID) as count1 from Backup_Application_Data");
                // The if/else belongs to the inner test, so the final return false is reached only
                // when the scalar is null.
                if (oresult!=null)
                if (Convert.ToInt32(oresult) > 0)
                {
                    return true;
                }
                else
                {
                    return false; 
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the application-data job through a prebuilt parameter array. Only FTP_Password,
        /// Passive_Mode and FTP_Path are trimmed, and Schedule_DateTime is parsed to a DateTime,
        /// which throws FormatException on unparsable text.
        /// </summary>
        public void Backup_Application_Data_Insert(string Backup_name, string Backup_path, string Schedule_frequency,
            string Schedule_DateTime, string RemoveOlderThan, string Backup_Format_ID, string Backup_Location_ID,
            string FTP_Host, string FTP_User, string FTP_Password, string Passive_Mode, string FTP_Path)
        {
            // Twelve slots, one per column; the parameter names, not the array positions, tie each
            // value to its placeholder.
            SQLiteParameter[] parameter = new SQLiteParameter[12];
            try
            {
                //Insert row into Backup_Application_Data
                string SQL = "INSERT INTO Backup_Application_Data " +
                          "(" +
                          "Backup_name, " +
                          "Backup_path, " +
                          "Schedule_frequency, " +
                          "Schedule_DateTime, " +
                          "RemoveOlderThan, " +
                          "Backup_Format_ID, " +
                          "Backup_Location_ID, " +
                          "FTP_Host, " +
                          "FTP_User, " +
                          "FTP_Password, " +
                          "Passive_Mode, " +
                          "FTP_Path " +
                      ") " +
                      "VALUES " +
                      "( " +
                      "@Backup_name, " +
                      "@Backup_path, " +
                      "@Schedule_frequency, " +
                      "@Schedule_DateTime, " +
                      "@RemoveOlderThan, " +
                      "@Backup_Format_ID, " +
                      "@Backup_Location_ID, " +
                      "@FTP_Host, " +
                      "@FTP_User, " +
                      "@FTP_Password, " +
                      "@Passive_Mode, " +
                      "@FTP_Path " +
                      ")";

                parameter[0] = new SQLiteParameter(@"@Backup_name", Backup_name);
                parameter[1] = new SQLiteParameter(@"@Backup_path", Backup_path);
                parameter[2] = new SQLiteParameter(@"@Schedule_frequency", Schedule_frequency);
                // Only this value is converted: a null string becomes DateTime.MinValue, and
                // unparsable text throws before anything is written.
                parameter[3] = new SQLiteParameter(@"@Schedule_DateTime", Convert.ToDateTime( Schedule_DateTime));
                parameter[4] = new SQLiteParameter(@"@RemoveOlderThan", RemoveOlderThan);
                parameter[5] = new SQLiteParameter(@"@Backup_Format_ID", Backup_Format_ID);
                parameter[6] = new SQLiteParameter(@"@Backup_Location_ID", Backup_Location_ID);
                parameter[7] = new SQLiteParameter(@"@FTP_Host", FTP_Host);
                parameter[8] = new SQLiteParameter(@"@FTP_User", FTP_User);
                parameter[9] = new SQLiteParameter(@"@FTP_Password", FTP_Password.Trim());
                parameter[10] = new SQLiteParameter(@"@Passive_Mode", Passive_Mode.Trim());
                parameter[11] = new SQLiteParameter(@"@FTP_Path", FTP_Path.Trim());

                // The whole array goes to the inherited helper in a single call.
                this.SQLInsert_Update_Delete_Data(SQL, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parameter = null;
            }
        }


        /// <summary>
        /// Overwrites the application-data job with the same conversions and trimming as the
        /// insert. With no WHERE clause, the new values land on every row of
        /// Backup_Application_Data.
        /// </summary>
        public void Backup_Application_Data_Update(string Backup_name, string Backup_path, string Schedule_frequency,
            string Schedule_DateTime, string RemoveOlderThan, string Backup_Format_ID, string Backup_Location_ID,
            string FTP_Host, string FTP_User, string FTP_Password, string Passive_Mode, string FTP_Path)
        {
            SQLiteParameter[] parameter = new SQLiteParameter[12];
            try
            {
                // No WHERE clause follows FTP_Path, so every row in the table is matched.
                string SQL = " UPDATE Backup_Application_Data SET Backup_name=@Backup_name, "+
                    " Backup_path=@Backup_path, "+
                    " Schedule_frequency=@Schedule_frequency, "+
                    " Schedule_DateTime=@Schedule_DateTime, "+
                    " RemoveOlderThan=@RemoveOlderThan, "+
                    " Backup_Format_ID=@Backup_Format_ID, "+
                    " Backup_Location_ID=@Backup_Location_ID, "+
                    " FTP_Host=@FTP_Host, "+
                    " FTP_User=@FTP_User," +
                    " FTP_Password=@FTP_Password," +
                    " Passive_Mode=@Passive_Mode," +
                    " FTP_Path=@FTP_Path";

                parameter[0] = new SQLiteParameter(@"@Backup_name", Backup_name);
                parameter[1] = new SQLiteParameter(@"@Backup_path", Backup_path);
                parameter[2] = new SQLiteParameter(@"@Schedule_frequency", Schedule_frequency);
                parameter[3] = new SQLiteParameter(@"@Schedule_DateTime",Convert.ToDateTime(Schedule_DateTime));
                parameter[4] = new SQLiteParameter(@"@RemoveOlderThan", RemoveOlderThan);
                parameter[5] = new SQLiteParameter(@"@Backup_Format_ID", Backup_Format_ID);
                parameter[6] = new SQLiteParameter(@"@Backup_Location_ID", Backup_Location_ID);
                parameter[7] = new SQLiteParameter(@"@FTP_Host", FTP_Host);
                parameter[8] = new SQLiteParameter(@"@FTP_User", FTP_User);
                parameter[9] = new SQLiteParameter(@"@FTP_Password", FTP_Password.Trim());
                parameter[10] = new SQLiteParameter(@"@Passive_Mode", Passive_Mode.Trim());
                parameter[11] = new SQLiteParameter(@"@FTP_Path", FTP_Path.Trim());

                this.SQLInsert_Update_Delete_Data(SQL, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parameter = null;
            }
        }

        /// <summary>
        /// Inserts the first application-data job or, when any row already exists, overwrites all
        /// rows with these values. This keeps the table at one row when no other code writes to it.
        /// </summary>
        public void Backup_Application_Data_Insert_update(string Backup_name, string Backup_path, string Schedule_frequency,
            string Schedule_DateTime, string RemoveOlderThan, string Backup_Format_ID, string Backup_Location_ID,
            string FTP_Host, string FTP_User, string FTP_Password, string Passive_Mode, string FTP_Path)
        {

            try
            {
                // Exists counts rows, so any row at all sends the call to the update branch.
                if (Backup_Application_Data_Exists())
                {
                     Backup_Application_Data_Update(Backup_name, Backup_path, Schedule_frequency,
            Schedule_DateTime, RemoveOlderThan, Backup_Format_ID, Backup_Location_ID,
            FTP_Host, FTP_User, FTP_Password, Passive_Mode, FTP_Path);
                }
                else
                {
                    Backup_Application_Data_Insert(Backup_name, Backup_path, Schedule_frequency,
            Schedule_DateTime, RemoveOlderThan, Backup_Format_ID, Backup_Location_ID,
            FTP_Host, FTP_User, FTP_Password, Passive_Mode, FTP_Path);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region *********** Backup / Restore ***********
        /// <summary>
        /// Copies fifteen tables into one DataSet through a single adapter whose CommandText is
        /// swapped before each Fill. The first eleven are stored as Table to Table10 in a fixed
        /// order and the last four under their own names. Application_Restore_TableName depends on
        /// that order, so a new table must either be appended under its own name or be added to
        /// both lists at the same position.
        /// </summary>
        public DataSet Application_Backup()
        {
            try
            {

                // The connection is never opened explicitly here; each Fill opens and closes it.
                using (SQLiteConnection sqliteConnection = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                    {
                        sqliteCommand.CommandType = CommandType.Text;

                        using (SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCommand))
                        {
                            using (DataSet dsData = new DataSet())
                            {
                                // Each query reads a whole table with all its columns, so the
                                // backup follows the current schema without naming columns.
                                string strSQL_Backup_Source_Error = "Select * from Backup_Source_Error";
                                string strSQL_Bakup_list = "Select * from Bakup_list";
                                string strSQL_Bakup_Source = "Select * from Bakup_Source";
                                string strSQL_Bookmarks_doc = "Select * from Bookmarks_doc";
                                string strSQL_Doc_Comments = "Select * from Doc_Comments";
                                string strSQL_FTP_Upload_List = "Select * from FTP_Upload_List";
                                string strSQL_Label_Documents = "Select * from Label_Documents";
                                string strSQL_Label_Master = "Select * from Label_Master";
                                string strSQL_Reports_Track = "Select * from Reports_Track";
                                string strSQL_Reports_Track_Settings = "Select * from Reports_Track_Settings";
                                string strSQL_Backup_Application_Data = "Select * from Backup_Application_Data";
                                string strSQL_Sync_List = "Select * from Sync_List";
                                string strSQL_Friends_Master = "Select * from Friends_Master";
                                string strSQL_Message_Details = "Select * from Message_Details";
                                string strSQL_Message_Attachment = "Select * from Message_Attachment";

                                sqliteCommand.CommandText = strSQL_Backup_Source_Error;
                                sqliteDataAdapter.Fill(dsData, "Table");

                                sqliteCommand.CommandText = strSQL_Bakup_list;
                                sqliteDataAdapter.Fill(dsData, "Table1");

                                sqliteCommand.CommandText = strSQL_Bakup_Source;
                                sqliteDataAdapter.Fill(dsData, "Table2");

                                sqliteCommand.CommandText = strSQL_Bookmarks_doc;
                                sqliteDataAdapter.Fill(dsData, "Table3");

                                sqliteCommand.CommandText = strSQL_Doc_Comments;
                                sqliteDataAdapter.Fill(dsData, "Table4");

                                sqliteCommand.CommandText = strSQL_FTP_Upload_List;
                                sqliteDataAdapter.Fill(dsData, "Table5");

                                sqliteCommand.CommandText = strSQL_Label_Documents;
                                sqliteDataAdapter.Fill(dsData, "Table6");

                                sqliteCommand.CommandText = strSQL_Label_Master;
                                sqliteDataAdapter.Fill(dsData, "Table7");

                                sqliteCommand.CommandText = strSQL_Reports_Track;
                                sqliteDataAdapter.Fill(dsData, "Table8");

                                sqliteCommand.CommandText = strSQL_Reports_Track_Settings;
                                sqliteDataAdapter.Fill(dsData, "Table9");

                                sqliteCommand.CommandText = strSQL_Backup_Application_Data;
                                sqliteDataAdapter.Fill(dsData, "Table10");

                                sqliteCommand.CommandText = strSQL_Sync_List;
                                // From here on, tables are stored under their own names, which
                                // Application_Restore_TableName passes through unchanged.
                                sqliteDataAdapter.Fill(dsData, "Sync_List");


                                sqliteCommand.CommandText = strSQL_Friends_Master;
                                sqliteDataAdapter.Fill(dsData, "Friends_Master");

                                sqliteCommand.CommandText = strSQL_Message_Details;
                                sqliteDataAdapter.Fill(dsData, "Message_Details");

                                sqliteCommand.CommandText = strSQL_Message_Attachment;
                                sqliteDataAdapter.Fill(dsData, "Message_Attachment");

                                sqliteDataAdapter.Dispose();

                                return dsData;
                            }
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
        /// Inserts every row of dtData into the named table on the caller's connection and
        /// transaction, using an INSERT that SQLiteCommandBuilder derives from the table's columns.
        /// Column names in dtData must match the table, and strTableName is concatenated into the
        /// SQL as is.
        /// </summary>
        public void Application_Restore_UpdateTable_BKP(string strTableName, DataTable dtData, SQLiteConnection cnn, SQLiteTransaction trn)
        {

            using (SQLiteDataAdapter sda = new SQLiteDataAdapter())
            {
                using (SQLiteCommand cmdQry = cnn.CreateCommand())
                {
                    cmdQry.Transaction = trn;

                    // Where 1 = 2 returns no rows, only the column schema the builder needs to
                    // generate the INSERT.
                    cmdQry.CommandText = "Select * from " + strTableName + " Where 1 = 2";
                    sda.SelectCommand = cmdQry;

                    using (SQLiteCommandBuilder cmdBuilder = new SQLiteCommandBuilder())
                    {
                        cmdBuilder.DataAdapter = sda;

                        // The generated insert is cloned so that it stays the adapter's
                        // InsertCommand after the builder is detached on the next line.
                        using (SQLiteCommand cmd = sda.InsertCommand = (SQLiteCommand)(cmdBuilder.GetInsertCommand()).Clone())
                        {
                            cmdBuilder.DataAdapter = null;

                            // AcceptChanges marks every row Unchanged, which SetAdded requires.
                            // SetAdded then marks each row Added, so Update issues one INSERT per
                            // row whatever state the rows were in when they were read.
                            dtData.AcceptChanges();

                            foreach (DataRow dr in dtData.Rows)
                            {
                                dr.SetAdded();
                            }

                            // Update runs the cloned INSERT once per Added row; a failure on any
                            // row throws, and rolling back is left to the caller's transaction.
                            sda.Update(dtData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the contents of one known table with the rows of dtData, using the caller's
        /// command, which already carries the restore transaction. It deletes all existing rows,
        /// then inserts each backup row with its original ID so that references between tables
        /// still line up. A name that matches no branch, such as Reports_Track, changes nothing.
        /// </summary>
        public void Application_Restore_UpdateTable(string strTableName, DataTable dtData, SQLiteCommand cmd)
        {
            // Clears parameters left over from the previous table, since the same command object
            // is reused for the whole restore.
            cmd.Parameters.Clear();
            if (strTableName.Trim() == "Backup_Source_Error")
            {
                // Deleting first makes the restore a replacement rather than a merge; inserting
                // the saved IDs into a non-empty table could collide with existing rows.
                cmd.CommandText = "Delete from Backup_Source_Error";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Backup_Source_Error(ID,Backup_Source_ID,Error_Path,Error_msg,Date1) values(@ID,@Backup_Source_ID,@Error_Path,@Error_msg,@Date1)";
                    // Values are bound as trimmed text, so a DBNull column becomes an empty string
                    // through ToString, while Date1 keeps its raw value.
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_Source_ID", dr["Backup_Source_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Error_Path", dr["Error_Path"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Error_msg", dr["Error_msg"].ToString().Trim()));
                    // Dates are stored in UTC and restored as they were saved.
                    cmd.Parameters.Add(new SQLiteParameter("@Date1", dr["Date1"]));
                    
                    cmd.ExecuteNonQuery();
                }
            }

            // Jobs are restored with their original IDs, which the restored Bakup_Source and
            // FTP_Upload_List rows refer to.
            if (strTableName.Trim() == "Bakup_list")
            {
                cmd.CommandText = "Delete from Bakup_list";
                cmd.ExecuteNonQuery();

                string SQL = " INSERT INTO Bakup_list (ID,Backup_name,Backup_path, " +
                    " Job_Type, Schedule_frequency,Schedule_DateTime,RemoveOlderThan,Backup_Format_ID,Backup_Location_ID,FTP_Host,"+
                    "FTP_User,FTP_Password,Passive_Mode,FTP_Path,Date1)" +
                "VALUES(@ID,@Backup_name,@Backup_path, " +
                    " @Job_Type, @Schedule_frequency, @Schedule_DateTime,@RemoveOlderThan,@Backup_Format_ID,@Backup_Location_ID,@FTP_Host,"+
                    "@FTP_User,@FTP_Password,@Passive_Mode,@FTP_Path,@Date1)";

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_name", dr["Backup_name"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_path", dr["Backup_path"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Job_Type", dr["Job_Type"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Schedule_frequency", dr["Schedule_frequency"].ToString().Trim()));
                    // Convert.ToDateTime throws InvalidCastException on DBNull, so a job row
                    // without Schedule_DateTime aborts the whole restore and the transaction rolls
                    // back.
                    cmd.Parameters.Add(new SQLiteParameter("@Schedule_DateTime",Convert.ToDateTime( dr["Schedule_DateTime"])));
                    cmd.Parameters.Add(new SQLiteParameter("@RemoveOlderThan",dr["RemoveOlderThan"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_Format_ID",dr["Backup_Format_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_Location_ID",dr["Backup_Location_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_Host",dr["FTP_Host"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_User", dr["FTP_User"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_Password",dr["FTP_Password"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Passive_Mode",dr["Passive_Mode"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_Path",dr["FTP_Path"].ToString().Trim()));
                    // Date1 is bound as saved, with no conversion, unlike Schedule_DateTime above.
                    cmd.Parameters.Add(new SQLiteParameter("@Date1", dr["Date1"]));
                    cmd.ExecuteNonQuery();
                }
            }

            if (strTableName.Trim() == "Bakup_Source")
            {
                cmd.CommandText = "Delete from Bakup_Source";
                cmd.ExecuteNonQuery();

                string SQL = "INSERT INTO Bakup_Source (ID," +
                    "Bakup_list_ID,Source_Path," +
                    "Date2) VALUES(@ID,@Bakup_list_ID,@Source_Path,@Date2)";
                // Sources keep their original ID and Bakup_list_ID, so they reattach to the jobs
                // restored from the Bakup_list table.
                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Bakup_list_ID", dr["Bakup_list_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Source_Path", dr["Source_Path"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Date2", dr["Date2"]));
                    cmd.ExecuteNonQuery();
                }
            }

            if (strTableName.Trim() == "Bookmarks_doc")
            {
                cmd.CommandText = "Delete from Bookmarks_doc";
                cmd.ExecuteNonQuery();

                // Bookmarks keep their Outlook folder entry and store IDs as trimmed text, with
                // DBNull becoming an empty string.
                string SQL = "Insert into Bookmarks_doc(ID,Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention,Date1) values(@ID,@Path,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention,@Date1)";

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Path", dr["Path"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", dr["Doc_Type_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", dr["OutlookFolderEntryID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", dr["OutlookFolderStoreID"].ToString().Trim()));                 
                    // File_Extention is recomputed from Path instead of being read from the
                    // backup. For a path ending in report.PDF, GetExtension gives .PDF and
                    // removing the dot leaves PDF; a path with no extension gives an empty string.
                    cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(dr["Path"].ToString().Trim()).Replace(".", "")));

                    cmd.Parameters.Add(new SQLiteParameter("@Date1", dr["Date1"]));

                    cmd.ExecuteNonQuery();
                }
            }
            if (strTableName.Trim() == "Doc_Comments")
            {
                cmd.CommandText = "Delete from Doc_Comments";
                cmd.ExecuteNonQuery();

                // Comments are restored trimmed, so any leading or trailing whitespace in a saved
                // comment is lost.
                string SQL = "Insert into Doc_Comments(ID,Path,Comments,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention,Date1) values(@ID,@Path,@Comments,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention,@Date1)";

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Path", dr["Path"].ToString().Trim()));                
                    cmd.Parameters.Add(new SQLiteParameter("@Comments", dr["Comments"].ToString().Trim()));                
                    cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", dr["Doc_Type_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", dr["OutlookFolderEntryID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", dr["OutlookFolderStoreID"].ToString().Trim()));
                    // Same extension derivation as for Bookmarks_doc: the text after the last dot
                    // of Path, without the dot.
                    cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(dr["Path"].ToString().Trim()).Replace(".","")));
                    cmd.Parameters.Add(new SQLiteParameter("@Date1", dr["Date1"]));
                    cmd.ExecuteNonQuery();
                }
            }



            if (strTableName.Trim() == "FTP_Upload_List")
            {
                cmd.CommandText = "Delete from FTP_Upload_List";
                cmd.ExecuteNonQuery();
            }

            if (strTableName.Trim() == "Label_Master")
            {
                cmd.CommandText = "Delete from Label_Master";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    // Labels are keyed by Label_ID, and P_Label_ID is restored as text, so an
                    // empty parent becomes an empty string rather than null.
                    string SQL = "Insert into  Label_Master(Label_ID,Label_Name,P_Label_ID," +
                        "Created_date) values(@Label_ID,@Label_Name,@P_Label_ID,@Created_date)";
                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SQLiteParameter("@Label_ID", dr["Label_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Label_Name", dr["Label_Name"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", dr["P_Label_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Created_date", dr["Created_date"]));

                    cmd.ExecuteNonQuery();
                }
            }

            // Label_Documents rows point to labels through Label_ID, which keeps its original
            // value in the Label_Master branch.
            if (strTableName.Trim() == "Label_Documents")
            {
                cmd.CommandText = "Delete from Label_Documents";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    string SQL = "Insert into Label_Documents(ID,Label_ID, Path,"+
                "Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention," +
                "Date1) values(@ID,@Label_ID, @Path,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention,@Date1)";
                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Label_ID", dr["Label_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Path", dr["Path"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", dr["Doc_Type_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", dr["OutlookFolderEntryID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", dr["OutlookFolderStoreID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(dr["Path"].ToString().Trim()).Replace(".", "")));
                    cmd.Parameters.Add(new SQLiteParameter("@Date1", dr["Date1"]));
                    cmd.ExecuteNonQuery();
                }
            }

            if (strTableName.Trim() == "Backup_Application_Data")
            {
                cmd.CommandText = "Delete from Backup_Application_Data";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    // Date1 is not part of this insert, so that column is left to the table rather
                    // than restored from the backup.
                    string SQL = "INSERT INTO Backup_Application_Data ( " +
                                  "ID, " +
                                  "Backup_name, " +
                                  "Backup_path, " +
                                  "Schedule_frequency, " +
                                  "Schedule_DateTime, " +
                                  "RemoveOlderThan, " +
                                  "Backup_Format_ID, " +
                                  "Backup_Location_ID, " +
                                  "FTP_Host, " +
                                  "FTP_User, " +
                                  "FTP_Password, " +
                                  "Passive_Mode, " +
                                  "FTP_Path " +
                              ") " +
                              "VALUES " +
                              "( " +
                              "@ID, " +
                              "@Backup_name, " +
                              "@Backup_path, " +
                              "@Schedule_frequency, " +
                              "@Schedule_DateTime, " +
                              "@RemoveOlderThan, " +
                              "@Backup_Format_ID, " +
                              "@Backup_Location_ID, " +
                              "@FTP_Host, " +
                              "@FTP_User, " +
                              "@FTP_Password, " +
                              "@Passive_Mode, " +
                              "@FTP_Path " +
                              ")";

                    cmd.CommandText = SQL;

                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_name", dr["Backup_name"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_path", dr["Backup_path"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Schedule_frequency", dr["Schedule_frequency"].ToString().Trim()));
                    // Same DBNull rule as in the Bakup_list branch: a missing schedule time throws
                    // InvalidCastException and rolls back the restore.
                    cmd.Parameters.Add(new SQLiteParameter("@Schedule_DateTime", Convert.ToDateTime(dr["Schedule_DateTime"])));
                    cmd.Parameters.Add(new SQLiteParameter("@RemoveOlderThan", dr["RemoveOlderThan"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_Format_ID", dr["Backup_Format_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Backup_Location_ID", dr["Backup_Location_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_Host",dr["FTP_Host"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_User", dr["FTP_User"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_Password", dr["FTP_Password"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Passive_Mode",dr["Passive_Mode"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FTP_Path", dr["FTP_Path"].ToString().Trim()));
                
                    cmd.ExecuteNonQuery();
                }
            }

            if (strTableName.Trim() == "Sync_List")
            {
                cmd.CommandText = "Delete from Sync_List";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    // The column list spells Sourcepath while the row column read below is
                    // SourcePath; SQLite column names are case-insensitive.
                    string SQL = "INSERT INTO Sync_List(ID,Sourcepath,Destnationpath,SyncOption,"+ 
                        "FilterFormat,IsImage,IsVideo,IsSpreadsheet, "+
		                    "IsPresentation,IsDocuments,IsAudio,IsWebpage,IsOthers,FileOtherExtention, "+
                            "DateType,DateFrom,DateTo,IsBookmark, "+
		                    "IsLabel,IsComment,IsSubFolders,CreatedOn,LastSyncDate) "+
"			 VALUES(@ID,@SourcePath,@DestnationPath,@SyncOption,@FilterFormat,@IsImage,@IsVideo,@IsSpreadsheet, "+
		                    "@IsPresentation,@IsDocuments,@IsAudio,@IsWebpage,@IsOthers,@FileOtherExtention, "+
                            "@DateType,@DateFrom,@DateTo,@IsBookmark, "+
		                    "@IsLabel,@IsComment,@IsSubFolders,@CreatedOn,@LastSyncDate)";


                    cmd.CommandText = SQL;

                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@SourcePath", dr["SourcePath"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@DestnationPath", dr["DestnationPath"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@SyncOption", dr["SyncOption"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@FilterFormat", dr["FilterFormat"].ToString().Trim()));
                    // Convert.ToBoolean accepts booleans, numbers and "True"/"False" text but
                    // throws on DBNull, so every flag column must hold a value.
                    cmd.Parameters.Add(new SQLiteParameter("@IsImage", Convert.ToBoolean( dr["IsImage"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsVideo", Convert.ToBoolean( dr["IsVideo"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsSpreadsheet", Convert.ToBoolean( dr["IsSpreadsheet"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsPresentation", Convert.ToBoolean( dr["IsPresentation"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsDocuments",  Convert.ToBoolean( dr["IsDocuments"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsAudio",Convert.ToBoolean( dr["IsAudio"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsWebpage", Convert.ToBoolean( dr["IsWebpage"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsOthers", Convert.ToBoolean( dr["IsOthers"])));
                    cmd.Parameters.Add(new SQLiteParameter("@FileOtherExtention", dr["FileOtherExtention"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@DateType", dr["DateType"].ToString().Trim()));
                    // An empty date is detected through ToString, so both DBNull and an empty
                    // string bind null instead of failing in Convert.ToDateTime.
                    if (string.IsNullOrEmpty(dr["DateFrom"].ToString()))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@DateFrom", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@DateFrom", Convert.ToDateTime(dr["DateFrom"])));
                    }
                    if (string.IsNullOrEmpty(dr["DateTo"].ToString()))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@DateTo", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@DateTo", Convert.ToDateTime(dr["DateTo"])));
                    }
                    cmd.Parameters.Add(new SQLiteParameter("@IsBookmark",Convert.ToBoolean( dr["IsBookmark"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsLabel",Convert.ToBoolean( dr["IsLabel"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsComment",Convert.ToBoolean( dr["IsComment"])));
                    cmd.Parameters.Add(new SQLiteParameter("@IsSubFolders", Convert.ToBoolean( dr["IsSubFolders"])));
                    // CreatedOn is bound raw, so a DBNull value passes through as a database null.
                    cmd.Parameters.Add(new SQLiteParameter("@CreatedOn",dr["CreatedOn"]));
                    // LastSyncDate keeps its raw value when present, while DateFrom and DateTo are
                    // first parsed to DateTime.
                    if (string.IsNullOrEmpty(dr["LastSyncDate"].ToString()))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@LastSyncDate", null));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@LastSyncDate", dr["LastSyncDate"]));
                    }
                    cmd.ExecuteNonQuery();
                }
            }

            // Friends are restored with their original IDs, and all four columns become trimmed
            // text.
            if (strTableName.Trim() == "Friends_Master")
            {
                cmd.CommandText = "Delete from Friends_Master";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    string SQL = "INSERT INTO Friends_Master(ID,Name,IPAddress,Email)VALUES(@ID,@Name,@IPAddress,@Email)";
                    cmd.CommandText = SQL;

                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Name", dr["Name"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@IPAddress", dr["IPAddress"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Email", dr["Email"].ToString().Trim()));
                    
                    cmd.ExecuteNonQuery();
                }
            }

            if (strTableName.Trim() == "Message_Details")
            {
                cmd.CommandText = "Delete from Message_Details";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    // MessageDate keeps its raw value; Attachment and LinkID are restored as
                    // trimmed text, so DBNull becomes an empty string.
                    string SQL = "INSERT INTO Message_Details(ID,MessageType,IPAddress,"+ 
                        "MessageContent,MessageDate,Attachment,LinkID) "+
            "VALUES(@ID,@MessageType,@IPAddress,"+
              "@MessageContent,@MessageDate,@Attachment,@LinkID) ";
                    cmd.CommandText = SQL;
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@MessageType", dr["MessageType"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@IPAddress", dr["IPAddress"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@MessageContent", dr["MessageContent"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@MessageDate",dr["MessageDate"]));
                    cmd.Parameters.Add(new SQLiteParameter("@Attachment", dr["Attachment"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@LinkID",dr["LinkID"].ToString().Trim()));
                    
                    cmd.ExecuteNonQuery();
                }
            }

            // Attachments refer to messages through Message_ID, which matches the original
            // Message_Details IDs restored in the previous branch.
            if (strTableName.Trim() == "Message_Attachment")
            {
                cmd.CommandText = "Delete from Message_Attachment";
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dtData.Rows)
                {
                    cmd.CommandText = "Insert into Message_Attachment(ID,Message_ID,Path) values(@ID,@Message_ID,@Path)";
                    cmd.Parameters.Add(new SQLiteParameter("@ID", dr["ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Message_ID", dr["Message_ID"].ToString().Trim()));
                    cmd.Parameters.Add(new SQLiteParameter("@Path", dr["Path"].ToString().Trim()));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The real name of a table in a backup file: the first eleven are saved as "Table" to
        /// "Table10" (see Application_Backup), the others under their own names.
        /// </summary>
        private static string Application_Restore_TableName(string strTableName)
        {
            // The position in this array is the number after Table in Application_Backup's names,
            // so its order must match the Fill order there.
            string[] arrNames = { "Backup_Source_Error", "Bakup_list", "Bakup_Source", "Bookmarks_doc", "Doc_Comments",
                "FTP_Upload_List", "Label_Documents", "Label_Master", "Reports_Track", "Reports_Track_Settings", "Backup_Application_Data" };
            // The bare name Table carries no number, so it is matched separately and maps to index
            // 0, Backup_Source_Error.
            if (strTableName == "Table")
            {
                return arrNames[0];
            }
            int intIndex;
            // For Table3, Substring(5) is 3, which maps to Bookmarks_doc, and Table10 maps to
            // Backup_Application_Data. A name whose suffix is not a number below 11, such as
            // Sync_List, falls through.
            if (strTableName.StartsWith("Table") && int.TryParse(strTableName.Substring(5), out intIndex) && intIndex < arrNames.Length)
            {
                return arrNames[intIndex];
            }
            // Any other name is treated as the real table name.
            return strTableName;
        }

        /// <summary>Restores one table of a backup file; Backup_Grabber_dal adds the Download_* tables.</summary>
        protected virtual void Application_Restore_Table(string strTableName, DataTable dtData, SQLiteCommand cmd)
        {
            // Delegates to the shared replace logic; an override can handle extra table names and
            // call this method for the rest.
            Application_Restore_UpdateTable(strTableName, dtData, cmd);
        }

        //Restore
        public void Application_Restore(string strXML_FileName)
        {
            // Replaces the tables found in an XML backup inside one transaction on one connection,
            // mapping each table's name back to its real name and passing it to
            // Application_Restore_Table. Any exception, whether from reading the file or from any
            // table, rolls back every delete and insert, so the database keeps its previous
            // contents.
            try
            {

                using (SQLiteConnection sqliteConnection = new SQLiteConnection(strCon))
                {
                    // The connection is opened before BeginTransaction, which needs an open
                    // connection.
                    sqliteConnection.Open();

                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                    {
                        using (SQLiteTransaction trn = sqliteConnection.BeginTransaction())
                        {
                            try
                            {
                                // The command carries the transaction, so every delete and insert
                                // made through it joins that transaction.
                                sqliteCommand.Transaction = trn;
                                DataSet dsBackup = new DataSet();
                                // ReadSchema loads the schema written inline in the file, so
                                // columns come back with their saved types rather than as plain
                                // strings.
                                dsBackup.ReadXml(strXML_FileName, XmlReadMode.ReadSchema);
                                // Tables are restored in the order they appear in the file; for a
                                // DataSet from Application_Backup, that is its Fill order.
                                foreach (DataTable dt in dsBackup.Tables)
                                {
                                    Application_Restore_Table(Application_Restore_TableName(dt.TableName), dt, sqliteCommand);
                                }
                                // Commit runs only after every table has been restored without an
                                // exception.
                                trn.Commit();
                            }
                            catch (Exception ex)
                            {
                                // Rollback also undoes the deletes, so a failing file does not
                                // leave tables emptied.
                                trn.Rollback();
                                throw ex;
                            }
                            finally
                            {
                                // The connection is closed in finally, after Commit or Rollback
                                // has run.
                                sqliteConnection.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            
        }
        
        #endregion
        /// <summary>
        /// Adds nothing to the base disposal and only forwards the flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }

    
}
