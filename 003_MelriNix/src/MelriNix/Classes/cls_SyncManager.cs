/*
 * Moves per-path descriptors (bookmarks, comments and labels, the labels forming a tree through
 * parent IDs) between the database layer inherited from SyncManager_dbl and XML files kept in
 * synced or imported folders. On the export side, a fixed table layout is created and matching
 * database rows are copied into it, together with each label's ancestors. On the import side, an
 * XML file is read and each stored path is moved from the root in its DestPath table onto a local
 * root. Each label's name chain is then matched in the database, or created there, and items are
 * attached through cls_Label. The fields ds_XmlData and ds_AcutalData are shared state: a
 * CovertPath method loads them before the per-file save methods read them.
 */
using System;
using System.Collections.Generic;

using System.Data;
using Microsoft.Synchronization.Files;
using System.IO;
using Microsoft.Synchronization;
using System.Xml;
using System.Collections;

namespace MelriNix.Classes
{
    /// <summary>
    /// Database queries and inserts come from inherited members such as
    /// Doc_Comments_Label_Bookmark_SyncList and Label_Master_Insert_Tree_Transfer_For_Sync.
    /// Attaching items to paths goes through a cls_Label created inside each method that needs one.
    /// </summary>
    public class cls_SyncManager : MelriNix.Classes.dbLayer.SyncManager_dbl
    {
        /// <summary>
        /// Descriptor XML loaded by CovertPath_forzip or CovertPath_forSocket; the Import and
        /// Export Manager methods filter it by path. It stays null until one of those has run, and
        /// the per-file Save_Bookmark_Comments_Label_Details overloads then do nothing.
        /// </summary>
        private DataSet ds_XmlData;
        /// <summary>
        /// Database descriptor snapshot used for duplicate checks during import. By position, table
        /// 0 holds bookmarks, 1 comments (text in column 3), 2 label assignments (Label_ID in
        /// column 2, Path in column 3) and 3 the label tree (Label_ID, name, parent ID, date), the
        /// same order CheckPathexistinDB reads. It is reloaded after writes so later checks see the
        /// new rows.
        /// </summary>
        private DataSet ds_AcutalData;

        /// <summary>
        /// Label IDs from the XML already handled during one CovertPath call, so a label's tree is
        /// matched or created once even when many files carry that label. Each CovertPath call
        /// recreates it before importing labels.
        /// </summary>
        private DataTable dt_label;

        /// <summary>
        /// Side output of GetLables_inHilarcy_2: the µ-joined label IDs, leaf first, in step with
        /// the name path that method returns. It is overwritten only when the label is found and
        /// left as it was otherwise, so callers clear it first and read it right after the call.
        /// </summary>
        private string label_id_path = "";

        /// <summary>
        /// Separator between levels in every label path built here. A label name that contains this
        /// character would split into two levels.
        /// </summary>
        private char[] Label_seprator = { 'µ' };

        #region "Public Function"

