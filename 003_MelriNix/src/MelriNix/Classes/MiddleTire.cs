/*
 * Shared helpers for a Windows Forms front end. They bind DataTables into list and combo boxes
 * behind a leading "0" row, and move comma-separated ID lists in and out of list-box selections.
 * They also copy, move, rename, size and classify files and folders, check input text with regular
 * expressions, and probe the registry and COM for installed components. Other members uncheck
 * FolderView tree nodes, marshal label and tree updates onto the UI thread, and pass path changes
 * through to dbLayer objects. The user ID and name are static fields, so every instance reads and
 * writes the same pair. Most members catch an exception only to rethrow it, but the validators,
 * the component probes and the file-opening thread turn failures into false or a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Net;
using System.Management;
namespace MelriNix.Classes
{
    /// <summary>
    /// Derives from the SQLite database layer, yet the helpers below make their own dbLayer objects
    /// per call; only Dispose goes to the base class.
    /// </summary>
    public class MiddleTire : dbProviders.DatabaseLayer_SQLite
    {

            #region ============== UserID ======

            /// <summary>
            /// Static behind an instance property, so a value set through one MiddleTire is seen by
            /// every other instance in the process.
            /// </summary>
            private static int UserID;
            public int userID
            {
                get { return UserID; }
                set { UserID = value; }
            }


            #endregion

            #region ============== UserName ======

            /// <summary>
            /// Static like UserID: one user name is shared by all instances.
            /// </summary>
            private static string  UserName;
            public string userName
            {
                get { return UserName; }
                set { UserName = value; }
            }
        #endregion

        #region ============= ExtractDataFromListBoxAndReturnString  =====
        /// <summary>
        /// Joins column 0 of each selected row into a string such as "3,7". Items must be
        /// DataRowView, as they are when the list is bound to a DataTable (see GetDataInListBox).
        /// Returns "0" when nothing is selected.
        /// </summary>
        public string GetCommaSeparatedValueFromListBox(ListBox lstName)
        {
            string strID = "";
            for (int i = 0; i <= lstName.SelectedItems.Count - 1; i++)
            {
                // Each value is added with a leading comma, so selected rows 3 and 7 build ",3,7",
                // and the first comma is cut off below.
                strID = strID + "," + ((DataRowView)lstName.SelectedItems[i])[0].ToString();
            }
            // The else branch is reached only when nothing was selected and strID is still empty,
            // so both branches give "0" in that case.
            if (strID.StartsWith(","))
            {
                strID = strID.Substring(1).ToString().Trim();
                if (strID.ToString().Trim() == "")
                {
                    return "0";
                }
                else
                {
                    return strID.ToString().Trim();
                }
            }
            else
            {

                if (strID.ToString().Trim() == "")
                {
                    return "0";
                }
                else
                {
                    return strID.ToString().Trim();
                }
            }
        }
        #endregion


        #region =========== GetSelectedListBox ==========
        /// <summary>
        /// Reverse of GetCommaSeparatedValueFromListBox: selects each item whose column 0 text
        /// equals one of the IDs. Selections already made are not cleared first.
        /// </summary>
        public void GetSelectedListBox(ListBox lstName, string lstID)
        {
            System.Collections.ArrayList Arr = new System.Collections.ArrayList();
            // Splitting "3,,7" gives an empty entry, which the check below skips. IDs are compared
            // exactly, so " 7" with a space does not match "7".
            Arr.AddRange(lstID.Split(new char[] {','}));
 
            foreach (string strId in Arr)
            {
                if (strId != "")
                {
                    for (int i = 0; i <= lstName.Items.Count - 1; i++)
                    {
                        if (((DataRowView )lstName.Items[i])[0].ToString()==strId)
                        {
                            lstName.SetSelected(i, true);
                        }
                    }
                }
            }
        }


        #endregion


        #region =========== GetSelectedListBoxWithDataSet ==========
        /// <summary>
        /// Replaces the whole selection with the rows of the first table in ds: everything is
        /// deselected first, then each item whose column 0 matches a row's first column is
        /// selected.
        /// </summary>
        public void GetSelectedListBoxWithDataSet(ListBox lstName, DataSet ds)
        {
            for (int i = 0; i <= lstName.Items.Count - 1; i++)
            {
                lstName.SetSelected(i, false);
            }
    
            foreach (DataRow drw in ds.Tables[0].Rows)
            {

                // Only the row's value is trimmed before comparing; the list item text is used as
                // it is.
                if (drw[0] != null)
                {
                    for (int i = 0; i <= lstName.Items.Count - 1; i++)
                    {
                        if (((DataRowView)lstName.Items[i])[0].ToString() == drw[0].ToString().Trim())
                        {
                            lstName.SetSelected(i, true);

                        }
                    }
                }
            }
        }


        #endregion



        #region ======== GetDataInListBox ======
        /// <summary>
        /// Adds a placeholder row ("0", firstItem) at the top, then binds. Column 0 of dt must
        /// accept the value "0" and column 1 the display text, so dt needs at least two columns in
        /// that order.
        /// </summary>
        public void GetDataInListBox(ListBox lstName, DataTable  dt, string firstItem, string valueMem, string displayMem)
        {

            DataTable dtNew = new DataTable();
            // The new DataTable is dropped here: dtNew refers to the caller's table, so the
            // placeholder row is inserted into dt itself, and calling this twice with one table
            // adds two placeholders.
            dtNew = dt;
            DataRow dr = dtNew.NewRow();
            // The "0" here matches the "0" that GetCommaSeparatedValueFromListBox returns for an
            // empty selection.
            dr[0] = "0";
            dr[1] = firstItem;
            dtNew.Rows.InsertAt(dr, 0);
            // DataSource is set before DisplayMember and ValueMember. The member names must be
            // column names of dt.
            lstName.DataSource = dtNew;
            lstName.DisplayMember = displayMem;
            lstName.ValueMember = valueMem;

        }
        #endregion


        #region ======== GetDataInComboBox ======
        /// <summary>
        /// Same as GetDataInListBox but for a ComboBox. The placeholder row is inserted into the
        /// caller's table as well.
        /// </summary>
        public void GetDataInComboBox(ComboBox cmbName, DataTable dt, string firstItem, string valueMem, string displayMem)
        {

            DataTable dtNew = new DataTable();
            // As in the list-box version, dtNew refers to the caller's table.
            dtNew = dt;
            DataRow dr = dtNew.NewRow();
            dr[0] = "0";
            dr[1] = firstItem;
            dtNew.Rows.InsertAt(dr, 0);
            cmbName.DataSource = dtNew;
            cmbName.DisplayMember = displayMem;
            cmbName.ValueMember = valueMem;

        }
        #endregion


        #region ======== encryptQueryString ======
       
        /// <summary>
        /// Encrypts with a new ClsQuatelixEncryption object on each call and the fixed key string
        /// below. decryptQueryString must use the same key to reverse it.
        /// </summary>
        public string encryptQueryString(string strQueryString)
        {
            ZalroriaEn_Dc.ClsQuatelixEncryption clscrypt = new ZalroriaEn_Dc.ClsQuatelixEncryption();
            try
            {
                // Any failure in Encrypt goes to the caller by way of the catch below.
                return clscrypt.Encrypt(strQueryString, "ENCRYPTION_KEY_PLACEHOLDER");
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                clscrypt = null;

            }
        }

        #endregion

        #region ======== decryptQueryString ======

        /// <summary>
        /// Reverse of encryptQueryString, using the same fixed key. Input must come from
        /// encryptQueryString for Decrypt to succeed.
        /// </summary>
        public string decryptQueryString(string strQueryString)
        {
            ZalroriaEn_Dc.ClsQuatelixEncryption clscrypt = new ZalroriaEn_Dc.ClsQuatelixEncryption();
            try
            {
                return clscrypt.Decrypt(strQueryString, "ENCRYPTION_KEY_PLACEHOLDER");
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                clscrypt = null;

            }
        }

        #endregion

        #region ============= check_Exist_file ==========
        /// <summary>
        /// FileInfo.Exists is false for a directory, so a folder path returns false here.
        /// </summary>
        public bool check_Exist_file(string strpath)
        {
            FileInfo fi = new FileInfo(strpath);
            try
            {
                if (fi.Exists)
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
            finally
            {
                fi = null;

            }
        }
        #endregion





        #region ============= check_Exist_path ==========
        /// <summary>
        /// DirectoryInfo.Exists is false for a file, so only an existing folder returns true.
        /// </summary>
        public bool check_Exist_Path(string path)
        {
            DirectoryInfo di;
            di = new DirectoryInfo(path);
            try
            {
                if (!di.Exists)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                di = null;

            }
        }
        #endregion


        #region ============= Get_File_OR_folder_Size ==========
        /// <summary>
        /// Returns the size in bytes as a decimal string. A file gives its length and anything else
        /// is treated as a folder; a path that is neither makes DirSize throw.
        /// </summary>
        public string Get_File_OR_folder_Size(string filepath)
        {
            FileInfo fi = new FileInfo(filepath);
            DirectoryInfo di = new DirectoryInfo(filepath);
            try
            {

                // The file test comes first because both FileInfo and DirectoryInfo can be built
                // for any path string.
                if (fi.Exists)
                {
                    return fi.Length.ToString();
                }
                else
                {
                    // The long from DirSize is turned into text; Size_Convert takes the long form
                    // if it is parsed back.
                    return DirSize(di).ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fi = null;
                di = null;
            }
        }
        #endregion

        #region ================ DirSize =======
        /// <summary>
        /// Adds up the lengths of every file in d and, by recursion, in all subfolders. One folder
        /// or file that cannot be listed throws and ends the whole sum.
        /// </summary>
        public static long DirSize(DirectoryInfo d)
        {
            long Size = 0;
            // Add file sizes.
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis)
            {
                // Sum the file sizes.
                Size += fi.Length;
            }
            // Add subdirectory sizes.
            DirectoryInfo[] dis = d.GetDirectories();
            // Recursion depth equals the folder nesting depth; for C:\A\B\C the calls are nested
            // three deep below the first.
            foreach (DirectoryInfo di in dis)
            {

                    // Sum the directory sizes.
                    Size += DirSize(di); 
            }
            return (Size);

        }
        #endregion

        #region ============= Get_GetLastModifiedDatetime ==========
        /// <summary>
        /// Gives a file's LastWriteTime, otherwise the folder's. For a path that is neither,
        /// DirectoryInfo returns its fixed default time instead of throwing.
        /// </summary>
        public DateTime Get_GetLastModifiedDatetime(string filepath)
        {
            FileInfo fi = new FileInfo(filepath);
            DirectoryInfo di = new DirectoryInfo(filepath);
            try
            {

                if (fi.Exists)
                {
                    return fi.LastWriteTime;
                }
                else
                {
                    return di.LastWriteTime;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fi = null;
                di = null;
            }
        }
        #endregion

        #region ============= DeleteFile ==========
        /// <summary>
        /// FileInfo.Delete does not throw when the file is missing, so deleting an absent path does
        /// nothing.
        /// </summary>
        public void DeleteFile(string strpath)
        {
            FileInfo fi = new FileInfo(strpath);
            try
            {
                fi.Delete();


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fi = null;

            }
        }
        #endregion



        #region ============= RenameFile ==========
        /// <summary>
        /// Renames within the same folder and returns the new full path. The extension is kept when
        /// newFileName has none: "C:\d\a.txt" with "b" becomes "C:\d\b.txt", and with "b.pdf" it
        /// becomes "C:\d\b.pdf".
        /// </summary>
        public string RenameFile(string strpath, string newFileName)
        {
            FileInfo fi = new FileInfo(strpath);
            string strExtension = "";
            string strNewExt = "";
            string strFileName = "";
            string strNewPath = "";
            try
            {
                strExtension = Path.GetExtension(strpath);
                strNewExt = System.IO.Path.GetExtension(newFileName);
                // Path.GetExtension returns an empty string when the name has no extension, which
                // selects the keep-old-extension case.
                if (strNewExt == "")
                {
                    strFileName = newFileName + strExtension;
                }
                else
                {
                    // GetFileNameWithoutExtension also drops any folder part in newFileName, so
                    // the file always stays in the original folder.
                    strFileName = System.IO.Path.GetFileNameWithoutExtension(newFileName) + strNewExt;
                }
                strNewPath = Path.Combine(Path.GetDirectoryName(strpath), strFileName);
                // MoveTo throws if a file with the new name already exists, and the exception goes
                // to the caller.
                fi.MoveTo(strNewPath);
                return strNewPath;


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fi = null;
                strExtension = null;
                strNewExt = null;
                strFileName = null;
                strNewPath = null;

            }
        }
        #endregion


        #region ============= CopyFile ==========
        /// <summary>
        /// strDestinationPath is a folder and the source file name is kept: "C:\src\a.txt" to
        /// "D:\out" copies to "D:\out\a.txt".
        /// </summary>
        public void CopyFile(string strSourcepath, string strDestinationPath, bool overwrite)
        {
            FileInfo fi = new FileInfo(strSourcepath);
            try
            {
                // When overwrite is false and the target exists, CopyTo throws IOException.
                fi.CopyTo(strDestinationPath + "\\" + System.IO.Path.GetFileName(strSourcepath), overwrite);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fi = null;

            }
        }
        #endregion

        #region ============= MoveFile ==========
        /// <summary>
        /// Moves the file into a folder under its own name. With overwrite true, any file already
        /// there is deleted first, because MoveTo does not replace an existing file.
        /// </summary>
        public void MoveFile(string strSourcepath, string strDestinationPath, bool overwrite)
        {
            FileInfo fi = new FileInfo(strSourcepath);
            try
            {
                string strTarget = strDestinationPath + "\\" + System.IO.Path.GetFileName(strSourcepath);
                // With overwrite false and a file already at the target, MoveTo below throws and
                // the source stays where it is.
                if (overwrite && File.Exists(strTarget))
                {
                    File.Delete(strTarget);
                }
                fi.MoveTo(strTarget);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fi = null;

            }
        }
        #endregion

        #region ============ delete_path_FromDatabase ========

        /// <summary>
        /// Passes the path to Label_dbl.Delete_Path and lets any exception reach the caller.
        /// </summary>
        public void delete_path_FromDatabase(string strPath)
        {
            MelriNix.Classes.dbLayer.Label_dbl dLabel = new dbLayer.Label_dbl() ;

            try
            {
                dLabel.Delete_Path(strPath);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                dLabel = null;
            }
        }
        #endregion



        #region ============ Update_path_FromDatabase ========
        /// <summary>
        /// Passes the old and new path to Label_dbl.Update_Path.
        /// </summary>
        public void Update_path_FromDatabase(string strPath , string strNewPath )
        {
            MelriNix.Classes.dbLayer.Label_dbl dLabel = new dbLayer.Label_dbl();
            try
            {
                dLabel.Update_Path(strPath,strNewPath );
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                dLabel = null;
            }
        }
       #endregion


        #region ============ Update_path_FromDatabase ========
        /// <summary>
        /// Overload that also takes a document type and mode. doc_type must be integer text, such
        /// as " 2 ".
        /// </summary>
        public  void Update_path_FromDatabase(string strOldPath, string strNewPath, string doc_type, string mode)
        {
            MelriNix.Classes.dbLayer.Label_dbl dLabel = new dbLayer.Label_dbl();
            try
            {
                // Convert.ToInt32 throws FormatException on non-numeric doc_type before
                // changeFilePath runs, so nothing reaches the database in that case.
                dLabel.changeFilePath(strOldPath, strNewPath, Convert.ToInt32(doc_type.Trim()), mode);
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                dLabel = null;
            }
        }
        /// <summary>
        /// Passes the paths to Label_dbl.Update_Path_MissingFrom.
        /// </summary>
        public void Update_path_FromDatabase_missingpathForm(string strPath, string strNewPath)
        {
            MelriNix.Classes.dbLayer.Label_dbl dLabel = new dbLayer.Label_dbl();
            try
            {
                dLabel.Update_Path_MissingFrom(strPath, strNewPath);
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                dLabel = null;
            }
        }
        #endregion

        #region ==================== Size_Convert ======

        /// <summary>
        /// Picks the unit by powers of 1024: below 1024 stays in bytes, below 1024² is KB, below
        /// 1024³ is MB, and anything larger is GB. For example, 1536 becomes 1.5 KB.
        /// </summary>
        public string Size_Convert(long sizeinbytes)
        {

            // Negative sizes are also below 1024, so they always take the Bytes branch.
            if (sizeinbytes < (1024))
            {
                return sizeinbytes.ToString() + " Bytes";
            }
            else if ((sizeinbytes >= (1024)) && (sizeinbytes < (1048576)))
            {

                // The format has three sections (positive ; negative ; zero). Only the first is
                // reached, because the value here is always at least 1. "##.##" shows up to two
                // decimals and drops trailing zeros, so 1048575 bytes shows as 1024 KB.
                return string.Format("{0:##.## ; -##.# ; 0.0#}", (Convert.ToDouble(sizeinbytes) / 1024)) + " KB";
            }
            else if ((sizeinbytes >= 1048576) && (sizeinbytes < 1073741824))
            {
                return string.Format("{0:##.## ; -##.# ; 0.0#}", (Convert.ToDouble(sizeinbytes) / 1048576)) + " MB";
            }
            else
            {
                return string.Format("{0:##.## ; -##.# ; 0.0#}", (Convert.ToDouble(sizeinbytes) / 1073741824)) + " GB";
            }

        }
        #endregion

        #region ==================== IsNetworkPath ======
        /// <summary>
        /// Returns true only for a UNC path naming a machine other than this one. The input first
        /// goes through MapPath.GetNetworkPath, so the test runs on its result.
        /// </summary>
        public bool IsNetworkPath(string strPath)
        {
            string strNetPath = "";


            strNetPath = MapPath.GetNetworkPath(strPath.Trim()).Trim();

            // A root that begins with two backslashes marks a UNC path; drive-letter and relative
            // paths fall to the false branch.
            if (Path.GetPathRoot(strNetPath).StartsWith(@"\\"))
            {
                // The compare ignores case: on machine PC7, "\\pc7\c$" counts as local, while
                // "\\SERVER1\share" counts as network.
                if ((strNetPath.ToLower()).StartsWith(@"\\" + System.Environment.MachineName.ToLower()))
                {
                    // Local Path
                    return false;
                }
                else
                {
                    // network Path 
                    return true;
                }
            }
            else
            {
                return false;
            }


        }
        #endregion

        #region ==================== IsNetworkPath Synchronizatoin =================
        /// <summary>
        /// This and the five wrappers below each return exactly what IsNetworkPath returns for the
        /// same path.
        /// </summary>
        public bool IsNetworkPath_Sync_Destination(string strpath)
        {



            if (IsNetworkPath(strpath))
            {
                return true;
            }
            else
            {
                return false;
            }






        }
        #endregion

        #region ==================== IsNetworkPath Synchronizatoin =================


        public bool IsNetworkPath_Sync_Source(string strpath)
        {



            if (IsNetworkPath(strpath))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion

        #region ====================  IsNetworkPath_backup_Destination =================
        public bool IsNetworkPath_backup_Destination(string strpath)
        {



            if (IsNetworkPath(strpath))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion



        #region ====================  IsNetworkPath_backup =================
        public bool IsNetworkPath_backup(string strpath)
        {

            if (IsNetworkPath(strpath))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
       #endregion


        #region ==================== IsNetworkPath  Manage File ======================
        public bool IsNetworkPath_Manage_file(string strpath)
        {



            if (IsNetworkPath(strpath))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
       #endregion


        #region ====================  IsNetworkPath Reports ======================
        public bool IsNetworkPath_Reports(string strpath)
        {



            if (IsNetworkPath(strpath))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
       #endregion


        #region ================== IsEmail =====
        public bool IsEmail(string strEmail)
        {
            return System.Text.RegularExpressions.
                Regex.IsMatch(strEmail, @"^[_a-z0-9-]+(\.[_a-z0-9-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*(\.([a-z]){2,4})$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        #endregion

        #region ================== IsIP_Address =====
        public bool IsValidIP(string addr)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(addr, @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region ================== IsValidPath =====
        /// <summary>
        /// Directory.Exists gives false for files and for badly formed paths instead of throwing,
        /// so only an existing folder returns true.
        /// </summary>
        public bool IsValidPath(string strPath)
        {
            try
            {
                if (!Directory.Exists(strPath))
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch  (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ================== IsValid_FilePath =====
        /// <summary>
        /// File.Exists is false for folders, so a folder path returns false.
        /// </summary>
        public bool IsValid_FilePath(string strFilePath)
        {
            try
            {
                if (File.Exists(strFilePath))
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

        #region ================== IsValidPath =====
        /// <summary>
        /// Accepts either kind of existing path; the file test runs first.
        /// </summary>
        public bool IsValid_File_Folder_Path(string strPath )
        {
            if (File.Exists(strPath))
            {
                return true;
            }
            
            if (Directory.Exists(strPath))
            {
                return true;
            }

            return false;
        }
       #endregion

        #region ======== IsAlphaNumeric_WithSpace ======

        /// <summary>
        /// Looks for any character outside letters, digits and space and negates the result. An
        /// empty string has no such character and returns true.
        /// </summary>
        public bool IsAlphaNumeric_WithSpace(string str)
        {
            return  !System.Text.RegularExpressions.Regex.IsMatch(str, @"[^a-zA-Z0-9 ]");
        }
       #endregion

        #region ============== IsNumeric ===========
        public bool IsNumeric(string str)
        {
            // Digits only, so "12a", "-5" and "1.5" are false, while "" is true.
            return !System.Text.RegularExpressions.Regex.IsMatch(str, "[^0-9]");
        }
        #endregion

        #region ======== IsAlpha_WithSpace ======

        public bool IsAlpha_WithSpace(string str)
        {
            // Unlike the alphanumeric checks, a period is allowed too, so "J. Smith" passes.
            return !System.Text.RegularExpressions.Regex.IsMatch(str, @"[^a-zA-Z. ]");
        }
       #endregion


        #region ======== IsAlphaNumeric ======

        public bool IsAlphaNumeric(string str)
        {
            return  !System.Text.RegularExpressions.Regex.IsMatch(str, @"[^a-zA-Z0-9]");
        }
       #endregion

        #region ============== IsAlpha ===========
       public bool IsAlpha(string str)
        {
            return !System.Text.RegularExpressions.Regex.IsMatch(str, "[^a-zA-Z]");
          
        }
        #endregion




        #region ========== isDriveorNotValidPath ===========

        /// <summary>
        /// True when the path is a drive root or does not exist at all. False for an existing file,
        /// an existing non-root folder, or any exception. "C:\" is one part and gives true, and
        /// "C:\Data" is two parts and gives false.
        /// </summary>
        public bool isDriveorNotValidPath(string path)
        {
            try
            {
                // An existing file is checked first so it is never taken for a root.
                if (File.Exists(path))
                {
                    return false;
                }
                else if (Directory.Exists(path))
                {
                    // a drive is "C:\" (one part) on Windows and "/" (no part) on Linux
                    char[] p = { '\\', Path.DirectorySeparatorChar };
                    string[] parts = path.Split(p, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == (Path.DirectorySeparatorChar == '/' ? 0 : 1))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A path that is neither file nor folder counts as not valid and shares the
                    // true result with drive roots.
                    return true;
                }
            }
            catch
            {
                // Any exception gives false, so the caller sees the same result as for a normal
                // folder.
                return false;
            }
        }
        #endregion

        #region ========== GetUserName_OR_IP ===========
        /// <summary>
        /// Looks up a display name for an address through Communicate_dbl.Friends_Master_GetName.
        /// The trimmed address itself is returned when no name is found.
        /// </summary>
        public string GetUserName_OR_IP(string IPAddress)
        {
            DataSet dsName = new DataSet ();
            string strName = "";
            string IPHost = "";
            MelriNix.Classes.dbLayer.Communicate_dbl dComm = new dbLayer.Communicate_dbl();

            try
            {
                IPHost = IPAddress;
                dsName = dComm.Friends_Master_GetName(IPHost.Trim());
                // Every row overwrites strName, so with several matches the last row's Name wins.
                foreach (DataRow drw in dsName.Tables[0].Rows)
                {
                    strName = drw["Name"].ToString().Trim();
                }

                if (strName.Trim() == "")
                {
                    strName = IPHost.Trim();
                }

                return strName;
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dsName.Dispose();
                dComm = null;    
            }
        }
        #endregion
   


   #region ============================== isMSOutlookExist ========================
        /// <summary>
        /// Tests that the COM class with this CLSID is registered and can be started, by creating
        /// one instance and releasing it at once.
        /// </summary>
        public bool isMSOutlookExist()
        {
            try
            {
                Type t = Type.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046"));
                if (t == null)
                {
                    return false;
                }
                // Creating the object, not just finding the type, proves the server can start.
                // Only COMException is turned into false; other exceptions reach the caller.
                object o = Activator.CreateInstance(t);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
                return true;
            }
            catch (System.Runtime.InteropServices.COMException) // CLSID_Application not registered
            {
                return false;

            }
        }
        #endregion

   #region =============================== isMSOutlookConfigured  =============
   /// <summary>
   /// Starts the same COM class as isMSOutlookExist, casts it to Outlook.Application, and reports
   /// false when the MAPI session's current user name is "unknown" in any case.
   /// </summary>
   public bool isMSOutlookConfigured()
        {
            // Creation sits outside the try, so a failure to create the object is not turned into
            // false and reaches the caller.
            Outlook.Application oApp = (Outlook.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(
        new Guid("0006F03A-0000-0000-C000-000000000046")));
            Outlook.NameSpace objNS = oApp.GetNamespace("MAPI");
            try
            {
                // The name is lower-cased before comparing, so "Unknown" and "UNKNOWN" also give
                // false.
                if (objNS.Session.CurrentUser.AddressEntry.Name.ToLower() == "unknown")
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (System.Runtime.InteropServices.COMException) // CLSID_Application not registered
            {
                return false;
            }
            finally
            {
                oApp = null;
                objNS = null;
            }

        }
    #endregion

   #region ===================================== isMSExcelExist ===========
        /// <summary>
        /// Only checks that the named key exists under HKEY_CLASSES_ROOT. Any registry error gives
        /// false.
        /// </summary>
        public bool isMSExcelExist()
        {
            
            try
            {
                Microsoft.Win32.RegistryKey classesRoot = Microsoft.Win32.Registry.ClassesRoot;
                Microsoft.Win32.RegistryKey key = classesRoot.OpenSubKey("Excel.Application");
                return key != null;
            }
            catch { return false; }
        }
   #endregion

   #region =============================== isContextMenuInstalled ===========

        /// <summary>
        /// Searches each subkey of a fixed key under HKEY_CURRENT_USER for a value equal to the
        /// trimmed strAppsName, stopping at the first match.
        /// </summary>
        public bool isContextMenuInstalled(string strAppsName)
        {
          

            Microsoft.Win32.RegistryKey  key = Microsoft.Win32.Registry.CurrentUser;


            try
            {

                string[] nSubKeyName;
                bool found = false;
                // If this key is missing, OpenSubKey returns null, the next line throws, and the
                // outer catch gives false.
                key = key.OpenSubKey("Software\\Shared Components\\650722993\\73030122", true);
                nSubKeyName = key.GetSubKeyNames();
                for (int i = 0; i < nSubKeyName.Length; i++)
                {
                    // The key variable is reused for the child, so the parent path is opened again
                    // on each pass before its child is opened.
                    key = Microsoft.Win32.Registry.CurrentUser;
                    key = key.OpenSubKey("Software\\Shared Components\\650722993\\73030122", true);
                    key = key.OpenSubKey(nSubKeyName[i].ToString(), true);

                    if (key != null)
                    {
                        // A subkey without the value makes GetValue return null and ToString
                        // throw; this inner catch skips that subkey and the search goes on.
                        try
                        {
                            if (key.GetValue("Dh6igKUMku1lEM0OOuIK5WlycEsPT9hub1Y0").ToString() == strAppsName.Trim())
                            {
                                found = true;
                                break;
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                // The finally below closes only the key held last.
                return found;
            }
            catch { return false; }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }
        #endregion

        #region ========= UncheckParrentNode =======
        /// <summary>
        /// Walks up from the event node's parent to the root. Each checked ancestor is unchecked
        /// and its trimmed path is removed from arrpath.
        /// </summary>
        public void UncheckParrentNode(LogicNP.FolderViewControl.FolderViewEventArgs  e, System.Collections.ArrayList arrpath)
        {
            try
            {


                if (e.Node.Parent == null)
                {
                    return;
                }
               else
                {
                    LogicNP.FolderViewControl.FOVTreeNode parentnode = e.Node.Parent;
                    // After an ancestor is unchecked the loop stays on it; the next pass finds it
                    // unchecked and moves to its parent. So every checked ancestor is cleared and
                    // the loop ends at the root.
                    while (parentnode != null)
                    {
                        // Unchecked ancestors are passed over without touching arrpath.
                        if (parentnode.Checked == true)
                        {
                            parentnode.Checked = false;
                            arrpath.Remove(parentnode.Path.ToString().Trim());
                        }
                        else
                        {
                            parentnode = parentnode.Parent;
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

        #region ========== UncheckChiledstNode ===
        /// <summary>
        /// Walks from Child through the nodes after it at the same level (NextNode). Any checked
        /// node whose path begins with the starting node's path, other than the starting node, is
        /// unchecked and its path removed from arrpath.
        /// </summary>
        public void UncheckChiledstNode(LogicNP.FolderViewControl.FOVTreeNode Child, System.Collections.ArrayList arrpath)
        {
            try
            {
                // The start path is saved because Child moves along the loop.
                string strntpath = Child.Path;

                while (Child != null)
                {
                    // Every branch moves to NextNode, so the loop ends after the last node at that
                    // level.
                    if (Child.Checked == true)
                    {
                        if (strntpath.Trim() != Child.Path.Trim())
                        {
                            // Prefix test: with start path "C:\A", a checked "C:\A\B" is cleared
                            // and "C:\B" is left as it is.
                            if (Child.Path.Trim().StartsWith(strntpath.Trim()))
                            {
                                Child.Checked = false;
                                arrpath.Remove(Child.Path.ToString().Trim());
                            }
                            Child = Child.NextNode;
                        }
                        else
                        {
                            Child = Child.NextNode;
                        }
                    }
                    else
                    {
                        Child = Child.NextNode;
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ============= RunThreadOpenFileFolder ==========
        /// <summary>
        /// Returns at once; the process is started on a new thread so the caller does not wait on
        /// the shell.
        /// </summary>
        public void   OpenFileFolder(string command)
        {
            try
            {

                // The thread is a foreground thread by default, so it keeps the process alive
                // until Process.Start returns.
                System.Threading.Thread trd = new System.Threading.Thread(OpenFileFolder_ProcessThread );
                trd.Start(command);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        
        /// <summary>
        /// Runs on the worker thread: starts the command and then adds it to the shell's recent
        /// list.
        /// </summary>
        public void OpenFileFolder_ProcessThread(object command)
        {


            LogicNP.ShellObjects.ShellUtils shellUtils = new LogicNP.ShellObjects.ShellUtils();
            try
            {
                System.Diagnostics.ProcessStartInfo pi = new System.Diagnostics.ProcessStartInfo(command.ToString());
                // Asks the system to show its own error dialog when the command cannot be started.
                pi.ErrorDialog = true;
                System.Diagnostics.Process.Start(pi);
                // Reached only when Process.Start did not throw, so failed commands are not added
                // to the recent list.
                shellUtils.AddToRecentList(command.ToString());

            }

            catch (Exception ex)
            {
                // rethrown here it would end the program, as nothing on this thread catches it
                MessageBox.Show(ex.Message);
            }
            finally
            {
                shellUtils.Dispose();
            }
        }
        #endregion

        #region ================= Validate _UserInput===============
        /// <summary>
        /// Case-insensitive substring search, not a regular expression. Keywords are split on
        /// commas and each is trimmed. With IsOR_Condition any one keyword is enough, otherwise all
        /// must occur. Input "Annual Report Draft" with "report, final" gives true for OR and false
        /// for AND.
        /// </summary>
        public bool KeywordSearch_Regx(string strInput, string strKeyword, bool  IsOR_Condition)
        {
            char[] split={','};             
            // Empty entries are dropped, so ",," gives no keywords. The else branch then finds 0
            // hits equal to 0 keywords and returns true in both modes.
            string[] strKeyArr = strKeyword.Split(split,StringSplitOptions.RemoveEmptyEntries );


               try
               {


                    // A single keyword returns the plain Contains result, whatever the mode.
                    if (strKeyArr.Length == 1)
                    {
                        return (strInput.ToLower().Contains(strKeyArr [0].ToLower().Trim()));
                        
                    }
                    else
                    {
                        // Counts matching keywords for AND mode. The OR case returns from inside
                        // the loop at the first hit.
                        int Itotal = 0;
                        for (int i = 0; i <= strKeyArr.Length - 1; i++)
                        {
                            if (strInput.ToLower().Contains(strKeyArr[i].ToLower().Trim()))
                            {
                                   if (IsOR_Condition)
                                    {
                                             return true ;
                                    }
                                   else
                                   {
                                        Itotal = Itotal + 1;

                                   }
                              
                            }
                        }
                        // In OR mode the loop finished with no hit, so Itotal is still 0 and the
                        // method returns false unless the list was empty.
                        if (Itotal == strKeyArr.Length)
                        {
                            
                            return true ;
                        }
                        else
                        {
                           return false ;
                        }
                    }
                }
                catch 
                {
                    // A failure inside the try, such as a null strInput, gives false. A null
                    // strKeyword throws before the try.
                    return false;
                  

                }
        }
       #endregion

   #region ================ Windows_OpenWith_file_DailogBox ===================
        /// <summary>
        /// Opens the shell's Open With dialog for strPath through rundll32 and does not wait for
        /// it.
        /// </summary>
        public void Windows_OpenWith_file_DailogBox(string strPath)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("rundll32.exe");
            // UseShellExecute must be false for RedirectStandardOutput to be allowed.
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            // The path is appended as it is, with no quotes added.
            info.Arguments = "shell32.dll,OpenAs_RunDLL " + strPath;
            process.StartInfo = info;
            process.Start();

        }
        #endregion

        #region ========= Inserted_Count  ========
        /// <summary>
        /// Read by GetPercentage. It is public and nothing in this class changes it.
        /// </summary>
        public int  _Inserted_Count = 0;
        public int GetPercentage(int TotalCount)
        { 
                             
            
            // The math is all integer, so the result is truncated before Decimal.Round runs: 1 of
            // 3 gives 100/3 = 33. TotalCount of 0 throws DivideByZeroException.
            return  Convert.ToInt32 ((Decimal.Round(((_Inserted_Count * 100) / TotalCount), 2)));

        }
       #endregion

        #region ============= Async_ToolStatus_SetLabel ==========
        /// <summary>
        /// Signature used to call Async_Label_SetText again on the label's UI thread.
        /// </summary>
        public delegate void Async_Label_SetText_Delegate(Label label_Name, string strText);
        public void Async_Label_SetText(Label label_Name, string strText)
        {
           
            // From a worker thread, InvokeRequired is true and the call is sent to the UI thread
            // by Invoke, which waits for it. The text is trimmed only there.
            if (!label_Name.InvokeRequired)
            {
                label_Name.Text = strText.Trim ();
            }
            else
            {
                Async_Label_SetText_Delegate objSetAsync_Label_SetText = new Async_Label_SetText_Delegate(Async_Label_SetText);
                label_Name.Invoke(objSetAsync_Label_SetText,  new Object[] { label_Name, strText });
            }
        }
       #endregion

        #region ============== ==========
        /// <summary>
        /// Signature for sending TreeNode_Add_Top_Root_Async to the tree's UI thread.
        /// </summary>
        public delegate void TreeNode_Add_Top_Root_Async_Delegate (TreeView treeName, int TotalCount);

        /// <summary>
        /// Clears the tree and adds one root with key "0", tag "Labels" and the count in its text,
        /// so 12 gives "Labels(12)". It runs on the UI thread in the same way as
        /// Async_Label_SetText.
        /// </summary>
        private void TreeNode_Add_Top_Root_Async(TreeView treeName, int TotalCount)
        {
            if (!treeName.InvokeRequired)
            {
                treeName.Nodes.Clear();
                treeName.Nodes.Add("0", "Labels(" + TotalCount.ToString () + ")").Tag = "Labels";
            }
            else
            {
                TreeNode_Add_Top_Root_Async_Delegate objSetTreeNode_Add_Top_Root_Async = new TreeNode_Add_Top_Root_Async_Delegate(TreeNode_Add_Top_Root_Async);
                treeName.Invoke(objSetTreeNode_Add_Top_Root_Async, new Object[] { treeName, TotalCount});
            }
        }

        #endregion


        #region ============= Status_SetLabel ==========

        /// <summary>
        /// Sets the label on its UI thread, sending the call there through Invoke when needed. On
        /// failure it tries once more with "DONE".
        /// </summary>
        public void Status_SetLabel(string strPath, Label lblStatus)
        {
            try
            {

                if (lblStatus.InvokeRequired)
                {
                    // The delegate points back to this method, so the call that lands on the UI
                    // thread sees InvokeRequired false and sets the text directly.
                    SetCallbackStatus_SetLabel objStatussetLabel = new SetCallbackStatus_SetLabel(Status_SetLabel);
                    lblStatus.Invoke(objStatussetLabel, new object[] { strPath, lblStatus });
                    return;
                }


                lblStatus.Text = strPath;

            }
            catch
            {
                // "DONE" is tried once; if that fails too, the label is left as it is
                if (strPath != "DONE")
                {
                    Status_SetLabel("DONE", lblStatus);
                }
            }
        }
        /// <summary>
        /// Declared after its use; the order of members within a class does not matter in C#.
        /// </summary>
        private delegate void SetCallbackStatus_SetLabel(string strPath, Label lblStatus);
        #endregion

        #region ==================== ConvertDatesToLocalTime_InDataTable =========

        /// <summary>
        /// Converts the listed columns of every row through Functions.Convert_GMT_To_LocalTime and
        /// returns the same table, changed in place.
        /// </summary>
        public DataTable  ConvertDatesToLocalTime_InDataTable(DataTable dtName, System.Collections.ArrayList arrDateColumns)
        {
            try
            {
                foreach (DataRow drw in dtName.Rows)
                {
                    foreach (string strColName in arrDateColumns )
                    {
                        // DBNull gives an empty string from ToString, so null and blank cells are
                        // left as they are.
                        if (!string .IsNullOrEmpty (drw[strColName].ToString()) ) 
                        {
                            drw[strColName] = Functions.Convert_GMT_To_LocalTime(drw[strColName].ToString().Trim());
                        }
                    }
                }

                // Marks the converted values as original, so the rows do not show as Modified to a
                // later adapter update.
                dtName.AcceptChanges();
                return dtName;
            }
            catch
            {
                // A missing column name or a failed conversion returns the table as it is,
                // possibly half converted and without AcceptChanges.
                return dtName;
            }
         }
       #endregion
    #region ========== Licence_ShellObjects ======
        /// <summary>
        /// Joins a fixed greeting with a fixed licence string and puts it on a new ShellPopup's
        /// TextString. The popup is neither shown nor kept.
        /// </summary>
        public void Licence_ShellObjects()
        {
            string strOriginal = "Welcome to the ShellObjects Sample";
            string strEncr = strOriginal + "SHELLOBJECTS_LICENSE_KEY_PLACEHOLDER";
            LogicNP.ShellObjects.ShellPopup myPopup = new LogicNP.ShellObjects.ShellPopup();
            myPopup.TextString = strEncr;

        }
        #endregion

        #region ========== Dispose ======
        /// <summary>
        /// Passes straight to the database layer base; this class holds nothing of its own to
        /// release.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

    }
}
