/*
 * Stores and queries labels, label-to-document links, bookmarks and comments in a SQLite database,
 * with every record keyed by a document path string. Label_Master rows form a tree through
 * P_Label_ID, and 0 is used as the parent of top-level labels. Label_Documents links a label to a
 * path, Bookmarks_doc holds at most one bookmark per path through its own attach checks, and
 * Doc_Comments holds any number of notes per path. Many single-item methods open a connection per
 * call or go through GetDataSet and ExecScalar. Batch, tree-copy, folder-import and
 * path-maintenance methods share one SQLiteCommand and one transaction across private helpers, so
 * every helper that takes cmd clears its parameters first and writes inside the caller's
 * transaction. Search methods assemble SQL text from caller-supplied fragments and return DataSets
 * whose tables the caller reads by name or position.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SQLite; 
using MelriNix.Classes.Entity;
using MelriNix.Classes.dbProviders;
using System.Linq;
#endregion
namespace MelriNix.Classes.dbLayer
{
    /// <summary>
    /// Data-access class for the label, bookmark and comment tables; it relies on strCon,
    /// SQLite_NOCASE, GetDataSet, ExecScalar, SqlInsertQuery and the other helpers it calls from
    /// MiddleTire, and holds no state of its own apart from the _Inserted_Count counter used by the
    /// async copy methods.
    /// </summary>
    public class Label_dbl: MiddleTire
    {





        #region Label_Documents

        /// <summary>
        /// Moves one exact path to a new path in Label_Documents, Bookmarks_doc and Doc_Comments
        /// within one transaction. If any statement throws, the transaction is disposed without
        /// Commit and none of the three updates is kept. Only rows whose Path equals the trimmed
        /// old path change; paths stored beneath it as a folder prefix are left as they are, which
        /// is what separates this method from Update_Path.
        /// </summary>
        public void Update_Path_MissingFrom(string strPath, string strNewPath)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            cmd.CommandText = "UPDATE Label_Documents SET Path=@newPath where Path=@Path";
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@newPath", strNewPath.Trim()));
                            cmd.ExecuteNonQuery();
                            // The same command object runs all three statements, so its parameters
                            // are cleared before the next statement adds its own @Path and
                            // @newPath values.
                            cmd.Parameters.Clear();

                            cmd.CommandText = "UPDATE Bookmarks_doc SET Path=@newPath where Path=@Path";
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@newPath", strNewPath.Trim()));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();

                            cmd.CommandText = "UPDATE Doc_Comments SET Path=@newPath where Path=@Path";
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@newPath", strNewPath.Trim()));
                            cmd.ExecuteNonQuery();
                            // Commit is the last step. The rename becomes visible only after all
                            // three tables have been updated, so readers never see one table moved
                            // and another not.
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void Update_Path(string strPath, string strNewPath)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            // The new value is @newPath followed by everything in Path after the
                            // first length(@Path) characters. For example, with old "C:\Docs" (7
                            // characters) and new "D:\Archive", the path "C:\Docs\a.txt" becomes
                            // "D:\Archive" || substr(Path, 8), which is "D:\Archive\a.txt".
                            // COLLATE binds to @PathLike, so only the prefix test ignores case;
                            // the exact Path=@Path test uses the column's own collation.
                            cmd.CommandText = "UPDATE Label_Documents SET Path=@newPath || substr(Path, length(@Path) + 1) where Path=@Path or substr(Path, 1, length(@PathLike)) = @PathLike COLLATE NOCASE";
                            // The separator is appended to the prefix so that a sibling such as
                            // "C:\Docs2\x.txt" does not match a rename of "C:\Docs". Only the
                            // folder itself and entries inside it qualify.
                            cmd.Parameters.Add(new SQLiteParameter("@PathLike", strPath.Trim() + Path.DirectorySeparatorChar));
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@newPath", strNewPath.Trim()));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();

                            cmd.CommandText = "UPDATE Bookmarks_doc SET Path=@newPath || substr(Path, length(@Path) + 1) where Path=@Path or substr(Path, 1, length(@PathLike)) = @PathLike COLLATE NOCASE";
                            cmd.Parameters.Add(new SQLiteParameter("@PathLike", strPath.Trim() + Path.DirectorySeparatorChar));
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@newPath", strNewPath.Trim()));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();

                            cmd.CommandText = "UPDATE Doc_Comments SET Path=@newPath || substr(Path, length(@Path) + 1) where Path=@Path or substr(Path, 1, length(@PathLike)) = @PathLike COLLATE NOCASE";
                            cmd.Parameters.Add(new SQLiteParameter("@PathLike", strPath.Trim() + Path.DirectorySeparatorChar));
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@newPath", strNewPath.Trim()));
                            cmd.ExecuteNonQuery();
                            sqlTran.Commit();

                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes every label link, bookmark and comment stored for one exact path, in a single
        /// transaction. Entries stored under the path as a folder prefix are kept, and a path with
        /// no rows simply deletes nothing.
        /// </summary>
        public void Delete_Path(string strPath)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            cmd.CommandText = "Delete from Label_Documents where Path=@Path";
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();

                            cmd.CommandText = "Delete from Bookmarks_doc where Path=@Path";
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();

                            cmd.CommandText = "Delete from Doc_Comments where Path=@Path";
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            cmd.ExecuteNonQuery();
                            sqlTran.Commit();

                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Applies a file-system change to the three document tables in one transaction. The mode
        /// string chooses the action: "D" deletes, "U" moves, and "R" moves by prefix whatever
        /// doc_type is. doc_type chooses the match: 1 means the exact path only, 2 means the path
        /// and every entry beneath it. Any other mode, or "D" or "U" with a doc_type other than 1
        /// or 2, runs no statement and commits an empty transaction.
        /// </summary>
        public void changeFilePath(string old_path, string new_path, int doc_type, string mode)
        {
            try
            {

                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            // Delete branch. The two doc_type tests are separate ifs rather than
                            // else-if, but doc_type can equal only one of them, so at most one
                            // block runs.
                            if (mode == "D")
                            {

                                // Single file: removes the bookmark, comments and label links
                                // whose Path equals the trimmed old path exactly.
                                if (doc_type == 1)
                                {

                                    cmd.CommandText = "Delete from Bookmarks_doc where path = @old_path";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Delete from Doc_Comments where path = @old_path";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Delete from Label_Documents where path = @old_path";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.ExecuteNonQuery();


                                }
                                // Folder: removes rows whose path equals the old path or starts
                                // with it plus the directory separator, the prefix test ignoring
                                // case. For example, deleting "C:\Docs" removes "C:\Docs\a.txt"
                                // and "C:\Docs\sub\b.txt" but keeps "C:\Docs2\c.txt".
                                if (doc_type == 2)
                                {

                                    cmd.CommandText = "Delete from Bookmarks_doc where path = @old_path or substr(path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Delete from Doc_Comments where path = @old_path or substr(path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Delete from Label_Documents where path = @old_path or substr(path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                    cmd.ExecuteNonQuery();

                                }
                            }
                            // Move branch, again choosing exact or prefix matching by doc_type.
                            if (mode == "U")
                            {

                                // Single file: every row whose Path equals the old path is given
                                // the new path unchanged.
                                if (doc_type == 1)
                                {
                                    cmd.CommandText = "Update Bookmarks_doc SET Path=@new_path where Path  = @old_path";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Update Doc_Comments  SET Path=@new_path where Path  = @old_path";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Update Label_Documents SET Path=@new_path where Path= @old_path";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                    cmd.ExecuteNonQuery();
                                }
                                // Folder: the old prefix is replaced and the tail is kept. For
                                // example, old "C:\A" and new "C:\B" turn "C:\A\x\y.pdf" into
                                // "C:\B" || "\x\y.pdf", which is "C:\B\x\y.pdf". The rows for
                                // "C:\A" itself become "C:\B".
                                if (doc_type == 2)
                                {
                                    cmd.CommandText = "Update Bookmarks_doc SET Path=@new_path || substr(Path, length(@old_path) + 1) where Path = @old_path or substr(Path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Update Doc_Comments SET Path=@new_path || substr(Path, length(@old_path) + 1) where Path = @old_path or substr(Path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();

                                    cmd.CommandText = "Update Label_Documents SET Path=@new_path || substr(Path, length(@old_path) + 1) where Path = @old_path or substr(Path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            // Prefix move used regardless of doc_type. Its statements are the same
                            // as the doc_type 2 move, so a single file path is handled through the
                            // exact-match half of the condition.
                            if (mode == "R")
                            {
                                cmd.CommandText = "Update Bookmarks_doc SET Path=@new_path || substr(Path, length(@old_path) + 1) where Path = @old_path or substr(Path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();

                                cmd.CommandText = "Update Doc_Comments  SET Path=@new_path || substr(Path, length(@old_path) + 1) where Path = @old_path or substr(Path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();

                                cmd.CommandText = "Update Label_Documents SET Path=@new_path || substr(Path, length(@old_path) + 1) where Path = @old_path or substr(Path, 1, length(@old_path_like)) = @old_path_like COLLATE NOCASE";
                                cmd.Parameters.Add(new SQLiteParameter("@old_path", old_path.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@new_path", new_path.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@old_path_like", old_path.Trim() + Path.DirectorySeparatorChar));
                                cmd.ExecuteNonQuery();
                            }
                            // Runs for every mode, including one that matched no branch. Nothing
                            // is written until this point, so an exception in any statement
                            // discards all earlier statements of the call.
                            sqlTran.Commit();

                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns two tables for a path. t0 lists each distinct path and Doc_Type_ID found in
        /// bookmarks, label links and comments whose path starts with the given text. t1 holds at
        /// most one Label_ID that links the exact path. Callers can read t0 to see what a rename or
        /// move would affect, and t1 to test whether the exact path carries any label.
        /// </summary>
        public DataSet Select_Update_Path(string strPath)
        {
            // The middle branch puts the LIKE test in the ON clause of a left join, so every label
            // with no matching link still yields a row whose path and Doc_Type_ID are both null.
            // The outer WHERE keeps a row only when at least one of the two columns is non-null,
            // which drops those empty rows. UNION removes duplicate path and type pairs across the
            // three tables.
            string str_SQL = "select path,Doc_Type_ID from  (SELECT path,Doc_Type_ID FROM Bookmarks_doc " +
                                                                "  WHERE Path like @Path " +
              " union " +

              "       SELECT path ,Doc_Type_ID FROM Label_Master " +
                         "      Left outer join Label_Documents " +
                         "       on Label_Master.Label_ID=Label_Documents.Label_ID" +
                          "       and Path like @Path " +

              "  union " +
              "   SELECT path,Doc_Type_ID FROM Doc_Comments " +
                    "   WHERE Path like @Path) As AllDocuments " +
                    "   where path is not null or Doc_Type_ID is not null " +
              "  ";

            // Because the WHERE clause tests Path, the left join here keeps only labels that have
            // a link for the exact path. LIMIT 1 means t1 holds one row at most, or none when the
            // path has no label.
            string str_SQL_1 = "SELECT Label_Master.Label_ID FROM Label_Master " +
                                 "Left outer join Label_Documents on Label_Master.Label_ID=Label_Documents.Label_ID" +
                                 "        where Path = @Path LIMIT 1";
            using (SQLiteConnection cn = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(cn))
                {
                    cmd.CommandType = CommandType.Text;
                    using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd))
                    {
                        using (DataSet ds = new DataSet())
                        {
                            cmd.CommandText = str_SQL;
                            // A trailing % turns the LIKE into a starts-with test, so "C:\Docs"
                            // also matches "C:\Docs2". Any % or _ inside strPath also acts as a
                            // wildcard.
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim() + "%"));
                            sda.Fill(ds, "t0");

                            cmd.CommandText = str_SQL_1;
                            // The second query needs @Path without the wildcard, so the first
                            // value is cleared and the exact trimmed path is bound instead.
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                            sda.Fill(ds, "t1");
                            sda.Dispose();
                            return ds;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Counts the comments on a path whose text contains strComments anywhere, through a LIKE
        /// with % on both sides. The single row of the returned set carries the count in the
        /// commentcount column, and 0 means no comment on that path contains the text.
        /// </summary>
        public DataSet CommentExistCheck(string strPath, string strComments)
        {
            try
            {
                string strSQL = " select count(ID) commentcount from Doc_Comments where  path=@path " + SQLite_NOCASE + "  and comments like @Comments ";
                return GetDataSet(strSQL, "@path", strPath, "@Comments", "%" + strComments + "%");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns a "|"-separated list of path fragments into OR-joined LIKE tests on Path, each
        /// fragment allowed to appear anywhere in the path. For example, "C:\A|D:\B" gives " Path
        /// like '%C:\A%'  OR Path like '%D:\B%' ". Blank input gives an empty string, and
        /// Search_Query_make calls this only when the list is not blank.
        /// </summary>
        private string Search_Query_Root_Path(string RootPath)
        {

            string stSQL = "";
            if (RootPath.Trim() != "")
            {
                // Empty pieces are kept, so an input such as "C:\A||D:\B" yields a "Path like
                // '%%'" test that matches every non-null path.
                string[] strs = RootPath.Split('|');
                for (int i = 0; i <= strs.Length - 1; i++)
                {
                    if (stSQL.Trim() != "")
                    {
                        // Each fragment is trimmed, and its single quotes are doubled so that a
                        // quote inside the path stays part of the SQL string literal.
                        stSQL = stSQL + " OR Path like '%" + strs[i].ToString().Trim().Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        stSQL = " Path like '%" + strs[i].ToString().Trim().Replace("'", "''") + "%' ";
                    }
                }
            }
            else
            {
                stSQL = "";
            }

            return stSQL;
        }
        /// <summary>
        /// Builds the keyword filter on Comments as a text fragment that starts with " AND ". Each
        /// comma-separated keyword becomes a contains-test, and the tests are joined with OR when
        /// IsKeyword_Condition_OR is true and with AND otherwise. For example, "tax, 2020" in OR
        /// mode gives " AND   Comments like '%tax%'  OR  Comments like '%2020%' ". A blank keyword
        /// returns "" so that no filter is added.
        /// </summary>
        private string Search_Query_Commnets(string strKeyword, bool IsKeyword_Condition_OR)
        {
            if (strKeyword.Trim() == "") { return ""; }
            char[] delim = { ',' };
            string strKeyword_Str = "";
            // RemoveEmptyEntries drops the empty pieces left by ",," or by a trailing comma before
            // the tests are built.
            string[] strs = strKeyword.Split(delim, StringSplitOptions.RemoveEmptyEntries);


            for (int i = 0; i <= strs.Length - 1; i++)
            {
                if (IsKeyword_Condition_OR)
                {
                    if (strKeyword_Str.Trim() != "")
                    {
                        strKeyword_Str = strKeyword_Str + " OR  Comments like '%" + strs[i].ToString().Trim().Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        strKeyword_Str = strKeyword_Str + " Comments like '%" + strs[i].ToString().Trim().Replace("'", "''") + "%' ";
                    }

                }
                else
                {
                    if (strKeyword_Str.Trim() != "")
                    {
                        strKeyword_Str = strKeyword_Str + " AND  Comments like '%" + strs[i].ToString().Trim().Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        strKeyword_Str = strKeyword_Str + " Comments like '%" + strs[i].ToString().Trim().Replace("'", "''") + "%' ";
                    }
                }

            }

            return " AND  " + strKeyword_Str;
        }
        /// <summary>
        /// Builds the label filter on Label_Documents as a fragment starting with " AND ". The IDs
        /// arrive as a comma-separated list of numbers and are placed into the SQL text unchanged.
        /// A blank list returns a single space, so the caller's "WHERE 1=1" stays valid.
        /// </summary>
        private string Search_Query_Labels(string Label_IDs, bool IsLabel_Condition_OR)
        {
            string LabelStr = "";
            if (Label_IDs.Trim() == "") { return " "; }
            if (IsLabel_Condition_OR)
            {

                // OR mode keeps each link to any listed label. For example, "3,5" gives " AND
                // Label_ID in(3,5) ".
                LabelStr = " AND Label_ID in(" + Label_IDs + ") ";


            }

            else
            {
                char[] delim = { ',' };

                string[] strs = Label_IDs.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                // AND mode keeps a path only when it is linked to every listed label. For "3,5"
                // the text is " AND Label_ID=3  AND Path in(... WHERE Label_ID in(3,5) GROUP BY
                // PATH having Count(Path)=2)". Restricting the outer rows to the first ID returns
                // each path once. The count equals the number of IDs only when a path is linked at
                // most once per label, and the attach methods check for that before inserting.
                LabelStr = LabelStr + " AND Label_ID=" + strs[0].ToString().Trim() + " ";
                LabelStr = LabelStr + " AND Path in(Select Path from Label_Documents WHERE Label_ID in(" + Label_IDs + ") GROUP BY PATH having Count(Path)=" + strs.Length.ToString().Trim() + ")";


            }
            return LabelStr;
        }
        /// <summary>
        /// Composes the full search statement from up to five criteria and returns it as text; it
        /// runs nothing. The first criterion present chooses the base table: Label_Documents for
        /// labels, Bookmarks_doc for bookmarks, Doc_Comments for comments. Criteria after it are
        /// added as "Path in(...)" subqueries on that base. Path and extension filters then apply
        /// to whichever base was chosen, with Label_Documents as the base when they are the only
        /// criteria. When every criterion is empty, the result is "".
        /// </summary>
        public string Search_Query_make(string Label_IDs, bool IsBookmarks, bool IsInComments, string strKeyword, string RootPaths, string File_Extention, bool IsLabel_Condition_OR, bool IsKeyword_Condition_OR)
        {
            string SQL_LabelDocuments = " SELECT DISTINCT Doc_Type_ID,Path,OutlookFolderEntryID, OutlookFolderStoreID FROM Label_Documents ";
            string SQL_Bookmarks_doc = " SELECT DISTINCT Doc_Type_ID,Path,OutlookFolderEntryID, OutlookFolderStoreID FROM Bookmarks_doc ";
            string SQL_Doc_Comments = " SELECT DISTINCT Doc_Type_ID,Path,OutlookFolderEntryID, OutlookFolderStoreID FROM Doc_Comments ";





            string strSQL = "";


            if (Label_IDs.Trim() != "")
            {
                // Labels come first, so when labels are given the rows always come from
                // Label_Documents. Each later criterion then narrows them by path.
                strSQL = SQL_LabelDocuments + " WHERE 1=1 " + Search_Query_Labels(Label_IDs.Trim(), IsLabel_Condition_OR);
            }
            if (IsBookmarks)
            {
                if (strSQL != "")
                {
                    // Bookmark filter: with a base already chosen, it keeps only paths that also
                    // have a bookmark row.
                    strSQL = strSQL + " AND Path in(SELECT Path FROM Bookmarks_doc) ";
                }
                else
                {
                    // Bookmarks alone: every distinct bookmarked path, before any path or
                    // extension filters.
                    strSQL = SQL_Bookmarks_doc + " WHERE 1=1 ";
                }
            }

            if (IsInComments)
            {
                if (strSQL != "")
                {
                    // Comment filter: keeps paths that have at least one comment matching the
                    // keyword test. With a blank keyword, any comment qualifies.
                    strSQL = strSQL + " AND Path in(SELECT Path FROM Doc_Comments WHERE 1=1 " + Search_Query_Commnets(strKeyword, IsKeyword_Condition_OR) + " ) ";
                }
                else
                {
                    strSQL = SQL_Doc_Comments + " WHERE 1=1  " + Search_Query_Commnets(strKeyword, IsKeyword_Condition_OR) + " ";
                }
            }

            // Path and extension filters need a FROM clause. When no earlier criterion chose one,
            // all label links are searched.
            if (strSQL == "" && (RootPaths.Trim() != "" || File_Extention.Trim() != ""))
            {
                strSQL = SQL_LabelDocuments + " WHERE 1=1 ";
            }
            if (RootPaths.Trim() != "")
            {
                strSQL = strSQL + " AND (" + Search_Query_Root_Path(RootPaths) + ") ";
            }
            if (File_Extention.Trim() != "")
            {
                // File_Extention is inserted into IN(...) as written, after lowering its case, so
                // the caller must supply a ready SQL list such as "'pdf','docx'". Stored
                // extensions have no leading dot, because every insert strips it.
                strSQL = strSQL + " AND Lower(File_Extention) IN(" + File_Extention.ToLower() + ") ";
            }
            return strSQL;
        }
        /// <summary>
        /// Runs the statement from Search_Query_make and returns its rows in one table, named
        /// "Table" by the adapter because no table name is given. The connection string comes from
        /// a new DatabaseLayer_SQLite instance rather than this object's strCon.
        /// </summary>
        public DataSet Document_Search(string Label_ID, bool IsBookmarks, bool IsInComments, string strKeyword, string FilterPath, string File_Extention, bool IsLabel_Condition_OR, bool IsKeyword_Condition_OR)
        {
            DataSet ds = new DataSet();
            DatabaseLayer_SQLite _DatabaseLayer_SQLite = new DatabaseLayer_SQLite();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(_DatabaseLayer_SQLite.strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandType = CommandType.Text;
                        string SQLQry = Search_Query_make(Label_ID, IsBookmarks, IsInComments, strKeyword, FilterPath, File_Extention, IsLabel_Condition_OR, IsKeyword_Condition_OR);
                        cmd.CommandText = SQLQry;
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            using (ds = new DataSet())
                            {
                                da.Fill(ds);
                                da.Dispose();
                                return ds;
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
        /// Returns two tables, t0 and t1, of label links for the given labels. Each table joins two
        /// sets. The first holds links whose File_Extention is in FileExt and that satisfy
        /// FilterPath. The second holds links with Doc_Type_ID 3 under the same labels, whatever
        /// their extension or path. Label_ID, FileExt and FilterPath are pasted into the SQL as
        /// written: Label_ID and FileExt must be valid IN lists and FilterPath a complete boolean
        /// condition.
        /// </summary>
        public DataSet Doc_Comments_Label_Search_For_Label_L(string Label_ID, string FilterPath, string FileExt)
        {

            DataSet ds = new DataSet();
            DatabaseLayer_SQLite _DatabaseLayer_SQLite = new DatabaseLayer_SQLite();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(_DatabaseLayer_SQLite.strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            using (ds = new DataSet())
                            {

                                // Query for t0. The two halves share columns, so the UNION also
                                // removes duplicates between them.
                                string strQry1 = "SELECT Distinct Doc_Type_ID,LD.Path,LD.Label_ID,LD.OutlookFolderEntryID, LD.OutlookFolderStoreID" +
                                                "" +
                                    " FROM Label_Documents LD" +
                                        " left join Label_Master LM" +
                                        " on LD.Label_ID =LM.Label_ID " +
                                        " WHERE LM.Label_ID IN (" + Label_ID + ")" +
                                        " and LD.File_Extention in(" + FileExt + ")" +
                                        " and " + FilterPath + "" +
                                          " union " +
                                        "SELECT Distinct Doc_Type_ID,LD.Path,LD.Label_ID,LD.OutlookFolderEntryID, LD.OutlookFolderStoreID" +
                                        " FROM Label_Documents LD" +
                                        " left join Label_Master LM" +
                                        " on LD.Label_ID =LM.Label_ID" +
                                        " WHERE LM.Label_ID IN (" + Label_ID + ")" +
                                        " and Doc_Type_ID=3";

                                // Query for t1. Its text is the same as t0's except for the
                                // missing DISTINCT keywords.
                                string strQry2 = "SELECT Doc_Type_ID,LD.Path,LD.Label_ID,LD.OutlookFolderEntryID, LD.OutlookFolderStoreID" +
                                        " FROM Label_Documents LD" +
                                        " left join Label_Master LM" +
                                        " on LD.Label_ID =LM.Label_ID" +
                                        " WHERE LM.Label_ID IN (" + Label_ID + ")" +
                                        " and LD.File_Extention in(" + FileExt + ")" +
                                        " and " + FilterPath + "" +
                                          " union " +
                                        "SELECT Doc_Type_ID,LD.Path,LD.Label_ID,LD.OutlookFolderEntryID, LD.OutlookFolderStoreID" +
                                        " FROM Label_Documents LD" +
                                        " left join Label_Master LM" +
                                        " on LD.Label_ID =LM.Label_ID" +
                                        " WHERE LM.Label_ID IN (" + Label_ID + ")" +
                                        " and Doc_Type_ID=3";

                                cmd.CommandText = strQry1;
                                da.Fill(ds, "t0");

                                cmd.CommandText = strQry2;
                                da.Fill(ds, "t1");



                                da.Dispose();

                                return ds;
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
        /// Returns each link, with its label ID aliased as totlabel, whose label name appears in
        /// strLabelNames. The names must arrive as a quoted, comma-separated SQL list. Names are
        /// matched whatever the parent label, so two labels with the same name in different
        /// branches both contribute.
        /// </summary>
        public DataSet GetLabelDocDetails_UsingLabelName_Or(string strLabelNames)
        {
            string str_SQL = "SELECT Distinct Doc_Type_ID,LD.Path,LD.Label_ID totlabel,LD.OutlookFolderEntryID,LD.OutlookFolderStoreID" +
                               " FROM Label_Documents LD" +
                                   " left join Label_Master LM" +
                                   " on LD.Label_ID =LM.Label_ID " +

                               " WHERE LM.Label_Name IN (" + strLabelNames + ") " + SQLite_NOCASE + " " +
                               " group by Doc_Type_ID,LD.Path,LD.Label_ID,LD.OutlookFolderEntryID,LD.OutlookFolderStoreID " +
                               "";
            return GetDataSet(str_SQL);
        }
        /// <summary>
        /// Returns the distinct documents linked to at least intLabel_Count of the named labels.
        /// The "in" subquery collects the IDs of every label whose name is in the list, then keeps
        /// paths whose link count reaches the threshold. For example, names 'A','B' with count 2
        /// keep paths linked to both. Because labels are matched by name alone, two same-named
        /// labels in different branches can also reach the count.
        /// </summary>
        public DataSet GetLabelDocDetails_UsingLabelName_And_bkp(string strLabelNames, int intLabel_Count)
        {
            string str_SQL =
                                              "  SELECT Distinct Doc_Type_ID,Path,OutlookFolderEntryID, OutlookFolderStoreID" +
                                               " FROM Label_Documents " +
                                               " WHERE 1=1 " +
                                            " and Path in(Select Path from Label_Documents WHERE Label_ID" +
                                            " in(Select Label_ID from Label_Master where Label_Name" +
                                            " in(" + strLabelNames + ") " + SQLite_NOCASE + ")  " +
                                            " group BY PATH having Count(Path)>=" + intLabel_Count.ToString().Trim() + ")";
            return GetDataSet(str_SQL);
        }
        /// <summary>
        /// Returns documents carrying every named label, with up to seven names taken from
        /// arrLabelParam[0] to arrLabelParam[6]. The list must have at least seven entries because
        /// each index is read directly, and blank entries are placeholders. Each slot is a subquery
        /// of paths under that label, and inner joins on Path keep only paths present in every
        /// slot.
        /// </summary>
        public DataSet GetLabelDocDetails_UsingLabelName_And(string strLabelNames, ArrayList arrLabelParam)
        {
            string strSQL_1 = "1=1";
            string strSQL_2 = "1=1";
            string strSQL_3 = "1=1";
            string strSQL_4 = "1=1";
            string strSQL_5 = "1=1";
            string strSQL_6 = "1=1";
            string strSQL_7 = "1=1";


            // A blank slot keeps its condition "1=1", so its subquery returns every linked path
            // and its join does not narrow the result. Names are bound as parameters @Label_Name1
            // to @Label_Name7, and the names are compared with "=".
            if (arrLabelParam[0].ToString().Trim() != "") { strSQL_1 = " LM.Label_Name =@Label_Name1"; }
            if (arrLabelParam[1].ToString().Trim() != "") { strSQL_2 = " LM.Label_Name =@Label_Name2"; }
            if (arrLabelParam[2].ToString().Trim() != "") { strSQL_3 = " LM.Label_Name =@Label_Name3"; }
            if (arrLabelParam[3].ToString().Trim() != "") { strSQL_4 = " LM.Label_Name =@Label_Name4"; }
            if (arrLabelParam[4].ToString().Trim() != "") { strSQL_5 = " LM.Label_Name =@Label_Name5"; }
            if (arrLabelParam[5].ToString().Trim() != "") { strSQL_6 = " LM.Label_Name =@Label_Name6"; }
            if (arrLabelParam[6].ToString().Trim() != "") { strSQL_7 = " LM.Label_Name =@Label_Name7"; }

            // Query1 carries the output columns, and Query2 to Query7 join on Path one after
            // another. A path missing from any non-blank slot drops out. For example, names "Work"
            // and "Urgent" with five blank slots return the paths linked to both labels.
            string str_SQL = "select Query1.Doc_Type_ID,Query1.Path,Query1.OutlookFolderEntryID,Query1.OutlookFolderStoreID from " +
                                    " (SELECT distinct Doc_Type_ID,LD.Path,LD.OutlookFolderEntryID,LD.OutlookFolderStoreID" +
                                    " FROM Label_Documents LD" +
                                      " left join Label_Master LM" +
                                      " on LD.Label_ID =LM.Label_ID " +
                                    " WHERE " + strSQL_1 + ") Query1" +
                                    " inner join" +
                                   "  (SELECT distinct Doc_Type_ID,LD.Path FROM Label_Documents LD" +
                                     " left join Label_Master LM" +
                                     " on LD.Label_ID =LM.Label_ID" +
                                     " WHERE " + strSQL_2 + ")" +
                                   " Query2" +
                                    " on Query1.Path=Query2.path" +
                                    " inner join" +
                                   "  (SELECT distinct Doc_Type_ID,LD.Path FROM Label_Documents LD" +
                                     " left join Label_Master LM" +
                                     " on LD.Label_ID =LM.Label_ID" +
                                     " WHERE " + strSQL_3 + ")Query3" +
                                     " on Query2.Path=Query3.path" +
                                     " inner join" +
                                     "  (SELECT distinct Doc_Type_ID,LD.Path FROM Label_Documents LD" +
                                     " left join Label_Master LM" +
                                     " on LD.Label_ID =LM.Label_ID" +
                                     " WHERE " + strSQL_4 + " )Query4" +
                                     " on Query3.Path=Query4.path" +
                                     " inner join" +
                                     "  (SELECT distinct Doc_Type_ID,LD.Path FROM Label_Documents LD" +
                                     " left join Label_Master LM" +
                                     " on LD.Label_ID =LM.Label_ID" +
                                     " WHERE " + strSQL_5 + " )Query5" +
                                     " on Query4.Path=Query5.path" +
                                     " inner join" +
                                     "  (SELECT distinct Doc_Type_ID,LD.Path FROM Label_Documents LD" +
                                     " left join Label_Master LM" +
                                     " on LD.Label_ID =LM.Label_ID" +
                                     " WHERE " + strSQL_6 + " )Query6" +
                                     " on Query5.Path=Query6.path" +
                                     " inner join" +
                                     "  (SELECT distinct Doc_Type_ID,LD.Path FROM Label_Documents LD" +
                                     " left join Label_Master LM" +
                                     " on LD.Label_ID =LM.Label_ID" +
                                     " WHERE " + strSQL_7 + " )Query7" +
                                     " on Query6.Path=Query7.path";

            // All seven values are passed even for blank slots, whose SQL text does not mention
            // the matching parameter name.
            return GetDataSet(str_SQL,
                                          "@Label_Name1", arrLabelParam[0].ToString().Trim(),
                                          "@Label_Name2", arrLabelParam[1].ToString().Trim(),
                                          "@Label_Name3", arrLabelParam[2].ToString().Trim(),
                                          "@Label_Name4", arrLabelParam[3].ToString().Trim(),
                                          "@Label_Name5", arrLabelParam[4].ToString().Trim(),
                                          "@Label_Name6", arrLabelParam[5].ToString().Trim(),
                                          "@Label_Name7", arrLabelParam[6].ToString().Trim());
        }

        /// <summary>
        /// Gathers everything stored for one path into three tables: t0 holds the names of the
        /// labels linked to it, t1 its bookmark rows, and t2 the Date1 and Comments of its notes.
        /// The path is used untrimmed.
        /// </summary>
        public DataSet Get_File_Folder_Details(string strPath)
        {
            DataSet ds = new DataSet();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            using (ds = new DataSet())
                            {
                                cmd.CommandText = "Select B.Label_Name from Label_Documents A, Label_Master B where A.Label_ID=B.Label_ID AND A.Path=@Path " + SQLite_NOCASE;
                                // @Path is added once and never cleared, so the same value serves
                                // all three statements run through this command.
                                cmd.Parameters.Add(new SQLiteParameter("@Path", strPath));
                                da.Fill(ds, "t0");
                                cmd.CommandText = "Select * from Bookmarks_doc where Path=@Path " + SQLite_NOCASE;
                                da.Fill(ds, "t1");
                                cmd.CommandText = "Select Date1,Comments from Doc_Comments where Path=@Path " + SQLite_NOCASE;
                                da.Fill(ds, "t2");
                                da.Dispose();

                                return ds;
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
        /// Summarises one path in three tables. t0 holds the bookmark count in bookmarkcount (0 or
        /// more), t1 the comments with their Date1, and t2 the names of the linked labels. Callers
        /// can test t0 to decide whether the item is bookmarked.
        /// </summary>
        public DataSet GetDocDetailsBokmark_Comment_Label(string strPath)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                cmd.CommandText = "SELECT Count(ID) AS bookmarkcount FROM Bookmarks_doc WHERE Path=@Path " + SQLite_NOCASE;
                                cmd.Parameters.Add(new SQLiteParameter("@Path", strPath));
                                da.Fill(ds, "t0");
                                cmd.CommandText = "SELECT Comments,Date1  FROM Doc_Comments WHERE Path=@Path " + SQLite_NOCASE;
                                da.Fill(ds, "t1");

                                cmd.CommandText = "SELECT Label_Name FROM " +
                                                                           " Label_Master " +
                                                                           " INNER JOIN Label_Documents ON " +
                                                                           " Label_Master.Label_ID=Label_Documents.Label_ID AND Path=@Path " + SQLite_NOCASE;
                                da.Fill(ds, "t2");
                                da.Dispose();

                                return ds;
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
        #endregion Label_Documents
        #region Label_Master




        private string GetChildDocumentCount(string LabelIDColumnName)
        {
            string SqlCmd =
                         "(WITH ret AS(" +
                             " SELECT " +
                                 " Label_ID " +
                             " FROM " +
                                 " Label_Master " +
                             " WHERE " +
                                 " Label_ID = " + LabelIDColumnName +
                                 " UNION ALL " +
                             " SELECT " +
                                 " t.Label_ID " +
                             " FROM " +
                                 " Label_Master t " +
                                     " INNER JOIN " +
                                 " ret r ON t.P_Label_ID = r.Label_ID) " +
                                 " Select Count(Label_ID) from Label_Documents where Label_ID in(Select Label_ID from ret)) " +
                                 "";
            return SqlCmd;
        }

        /// <summary>
        /// Returns a scalar subquery counting a label's descendants at every depth. The CTE holds
        /// the label and all labels below it, and "-1" removes the label itself. For example, label
        /// 5 with children 6 and 7, where 7 has child 8, gives ret {5,6,7,8} and a count of 3. A
        /// leaf gives 0.
        /// </summary>
        private string GetChildCount(string LabelIDColumnName)
        {
            string SqlCmd =
                         "(WITH ret AS(" +
                             " SELECT " +
                                 " Label_ID " +
                             "   FROM " +
                                 " Label_Master " +
                              " WHERE " +
                                 " Label_ID = " + LabelIDColumnName +
                                 " UNION ALL " +
                             "   SELECT " +
                                 " t.Label_ID" +
                             " FROM " +
                                 " Label_Master t " +
                                  " INNER JOIN " +
                                 " ret r ON t.P_Label_ID = r.Label_ID) " +
                                 " Select Count(ret.Label_ID)-1 from ret) " +
                                 "";
            return SqlCmd;
        }
        /// <summary>
        /// Returns a scalar subquery aliased labelName1 that yields a label's full path from its
        /// root, names joined by " -&gt; ". The CTE starts at every label with P_Label_ID 0 (Depth
        /// 0, Sort set to its name) and appends each child's name to its parent's Sort. For
        /// example, "Work" &gt; "Clients" &gt; "Invoices" gives "Work -&gt; Clients -&gt;
        /// Invoices". A label whose parent chain does not reach a row with P_Label_ID 0 is never
        /// produced, so the subquery returns null for it.
        /// </summary>
        private string Get_Attached_labels(string LabelIDColumnName)
        {
            string SqlCmd =
                        "(WITH Tree(Label_ID, Label_Name, P_Label_ID, Depth, Sort) AS" +
                             "(SELECT Label_ID, Label_Name, P_Label_ID,0 AS Depth, Label_Name AS Sort" +
                             " FROM         Label_Master" +
                               " WHERE     (P_Label_ID = 0) " +
                             "UNION ALL " +
                             "SELECT     CT.Label_ID, CT.Label_Name, CT.P_Label_ID, Parent.Depth + 1 AS Depth," +
                             "Parent.Sort || ' -> ' || CT.Label_Name AS Sort " +
                             "FROM Label_Master AS CT " +
                              "INNER JOIN Tree AS Parent ON Parent.Label_ID = CT.P_Label_ID) " +
                             " SELECT  Tree.Sort" +
                             " FROM Tree Where Tree.Label_ID=" + LabelIDColumnName + ") AS labelName1 " +
                             "";
            return SqlCmd;
        }
        private string GetChild_All_Label_IDs_SQL()
        {
            string SqlCmd = "WITH ret AS(" +
                            " SELECT " +
                                " Label_ID " +
                            "   FROM " +
                                " Label_Master " +
                             " WHERE " +
                                " Label_ID = @Label_ID " +
                                " UNION ALL " +
                            "   SELECT " +
                                " t.Label_ID" +
                            " FROM " +
                                " Label_Master t " +
                                 " INNER JOIN " +
                                " ret r ON t.P_Label_ID = r.Label_ID) select ret.Label_ID from ret ";
            return SqlCmd;
        }

        /// <summary>
        /// Handles the insertion of Label_Master with constraint checking
        /// </summary>
        /// <param name="label_Master">Label_Master</param>
        private void Insert(Label_Master label_Master)
        {
            // The first list entry is the value 3, per the comment beside it, and the remaining
            // entries follow the column order of the select passed to SqlInsertQuery.
            ArrayList arrSqlParam = new ArrayList();
            try
            {
                arrSqlParam.Add(3); // Will hold the value for insert query
                arrSqlParam.Add(label_Master.Label_Name.Trim());
                arrSqlParam.Add(label_Master.P_Label_ID);
                string strSQL = "Select Label_ID, Label_Name, P_Label_ID from Label_Master";
                SqlInsertQuery("Label_Master", arrSqlParam, 0, strSQL);

                // The new ID is read as the largest Label_ID in the table once the insert has
                // finished. If the query returns null, Label_ID keeps the value it already had.
                object valRetVal = ExecScalar("Select Max(Label_ID) from Label_Master"); //To fetch the Label_ID
                if (valRetVal != null)
                    label_Master.Label_ID = Convert.ToInt32(valRetVal);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrSqlParam = null;
            }
        }
        /// <summary>
        /// Handles the updation of Label_Master with constraint checking
        /// </summary>
        /// <param name="label_Master">Label_Master</param>
        private void Update(Label_Master label_Master)
        {
            ArrayList arrSqlParam = new ArrayList();
            try
            {
                arrSqlParam.Add(3); // Will hold the value for update query
                arrSqlParam.Add(label_Master.Label_Name.Trim());
                arrSqlParam.Add(label_Master.P_Label_ID);

                // The row to update is chosen by the Label_ID in the select text; the name and
                // parent in arrSqlParam are the new values.
                string strSQL = "Select Label_ID, Label_Name, P_Label_ID from Label_Master where Label_ID=" + label_Master.Label_ID;
                SqlUpdateQuery("Label_Master", arrSqlParam, strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrSqlParam = null;
            }
        }
        /// <summary>
        /// Handles the deletion of Label_Master
        /// </summary>
        /// <param name="Label_ID">Label_ID</param>
        private void Delete(int Label_ID)
        {
            // Deletes only the Label_Master row itself. Its document links and any child labels
            // are left in place; Label_Master_Delete removes a whole subtree along with its links.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("Delete from Label_Master where Label_ID=@Label_ID", conn))
                    {
                        conn.Open();
                        try
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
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
            catch (SqlException sqlex)
            {
                throw sqlex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        /// <summary>
        /// Looks for a label with this name directly under P_Label_ID and returns its ID, or 0 when
        /// there is none. 0 is also the parent value of top-level labels, so callers check the
        /// result against 0 rather than against a valid ID.
        /// </summary>
        public int IsLabelExists_returnLabel_ID(string strLabelName, int P_Label_ID)
        {
            try
            {
                object valVal = ExecScalar("Select Label_ID from Label_master  where P_label_id=@P_Label_ID and Label_Name=@Label_Name " + SQLite_NOCASE + "", "@P_Label_ID", P_Label_ID.ToString(), "@Label_Name", strLabelName.Trim());
                if (valVal != null)
                {
                    return Convert.ToInt32(valVal);
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Creates a label under P_Label_ID and returns the new ID that Insert stores into the
        /// entity. It does not check for an existing label of the same name; the Exists_insert
        /// methods do that.
        /// </summary>
        public int Label_Master_Insert(string Label_Name, int P_Label_ID)
        {
            Label_Master label_Master = new Label_Master();
            try
            {
                label_Master.Label_Name = (Label_Name.Trim());
                label_Master.P_Label_ID = P_Label_ID;
                Insert(label_Master);
                return label_Master.Label_ID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                label_Master = null;
            }
        }
        /// <summary>
        /// Same behaviour as Label_Master_Insert, kept as a separately named entry point for tree
        /// callers.
        /// </summary>
        public int Label_Master_Insert_Tree(string Label_Name, int P_Label_ID)
        {
            return Label_Master_Insert(Label_Name, P_Label_ID);


        }
        /// <summary>
        /// Renames and reparents a label in one update through the private Update. It returns the
        /// Label_ID it was given rather than reading anything back.
        /// </summary>
        public int Label_Master_Update(int Label_ID, string Label_Name, int P_Label_ID)
        {
            Label_Master label_Master = new Label_Master();
            try
            {
                label_Master.Label_ID = Label_ID;
                label_Master.Label_Name = Label_Name;
                label_Master.P_Label_ID = P_Label_ID;
                Update(label_Master);
                return Label_ID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                label_Master = null;
            }
        }
        /// <summary>
        /// Moves a label under a new parent without changing its name. Both IDs go through
        /// SQLInsert_Update_Delete_Data as strings, and its descendants move with it because they
        /// reference it, not its parent.
        /// </summary>
        public void Label_Master_Update(int Label_ID, int P_Label_ID)
        {
            string strQry = "UPDATE Label_Master SET P_Label_ID=@P_Label_ID WHERE Label_ID=@Label_ID";
            try
            {
                SQLInsert_Update_Delete_Data(strQry, "@P_Label_ID", P_Label_ID.ToString(), "@Label_ID", Label_ID.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Finds or creates a label by name under a parent, using the caller's command and
        /// therefore the caller's transaction. If a matching label exists, its ID is returned
        /// unchanged, so copying into a branch that already has that name merges into it instead of
        /// duplicating it. Otherwise a row is inserted and ExecScalar_Return_Identity reads the new
        /// ID from the same command.
        /// </summary>
        private int Label_Master_Insert_Update(SQLiteCommand cmd, string Label_Name, int P_Label_ID)
        {
            // The command arrives carrying parameters from the caller's previous statement, so
            // they are dropped before the lookup binds its own.
            cmd.Parameters.Clear();
            string strSQL = "Select Label_ID from Label_Master where Label_Name=@Label_Name " + SQLite_NOCASE + "  AND P_Label_ID=@P_Label_ID";
            cmd.CommandText = strSQL;
            cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
            object valRetVal = cmd.ExecuteScalar();

            if (valRetVal != null)
            {
                return Convert.ToInt32(valRetVal);
            }
            else
            {
                cmd.Parameters.Clear();
                string strSQL1 = @"INSERT INTO Label_Master(Label_Name,P_Label_ID) VALUES(@Label_Name,@P_Label_ID)";

                cmd.CommandText = strSQL1;
                cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
                cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
                cmd.ExecuteNonQuery();
                return ExecScalar_Return_Identity(cmd);
            }
        }
        /// <summary>
        /// Copies the labels below Source_Label_ID in the database to below Destination_Label_ID,
        /// depth first. Each child is found or created by name at the destination, and the
        /// recursion continues with that child's new ID. Only labels are copied; document links
        /// stay with the source.
        /// </summary>
        private void Label_Master_Insert_Update_Recursiv(SQLiteCommand cmd, int Source_Label_ID, int Destination_Label_ID)
        {
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
            {
                using (DataSet ds = new DataSet())
                {
                    cmd.Parameters.Clear();
                    string strSQL = "Select Label_ID,Label_Name  from Label_Master where P_Label_ID=@Source_Label_ID";
                    cmd.CommandText = strSQL;
                    cmd.Parameters.Add(new SQLiteParameter("@Source_Label_ID", Source_Label_ID));
                    // The children are filled into the DataSet in full before the loop starts. The
                    // recursive calls reuse cmd for other queries and inserts, which is safe only
                    // because the rows are already in memory.
                    da.Fill(ds);

                    int lastID = 0;
                    foreach (DataRow drDatas in ds.Tables[0].Rows)
                    {
                        lastID = Label_Master_Insert_Update(cmd, drDatas["Label_Name"].ToString().Trim(), Destination_Label_ID);
                        Label_Master_Insert_Update_Recursiv(cmd, Convert.ToInt32(drDatas["Label_ID"].ToString().Trim()), lastID);
                    }
                }
            }
        }
        /// <summary>
        /// Copies one label and its whole subtree to below Destination_Label_ID in a single
        /// transaction. The source name is read first and re-created, or matched, at the
        /// destination, and its descendants follow through the recursive helper. When the source ID
        /// does not exist, nothing is inserted and the empty transaction is committed.
        /// </summary>
        public void Label_Master_Insert_Update_Copy_Paste(int Source_Label_ID, int Destination_Label_ID)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            cmd.Parameters.Clear();
                            string strSQL = "Select  Label_Name from Label_Master where Label_ID=@Source_Label_ID";
                            cmd.CommandText = strSQL;
                            cmd.Parameters.Add(new SQLiteParameter("@Source_Label_ID", Source_Label_ID));
                            object strLabel_Name = cmd.ExecuteScalar();
                            int lastID = 0;
                            if (strLabel_Name != null)
                            {
                                lastID = Label_Master_Insert_Update(cmd, strLabel_Name.ToString(), Destination_Label_ID);
                                Label_Master_Insert_Update_Recursiv(cmd, Source_Label_ID, lastID);
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same depth-first copy as Label_Master_Insert_Update_Recursiv, but it reads the structure
        /// from lst_Label_Master instead of the database. Children are the list entries whose
        /// P_Label_ID equals Source_Label_ID, and the IDs in the list are used only to find
        /// children; new rows receive database IDs.
        /// </summary>
        private void Label_Master_Insert_Update_Recursiv_FromXML(SQLiteCommand cmd, int Source_Label_ID, int Destination_Label_ID, List<Label_Master> lst_Label_Master)
        {
            var results = from result in lst_Label_Master
                          where result.P_Label_ID == Source_Label_ID
                          select result;
            int lastID;
            foreach (var res in results)
            {
                lastID = Label_Master_Insert_Update(cmd, res.Label_Name.ToString().Trim(), Destination_Label_ID);
                Label_Master_Insert_Update_Recursiv_FromXML(cmd, res.Label_ID, lastID, lst_Label_Master);
            }
        }
        /// <summary>
        /// Re-creates labels held in a list, for example one loaded from XML, under
        /// Destination_Label_ID in one transaction. Source_Label_ID 0 copies every top-level entry
        /// of the list with its subtree. Any other value copies the entry with that Label_ID and
        /// its subtree, and an entry with a blank name is skipped along with its subtree.
        /// </summary>
        public void Label_Master_Insert_Update_Copy_Paste_DragAndDrop_FromXML(int Source_Label_ID, int Destination_Label_ID, List<Label_Master> lst_Label_Master)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            string strLabel_Name = "";
                            int lastID = 0;
                            // With 0, the recursion treats the top-level entries, whose P_Label_ID
                            // is 0, as the children to copy.
                            if (Source_Label_ID == 0)//Means Parent object to add child objects
                            {
                                Label_Master_Insert_Update_Recursiv_FromXML(cmd, Source_Label_ID, Destination_Label_ID, lst_Label_Master);
                            }
                            else
                            {
                                // Every list entry with a matching Label_ID is re-created. When
                                // the list holds one entry per ID, this loop runs at most once.
                                var results = from p in lst_Label_Master
                                              where p.Label_ID == Source_Label_ID
                                              select p;
                                foreach (var res in results)
                                {
                                    strLabel_Name = res.Label_Name;
                                    if (strLabel_Name.Trim() != "")
                                    {
                                        lastID = Label_Master_Insert_Update(cmd, strLabel_Name.ToString(), Destination_Label_ID);
                                        // The recursion passes Source_Label_ID, the list ID, to
                                        // find the children, and lastID, the database ID just
                                        // created, as their new parent.
                                        Label_Master_Insert_Update_Recursiv_FromXML(cmd, Source_Label_ID, lastID, lst_Label_Master);
                                    }
                                }
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }







        /// <summary>
        /// Transfers a list subtree where only the selected entries become labels. An entry with
        /// IsSelected 0 is not created, and its children attach to the current destination instead.
        /// For example, A (selected) &gt; B (not selected) &gt; C (selected) produces A' under the
        /// destination and C' directly under A'.
        /// </summary>
        private void Label_Master_Transfer_Recursiv_FromXML(SQLiteCommand cmd, int Source_Label_ID, int Destination_Label_ID, List<Label_Master> lst_Label_Master)
        {
            var results = from result in lst_Label_Master
                          where result.P_Label_ID == Source_Label_ID
                          select result;
            int lastID;
            foreach (var res in results)
            {
                if (res.IsSelected != 0)
                    lastID = Label_Master_Insert_Update(cmd, res.Label_Name.ToString().Trim(), Destination_Label_ID);
                else
                    lastID = Destination_Label_ID;

                Label_Master_Transfer_Recursiv_FromXML(cmd, res.Label_ID, lastID, lst_Label_Master);
            }
        }
        /// <summary>
        /// Transfers labels from a list to below Destination_Label_ID in one transaction. If no
        /// entry in the whole list has IsSelected equal to 1, the full tree is copied from the
        /// top-level entries. Otherwise each entry with IsSelected 1, at whatever depth, is
        /// re-created under the destination and its descendants follow the selection rule of
        /// Label_Master_Transfer_Recursiv_FromXML.
        /// </summary>
        public void Label_Master_Transfer_FromXML(int Destination_Label_ID, List<Label_Master> lst_Label_Master)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            string strLabel_Name = "";
                            int lastID = 0;
                            int _Selected = 1;
                            #region
                            var _results = from p in lst_Label_Master
                                           where p.IsSelected == _Selected//Checking Moving Label Level1 contains that is selected or not
                                           select p;
                            // Count() evaluates the query here, and the foreach below evaluates it
                            // again over the same list, which this method does not change.
                            if (_results.Count() == 0)//Level 1 labels are not selected then get all these objects and add to target LabelId Passed 
                            {
                                Label_Master_Insert_Update_Recursiv_FromXML(cmd, 0, Destination_Label_ID, lst_Label_Master);//Only Level One
                            }
                            else//least one is selected at level one then get the selected from the list only 
                            {
                                foreach (var res in _results)
                                {
                                    int Id = res.Label_ID;
                                    strLabel_Name = res.Label_Name;
                                    if (strLabel_Name.Trim() != "")
                                    {
                                        lastID = Label_Master_Insert_Update(cmd, strLabel_Name.ToString(), Destination_Label_ID);
                                        Label_Master_Transfer_Recursiv_FromXML(cmd, Id, lastID, lst_Label_Master);
                                    }
                                }
                            }
                            #endregion
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Async form of the list copy, run from a BackgroundWorker. For each entry it raises
        /// _Inserted_Count, reports GetPercentage of the list size as progress, and finds or
        /// creates the label. It then checks for cancellation before descending. Cancelling throws
        /// an Exception whose message is "Cancelled", which the public caller catches to roll back.
        /// </summary>
        private void Label_Master_Insert_Update_Recursiv_FromXML_Async(SQLiteCommand cmd, int Source_Label_ID, int Destination_Label_ID, List<Label_Master> lst_Label_Master, BackgroundWorker backgroundWorker)
        {
            var results = from result in lst_Label_Master
                          where result.P_Label_ID == Source_Label_ID
                          select result;
            int lastID;
            int Percentage;
            foreach (var res in results)
            {
                // _Inserted_Count is only incremented here and in the transfer twin, so a caller
                // that wants progress for a fresh run must reset it before starting.
                _Inserted_Count = _Inserted_Count + 1;
                Percentage = GetPercentage(lst_Label_Master.Count);
                // An int modulo 1 is always 0, so progress is reported once for every entry
                // processed.
                if (Percentage % 1 == 0)
                {
                    backgroundWorker.ReportProgress(Percentage);
                }
                lastID = Label_Master_Insert_Update(cmd, res.Label_Name.ToString().Trim(), Destination_Label_ID);

                // The check comes after the current insert, but the rollback in the caller
                // discards that insert together with everything else.
                if (backgroundWorker.CancellationPending)
                    throw new Exception("Cancelled");

                Label_Master_Insert_Update_Recursiv_FromXML_Async(cmd, res.Label_ID, lastID, lst_Label_Master, backgroundWorker);
            }
        }
        /// <summary>
        /// Async wrapper around the list copy, using the same choice between Source_Label_ID 0 and
        /// a single entry as the synchronous version. Any exception rolls the transaction back. The
        /// "Cancelled" exception is then swallowed, so a cancelled run returns normally with the
        /// database unchanged, while any other exception is rethrown.
        /// </summary>
        public void Label_Master_Insert_Update_Copy_Paste_DragAndDrop_FromXML_Async(int Source_Label_ID, int Destination_Label_ID, List<Label_Master> lst_Label_Master, BackgroundWorker backgroundWorker)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            string strLabel_Name = "";
                            int lastID = 0;
                            try
                            {
                                if (Source_Label_ID == 0)//Means Parent object to add child objects
                                {
                                    Label_Master_Insert_Update_Recursiv_FromXML_Async(cmd, Source_Label_ID, Destination_Label_ID, lst_Label_Master, backgroundWorker);
                                }
                                else
                                {
                                    var results = from p in lst_Label_Master
                                                  where p.Label_ID == Source_Label_ID
                                                  select p;
                                    foreach (var res in results)
                                    {
                                        strLabel_Name = res.Label_Name;
                                        if (strLabel_Name.Trim() != "")
                                        {
                                            lastID = Label_Master_Insert_Update(cmd, strLabel_Name.ToString(), Destination_Label_ID);
                                            Label_Master_Insert_Update_Recursiv_FromXML_Async(cmd, Source_Label_ID, lastID, lst_Label_Master, backgroundWorker);
                                        }
                                    }
                                }
                                sqlTran.Commit();

                            }
                            catch (Exception ex)
                            {
                                // The rollback runs before the message check, so real failures and
                                // cancellations both leave no partial copy.
                                sqlTran.Rollback();
                                if (ex.Message.Trim() != "Cancelled")
                                {
                                    throw ex;
                                }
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
        /// Async form of the selective transfer, with progress reporting and the same cancellation
        /// exception as Label_Master_Insert_Update_Recursiv_FromXML_Async. An entry with IsSelected
        /// 0 is skipped, and its children attach to the current destination.
        /// </summary>
        private void Label_Master_Transfer_Recursiv_FromXML_Async(SQLiteCommand cmd, int Source_Label_ID, int Destination_Label_ID, List<Label_Master> lst_Label_Master, BackgroundWorker backgroundWorker)
        {
            var results = from result in lst_Label_Master
                          where result.P_Label_ID == Source_Label_ID
                          select result;
            int lastID;
            int Percentage;
            foreach (var res in results)
            {
                _Inserted_Count = _Inserted_Count + 1;
                Percentage = GetPercentage(lst_Label_Master.Count);
                if (Percentage % 1 == 0)
                {
                    backgroundWorker.ReportProgress(Percentage);
                }

                // A selected entry becomes a new or matched label, and its ID is the parent for
                // the next level. An unselected entry passes its own destination down unchanged.
                if (res.IsSelected != 0)
                    lastID = Label_Master_Insert_Update(cmd, res.Label_Name.ToString().Trim(), Destination_Label_ID);
                else
                    lastID = Destination_Label_ID;

                if (backgroundWorker.CancellationPending)
                    throw new Exception("Cancelled");
                Label_Master_Transfer_Recursiv_FromXML_Async(cmd, res.Label_ID, lastID, lst_Label_Master, backgroundWorker);
            }
        }
        /// <summary>
        /// Async form of Label_Master_Transfer_FromXML. It rolls back on any failure and treats the
        /// "Cancelled" message as a quiet stop rather than an error. If nothing is selected, it
        /// falls back to the full async copy from the top-level entries.
        /// </summary>
        public void Label_Master_Transfer_FromXML_Async(int Destination_Label_ID, List<Label_Master> lst_Label_Master, BackgroundWorker backgroundWorker)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            string strLabel_Name = "";
                            int lastID = 0;
                            int _Selected = 1;
                            #region
                            try
                            {
                                var _results = from p in lst_Label_Master
                                               where p.IsSelected == _Selected//Checking Moving Label Level1 contains that is selected or not
                                               select p;
                                if (_results.Count() == 0)//Level 1 labels are not selected then get all these objects and add to target LabelId Passed 
                                {
                                    Label_Master_Insert_Update_Recursiv_FromXML_Async(cmd, 0, Destination_Label_ID, lst_Label_Master, backgroundWorker);//Only Level One
                                }
                                else//least one is selected at level one then get the selected from the list only 
                                {
                                    foreach (var res in _results)
                                    {
                                        int Id = res.Label_ID;
                                        strLabel_Name = res.Label_Name;
                                        if (strLabel_Name.Trim() != "")
                                        {
                                            lastID = Label_Master_Insert_Update(cmd, strLabel_Name.ToString(), Destination_Label_ID);
                                            Label_Master_Transfer_Recursiv_FromXML_Async(cmd, Id, lastID, lst_Label_Master, backgroundWorker);
                                        }
                                    }
                                }
                                sqlTran.Commit();
                            }
                            catch (Exception ex)
                            {
                                sqlTran.Rollback();
                                if (ex.Message.Trim() != "Cancelled")
                                {
                                    throw ex;
                                }
                            }
                            finally
                            {
                                conn.Close();
                            }
                            #endregion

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
        /// Imports folder trees as labels and attaches their files, all in one transaction. Each
        /// entry of arrPath that names an existing directory is handed to CreateFolder under
        /// ParentID. Errors for a single path are swallowed so the others still run. After a
        /// cancellation the remaining recursion stops early, but the commit still runs and the work
        /// done so far is kept.
        /// </summary>
        public void CreateAttachAdvancedLabels(ArrayList arrPath, int ParentID, string strExtention, int include_exclude, ArrayList ArrFolderPath_Exclude, BackgroundWorker backgroundWorker)
        {
            using (SQLiteConnection conn = new SQLiteConnection(strCon))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            for (int i = 0; i <= arrPath.Count - 1; i++)
                            {
                                try
                                {
                                    // Paths that are not existing directories, such as files or
                                    // missing folders, are skipped silently.
                                    if (Directory.Exists(arrPath[i].ToString().Trim()))
                                    {
                                        backgroundWorker.ReportProgress(1, "Progress");
                                        CreateFolder(arrPath[i].ToString(), ParentID, strExtention, include_exclude, ArrFolderPath_Exclude, cmd, backgroundWorker);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // Reached after every path has been tried, including ones whose import
                            // threw, so work done before a failure in one folder is still
                            // committed.
                            sqlTran.Commit();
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
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Function finding the directories and files. Calls the recursive function if the directories are found. 
        /// </summary>
        /// <param name="path">Root path</param>
        /// <param name="ParentID">Current level of label</param>
        private void CreateFolder(string path, int ParentID, string strExtention, int include_exclude, ArrayList ArrFolderPath_Exclude, SQLiteCommand cmd, BackgroundWorker backgroundWorker)
        {

            DirectoryInfo sourceDirectory = null;
            DirectoryInfo[] subFolders;

            try
            {
                // Cancellation is checked at each folder, so a cancel stops new work one level at
                // a time rather than mid-file.
                if (backgroundWorker.CancellationPending)
                    return;


                sourceDirectory = new DirectoryInfo(path);

                try
                {
                    // The exclusion list is an ArrayList of path strings matched exactly, case
                    // included. An excluded folder gets no label and no attachments of its own,
                    // but the loop below still descends into its subfolders. Those subfolders are
                    // labelled under the current ParentID as if the excluded folder were absent.
                    if (!ArrFolderPath_Exclude.Contains(path))
                    {
                        backgroundWorker.ReportProgress(1, "Progress");
                        // The folder's label is found or created by directory name under ParentID,
                        // and ParentID is replaced with its ID so the subfolders below nest under
                        // it. For example, importing "C:\A" under root 0 creates "A", and "C:\A\B"
                        // then becomes child "B" of "A".
                        ParentID = Label_Master_Insert_Update(cmd, sourceDirectory.Name, ParentID);
                        // AttachFiles recurses into every subfolder itself. A file in C:\A\B is
                        // therefore linked both to label "B" and to label "A", and to every
                        // ancestor folder label up to the import root.
                        AttachFiles(path.ToString(), ParentID, strExtention, include_exclude, ArrFolderPath_Exclude, cmd, backgroundWorker);
                    }
                }
                catch (Exception)
                {
                }

                // Subfolders are listed even when labelling this folder failed, and an error in
                // one subfolder is swallowed so its siblings are still imported.
                subFolders = sourceDirectory.GetDirectories("*");
                foreach (DirectoryInfo d in subFolders)
                {
                    try
                    {
                        CreateFolder(d.FullName, ParentID, strExtention, include_exclude, ArrFolderPath_Exclude, cmd, backgroundWorker);
                    }
                    catch
                    {
                    }
                }

            }
            catch
            {


            }
            finally
            {
                subFolders = null;
                sourceDirectory = null;
            }


        }


        /// <summary>
        /// Returns the files in dir that match any of the comma-separated patterns, each pattern in
        /// the form accepted by DirectoryInfo.GetFiles, such as "*.pdf,*.txt". Results are
        /// concatenated in pattern order. A repeated pattern is searched only once, but two
        /// different patterns that match the same file return it twice.
        /// </summary>
        public FileInfo[] GetFiles(System.IO.DirectoryInfo dir, string searchPatterns)
        {
            char[] delim = { ',' };

            List<FileInfo> fileList = new List<FileInfo>();
            ArrayList arrSearched = new ArrayList();
            bool IsExt = false;
            ArrayList arrPatterns = new ArrayList();
            try
            {
                // RemoveEmptyEntries skips the empty pieces left by a trailing comma or ",,". Each
                // pattern is trimmed when tested and searched.
                arrPatterns.AddRange(searchPatterns.Split(delim, StringSplitOptions.RemoveEmptyEntries));
                foreach (string searchPattern in arrPatterns)
                {
                    IsExt = false;
                    if (arrSearched.Count > 0)
                    {
                        // Only a repeated pattern is skipped: outside Windows "*.doc" does not also match "*.docx".
                        for (int i = searchPattern.Trim().Length; i <= searchPattern.Trim().Length; i++)
                        {
                            if (arrSearched.Contains(searchPattern.Trim().Substring(0, i).Trim()))
                            {
                                IsExt = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        IsExt = false;
                    }
                    // A pattern is searched only when it has not already been searched. For
                    // example, "*.pdf,*.txt,*.pdf" makes two GetFiles calls.
                    if (!IsExt)
                    {
                        arrSearched.Add(searchPattern);
                        fileList.AddRange(dir.GetFiles(searchPattern.Trim()));
                    }
                }
                return fileList.ToArray();


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrSearched = null;
                arrPatterns = null;
            }





        }
        /// <summary>
        /// Attaches the files of the directory and of its sub-directories, with their complete path, to the label.
        /// </summary>
        /// <param name="path">Attachment path.</param>
        private void AttachFiles(string path, int ParentID, string strExtention, int include_exclude, ArrayList ArrFolderPath_Exclude, SQLiteCommand cmd, BackgroundWorker backgroundWorker)
        {
            DirectoryInfo sourceDirectory = new DirectoryInfo(path);
            FileInfo[] filesInDir = null;

            bool IsAttach = true;
            try
            {
                // include_exclude chooses the file set: 0 attaches all files, 2 attaches all files
                // except the listed extensions, and any other value attaches only files matching
                // the strExtention patterns through GetFiles.
                if (include_exclude == 0 || include_exclude == 2)
                {
                    filesInDir = sourceDirectory.GetFiles();
                }
                else
                {
                    filesInDir = GetFiles(sourceDirectory, strExtention);
                }
                foreach (System.IO.FileInfo foundFile in filesInDir)
                {
                    // Cancellation is checked per file. Returning here also skips the subfolders
                    // of this directory.
                    if (backgroundWorker.CancellationPending)
                        return;
                    IsAttach = true;
                    if (include_exclude == 2)
                    {
                        try
                        {
                            // In exclude mode, a file is skipped when its lower-cased extension,
                            // dot included, occurs anywhere in strExtention. For example,
                            // "*.tmp,*.log" excludes "x.LOG". Because this is a substring test, an
                            // extension that is part of a listed one, such as ".do" within
                            // "*.doc", is excluded too. A file with no extension is always kept.
                            if (foundFile.Extension != "" && strExtention.Contains(foundFile.Extension.ToLower()))
                            {
                                IsAttach = false;
                            }
                        }
                        catch
                        {


                        }

                    }
                    if (IsAttach)
                    {
                        try
                        {
                            // The file's directory is compared against the exclusion list, so
                            // files directly inside an excluded folder stay unlinked even when
                            // reached from an ancestor's recursion. Files in an excluded folder's
                            // subfolders are still linked.
                            if (!ArrFolderPath_Exclude.Contains(foundFile.Directory.ToString().Trim()))
                            {
                                // Files are recorded with Doc_Type_ID 1. The private overload
                                // skips the insert when the label already links the same path, so
                                // rerunning an import adds nothing twice.
                                Attach_Personal_Label(cmd, ParentID, foundFile.FullName.ToString(), 1);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Recursion uses the same ParentID, so files in every subfolder are linked to this
                // folder's label as well as to their own.
                foreach (DirectoryInfo subFolder in sourceDirectory.GetDirectories())
                {
                    backgroundWorker.ReportProgress(1, "Progress");
                    AttachFiles(subFolder.FullName, ParentID, strExtention, include_exclude, ArrFolderPath_Exclude, cmd, backgroundWorker);
                }
            }
            catch
            {

            }
            finally
            {
                sourceDirectory = null;
                filesInDir = null;
            }
        }

        /// <summary>
        /// Removes one label's document links and then the label row, on the caller's command and
        /// transaction. Deleting the links first leaves no Label_Documents row pointing at a label
        /// that no longer exists.
        /// </summary>
        private void Label_Master_Delete(SQLiteCommand cmd, int Label_ID)
        {
            cmd.Parameters.Clear();
            string strSQL = "DELETE FROM Label_Documents WHERE Label_ID=@Label_ID";
            cmd.CommandText = strSQL;
            cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
            cmd.ExecuteNonQuery();


            cmd.Parameters.Clear();
            strSQL = "DELETE FROM Label_Master WHERE Label_ID=@Label_ID";
            cmd.CommandText = strSQL;
            cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes a label and its whole subtree, with all of their document links, in one
        /// transaction. The IDs are collected first through the recursive CTE, and each is then
        /// deleted by the private overload. Bookmarks and comments are keyed by path, not by label,
        /// and are left untouched.
        /// </summary>
        public void Label_Master_Delete(int Label_ID)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                            {
                                using (DataSet ds = new DataSet())
                                {
                                    cmd.Parameters.Clear();
                                    // The ID list is filled completely before the loop, because
                                    // the deletes below reuse the same command and would otherwise
                                    // interfere with reading the query.
                                    cmd.CommandText = GetChild_All_Label_IDs_SQL();
                                    cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
                                    da.Fill(ds);

                                    foreach (DataRow drDatas in ds.Tables[0].Rows)
                                    {
                                        Label_Master_Delete(cmd, Convert.ToInt32(drDatas["Label_ID"].ToString().Trim()));
                                    }
                                }
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns each label linked to documents that satisfy StrSqlQry, with its full
        /// root-to-label name from Get_Attached_labels in labelName1. StrSqlQry is pasted in as a
        /// boolean SQL condition over LD and LM, and GROUP BY returns each label once however many
        /// documents match.
        /// </summary>
        public DataSet Label_Master_GetAttached(string StrSqlQry)
        {
            string Sql = " Select LD.Label_ID," +
                                            Get_Attached_labels("LD.Label_ID")
                                            + " from Label_Documents LD " +
                                       " inner join Label_Master LM " +
                                       " on LM.Label_ID=LD.Label_ID " +
                                       " where (" + StrSqlQry + ")" +
                                       " group by LD.Label_ID";
            return GetDataSet(Sql);
        }

        /// <summary>
        /// Lists the direct children of P_Label_ID sorted by name. Count1 and Count2 are fixed at 0
        /// so the columns match the counted variants, and isChild holds the number of direct child
        /// labels, with 0 marking a leaf.
        /// </summary>
        public DataSet Label_Master_Display(int P_Label_ID)
        {
            try
            {
                string strSQL;
                strSQL = "Select Label_ID,Label_Name, 0  as Count1 ,0 as Count2 " +
                               " ,(Select Count(LMChild.label_id) from Label_Master LMChild " +
                               " where LMChild.P_Label_ID =Label_Master.Label_ID) as isChild " +
                                " FROM Label_Master " +
                                " where P_Label_ID=" + P_Label_ID + " " +
                                " order by Label_Name";
                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists the direct children of P_Label_ID with three counts. Count1 counts the documents
        /// linked directly to each child; Count2 counts the documents linked to the child or any of
        /// its descendants; isChild counts its direct child labels. For example, a child with 2 own
        /// links and a grandchild holding 3 shows Count1 2 and Count2 5.
        /// </summary>
        public DataSet Label_Master_Display_With_DocumentCount(int P_Label_ID)
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name, (SELECT COUNT(Label_ID) FROM Label_Documents WHERE Label_ID=Label_master_Count.Label_ID) as Count1 , " +
                                " " + GetChildDocumentCount("Label_master_Count.Label_ID") + " as Count2, " +
                                " (Select Count(LMChild.label_id) from Label_Master LMChild " +
                                " where LMChild.P_Label_ID =Label_master_Count.Label_ID) as isChild " +
                               "FROM Label_Master AS Label_master_Count  where P_Label_ID=@P_Label_ID order by Label_Name";

                return GetDataSet(strSQL, "@P_Label_ID", P_Label_ID.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists every label, whatever its parent, sorted by name, with Count1 holding the number
        /// of documents linked directly to it.
        /// </summary>
        public DataSet Label_Master_Display()
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name," +
                               " (Select Count(ID) from Label_Documents" +
                               " where Label_ID=Label_Master.Label_ID) as Count1 " +
                               " from Label_Master order by Label_Name";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists every label's ID and name sorted by name, without computing any counts.
        /// </summary>
        public DataSet Label_Master_Display_Without_Count()
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name " +
                               " from Label_Master order by Label_Name";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists the direct children of P_Label_ID, each with ChildCount holding the number of its
        /// descendants at every depth, with 0 for a leaf.
        /// </summary>
        public DataSet Label_Master_Display_With_Label_Count(int P_Label_ID)
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name," +
                                " " + GetChildCount("LMaster.Label_ID") + " as ChildCount" +
                                " FROM Label_Master As LMaster " +
                               " where P_Label_ID=" + P_Label_ID + " order by Label_Name";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists every label with ChildCount holding its number of descendants at every depth.
        /// </summary>
        public DataSet Label_Master_Display_With_Label_Count()
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name," +
                                " " + GetChildCount("isChild.Label_ID") + " as ChildCount" +
                                 " from Label_Master as isChild order by Label_Name";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns a label's name with its descendant count in brackets, such as "Work(3)" for a
        /// label with three labels beneath it, or "" when the ID does not exist. The text is built
        /// in SQL by concatenating the name, "(", the count and ")".
        /// </summary>
        public string Label_Master_Display_Single_Label_WithCount(string Label_ID)
        {
            try
            {
                string strSQL = "Select Label_Name || '(' || " + GetChildCount("isChild.Label_ID") + "||')' as ChildCount" +
                                 " from Label_Master as isChild Where Label_ID=@Label_ID order by Label_Name";

                object valVal1;
                valVal1 = ExecScalar(strSQL, "@Label_ID", Label_ID.Trim());
                if (valVal1 != null)
                {
                    return valVal1.ToString().Trim();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns every label's ID, name and parent ID sorted by name. The parent column is enough
        /// to rebuild the tree from this flat list.
        /// </summary>
        public DataSet Label_Master_Display_Backup()
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name,P_Label_ID " +
                               " from Label_Master order by Label_Name";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same flat list with parents, plus Count1 holding each label's number of descendants at
        /// every depth.
        /// </summary>
        public DataSet Label_Master_Display_Backup_With_Count()
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name,P_Label_ID," +
                                 " " + GetChildCount("Label_Master_WithCount.Label_ID") + " as Count1 " +
                               "  from Label_Master AS Label_Master_WithCount order by Label_Name";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        /// <summary>
        /// Returns two tables: "Label_Master" holds the direct children of P_Label_ID with their
        /// descendant counts in Count1, and "TotLabels" holds the total number of labels in one
        /// row.
        /// </summary>
        public DataSet Label_Master_Get_tree(string P_Label_ID)
        {
            DataSet ds = new DataSet();
            try
            {
                string SqlQry = "" +
                                    " SELECT Label_ID,Label_Name, " + GetChildCount("isChild.Label_ID") + " as Count1 " +
                                               " FROM Label_Master AS isChild WHERE P_Label_ID=@P_Label_ID " +
                                               " ORDER BY Label_Name " +
                                               "";
                using (SQLiteConnection cn = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            using (ds = new DataSet())
                            {
                                cmd.CommandText = SqlQry;
                                cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID.Trim()));
                                da.Fill(ds, "Label_Master");
                                cmd.Parameters.Clear();

                                // The second query takes no parameters, so @P_Label_ID is cleared
                                // before it runs.
                                cmd.CommandText = "SELECT COUNT(Label_ID) AS TotLabels FROM Label_Master";
                                da.Fill(ds, "TotLabels");
                                da.Dispose();
                                return ds;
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
        /// Returns one of three shapes depending on Mode. "S" lists the direct children of
        /// P_Label_ID, with isChild holding the number of documents linked directly to each child.
        /// "C" returns the label itself, with Count1 its own links and Count2 the links of its
        /// whole subtree. Any other mode returns the label itself with only its own link count.
        /// </summary>
        public DataSet Label_Master_Get_tree_For_Left(string P_Label_ID, string Mode)
        {


            string SqlQry = " Select Label_ID,Label_Name, 0  as Count1 ,0 as Count2" +
                                                 "   ,(Select Count(ID) from Label_Documents where Label_ID=Label_Master.Label_ID)  as isChild " +
                                      "  FROM Label_Master  where P_Label_ID=@P_Label_ID order by Label_Name";



            // GetChildDocumentCount receives the parameter name rather than a column, so the
            // single @P_Label_ID value also seeds the recursive count.
            string strSQL = " Select Label_ID,(SELECT Label_Name FROM Label_Master WHERE Label_ID=@P_Label_ID) as Label_Name, " +
                         "  (SELECT COUNT(Label_ID) FROM Label_Documents WHERE Label_ID=@P_Label_ID) as Count1 " +
                             "  , " + GetChildDocumentCount("@P_Label_ID") + " as Count2 " +
                                           " FROM Label_Master  where Label_ID=@P_Label_ID  order by Label_Name";


            string SqlQry1 = " Select Label_ID,Label_Name, (SELECT COUNT(Label_ID) FROM Label_Documents" +
                                               " WHERE Label_ID=Label_Master.Label_ID) as Count1 , 0  as Count2" +
                                               "   FROM Label_Master  where Label_ID=@P_Label_ID order by Label_Name ";



            if (Mode.Trim() == "S")
            {
                return GetDataSet(SqlQry, "@P_Label_ID", P_Label_ID);
            }
            else if (Mode.Trim() == "C")
            {
                return GetDataSet(strSQL, "@P_Label_ID", P_Label_ID);
            }
            else
            {
                return GetDataSet(SqlQry1, "@P_Label_ID", P_Label_ID);
            }


        }
        /// <summary>
        /// Returns one label by ID with Count1 holding its number of descendants at every depth; no
        /// row means the ID does not exist.
        /// </summary>
        public DataSet Label_Master_Get_tree_Single(string Label_ID)
        {
            string SqlQry1 = " Select Label_ID,Label_Name," + GetChildCount("isChild.Label_ID") + " as Count1 " +
                          " FROM Label_Master AS isChild " +
                          " WHERE Label_ID=@Label_ID";

            return GetDataSet(SqlQry1, "@Label_ID", Label_ID);
        }
        /// <summary>
        /// Returns one label by ID with isChild holding its number of direct child labels.
        /// </summary>
        public DataSet Label_Master_Display_By_LabelID(int Label_ID)
        {
            try
            {
                string strSQL = "Select Label_ID,Label_Name," +
                               " (Select Count(LMChild.label_id) from Label_Master LMChild " +
                               " where LMChild.P_Label_ID =Label_Master.Label_ID) as isChild " +
                               " FROM Label_Master " +
                               " where Label_ID=" + Label_ID + "";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts the label-to-document links whose label exists. COUNT of a column skips the nulls
        /// that the left join produces for labels without documents, so those labels add 0, and a
        /// link whose label row is missing is never counted.
        /// </summary>
        public int Label_Master_Get_Total_Attahced_Count()
        {
            try
            {
                string strSQL = "select count(Label_Documents.Label_ID) TotDocCount from Label_Master left outer join Label_Documents on Label_Master.Label_ID = Label_Documents.Label_ID";
                return Convert.ToInt32(ExecScalar(strSQL));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the total number of labels at every level.
        /// </summary>
        public int Label_Master_Get_Total_Count()
        {
            try
            {
                string strSQL = "select count(Label_ID) as TotLabels from Label_Master";
                return Convert.ToInt32(ExecScalar(strSQL));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Finds a top-level label, one whose parent is 0, by name and returns its ID, or 0 when
        /// there is none. Labels with the same name deeper in the tree are not matched.
        /// </summary>
        public int Label_Master_getRootNodeID(string label_name)
        {
            try
            {
                object valVal;
                string strSQL = "select Label_ID from Label_Master where p_label_id=0 and label_name=@label_name " + SQLite_NOCASE + "";

                valVal = ExecScalar(strSQL, "@label_name", label_name.Trim());
                if (valVal != null)
                {
                    return Convert.ToInt32(valVal);
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the names of the labels linked to a path, one row per link; the path is trimmed
        /// before comparison.
        /// </summary>
        public DataSet Label_Master_Display_ByPath(string strPath)
        {
            try
            {
                string strSQL = "Select B.Label_Name " +
                                 " from Label_Documents A, Label_Master B  where  A.Label_ID=B.Label_ID and A.Path=@Path "
                                 + SQLite_NOCASE + "";

                return GetDataSet(strSQL, "@Path", strPath.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds a label by name under P_Label_ID, or creates it, and returns its ID, all in its
        /// own transaction. The lookup and the insert share that transaction, so a new ID always
        /// comes from this call's own insert.
        /// </summary>
        public int Label_Master_Exists_insert_GetID(string Label_Name, int P_Label_ID)
        {
            try
            {
                int Label_ExistID = 0;
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {

                            cmd.Parameters.Clear();
                            string strSQL = "Select  Label_ID from Label_Master where P_Label_ID=@P_Label_ID AND Label_Name=@Label_Name " + SQLite_NOCASE;
                            cmd.CommandText = strSQL;
                            cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
                            object valVal = cmd.ExecuteScalar();
                            if (valVal != null)
                            {
                                Label_ExistID = Convert.ToInt32(valVal);
                            }
                            if (Label_ExistID == 0)
                            {
                                string strSQL1 = "Insert into Label_Master(Label_Name,P_Label_ID) values(@Label_Name,@P_Label_ID)";
                                cmd.Parameters.Clear();
                                cmd.CommandText = strSQL1;
                                cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
                                cmd.ExecuteNonQuery();
                                Label_ExistID = ExecScalar_Return_Identity(cmd);
                            }

                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }
                return Label_ExistID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same find-or-create, but it also reports what happened through arrInserted, which is
        /// cleared and then given exactly one value. The value is 0 when the label was newly
        /// inserted and 1 when an existing label was found.
        /// </summary>
        public int Label_Master_Exists_insert_GetID(string Label_Name, int P_Label_ID, ArrayList arrInserted)
        {
            try
            {
                int Label_ExistID = 0;
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            arrInserted.Clear();
                            cmd.Parameters.Clear();
                            string strSQL = "Select  Label_ID from Label_Master where P_Label_ID=@P_Label_ID AND Label_Name=@Label_Name " + SQLite_NOCASE;
                            cmd.CommandText = strSQL;
                            cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
                            cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
                            object valVal = cmd.ExecuteScalar();
                            if (valVal != null)
                            {
                                Label_ExistID = Convert.ToInt32(valVal);
                            }
                            if (Label_ExistID == 0)
                            {
                                string strSQL1 = "Insert into Label_Master(Label_Name,P_Label_ID) values(@Label_Name,@P_Label_ID)";
                                cmd.Parameters.Clear();
                                cmd.CommandText = strSQL1;
                                cmd.Parameters.Add(new SQLiteParameter("@Label_Name", Label_Name.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@P_Label_ID", P_Label_ID));
                                cmd.ExecuteNonQuery();
                                Label_ExistID = ExecScalar_Return_Identity(cmd);
                                arrInserted.Add(0);
                            }
                            else
                            {
                                arrInserted.Add(1);
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }
                return Label_ExistID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region Attaching Methods for Labels
        /// <summary>
        /// Check the source label and path is already attached or not
        /// </summary>
        /// <param name="strLabelID">Source Label ID</param>
        /// <param name="strPath">source path</param>
        /// <returns></returns>
        private bool IsLabelAttached(string strLabelID, string strPath)
        {
            try
            {
                // A null result is treated the same as a count of 0, so the method returns false
                // whenever no matching link row is found.
                object valVal = ExecScalar("Select count(ID) as count1 from Label_Documents where Label_ID=@Label_ID and Path=@Path " + SQLite_NOCASE, "@Label_ID", strLabelID, "@Path", strPath);
                if (valVal != null)
                {
                    if (Convert.ToInt32(valVal) > 0)
                    {
                        return true;
                    }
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
        /// Links a label to an item whose string is first passed through
        /// Functions.Get_path_OR_EntryID to get the stored path and through
        /// Functions.Get_Item_Type_ID to get the type. It returns 1 when a new link is inserted and
        /// 0 when Label_Documents_Insert finds that the label already links that path.
        /// </summary>
        public int Attach_Personal_Label(string strLabelID, string strPath)
        {
            Label_Documents label_Documents = new Label_Documents();
            try
            {
                label_Documents.Label_ID = Convert.ToInt32(strLabelID.Trim());
                label_Documents.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                label_Documents.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                label_Documents.OutlookFolderEntryID = "";
                label_Documents.OutlookFolderStoreID = "";
                if (Label_Documents_Insert(label_Documents))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                label_Documents = null;
            }
        }
        /// <summary>
        /// Links a label to a path whose type is supplied by the caller. It checks for an existing
        /// link with IsLabelAttached first, returning 0 if one exists and 1 after the insert
        /// otherwise.
        /// </summary>
        public int Attach_Personal_Label(string strLabelID, string strPath, string ItemType)
        {
            Label_Documents label_Documents = new Label_Documents();
            try
            {
                label_Documents.Label_ID = Convert.ToInt32(strLabelID.Trim());
                label_Documents.strPath = strPath.ToString().Trim();
                label_Documents.Doc_Type_ID = Convert.ToInt32(ItemType.ToString().Trim());
                label_Documents.OutlookFolderEntryID = "";
                label_Documents.OutlookFolderStoreID = "";
                if (!IsLabelAttached(strLabelID, label_Documents.strPath))
                {
                    Label_Documents_Insert(label_Documents);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                label_Documents = null;
            }
        }




        /// <summary>
        /// Links a label to an item whose folder entry and store identifiers are also stored, taken
        /// from Functions.Get_path_OR_EntryID with the selectors 2 and 3. It returns 1 for a new
        /// link and 0 if the label already links the item.
        /// </summary>
        public int Attach_Personal_Label_Email(string strLabelID, string strPath)
        {
            Label_Documents label_Documents = new Label_Documents();
            try
            {
                label_Documents.Label_ID = Convert.ToInt32(strLabelID.Trim());
                label_Documents.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                label_Documents.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                label_Documents.OutlookFolderEntryID = Functions.Get_path_OR_EntryID(strPath, 2).ToString().Trim();
                label_Documents.OutlookFolderStoreID = Functions.Get_path_OR_EntryID(strPath, 3).ToString().Trim();

                if (!IsLabelAttached(strLabelID, label_Documents.strPath))
                {
                    Label_Documents_Insert(label_Documents);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                label_Documents = null;
            }
        }
        /// <summary>
        /// Removes one label's link to a path and returns 1, or returns 0 when IsLabelAttached
        /// finds no such link. The label ID must parse as an int, otherwise Convert.ToInt32 throws
        /// before anything is checked.
        /// </summary>
        public int Detach_Personal_Label(string Label_ID, string strPath)
        {
            Label_Documents label_Documents = new Label_Documents();
            try
            {
                label_Documents.Label_ID = Convert.ToInt32(Label_ID.Trim());
                label_Documents.strPath = strPath;
                if (IsLabelAttached(Label_ID, strPath))
                {
                    Label_Documents_Delete(label_Documents);
                    return 1;
                }
                else
                { return 0; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                label_Documents = null;
            }
        }


        /// <summary>
        /// Inserts a batch of label links in one transaction and returns how many were new. Each
        /// pair is checked before insert on the same command and transaction. A pair repeated
        /// within the list is therefore seen as existing the second time and counted once.
        /// </summary>
        public int Attach_Personal_Label(List<Label_Documents> lst_label_Documents)
        {
            int Count = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            foreach (Label_Documents _Labels_Document in lst_label_Documents)
                            {
                                cmd.Parameters.Clear();
                                string strSQL = "Select count(ID) as count1 from Label_Documents where Label_ID=@Label_ID and Path=@Path " + SQLite_NOCASE;
                                cmd.CommandText = strSQL;
                                cmd.Parameters.Add(new SQLiteParameter("@Label_ID", _Labels_Document.Label_ID));
                                cmd.Parameters.Add(new SQLiteParameter("@Path", _Labels_Document.strPath));
                                object valVal = cmd.ExecuteScalar();
                                // The count query always returns one row, so valVal holds a number
                                // and 0 means the pair is not stored yet.
                                if (Convert.ToInt32(valVal) == 0)
                                {

                                    string strSQL1 = "Insert into Label_Documents" +
                                        "(Label_ID, Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values" +
                                        "(@Label_ID, @Path,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = strSQL1;
                                    cmd.Parameters.Add(new SQLiteParameter("@Label_ID", _Labels_Document.Label_ID));
                                    cmd.Parameters.Add(new SQLiteParameter("@Path", _Labels_Document.strPath));
                                    cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", _Labels_Document.Doc_Type_ID));
                                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", _Labels_Document.OutlookFolderEntryID));
                                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", _Labels_Document.OutlookFolderStoreID));
                                    // The stored extension drops the dot that Path.GetExtension
                                    // returns. For example, "report.final.pdf" gives "pdf", and a
                                    // name with no extension gives "".
                                    cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(_Labels_Document.strPath).Replace(".", "")));
                                    cmd.ExecuteNonQuery();
                                    Count = Count + 1;
                                }

                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }

                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Removes a batch of label links in one transaction and returns how many were found and
        /// deleted. Pairs that do not exist are skipped and do not count.
        /// </summary>
        public int Detach_Personal_Label(List<Label_Documents> lst_label_Documents)
        {
            int Count = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            foreach (Label_Documents _Labels_Document in lst_label_Documents)
                            {
                                cmd.Parameters.Clear();
                                string strSQL = "Select count(ID) as count1 from Label_Documents where Label_ID=@Label_ID and Path=@Path " + SQLite_NOCASE;
                                cmd.CommandText = strSQL;
                                cmd.Parameters.Add(new SQLiteParameter("@Label_ID", _Labels_Document.Label_ID));
                                cmd.Parameters.Add(new SQLiteParameter("@Path", _Labels_Document.strPath));
                                object valVal = cmd.ExecuteScalar();
                                if (Convert.ToInt32(valVal) != 0)
                                {

                                    string strSQL1 = "DELETE FROM Label_Documents WHERE Label_ID=@Label_ID AND Path=@Path " + SQLite_NOCASE;
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = strSQL1;
                                    cmd.Parameters.Add(new SQLiteParameter("@Label_ID", _Labels_Document.Label_ID));
                                    cmd.Parameters.Add(new SQLiteParameter("@Path", _Labels_Document.strPath));
                                    cmd.ExecuteNonQuery();
                                    Count = Count + 1;

                                }

                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }

                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }




        /// <summary>
        /// Inserts a file link for AttachFiles on the caller's command and transaction, skipping it
        /// when the label already links the path. The folder entry and store fields are stored
        /// empty, and the extension is stored without its dot.
        /// </summary>
        private void Attach_Personal_Label(SQLiteCommand cmd, Int32 Label_ID, string strPath, Int32 Doc_Type_ID)
        {

            cmd.Parameters.Clear();
            string strSQL = "Select count(ID) as count1 from Label_Documents where Label_ID=@Label_ID and Path=@Path";
            cmd.CommandText = strSQL;
            cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath));
            object valVal = cmd.ExecuteScalar();
            if (Convert.ToInt32(valVal) == 0)
            {

                string strSQL1 = "Insert into Label_Documents" +
                    "(Label_ID, Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values" +
                    "(@Label_ID, @Path,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                cmd.Parameters.Clear();
                cmd.CommandText = strSQL1;
                cmd.Parameters.Add(new SQLiteParameter("@Label_ID", Label_ID));
                cmd.Parameters.Add(new SQLiteParameter("@Path", strPath));
                cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", Doc_Type_ID));
                cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", ""));
                cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", ""));
                cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(strPath).Replace(".", "")));
                cmd.ExecuteNonQuery();
            }

        }
        #endregion Attaching Methods for Labels
        #endregion
        #region Label_Documents

        /// <summary>
        /// Returns every link row for one label, using the trimmed ID as the parameter value.
        /// </summary>
        public DataSet Label_Documents_Display(string strLabel_ID)
        {
            try
            {
                string strSQL = "Select * from Label_Documents where Label_ID=@Label_ID ";
                return GetDataSet(strSQL, "@Label_ID", strLabel_ID.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns up to 300 of the most recent items across label links, bookmarks and comments,
        /// newest Date1 first. The inner UNION still carries Date1, so the same path with different
        /// dates survives it. The outer DISTINCT over the columns without Date1 then merges the
        /// rows that are otherwise identical.
        /// </summary>
        public DataSet Label_Documents_Display_Latest()
        {
            try
            {
                string strSQL = " Select distinct Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID from " +
                               " ( select Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,Date1 from Label_Documents " +
                                " UNION " +
                                " select Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,Date1 from Bookmarks_doc " +
                                " UNION " +
                                " select  Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,Date1 from Doc_Comments " +
                                " ) " +
                                " order by Date1 DESC LIMIT 300 ";

                return GetDataSet(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Handles the insertion of Label_Documents with constraint checking
        /// </summary>
        /// <param name="label_Documents">Label_Documents</param>
        public bool Label_Documents_Insert(Label_Documents label_Documents)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    // The count and the insert run on the same open connection: the first command
                    // checks the label and path pair, and a second command inserts it.
                    using (SQLiteCommand com = new SQLiteCommand("Select count(ID) as count1 from Label_Documents where Label_ID=@Label_ID and Path=@Path", conn))
                    {
                        conn.Open();
                        try
                        {
                            com.CommandType = System.Data.CommandType.Text;
                            com.Parameters.Add(new SQLiteParameter("@Label_ID", label_Documents.Label_ID));
                            com.Parameters.Add(new SQLiteParameter("@Path", label_Documents.strPath));
                            object valVal = com.ExecuteScalar();
                            // The method returns true only when this call inserted the row, and
                            // false when the pair already existed.
                            if (Convert.ToInt32(valVal) == 0)
                            {

                                string strSQL = "Insert into Label_Documents" +
                                    "(Label_ID, Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values" +
                                    "(@Label_ID, @Path,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                                using (SQLiteCommand com_Insert = new SQLiteCommand(strSQL, conn))
                                {
                                    com_Insert.Parameters.Add(new SQLiteParameter("@Label_ID", label_Documents.Label_ID));
                                    com_Insert.Parameters.Add(new SQLiteParameter("@Path", label_Documents.strPath));
                                    com_Insert.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", label_Documents.Doc_Type_ID));
                                    com_Insert.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", label_Documents.OutlookFolderEntryID));
                                    com_Insert.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", label_Documents.OutlookFolderStoreID));
                                    com_Insert.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(label_Documents.strPath).Replace(".", "")));
                                    com_Insert.ExecuteNonQuery();
                                }
                                return true;

                            }
                            return false;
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
            catch (SqlException sqlex)
            {
                throw sqlex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles the deletion of Label_Documents
        /// </summary>
        /// <param name="label_Documents">Label_Documents</param>
        public void Label_Documents_Delete(Label_Documents label_Documents)
        {
            // Deletes the link between one label and one path; the call succeeds even when no row
            // matches.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Label_Documents WHERE Label_ID=@Label_ID AND Path=@Path" + SQLite_NOCASE, conn))
                    {
                        conn.Open();
                        try
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.Parameters.Add(new SQLiteParameter("@Label_ID", label_Documents.Label_ID));
                            cmd.Parameters.Add(new SQLiteParameter("@Path", label_Documents.strPath));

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
            catch (SqlException sqlex)
            {
                throw sqlex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Doc_Comments
        /// <summary>
        /// Adds a comment to an item whose path and type are obtained through the Functions
        /// helpers. No duplicate check is made, so the same text can be attached to the same path
        /// more than once.
        /// </summary>
        public void Attach_Personal_Comments(string strComments, string strPath)
        {
            Doc_Comments doc_Comments = new Doc_Comments();
            try
            {
                doc_Comments.Comments = (strComments.Trim());
                doc_Comments.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                doc_Comments.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                doc_Comments.OutlookFolderEntryID = "";
                doc_Comments.OutlookFolderStoreID = "";
                Doc_Comments_Insert(doc_Comments);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                doc_Comments = null;
            }
        }
        /// <summary>
        /// Adds a comment to a path whose type is supplied by the caller, without a duplicate
        /// check.
        /// </summary>
        public void Attach_Personal_Comments(string strComments, string strPath, string ItemType)
        {
            Doc_Comments doc_Comments = new Doc_Comments();
            try
            {
                doc_Comments.Comments = (strComments.Trim());
                doc_Comments.strPath = strPath.ToString().Trim();
                doc_Comments.Doc_Type_ID = Convert.ToInt32(ItemType.ToString().Trim());
                doc_Comments.OutlookFolderEntryID = "";
                doc_Comments.OutlookFolderStoreID = "";
                Doc_Comments_Insert(doc_Comments);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                doc_Comments = null;
            }
        }




        /// <summary>
        /// Adds a comment to an item, also storing the folder entry and store identifiers obtained
        /// with selectors 2 and 3.
        /// </summary>
        public void Attach_Personal_Comments_Email(string strComments, string strPath)
        {
            Doc_Comments doc_Comments = new Doc_Comments();
            try
            {
                doc_Comments.Comments = (strComments.Trim());
                doc_Comments.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                doc_Comments.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                doc_Comments.OutlookFolderEntryID = Functions.Get_path_OR_EntryID(strPath, 2).ToString().Trim();
                doc_Comments.OutlookFolderStoreID = Functions.Get_path_OR_EntryID(strPath, 3).ToString().Trim();
                Doc_Comments_Insert(doc_Comments);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                doc_Comments = null;
            }
        }
        /// <summary>
        /// Deletes one comment by its row ID. ID must parse as an int; Convert.ToInt32 throws
        /// otherwise, and nothing is deleted.
        /// </summary>
        public void Detach_Personal_Comments(string ID)
        {
            Doc_Comments doc_Comments = new Doc_Comments();
            try
            {
                doc_Comments.ID = Convert.ToInt32(ID);

                Doc_Comments_Delete(doc_Comments);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                doc_Comments = null;
            }
        }



        /// <summary>
        /// Inserts every comment in the list in one transaction and returns the list size. No check
        /// for existing text is made here, unlike Attach_Personal_Comments_Sync.
        /// </summary>
        public int Attach_Personal_Comments(List<Doc_Comments> lst_Doc_Comments)
        {
            int Count = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            foreach (Doc_Comments _Doc_Comments in lst_Doc_Comments)
                            {

                                string strSQL1 = "Insert into Doc_Comments" +
                                    "(Path,Comments,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values" +
                                    "(@Path,@Comments,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                                cmd.Parameters.Clear();
                                cmd.CommandText = strSQL1;
                                cmd.Parameters.Add(new SQLiteParameter("@Path", _Doc_Comments.strPath.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@Comments", _Doc_Comments.Comments.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", _Doc_Comments.Doc_Type_ID));
                                cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", _Doc_Comments.OutlookFolderEntryID.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", _Doc_Comments.OutlookFolderStoreID.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(_Doc_Comments.strPath.Trim()).Replace(".", "")));
                                cmd.ExecuteNonQuery();
                                Count = Count + 1;
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }

                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts comments in one transaction, skipping any whose trimmed text and path already
        /// exist, and returns how many were added. Entries repeated within the list are inserted
        /// once, because each check sees the earlier inserts of the same transaction.
        /// </summary>
        public int Attach_Personal_Comments_Sync(List<Doc_Comments> lst_Doc_Comments)
        {
            int Count = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            foreach (Doc_Comments _Doc_Comments in lst_Doc_Comments)
                            {

                                string strSQL = "Select Count(ID) as count1 from Doc_Comments where Comments=@Comments and Path=@Path " + SQLite_NOCASE;
                                cmd.Parameters.Clear();
                                cmd.CommandText = strSQL;
                                cmd.Parameters.Add(new SQLiteParameter("@Comments", _Doc_Comments.Comments.Trim()));
                                cmd.Parameters.Add(new SQLiteParameter("@Path", _Doc_Comments.strPath.Trim()));
                                object valVal = cmd.ExecuteScalar();
                                if (Convert.ToInt32(valVal) == 0)
                                {
                                    string strSQL1 = "Insert into Doc_Comments" +
                                        "(Path,Comments,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values" +
                                        "(@Path,@Comments,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                                    cmd.Parameters.Clear();


                                    cmd.CommandText = strSQL1;
                                    cmd.Parameters.Add(new SQLiteParameter("@Path", _Doc_Comments.strPath.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@Comments", _Doc_Comments.Comments.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", _Doc_Comments.Doc_Type_ID));
                                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", _Doc_Comments.OutlookFolderEntryID.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", _Doc_Comments.OutlookFolderStoreID.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(_Doc_Comments.strPath.Trim()).Replace(".", "")));
                                    cmd.ExecuteNonQuery();
                                    Count = Count + 1;
                                }
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }

                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Returns every comment row stored for the trimmed path, with all columns.
        /// </summary>
        public DataSet Commenct_Dispaly(string strPath)
        {
            try
            {
                string strSQL = "Select * from Doc_Comments where Path=@Path";
                return GetDataSet(strSQL, "@Path", strPath.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Handles the insertion of Doc_Comments with constraint checking
        /// </summary>
        /// <param name="doc_Comments">Doc_Comments</param>
        public void Doc_Comments_Insert(Doc_Comments doc_Comments)
        {
            ArrayList arrSqlParam = new ArrayList();
            try
            {
                arrSqlParam.Add(doc_Comments.ID); // Will hold the value for insert query
                arrSqlParam.Add(doc_Comments.strPath);
                arrSqlParam.Add(doc_Comments.Comments);
                arrSqlParam.Add(doc_Comments.Doc_Type_ID);
                arrSqlParam.Add(doc_Comments.OutlookFolderEntryID);
                arrSqlParam.Add(doc_Comments.OutlookFolderStoreID);
                // Only Doc_Type_ID 1 stores a file extension; every other type stores "". The
                // batch comment inserts instead always store GetExtension's result.
                if (doc_Comments.Doc_Type_ID == 1)
                {
                    arrSqlParam.Add(Path.GetExtension(doc_Comments.strPath).Replace(".", ""));
                }
                else
                {
                    arrSqlParam.Add("");
                }
                string strSQL = "Select ID, Path,Comments,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention from Doc_Comments";
                SqlInsertQuery("Doc_Comments", arrSqlParam, 0, strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrSqlParam = null;
            }
        }

        /// <summary>
        /// Handles the deletion of Doc_Comments
        /// </summary>
        /// <param name="doc_Comments">Doc_Comments</param>
        public void Doc_Comments_Delete(Doc_Comments doc_Comments)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    // Removes one comment row by ID; an ID that does not exist deletes nothing and
                    // raises no error.
                    using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Doc_Comments WHERE ID=@ID", conn))
                    {
                        conn.Open();
                        try
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.Parameters.Add(new SQLiteParameter("@ID", doc_Comments.ID));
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
            catch (SqlException sqlex)
            {
                throw sqlex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Bookmarks_doc
        /// <summary>
        /// Returns the total number of bookmarks, or 0 if the scalar comes back null.
        /// </summary>
        public int Bookmarks_Count()
        {
            try
            {
                object valVal = ExecScalar("Select count(ID) as count1 from Bookmarks_doc");
                if (valVal != null)
                {

                    return Convert.ToInt32(valVal);
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Counts bookmarks matching SqlQuery, which is pasted after WHERE as a complete boolean
        /// condition over Bookmarks_doc columns.
        /// </summary>
        public int Bookmarks_Count(string SqlQuery)
        {
            try
            {
                object valVal = ExecScalar("select count(id) from Bookmarks_doc  where " + SqlQuery + "");
                if (valVal != null)
                {

                    return Convert.ToInt32(valVal);
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Returns the bookmark rows for one trimmed path, with all columns.
        /// </summary>
        public DataSet Bookmarks_Display_ByPath(string strPath)
        {
            try
            {
                string strSQL = "Select * from Bookmarks_doc where Path=@Path " + SQLite_NOCASE + "";
                return GetDataSet(strSQL, "@Path", strPath.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns true when at least one bookmark row exists for the path; a null result counts as
        /// not bookmarked.
        /// </summary>
        public bool IsBookmarksAttached(string strPath)
        {
            try
            {
                object valVal = ExecScalar("Select count(ID) as count1 from Bookmarks_doc where Path=@Path " + SQLite_NOCASE + "", "@Path", strPath);
                if (valVal != null)
                {
                    if (Convert.ToInt32(valVal) > 0)
                    {
                        return true;
                    }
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
        /// Bookmarks an item whose path and type come from the Functions helpers. It returns 1 when
        /// a new bookmark is inserted and 0 when the path is already bookmarked, so each path keeps
        /// at most one bookmark row through this method.
        /// </summary>
        public int Attach_Bookmarks(string strPath)
        {
            Bookmarks_doc bookmarks_doc = new Bookmarks_doc();
            try
            {

                bookmarks_doc.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                bookmarks_doc.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                bookmarks_doc.OutlookFolderEntryID = "";
                bookmarks_doc.OutlookFolderStoreID = "";
                if (!IsBookmarksAttached(bookmarks_doc.strPath))
                {
                    Bookmark_Insert(bookmarks_doc);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                bookmarks_doc = null;
            }
        }
        /// <summary>
        /// Bookmarks a path whose type is given by the caller, returning 1 for a new bookmark and 0
        /// when one exists.
        /// </summary>
        public int Attach_Bookmarks(string strPath, string ItemType)
        {
            Bookmarks_doc bookmarks_doc = new Bookmarks_doc();
            try
            {

                bookmarks_doc.strPath = strPath.ToString().Trim();
                bookmarks_doc.Doc_Type_ID = Convert.ToInt32(ItemType.ToString().Trim());
                bookmarks_doc.OutlookFolderEntryID = "";
                bookmarks_doc.OutlookFolderStoreID = "";
                if (!IsBookmarksAttached(bookmarks_doc.strPath))
                {
                    Bookmark_Insert(bookmarks_doc);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                bookmarks_doc = null;
            }
        }
        /// <summary>
        /// Bookmarks a path with caller-supplied type and folder entry and store identifiers, all
        /// trimmed, returning 1 when it inserts and 0 when the path is already bookmarked.
        /// </summary>
        public int Attach_Bookmarks(string strPath, string ItemType, string OutLookFolderEntryID, string OutLookFolderStoreID)
        {
            Bookmarks_doc bookmarks_doc = new Bookmarks_doc();
            try
            {

                bookmarks_doc.strPath = strPath.ToString().Trim();
                bookmarks_doc.Doc_Type_ID = Convert.ToInt32(ItemType.ToString().Trim());
                bookmarks_doc.OutlookFolderEntryID = OutLookFolderEntryID.Trim();
                bookmarks_doc.OutlookFolderStoreID = OutLookFolderStoreID.Trim();
                if (!IsBookmarksAttached(bookmarks_doc.strPath))
                {
                    Bookmark_Insert(bookmarks_doc);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                bookmarks_doc = null;
            }
        }
        /// <summary>
        /// Bookmarks an item, also storing the folder entry and store identifiers obtained from
        /// Functions.Get_path_OR_EntryID with selectors 2 and 3.
        /// </summary>
        public int Attach_Bookmarks_Email(string strPath)
        {
            Bookmarks_doc bookmarks_doc = new Bookmarks_doc();
            try
            {

                bookmarks_doc.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                bookmarks_doc.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                bookmarks_doc.OutlookFolderEntryID = Functions.Get_path_OR_EntryID(strPath, 2).ToString().Trim();
                bookmarks_doc.OutlookFolderStoreID = Functions.Get_path_OR_EntryID(strPath, 3).ToString().Trim();
                if (!IsBookmarksAttached(bookmarks_doc.strPath))
                {
                    Bookmark_Insert(bookmarks_doc);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                bookmarks_doc = null;
            }
        }
        /// <summary>
        /// Removes the bookmark for a path and returns 1, or returns 0 when IsBookmarksAttached
        /// finds none.
        /// </summary>
        public int Detach_Bookmarks(string strPath)
        {
            try
            {
                if (IsBookmarksAttached(strPath))
                {
                    Bookmark_Delete(strPath);
                    return 1;
                }
                else
                { return 0; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Adds bookmarks for a batch of paths in one transaction and returns how many were new. A
        /// path already bookmarked, or repeated earlier in the list, is skipped because each check
        /// sees this transaction's own inserts.
        /// </summary>
        public int Attach_Bookmarks(List<Bookmarks_doc> lst_Bookmarks_doc)
        {
            int Count = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            foreach (Bookmarks_doc _Bookmarks_doc in lst_Bookmarks_doc)
                            {

                                string strSQL = "Select count(ID) as count1 from Bookmarks_doc where Path=@Path " + SQLite_NOCASE;
                                cmd.Parameters.Clear();
                                cmd.CommandText = strSQL;
                                cmd.Parameters.Add(new SQLiteParameter("@Path", _Bookmarks_doc.strPath.Trim()));
                                object valVal = cmd.ExecuteScalar();
                                if (Convert.ToInt32(valVal) == 0)
                                {
                                    string strSQL1 = "Insert into Bookmarks_doc" +
                                        "(Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention) values" +
                                        "(@Path,@Doc_Type_ID,@OutlookFolderEntryID,@OutlookFolderStoreID,@File_Extention)";
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = strSQL1;
                                    cmd.Parameters.Add(new SQLiteParameter("@Path", _Bookmarks_doc.strPath.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@Doc_Type_ID", _Bookmarks_doc.Doc_Type_ID));
                                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderEntryID", _Bookmarks_doc.OutlookFolderEntryID.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@OutlookFolderStoreID", _Bookmarks_doc.OutlookFolderStoreID.Trim()));
                                    cmd.Parameters.Add(new SQLiteParameter("@File_Extention", Path.GetExtension(_Bookmarks_doc.strPath.Trim()).Replace(".", "")));
                                    cmd.ExecuteNonQuery();
                                    Count = Count + 1;
                                }
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }

                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes bookmarks for a batch of paths in one transaction and returns how many paths had
        /// a bookmark to remove.
        /// </summary>
        public int Detach_Bookmarks(List<Bookmarks_doc> lst_Bookmarks_doc)
        {
            int Count = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                        {
                            foreach (Bookmarks_doc _Bookmarks_doc in lst_Bookmarks_doc)
                            {
                                cmd.Parameters.Clear();
                                string strSQL = "Select count(ID) as count1 from Bookmarks_doc where Path=@Path " + SQLite_NOCASE;
                                cmd.CommandText = strSQL;
                                cmd.Parameters.Add(new SQLiteParameter("@Path", _Bookmarks_doc.strPath.Trim()));
                                object valVal = cmd.ExecuteScalar();
                                if (Convert.ToInt32(valVal) != 0)
                                {
                                    string strSQL1 = "DELETE from Bookmarks_doc where Path=@Path " + SQLite_NOCASE;
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = strSQL1;
                                    cmd.Parameters.Add(new SQLiteParameter("@Path", _Bookmarks_doc.strPath.Trim()));
                                    cmd.ExecuteNonQuery();
                                    Count = Count + 1;
                                }
                            }
                            sqlTran.Commit();
                        }
                    }
                    conn.Close();

                }

                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Returns every bookmark with its ID, path, type and folder identifiers.
        /// </summary>
        public DataSet Bookmarks_Display()
        {
            try
            {
                return GetDataSet("Select ID,Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID from Bookmarks_doc");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles the insertion of Bookmarks_doc with constraint checking
        /// </summary>
        /// <param name="bookmarks_doc">Bookmarks_doc</param>
        public void Bookmark_Insert(Bookmarks_doc bookmarks_doc)
        {
            ArrayList arrSqlParam = new ArrayList();
            try
            {
                arrSqlParam.Add(bookmarks_doc.ID); // Will hold the value for insert query
                arrSqlParam.Add(bookmarks_doc.strPath);
                arrSqlParam.Add(bookmarks_doc.Doc_Type_ID);
                arrSqlParam.Add(bookmarks_doc.OutlookFolderEntryID);
                arrSqlParam.Add(bookmarks_doc.OutlookFolderStoreID);
                // As with comments, only Doc_Type_ID 1 stores an extension, taken from the path
                // without its dot. For example, "notes.txt" gives "txt".
                if (bookmarks_doc.Doc_Type_ID == 1)
                {
                    arrSqlParam.Add(Path.GetExtension(bookmarks_doc.strPath).Replace(".", ""));
                }
                else
                { 
                    arrSqlParam.Add(""); 
                }
                string strSQL = "Select ID, Path,Doc_Type_ID,OutlookFolderEntryID,OutlookFolderStoreID,File_Extention from Bookmarks_doc";
                SqlInsertQuery("Bookmarks_doc", arrSqlParam, 0, strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrSqlParam = null;
            }

        }
        /// <summary>
        /// Handles the deletion of Bookmarks_doc
        /// </summary>
        /// <param name="strPath">Path of the bookmarked item</param>
        public void Bookmark_Delete(string strPath)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(strCon))
                {
                    // Deletes every bookmark row whose Path equals the trimmed argument.
                    using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Bookmarks_doc WHERE Path=@Path", conn))
                    {
                        conn.Open();
                        try
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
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
            catch (SqlException sqlex)
            {
                throw sqlex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Destructor



        /// <summary>
        /// Adds no cleanup of its own; the disposing flag is passed straight to MiddleTire.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion
    }
}