        /// <summary>
        /// Get rootpath_id
        /// </summary>
        /// <param name="syncFilePath"></param>
        /// <returns></returns>
        public SyncId GetSyncID(string syncFilePath)
        {

            // Returns the replica ID kept in syncFilePath. The first call writes a new GUID as the
            // file's only line, and later calls parse that line back, so the same file keeps one
            // ID across runs. Both branches set syncId before the return, and any I/O or parse
            // error is rethrown.
            Guid id; SyncId syncId = null;

            // check for file and create if it doesn't exist
            if (!File.Exists(syncFilePath))
            {
                id = Guid.NewGuid();
                syncId = new SyncId(id);

                FileStream fs = null;
                StreamWriter sw = null;

                try
                {
                    // FileMode.Create creates the file, or empties it if it appeared after the
                    // existence check above.
                    fs = File.Open(syncFilePath, FileMode.Create);
                    sw = new StreamWriter(fs);
                    // write the ID to the file
                    sw.WriteLine(id.ToString());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closing the writer first flushes its buffered GUID text and closes fs with
                    // it. The second Close on fs then does no harm.
                    if (sw != null)
                    {
                        sw.Close();
                    }

                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
            else
            {
                // read the file to get the ID
                FileStream fs = null;
                StreamReader sr = null;

                try
                {
                    fs = File.Open(syncFilePath, FileMode.Open);
                    sr = new StreamReader(fs);

                    // Only the first line is read. An empty file gives null, and the Guid
                    // constructor throws ArgumentNullException. Text that is not a GUID throws
                    // FormatException. Both errors reach the caller.
                    string idString = sr.ReadLine();

                    id = new Guid(idString);
                    syncId = new SyncId(id);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }

                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }

            return syncId;
        }

        /// <summary>
        /// To save sync error to database table
        /// </summary>
        /// <param name="sync_list_id">syncdetails id of SyncLis table</param>
        /// <param name="error_path"></param>
        /// <param name="error_msg"></param>
        public void SaveSyncError(int sync_list_id, string error_path, string error_msg)
        {
            try
            {
                // Nothing is stored when the path or message is blank after trimming, or when the
                // list id is zero or negative. A null path or message throws from Trim before any
                // insert.
                if (error_path.Trim() != "" && error_msg.Trim() != "" && sync_list_id > 0)
                {
                    Sync_List_Error_Insert(sync_list_id.ToString(), error_path,error_msg);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void ClearSyncError(int sync_list_id)
        {
            try
            {
                // Passes the id as text to the inherited Sync_List_Error_Delete; no check on the
                // value is made here.
                Sync_List_Error_Delete(sync_list_id.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To check if date condition based files are available for sync
        /// </summary>
        /// <param name="DtFiletype"></param>
        /// <param name="f"></param>
        /// <param name="DtFrom"></param>
        /// <param name="DtTo"></param>
        /// <returns></returns>
        public bool IsDirsbyDate(int DtFiletype, FileData f, DateTime DtFrom, DateTime DtTo)
        {
            
            try
            {
                bool value = false;
                // Fallback for a DtFiletype other than 1, 2 or 3. The file then passes only if the
                // range happens to cover this fixed date.
                DateTime Dt_FileDate=new DateTime(1999,1,1);
                // 1 compares the last write time, 2 the creation time and 3 the last access time.
                // .Date drops the time of day, so a file touched late on the DtTo day still passes
                // when DtTo is that day at midnight. A DtFrom that carries a time of day excludes
                // files from its own day.
                if (DtFiletype == 1)
                {
                    Dt_FileDate = f.LastWriteTime.Date;
                }
                else if (DtFiletype == 2)
                {
                    Dt_FileDate = f.CreationTime.Date;
                }
                else if (DtFiletype == 3)
                {
                    Dt_FileDate = f.LastAccessTime.Date;

                }
               
                // Both ends of the range are inclusive.
                if (Dt_FileDate >= DtFrom && Dt_FileDate <= DtTo)
                {
                    
                        value = true;
                    
                }
                return value;
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                f = null;
            }
        }

        /// <summary>
        /// Creating the Dataset
        /// </summary>
        /// <param name="Meldanor_DS"></param>
        /// <returns></returns>
        public DataSet SyncCreateTable(DataSet Meldanor_DS)
        {
            try
            {
                // Adds seven empty tables to the caller's DataSet and returns that same object.
                // Calling it twice on one DataSet throws, because the table names are already
                // taken. Column order matters: the CheckPathexistinDB methods add rows as
                // positional object arrays.
                DataTable dt_doc_bookmarks = Meldanor_DS.Tables.Add("BookmarkDetails");
                dt_doc_bookmarks.Columns.Add("ID", typeof(int));
                dt_doc_bookmarks.Columns.Add("Doc_Type_ID", typeof(int));
                dt_doc_bookmarks.Columns.Add("Path", typeof(string));
                dt_doc_bookmarks.Columns.Add("Date1", typeof(DateTime));

                // CommentDetails keeps one row per comment, with the text in column 3 and the date
                // in column 4.
                DataTable dt_doc_comment = Meldanor_DS.Tables.Add("CommentDetails");
                dt_doc_comment.Columns.Add("ID", typeof(int));
                dt_doc_comment.Columns.Add("Doc_Type_ID", typeof(int));
                dt_doc_comment.Columns.Add("Path", typeof(string));
                dt_doc_comment.Columns.Add("Comments", typeof(string));
                dt_doc_comment.Columns.Add("Date1", typeof(DateTime));

                // LabelDetails puts Path in column 2 and Label_ID in column 3, swapped from the
                // database's assignment table. Check_LabelDetails and
                // Save_Bookmark_Comments_Label_Details_SyncMultiple read the XML by this order.
                DataTable dt_label_doc = Meldanor_DS.Tables.Add("LabelDetails");
                dt_label_doc.Columns.Add("ID", typeof(int));
                dt_label_doc.Columns.Add("Doc_Type_ID", typeof(int));
                dt_label_doc.Columns.Add("Path", typeof(string));

                dt_label_doc.Columns.Add("Label_ID", typeof(string));
                dt_label_doc.Columns.Add("Date1", typeof(DateTime));

            
                // LabelMaster carries each attached label plus its ancestors. The importing side
                // can then rebuild name paths from the P_Label_ID links without the source
                // database.
                DataTable dt_label = Meldanor_DS.Tables.Add("LabelMaster");
                dt_label.Columns.Add("ID", typeof(int));
                dt_label.Columns.Add("Label_Name", typeof(string));
                dt_label.Columns.Add("P_Label_ID", typeof(string));
                dt_label.Columns.Add("Date1", typeof(DateTime));

                // LabelIDs records which directly attached labels have already had their ancestors
                // copied; see CheckPathexistinDB.
                DataTable dt_labelids = Meldanor_DS.Tables.Add("LabelIDs");
                dt_labelids.Columns.Add("ID", typeof(int));

                // DestPath and Sourcepath each hold one root path. Importers read DestPath row 0
                // as the prefix to strip from every stored path, and Sync_Descriptor picks files
                // by the Sourcepath value.
                DataTable dt_DestPath = Meldanor_DS.Tables.Add("DestPath");
                dt_DestPath.Columns.Add("Path", typeof(string));

                DataTable dt_Sourcepath = Meldanor_DS.Tables.Add("Sourcepath");
                dt_Sourcepath.Columns.Add("SourcePath", typeof(string));

                return Meldanor_DS;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        /// <summary>
        /// To Fill database descriptors
        /// </summary>
        /// <param name="ds_SyncDetailspath"></param>
        /// <returns></returns>
        public DataSet Fill_Comment_Bookmark_Label_Details( DataSet ds_SyncDetailspath)
        
        {
            try
            {
                // The incoming DataSet is not read. The parameter is replaced by the snapshot from
                // Doc_Comments_Label_Bookmark_SyncList, so callers must use the return value.
                ds_SyncDetailspath = Doc_Comments_Label_Bookmark_SyncList();
                return ds_SyncDetailspath;

            }
            catch (Exception ex)
            {
                throw ex;
            } 
        }

     
        /// <summary>
        /// To Fill actual data for actual path
        /// </summary>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="path"></param>
        /// <param name="sourceroot"></param>
        /// <returns></returns>
        public DataSet Fill_Comment_Bookmark_Label_Details(DataSet ds_SyncDetailspath, string path, string sourceroot)

        {
            DataTable dt_destpath = null;
            try
            {
                // Loads the descriptors for path, then appends a DestPath table whose single row
                // is the trimmed root. If the loaded DataSet already has a DestPath table, Add
                // throws. Importers later strip this root from each stored path.
                ds_SyncDetailspath = Doc_Comments_Label_Bookmark_TransFiles(path);
                dt_destpath = ds_SyncDetailspath.Tables.Add("DestPath");
                dt_destpath.Columns.Add("Path", typeof(string));
                ds_SyncDetailspath.Tables["DestPath"].Rows.Add(new object[] { sourceroot.Trim() });
                return ds_SyncDetailspath;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt_destpath = null;
            }
        }

        #endregion

        #region "Sync Descriptors"
           /// <summary>
        /// checkpathexistindb
        /// </summary>
        /// <param name="sourcepath"></param>
        /// <param name="destpath"></param>
        /// <param name="exacatpath"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="Meldanor_DS"></param>
        /// <param name="syncbookmark"></param>
        /// <param name="synccomments"></param>
        /// <param name="synclabels"></param>
        /// <returns></returns>
        public DataSet CheckPathexistinDB(string sourcepath, string destpath, string exacatpath, DataSet ds_SyncDetailspath, DataSet Meldanor_DS,
       int syncbookmark, int synccomments, int synclabels)
        
        {
            
            
            // Copies the database rows for one file or folder, sourcepath, into Meldanor_DS under
            // the new path destpath, for each kind whose flag is 1. ds_SyncDetailspath is indexed
            // by position: 0 bookmarks, 1 comments, 2 label assignments, 3 label tree. A null
            // ds_SyncDetailspath leaves Meldanor_DS unchanged.
            DataView dv1 = new DataView();

            DataView dvLabelIn_labelids = new DataView();
            int i = 0;

            try
            {
                if (ds_SyncDetailspath != null)
                {
                    if (ds_SyncDetailspath.Tables[0] != null && syncbookmark==1)
                    {
                        dv1.Table = ds_SyncDetailspath.Tables[0];
                        // Quotes are doubled for the RowFilter string literal, so a path C:\it's
                        // becomes 'C:\it''s' inside the filter.
                        dv1.RowFilter = " Path= '" + sourcepath.Replace("'", "''") + "'";
                        // Only the first matching row is copied. Columns 0, 1 and 3 are the ID,
                        // document type and date; the path is replaced by destpath.
                        if (dv1.Count > 0)
                        {
                            Meldanor_DS.Tables["BookmarkDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[0][0]), Convert.ToInt32(dv1[0][1]), destpath, (DateTime)dv1[0][3] });
                        }
                    }

                    if (ds_SyncDetailspath.Tables[1] != null && synccomments==1)
                    {
                        dv1.Table = ds_SyncDetailspath.Tables[1];
                        dv1.RowFilter = " Path= '" + sourcepath.Replace("'", "''") + "'";
                        // Every matching comment is copied. Column 3 is the text and column 4 the
                        // date.
                        if (dv1.Count > 0)
                        {
                            for (i = 0; i <= dv1.Count - 1 ; i++)
                            {
                                Meldanor_DS.Tables["CommentDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][0]), Convert.ToInt32(dv1[i][1]), destpath, (string)dv1[i][3], (DateTime)dv1[i][4] });
                            }
                        }

                    }
                    if (ds_SyncDetailspath.Tables[2] != null && synclabels==1)
                    {
                        // In database assignment rows, column 2 is Label_ID. The copied row is
                        // written in LabelDetails' own order, with the path before the label.
                        dv1.Table = ds_SyncDetailspath.Tables[2];
                        dv1.RowFilter = " Path= '" + sourcepath.Replace("'", "''") + "'";
                        if (dv1.Count > 0)
                        {

                            for (i = 0; i <= dv1.Count - 1; i++)
                            {
                                // LabelIDs works as a seen-set. The first time a label ID appears,
                                // it is recorded and GetLables_inHilarcy copies the label and its
                                // ancestors into LabelMaster. Later paths with the same label add
                                // only a LabelDetails row.
                                dvLabelIn_labelids.Table = Meldanor_DS.Tables["LabelIDs"];
                                dvLabelIn_labelids.RowFilter = "ID=" + Convert.ToInt32(dv1[i][2]);
                                if (dvLabelIn_labelids.Count == 0)
                                {
                                    Meldanor_DS.Tables["LabelIDs"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][2]) });
                                    GetLables_inHilarcy(Convert.ToInt32(dv1[i][2]), ds_SyncDetailspath, Meldanor_DS);
                                }

                                // Row order is ID, document type, destpath, label ID, date,
                                // matching the LabelDetails columns.
                                Meldanor_DS.Tables["LabelDetails"].Rows.Add(new object[]{ Convert.ToInt32(dv1[i][0]), Convert.ToInt32(dv1[i][1]), destpath, Convert.ToInt32(dv1[i][2]), (DateTime)dv1[i][4] });

                            }

                        }

                    }
                }

                
                return Meldanor_DS;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1.Dispose();
                dv1 = null;
                dvLabelIn_labelids.Dispose();
                dvLabelIn_labelids = null;
            }
        }

        /// <summary>
        /// checkpathexistindb
        /// </summary>
        /// <param name="destpath"></param>
        /// <param name="sourcepath"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="Meldanor_DS"></param>
        /// <param name="syncbookmark"></param>
        /// <param name="synccomments"></param>
        /// <param name="synclabels"></param>
        /// <returns></returns>
        public DataSet CheckPathexistinDB_SyncMultiple(string destpath,string sourcepath, DataSet ds_SyncDetailspath, DataSet Meldanor_DS,
       int syncbookmark, int synccomments, int synclabels)
        {
            
            
            // Unlike CheckPathexistinDB, no path filter is applied. Every row of each enabled kind
            // is rebased from sourcepath to destpath and kept only if the rebased path exists as a
            // file or folder.
            DataView dv1 = new DataView();

            DataView dvLabelIn_labelids = new DataView();
            int i = 0;
            bool isexists = false ;
            string str_path = "";
            try
            {
                if (ds_SyncDetailspath != null)
                {
                    if (ds_SyncDetailspath.Tables[0] != null && syncbookmark == 1)
                    {
                        dv1.Table = ds_SyncDetailspath.Tables[0];
                        if (dv1.Count > 0)
                        {

                            for (i = 0; i <= dv1.Count - 1; i++)
                            {
                                str_path = "";
                                isexists = false;
                                // Rebasing swaps the prefix by length. With sourcepath C:\A (4
                                // characters), row path C:\A\x.doc and destpath D:\B, the result
                                // is D:\B\x.doc. A row path shorter than sourcepath makes
                                // Substring throw.
                                str_path = destpath + dv1[i][2].ToString().Substring(sourcepath.Length);

                                if (File.Exists(str_path))
                                   isexists = true;
                                else if ( Directory.Exists(str_path))
                                    isexists = true;
                                if (isexists)
                                    Meldanor_DS.Tables["BookmarkDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][0]), Convert.ToInt32(dv1[i][1]), str_path, (DateTime)dv1[i][3] });



                            }
                        }
                    }

                    if (ds_SyncDetailspath.Tables[1] != null && synccomments == 1)
                    {
                        dv1.Table = ds_SyncDetailspath.Tables[1];
                        if (dv1.Count > 0)
                        {
                            for (i = 0; i <= dv1.Count - 1; i++)
                            {
                                str_path = "";
                                isexists = false;
                                str_path = destpath + dv1[i][2].ToString().Substring(sourcepath.Length);

                                if (File.Exists(str_path))
                                    isexists = true;
                                else if (Directory.Exists(str_path))
                                    isexists = true;
                                if (isexists)
                                    Meldanor_DS.Tables["CommentDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][0]), Convert.ToInt32(dv1[i][1]), str_path, (string)dv1[i][3], (DateTime)dv1[i][4] });

                            }
                        }

                    }
                    if (ds_SyncDetailspath.Tables[2] != null && synclabels == 1)
                    {
                        dv1.Table = ds_SyncDetailspath.Tables[2];
                        if (dv1.Count > 0)
                        {

                            for (i = 0; i <= dv1.Count - 1; i++)
                            {
                                str_path = "";
                                isexists = false;
                                // Assignment rows carry Path in column 3, whereas bookmark and
                                // comment rows carry it in column 2.
                                str_path = destpath + dv1[i][3].ToString().Substring(sourcepath.Length);

                                if (File.Exists(str_path))
                                    isexists = true;
                                else if (Directory.Exists(str_path))
                                    isexists = true;
                                // Ancestor copying and the LabelIDs seen-set work as in
                                // CheckPathexistinDB, but only for labels on paths that exist
                                // under destpath.
                                if (isexists)
                                {
                                    dvLabelIn_labelids.Table = Meldanor_DS.Tables["LabelIDs"];
                                    dvLabelIn_labelids.RowFilter = "ID=" + Convert.ToInt32(dv1[i][2]);
                                    if (dvLabelIn_labelids.Count == 0)
                                    {
                                        Meldanor_DS.Tables["LabelIDs"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][2]) });
                                        GetLables_inHilarcy(Convert.ToInt32(dv1[i][2]), ds_SyncDetailspath, Meldanor_DS);
                                    }

                                    Meldanor_DS.Tables["LabelDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][0]), Convert.ToInt32(dv1[i][1]), str_path, Convert.ToInt32(dv1[i][2]), (DateTime)dv1[i][4] });
                                }


                            }

                        }

                    }
                }


                return Meldanor_DS;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1.Dispose();
                dv1 = null;
                dvLabelIn_labelids.Dispose();
                dvLabelIn_labelids = null;
            }
        }

         /// <summary>
        /// GetLables_inHilarcy_1_new
         /// </summary>
         /// <param name="label_id"></param>
         /// <param name="ds_SyncDetailspath"></param>
         /// <param name="ds_SyncDetailspath_Temp"></param>
        public void GetLables_inHilarcy_1_new(string label_id, DataSet ds_SyncDetailspath, DataSet ds_SyncDetailspath_Temp)
          {
              // Makes sure the database has a label chain matching the XML label label_id. It
              // walks the XML label's name chain from the root down and looks each level up by
              // name in the database tree (ds_SyncDetailspath.Tables[3]). Once a level cannot be
              // matched, that level and every one below it are created through
              // SaveLabelMasterDetail, and each new ID becomes the parent of the next. Nothing is
              // returned.
              DataView dv1 = new DataView();
              DataView dv2 = new DataView();
              DataView dv3 = new DataView();

              string Label_Path = "";
              string Label_id_Path_inDB = "";
              string Label_id_Path_inXML = "";
              

              DataTable dt = new DataTable("LabelMaster_Temp");
              dt.Columns.Add("ID", typeof(int));
              dt.Columns.Add("Label_Name", typeof(string));
              dt.Columns.Add("P_Label_id", typeof(string));
              

              string[] str_Lable_All;
              string[] str_Lable_Name;

              
              bool flag_array = true;

              try
              {




                  if (ds_SyncDetailspath_Temp != null)
                  {

                      if (ds_SyncDetailspath_Temp.Tables["LabelMaster"] != null)
                      {
                          dv1.Table = ds_SyncDetailspath_Temp.Tables["LabelMaster"];
                          dv1.RowFilter = " ID ='" + label_id + "'";
                          // An XML label ID that is missing from the XML LabelMaster table ends
                          // the method without any change.
                          if (dv1.Count > 0)
                          {
                              // GetLables_inHilarcy_2 returns names leaf first. The loop below
                              // reverses them, and the split after it drops the trailing
                              // separator. For a chain Root > Work > Tax and label Tax,
                              // TaxµWorkµRoot becomes RootµWorkµTaxµ and then the array [Root,
                              // Work, Tax].
                              Label_Path = GetLables_inHilarcy_2(label_id.ToString(), ds_SyncDetailspath_Temp.Tables["LabelMaster"], "ID");
                              str_Lable_All = Label_Path.Trim().Split(Label_seprator);
                              Label_Path = "";
                              for (int j = str_Lable_All.Length - 1; j >= 0; j--)
                              {
                                  Label_Path = Label_Path + str_Lable_All[j].ToString() + "µ";
                              }
                              str_Lable_All = Label_Path.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                              string str_label_id_new = "";
                              string str_label_id_new_final = "";
                              for (int i =0; i <= str_Lable_All.Length - 1; i++)
                              {
                                  dv3.Dispose();
                                  dv3 = new DataView();
                                  
                                  if (ds_SyncDetailspath.Tables[3] != null)
                                  {
                                      dv3.Table = ds_SyncDetailspath.Tables[3];
                                     

                                  }

                                  if (flag_array)
                                  {

                                      dv3.RowFilter = "Label_Name='" + str_Lable_All[i].ToString().Replace("'", "''") + "'";
                                      // flag_array stays true while every level so far has a
                                      // database row with the same name. The first level without
                                      // one switches the method to creating levels.
                                      if (dv3.Count <= 0)
                                      {
                                          flag_array = false;
                                          // When even the root name is missing, the whole chain is
                                          // created from the top. Parent 0 marks a root label, the
                                          // same value that ends GetLables_inHilarcy_2's climb.
                                          if (i == 0)
                                          {

                                              flag_array = false;
                                              str_label_id_new = "0";
                                              for (int j = 0; j <= str_Lable_All.Length - 1; j++)
                                              {
                                                  str_label_id_new = SaveLabelMasterDetail(str_Lable_All[j].ToString().Trim(), str_label_id_new).ToString();

                                                  // The refreshed snapshot replaces only this method's
                                                  // parameter; the caller keeps its own reference.
                                                  ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);


                                              }
                                              return;

                                          }

                                          if (!flag_array)
                                          {

                                              // Levels from i down are created beneath
                                              // str_label_id_new, the ID of the last level that
                                              // did match by name.
                                              for (int j = i; j <= str_Lable_All.Length - 1; j++)
                                              {
                                                  str_label_id_new = SaveLabelMasterDetail(str_Lable_All[j].ToString().Trim(), str_label_id_new).ToString();

                                                  ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);


                                              }
                                              return;
                                          }
                                      }

                                      // Each database label with this level's name is tried in
                                      // turn, and str_label_id_new is set to each candidate's ID
                                      // as it is tried.
                                      for (int k = 0; k <= dv3.Count - 1; k++)
                                      {
                                          str_label_id_new = dv3[k][0].ToString();
                                          Label_id_Path_inDB = GetLables_inHilarcy_2(dv3[k][0].ToString(), ds_SyncDetailspath.Tables[3], "Label_ID");
                                          str_Lable_Name = Label_id_Path_inDB.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                                          // A candidate with ancestors has its own name chain
                                          // rebuilt root first and compared with the XML chain. A
                                          // root-level candidate, with one name, counts as a match
                                          // straight away.
                                          if (str_Lable_Name.Length > 1)
                                          {
                                              flag_array = false;
                                              Label_id_Path_inDB = "";
                                              Label_id_Path_inXML = "";

                                              for (int j = str_Lable_Name.Length - 1; j >= 0; j--)
                                              {
                                                  Label_id_Path_inDB = Label_id_Path_inDB + str_Lable_Name[j].ToString() + "µ";
                                              }
                                              str_Lable_Name = Label_id_Path_inDB.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                                              str_Lable_Name = Label_id_Path_inDB.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                                              try
                                              {


                                                  // An XML level deeper than the candidate's chain
                                                  // makes str_Lable_Name[j] throw
                                                  // IndexOutOfRangeException. The catch below then
                                                  // keeps this candidate's ID.
                                                  for (int j = 0; j <= i; j++)
                                                  {
                                                      Label_id_Path_inXML = Label_id_Path_inXML + str_Lable_All[j].ToString() + "µ";

                                                      if (str_Lable_Name[j].ToString() == str_Lable_All[i].ToString())
                                                      {

                                                          if (Label_id_Path_inXML.Trim() != "")
                                                          {
                                                              Label_id_Path_inXML = Label_id_Path_inXML.Substring(0, Label_id_Path_inXML.Length - 1);
                                                          }


                                                          // flag_array goes back to true only when the two
                                                          // prefixes compare equal. Otherwise, once the
                                                          // candidates are tried, the remaining levels are
                                                          // created from level i.
                                                          if (Label_id_Path_inXML == Label_id_Path_inDB)
                                                          {
                                                              str_label_id_new_final = str_label_id_new;
                                                              str_label_id_new = dv3[k][0].ToString();



                                                              flag_array = true;
                                                          }


                                                      }

                                                  }
                                              }
                                              catch 
                                              {
                                                  str_label_id_new = dv3[k][0].ToString();
                                                  // Level of xml label is larger 
                                              }
                                              
                                             

                                          }
                                          else
                                          {
                                              flag_array = true;
                                          }
                                          
                                      }

                                      // str_label_id_new_final, when set, holds the ID of the last
                                      // candidate whose prefix compared equal. That ID then
                                      // becomes the parent of the created levels, instead of the
                                      // last candidate tried.
                                      if (!flag_array)
                                      {
                                          if (str_label_id_new_final.Trim() != "")
                                          {
                                              str_label_id_new = str_label_id_new_final;
                                          }
                                          for (int j = i; j <= str_Lable_All.Length - 1; j++)
                                          {
                                              str_label_id_new = SaveLabelMasterDetail(str_Lable_All[j].ToString().Trim(), str_label_id_new).ToString();

                                              ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);


                                          }
                                          // break ends the level loop once the remaining levels
                                          // are created.
                                          break;

                                      }
                                  }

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
                  dv1.Dispose();
                  dv1 = null;
                  dv2.Dispose();
                  dv2 = null;

                  dt.Dispose();
                  dt = null;
              }
          }


         /// <summary>
        /// GetLables_inHilarcy_1
         /// </summary>
         /// <param name="label_id"></param>
         /// <param name="ds_SyncDetailspath"></param>
         /// <param name="ds_SyncDetailspath_Temp"></param>
        public void GetLables_inHilarcy_1(string label_id,DataSet ds_SyncDetailspath, DataSet ds_SyncDetailspath_Temp)
          {
              // Same goal as GetLables_inHilarcy_1_new, reached by a different search. For the XML
              // label's chain it tries prefixes from longest to shortest and looks up database
              // labels named like each prefix's last level. It keeps those whose full database
              // name chain equals the prefix. A full-length match means the label already exists.
              // Otherwise the deepest matching prefix supplies the parent for the missing levels,
              // or the whole chain is created from the root when no prefix matches.
              DataView dv1 = new DataView();
              DataView dv2 = new DataView();
              DataView dv3 = new DataView();

              string Label_Path = "";
              string Label_id_Path_inDB = "";
              string Label_id_Path_inXML = "";
              DataRow dr;

              DataTable dt = new DataTable("LabelMaster_Temp");
              dt.Columns.Add("ID", typeof(int));
              dt.Columns.Add("Label_Name", typeof(string));
              dt.Columns.Add("P_Label_id", typeof(string));
              // Candidate table, with one row per database label whose chain equals an XML prefix.
              // Each row holds the prefix length, the name and ID paths, and in P_Label_ID that
              // label's own ID, for use as the parent of the next level.
              DataTable dtable_LabelMaster_Compare = new DataTable("LabelMaster_Compare");
              dtable_LabelMaster_Compare.Columns.Add("Pathlength", typeof(int));
              dtable_LabelMaster_Compare.Columns.Add("Label_Path", typeof(string));
              dtable_LabelMaster_Compare.Columns.Add("Label_ID_Path", typeof(string));
              dtable_LabelMaster_Compare.Columns.Add("P_Label_ID", typeof(string));

              string[] str_Lable_All;
              string[] str_Lable_Name;
              string[] str_Lable_Name_id;
              bool flag_array = true;
              string str_oldvalues = "";
              string str_label_id_new = "";
              int j = 0;
              int k = 0; ;
              try
              {

                  flag_array = false;



                  if (ds_SyncDetailspath_Temp != null)
                  {

                      if (ds_SyncDetailspath_Temp.Tables["LabelMaster"] != null)
                      {
                          dv1.Table = ds_SyncDetailspath_Temp.Tables["LabelMaster"];
                          dv1.RowFilter = " ID ='" + label_id + "'";
                          if (dv1.Count > 0)
                          {
                              string str_Lable_name = dv1[0][1].ToString();
                              Label_Path = GetLables_inHilarcy_2(label_id.ToString(), ds_SyncDetailspath_Temp.Tables["LabelMaster"], "ID");
                              str_Lable_All = Label_Path.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                              Label_Path = "";
                              str_oldvalues = "";
                              for (j = str_Lable_All.Length - 1; j >= 0; j--)
                              {
                                  Label_Path = Label_Path + str_Lable_All[j].ToString() + "µ";
                              }
                              // The trailing separator is cut only for chains of two or more
                              // levels. A one-level chain keeps it, so Label_Path never equals a
                              // database path, and an existing root label is found through the
                              // candidate table instead.
                              if (Label_Path.Trim() != "" && str_Lable_All.Length > 1)
                              {
                                  Label_Path = Label_Path.Substring(0, Label_Path.Length - 1);
                              }
                              str_Lable_All = Label_Path.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);

                              k = 0;
                              for (int i = 0; i <= str_Lable_All.Length - 1; i++)
                              {
                                  // k counts passes, so j shrinks from the full chain length by
                                  // one per pass. For [Root, Work, Tax] the prefixes tried are
                                  // Root>Work>Tax, Root>Work and then Root.
                                  j = str_Lable_All.Length - k;
                                  flag_array = false;

                                  str_oldvalues = "";
                                  for (int i1 = 0; i1 < j; i1++)
                                  {
                                      str_oldvalues = str_oldvalues + str_Lable_All[i1].ToString() + "µ";
                                  }
                                  if (str_oldvalues.Trim() != "")
                                  {

                                      str_oldvalues = str_oldvalues.Substring(0, str_oldvalues.Length - 1);
                                  }


                                  dv1 = new DataView();
                                  // Looks up database labels by name in the table named
                                  // Label_Master, here matching the last level of the current
                                  // prefix.
                                  dv1.Table = ds_SyncDetailspath.Tables["Label_Master"];
                                  dv1.RowFilter = " Label_Name ='" + str_Lable_All[j - 1].Replace("'", "''") + "'";
                                  if (dv1.Count > 0)
                                  {
                                      for (int i1 = 0; i1 <= dv1.Count - 1; i1++)
                                      {
                                          Label_id_Path_inDB = "";
                                          // Cleared first because GetLables_inHilarcy_2 writes the
                                          // field only when it finds the label. After the call the
                                          // field holds the leaf-first ID path matching the name
                                          // path returned.
                                          label_id_path = "";
                                          Label_id_Path_inDB = GetLables_inHilarcy_2(dv1[i1][0].ToString(), ds_SyncDetailspath.Tables["Label_Master"], "Label_ID");
                                          str_Lable_Name = Label_id_Path_inDB.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                                          // str_Lable_Name_id is split before the reversal below,
                                          // so index 0 is the candidate's own ID.
                                          str_Lable_Name_id = label_id_path.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                                          label_id_path = "";
                                          Label_id_Path_inDB = "";
                                          // Both chains are reversed together into root-first
                                          // order, so they can be compared with the root-first XML
                                          // prefix.
                                          for (int j1 = str_Lable_Name.Length - 1; j1 >= 0; j1--)
                                          {
                                              Label_id_Path_inDB = Label_id_Path_inDB + str_Lable_Name[j1].ToString() + "µ";
                                              label_id_path = label_id_path + str_Lable_Name_id[j1].ToString() + "µ";
                                          }
                                          if (Label_id_Path_inDB.Trim() != "")
                                          {
                                              Label_id_Path_inDB = Label_id_Path_inDB.Substring(0, Label_id_Path_inDB.Length - 1);
                                              label_id_path = label_id_path.Substring(0, label_id_path.Length - 1);

                                          }

                                          // A candidate counts only when its whole database chain
                                          // equals the prefix. A same-named label under a
                                          // different parent is ignored.
                                          if ((str_oldvalues == Label_id_Path_inDB) && (Label_id_Path_inDB.Trim() != "") && (Label_Path.Trim() != ""))
                                          {
                                              // Equality with the full XML chain means the label
                                              // already exists and nothing needs creating.
                                              if (Label_Path == Label_id_Path_inDB)
                                              {
                                                  flag_array = true;
                                                  break;

                                              }
                                              // Prefixes shrink from pass to pass, so candidates
                                              // are stored deepest first.
                                              dr = dtable_LabelMaster_Compare.NewRow();
                                              dr["Pathlength"] = str_Lable_Name.Length;
                                              dr["Label_Path"] = Label_id_Path_inDB;
                                              dr["Label_ID_Path"] = label_id_path;
                                              dr["P_Label_ID"] = str_Lable_Name_id[0];
                                              dtable_LabelMaster_Compare.Rows.Add(dr);
                                          }
                                      }
                                  }
                                  k++;
                                  // The inner break leaves only the candidate loop; this check
                                  // ends the prefix loop as well. It reads the last database path
                                  // compared, which equals Label_Path after a full-match break.
                                  if (Label_Path == Label_id_Path_inDB)
                                  {
                                      flag_array = true;
                                      break;
                                  }
                              }

                              if (!flag_array)
                              {

                                  // No existing label and no matching prefix: the whole chain is
                                  // created from the root under parent 0, and each returned ID
                                  // becomes the parent of the next level.
                                  if(!flag_array && dtable_LabelMaster_Compare.Rows .Count <=0)
                                  {
                                      str_label_id_new = "0";
                                      for (j = 0; j <= str_Lable_All.Length - 1; j++)
                                      {
                                          str_label_id_new = SaveLabelMasterDetail(str_Lable_All[j].ToString().Trim(), str_label_id_new).ToString();

                                          ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);


                                      }
                                      return;
                                  }

                                  if (dtable_LabelMaster_Compare.Rows.Count > 0)
                                  {
                                      // Only the first candidate row is used, because of the
                                      // return below. With Root>Work>Tax in the XML and Root>Work
                                      // in the database, the first candidate has Pathlength 2 and
                                      // Work's ID, so only Tax is created, under Work. For an
                                      // existing one-level label the candidate has Pathlength 1
                                      // and the loop runs zero times.
                                      foreach (DataRow dr1 in dtable_LabelMaster_Compare.Rows)
                                      {
                                        str_label_id_new = dr1["P_Label_ID"].ToString();


                                          for (k = Convert.ToInt32(dr1["Pathlength"].ToString()); k <= str_Lable_All.Length - 1; k++)
                                          {
                                              str_label_id_new = SaveLabelMasterDetail(str_Lable_All[k].ToString().Trim(), str_label_id_new).ToString();

                                              ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);


                                          }
                                          return;
                                      }
                                  }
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
                  dv1.Dispose();
                  dv1 = null;
                  dv2.Dispose();
                  dv2 = null;

                  dt.Dispose();
                  dt = null;

                  dtable_LabelMaster_Compare.Dispose();
                  dtable_LabelMaster_Compare = null;
              }
          }

        /// <summary>
        /// GetLables_inHilarcy_1_return
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="ds_SyncDetailspath_Temp"></param>
        /// <returns></returns>
          public string GetLables_inHilarcy_1_return(string label_id, DataSet ds_SyncDetailspath, DataSet ds_SyncDetailspath_Temp)
          {
              // Runs the same prefix search and creation as the three-argument
              // GetLables_inHilarcy_1, and also returns the database label ID that corresponds to
              // the XML label. That is the fully matching label's ID, or the ID last returned by
              // SaveLabelMasterDetail. An empty string comes back when the XML label is missing,
              // or when no branch sets an ID.
              DataView dv1 = new DataView();
              DataView dv2 = new DataView();
              DataView dv3 = new DataView();

              string Label_Path = "";
              string Label_id_Path_inDB = "";
              string Label_id_Path_inXML = "";
              DataRow dr;

              DataTable dt = new DataTable("LabelMaster_Temp");
              dt.Columns.Add("ID", typeof(int));
              dt.Columns.Add("Label_Name", typeof(string));
              dt.Columns.Add("P_Label_id", typeof(string));
              DataTable dtable_LabelMaster_Compare = new DataTable("LabelMaster_Compare");
              dtable_LabelMaster_Compare.Columns.Add("Pathlength", typeof(int));
              dtable_LabelMaster_Compare.Columns.Add("Label_Path", typeof(string));
              dtable_LabelMaster_Compare.Columns.Add("Label_ID_Path", typeof(string));
              dtable_LabelMaster_Compare.Columns.Add("P_Label_ID", typeof(string));

              string[] str_Lable_All;
              string[] str_Lable_Name;
              string[] str_Lable_Name_id;
              bool flag_array = true;
              string str_oldvalues = "";
              string str_label_id_new = "";
              int j = 0;
              int k = 0; ;
              string str_label_id_new_final = "0";
              string return_id = "";
              try
              {

                  flag_array = false;



                  if (ds_SyncDetailspath_Temp != null)
                  {

                      if (ds_SyncDetailspath_Temp.Tables["LabelMaster"] != null)
                      {
                          dv1.Table = ds_SyncDetailspath_Temp.Tables["LabelMaster"];
                          dv1.RowFilter = " ID ='" + label_id + "'";
                          if (dv1.Count > 0)
                          {
                              string str_Lable_name = dv1[0][1].ToString();
                              Label_Path = GetLables_inHilarcy_2(label_id.ToString(), ds_SyncDetailspath_Temp.Tables["LabelMaster"], "ID");
                              str_Lable_All = Label_Path.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                              Label_Path = "";
                              str_oldvalues = "";
                              for (j = str_Lable_All.Length - 1; j >= 0; j--)
                              {
                                  Label_Path = Label_Path + str_Lable_All[j].ToString() + "µ";
                              }
                              if (Label_Path.Trim() != "" && str_Lable_All.Length > 1)
                              {
                                  Label_Path = Label_Path.Substring(0, Label_Path.Length - 1);
                              }
                              str_Lable_All = Label_Path.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);

                              k = 0;
                              for (int i = 0; i <= str_Lable_All.Length - 1; i++)
                              {
                                  j = str_Lable_All.Length - k;
                                  flag_array = false;

                                  str_oldvalues = "";
                                  for (int i1 = 0; i1 < j; i1++)
                                  {
                                      str_oldvalues = str_oldvalues + str_Lable_All[i1].ToString() + "µ";
                                  }
                                  if (str_oldvalues.Trim() != "")
                                  {

                                      str_oldvalues = str_oldvalues.Substring(0, str_oldvalues.Length - 1);
                                  }


                                  dv1 = new DataView();
                                  dv1.Table = ds_SyncDetailspath.Tables["Label_Master"];
                                  dv1.RowFilter = " Label_Name ='" + str_Lable_All[j - 1].Replace("'", "''") + "'";
                                  if (dv1.Count > 0)
                                  {
                                      for (int i1 = 0; i1 <= dv1.Count - 1; i1++)
                                      {
                                          Label_id_Path_inDB = "";
                                          label_id_path = "";
                                          Label_id_Path_inDB = GetLables_inHilarcy_2(dv1[i1][0].ToString(), ds_SyncDetailspath.Tables["Label_Master"], "Label_ID");
                                          str_Lable_Name = Label_id_Path_inDB.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                                          str_Lable_Name_id = label_id_path.Trim().Split(Label_seprator, StringSplitOptions.RemoveEmptyEntries);
                                          label_id_path = "";
                                          Label_id_Path_inDB = "";
                                          for (int j1 = str_Lable_Name.Length - 1; j1 >= 0; j1--)
                                          {
                                              Label_id_Path_inDB = Label_id_Path_inDB + str_Lable_Name[j1].ToString() + "µ";
                                              label_id_path = label_id_path + str_Lable_Name_id[j1].ToString() + "µ";
                                          }
                                          if (Label_id_Path_inDB.Trim() != "")
                                          {
                                              Label_id_Path_inDB = Label_id_Path_inDB.Substring(0, Label_id_Path_inDB.Length - 1);
                                              label_id_path = label_id_path.Substring(0, label_id_path.Length - 1);

                                          }

                                          if ((str_oldvalues == Label_id_Path_inDB) && (Label_id_Path_inDB.Trim() != "") && (Label_Path.Trim() != ""))
                                          {
                                              if (Label_Path == Label_id_Path_inDB)
                                              {
                                                 // return_id is taken here only on a full match. The
                                                 // break, together with the check after k++, then
                                                 // ends both loops.
                                                 return_id =  Convert.ToString(dv1[i1][0]);
                                                  flag_array = true;
                                                  break;

                                              }
                                              dr = dtable_LabelMaster_Compare.NewRow();
                                              dr["Pathlength"] = str_Lable_Name.Length;
                                              dr["Label_Path"] = Label_id_Path_inDB;
                                              dr["Label_ID_Path"] = label_id_path;
                                              dr["P_Label_ID"] = str_Lable_Name_id[0];
                                              dtable_LabelMaster_Compare.Rows.Add(dr);
                                          }
                                      }
                                  }
                                  k++;
                                  if (Label_Path == Label_id_Path_inDB)
                                  {
                                      flag_array = true;
                                      break;
                                  }
                              }

                              if (!flag_array)
                              {

                                  if(!flag_array && dtable_LabelMaster_Compare.Rows .Count <=0)
                                  {
                                      str_label_id_new = "0";
                                      for (j = 0; j <= str_Lable_All.Length - 1; j++)
                                      {
                                          str_label_id_new = SaveLabelMasterDetail(str_Lable_All[j].ToString().Trim(), str_label_id_new).ToString();

                                          ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);


                                      }
                                      // After the whole chain is created, the last ID returned by
                                      // SaveLabelMasterDetail belongs to the leaf level.
                                      return_id = str_label_id_new.ToString();
                                    
                                  }

                                  else if (dtable_LabelMaster_Compare.Rows.Count > 0)
                                  {
                                      foreach (DataRow dr1 in dtable_LabelMaster_Compare.Rows)
                                      {
                                          str_label_id_new = dr1["P_Label_ID"].ToString();


                                          // Levels below the matched prefix are created. For an
                                          // existing one-level label the loop runs zero times, and
                                          // return_id becomes the candidate's own ID from
                                          // P_Label_ID.
                                          for (k = Convert.ToInt32(dr1["Pathlength"].ToString()); k <= str_Lable_All.Length - 1; k++)
                                          {
                                              str_label_id_new = SaveLabelMasterDetail(str_Lable_All[k].ToString().Trim(), str_label_id_new).ToString();

                                              ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);


                                          }
                                          return_id = str_label_id_new.ToString();
                                      }
                                  }
                              }
                          }
                      }

                  }
                  // The caller in Save_Bookmark_Comments_Label_Details_SyncMultiple converts this
                  // value with Convert.ToInt32, so an empty string throws FormatException there.
                  return return_id;
              }
              catch (Exception ex)
              {
                  throw ex;
              }
              finally
              {
                  dv1.Dispose();
                  dv1 = null;
                  dv2.Dispose();
                  dv2 = null;

                  dt.Dispose();
                  dt = null;

                  dtable_LabelMaster_Compare.Dispose();
                  dtable_LabelMaster_Compare = null;
              }
          }
        /// <summary>
        /// To Get Labels in Hilarcy Format
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="PrevDestpath"></param>
        /// <param name="acutalpath"></param>
        /// <param name="ds_SyncDetailspath_Temp"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="strdestpath"></param>

        public void GetLables_inHilarcy_1(string label_id, string PrevDestpath,string acutalpath, DataSet ds_SyncDetailspath_Temp, DataSet ds_SyncDetailspath, string strdestpath)
        {
            // Attaches, at strdestpath + acutalpath, the database label whose name chain equals
            // that of XML label label_id, if such a label exists. Candidates are the database
            // labels sharing the XML label's own name, taken from FillLabelDetails. Their chains
            // are built against ds_SyncDetailspath.Tables[3] and compared ignoring case. No label
            // is created here.
            DataView dv1 = new DataView();
            DataView dv2 = new DataView();
            string label_id_new = "0";
            string Label_Path = "";
            DataTable dt = new DataTable("LabelMasterDB_Temp");
            cls_Label Clsobj_Label = new cls_Label();

            try
            {
                dv1.Table = ds_SyncDetailspath_Temp.Tables["LabelMaster"];
                dv1.RowFilter = " ID ='" + label_id + "'";
                if (dv1.Count > 0)
                {
                    Label_Path = GetLables_inHilarcy_2(label_id.ToString(), ds_SyncDetailspath_Temp.Tables["LabelMaster"], "ID");
                    
                    // Label_Path - Entire XML path
                    dt = FillLabelDetails(dv1[0][1].ToString());
                    if (dt != null)
                    {
                        dv2.Table = dt;

                        for (int i = 0; i <= dv2.Count - 1; i++)
                        {
                            // Both sides come from GetLables_inHilarcy_2, so both strings are leaf
                            // first and µ-joined, and label_id_path is overwritten on each pass.
                            // ToUpper makes Tax and TAX compare equal.
                            if (Label_Path.ToUpper () == GetLables_inHilarcy_2(dv2[i][0].ToString(), ds_SyncDetailspath.Tables[3], "Label_ID").ToUpper ())
                            {
                                // label_id_new stays "0" when no candidate path matches, and
                                // nothing is attached then.
                                label_id_new = dv2[i][0].ToString ();
                                break;
                            }
                        }
                        

                    }

                }

                dv2 = new DataView();
                dv2.Table = ds_SyncDetailspath_Temp.Tables["LabelDetails"];
                // The XML must hold exactly one assignment of this label at PrevDestpath, the
                // XML-side full path. That row's column 1, the document type, is passed to the
                // attach call.
                dv2.RowFilter = "Label_ID ='" + label_id + "' and Path='" + PrevDestpath.Replace("'", "''") + "'";
                if  (dv2.Count == 1 && label_id_new.ToString().Trim() !="0")
                    Clsobj_Label.Attach_Personal_Label(label_id_new.ToString(), strdestpath + acutalpath, dv2[0][1].ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1.Dispose();
                dv1 = null;

            }
        }

        /// <summary>
        /// To Get LabeL_ids in hilarchy format
        /// </summary>
        /// <param name="lblid"></param>
        /// <param name="dt"></param>
        /// <param name="labelname"></param>
        /// <param name="fieldname"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <returns></returns>



        public string GetNextNode(string lblid, DataTable dt, string labelname, string fieldname, DataSet ds_SyncDetailspath)
        {
            // Filters dt by fieldname = lblid. Among the rows whose column 1 equals labelname
            // after trimming, it returns from the first row column 0 when fieldname is P_Label_id,
            // and column 2 otherwise. With an ID, name, parent layout, that is the child's ID or
            // the label's parent ID. An empty string means no row matched.
            DataView dv1 = new DataView();
            try
            {

                dv1.Table = dt;
                // lblid goes into the expression unquoted, so it must be a number for the filter
                // to parse.
                dv1.RowFilter = fieldname + "=" + lblid;
                string str_no_label_id = "";
                if (dv1.Count > 0)
                {
                    for (int i = 0; i <= dv1.Count - 1; i++)
                    {
                        if (dv1[i][1].ToString().Trim() == labelname.Trim())
                        {
                            if (fieldname == "P_Label_id")
                            {
                                str_no_label_id = dv1[i][0].ToString().Trim();
                                break;
                            }
                            else
                            {
                                str_no_label_id = dv1[i][2].ToString().Trim();
                                break;
                            }
                        }
                    }
                }

                return str_no_label_id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1 = null;

            }
        }


        /// <summary>
        ///  To Get Labels in Hilarcy format
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="Meldanor_DS"></param>
        public void GetLables_inHilarcy(int label_id, DataSet ds_SyncDetailspath, DataSet Meldanor_DS)
        {
            // Copies label label_id and each of its ancestors from the database tree
            // (ds_SyncDetailspath.Tables[3]: Label_ID, name, parent, date) into
            // Meldanor_DS.LabelMaster, so the XML carries whole chains. Ancestors already present
            // in LabelMaster are not added again. The label itself is added without a check, and
            // callers run this once per label through LabelIDs.
            DataView dv1 = new DataView();
            DataView dv2 = new DataView();
            int label_id_new = 0;

            try
            {

                dv1.Table = ds_SyncDetailspath.Tables[3];
                dv1.RowFilter = " Label_ID =" + label_id;
                if (dv1.Count > 0)
                {
                    Meldanor_DS.Tables["LabelMaster"].Rows.Add(new object[] { Convert.ToInt32(dv1[0][0]), (string)dv1[0][1], Convert.ToInt32(dv1[0][2]), (DateTime)dv1[0][3] });
                    // Parent 0 marks a root, so there is nothing more to copy.
                    if (Convert.ToInt32(dv1[0][2]) != 0)
                    {
                        label_id_new = Convert.ToInt32(dv1[0][2]);
                        // The foreach only bounds the climb by the number of rows, since a chain
                        // cannot be longer than the table; the climb itself follows label_id_new.
                        // It also stops when the next parent ID has no row, as happens for parent
                        // 0.
                        foreach (DataRow dr in ds_SyncDetailspath.Tables[3].Rows)
                        {
                            dv1.Table = ds_SyncDetailspath.Tables[3];
                            dv1.RowFilter = "Label_ID =" + label_id_new;
                            if (dv1.Count == 0)
                            {
                                break;
                            }
                            else
                            {
                                dv2.Table = Meldanor_DS.Tables["LabelMaster"];
                                dv2.RowFilter = " ID =" + Convert.ToInt32(dv1[0][0]);
                                if (dv2.Count == 0)
                                {
                                    Meldanor_DS.Tables["LabelMaster"].Rows.Add(new object[] { Convert.ToInt32(dv1[0][0]), (string)dv1[0][1], Convert.ToInt32(dv1[0][2]), (DateTime)dv1[0][3] });

                                }
                                // The same row is looked up again here, so the check below finds
                                // it present and this half only moves label_id_new to that label's
                                // parent. Each pass climbs one level. For Tax(3) under Work(2)
                                // under Root(1): pass 1 adds Work, pass 2 adds Root, and pass 3
                                // finds no row for 0 and stops.
                                label_id_new = Convert.ToInt32(dv1[0][0]);
                                dv1.Table = ds_SyncDetailspath.Tables[3];
                                dv1.RowFilter = " Label_ID =" + label_id_new;
                                if (dv1.Count == 0)
                                {
                                    break;
                                }

                                else
                                {
                                    dv2.Table = Meldanor_DS.Tables["LabelMaster"];
                                    dv2.RowFilter = " ID =" + Convert.ToInt32(dv1[0][0]);
                                    if (dv2.Count == 0)
                                    {
                                        Meldanor_DS.Tables["LabelMaster"].Rows.Add(new object[] { Convert.ToInt32(dr["Label_ID"]), (string)dr["Label_Name"], Convert.ToInt32(dr["P_Label_ID"]), (DateTime)dr["Created_date"] });

                                    }
                                    label_id_new = Convert.ToInt32(dv1[0][2]);
                                }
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
                dv1.Dispose();
                dv1 = null;
                dv2.Dispose();
                dv2 = null;
            }
        }

        /// <summary>
        /// To Get LabeL_ids in hilarchy format
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="DT"></param>
        /// <param name="param_filter"></param>
        /// <returns></returns>
        public string GetLables_inHilarcy_2(string label_id, DataTable DT, string param_filter)
        {
            // Builds a label's name chain from the label up to its root, joined with µ, and leaves
            // the matching ID chain in label_id_path. param_filter names the ID column: ID in the
            // XML LabelMaster, Label_ID in the database tree. Columns 0, 1 and 2 must be the ID,
            // name and parent. Tax(3, parent 2), Work(2, parent 1) and Root(1, parent 0) give
            // TaxµWorkµRoot and 3µ2µ1. An unknown label gives an empty string.
            DataView dv1 = new DataView();
            DataView dv2 = new DataView();

            string label_id_new = "";
            string str_path = "";

            try
            {

                dv1.Table = DT;
                // The ID is written as a quoted literal. The comparison then works both for text
                // columns read from XML files and for integer database columns.
                dv1.RowFilter = param_filter + "='" + label_id + "'";
                if (dv1.Count > 0)
                {
                    str_path = dv1[0][1].ToString().Trim();
                    label_id_path = dv1[0][0].ToString().Trim();
                    if (dv1[0][2].ToString() != "0")
                    {
                        label_id_new = dv1[0][2].ToString().Trim();

                        // The foreach bounds the climb by the row count. A parent ID with no row
                        // leaves the remaining passes doing nothing, so the chain ends at the last
                        // ancestor found.
                        foreach (DataRow dr in DT.Rows)
                        {
                            dv1.Table = DT;
                            dv1.RowFilter = param_filter + "='" + label_id_new + "'";
                            if (dv1.Count > 0)
                            {
                                str_path = str_path + "µ" + dv1[0][1].ToString();
                                label_id_path = label_id_path + "µ" + dv1[0][0].ToString().Trim();
                                dv2.Table = DT;

                                label_id_new = dv1[0][2].ToString().Trim();
                                // Parent 0 is the root marker and ends the climb. It is compared
                                // as text because column 2 may hold strings.
                                if (label_id_new == "0")
                                {

                                    break;
                                }

                            }
                        }


                    }
                }


                return str_path;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1.Dispose();
                dv1 = null;
                dv2.Dispose();
                dv2 = null;
            }
        }

        #endregion


        #region "Sync MultipleFolders"
        // To check that label name exists in the target.
        public DataTable FillLabelDetails(string label_name)
        {
            try
            {
                // Returns the first table of the inherited check_LabelExit lookup for this name.
                // Callers read column 0 as each candidate's database Label_ID.
                return check_LabelExit(label_name).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Create Label in "LabelDetails" table " ds_SyncDetailspath_Temp"
        /// </summary>
        /// <param name="PrevDestpath"></param>
        /// <param name="exactpath"></param>
        /// <param name="ds_SyncDetailspath_Temp"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="strdestpath"></param>
        public void Check_LabelDetails(string PrevDestpath, string exactpath, DataSet ds_SyncDetailspath_Temp, DataSet ds_SyncDetailspath, string strdestpath)
        {
            // For every XML label assignment stored under PrevDestpath (the XML root plus
            // exactpath), takes the label ID from column 3. The six-argument GetLables_inHilarcy_1
            // then attaches the matching database label at strdestpath + exactpath. Nothing
            // happens unless the XML has both a LabelMaster and a LabelDetails table.
            DataView dv1 = new DataView();
            try
            {
                if (ds_SyncDetailspath_Temp.Tables["LabelMaster"] != null && ds_SyncDetailspath_Temp.Tables["LabelDetails"] != null)
                {
                    dv1.Table = ds_SyncDetailspath_Temp.Tables["LabelDetails"];
                    dv1.RowFilter = "Path ='" + PrevDestpath.Replace("'", "''") + "'";
                    for (int i = 0; i <= dv1.Count - 1; i++)
                    {
                        GetLables_inHilarcy_1(dv1[i][3].ToString(), PrevDestpath, exactpath, ds_SyncDetailspath_Temp, ds_SyncDetailspath, strdestpath);

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1 = null;
            }

        }
        /// <summary>
        /// To Get Label state 
        /// </summary>
        /// <param name="dt_label"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataView CheckLabelExist(DataTable dt_label, string path)
        {
            // Returns a view of dt_label limited to rows whose path equals path exactly, with
            // quotes doubled for the filter. When dt_label is null, the view is still returned,
            // without a table.
            DataView dTV_label = new DataView();
            try
            {

                if (dt_label != null)
                {
                    dTV_label.Table = dt_label;
                    dTV_label.RowFilter = "path ='" + path.Replace("'", "''") + "'";
                }


                return dTV_label;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dTV_label = null;
            }
        }
        
        /// <summary>
        /// To Fill actual data for actual path
        /// </summary>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public DataSet Fill_Comment_Bookmark_Label_Details(DataSet ds_SyncDetailspath, string path)
        
        {
            try
             {
                // Loads the database descriptors stored for this one trimmed path. The incoming
                // DataSet is not read, only replaced.
                ds_SyncDetailspath = Doc_Comments_Label_Bookmark_TransFiles(path.Trim());
                return ds_SyncDetailspath;
             }
             catch (Exception ex)
             {
                 throw ex;
             }
             
        }
         /// <summary>
        /// To Fill actual data for actual path
        /// </summary>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="path"></param>
        /// <param name="tableType">Not Used</param>
        /// <returns></returns>
        public DataSet Fill_Comment_Bookmark_Label_Details(DataSet ds_SyncDetailspath, string path, int tableType)

        {
            try
            {
                // Gives the same result as the two-argument overload for the same path.
                ds_SyncDetailspath = Doc_Comments_Label_Bookmark_TransFiles(path.Trim());
                return ds_SyncDetailspath;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

         /// <summary>
        /// checkpathexistindb
        /// </summary>
        /// <param name="sourcepath"></param>
        /// <param name="ds_TransDetailspath"></param>
        /// <param name="Meldanor_DS"></param>
        /// <param name="transbookmark"></param>
        /// <param name="transcomments"></param>
        /// <param name="translabels"></param>
        /// <returns></returns>
         public DataSet checkPathexistinDB(string sourcepath, DataSet ds_TransDetailspath, DataSet Meldanor_DS,
        int transbookmark, int transcomments, int translabels)
         {


             // Same copying as CheckPathexistinDB, including the LabelIDs seen-set and the
             // ancestor copy, but the copied rows keep sourcepath as their path instead of a
             // destination path.
             DataView dv1 = new DataView();

             DataView dvLabelIn_labelids = new DataView();
             int i = 0;

             try
             {
                 if (ds_TransDetailspath != null)
                 {
                     if (ds_TransDetailspath.Tables[0] != null && transbookmark == 1)
                     {
                         dv1.Table = ds_TransDetailspath.Tables[0];
                         dv1.RowFilter = " Path= '" + sourcepath.Replace("'", "''") + "'";
                         if (dv1.Count > 0)
                         {
                             Meldanor_DS.Tables["BookmarkDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[0][0]), Convert.ToInt32(dv1[0][1]), sourcepath, (DateTime)dv1[0][3] });
                         }
                     }

                     if (ds_TransDetailspath.Tables[1] != null && transcomments == 1)
                     {
                         dv1.Table = ds_TransDetailspath.Tables[1];
                         dv1.RowFilter = " Path= '" + sourcepath.Replace("'", "''") + "'";
                         if (dv1.Count > 0)
                         {
                             for (i = 0; i <= dv1.Count - 1; i++)
                             {
                                 Meldanor_DS.Tables["CommentDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][0]), Convert.ToInt32(dv1[i][1]), sourcepath, (string)dv1[i][3], (DateTime)dv1[i][4] });
                             }
                         }

                     }
                     if (ds_TransDetailspath.Tables[2] != null && translabels == 1)
                     {
                         dv1.Table = ds_TransDetailspath.Tables[2];
                         dv1.RowFilter = " Path= '" + sourcepath.Replace("'", "''") + "'";
                         if (dv1.Count > 0)
                         {

                             for (i = 0; i <= dv1.Count - 1; i++)
                             {
                                 dvLabelIn_labelids.Table = Meldanor_DS.Tables["LabelIDs"];
                                 dvLabelIn_labelids.RowFilter = "ID=" + Convert.ToInt32(dv1[i][2]);
                                 if (dvLabelIn_labelids.Count == 0)
                                 {
                                     Meldanor_DS.Tables["LabelIDs"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][2]) });
                                     GetLables_inHilarcy(Convert.ToInt32(dv1[i][2]), ds_TransDetailspath, Meldanor_DS);
                                 }

                                 Meldanor_DS.Tables["LabelDetails"].Rows.Add(new object[] { Convert.ToInt32(dv1[i][0]), Convert.ToInt32(dv1[i][1]), sourcepath, Convert.ToInt32(dv1[i][2]), (DateTime)dv1[i][4] });

                             }

                         }

                     }
                 }


                 return Meldanor_DS;
             }
             catch (Exception ex)
             {
                 throw ex;
             }
             finally
             {
                 dv1.Dispose();
                 dv1 = null;
                 dvLabelIn_labelids.Dispose();
                 dvLabelIn_labelids = null;

             }

         }
        #endregion 
        

        #region "Import Manager"
        /// <summary>
        /// To Conver to Actual paths for importing the files from zip
        /// </summary>
        /// <param name="xmlfilename"></param>
        /// <param name="intbookmark"></param>
        /// <param name="intcomment"></param>
        /// <param name="intlabel"></param>
        public void CovertPath_forzip(string xmlfilename, int intbookmark, int intcomment, int intlabel)
        {
            // Imports a descriptor XML whose files sit in the XML's own folder. Each stored path
            // is cut to its file name and joined to that folder: C:\Docs\a\report.doc with the XML
            // in E:\tmp gives E:\tmp\report.doc. Each XML row leads to one
            // Save_Bookmark_Comments_Label_Details call for a single kind, with the other flags at
            // 0. Both fields are replaced first, so state from a previous import is dropped.
            try
            { 
            ds_XmlData = new DataSet();
                ds_AcutalData = new DataSet();

                string strfolderpath = "";
                string filename = "";

                ds_XmlData.ReadXml(xmlfilename);
                // The XML's own folder is where every imported file is looked for.
                strfolderpath = Path.GetDirectoryName(xmlfilename).ToString();

                if (ds_XmlData.Tables["BookmarkDetails"] != null && intbookmark == 1)
                {
                    foreach (DataRow dr in ds_XmlData.Tables["BookmarkDetails"].Rows)
                    {
                        filename = "";
                        // Only the file name is kept, so two stored paths with the same name in
                        // different folders map to the same local file.
                        filename = Path.Combine(strfolderpath, Path.GetFileName(dr["path"].ToString()));
                        // The database snapshot is reloaded for this one file before each save.
                        // The duplicate checks there then compare with the database state read
                        // just before this row.
                        ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, filename);
                        // The original XML path goes in as sourcepath, so the save can find this
                        // path's rows in ds_XmlData. filename is where the items get attached.
                        Save_Bookmark_Comments_Label_Details(filename, dr["path"].ToString(), intbookmark, 0, 0, "");
                    }
                }
                if (ds_XmlData.Tables["CommentDetails"] != null && intcomment == 1)
                {
                    foreach (DataRow dr in ds_XmlData.Tables["CommentDetails"].Rows)
                    {
                        filename = "";
                        filename = Path.Combine(strfolderpath, Path.GetFileName(dr["path"].ToString()));
                        ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, filename);
                        Save_Bookmark_Comments_Label_Details(filename, dr["path"].ToString(), 0, intcomment, 0, "");

                    }

                }


                if (ds_XmlData.Tables["LabelDetails"] != null && intlabel == 1)
                {
                    try
                    {

                         // dt_label is recreated here, so labels handled in an earlier import are
                         // matched again. It then collects each XML label ID once its tree has
                         // been handled.
                         dt_label = new DataTable("dt_label_temp");
                        dt_label.Columns.Add("Label_ID", typeof(int));

                       
                        foreach (DataRow dr in ds_XmlData.Tables["LabelDetails"].Rows)
                        {
                            filename = "";
                            filename = Path.Combine(strfolderpath, Path.GetFileName(dr["path"].ToString()));
                            ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, filename);

                            // The row's own Label_ID is passed on to SaveLabelDetailsZip, which
                            // attaches that one label to filename.
                            Save_Bookmark_Comments_Label_Details(filename, dr["path"].ToString(), 0, 0, intlabel, dr["Label_ID"].ToString());


                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        dt_label.Dispose();
                    }

                }



            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

 
        /// <summary>
        /// To Convert actual paths for Socket Import format
        /// </summary>
        /// <param name="strfilepath"></param>
        /// <param name="xmlfilename"></param>
        /// <param name="intbookmark"></param>
        /// <param name="intcomment"></param>
        /// <param name="intlabel"></param>
        public void CovertPath_forSocket(string strfilepath,string xmlfilename, int intbookmark, int intcomment, int intlabel)
        {
            // Same import as CovertPath_forzip, except that local files are looked for in the
            // folder of strfilepath rather than in the XML's folder.
            try
            {
                ds_XmlData = new DataSet();
                ds_AcutalData = new DataSet();

                string strfolderpath = "";
                string filename = "";

                ds_XmlData.ReadXml(xmlfilename);
                // The folder comes from strfilepath; xmlfilename is only read for its data.
                strfolderpath = Path.GetDirectoryName(strfilepath).ToString();

                if (ds_XmlData.Tables["BookmarkDetails"] != null && intbookmark == 1)
                {
                    foreach (DataRow dr in ds_XmlData.Tables["BookmarkDetails"].Rows)
                    {
                        filename = "";
                        filename = Path.Combine(strfolderpath, Path.GetFileName(dr["path"].ToString()));
                        ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, filename);
                        Save_Bookmark_Comments_Label_Details(filename, dr["path"].ToString(), intbookmark, 0, 0, "");
                    }
                }
                if (ds_XmlData.Tables["CommentDetails"] != null && intcomment == 1)
                {
                    foreach (DataRow dr in ds_XmlData.Tables["CommentDetails"].Rows)
                    {
                        filename = "";
                        filename = Path.Combine(strfolderpath, Path.GetFileName(dr["path"].ToString()));
                        ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, filename);
                        Save_Bookmark_Comments_Label_Details(filename, dr["path"].ToString(), 0, intcomment, 0, "");

                    }

                }


                if (ds_XmlData.Tables["LabelDetails"] != null && intlabel == 1)
                {
                    try
                    {
                        dt_label = new DataTable("dt_label_temp");
                        dt_label.Columns.Add("Label_ID", typeof(int));



                        foreach (DataRow dr in ds_XmlData.Tables["LabelDetails"].Rows)
                        {
                            filename = "";
                            filename = Path.Combine(strfolderpath, Path.GetFileName(dr["path"].ToString()));
                            ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, filename);
                            Save_Bookmark_Comments_Label_Details(filename, dr["path"].ToString(), 0, 0, intlabel, dr["Label_ID"].ToString());


                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        dt_label.Dispose();
                    }

                }



            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
#endregion 

        #region "Import Manager For Zip"

        /// <summary>
        /// Exact-path view over dt_label, like CheckLabelExist, used with the XML's LabelDetails
        /// table during zip import.
        /// </summary>
        public DataView CheckLabelExistinforZip(DataTable dt_label, string path)
        {
            DataView dv_label = new DataView();
            try
            {

                if (dt_label != null)
                {
                    dv_label.Table = dt_label;
                    dv_label.RowFilter = "Path ='" + path.Replace("'", "''") + "'";
                }


                return dv_label;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv_label = null;
            }
        }
       /// <summary>
        /// Fill_Comment_Bookmark_Label_Path_Details
       /// </summary>

        public void Fill_Comment_Bookmark_Label_Path_Details()
        {

            try
            {



                // Replaces ds_AcutalData with the whole snapshot from
                // Doc_Comments_Label_Bookmark_SyncList rather than one path's rows.
                // SaveLabelDetails later builds chains from ds_AcutalData.Tables[3].
                ds_AcutalData = Doc_Comments_Label_Bookmark_SyncList();

            }
            catch (Exception ex)
            {
                throw ex;
            }



        }
        /// <summary>
        /// SaveLabelMasterDetail
        /// </summary>
        /// <param name="label_name"></param>
        /// <param name="P_Label_ID"></param>
        /// <returns></returns>
        public int SaveLabelMasterDetail(string label_name, string P_Label_ID)
        {
            try
            {
               // Passes the name and the parent ID as an int to the inherited insert, and returns
               // the ID that callers pass back in as the next level's parent. "0" makes a root
               // label. An empty or non-numeric parent throws FormatException before any insert.
               return  Label_Master_Insert_Tree_Transfer_For_Sync(label_name, Convert.ToInt32(P_Label_ID));

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Save_Bookmark_Comments_Label_Details_SyncMultiple
        /// </summary>
        /// <param name="destpath"></param>
        /// <param name="sourcepath"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="ds_SyncDetailspath_Temp"></param>
        /// <param name="syncbookmark"></param>
        /// <param name="synccomments"></param>
        /// <param name="synclabels"></param>
        /// <param name="dt_label"></param>
        public void Save_Bookmark_Comments_Label_Details_SyncMultiple(string destpath, string sourcepath, DataSet ds_SyncDetailspath, DataSet ds_SyncDetailspath_Temp,
            int syncbookmark, int synccomments, int synclabels, DataTable dt_label)
        {

            // Applies one sync XML (ds_SyncDetailspath_Temp) to the destination tree. Every stored
            // path is rebased from sourcepath to destpath, and bookmarks, comments and labels are
            // attached in one batch per kind to the rebased paths that exist. The document type is
            // 1 for a file and 2 for a folder, and paths that exist as neither are skipped.
            // ds_SyncDetailspath is the database snapshot used for label matching.
            DataView dv1 = new DataView();
            DataView dv_label = new DataView();
            int i = 0;
            string str_path = "";
            DataView dv2 = new DataView();
            DataView dtv_labelids = new DataView();
            DataView dv4 = new DataView();
            DataTable dt_label_map = new DataTable("dt_label_temp");
            DataRow dr_label_map;
            string labelid_new = "";
            DataView labelbased_dv = new DataView();
            List<MelriNix.Classes.Entity.Label_Documents> list_label = new List<MelriNix.Classes.Entity.Label_Documents>();
            List<MelriNix.Classes.Entity.Bookmarks_doc> list_bookmarks = new List<MelriNix.Classes.Entity.Bookmarks_doc>();
            List<MelriNix.Classes.Entity.Doc_Comments> list_comments = new List<MelriNix.Classes.Entity.Doc_Comments>();
            cls_Label cls_label = new cls_Label();
            // Maps each XML label ID to the database label ID found or created for it.
            dt_label_map.Columns.Add("Label_ID_XML", typeof(int));
            dt_label_map.Columns.Add("Label_ID_DB", typeof(int));

            try
            {
                if (ds_SyncDetailspath_Temp != null)
                {
                    if (ds_SyncDetailspath_Temp.Tables["BookmarkDetails"] != null && syncbookmark == 1)
                    {
                        dv1.Table = ds_SyncDetailspath_Temp.Tables["BookmarkDetails"];

                        if (dv1.Count > 0)
                        {
                            for (i = 0; i <= dv1.Count - 1; i++)
                            {
                                str_path = "";
                                
                                str_path = destpath + dv1[i][2].ToString().Substring(sourcepath.Length);
                                // File.Exists is tried first, so a path is a folder (2) only when
                                // no file has that name.
                                if (File.Exists (str_path))
                                    cls_label.SetValue_Bookmarks_doc(list_bookmarks, str_path, 1);
                                else if (Directory .Exists (str_path))
                                    cls_label.SetValue_Bookmarks_doc(list_bookmarks, str_path, 2);

                            }
                            cls_label.Attach_Bookmarks(list_bookmarks);

                        }
                    }

                    if (ds_SyncDetailspath_Temp.Tables["CommentDetails"] != null && synccomments == 1)
                    {
                        dv1.Table = ds_SyncDetailspath_Temp.Tables["CommentDetails"];

                        if (dv1.Count > 0)
                        {
                            for (i = 0; i <= dv1.Count - 1; i++)
                            {
                                str_path = "";
                               
                                str_path = destpath + dv1[i][2].ToString().Substring(sourcepath.Length);

                                // Comments are attached under the value
                                // Functions.Get_path_OR_EntryID gives for the path, with the XML
                                // text from column 3.
                                if (File.Exists(str_path))
                                    cls_label.SetValue_Doc_Comments(list_comments, Functions.Get_path_OR_EntryID(str_path).ToString(), dv1[i][3].ToString(), 1);
                                else if (Directory.Exists(str_path))
                                    cls_label.SetValue_Doc_Comments(list_comments, Functions.Get_path_OR_EntryID(str_path).ToString(), dv1[i][3].ToString(),2);

                            }
                            cls_label.Attach_Personal_Comments_Sync(list_comments); 

                        }

                    }


                    if (ds_SyncDetailspath_Temp.Tables["LabelDetails"] != null && synclabels == 1)
                    {
                        labelbased_dv = new DataView();

                        // ToTable(true, "Label_ID") keeps one row per distinct label, so rows with
                        // labels 5, 5 and 7 lead to two lookups, 5 and 7.
                        labelbased_dv.Table = ds_SyncDetailspath_Temp.Tables["LabelDetails"].DefaultView.ToTable(true, "Label_ID");
                        
                        if (labelbased_dv.Count > 0)
                        {
                            for (int i1 = 0; i1 <= labelbased_dv.Count - 1; i1++)
                            {

                                 // Resolves or creates the database chain for this XML label. The
                                 // result is converted to int below, so an empty result throws
                                 // FormatException.
                                 labelid_new = GetLables_inHilarcy_1_return(labelbased_dv[i1][0].ToString(), ds_SyncDetailspath, ds_SyncDetailspath_Temp);
                                // The snapshot is reloaded after every label, so the next label's
                                // prefix search sees the levels just created. Without the reload,
                                // a shared ancestor such as Root would be created again for each
                                // label.
                                ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);

                                dr_label_map = dt_label_map.NewRow();
                                dr_label_map["Label_ID_XML"] = Convert.ToInt32(labelbased_dv[i1][0].ToString().Trim ());
                                dr_label_map["Label_ID_DB"] = Convert.ToInt32(labelid_new .ToString().Trim());

                                dt_label_map.Rows.Add(dr_label_map);

                            }
                        }


                        dv1 = new DataView();

                        dv1.Table = ds_SyncDetailspath_Temp.Tables["LabelDetails"];
                        for (i = 0; i <= dv1.Count - 1; i++)
                        {

                            str_path = "";

                            // Assignment rows keep Path in column 2 and the label in column 3, the
                            // order SyncCreateTable gives LabelDetails.
                            str_path = dv1[i][2].ToString().Substring(sourcepath.Length);
                            str_path = destpath + str_path;

                            


                            labelbased_dv = new DataView();
                            labelbased_dv.Table = dt_label_map;
                            // Rows whose XML label was not mapped are skipped. The mapped database
                            // ID from column 1 is the one attached.
                            labelbased_dv.RowFilter = " Label_ID_XML=" + dv1[i][3].ToString().Trim();
                            if (labelbased_dv.Count > 0)
                            {
                                if (File.Exists(str_path))
                                    cls_label.SetValue_Label_Documents(list_label, str_path, labelbased_dv[0][1].ToString(), 1);
                                else if (Directory.Exists(str_path))
                                    cls_label.SetValue_Label_Documents(list_label, str_path, labelbased_dv[0][1].ToString(), 2);
                            }

                        }
                        // All label assignments are attached in one call after the loop.
                        cls_label.Attach_Personal_Label(list_label);

 

                    }
                }
                  




            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                dv1.Dispose();
                dv_label.Dispose();
                dv2.Dispose();
                dtv_labelids.Dispose();
                dv4.Dispose();
                dt_label_map.Dispose();
                list_comments = null;
                list_bookmarks = null;
                list_label = null;
                cls_label = null;
            }

        }
        /// <summary>
        /// Save_Bookmark_Comments_Label_Details
        /// </summary>
        /// <param name="destPath"></param>
        /// <param name="sourcepath"></param>
        /// <param name="intbookmark"></param>
        /// <param name="intcomment"></param>
        /// <param name="intlabel"></param>
        /// <param name="labelid"></param>

        public void Save_Bookmark_Comments_Label_Details(string destPath, string sourcepath, int intbookmark, int intcomment, int intlabel, string labelid)
        {
            // Handles one XML row during a CovertPath import. It finds the XML rows for
            // sourcepath, the path as stored in the XML, and attaches them to destPath, the local
            // file, skipping items that ds_AcutalData already shows there. For labels, each tree
            // is first matched or created once per import through the dt_label field, and then
            // SaveLabelDetailsZip attaches the row's label.
            DataView dv1 = new DataView();
            DataView dv_label = new DataView();
            DataView dv2 = new DataView();
            DataView dtv_labelids = dv2;
            bool isexists = false;
            string destfilename = Path.GetFileName(destPath);
            List<MelriNix.Classes.Entity.Label_Documents> list_label = new List<MelriNix.Classes.Entity.Label_Documents>();
            List<MelriNix.Classes.Entity.Bookmarks_doc> list_bookmarks = new List<MelriNix.Classes.Entity.Bookmarks_doc>();
            List<MelriNix.Classes.Entity.Doc_Comments> list_comments = new List<MelriNix.Classes.Entity.Doc_Comments>();
            cls_Label cls_label = new cls_Label();
            try
            {





                if (ds_XmlData != null)
                {
                    if (ds_XmlData.Tables["BookmarkDetails"] != null && intbookmark == 1)
                    {
                        dv1.Table = ds_XmlData.Tables["BookmarkDetails"];
                        dv1.RowFilter = "Path='" + sourcepath.Replace("'", "''") + "'";
                        if (dv1.Count > 0)
                        {
                            // Tables[0] holds the database's bookmarks; one existing bookmark on
                            // destPath is enough to skip.
                            dv2.Table = ds_AcutalData.Tables[0];
                            dv2.RowFilter = " Path= '" + destPath.Replace("'", "''") + "'";
                            if (dv2.Count == 0)
                            {
                                // A destPath that is neither a file nor a folder adds nothing, and
                                // Attach_Bookmarks then gets an empty list.
                                if (File.Exists(destPath) )
                                    cls_label.SetValue_Bookmarks_doc(list_bookmarks, destPath, 1);
                                else if (Directory.Exists (destPath)) 
                                    cls_label.SetValue_Bookmarks_doc(list_bookmarks, destPath, 2);
                                cls_label.Attach_Bookmarks(list_bookmarks);
                            }

                        }
                    }
                    if (ds_XmlData.Tables["CommentDetails"] != null && intcomment == 1)
                    {
                        dv1.Table = ds_XmlData.Tables["CommentDetails"];
                        dv1.RowFilter = "Path='" + sourcepath.Replace("'", "''") + "'";
                        for (int i = 0; i <= dv1.Count - 1; i++)
                        {
                            dv2.Table = ds_AcutalData.Tables[1];
                            // A comment counts as a duplicate only when both the path and the
                            // trimmed text already exist. The text is trimmed for this comparison
                            // but stored as read.
                            dv2.RowFilter = " Path= '" + destPath.Replace("'", "''") + "' and comments= '" + dv1[i][3].ToString().Replace("'", "''").Trim() + "'";
                            if (dv2.Count == 0)
                            {
                                if ( File.Exists (destPath))
                                    cls_label.SetValue_Doc_Comments(list_comments, Functions.Get_path_OR_EntryID(destPath).ToString(), dv1[i][3].ToString(), Convert.ToInt32(dv1[i][1]));
                                else
                                    cls_label.SetValue_Doc_Comments(list_comments, Functions.Get_path_OR_EntryID(destPath).ToString(), dv1[i][3].ToString(),  Convert.ToInt32(dv1[i][1]));
                                cls_label.Attach_Personal_Comments_Sync(list_comments); 
                            }

                        }
                    }
                    if (ds_XmlData.Tables["LabelDetails"] != null && intlabel == 1)
                    {

                      
                        dv_label = new DataView();
                        DataView labelbased = new DataView();
                        dtv_labelids = new DataView();


                        // XML assignment rows stored under exactly sourcepath.
                        dv_label = CheckLabelExistinforZip(ds_XmlData.Tables["LabelDetails"], sourcepath);

                        // On the first pass, dtv_labelids.Count is the number of IDs handled so
                        // far. Later passes see the filter left behind by the previous label.
                        dtv_labelids.Table = dt_label;

                        if (dv_label != null && dv_label.Count > 0)
                        {
                            for (int i = 0; i <= dv_label.Count - 1; i++)
                            {
                                if (dtv_labelids.Count > 0)
                                {
                                    // The j loop repeats the test for the same label i. Once the
                                    // first pass records the ID in dt_label, the filter finds it
                                    // and later passes change nothing.
                                    for (int j = 0; j <= dv_label.Count - 1; j++)
                                    {
                                        if (dt_label != null)
                                        {
                                            dtv_labelids.Table = dt_label;
                                            dtv_labelids.RowFilter = " Label_ID='" + dv_label[i][3].ToString() + "'";
                                            if (dtv_labelids != null && dtv_labelids.Count <= 0 && dv_label[i][3].ToString() != "")
                                            {
                                                isexists = false;
                                                if (dt_label.Rows.Count <= 0)
                                                {
                                                    isexists = false;
                                                }
                                                else
                                                {
                                                    // A second scan of dt_label, by trimmed text,
                                                    // covering the same IDs as the filter above.
                                                    foreach (DataRow dr in dt_label.Rows)
                                                    {
                                                        if (dr["Label_ID"].ToString().Trim() == dv_label[i][3].ToString().Trim())
                                                        {
                                                            isexists = true;
                                                        }
                                                    }
                                                }

                                                if (!isexists)
                                                {

                                                    dt_label.Rows.Add(new object[] { Convert.ToInt32(dv_label[i][3]) });
                                                    // Makes sure the XML label's chain exists in the
                                                    // database, with ds_AcutalData as the database side.
                                                    // The snapshot for destPath is then reloaded, so
                                                    // SaveLabelDetailsZip can find labels just created.
                                                    GetLables_inHilarcy_1(dv_label[i][3].ToString(), ds_AcutalData, ds_XmlData);
                                                    ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, destPath);
                                                }

                                            }
                                        }
                                    }
                                }

                                else
                                {
                                    isexists = false;
                                    if (dt_label.Rows.Count <= 0)
                                    {
                                        isexists = false;
                                    }
                                    else
                                    {
                                        foreach (DataRow dr in dt_label.Rows)
                                        {
                                            if (dr["Label_ID"].ToString().Trim() == dv_label[i][3].ToString().Trim())
                                            {
                                                isexists = true;
                                            }
                                        }
                                    }

                                    if (!isexists)
                                    {

                                        dt_label.Rows.Add(new object[] { Convert.ToInt32(dv_label[i][3]) });
                                        GetLables_inHilarcy_1(dv_label[i][3].ToString(), ds_AcutalData, ds_XmlData);
                                        ds_AcutalData = Fill_Comment_Bookmark_Label_Details(ds_AcutalData, destPath);
                                    }
                                }

                            }
                        }
                        // Runs for every row with the label ID passed in from the CovertPath loop,
                        // whether or not the block above found rows.
                        SaveLabelDetailsZip(labelid, destPath, sourcepath);

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv_label = null;
              
                dtv_labelids = null;


                list_comments = null;
                list_bookmarks = null;
                list_label = null;
                cls_label = null;

            }
        }

        /// <summary>
        /// Save_Bookmark_Comments_Label_Details ( for Generate XML)
        /// </summary>
        /// <param name="sourcepath"></param>
        /// <param name="drstpath"></param>
        /// <param name="exacatpath"></param>
        /// <param name="FileNameIncludes"></param>
        /// <param name="FileNameExcludes"></param>
        /// <param name="ds_SyncDetailspath_Temp"></param>
        /// <param name="syncbookmark"></param>
        /// <param name="synccomments"></param>
        /// <param name="synclabels"></param>
        /// <param name="ds_SyncDetailspath"></param>
        /// <param name="lbl_exec_status"></param>
        /// <param name="strdestpath"></param>
        /// <param name="filename"></param>
        /// <param name="dt_label"></param>
        /// <returns></returns>
        
        public DataTable Save_Bookmark_Comments_Label_Details(string sourcepath, string drstpath, string exacatpath, string FileNameIncludes, string FileNameExcludes, DataSet ds_SyncDetailspath_Temp, int syncbookmark,
            int synccomments, int synclabels, DataSet ds_SyncDetailspath, int lbl_exec_status, string strdestpath, string filename,DataTable dt_label)
        {


            // Used during a folder sync for one item, given by exacatpath relative to the XML
            // root. It attaches the XML's bookmarks and comments to drstpath unless the database
            // snapshot ds_SyncDetailspath already has them there. It handles label trees for
            // labels not yet in dt_label, and attaches labels at strdestpath + exacatpath. It
            // returns the label IDs it handled, for the caller to merge into its own dt_label.
            DataView dv1 = new DataView();
            DataView dv1_temp = new DataView();
            string destpath = "";
            int intstart = 0;

            DataTable dt_label_temp = new DataTable("dt_label_temp");
            dt_label_temp.Columns.Add("Label_ID", typeof(int));

            List<MelriNix.Classes.Entity.Label_Documents> list_label = new List<MelriNix.Classes.Entity.Label_Documents>();
            List<MelriNix.Classes.Entity.Bookmarks_doc> list_bookmarks = new List<MelriNix.Classes.Entity.Bookmarks_doc>();
            List<MelriNix.Classes.Entity.Doc_Comments> list_comments = new List<MelriNix.Classes.Entity.Doc_Comments>();
            cls_Label cls_label = new cls_Label();

            try
            {



                if (ds_SyncDetailspath_Temp != null)
                {
                    if (ds_SyncDetailspath_Temp.Tables["DestPath"] != null)
                    {
                        dv1.Table = ds_SyncDetailspath_Temp.Tables["DestPath"];

                        // Root of the XML paths. intstart is one past its length because SUBSTRING in
                        // DataView expressions is 1-based.
                        destpath = dv1[0][0].ToString();
                        intstart = destpath.Length + 1;

                        int Acutalsourcelength = exacatpath.Length;



                    }
                    int i = 0;

                    if (ds_SyncDetailspath_Temp.Tables[i] != null)
                    {
                        if (syncbookmark == 1 && ds_SyncDetailspath_Temp.Tables["BookmarkDetails"] != null)
                        {
                            dv1.Table = ds_SyncDetailspath_Temp.Tables["BookmarkDetails"];
                            dv1.RowFilter = " len(path) >=" + sourcepath.Length;
                            // Keeps rows whose part after the root equals exacatpath; the length
                            // argument only has to reach the end of Path. Root C:\Src (6
                            // characters) gives start 7, so C:\Src\a\b.doc yields \a\b.doc.
                            dv1.RowFilter = " SUBSTRING(Path," + intstart + ", LEN(Path) - 1)= '" + exacatpath.Replace("'", "''") + "'";
                            if (dv1.Count > 0)
                            {
                                dv1_temp.Table = ds_SyncDetailspath.Tables[0];
                                // Duplicate check against the database's bookmarks at drstpath.
                                dv1_temp.RowFilter = " Path= '" + drstpath.Replace("'", "''") + "'";
                                if (dv1_temp.Count == 0)
                                {
                                    if (File.Exists(drstpath))
                                        cls_label.SetValue_Bookmarks_doc(list_bookmarks, drstpath, 1);
                                    else if (Directory.Exists (drstpath))
                                        cls_label.SetValue_Bookmarks_doc(list_bookmarks, drstpath, 2);
                                }
                                cls_label.Attach_Bookmarks(list_bookmarks);

                            }
                        }

                        if (synccomments == 1 && ds_SyncDetailspath_Temp.Tables["CommentDetails"] != null)
                        {
                            dv1.Table = ds_SyncDetailspath_Temp.Tables["CommentDetails"];
                            dv1.RowFilter = " len(path) >=" + sourcepath.Length;
                            dv1.RowFilter = " SUBSTRING(Path," + intstart + ", LEN(Path) - 1 )= '" + exacatpath.Replace("'", "''") + "'";
                            for (int j = 0; j <= dv1.Count - 1; j++)
                            {
                                dv1_temp.Table = ds_SyncDetailspath.Tables[1];
                                // Database comments at drstpath with the same trimmed text count
                                // as already present.
                                dv1_temp.RowFilter = " Path= '" + drstpath.Replace("'", "''") + "' and comments= '" + dv1[j][3].ToString().Replace("'", "''").Trim() + "'";
                                if (dv1_temp.Count == 0)
                                {
                                    cls_label.SetValue_Doc_Comments(list_comments, Functions.Get_path_OR_EntryID(drstpath).ToString(), dv1[j][3].ToString(), Convert.ToInt32(dv1[j][1]));
                                }


                            }
                            cls_label.Attach_Personal_Comments_Sync(list_comments); 
                        }
                        if (synclabels == 1)
                        {





                            DataView dv = new DataView();
                            DataView dv2_1 = new DataView();
                            DataView dv_labelids = new DataView();
                            dv.Table = ds_SyncDetailspath_Temp.Tables["DestPath"];
                            // The XML root plus filename forms the path as stored in the XML, and
                            // CheckLabelExist matches it exactly.
                            dv = CheckLabelExist(ds_SyncDetailspath_Temp.Tables["LabelDetails"], dv[0][0] + filename);

                            dv_labelids.Table = dt_label;

                            if (dv != null && dv.Count > 0)
                            {
                                for (int j = 0; j <= dv.Count - 1; j++)
                                {
                                    if (dv_labelids.Count > 0)
                                    {
                                        for (int k = 0; k <= dv.Count - 1; k++)
                                        {
                                            if (dt_label != null)
                                            {
                                                dv_labelids.Table = dt_label;
                                                dv_labelids.RowFilter = " Label_ID='" + dv[j][3].ToString() + "'";
                                                if (dv_labelids != null && dv_labelids.Count <= 0 && dv[j][3].ToString() != "")
                                                {
                                                    // New IDs go into dt_label_temp, the return value;
                                                    // dt_label itself is only read here.
                                                    dt_label_temp.Rows.Add(new object[] { Convert.ToInt32(dv[j][3]) });
                                                    GetLables_inHilarcy_1(dv[j][3].ToString(), ds_SyncDetailspath, ds_SyncDetailspath_Temp);
                                                    // Check_LabelDetails below uses the refreshed
                                                    // snapshot, so it can find labels just created.
                                                    ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {

                                        dt_label_temp.Rows.Add(new object[] { Convert.ToInt32(dv[j][3]) });
                                        GetLables_inHilarcy_1(dv[j][3].ToString(), ds_SyncDetailspath, ds_SyncDetailspath_Temp);
                                        ds_SyncDetailspath = Fill_Comment_Bookmark_Label_Details(ds_SyncDetailspath);
                                    }

                                }
                            }
                            if (ds_SyncDetailspath_Temp.Tables["DestPath"] != null)
                            {
                                dv1.Table = ds_SyncDetailspath_Temp.Tables["DestPath"];
                                destpath = dv1[0][0].ToString();
                            }
                            // destpath + exacatpath is the XML-side full path of the item. Labels
                            // found there are attached at strdestpath + exacatpath.
                            Check_LabelDetails(destpath + exacatpath, exacatpath, ds_SyncDetailspath_Temp, ds_SyncDetailspath, strdestpath) ;
                        }

                    }

                }
                return dt_label_temp;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                dv1 = null;

                list_comments = null;
                list_bookmarks = null;
                list_label = null;
                cls_label = null;

            }

        }


        /// <summary>
        /// To Save Chnages in Database
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="destfilename"></param>
        /// <param name="destpath"></param>
        public void SaveLabelDetailsZip(string label_id, string destfilename, string destpath)
        {
            // Attaches one XML label to destfilename, the local file. It builds the XML label's
            // leaf-first name chain and looks at database labels with the same name in
            // ds_AcutalData.Tables[3]. The first one whose chain matches, ignoring case, is chosen
            // and attached as a file (1) or a folder (2).
            DataView dv1 = new DataView();
            DataView dv2 = new DataView();
            string labelid_new = "0";
            string Label_Path = "";
            DataTable dt = new DataTable("LabelMasterDB_Temp");
            cls_Label Clsobj_Label = new cls_Label();

            try
            {
                dv1 = new DataView();
                dv1.Table = ds_XmlData.Tables["LabelMaster"];
                dv1.RowFilter = " ID ='" + label_id + "'";
                if (dv1.Count > 0)
                {
                    Label_Path = GetLables_inHilarcy_Path(label_id.ToString(), ds_XmlData.Tables["LabelMaster"], "ID");

                    dv2 = new DataView();
                    dv2.Table = ds_AcutalData.Tables[3];
                    // Candidates share only the leaf name. The chain comparison below tells apart
                    // labels with that name in different branches.
                    dv2.RowFilter = "Label_Name='" + dv1[0][1].ToString().Replace("'", "''") + "'";

                    for (int i = 0; i <= dv2.Count - 1; i++)
                    {
                        if (Label_Path.ToUpper() == GetLables_inHilarcy_Path(dv2[i][0].ToString(), ds_AcutalData.Tables[3], "Label_ID").ToUpper())
                        {
                            labelid_new = dv2[i][0].ToString();
                            break;
                        }
                    }

                }

                dv2 = new DataView();
                dv2.Table = ds_AcutalData.Tables[2];
                // Duplicate check against database label details (Tables[2]) for this exact path,
                // under the matched database label; a label with no match is not attached.
                dv2.RowFilter = "Label_ID ='" + labelid_new + "' and Path='" + destfilename.Replace("'", "''") + "'";
                if (dv2.Count == 0 && labelid_new != "0")
                {
                    // Nothing is attached when destfilename exists as neither a file nor a folder.
                    if (File.Exists(destfilename))
                        Clsobj_Label.Attach_Personal_Label(labelid_new.Trim(), destfilename.Trim(), "1");
                    else if ( Directory.Exists (destfilename) )
                        Clsobj_Label.Attach_Personal_Label(labelid_new.Trim(), destfilename.Trim(), "2");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1.Dispose();
                dv1 = null;
                Clsobj_Label = null;
            }
        }
        /// <summary>
        /// Save_Bookmark_Comments_Label_Details
        /// </summary>
        /// <param name="destPath"></param>
        /// <returns></returns>

        public DataTable Save_Bookmark_Comments_Label_Details(string destPath)
        {
            // Imports by file name only. XML rows are taken when their path ends with destPath's
            // file name, so a stored path ending in ab.doc also counts for b.doc. Bookmarks and
            // comments not yet in ds_AcutalData at destPath are attached. Label trees are handled
            // once per label through dt_label, and then Check_LabelDetails_Path attaches labels.
            // ds_XmlData and ds_AcutalData must be loaded beforehand.
            DataView dv1 = new DataView();
            DataView dv_label = new DataView();
            DataView dv2 = new DataView();
            string destfilename = Path.GetFileName(destPath);
            DataTable dt_label_temp = new DataTable("dt_label_temp");
            dt_label_temp.Columns.Add("Label_ID", typeof(int));

            bool isexists = false;


            cls_Label cls_label = new cls_Label();

            try
            {
                destfilename = Path.GetFileName(destPath);





                if (ds_XmlData != null && ds_XmlData.Tables["BookmarkDetails"] != null)
                {
                    dv1.Table = ds_XmlData.Tables["BookmarkDetails"];
                    // IIF gives '' for paths shorter than the name; otherwise SUBSTRING takes the
                    // last n characters. For b.doc (n = 5) and C:\x\b.doc (10 characters), the
                    // start is 10 - 4 = 6, which gives b.doc.
                    dv1.RowFilter = " IIF(LEN(Path) < " + destfilename.Length + ", '', SUBSTRING(Path, LEN(Path) - " + (destfilename.Length - 1) + ", " + destfilename.Length + "))= '" + destfilename.Replace("'", "''") + "'";
                    if (dv1.Count > 0)
                    {
                        dv2.Table = ds_AcutalData.Tables["Bookmarks_doc"];
                        dv2.RowFilter = " Path= '" + destPath.Replace("'", "''") + "'";
                        if (dv2.Count == 0)
                        {
                            // Unlike the batched calls elsewhere, the bookmark is attached
                            // directly, with its document type as text.
                            if (File.Exists(destPath) )
                                cls_label.Attach_Bookmarks(destPath.Trim(), "1");
                            else if (Directory.Exists(destPath) )
                                cls_label.Attach_Bookmarks(destPath.Trim(), "2");

                        }

                    }
                    if (ds_XmlData.Tables["CommentDetails"] != null)
                    {
                        List<MelriNix.Classes.Entity.Doc_Comments> list_comments = new List<MelriNix.Classes.Entity.Doc_Comments>();
                        dv1.Table = ds_XmlData.Tables["CommentDetails"];
                        dv1.RowFilter = " IIF(LEN(Path) < " + destfilename.Length + ", '', SUBSTRING(Path, LEN(Path) - " + (destfilename.Length - 1) + ", " + destfilename.Length + "))= '" + destfilename.Replace("'", "''") + "'";
                        for (int i = 0; i <= dv1.Count - 1; i++)
                        {
                            dv2.Table = ds_AcutalData.Tables[1];
                            dv2.RowFilter = " Path= '" + destPath.Replace("'", "''") + "' and comments= '" + dv1[i][3].ToString().Replace("'", "''").Trim() + "'";
                            if (dv2.Count == 0)
                            {
                                cls_label.SetValue_Doc_Comments (list_comments , Functions.Get_path_OR_EntryID(destPath).ToString() , dv1[i][3].ToString().Trim(),  Convert.ToInt32(dv1[i][1].ToString().Trim()));

                            }

                        }
                        // The comment batch is sent only when at least one comment is new.
                        if (list_comments.Count > 0)
                        {
                            cls_label.Attach_Personal_Comments_Sync(list_comments); 
                        }
                        list_comments = null;
                    }
                    dv_label = new DataView();
                    DataView labelbased = new DataView();
                    DataView dtv_labelids = new DataView();


                    dv_label = CheckLabelExistinXML(ds_XmlData.Tables["LabelDetails"], destfilename);

                    dtv_labelids.Table = dt_label;

                    if (dv_label != null && dv_label.Count > 0)
                    {
                        for (int i = 0; i <= dv_label.Count - 1; i++)
                        {
                            if (dtv_labelids.Count > 0)
                            {
                                for (int j = 0; j <= dv_label.Count - 1; j++)
                                {
                                    if (dt_label != null)
                                    {
                                        dtv_labelids.Table = dt_label;
                                        dtv_labelids.RowFilter = " Label_ID='" + dv_label[i][3].ToString() + "'";
                                        if (dtv_labelids != null && dtv_labelids.Count <= 0 && dv_label[i][3].ToString() != "")
                                        {
                                            isexists = false;
                                            if (dt_label.Rows.Count <= 0)
                                            {
                                                isexists = false;
                                            }
                                            else
                                            {
                                                foreach (DataRow dr in dt_label.Rows)
                                                {
                                                    if (dr["Label_ID"].ToString().Trim() == dv_label[i][3].ToString().Trim())
                                                    {
                                                        isexists = true;
                                                    }
                                                }
                                            }

                                            if (!isexists)
                                            {

                                                dt_label.Rows.Add(new object[] { Convert.ToInt32(dv_label[i][3]) });
                                                GetLables_inHilarcy_1(dv_label[i][3].ToString(), ds_AcutalData, ds_XmlData);
                                                // After a tree is handled, the whole snapshot is
                                                // reloaded, because SaveLabelDetails reads chains
                                                // from ds_AcutalData.Tables[3].
                                                Fill_Comment_Bookmark_Label_Path_Details();
                                            }

                                        }
                                    }
                                }
                            }

                            else
                            {
                                isexists = false;
                                if (dt_label.Rows.Count <= 0)
                                {
                                    isexists = false;
                                }
                                else
                                {
                                    foreach (DataRow dr in dt_label.Rows)
                                    {
                                        if (dr["Label_ID"].ToString().Trim() == dv_label[i][3].ToString().Trim())
                                        {
                                            isexists = true;
                                        }
                                    }
                                }

                                if (!isexists)
                                {

                                    dt_label.Rows.Add(new object[] { Convert.ToInt32(dv_label[i][3]) });
                                    GetLables_inHilarcy_1(dv_label[i][3].ToString(), ds_AcutalData, ds_XmlData);
                                    Fill_Comment_Bookmark_Label_Path_Details();
                                }
                            }

                        }
                    }


                    // Attaches labels for every XML assignment row whose path ends with the file
                    // name.
                    Check_LabelDetails_Path(destfilename, destPath);
                }
                return dt_label_temp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1 = null;
                dv_label = null;


                dt_label_temp = null;

            }

        }


        #endregion

        #region "Export Manager"

        /// <summary>
        /// To Save Chnages in Database
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="destfilename"></param>
        /// <param name="destpath"></param>
        public void SaveLabelDetails(string label_id, string destfilename, string destpath)
        {
            // Counterpart of SaveLabelDetailsZip. Candidates come from the database lookup
            // FillLabelDetails, and their chains from ds_AcutalData.Tables[3]. The chosen label is
            // attached to destpath only when exactly one XML assignment of this label has a path
            // ending in destfilename, and that row's document type in column 1 is used.
            DataView dv1 = new DataView();
            DataView dv2 = new DataView();
            string labelid_new = "0";
            string Label_Path = "";
            DataTable dt = new DataTable("LabelMasterDB_Temp");
            cls_Label Clsobj_Label = new cls_Label();

            try
            {
                dv1 = new DataView();
                dv1.Table = ds_XmlData.Tables["LabelMaster"];
                dv1.RowFilter = " ID ='" + label_id + "'";
                if (dv1.Count > 0)
                {
                    Label_Path = GetLables_inHilarcy_Path(label_id.ToString(), ds_XmlData.Tables["LabelMaster"], "ID");
                    dt = FillLabelDetails(dv1[0][1].ToString());
                    if (dt != null)
                    {
                        dv2 = new DataView();
                        dv2.Table = dt;

                        for (int i = 0; i <= dv2.Count - 1; i++)
                        {
                            if (Label_Path.ToUpper() == GetLables_inHilarcy_Path(dv2[i][0].ToString(), ds_AcutalData.Tables[3], "Label_ID").ToUpper())
                            {
                                labelid_new = dv2[i][0].ToString();
                                break;
                            }
                        }


                    }

                }

                dv2 = new DataView();
                dv2.Table = ds_XmlData.Tables["LabelDetails"];
                // Same suffix test as CheckLabelExistinXML, combined with the XML label ID.
                dv2.RowFilter = "Label_ID ='" + label_id + "' and IIF(LEN(Path) < " + destfilename.Length + ", '', SUBSTRING(Path, LEN(Path) - " + (destfilename.Length - 1) + ", " + destfilename.Length + "))= '" + destfilename.Replace("'", "''") + "'";
                if (dv2.Count == 1)
                {
                    Clsobj_Label.Attach_Personal_Label(labelid_new.Trim(), destpath.Trim(), dv2[0][1].ToString().Trim());

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1.Dispose();
                dv1 = null;
                Clsobj_Label = null;
            }

        }
        
        /// <summary>
        /// Check_LabelDetails_Path
        /// </summary>
        /// <param name="destfilename"></param>
        /// <param name="destpath"></param>
        public void Check_LabelDetails_Path(string destfilename, string destpath)
        {
            // Calls SaveLabelDetails once per XML assignment row whose path ends in destfilename,
            // passing the label ID from column 3.
            DataView dv1 = new DataView();
            try
            {
                if (ds_XmlData.Tables["LabelMaster"] != null && ds_XmlData.Tables["LabelDetails"] != null)
                {
                    dv1.Table = ds_XmlData.Tables["LabelDetails"];
                    dv1.RowFilter = " IIF(LEN(Path) < " + destfilename.Length + ", '', SUBSTRING(Path, LEN(Path) - " + (destfilename.Length - 1) + ", " + destfilename.Length + "))= '" + destfilename.Replace("'", "''") + "'";
                    for (int i = 0; i <= dv1.Count - 1; i++)
                    {
                        SaveLabelDetails(dv1[i][3].ToString(), destfilename, destpath);

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1 = null;
            }

        }

        /// <summary>
        /// GetLables_inHilarcy_Path
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="DT"></param>
        /// <param name="param_filter"></param>
        /// <returns></returns>
        public string GetLables_inHilarcy_Path(string label_id, DataTable DT, string param_filter)
        {
            // Builds the same leaf-first, µ-joined name chain as GetLables_inHilarcy_2 but leaves
            // label_id_path as it was. Tax under Work under Root gives TaxµWorkµRoot, and an
            // unknown label gives an empty string.
            DataView dv1 = new DataView();
            DataView dv2 = new DataView();

            string label_id_new = "";
            string str_path = "";

            try
            {

                dv1.Table = DT;
                dv1.RowFilter = param_filter + "='" + label_id + "'";
                if (dv1.Count > 0)
                {
                    str_path = dv1[0][1].ToString().Trim();
                    if (dv1[0][2].ToString() != "0")
                    {
                        label_id_new = dv1[0][2].ToString().Trim();

                        foreach (DataRow dr in DT.Rows)
                        {
                            dv1.Table = DT;
                            dv1.RowFilter = param_filter + "='" + label_id_new + "'";
                            if (dv1.Count > 0)
                            {
                                str_path = str_path + "µ" + dv1[0][1].ToString();
                                dv2.Table = DT;

                                label_id_new = dv1[0][2].ToString().Trim();
                                if (label_id_new == "0")
                                {

                                    break;
                                }

                            }
                        }


                    }
                }


                return str_path;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv1.Dispose();
                dv1 = null;
                dv2.Dispose();
                dv2 = null;
            }
        }

        /// <summary>
        /// Returns a view of dt_label limited to rows whose Path ends with path, using the same IIF
        /// and SUBSTRING suffix test as the one-argument save.
        /// </summary>
        public DataView CheckLabelExistinXML(DataTable dt_label, string path)
        {
            DataView dTV_label = new DataView();
            try
            {

                if (dt_label != null)
                {
                    dTV_label.Table = dt_label;
                    dTV_label.RowFilter = " IIF(LEN(Path) < " + path.Length + ", '', SUBSTRING(Path, LEN(Path) - " + (path.Length - 1) + ", " + path.Length + "))= '" + path.Replace("'", "''") + "'";
                }


                return dTV_label;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dTV_label = null;
            }
        }

#endregion


        #region "Misc Functions"

        /// <summary>
        /// UpdateXML
        /// </summary>
        /// <param name="xmlpath"></param>
        /// <param name="tagname"></param>
        /// <param name="oldPath"></param>
        /// <param name="newpath"></param>
        public void UpdateXML(string xmlpath, string tagname, string oldPath, string newpath)
        {
            // Rewrites, in place, the text of each element named tagname whose trimmed text equals
            // the trimmed oldPath. The one under a DestPath element is left alone, which keeps the
            // stored root. The document is saved back even when nothing changed. XmlResolver =
            // null keeps Load from fetching external DTDs or entities.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                xmldoc.Load(xmlpath);
                XmlNodeList xmlnodes = xmldoc.GetElementsByTagName(tagname);
                for (int i = 0; i < xmlnodes.Count; i++)
                {
                    if (xmlnodes[i].InnerText.Trim() == oldPath.Trim() && xmlnodes[i].ParentNode.LocalName.Trim() != "DestPath")
                    {
                        // Paths are read and written as text, so characters such as '&' or '<'
                        // in a path are escaped, not read as XML syntax.
                        xmlnodes[i].InnerText = newpath;
                    }
                }
                xmldoc.Save(xmlpath);
            }
            catch (Exception ex)
            {

                throw ex;

            }
        }


        /// <summary>
        /// Updatexmlrootpath
        /// </summary>
        /// <param name="xmlpath"></param>
        /// <param name="tagname"></param>
        /// <param name="oldrootpath"></param>
        /// <param name="newrootpath"></param>
        public void UpdateXMLRootPath(string xmlpath, string tagname, string oldrootpath, string newrootpath)
        {
            try
            {
                // Every element named tagname, DestPath's included, must start with oldrootpath.
                // Its first oldrootpath.Length characters are replaced without checking: with old
                // C:\A and new D:\Bee, C:\A\x becomes D:\Bee\x. Text shorter than the old root
                // makes Substring throw.
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;



                xmldoc.Load(xmlpath);
                XmlNodeList xmlnodes = xmldoc.GetElementsByTagName(tagname);
                for (int i = 0; i < xmlnodes.Count; i++)
                {
                    xmlnodes[i].InnerText = newrootpath + xmlnodes[i].InnerText.Substring(oldrootpath.Length);

                }
                xmldoc.Save(xmlpath);
            }
            catch (Exception ex)
            {

                throw ex;

            }
        }

        /// <summary>
        /// GetFiles
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="searchPatterns"></param>
        /// <returns></returns>

        public FileInfo[] GetFiles(DirectoryInfo dir, string searchPatterns)
        {
            // Runs DirectoryInfo.GetFiles once per comma-separated pattern, after ordering the
            // patterns with cls_ArraySortByLengh, and concatenates the results. A pattern is
            // skipped when any leading part of it, three or more characters long, was already
            // queried. After *.doc, the pattern *.docx is skipped because its leading *.doc was
            // queried. A repeated pattern is skipped too, since the test runs up to the full
            // length. Empty entries are dropped by the split.
            List<FileInfo> results = new List<FileInfo>();
            ArrayList arrlst_query = new ArrayList();
            bool isqueried = false;
            ArrayList arrlst_search = new ArrayList();

            try
            {
                arrlst_search.AddRange(searchPatterns.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries ));
                arrlst_search.Sort(new cls_ArraySortByLengh());

                for (int i = 0; i <= arrlst_search.Count - 1; i++)
                {
                    isqueried = false;
                    string str_pattern = (string)arrlst_search[i];

                    if (arrlst_query.Count <= 0)
                    {
                        isqueried = false;
                    }
                    else
                    {
                        // Patterns shorter than three characters are never skipped.
                        for (int m = 3; m <= str_pattern.Trim().Length; m++)
                        {
                            if (arrlst_query.Contains(str_pattern.Trim().Substring(0, m).Trim()))
                            {
                                isqueried = true;
                                break;

                            }

                        }
                    }  

                    if (!isqueried)
                    {
                        arrlst_query.Add((string)arrlst_search[i]);
                        results.AddRange( dir .GetFiles(str_pattern.Trim()));

                    }

                }

                return results.ToArray() ;
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrlst_query = null;
               
                arrlst_search = null;

            }
        }
        
        #endregion


        #region "File Transfer"
        /// <summary>
        /// Deletes TaldalinFile.ID and filesync.metadata from both roots where present. Nothing is
        /// deleted if either root is blank, and a null root throws from Trim.
        /// </summary>
        public void DeleteSyncMetaFile(string strSourcePath, string strDestinationPath)
        { 

            try
            {

                if (strSourcePath.Trim() != "" && strDestinationPath.Trim() != "")
                {
                    if (File.Exists(Path.Combine(strSourcePath.ToString().Trim(), "TaldalinFile.ID")))
                    {
                        File.Delete(Path.Combine(strSourcePath.ToString().Trim(), "TaldalinFile.ID"));
                    }
                    if (File.Exists(Path.Combine(strDestinationPath.ToString().Trim(), "TaldalinFile.ID")))
                    {
                        File.Delete(Path.Combine(strDestinationPath.ToString().Trim(), "TaldalinFile.ID"));
                    }
                    if (File.Exists(Path.Combine(strSourcePath.ToString().Trim(), "filesync.metadata")))
                    {
                        System.IO.File.Delete(Path.Combine(strSourcePath.ToString().Trim(), "filesync.metadata"));
                    }
                    if (File.Exists(Path.Combine(strDestinationPath.ToString().Trim(), "filesync.metadata"))) 
                    {
                        File.Delete(Path.Combine(strDestinationPath.ToString().Trim(), "filesync.metadata"));
                    }
                    
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
           

            
        }

        /// <summary>
        /// Applies every ORGSync*.xml file in strdestpath to that folder. For each file, a fresh
        /// database snapshot is loaded and the file is read. Its DestPath row then gives the old
        /// root, and Save_Bookmark_Comments_Label_Details_SyncMultiple rebases the paths and
        /// attaches the items. A failing file is skipped, and a failed folder listing ends the
        /// method without an error.
        /// </summary>
        public void SyncTags1(string strdestpath, int syncbookmark, int synccomments, int synclabels)
        {
            DataSet Meldanor_DS = new DataSet();
            DataSet Meldanor_DS_temp = new DataSet();
            string strsourcepath = "";

            try
            {
                DirectoryInfo dir = new DirectoryInfo(strdestpath.Trim());

                try
                {

                    // Only the top folder is listed, so ORGSync files in subfolders are not read.
                    FileInfo[] info = dir.GetFiles("*.xml"); // Getting Text files

                    if (info != null)
                    {
                        foreach (FileInfo f in info)
                        {

                            // StartsWith is case-sensitive here, so a file named orgsync.xml is
                            // not taken.
                            if (f.Name.StartsWith("ORGSync"))
                            {
                                try
                                {
                                    // Reloading the snapshot for each file lets labels created for
                                    // an earlier file be found for this one.
                                    Meldanor_DS_temp = Fill_Comment_Bookmark_Label_Details(Meldanor_DS_temp);

                                    // Each file is read into a new DataSet, so rows from earlier
                                    // files are not applied again under this file's root.
                                    Meldanor_DS = new DataSet();
                                    Meldanor_DS.ReadXml(f.FullName);
                                    DataView dv = new DataView();
                                    if (Meldanor_DS != null && Meldanor_DS.Tables["DestPath"] != null)
                                    {
                                        dv.Table = Meldanor_DS.Tables["DestPath"];
                                        // Row 0 of DestPath is the root every stored path starts
                                        // with; that prefix is replaced by strdestpath.
                                        strsourcepath = Convert.ToString(dv[0][0]);
                                        Save_Bookmark_Comments_Label_Details_SyncMultiple(strdestpath, strsourcepath, Meldanor_DS_temp
                                       , Meldanor_DS, syncbookmark, synccomments, synclabels, dt_label);
                                    }

                                }
                                catch
                                {
// Invalid Tags File Name Skipping . .
                                }
                            }
                        }

                    }
                }
                catch
                {
// Invalid Source Path Skipping . .
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Same as SyncTags1, except that files are listed through GetFiles and the caller's
        /// dt_label, not the field, is passed on.
        /// </summary>
        public void SyncTags11(string strdestpath, int syncbookmark, int synccomments, int synclabels,DataTable dt_label)
        {
            DataSet Meldanor_DS = new DataSet();
            DataSet Meldanor_DS_temp = new DataSet();
            string strsourcepath = "";

            try
            {
                DirectoryInfo dir = new DirectoryInfo(strdestpath.Trim());
                FileInfo[] info = null;

                try
                {

                    info = GetFiles (dir,"*.xml"); // Getting Text files

                    if (info != null)
                    {
                        foreach (FileInfo f in info)
                        {

                            if (f.Name.StartsWith("ORGSync"))
                            {
                                try
                                {
                                    Meldanor_DS_temp = Fill_Comment_Bookmark_Label_Details(Meldanor_DS_temp);

                                    Meldanor_DS = new DataSet();
                                    Meldanor_DS.ReadXml(f.FullName);
                                    DataView dv = new DataView();
                                    if (Meldanor_DS != null && Meldanor_DS.Tables["DestPath"] != null)
                                    {
                                        dv.Table = Meldanor_DS.Tables["DestPath"];
                                        strsourcepath = Convert.ToString(dv[0][0]);
                                        Save_Bookmark_Comments_Label_Details_SyncMultiple(strdestpath, strsourcepath, Meldanor_DS_temp
                                       , Meldanor_DS, syncbookmark, synccomments, synclabels, dt_label);
                                    }

                                }
                                catch
                                {
                                    // Invalid Tags File Name Skipping . .
                                }
                            }
                        }

                    }
                }
                catch
                {
                    // Invalid Source Path Skipping . .
                }
                finally
                {
                    info = null;
                    dir = null;
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Swaps the source root for the destination root by length: with roots C:\A and D:\B,
        /// C:\A\x\y.doc becomes D:\B\x\y.doc. Path.Combine with one element returns it as is, so
        /// the only other effect is Trim. A path shorter than the source root makes Substring
        /// throw.
        /// </summary>
        private string Convert_Path_For_Sync(string filePath, string strSource_RootPath,string strDestination_RootPath)
        {
            string strDest_Path="";
            
            strDest_Path=strDestination_RootPath + filePath.ToString().Substring(strSource_RootPath.Length);
            return Path.Combine(new string[] { strDest_Path }).Trim();
            
        }

        /// <summary>
        /// Reads one ORGSync XML and sends each enabled kind to the inherited offline-sync methods:
        /// labels (tree and assignments, together with the worker), then comments, then bookmarks.
        /// Each stored path is rebased from the XML's DestPath root onto strDestination_RootPath
        /// and kept only if IsValid_File_Folder_Path accepts it.
        /// </summary>
        private void Save_Descriptors_From_XML_To_Database_Async(string strXML_FilePath,string strDestination_RootPath, bool IsLabel, bool IsComments, bool IsBookmarks, System.ComponentModel.BackgroundWorker backgroundWorker)
        {
            string strSource_RootPath = "";
            string target_Path = "";
            DataSet ds_XMLFileData = new DataSet();

            try
            {
                ds_XMLFileData.ReadXml(strXML_FilePath);

                if (ds_XMLFileData != null)
                {
                    // Rows[0] throws when DestPath has no rows. Without a usable DestPath,
                    // strSource_RootPath stays empty and paths are only prefixed with the
                    // destination root.
                    if (ds_XMLFileData.Tables["DestPath"] != null && !string.IsNullOrEmpty(ds_XMLFileData.Tables["DestPath"].Rows[0][0].ToString().Trim()))
                    {
                        strSource_RootPath = ds_XMLFileData.Tables["DestPath"].Rows[0][0].ToString().Trim();
                    }
                    if (IsLabel)
                    {
                        List<MelriNix.Classes.Entity.Label_Master> list_label_master = new List<MelriNix.Classes.Entity.Label_Master>();
                        List<MelriNix.Classes.Entity.Label_Documents> list_label = new List<MelriNix.Classes.Entity.Label_Documents>();

                        try
                        {
                            if (ds_XMLFileData.Tables["LabelMaster"] != null)
                            {
                                foreach (DataRow dr in ds_XMLFileData.Tables["LabelMaster"].Rows)
                                {
                                    // Label IDs and parent IDs are those of the XML file; no
                                    // mapping to database IDs happens here.
                                    list_label_master.Add(new MelriNix.Classes.Entity.Label_Master()
                                    {
                                        Label_ID = Convert.ToInt32 (dr[0]),
                                        Label_Name = dr["Label_Name"].ToString().Trim(),
                                        P_Label_ID = Convert.ToInt32(dr["P_Label_ID"]),
                                      


                                    });
                                }                            
                            }

                            if (ds_XMLFileData.Tables["LabelDetails"] != null)
                            {
                                foreach (DataRow dr in ds_XMLFileData.Tables["LabelDetails"].Rows)
                                {
                                    // Path entries are trimmed before rebasing, so surrounding
                                    // spaces do not shift the cut.
                                    target_Path = Convert_Path_For_Sync(dr["Path"].ToString().Trim(), strSource_RootPath,strDestination_RootPath);
                                    if (IsValid_File_Folder_Path(target_Path))
                                    {
                                        list_label.Add(new MelriNix.Classes.Entity.Label_Documents()
                                        {
                                            Label_ID = Convert.ToInt32(dr["Label_ID"]),
                                            strPath = target_Path.Trim(),
                                            Doc_Type_ID = Convert.ToInt32(dr["Doc_Type_ID"]),
                                            OutlookFolderEntryID = "",
                                            OutlookFolderStoreID = "",

                                        });
                                    }

                                }
                            }
                            // Both lists go out in one call after all rows are processed, even
                            // when one of them is empty.
                            Label_Master_Offline_Sync_Async(list_label_master, list_label, backgroundWorker); 
                            
                        }
                        catch (Exception ex)
                        {

                            throw ex;

                        }
                        finally
                        {
                            list_label_master = null;
                            list_label = null;

                        }
                    }

                    if (IsComments)
                    {
                        

                        List<MelriNix.Classes.Entity.Doc_Comments> list_comments = new List<MelriNix.Classes.Entity.Doc_Comments>();


                        if (ds_XMLFileData.Tables["CommentDetails"] != null)
                        {
                            try
                            {
                                foreach (DataRow dr in ds_XMLFileData.Tables["CommentDetails"].Rows)
                                {
                                    target_Path = Convert_Path_For_Sync(dr["Path"].ToString().Trim(), strSource_RootPath,strDestination_RootPath);
                                    if (IsValid_File_Folder_Path(target_Path))
                                    {
                                        list_comments.Add(new MelriNix.Classes.Entity.Doc_Comments()
                                        {

                                            Comments = dr["Comments"].ToString().Trim(),
                                            strPath = target_Path.Trim(),
                                            Doc_Type_ID = Convert .ToInt32(dr["Doc_Type_ID"]),
                                            OutlookFolderEntryID = "",
                                            OutlookFolderStoreID = "",
                                        });
                                    }
                                }

                                // Comments are sent as one batch per XML file, after every row has
                                // been rebased and checked.
                                Personal_Comments_Offline_Sync(list_comments);
                            }
                            catch (Exception ex)
                            {

                                throw ex;
                            }
                            finally
                            {
                                list_comments = null;
                            }
                        }

                        

                    }

                    if (IsBookmarks)
                    {
                        

                        List<MelriNix.Classes.Entity.Bookmarks_doc> list_bookmarks = new List<MelriNix.Classes.Entity.Bookmarks_doc>();

                        if (ds_XMLFileData.Tables["BookmarkDetails"] != null)
                        {
                            try
                            {
                                foreach (DataRow dr in ds_XMLFileData.Tables["BookmarkDetails"].Rows)
                                {
                                    target_Path = Convert_Path_For_Sync(dr["Path"].ToString().Trim(), strSource_RootPath, strDestination_RootPath);
                                    if (IsValid_File_Folder_Path(target_Path))
                                    {
                                        list_bookmarks.Add(new MelriNix.Classes.Entity.Bookmarks_doc()
                                        {

                                            strPath = target_Path.Trim(),
                                            Doc_Type_ID = Convert.ToInt32(dr["Doc_Type_ID"]),
                                            OutlookFolderEntryID = "",
                                            OutlookFolderStoreID = "",
                                        });
                                    }
                                }

                                Bookmarks_Sync_Offile(list_bookmarks);

                            }
                            catch (Exception ex)
                            {

                                throw ex;
                            }
                            finally
                            {
                                list_bookmarks = null;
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
                ds_XMLFileData.Dispose();
            }
            
        }

        /// <summary>
        /// Applies renames and moves to the database, then goes through each ORGSync XML in
        /// strsourcepath. When a file's Sourcepath value equals sourceprovider_RootDirectoryPath,
        /// ignoring case, its Path entries are rewritten for each rename row. Every ORGSync file is
        /// then imported into the database under strDestination_RootPath. Errors inside the try are
        /// swallowed, per file or for the whole run.
        /// </summary>
        public void Sync_Descriptor(string strsourcepath, DataTable dtRenameMoveFile, string sourceprovider_RootDirectoryPath, string strDestination_RootPath, bool IsLabel, bool IsComments, bool IsBookmarks, System.ComponentModel.BackgroundWorker backgroundWorker)
        {
            DataSet Meldanor_DS = new DataSet();

            DirectoryInfo dir = new DirectoryInfo(strsourcepath.Trim());
            // The listing runs before the try, so a missing folder throws to the caller instead of
            // being skipped.
            FileInfo[] info =GetFiles (dir , "*.xml");
            XmlDocument xmldoc;
            XmlNodeList xmlnodes;
            int i;
            try
            {
                // The database paths are updated before any XML is imported.
                Rename_Path_InDatabse_for_Sync(dtRenameMoveFile, strDestination_RootPath);
                foreach (FileInfo f in info)
                {
                    if (f.Name.StartsWith("ORGSync"))
                    {
                        try
                        {
                            xmldoc = new XmlDocument();
                            xmldoc.XmlResolver = null;
                            xmldoc.Load(f.FullName);
                            xmlnodes = xmldoc.GetElementsByTagName("SourcePath");
                            for (i = 0; i < xmlnodes.Count; i++)
                            {
                                // WriteXml stores each Sourcepath row as a Sourcepath element
                                // holding a SourcePath element, the layout SyncCreateTable
                                // defines. Only files made for this source root get their paths
                                // rewritten.
                                if (xmlnodes[i].ParentNode.LocalName.Trim() == "Sourcepath" && xmlnodes[i].InnerText.ToString().ToLower() == sourceprovider_RootDirectoryPath.ToString().ToLower())
                                {
                                    if (dtRenameMoveFile.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dtRenameMoveFile.Rows)
                                        {
                                            // Each row rewrites and saves the XML file once. Old
                                            // and new values are relative and prefixed with the
                                            // destination root, as the XML's paths are.
                                            UpdateXML(f.FullName, "Path", strDestination_RootPath + dr["OldPath"].ToString(), strDestination_RootPath + dr["NewPath"].ToString());

                                        }
                                    }
                                }
                            }

                            // The import runs for every ORGSync file, whether or not its paths
                            // were rewritten.
                            Save_Descriptors_From_XML_To_Database_Async(f.FullName.Trim(), strDestination_RootPath, IsLabel, IsComments, IsBookmarks, backgroundWorker);
                        }
                        catch
                        {
                            // Invalid Tags File Name Skipping . .
                        }
                    }
                }



            }
            catch
            {
                // Invalid Source Path Skipping . .
            }
            finally
            {
                info = null;
                dir = null;
            }
        }

        /// <summary>
        /// Writes a fresh ORGSync XML of the database descriptors for strsourcepath into
        /// strdestpath when any of the first three tables has rows. An earlier ORGSync file
        /// recorded for the same source root is deleted. The DataSet comes from the inherited
        /// GetDataSet_To_Generate_Descriptors_Sync_XML.
        /// </summary>
        public void Sync_Descriptors_Generate_XML_On_Desctination(string strsourcepath, string strdestpath, bool IsLabel, bool IsComments, bool IsBookmarks)
        {
            DataSet ds_synDB = new DataSet();




            try
            {
                ds_synDB = GetDataSet_To_Generate_Descriptors_Sync_XML(strsourcepath, strdestpath, IsLabel, IsComments, IsBookmarks);

                
                bool IsSync=false;
                if (ds_synDB.Tables[0].Rows.Count > 0 || ds_synDB.Tables[1].Rows.Count > 0 || ds_synDB.Tables[2].Rows.Count > 0)
                {

                    if(ds_synDB!=null)
                    {

                        DirectoryInfo dir=null;
                        FileInfo[] info=null;
                try
                {
                            dir = new DirectoryInfo(strdestpath);
                    info = GetFiles(dir, "*.xml");

                            XmlDocument xmldoc;
                            XmlNodeList xmlnodes;
                            int i;
                    foreach (FileInfo f in info)
                    {
                        if (f.Name.StartsWith("ORGSync"))
                        {
                            xmldoc = new XmlDocument();
                            xmldoc.XmlResolver = null;
                            xmldoc.Load(f.FullName);
                            xmlnodes = xmldoc.GetElementsByTagName("SourcePath");
                            for (i = 0; i < xmlnodes.Count; i++)
                            {
                                // Roots are compared after Path.GetFullPath with a trailing
                                // backslash added and after lower-casing, so C:\A, C:\a and C:\A\
                                // count as the same root.
                                if (xmlnodes[i].ParentNode.LocalName.Trim() == "Sourcepath" && Path.GetFullPath(xmlnodes[i].InnerText.ToString() + "\\").ToLower() == Path.GetFullPath(strsourcepath.ToString() + "\\").ToLower())
                                {
                                    File.Delete(f.FullName);
                                            // The name is strdestpath + ORGSync_ +
                                            // DateTime.Now.ToString() with ':' and '/' removed, so
                                            // strdestpath must end with a separator. The timestamp
                                            // follows the current culture, and two writes within
                                            // the same second reuse the name and overwrite.
                                            ds_synDB.WriteXml(strdestpath + "ORGSync_" + DateTime.Now.ToString().Replace(":", "").Replace("/", "") + ".xml");
                                    IsSync = true;
                                    break;
                                }
                            }
                        }

                    }


                    // No earlier file was found for this root, so a new one is written.
                    if (!IsSync)
                    {
                                    ds_synDB.WriteXml(strdestpath + "ORGSync_" + DateTime.Now.ToString().Replace(":", "").Replace("/", "") + ".xml");
                        IsSync = true;
                    }

                }
                catch 
                {
                    // Invalid Source Path Skipping . .
                }
                        finally
                        {
                    info = null;
                    dir = null;
                        }




                        // IsSync is still false here only when listing or reading failed before
                        // any write; the file is then written anyway.
                        if (!IsSync)
                        {

                            ds_synDB.WriteXml(strdestpath + "ORGSync_" + DateTime.Now.ToString().Replace(":", "").Replace("/", "") + ".xml");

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
                ds_synDB.Dispose();
            }
        }

        /// <summary>
        /// Returns true as soon as one *.xml file in strPath has a name starting with ORGSync,
        /// case-sensitive. A missing folder throws DirectoryNotFoundException to the caller.
        /// </summary>
        public bool IsTagsFileExist(string strPath)
        {
            DirectoryInfo dir = new DirectoryInfo(strPath.Trim());
            FileInfo[] info = null;

            try
            {
                info = dir.GetFiles("*.xml");

                if (info != null)
                {
                    foreach (FileInfo f in info)
                    {
                        if (f.Name.StartsWith("ORGSync"))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dir = null;
                info = null;
            }
        }

        /// <summary>
        /// Imports every ORGSync XML in strdestpath into the database, with strdestpath as the new
        /// root. The int flags become booleans, where any non-zero value means yes, and are passed
        /// in the order labels, comments, bookmarks. Unlike SyncTags1, the first failing file stops
        /// the run and the exception reaches the caller.
        /// </summary>
        public void SyncTags_Async(string strdestpath, int syncbookmark, int synccomments, int synclabels, System.ComponentModel.BackgroundWorker backgroundWorker)
        {
            

            try
            {
                

                DirectoryInfo dir = new DirectoryInfo(strdestpath.Trim());
                FileInfo[] info;
                try
                {

                    info = dir.GetFiles("*.xml"); // Getting Text files

                    if (info != null)
                    {
                        foreach (FileInfo f in info)
                        {

                            if (f.Name.StartsWith("ORGSync"))
                            {
                                try
                                {
                                    Save_Descriptors_From_XML_To_Database_Async(f.FullName.Trim(), strdestpath, Convert.ToBoolean(synclabels), Convert.ToBoolean(synccomments), Convert.ToBoolean(syncbookmark), backgroundWorker); 
                                    
                                }
                                catch (Exception ex)
                                {

                                    throw ex;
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
                    info = null;
                    dir = null;
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Only forwards to the base class's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
