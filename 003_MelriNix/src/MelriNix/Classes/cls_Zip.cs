/*
 * Wraps the Chilkat Zip and Ftp2 components to build zip archives, check that an FTP folder can be
 * reached, and upload backup files or whole folder trees. Each public zip and FTP method creates
 * its own component, unlocks it with a code stored by the constructor, connects with the trimmed
 * host, user and password, and disposes the component in finally, so no session is shared between
 * calls. Single-file uploads map the file's folder below a local backup root onto the remote root
 * plus the root's folder name, creating missing levels through Check_And_Create_dir. Failed
 * component calls give false, an empty string or a code; exceptions are thrown again, except in
 * IsValid_RemoteLocation.
 */
using System;
using System.IO;
using System.Collections;
namespace MelriNix.Classes
{
    public class cls_Zip : IDisposable
    {
        /// <summary>
        /// Codes passed to UnlockComponent before any zip or FTP work; the constructor fills them,
        /// and a failed unlock makes each method stop with its failure result.
        /// </summary>
        private string strUnlockCode_ZIP = "";
        private string strUnlockCode_FTP = "";
        #region Constructor
        public cls_Zip()
        {
            strUnlockCode_ZIP = "ZIP_UNLOCK_CODE";
            strUnlockCode_FTP = "FTP_UNLOCK_CODE";
        }
        #endregion


        #region "To Check the FTPAddress Folder"

        public int IsValid_RemoteLocation(string strFTPHost, string strFTPUsername, string strFTPPassword, bool isFTPPassiveMode, string strPath)
        {
            // Result codes: 0 when login and the folder change both succeed, 1 when the component
            // will not unlock, 2 when Connect fails, 3 when the folder cannot be entered, 4 on any
            // exception.
            Chilkat.Ftp2 ftpserver = new Chilkat.Ftp2();
            try
            {
                bool success;
                success = ftpserver.UnlockComponent(strUnlockCode_FTP);
                if (success != true)
                {
                    return 1;
                }
                ftpserver.Hostname = strFTPHost.Trim();
                ftpserver.Username = strFTPUsername.Trim();
                ftpserver.Password = strFTPPassword.Trim();
                ftpserver.Passive = isFTPPassiveMode;
                success = ftpserver.Connect();
                if (success != true)
                {
                    return 2;
                }
                success = ftpserver.ChangeRemoteDir(strPath.Trim());
                if (success != true)
                {
                    return 3;
                }
                // Disconnect is reached only on success; on the early returns, the Dispose in
                // finally is what releases the component.
                ftpserver.Disconnect();
                return 0;
            }
            catch (Exception ex)
            {
                return 4;
            }
            finally
            {
                ftpserver.Dispose();
            }
        }

        #endregion

        #region "ZIP"

        /// <summary>
        /// Archives what AppendFiles picks up for the trimmed source path into a new zip at
        /// strzipLocationPath. Returns false if unlocking, appending or writing fails; exceptions
        /// propagate after the component is disposed.
        /// </summary>
        public bool Create_Zip(string strSourcePath, string strzipLocationPath)
        {
            Chilkat.Zip zip = new Chilkat.Zip();
            try
            {
                bool success;
                success = zip.UnlockComponent(strUnlockCode_ZIP);
                if (success != true)
                {
                    return false;
                }
                // Puts the component's temporary files in the same folder that will hold the
                // finished zip.
                zip.TempDir = System.IO.Path.GetDirectoryName(strzipLocationPath);
                zip.NewZip(strzipLocationPath);
                success = zip.AppendFiles(strSourcePath.Trim(), true);
                if (!success)
                {
                    return false;
                }
                success = zip.WriteZipAndClose();
                if (!success)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                zip.Dispose();
            }
        }

