/*
 * Stores and reads folder-sync settings, sync error records, and the labels, comments and
 * bookmarks attached to file paths, all in a local SQLite database. Each public method opens its
 * own connection from a connection string and closes it before returning, so no connection or
 * transaction is held between calls. Sync list rows go through insert, update, delete and view
 * methods, and error rows hang off them through Sync_List_ID. The descriptor and offline-sync
 * methods move metadata between path roots: the descriptor query rewrites source paths to a
 * destination root for export, and the offline-sync methods write incoming labels, comments and
 * bookmarks back into the database. Multi-row writes share one command and one transaction, so
 * every step of a batch is committed together or none is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MelriNix.Classes.Entity;
using MelriNix.Classes.dbProviders;
using System.IO;
using System.Data.SqlClient;
using System.ComponentModel;

namespace MelriNix.Classes.dbLayer
{
   /// <summary>
   /// Data-access class built on MiddleTire, whose strCon, GetDataSet,
   /// SQLInsert_Update_Delete_Data, ExecScalar_Return_Identity, GetPercentage and _Inserted_Count
   /// it uses. Some methods take their connection string from a fresh DatabaseLayer_SQLite instead
   /// of the inherited strCon.
   /// </summary>
   public class SyncManager_dbl : MiddleTire
    {
        

        /// <summary>
        /// Adds one Sync_List row from the given settings and returns the value that
        /// ExecScalar_Return_Identity reads through the same command after the insert. DateFrom and
        /// DateTo are untyped: null is stored as a null parameter, and any other value goes through
        /// Convert.ToDateTime, which throws for values it cannot convert.
        /// </summary>
        public int Sync_List_Insert(string Sourcepath, string Destnationpath, int SyncOption, int FilterFormat, bool IsImage, bool IsVideo, bool IsSpreadsheet, bool IsPresentation, bool IsDocuments, bool IsAudio, bool IsWebpage, bool IsOthers, string FileOtherExtention, int DateType, object DateFrom, object DateTo, bool IsBookmark, bool IsLabel, bool IsComment, bool IsSubFolders)
        {
            DatabaseLayer_SQLite dbl = new DatabaseLayer_SQLite();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(dbl.strCon))
                {
                    // SQLite binds named parameters by name, so the order of the Parameters.Add
                    // calls below need not follow this column list, but every @name here must be
                    // added or the insert fails.
                    string strQuery = "INSERT INTO Sync_List(Sourcepath,Destnationpath,SyncOption,FilterFormat,IsImage,IsVideo,IsSpreadsheet, " +
                   "IsPresentation,IsDocuments,IsAudio,IsWebpage,IsOthers,FileOtherExtention,DateType,DateFrom,DateTo,IsBookmark, " +
                   "IsLabel,IsComment,IsSubFolders) VALUES(@SourcePath,@DestnationPath,@SyncOption,@FilterFormat,@IsImage,@IsVideo,@IsSpreadsheet, " +
                   "@IsPresentation,@IsDocuments,@IsAudio,@IsWebpage,@IsOthers,@FileOtherExtention, " +
                   "@DateType,@DateFrom,@DateTo,@IsBookmark,@IsLabel,@IsComment,@IsSubFolders)";

                    using (SQLiteCommand cmd = new SQLiteCommand(strQuery, conn))
                    {

                        // The connection is opened before the parameters are bound, because both
                        // ExecuteNonQuery and the identity read after it need it open.
                        conn.Open();
                        try
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.Add(new SQLiteParameter("@SourcePath", Sourcepath));
                            cmd.Parameters.Add(new SQLiteParameter("@DestnationPath", Destnationpath));
                            cmd.Parameters.Add(new SQLiteParameter("@SyncOption", SyncOption));
                            cmd.Parameters.Add(new SQLiteParameter("@FilterFormat", FilterFormat));
                            cmd.Parameters.Add(new SQLiteParameter("@IsImage", IsImage));
                            cmd.Parameters.Add(new SQLiteParameter("@IsVideo", IsVideo));
                            cmd.Parameters.Add(new SQLiteParameter("@IsSpreadsheet", IsSpreadsheet));
                            cmd.Parameters.Add(new SQLiteParameter("@IsPresentation", IsPresentation));
                            cmd.Parameters.Add(new SQLiteParameter("@IsDocuments", IsDocuments));
                            cmd.Parameters.Add(new SQLiteParameter("@IsAudio", IsAudio));
                            cmd.Parameters.Add(new SQLiteParameter("@IsWebpage", IsWebpage));
                            cmd.Parameters.Add(new SQLiteParameter("@IsOthers", IsOthers));
                            cmd.Parameters.Add(new SQLiteParameter("@FileOtherExtention", FileOtherExtention));
                            cmd.Parameters.Add(new SQLiteParameter("@DateType", DateType));

                            // A null argument is passed on as a parameter with no value, so the
                            // column is written as NULL rather than being converted.
                            if (DateFrom == null)
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@DateFrom", null));
                            }
                            else
                            {
                                // Convert.ToDateTime accepts a DateTime as is and parses a string
                                // with the current culture, so a date string must be in a format
                                // that culture understands.
                                cmd.Parameters.Add(new SQLiteParameter("@DateFrom", Convert.ToDateTime(DateFrom)));
                            }

                            if (DateTo == null)
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@DateTo", null));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@DateTo", Convert.ToDateTime(DateTo)));
                            }
                            
                            
                            cmd.Parameters.Add(new SQLiteParameter("@IsBookmark", IsBookmark));
                            cmd.Parameters.Add(new SQLiteParameter("@IsLabel", IsLabel));
                            cmd.Parameters.Add(new SQLiteParameter("@IsComment", IsComment));
                            cmd.Parameters.Add(new SQLiteParameter("@IsSubFolders", IsSubFolders));

                            cmd.ExecuteNonQuery();

                            // The identity is read while the connection is still open; the finally
                            // block closes it only after this value has been computed.
                            return dbl.ExecScalar_Return_Identity(cmd);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            conn.Close();
                        }

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            
        }
        /// <summary>
        /// Overwrites every setting of the Sync_List row whose ID matches and stamps UpdatedOn. An
        /// ID with no matching row updates nothing and raises no error. Dates follow the same null
        /// and Convert.ToDateTime rules as the insert.
        /// </summary>
        public void Sync_List_Update(int ID, string Sourcepath, string Destnationpath, int SyncOption, int FilterFormat, bool IsImage, bool IsVideo, bool IsSpreadsheet, bool IsPresentation, bool IsDocuments, bool IsAudio, bool IsWebpage, bool IsOthers, string FileOtherExtention, int DateType, object DateFrom, object DateTo, bool IsBookmark, bool IsLabel, bool IsComment, bool IsSubFolders)
        {
            DatabaseLayer_SQLite dbl = new DatabaseLayer_SQLite();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(dbl.strCon))
                {
                    // UpdatedOn comes from SQLite's datetime('now'), which is UTC text, not a
                    // value from the caller.
                    string strQuery = "UPDATE Sync_List SET Sourcepath=@SourcePath,Destnationpath=@DestnationPath,SyncOption=@SyncOption, " +
                    "FilterFormat=@FilterFormat,IsImage=@IsImage,IsVideo=@IsVideo,IsSpreadsheet=@IsSpreadsheet,  " +
                    "IsPresentation=@IsPresentation,IsDocuments=@IsDocuments,IsAudio=@IsAudio,IsWebpage=@IsWebpage, " +
                    "IsOthers=@IsOthers,FileOtherExtention=@FileOtherExtention,DateType=@DateType,DateFrom=@DateFrom,  " +
                    "DateTo=@DateTo,IsBookmark=@IsBookmark,IsLabel=@IsLabel,IsComment=@IsComment,  " +
                    "UpdatedOn=datetime('now'),IsSubFolders=@IsSubFolders " +
                    "WHERE ID=@ID";
                    using (SQLiteCommand cmd = new SQLiteCommand(strQuery, conn))
                    {

                        conn.Open();
                        try
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.Add(new SQLiteParameter("@ID", ID));
                            cmd.Parameters.Add(new SQLiteParameter("@SourcePath", Sourcepath));
                            cmd.Parameters.Add(new SQLiteParameter("@DestnationPath", Destnationpath));
                            cmd.Parameters.Add(new SQLiteParameter("@SyncOption", SyncOption));
                            cmd.Parameters.Add(new SQLiteParameter("@FilterFormat", FilterFormat));
                            cmd.Parameters.Add(new SQLiteParameter("@IsImage", IsImage));
                            cmd.Parameters.Add(new SQLiteParameter("@IsVideo", IsVideo));
                            cmd.Parameters.Add(new SQLiteParameter("@IsSpreadsheet", IsSpreadsheet));
                            cmd.Parameters.Add(new SQLiteParameter("@IsPresentation", IsPresentation));
                            cmd.Parameters.Add(new SQLiteParameter("@IsDocuments", IsDocuments));
                            cmd.Parameters.Add(new SQLiteParameter("@IsAudio", IsAudio));
                            cmd.Parameters.Add(new SQLiteParameter("@IsWebpage", IsWebpage));
                            cmd.Parameters.Add(new SQLiteParameter("@IsOthers", IsOthers));
                            cmd.Parameters.Add(new SQLiteParameter("@FileOtherExtention", FileOtherExtention));
                            cmd.Parameters.Add(new SQLiteParameter("@DateType", DateType));
                             if (DateFrom == null)
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@DateFrom", null));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@DateFrom", Convert.ToDateTime(DateFrom)));
                            }

                            if (DateTo == null)
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@DateTo", null));
                            }
                            else
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@DateTo", Convert.ToDateTime(DateTo)));
                            }
                            cmd.Parameters.Add(new SQLiteParameter("@IsBookmark", IsBookmark));
                            cmd.Parameters.Add(new SQLiteParameter("@IsLabel", IsLabel));
                            cmd.Parameters.Add(new SQLiteParameter("@IsComment", IsComment));
                            cmd.Parameters.Add(new SQLiteParameter("@IsSubFolders", IsSubFolders));

                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            conn.Close();
                        }

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            
        }

        /// <summary>
        /// Removes a sync list together with its error rows in one transaction, so either both are
        /// deleted or neither is.
        /// </summary>
        public void Sync_List_Delete(int ID)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // If an exception is thrown before Commit, disposing the uncommitted
                        // transaction rolls back any delete already executed.
                        using (SQLiteTransaction dbTrans = conn.BeginTransaction())
                        {
                            // The error rows that point at this list are deleted before the list
                            // row itself.
                            cmd.CommandText = "Delete from Sync_List_Error where Sync_List_ID=@ID";
                            cmd.Parameters.Add(new SQLiteParameter("@ID", ID));
                            cmd.ExecuteNonQuery();
                            
                            // The same command is reused, so the old @ID binding is cleared before
                            // the second statement rebinds it.
                            cmd.Parameters.Clear();
                            cmd.CommandText = "Delete from Sync_List WHERE ID=@ID";
                            cmd.Parameters.Add(new SQLiteParameter("@ID", ID));
                            cmd.ExecuteNonQuery();


                            dbTrans.Commit();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception x)
            {
                throw x;
            }
        }
        /// <summary>
        /// Returns every sync list with its settings as display text, its raw numeric settings, and
        /// a marker for whether it has error rows. The sort column and direction are cleaned first,
        /// because they are joined into the SQL text and cannot be bound as parameters.
        /// </summary>
        public DataSet Sync_List_View(string strSortedColumn, string strSortedOrder)
        {
            try
            {
           
                // CASE turns stored codes into labels, and a code not listed gives NULL. The
                // ifnull columns repeat the raw codes with 0 for NULL, so both forms come back.
                // The left join yields one row per error, and distinct folds them back: a list
                // with ID 5 and three errors gives three identical rows with Sync_List_Error_ID 5
                // and ends as one, while a list with no errors gets 0.
                string strQuery = @"SELECT distinct Sync_List.ID,1 as UserID, SourcePath,DestnationPath,LastSyncDate, 
 CASE SyncOption
WHEN 0 THEN 'One-way'
WHEN 1 THEN 'Two-way'
END as SyncOption,

 CASE IsSubFolders
  WHEN 0 THEN 'No'
      WHEN 1 THEN 'Yes'
        END as IncludeSubDir,
      CASE FilterFormat
             WHEN 0 THEN 'All'
              WHEN 1 THEN 'Sync only following formats'
WHEN 2 THEN 'Don''t sync following formats'
 END as FilterFormat,
              CASE IsImage
              WHEN 1 THEN 'Yes'
            WHEN 0 THEN 'No'
              END as IsImage1,
              CASE IsVideo
              WHEN 1 THEN 'Yes'
            WHEN 0 THEN 'No'
              END as IsVideo1,
              CASE IsSpreadsheet
              WHEN 1 THEN 'Yes'
              WHEN 0 THEN 'No'
              END as IsSpreadsheet1,
           CASE IsPresentation
              WHEN 1 THEN 'Yes'
              WHEN 0 THEN 'No'
              END as IsPresentation1,
          CASE IsDocuments
              WHEN 1 THEN 'Yes'
              WHEN 0 THEN 'No'
              END as IsDocuments1,
             CASE IsAudio
              WHEN 1 THEN 'Yes'
            WHEN 0 THEN 'No'
              END as IsAudio1,
              CASE IsWebpage
              WHEN 1 THEN 'Yes'
              WHEN 0 THEN 'No'
              END as IsWebpage1,
              CASE IsOthers
              WHEN 1 THEN 'Yes'
             WHEN 0 THEN 'No'
              END as IsOthers1,
              FileOtherExtention,
              CASE DateType
              WHEN 1 THEN 'Modified Date'
   WHEN 2 THEN 'Created Date'
       WHEN 3 THEN 'Accessed Date'
         END as DateTypeFormat,DateFrom,DateTo, 
 CASE IsBookmark
              WHEN 1 THEN 'Yes'
              WHEN 0 THEN 'No'
              END as IsBookmark1,
              CASE IsComment
              WHEN 1 THEN 'Yes'
              WHEN 0 THEN 'No'
              END as IsComment1,
              CASE IsLabel
              WHEN 1 THEN 'Yes'
            WHEN 0 THEN 'No'
              END as IsLabel1,
              CreatedOn,UpdatedOn,ifnull(SyncOption,0) as SyncOption,ifnull(FilterFormat,0)as FilterFormat,
ifnull(DateType,0)as DateType,ifnull(IsImage,0)as IsImage,ifnull(IsVideo,0)as IsVideo,
ifnull(IsSpreadsheet,0)as IsSpreadsheet,ifnull(IsPresentation,0) as IsPresentation,
ifnull(IsDocuments,0) as IsDocuments,ifnull(IsAudio,0) as IsAudio,ifnull(IsWebpage,0) as IsWebpage,
ifnull(IsOthers,0) as IsOthers,ifnull(IsBookmark,0) as Bookmark,ifnull(IsComment,0)as Comment,ifnull(IsLabel,0) as Label , ifnull(IsSubFolders,0) as SubFolders ,
 ifnull(Sync_List_Error.Sync_List_ID,0)as Sync_List_Error_ID 
  FROM Sync_List left outer 
 join Sync_List_Error on 
 Sync_List.ID = Sync_List_Error.Sync_List_ID 
      order by " + SafeSortColumn(strSortedColumn) + " " + SafeSortOrder(strSortedOrder);
                // The query is run by the inherited GetDataSet, and its DataSet is returned as is.
                return GetDataSet(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only letters, digits, underscores and dots, so a column name such as
        /// "Sync_List.ID" passes unchanged while "ID; drop" becomes "IDdrop". Null gives an empty
        /// string.
        /// </summary>
        private static string SafeSortColumn(string strColumn)
        {
            if (strColumn == null)
                return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in strColumn)
            {
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns "DESC" only for "desc" in any letter case with surrounding spaces ignored; null
        /// and every other value give "ASC".
        /// </summary>
        private static string SafeSortOrder(string strOrder)
        {
            if (strOrder != null && strOrder.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase))
                return "DESC";
            return "ASC";
        }

        /// <summary>
        /// Records one error for a sync list. Each argument is trimmed first, so a null argument
        /// throws before any SQL runs.
        /// </summary>
        public void Sync_List_Error_Insert(string Sync_List_ID, string Error_Path, string Error_msg)
        {
            try
            {
                SQLInsert_Update_Delete_Data("Insert into Sync_List_Error(Sync_List_ID,Error_Path,Error_msg) values(@Sync_List_ID,@Error_Path,@Error_msg) ",
                    "@Sync_List_ID", Sync_List_ID.Trim(), "@Error_Path", Error_Path.Trim(), "@Error_msg", Error_msg.Trim());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Deletes all error rows of one sync list; the ID is trimmed, so null throws.
        /// </summary>
        public void Sync_List_Error_Delete(string Sync_List_ID)
        {
            try
            {
                SQLInsert_Update_Delete_Data("Delete from Sync_List_Error where Sync_List_ID=@Sync_List_ID", "@Sync_List_ID", Sync_List_ID.Trim());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Deletes error rows by their own IDs from a comma-separated list. Each piece is trimmed
        /// and stripped of single quotes, and only pieces that parse as integers are kept, so "'3',
        /// '7',x" becomes "3,7".
        /// </summary>
        public void Sync_List_Error_Delete_Multiple(string Sync_List_ID)
        {
            try
            {
                List<string> ids = new List<string>();
                foreach (string part in (Sync_List_ID ?? "").Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim().Trim('\''), out id))
                        ids.Add(id.ToString());
                }
                // The IDs are joined into the SQL text instead of bound, which only works because
                // every value has been reparsed as an integer above.
                String Query = "Delete from Sync_List_Error where ID in (" + string.Join(",", ids) + ")";
                SQLInsert_Update_Delete_Data(Query);

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public DataSet Sync_List_Error_Report(string ID)
        {
            try
            {
                // The WHERE on SL.id keeps only error rows that match an existing sync list, even
                // though the join is written as right outer.
                String Query = "select SLE.Error_Path as Path ,SLE.Error_msg as  'Error message',SLE.Date1 as 'Error date',SLE.ID   from Sync_List as SL "+
                    " right outer join  Sync_List_Error as SLE on SLE.sync_list_id=SL.id where SL.id=@id; "+
                    "select ifnull(SourcePath,'') as SourcePath,ifnull(DestnationPath,'')as DestnationPath from Sync_List where id=@id";
                return GetDataSet(Query, "@id",ID);

            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Existence check: the result holds at most one row, the ID of any error for the given
        /// sync list, and an empty table means the list has no errors.
        /// </summary>
        public DataSet Sync_List_Error_Report_Single(string ID)
        {
            try
            {
                String Query = "select id   from   Sync_List_Error  where Sync_List_ID=@id limit 1";
                return GetDataSet(Query, "@id", ID);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loads all bookmarks, comments, label-document links and label definitions into one
        /// DataSet with a table per source. The four queries run in turn through one command and
        /// one adapter, changing only the command text between fills.
        /// </summary>
        public DataSet Doc_Comments_Label_Bookmark_SyncList()
        {
            DataSet ds = new DataSet();
            DatabaseLayer_SQLite dbl = new DatabaseLayer_SQLite();
            try 
            {
              string strQBookmarks = "Select ID,Doc_Type_ID,Path,date1 from Bookmarks_doc";
              string strQComments = "Select ID, Doc_Type_ID,Path,comments,Date1 from Doc_Comments";
              string strQLabelDocuments = "SELECT LD.ID,LD.Doc_Type_ID,LD.Label_ID,LD.Path,date1 FROM Label_Documents LD left join Label_Master LM on LD.Label_ID =LM.Label_ID";
              // Labels are ordered by Label_ID.
              string strQLabelMaster = "Select Label_ID,Label_Name,P_Label_ID,Created_date from Label_Master order by Label_ID";
              using (SQLiteConnection conn = new SQLiteConnection(dbl.strCon))
              {
                  using (SQLiteCommand cmd = new SQLiteCommand(conn))
                  {
                      cmd.CommandType = CommandType.Text;
                      // The connection is never opened here; Fill opens a closed connection for
                      // each query and closes it again.
                      using (SQLiteDataAdapter adap = new SQLiteDataAdapter(cmd))
                      {
                          using (DataSet ds1 = new DataSet())
                          {
                          
                              // The table name given to Fill is the name callers find the rows
                              // under.
                              cmd.CommandText = strQBookmarks;
                              adap.Fill(ds1, "Bookmarks_doc");

                              cmd.CommandText = strQComments;
                              adap.Fill(ds1, "Doc_Comments");

                              cmd.CommandText = strQLabelDocuments;
                              adap.Fill(ds1, "Label_Documents");

                              cmd.CommandText = strQLabelMaster;
                              adap.Fill(ds1, "Label_Master");
                              adap.Dispose();
                              return ds1;
                          }
                      }
                  }
              }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ds.Dispose();
            }
        }
        /// <summary>
        /// Same four-table load as Doc_Comments_Label_Bookmark_SyncList, but bookmarks, comments
        /// and label links are limited to paths containing strPath anywhere, matched with LIKE,
        /// which SQLite treats as case-insensitive for ASCII letters.
        /// </summary>
        public DataSet Doc_Comments_Label_Bookmark_TransFiles(String strPath)
        {
            DataSet ds = new DataSet();
            DatabaseLayer_SQLite dbl = new DatabaseLayer_SQLite();
            try
            {
                string strQBookmarks = @"Select ID,Doc_Type_ID,Path,date1 from Bookmarks_doc where Path like @path";
                string strQComments = @"Select ID, Doc_Type_ID,Path,comments,Date1 from Doc_Comments where Path like @path";
                string strQLabelDocuments = @"SELECT LD.ID,LD.Doc_Type_ID,LD.Label_ID,LD.Path,date1 FROM Label_Documents LD left join Label_Master LM on LD.Label_ID =LM.Label_ID where Path like @path";
                string strQLabelMaster = "Select Label_ID,Label_Name,P_Label_ID,Created_date from Label_Master order by Label_ID";
                using (SQLiteConnection conn = new SQLiteConnection(dbl.strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using (SQLiteDataAdapter adap = new SQLiteDataAdapter(cmd))
                        {
                            using (DataSet ds1 = new DataSet())
                            {

                                cmd.CommandText = strQBookmarks;
                                // One @path binding, wrapped in % on both sides, serves the first
                                // three queries, since each of them refers to @path.
                                cmd.Parameters.Add(new SQLiteParameter("@path", "%" + strPath + "%"));
                                adap.Fill(ds1, "Bookmarks_doc");

                                cmd.CommandText = strQComments;
                                adap.Fill(ds1, "Doc_Comments");

                                cmd.CommandText = strQLabelDocuments;
                                adap.Fill(ds1, "Label_Documents");
                                // The label master query has no parameters, so the binding is
                                // dropped before it runs.
                                cmd.Parameters.Clear();
                                cmd.CommandText = strQLabelMaster;
                                adap.Fill(ds1, "Label_Master");
                                adap.Dispose();
                                return ds1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ds.Dispose();
            }
        }
        /// <summary>
        /// Builds the DataSet used to describe a source folder's metadata at a destination. Rows
        /// whose path contains the source root have every occurrence of that root replaced by the
        /// destination root, so with roots "C:\S" and "D:\T" the path "C:\S\a.doc" comes back as
        /// "D:\T\a.doc". The flags only empty tables and never drop them, so the set of tables is
        /// the same every time.
        /// </summary>
        public DataSet GetDataSet_To_Generate_Descriptors_Sync_XML(string Source_RootPath,string Destination_RootPath,bool IsLabel, bool IsComments, bool IsBookmarks)
        {
            DataSet ds = new DataSet();
            DatabaseLayer_SQLite dbl = new DatabaseLayer_SQLite();
            try
            {
                string strQBookmarks = "Select ID,Doc_Type_ID,replace(Path,@SourceRoot,@DestinationRoot) as Path,date1 from Bookmarks_doc where Path like @path";
                string strQComments = "Select ID, Doc_Type_ID,replace(Path,@SourceRoot,@DestinationRoot) as Path,comments,Date1 from Doc_Comments where Path like @path";
                string strQLabelDocuments = "SELECT LD.ID,LD.Doc_Type_ID,replace(LD.Path,@SourceRoot,@DestinationRoot) as Path, LD.Label_ID, date1 FROM Label_Documents LD left join Label_Master LM on LD.Label_ID =LM.Label_ID where Path like @path";
                string strQLabelMaster ="Select Label_ID AS ID, Label_Name,P_Label_ID,Created_date from Label_Master order by Label_ID";
                using (SQLiteConnection conn = new SQLiteConnection(dbl.strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using (SQLiteDataAdapter adap = new SQLiteDataAdapter(cmd))
                        {
                            using (DataSet ds1 = new DataSet())
                            {
                                // Appending " limit 0" keeps the query and its columns but returns
                                // no rows, so the caller still gets an empty table with the
                                // expected schema.
                                if (!IsBookmarks)
                                {
                                    strQBookmarks += " limit 0  ";
                                }
                                if (!IsComments)
                                {
                                    strQComments += " limit 0  ";
                                }
                                // Turning labels off empties both the label-document links and the
                                // label definitions.
                                if (!IsLabel)
                                {
                                    strQLabelDocuments += " limit 0  ";
                                    strQLabelMaster += " limit 0 ";
                                }
                                // The three bindings added here serve the bookmark, comment and
                                // label-link queries alike; the roots are bound untrimmed, while
                                // the echo tables below use trimmed values.
                                cmd.CommandText = strQBookmarks;
                                cmd.Parameters.Add(new SQLiteParameter("@path", "%" + Source_RootPath + "%"));
                                cmd.Parameters.Add(new SQLiteParameter("@SourceRoot", Source_RootPath));
                                cmd.Parameters.Add(new SQLiteParameter("@DestinationRoot", Destination_RootPath));
                                adap.Fill(ds1, "BookmarkDetails");

                                cmd.CommandText = strQComments;
                                adap.Fill(ds1, "CommentDetails");

                                cmd.CommandText = strQLabelDocuments;
                                adap.Fill(ds1, "LabelDetails");

                                // The label master query uses no parameters, so the bindings are
                                // cleared before it.
                                cmd.Parameters.Clear();
                                cmd.CommandText = strQLabelMaster;
                                adap.Fill(ds1, "LabelMaster");

                                cmd.Parameters.Clear();
                                // Produces an empty LabelIDs table with a single integer ID
                                // column.
                                cmd.CommandText = "Select 0 as ID limit 0";
                                adap.Fill(ds1, "LabelIDs");

                                cmd.Parameters.Clear();
                                // The DestPath table holds one row echoing the trimmed destination
                                // root under the column Path.
                                cmd.CommandText = "Select @DestPath AS Path ";
                                cmd.Parameters.Add(new SQLiteParameter("@DestPath", Destination_RootPath.Trim()));
                                adap.Fill(ds1, "DestPath");

                                cmd.Parameters.Clear();
                                // The Sourcepath table holds one row echoing the trimmed source
                                // root under the column SourcePath.
                                cmd.CommandText = "Select @SourcePath AS SourcePath ";
                                cmd.Parameters.Add(new SQLiteParameter("@SourcePath", Source_RootPath.Trim()));
                                adap.Fill(ds1, "Sourcepath");
                                adap.Dispose();
                                return ds1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ds.Dispose();
            }
        }
        /// <summary>
        /// Returns the ID that Label_dbl.Label_Master_Exists_insert_GetID gives for a label name
        /// under a parent label, creating the label there if needed.
        /// </summary>
        public int Label_Master_Insert_Tree_Transfer_For_Sync(string Label_Name, int P_Label_ID)
        {
            Label_dbl Lable = new Label_dbl();
            try
            {
               return Lable.Label_Master_Exists_insert_GetID(Label_Name, P_Label_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Lable = null;
            }
        }
        /// <summary>
        /// Looks up labels whose name equals the trimmed argument, under any parent; a null name
        /// throws before the query runs.
        /// </summary>
        public DataSet check_LabelExit(String Label_Name)
        {
            try
            {
                String Query = "Select Label_ID  ,Label_Name,P_Label_ID from Label_Master where Label_Name =@Label_Name";
                return GetDataSet(Query, "@Label_Name",  Label_Name.Trim());
          
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stamps a sync list's LastSyncDate with SQLite's current UTC time; the ID string is
        /// trimmed and bound, so null throws.
        /// </summary>
        public void Update_Sync_List_LastSyncDate(string ID)
        {
             try
            {
                String Query = "Update Sync_List set LastSyncDate=datetime('now') where ID=@ID";
                SQLInsert_Update_Delete_Data(Query, "@ID", ID.Trim());
          
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }
        
        /// <summary>
        /// Find-or-create for a label under a given parent, run on the caller's command inside the
        /// caller's transaction. The name lookup is case-insensitive and ignores surrounding
        /// spaces, so asking for "work " under parent 0 when "Work" already exists there returns
        /// the existing ID and inserts nothing.
        /// </summary>
        private int Label_Master_Insert_Update(SQLiteCommand cmd,String Label_Name, int P_Label_ID)
        {
            
                cmd.Parameters.Clear();
                // COLLATE NOCASE binds to the Label_Name comparison; the parent ID must match
                // exactly.
                cmd.CommandText = "Select Label_ID from Label_Master where Label_Name=@Label_Name" + "" + " COLLATE NOCASE" + " AND P_Label_ID=@P_Label_ID";
                cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
                cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
                // ExecuteScalar returns null when no row matches, and only then does the insert
                // run.
                object objLabel_ID = cmd.ExecuteScalar();
                if (objLabel_ID != null)
                    return Convert.ToInt32(objLabel_ID);

                cmd.Parameters.Clear();
                cmd.CommandText = @"INSERT INTO Label_Master(Label_Name,P_Label_ID) VALUES(@Label_Name,@P_Label_ID)";
                cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
                cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
                cmd.ExecuteNonQuery();
                // After the insert, the new label's ID is read through the same command, on the
                // connection and transaction the caller holds.
                return ExecScalar_Return_Identity(cmd);
              
               
        }

        /// <summary>
        /// Links a document path to a label unless that exact label and path pair already exists,
        /// so calling it twice for the same pair adds only one row. It runs on the caller's command
        /// and transaction.
        /// </summary>
        private void Attach_Personal_Label(SQLiteCommand cmd,int Label_ID, string strPath, int Doc_Type_ID)
        {
            
                String CountQuery = "Select count(ID) as count1 from Label_Documents where Label_ID=@Label_ID and Path=@Path";
                cmd.CommandText = CountQuery;
                cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
                cmd.Parameters.Add(new SQLiteParameter("@Path", strPath));
                // The count query returns 0 when the link is missing, and only then is a row
                // inserted.
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                {
                    string strQuery = @"Insert into Label_Documents(Label_ID, Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values(@Label_ID, @Path,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                    cmd.Parameters.Clear();
                    cmd.CommandText = strQuery;
                    cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
                    cmd.Parameters.Add(new SQLiteParameter("@Path", strPath));
                    cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", Doc_Type_ID));
                    // Links written by this sync carry empty Outlook folder identifiers.
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", ""));
                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", ""));
                    // The stored extension has its dots removed: "C:\x\a.docx" gives "docx", and a
                    // path with no extension gives an empty string.
                    cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(strPath).Replace(".", "")));
                    cmd.ExecuteNonQuery();
                }
               
        }

        /// <summary>
        /// Reports whether a label, or any label below it, has at least one document. With labels
        /// 1, 2 and 3 chained as parent and children and a document only on 3, asking about 1 finds
        /// no document on 1, goes to child 2, finds none, goes to child 3 and returns true. It
        /// follows parent links with no visited set, so the links must form a tree without cycles.
        /// </summary>
        private bool Is_Label_has_Attachment(Int32 Label_ID, List<Label_Master> lst_Label_Master, List<Label_Documents> lst_Label_Documents)
        {
            // Direct documents are checked first, so the child labels are searched only when this
            // label has none.
            var docs = lst_Label_Documents.Where(X => X.Label_ID == Label_ID);
     
            if (docs.Count() != 0)
                return true;

            // Children are the labels whose P_Label_ID equals this label's ID; the search stops at
            // the first child whose subtree has a document.
            var master = lst_Label_Master.Where(X => X.P_Label_ID == Label_ID);  

             foreach(Label_Master item in master)
            {
                 if (Is_Label_has_Attachment(item.Label_ID, lst_Label_Master, lst_Label_Documents))
                     return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the part of the incoming label tree below Source_Label_ID into the database under
        /// Destination_Label_ID, depth first. A label is created, or matched by name, only when it
        /// or some label below it has a document, and its documents are then linked to the database
        /// ID. A label with no documents anywhere in its subtree creates nothing, and neither do
        /// its children.
        /// </summary>
        private void Label_Master_Offline_Sync_Recursiv_Async(SQLiteCommand cmd, Int32 Source_Label_ID
              , Int32 Destination_Label_ID, List<Label_Master> lst_Label_Master, List<Label_Documents> lst_Label_Documents, BackgroundWorker backgroundWorker)
        {
            var lst = lst_Label_Master.Where(X => X.P_Label_ID == Source_Label_ID);
            foreach (Label_Master item in lst)
            {
                // The shared counter counts every label visited, created or not, and drives the
                // progress value; the public entry resets it to 0 before each run.
                _Inserted_Count += 1;
                // GetPercentage turns the counter into a progress value against the total label
                // count. ReportProgress throws unless the BackgroundWorker was set up to report
                // progress.
                Int32 prog = GetPercentage(lst_Label_Master.Count);
                if (prog % 1 == 0)
                    backgroundWorker.ReportProgress(prog);

                // A skipped label passes its parent's database ID on to its children.
                Int32 new_Label_ID = Destination_Label_ID;

                if (Is_Label_has_Attachment(item.Label_ID, lst_Label_Master, lst_Label_Documents))
                {
                    // The database label is looked up or created under the mapped parent ID, and
                    // its ID becomes the parent for this label's documents and children.
                    new_Label_ID = Label_Master_Insert_Update(cmd, item.Label_Name.ToString().Trim(), Destination_Label_ID);

                    var docs = lst_Label_Documents.Where(X => X.Label_ID == item.Label_ID);
                    foreach (Label_Documents doc in docs)
                    {
                        Attach_Personal_Label(cmd, new_Label_ID, doc.strPath.Trim(), doc.Doc_Type_ID);
                    }
                }

                // Cancellation is checked after each label and signalled by an exception whose
                // message the public entry recognises.
                if (backgroundWorker.CancellationPending == true)
                {
                    throw new Exception("Cancelled");
                }

                // Recursing with the incoming ID as the new source and the mapped ID as the new
                // destination keeps each child under its copied parent.
                Label_Master_Offline_Sync_Recursiv_Async(cmd, item.Label_ID, new_Label_ID, lst_Label_Master, lst_Label_Documents, backgroundWorker);
            }
        }

        /// <summary>
        /// Entry point for merging an incoming label tree, usually run from a BackgroundWorker. The
        /// walk starts from parent ID 0 on both sides, so labels whose P_Label_ID is 0 become
        /// top-level labels. All inserts share one transaction: they are committed only when the
        /// walk ends normally and rolled back otherwise.
        /// </summary>
        public void Label_Master_Offline_Sync_Async(List<Label_Master> lst_Label_Master, List<Label_Documents> lst_Label_Documents, BackgroundWorker backgroundWorker)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction dbTrans = conn.BeginTransaction())
                        {
                            try
                            {
                                _Inserted_Count = 0;
                                // Every insert in the walk goes through this single command, which
                                // keeps them all in the transaction opened above.
                                Label_Master_Offline_Sync_Recursiv_Async(cmd, 0, 0, lst_Label_Master, lst_Label_Documents, backgroundWorker);
                                dbTrans.Commit();
                            }
                            catch (Exception ex)
                            {
                                // Any failure, cancellation included, undoes every label and link
                                // written in this run.
                                dbTrans.Rollback();
                                // A cancellation rolls back and returns normally, so the caller
                                // sees no exception; every other error is thrown on after the
                                // rollback.
                                if(ex.Message.Trim() != "Cancelled")
                                    throw ex;
                            }
                            finally
                            {
                                conn.Close();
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
        /// Adds incoming comments, skipping any whose trimmed path and text already exist together.
        /// All items share one transaction, so an earlier insert is visible to later checks and a
        /// comment repeated in the list is stored once. An exception leaves the transaction
        /// uncommitted, so disposing it undoes the whole batch.
        /// </summary>
        public void Personal_Comments_Offline_Sync(List<Doc_Comments> lst_Doc_Comments)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction dbTrans = conn.BeginTransaction())
                        {

                           foreach(var item in lst_Doc_Comments)
                           {
                               // The duplicate check compares path and comment text exactly; the
                               // same text on another path, or other text on the same path, is
                               // still inserted.
                               String CountQuery = "Select count(ID) as count1 from Doc_Comments where Path=@Path and Comments=@Comments";
                               cmd.CommandText = CountQuery;
                               cmd.Parameters.Add(new SQLiteParameter("@Path", item.strPath.Trim()));
                               cmd.Parameters.Add(new SQLiteParameter("@Comments", item.Comments.Trim()));
                               // Only a count of 0 leads to an insert; fields are trimmed, so a
                               // null path, comment or Outlook identifier throws.
                               if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                               {
                                   string strQuery = @"Insert into Doc_Comments(Path,Comments,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values(@Path,@Comments,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                                   cmd.Parameters.Clear();
                                   cmd.CommandText = strQuery;
                                   cmd.Parameters.Add(new SQLiteParameter("@Path", item.strPath.Trim()));
                                   cmd.Parameters.Add(new SQLiteParameter("@Comments", item.Comments.Trim()));
                                   cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", item.Doc_Type_ID));
                                   cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", item.OutlookFolderEntryID.Trim()));
                                   cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", item.OutlookFolderStoreID.Trim()));
                                   // The extension is taken from the trimmed path and stored
                                   // without its dot.
                                   cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(item.strPath.Trim()).Replace(".", "")));
                                   cmd.ExecuteNonQuery();
                               }
                           }
                           

                            // The commit runs only after every item has been handled, so one
                            // failing item undoes the comments already added in this call.
                            dbTrans.Commit();
                        }
                    }
                    conn.Close();
                }
             }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }
        /// <summary>
        /// Hands the incoming bookmarks to Label_dbl.Attach_Bookmarks, which does the writing.
        /// </summary>
        public void Bookmarks_Sync_Offile(List<Bookmarks_doc> lst_Bookmarks_doc)
        {
            Label_dbl Lbl = new Label_dbl();
            try
            {
                Lbl.Attach_Bookmarks(lst_Bookmarks_doc);

            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            finally
            {
                Lbl = null;
            }
        }
        /// <summary>
        /// Rewrites stored paths after files or folders were renamed or moved. Each row's OldPath
        /// and NewPath are relative and are prefixed with the root. For example, root "C:\R",
        /// OldPath "\a" and NewPath "\b" turn "C:\R\a\f.txt" into "C:\R\b\f.txt". Only the old path
        /// itself and the paths under it change, not a longer sibling name such as "C:\R\ab". Rows are applied in table order,
        /// so a later row sees the paths written by earlier ones.
        /// </summary>
        public void Rename_Path_InDatabse_for_Sync(DataTable dtRenameMoveFile, string sourceprovider_RootDirectoryPath)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction dbTrans = conn.BeginTransaction())
                        {
                         

                           // These hold the full old and new paths for the row being applied,
                           // built by joining the root and the relative paths as plain strings
                           // with no separator added.
                           String  oldPathTemp = "";
                           String NewPathTemp = "";
                           foreach (DataRow dr in dtRenameMoveFile.Rows)
                            {
                              
                                oldPathTemp = sourceprovider_RootDirectoryPath + dr["OldPath"].ToString().Trim();
                                NewPathTemp = sourceprovider_RootDirectoryPath + dr["NewPath"].ToString().Trim();
    
                                // Each row rewrites the path tables in turn: Label_Documents, then
                                // Bookmarks_doc, then Doc_Comments. substr keeps everything after
                                // the old path's length, so the tail under a renamed folder is
                                // kept. COLLATE NOCASE binds only to the prefix comparison; the
                                // exact Path=@Path match uses the column's own collation.
                                cmd.CommandText = "UPDATE Label_Documents SET Path=@newPath || substr(Path, length(@Path) + 1) where Path=@Path or substr(Path, 1, length(@PathLike)) = @PathLike COLLATE NOCASE";
                                // @PathLike is the old path plus the separator, so only entries
                                // inside the old folder match the prefix test, while the exact old
                                // path is matched through @Path.
                                cmd.Parameters.Add(new SQLiteParameter("@PathLike", oldPathTemp.Trim() + Path.DirectorySeparatorChar));
                                cmd.Parameters.Add(new SQLiteParameter("@Path", oldPathTemp.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@newPath", NewPathTemp.Trim()));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();

                                // The same prefix rewrite as above, applied to bookmarks with
                                // freshly bound parameters.
                                cmd.CommandText = "UPDATE Bookmarks_doc SET Path=@newPath || substr(Path, length(@Path) + 1) where Path=@Path or substr(Path, 1, length(@PathLike)) = @PathLike COLLATE NOCASE";
                                cmd.Parameters.Add(new SQLiteParameter("@PathLike", oldPathTemp.Trim() + Path.DirectorySeparatorChar));
                                cmd.Parameters.Add(new SQLiteParameter("@Path", oldPathTemp.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@newPath", NewPathTemp.Trim()));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();

                                // The same prefix rewrite, applied to comments.
                                cmd.CommandText = "UPDATE Doc_Comments SET Path=@newPath || substr(Path, length(@Path) + 1) where Path=@Path or substr(Path, 1, length(@PathLike)) = @PathLike COLLATE NOCASE";
                                cmd.Parameters.Add(new SQLiteParameter("@PathLike", oldPathTemp.Trim() + Path.DirectorySeparatorChar));
                                cmd.Parameters.Add(new SQLiteParameter("@Path", oldPathTemp.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@newPath", NewPathTemp.Trim()));
                                cmd.ExecuteNonQuery();
                            }
                            // All tables and all rows are committed together; an exception before
                            // this point leaves the transaction uncommitted, and disposing it
                            // undoes every path change from this call.
                            dbTrans.Commit();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }

        /// <summary>
        /// Adds no cleanup of its own and passes disposal to MiddleTire.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
     
    }
    }