        /// <summary>
        /// Builds one zip of all the listed attachment paths and returns its file name, or an empty
        /// string when unlocking, any append or the final write fails.
        /// </summary>
        public string Create_Zip_For_Email(ArrayList arrAttchments)
        {
            Chilkat.Zip zip = new Chilkat.Zip();
            string strZip = "";
            try
            {
                bool success;
                success = zip.UnlockComponent(strUnlockCode_ZIP);
                if (success != true)
                {
                    return "";
                }
                // The name joins the short date and the time of day, with '/', ':', ',', '.' and
                // spaces turned into underscores, and adds .zip. It carries no folder, so the
                // archive is written relative to the current working directory, and that relative
                // name is what the caller gets back.
                strZip = DateTime.Now.ToShortDateString().Replace("/", "_").Replace(":", "_").Replace(",", "_").Replace(" ", "_").Replace(".", "_")
                + "_"
                + DateTime.Now.TimeOfDay.ToString().Replace(":", "_").Replace(".", "_") + ".zip";

                zip.NewZip(strZip);

                // With an empty list this stays false and the method returns an empty string.
                bool success1 = false;
                foreach (string s in arrAttchments)
                {
                    success1 = zip.AppendFiles(s.Trim(), true);
                    // Stops at the first path that fails to append, which leaves success1 false so
                    // that nothing is written.
                    if (!success1) break;
                }

                if (!success1)
                {
                    return "";
                }
                success1 = zip.WriteZipAndClose();
                if (!success1)
                {
                    return "";
                }
                return strZip;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                zip.Dispose();
            }
        }

        #endregion

        #region FTP
        #region "Backup"

        /// <summary>
        /// Walks strPath one '/' segment at a time, starting from the server's root for a path with
        /// a leading slash and from the current remote folder otherwise, and creates each missing
        /// level. Empty segments are skipped, so a doubled slash adds no level. On success the
        /// session is left inside the last folder.
        /// </summary>
        private bool Check_And_Create_dir(Chilkat.Ftp2 ftp, string strPath)
        {
            ArrayList arr = new ArrayList();
            try
            {
                if (strPath.StartsWith("/"))
                {
                    ftp.ChangeRemoteDir("/");
                }
                // A leading slash gives an empty first segment; for example, "/bk/A" splits into
                // "", "bk" and "A", and the walk then starts from the root set above.
                arr.AddRange(strPath.Split('/'));

                string strNewDir = "";
                foreach (string str in arr)
                {
                    if (str.Trim() != "")
                    {
                        strNewDir = str;
                        // Each level is entered as it is when possible. Only when that fails is
                        // the level created and then entered, so existing folders are reused and
                        // the session goes down one level per segment.
                        bool success = ftp.ChangeRemoteDir(strNewDir);
                        if (success != true)
                        {
                            success = ftp.CreateRemoteDir(strNewDir);
                            if (success != true)
                            {
                                return false;
                            }
                            success = ftp.ChangeRemoteDir(strNewDir);
                            if (success != true)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arr = null;
            }
        }


        /// <summary>
        /// Uploads one file from inside the local backup root to the same relative folder under
        /// strRemotePath/&lt;root folder name&gt;, creating any missing remote folders. Returns
        /// false if any component step fails.
        /// </summary>
        public bool Upload_Incrementalbackup(string strFTPHost, string strFTPUsername, string strFTPPassword, bool isFTPPassiveMode, string strLocalPath,
            string strRemotePath, string strBackup_path)
        {
            Chilkat.Ftp2 ftp = new Chilkat.Ftp2();

            try
            {
                bool success;

                success = ftp.UnlockComponent(strUnlockCode_FTP);
                if (success != true)
                {
                    return false;
                }
                ftp.Hostname = strFTPHost.Trim();
                ftp.Username = strFTPUsername.Trim();
                ftp.Password = strFTPPassword.Trim();
                ftp.Passive = isFTPPassiveMode;
                success = ftp.Connect();

                if (success != true)
                {
                    return false;
                }

                // Strips the backup root, without its trailing backslash, from the file's folder. For
                // example, with root C:\Bkp\ and file C:\Bkp\A\f.db, this gives C:\Bkp\A, then \A;
                // a file directly in C:\Bkp\ gives an empty folder.
                string strdir = System.IO.Path.GetDirectoryName(strLocalPath).Replace(strBackup_path.TrimEnd('\\'), "");

                string strbkpFolder = "";
                // Takes the backup root's last folder name, removing a trailing backslash first;
                // for example, C:\Bkp\ becomes C:\Bkp and then Bkp. GetFileNameWithoutExtension
                // also drops any text after a final dot, so C:\Bkp.1 gives Bkp.
                if (strBackup_path.EndsWith(@"\"))
                {
                    strbkpFolder = System.IO.Path.GetFileNameWithoutExtension(strBackup_path.Substring(0, strBackup_path.Length - 1));
                }
                else
                {
                    strbkpFolder = System.IO.Path.GetFileNameWithoutExtension(strBackup_path);
                }
                // For a file sitting directly in the root, strdir is empty here and the result is
                // just Bkp/.
                strdir = strbkpFolder + "/" + strdir.Replace(@"\", "/");
                // Tries the whole path in one step and falls back to creating it level by level.
                // In the example the target is remote path + /Bkp//A, the same folder as /Bkp/A.
                success = ftp.ChangeRemoteDir(strRemotePath.Trim() + "/" + strdir);
                if (success != true)
                {
                    success = Check_And_Create_dir(ftp, strRemotePath.Trim() + "/" + strdir);
                    if (success != true)
                    {
                        return false;
                    }
                }


                // Uploads into whichever remote folder the steps above left current, keeping the
                // local file name.
                success = ftp.PutFile(strLocalPath, System.IO.Path.GetFileName(strLocalPath).Trim());
                if (success != true)
                {
                    return false;
                }
                ftp.Disconnect();
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ftp.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Copies a whole local folder to strRemotePath/&lt;folder name&gt; on the server. Returns
        /// false if unlocking, connecting, preparing the remote folder or the upload fails.
        /// </summary>
        public bool Upload_DirectoryTree(string strFTPHost, string strFTPUsername, string strFTPPassword, bool isFTPPassiveMode, string strLocalPath, string strRemotePath)
        {
            bool success;

            Chilkat.Ftp2 ftp = new Chilkat.Ftp2();

            try
            {
                success = ftp.UnlockComponent(strUnlockCode_FTP);
                if (success != true)
                {
                    return false;
                }
                ftp.Hostname = strFTPHost.Trim();
                ftp.Username = strFTPUsername.Trim();
                ftp.Password = strFTPPassword.Trim();
                ftp.Passive = isFTPPassiveMode;
                success = ftp.Connect();

                if (success != true)
                {
                    return false;
                }

                string strbkpFolder = "";
                // Derives the local folder's own name the same way the backup methods do; for
                // example, D:\Data\ gives Data.
                if (strLocalPath.EndsWith(@"\"))
                {
                    strbkpFolder = System.IO.Path.GetFileNameWithoutExtension(strLocalPath.Substring(0, strLocalPath.Length - 1));
                }
                else
                {
                    strbkpFolder = System.IO.Path.GetFileNameWithoutExtension(strLocalPath);
                }

                // strRemotePath is reassigned here to the full target, such as /backups/Data for a
                // remote root of /backups.
                strRemotePath = strRemotePath.Trim() + "/" + strbkpFolder;
                success = ftp.ChangeRemoteDir(strRemotePath);
                if (success != true)
                {
                    // Makes one CreateRemoteDir call for the whole path instead of the
                    // level-by-level walk of Check_And_Create_dir, so how a missing parent is
                    // handled is left to the server.
                    success = ftp.CreateRemoteDir(strRemotePath);
                    if (success != true)
                    {
                        return false;
                    }
                    success = ftp.ChangeRemoteDir(strRemotePath);
                    if (success != true)
                    {
                        return false;
                    }
                }


                //Upload a directory tree.
                success = ftp.PutTree(strLocalPath.Trim());

                // The tree upload above sends the local folder's contents into the remote folder
                // made current earlier; a false result returns without calling Disconnect.
                if (success != true)
                {
                    return false;
                }
                ftp.Disconnect();
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ftp.Dispose();
            }
        }

        /// <summary>
        /// Uploads a local tree by building a plan with CreatePlan and running it with PutPlan in
        /// strRemotePath. That folder must already exist: unlike Upload_DirectoryTree, a failed
        /// folder change here returns false and creates nothing.
        /// </summary>
        public bool Upload_DirectoryTree_With_Plan(string strFTPHost, string strFTPUsername, string strFTPPassword, bool isFTPPassiveMode, string strLocalPath, string strRemotePath)
        {
            bool success;

            Chilkat.Ftp2 ftp = new Chilkat.Ftp2();
            try
            {
                success = ftp.UnlockComponent(strUnlockCode_FTP);
                if (success != true)
                {
                    return false;
                }
                ftp.Hostname = strFTPHost.Trim();
                ftp.Username = strFTPUsername.Trim();
                ftp.Password = strFTPPassword.Trim();
                ftp.Passive = isFTPPassiveMode;
                success = ftp.Connect();

                if (success != true)
                {
                    return false;
                }
                success = ftp.ChangeRemoteDir(strRemotePath.Trim());
                if (success != true)
                {
                    return false;
                }

                string strPlanOut;
                strPlanOut = ftp.CreatePlan(strLocalPath.Trim());
                // The plan string from CreatePlan goes straight to PutPlan together with the fixed
                // relative log name planLog.txt; only PutPlan's result decides success.
                success = ftp.PutPlan(strPlanOut, "planLog.txt");
                if (success != true)
                {
                    return false;
                }
                ftp.Disconnect();
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ftp.Dispose();
            }
        }



        /// <summary>
        /// Follows the same steps as Upload_Incrementalbackup: it maps the file's folder under
        /// strBackup_path to strRemotePath/&lt;root name&gt;/..., creates missing levels, and
        /// uploads the file under its own name.
        /// </summary>
        public bool Upload_ApplicationData_Backup(string strFTPHost, string strFTPUsername, string strFTPPassword, bool isFTPPassiveMode, string strLocalPath,
            string strRemotePath, string strBackup_path)
        {
            Chilkat.Ftp2 ftp = new Chilkat.Ftp2();

            try
            {
                bool success;

                success = ftp.UnlockComponent(strUnlockCode_FTP);
                if (success != true)
                {
                    return false;
                }
                ftp.Hostname = strFTPHost.Trim();
                ftp.Username = strFTPUsername.Trim();
                ftp.Password = strFTPPassword.Trim();
                ftp.Passive = isFTPPassiveMode;
                success = ftp.Connect();

                if (success != true)
                {
                    return false;
                }

                // With root D:\App and file D:\App\Cfg\x.xml this gives \Cfg, and the joining step
                // below turns that into App//Cfg.
                string strdir = System.IO.Path.GetDirectoryName(strLocalPath).Replace(strBackup_path.TrimEnd('\\'), "");

                string strbkpFolder = "";
                if (strBackup_path.EndsWith(@"\"))
                {
                    strbkpFolder = System.IO.Path.GetFileNameWithoutExtension(strBackup_path.Substring(0, strBackup_path.Length - 1));
                }
                else
                {
                    strbkpFolder = System.IO.Path.GetFileNameWithoutExtension(strBackup_path);
                }
                strdir = strbkpFolder + "/" + strdir.Replace(@"\", "/");
                success = ftp.ChangeRemoteDir(strRemotePath.Trim() + "/" + strdir);
                if (success != true)
                {
                    success = Check_And_Create_dir(ftp, strRemotePath.Trim() + "/" + strdir);
                    if (success != true)
                    {
                        return false;
                    }
                }


                success = ftp.PutFile(strLocalPath, System.IO.Path.GetFileName(strLocalPath).Trim());
                if (success != true)
                {
                    return false;
                }
                ftp.Disconnect();
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ftp.Dispose();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Public disposal runs Dispose(true) and stops the finalizer. The instance holds only the
        /// two code strings, and each method disposes its own component.
        /// </summary>
        public void Dispose()
        {
            // Tell the garbage collector not to call the finalizer because
            // all of the clean-up work has been done already.

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overridable hook for subclasses; it releases nothing itself.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
        #region Destructor
        /// <summary>
        /// Runs only if Dispose was never called, and then calls the empty Dispose(false).
        /// </summary>
        ~cls_Zip()
        {
            Dispose(false);
        }
        #endregion
    }
}
