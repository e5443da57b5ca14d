/*
 * Copies the source folders of a backup job into a destination folder, prunes old copies by count
 * and age, can queue and upload the results over FTP, and logs per-source errors to the database.
 * Backup_Run drives a job: it checks space, calls Backup_Take, which mirrors each source through
 * the recursive ReadFiles, then prunes with DeleteBackup and uploads the rows queued in
 * FTP_Upload_List. Backup_Take stores the job ID, retention count, FTP flag, incremental cutoff
 * and current source ID in instance fields that ReadFiles reads, so ReadFiles works only after
 * Backup_Take has set them. Take_Application_Data_backup separately writes the application's own
 * tables to a timestamped XML file, then prunes and uploads those files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using InfromachineEn_Dc;
using MelriNix.Classes.dbLayer;
using System.Windows.Forms;
using MelriNix.Classes;

namespace MelriNix.Classes
{
    public class cls_Backup:Backup_dbl
    {
        /// <summary>
        /// Backup_Take(string strLocation)
        /// </summary>
        /// <param name="strLocation">
        /// String stores the destination path
        /// </param>
        /// <returns>
        /// The folder the backup was written in: for a full job a new one per day, named with the
        /// prefix of GetFolderNamePrefix; for an incremental job one folder that keeps the copies
        /// of every run.
        /// </returns>
        public string Backup_Take(string strLocation,string strBackupList_ID)
        {
            // Tables[0] of this call holds the job's settings row; if it comes back empty, Rows[0]
            // throws before any folder is created.
            DataRow drJob = FTP_Upload_list_GetFor_Upload(strBackupList_ID).Tables[0].Rows[0];
            strJob_ID = strBackupList_ID;
            // RemoveOlderThan serves both as the number of versions to keep and as the age in days
            // used by the pruning methods.
            intNoOfBackup = Convert.ToInt32(drJob["RemoveOlderThan"]);
            // Location ID "2" marks an FTP destination; Backup_Run makes the same test before
            // uploading.
            isFTP_Location = drJob["Backup_Location_ID"].ToString().Trim() == "2";
            // an incremental job copies only the files written since its last run (stored in UTC)
            dtChangedSince = null;
            if (drJob["Job_Type"].ToString().Trim() == "2")
            {
                // A job that has never run gets DateTime.MinValue, so its first incremental run
                // copies every file.
                dtChangedSince = drJob["Last_backup_date"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(drJob["Last_backup_date"]);
            }

            DirectoryInfo DestFol;
            // A full job's folder name is today's date in the current culture's format, with
            // slashes, spaces and colons turned to underscores. Since the time part of Date is
            // always midnight, every full run on the same day writes into the same folder and
            // overwrites the earlier copies. An incremental job always reuses the folder named
            // Incremental.
            string strFolderName = dtChangedSince == null ? DateTime.Now.Date.ToString().Replace("/", "_").Replace(" ", "_").Replace(":", "_") : "Incremental";
            // Example: job name "Daily Docs" gives a folder named OrgDbkp14_Dail_ followed by the
            // date; DeleteBackup later finds these folders by the same prefix.
            DestFol = new DirectoryInfo(Path.Combine(strLocation, GetFolderNamePrefix(drJob["Backup_name"].ToString().Trim()) + strFolderName));
            DestFol.Create();
            // Each row of Tables[0] is one source folder of the job, with its ID and Source_Path.
            DataTable dt = (Bakup_Source_Display(strBackupList_ID)).Tables[0];
            string strSourceFolder;

            foreach (DataRow dr in dt.Rows)
            {
                //create destination folder name

                strSourceFolder = dr["Source_Path"].ToString().Trim();
                // Kept in a field so that ReadFiles, which recurses without this row, can log
                // errors and queue uploads against the current source.
                strBackup_SourceID = dr["ID"].ToString();

                DirectoryInfo dinfo = new DirectoryInfo(dr["Source_Path"].ToString().Trim());


                // local paths go under Local_Machine, UNC paths under the machine name
                if (!strSourceFolder.StartsWith(@"\\"))
                {

                    // All local sources share one Local_Machine folder, so sources whose last
                    // folder names match, such as C:\A\Data and D:\Data, end up in the same
                    // subfolder.
                    DirectoryInfo LocalFolderName = new DirectoryInfo(DestFol.FullName.ToString() + @"\Local_Machine");
                    if (!LocalFolderName.Exists)
                    {
                        LocalFolderName.Create();
                    }
                    // a drive root such as C:\ is named C, without its colon and backslash
                    DirectoryInfo dirLocalfolderThisSource = new DirectoryInfo(LocalFolderName.FullName.ToString() + @"\" + dinfo.Name.ToString().Replace(":", "").TrimEnd('\\'));
                    if (!dirLocalfolderThisSource.Exists)
                    {
                        dirLocalfolderThisSource.Create();
                    }

                    // From here strSourceFolder holds the destination folder, not the source;
                    // ReadFiles gets the real source path read again from dr.
                    strSourceFolder = dirLocalfolderThisSource.FullName;

                  

                }
                else  //If UNC path comes then as before
                {

                    // Example: \\server\share\docs loses every double backslash to become
                    // server\share\docs, and then server. A path with no backslash after the
                    // machine name makes IndexOf return -1, and Substring then throws.
                    string strMachine = strSourceFolder.Replace(@"\\", "");

                    strMachine = strMachine.Substring(0,strMachine.IndexOf(@"\"));
                    

                    DirectoryInfo LocalFolderName = new DirectoryInfo(DestFol.FullName.ToString() + @"\" + strMachine);

                    if (!LocalFolderName.Exists)
                    {
                        LocalFolderName.Create();
                    }

                    // Only the last folder name of the UNC path is kept, so \\server\share\docs is
                    // copied to <destination>\server\docs.
                    DirectoryInfo dirLocalfolderThisSource = new DirectoryInfo(LocalFolderName.FullName.ToString() + @"\" + dinfo.Name.ToString());
                    if (!dirLocalfolderThisSource.Exists)
                    {
                        dirLocalfolderThisSource.Create();
                    }

                    strSourceFolder = dirLocalfolderThisSource.FullName;
                }  // finish creating the destination source folder name

                // Copies the whole tree of this source into the folder just built; for an
                // incremental job only files written after dtChangedSince are copied.
                ReadFiles(dr["Source_Path"].ToString().Trim(), strSourceFolder);

                // a full copy is uploaded folder by folder, an incremental one file by file (ReadFiles)
                if (isFTP_Location && dtChangedSince == null)
                {
                    // Type "2" queues the whole destination folder for upload as a directory tree;
                    // Backup_Run reads this type back from path_type_ID.
                    FTP_Upload_List_Insert(strBackupList_ID, strBackup_SourceID, strSourceFolder, "2");
                }
            }
            // For a full job this is the dated folder; Backup_Run does not use the returned value.
            return DestFol.FullName;
        }

        /// <summary>
        /// Runs one backup job: checks the space a full copy needs, takes the backup, prunes the old
        /// full backups, uploads what waits in FTP_Upload_List when the location is FTP and records
        /// the run. Errors are written per source to Backup_Source_Error.
        /// </summary>
        public void Backup_Run(string strBackupList_ID)
        {
            // Backup_Take reads this row again itself; this copy supplies the destination, name,
            // retention and FTP settings used below.
            DataRow drJob = FTP_Upload_list_GetFor_Upload(strBackupList_ID).Tables[0].Rows[0];
            string strDestination = drJob["Backup_path"].ToString().Trim();
            string strBackupName = drJob["Backup_name"].ToString().Trim();
            if (!Directory.Exists(strDestination))
            {
                // Thrown before anything is copied or logged, so the job's recorded backup date
                // stays as it was.
                throw new DirectoryNotFoundException("The backup location " + strDestination + " of " + strBackupName + " is invalid, please select a valid location");
            }

            // Any Job_Type other than "2", including an empty value, is treated as a full backup.
            bool isFull = drJob["Job_Type"].ToString().Trim() != "2";
            if (isFull)
            {
                bool isSpace = true;
                foreach (DataRow dr in Bakup_Source_Display(strBackupList_ID).Tables[0].Rows)
                {
                    string strSource = dr["Source_Path"].ToString().Trim();
                    // Sources that do not exist are not checked here; ReadFiles logs them when
                    // GetFiles fails. Each source is compared with the whole free space on its
                    // own, not added to the others.
                    if (Directory.Exists(strSource) && !IsAvalableSpace_forFullbackup(strSource, strDestination))
                    {
                        Bakcup_Source_Error_Insert_Into_Database(dr["ID"].ToString(), strSource, "Not enough free space on " + strDestination);
                        isSpace = false;
                    }
                }
                // One short source cancels the whole run: nothing is copied and the backup date is
                // not updated.
                if (!isSpace)
                {
                    return;
                }
            }

            // Backup_Take runs before pruning, so the new folder already counts toward the number
            // kept.
            Backup_Take(strDestination, strBackupList_ID);
            if (isFull)
            {
                // Incremental jobs are not pruned here; ReadFiles removes their old versions file
                // by file.
                DeleteBackup(strDestination, Convert.ToInt32(drJob["RemoveOlderThan"]), GetFolderNamePrefix(strBackupName));
            }

            if (drJob["Backup_Location_ID"].ToString().Trim() == "2")
            {
                string strHost = drJob["FTP_Host"].ToString().Trim();
                string strUser = drJob["FTP_User"].ToString().Trim();
                string strPassword = drJob["FTP_Password"].ToString().Trim();
                string strFTPPath = drJob["FTP_Path"].ToString().Trim();
                bool isPassive = drJob["Passive_Mode"].ToString().Trim() == "1";
                using (cls_Zip objZip = new cls_Zip())
                {
                    // rows that failed before are tried again; a row leaves the list once uploaded
                    foreach (DataRow dr in FTP_Upload_list_GetFor_Upload(strBackupList_ID).Tables[1].Rows)
                    {
                        string strPath = dr["Upload_path"].ToString();
                        try
                        {
                            // Type "2" rows are folders queued by Backup_Take, and the others are
                            // single versioned files queued by ReadFiles; strDestination is also
                            // passed for the file upload.
                            bool isUploaded = dr["path_type_ID"].ToString().Trim() == "2"
                                ? objZip.Upload_DirectoryTree(strHost, strUser, strPassword, isPassive, strPath, strFTPPath)
                                : objZip.Upload_Incrementalbackup(strHost, strUser, strPassword, isPassive, strPath, strFTPPath, strDestination);
                            if (!isUploaded)
                            {
                                // Turning a false result into an exception sends it through the
                                // same catch, so the failure is logged and the row stays queued.
                                throw new IOException("Upload to " + strHost + strFTPPath + " failed; it is tried again on the next run");
                            }
                            // Reached only after a successful upload, so a row stays queued until
                            // its upload succeeds.
                            FTP_Upload_List_Delete(strBackupList_ID, strPath);
                        }
                        catch (Exception ex)
                        {
                            // An upload error is logged and the loop goes on with the next row; it
                            // does not stop the run or the date update below.
                            Bakcup_Source_Error_Insert_Into_Database(dr["Bakup_Source_ID"].ToString(), strPath, ex.Message);
                        }
                    }
                }
            }
            // Reached whenever the space check passed, even if some copies or uploads failed and
            // were only logged.
            Backup_list_Update_Last_Backup_date(strBackupList_ID);
        }

        /// <summary>
        /// Set by Backup_Take and per source row, and read by ReadFiles; one instance therefore
        /// cannot run two jobs at the same time.
        /// </summary>
        private string strJob_ID, strBackup_SourceID;
        private int intNoOfBackup;
        private bool isFTP_Location;
        /// <summary>
        /// Null means a full copy; a value is the UTC cutoff for an incremental copy.
        /// </summary>
        private DateTime? dtChangedSince;
        /// <summary>
        /// Marks the versioned file names made by GetFileName_version, so
        /// DeleteIncrementalBackup_Files can find every version of one file.
        /// </summary>
        private const string strVersion_PostFIX = "OrgDbkp14";
        

        /// <summary>
        /// ReadFiles(string path, string strLocation)
        /// </summary>
        /// <param name="path">
        /// String variable stores the path of source folder
        /// </param>
        /// <param name="strLocation">
        /// Destination path
        /// </param>
        /// <returns>
        /// No value
        /// </returns> 
        private void ReadFiles(string path, string strLocation)
        {
            // path is the source folder and strLocation is the matching destination folder, which
            // must already exist before files are copied into it.
            DirectoryInfo sourceFol = new DirectoryInfo(path);
            FileInfo[] arrayFile;
            try
            {
                // Only this listing is guarded; a failure in GetDirectories or
                // checkAnd_CreateFolder below is not caught here and ends the whole Backup_Take
                // call.
                arrayFile = sourceFol.GetFiles();
            }
            catch (Exception ex)
            {
                // a folder that cannot be read is logged against its source; the others go on
                Bakcup_Source_Error_Insert_Into_Database(strBackup_SourceID, path, ex.Message);
                return;
            }


            //backup all the files; an incremental backup keeps each changed file under a new version name
            foreach (FileInfo Fi in arrayFile)
            {
                try
                {
                    // Full copies keep the original name and overwrite the file left by an earlier
                    // run on the same day.
                    if (dtChangedSince == null)
                    {
                        Fi.CopyTo(strLocation + @"\" + Fi.Name, true);
                    }
                    else if (Fi.LastWriteTimeUtc > dtChangedSince.Value)
                    {
                        // Example: a changed report.docx is copied as report_OrgDbkp14_ followed
                        // by the local time and then .docx. Two copies made with the same time
                        // text get the same name, and the second overwrites the first.
                        FileInfo fiCopy = Fi.CopyTo(Path.Combine(strLocation, GetFileName_version(Fi.Name, strVersion_PostFIX)), true);
                        // Pruning runs right after each new version, so the count it checks
                        // already includes that version.
                        DeleteIncrementalBackup_Files(strLocation, intNoOfBackup, Fi.Name, strVersion_PostFIX);
                        if (isFTP_Location)
                        {
                            // Type "1" queues this one copied file, not its folder, for upload by
                            // Backup_Run.
                            FTP_Upload_List_Insert(strJob_ID, strBackup_SourceID, fiCopy.FullName, "1");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be copied is logged, and the remaining files are still
                    // copied.
                    Bakcup_Source_Error_Insert_Into_Database(strBackup_SourceID, Fi.FullName, ex.Message);
                }
            }

            //call all the sub directories
            foreach (DirectoryInfo subFol in sourceFol.GetDirectories())
            {
                // The destination subfolder is created before recursing into it, so the tree is
                // copied depth first with each folder in place before its files.
                checkAnd_CreateFolder(strLocation + @"\" + subFol.Name);
                ReadFiles(subFol.FullName, strLocation + @"\" + subFol.Name);
            }
            sourceFol = null;
        }

        /// <summary>
        /// Check and create the folder specified
        /// </summary>
        /// <param name="path">
        ///folder need to create
        /// </param>
        private void checkAnd_CreateFolder(string path)
        {
            // Existing folders are left as they are; a failure to create one is rethrown to the
            // caller.
            DirectoryInfo dInfo = new DirectoryInfo(path);
            try
            {
                if (!dInfo.Exists)
                {
                    dInfo.Create();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                dInfo = null;
            }
        }


        /// <summary>
        /// Bakcup_Source_Error_Insert_Into_Database(string strBackup_SourceID, string strError_Path, string strError_msg)
        /// </summary>
        /// <returns>
        /// void
        /// </returns>
        public void Bakcup_Source_Error_Insert_Into_Database(string strBackup_SourceID, string strError_Path, string strError_msg)
        {
            Backup_Source_Error_Insert(strBackup_SourceID, strError_Path, strError_msg);
        }

        /// <summary>
        /// SetFolderAttributeNormal(string path)
        /// </summary>
        /// <param name="path">
        /// String variable stores the path of source folder
        /// </param>
        /// <returns>
        /// No value
        /// </returns> 
        private void SetFolderAttributeNormal(string path)
        {
            // Clears the attributes of every file in the tree, so a retried recursive delete is
            // not stopped by read-only files; folder attributes are left unchanged.
            DirectoryInfo sourceFol = new DirectoryInfo(path);
            FileInfo[] arrayFile = sourceFol.GetFiles();

            //reset attributes of all the files
            foreach (FileInfo Fi in arrayFile)
            {
                if (Fi.Attributes!=FileAttributes.Normal)
                {
                    Fi.Attributes=FileAttributes.Normal;
                }
            }

            //call all the sub directories
            foreach (DirectoryInfo subFol in sourceFol.GetDirectories())
            {
                SetFolderAttributeNormal(subFol.FullName);
            }
            sourceFol = null;

        }


        /// <summary>
        /// Keeps at least intNoOfBackup folders with the prefix and removes older ones only while
        /// more than that number remain. Example with 3: five folders are created 10, 9, 8, 1 and 0
        /// days ago. The first three qualify by age, but after two are deleted the count is 3, so
        /// the last qualifying folder is kept.
        /// </summary>
        public void DeleteBackup(string strPath, int intNoOfBackup,string strdirnamePrefix)
        {
            DirectoryInfo dInfo = new DirectoryInfo(strPath);

            if (dInfo.GetDirectories(strdirnamePrefix + "*").Length > intNoOfBackup)
            {
                foreach (DirectoryInfo di in dInfo.GetDirectories(strdirnamePrefix + "*"))
                {
                    DateTime dtCreated = di.CreationTime;
                    DateTime dtCreatedPlusnoOfDays = dtCreated.AddDays(intNoOfBackup);
                    // A folder qualifies only when its creation date plus intNoOfBackup days falls
                    // before today, comparing dates only. With 3, a folder made 3 days ago is kept
                    // and one made 4 days ago qualifies.
                    if (dtCreatedPlusnoOfDays.Date < DateTime.Now.Date)
                    {
                        // The folders are recounted on every pass, so deletion stops as soon as
                        // intNoOfBackup folders remain, whichever order GetDirectories returns
                        // them in.
                        if (dInfo.GetDirectories(strdirnamePrefix + "*").Length > intNoOfBackup)
                        {
                            try
                            {
                                di.Delete(true);
                            }
                            catch
                            {
                                try
                                {
                                    // This is the second attempt, made after resetting the
                                    // attributes; if it also fails, the folder is left and the
                                    // loop goes on.
                                    SetFolderAttributeNormal(di.FullName);
                                    di.Delete(true);
                                }
                                catch
                                {
                                }
                             
                            }
                        }
                    }

                }

            }
            
        }

        /// <summary>
        /// Applies the same count-and-age rule as DeleteBackup to the versioned copies of one file
        /// in one folder; exceptions from Delete are not caught here and reach the per-file catch
        /// in ReadFiles.
        /// </summary>
        public void DeleteIncrementalBackup_Files(string strPath, int intNoOfBackup,string strFileName,string strFile_postFIX)
        {

                DirectoryInfo dInfo = new DirectoryInfo(strPath);

                // Example: report.docx gives the pattern report_OrgDbkp14*, which also matches the
                // versions of report.txt in the same folder, so those versions share the count.
                string SearchPattern = Path.GetFileNameWithoutExtension(strFileName) + "_" + strFile_postFIX+"*";


                if (dInfo.GetFiles(SearchPattern).Length > intNoOfBackup)
                {
                    foreach (FileInfo Fi in dInfo.GetFiles(SearchPattern))
                    {
                        DateTime dtCreated = Fi.CreationTime;
                        DateTime dtCreatedPlusnoOfDays = dtCreated.AddDays(intNoOfBackup);
                        if (dtCreatedPlusnoOfDays.Date < DateTime.Now.Date)
                        {
                            if (dInfo.GetFiles(SearchPattern).Length > intNoOfBackup)
                            {
                                Fi.Attributes = FileAttributes.Normal;  //Set to normal, a read-only file would throw on delete
                                Fi.Delete();
                            }
                        }
                    }
                }

        }


        /// <summary>
        /// Builds the versioned name from the base name, the postfix and the current local time,
        /// and keeps the original extension at the end.
        /// </summary>
        public string GetFileName_version(string filename,string strBackup_Verion_File_PostFIX)
        {

            string strExtension, strTime, strFileName;

            try
            {
                strExtension = Path.GetExtension(filename);
                
                // Only slashes, spaces and colons are removed, so the order of day, month and year
                // follows the current culture; in a 12-hour culture the AM or PM marker stays in
                // the name.
                strTime = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");
                strFileName = Path.GetFileNameWithoutExtension(filename) + "_" +strBackup_Verion_File_PostFIX + "_" + strTime + strExtension;

                return strFileName;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                strExtension = null;
                strTime = null;
            }

        }


        /// <summary>
        /// Examples: "Daily Docs" gives OrgDbkp14_Dail_, "My Docs" gives OrgDbkp14_My_D_ and "Web"
        /// gives OrgDbkp14_Web_. Names that share their first four characters get the same prefix.
        /// </summary>
        public string GetFolderNamePrefix(string strBackupName)
        {
            if (strBackupName.Length > 4)
            {
                return "OrgDbkp14_" + strBackupName.Substring(0, 4).Replace(" ", "_")+"_";
            }
            else
            { 
                return "OrgDbkp14_" + strBackupName.Replace(" ", "_")+"_";
            }
        }

        /// <summary>
        /// Reads its settings from Tables[0].Rows[0] of Backup_Application_Data_Display. It then
        /// writes the whole DataSet returned by Application_Backup to one XML file with its schema,
        /// records the date, prunes old files, and uploads the file when the location ID is 2.
        /// </summary>
        public void Take_Application_Data_backup()
        {
            DataSet ds_back_up = new DataSet();
            try
            {
                ds_back_up = Backup_Application_Data_Display();
                string strBackupPath = ds_back_up.Tables[0].Rows[0]["Backup_path"].ToString().Trim();

                //if backup path does not exist show message and exit
                if (!Directory.Exists(strBackupPath))
                {
                    // Returns without throwing, and without writing a file or updating the backup
                    // date.
                    MessageBox.Show("Scheduled application data backup location is invalid, please select valid location from Back up->Application data backup to continue");
                    return;
                }

                // Convert.ToInt32 throws FormatException on an empty or non-numeric value, and the
                // catch below rethrows it.
                int i_removeOlderThan = Convert.ToInt32(ds_back_up.Tables[0].Rows[0]["RemoveOlderThan"].ToString().Trim());
                int int_location_ID = Convert.ToInt32(ds_back_up.Tables[0].Rows[0]["Backup_Location_ID"].ToString().Trim());


                string strHost = ds_back_up.Tables[0].Rows[0]["FTP_Host"].ToString().Trim();
                string strUsername = ds_back_up.Tables[0].Rows[0]["FTP_User"].ToString().Trim();
                string strPassword = ds_back_up.Tables[0].Rows[0]["FTP_Password"].ToString().Trim();
                string strFTPPath = ds_back_up.Tables[0].Rows[0]["FTP_Path"].ToString().Trim();

                bool PassiveMode = false;
                if (ds_back_up.Tables[0].Rows[0]["Passive_Mode"].ToString().Trim() == "1")
                    PassiveMode = true;

                // The settings DataSet is replaced here; the values it held were copied to the
                // locals above first.
                ds_back_up = Application_Backup();
                string strTime = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");

                // Tables 11 to 14 get fixed names, so the XML written below uses those names for
                // their elements.
                if (ds_back_up.Tables[11] != null)
                    ds_back_up.Tables[11].TableName = "Sync_List";


                if (ds_back_up.Tables[12] != null)
                    ds_back_up.Tables[12].TableName = "Friends_Master";


                if (ds_back_up.Tables[13] != null)
                    ds_back_up.Tables[13].TableName = "Message_Details";

                if (ds_back_up.Tables[14] != null)
                    ds_back_up.Tables[14].TableName = "Message_Attachment";

                // The file name starts with the time without separators and ends with
                // Functions.strAppDataBakupPrefix and .xml, the pattern that
                // DeleteApplicationDataBackup searches for.
                string strPath = Path.Combine(strBackupPath.Trim(), strTime + Functions.strAppDataBakupPrefix + ".xml");

                // WriteSchema stores the table structure in the same file, so ReadXml can load it
                // back without a separate schema.
                ds_back_up.WriteXml(strPath, XmlWriteMode.WriteSchema);

                Backup_Application_Data_Update_Last_Backup_date();
                // Pruning runs after the new file is written, so the new file counts toward the
                // number kept.
                DeleteApplicationDataBackup(strBackupPath, i_removeOlderThan);

                // The upload comes after pruning; an FTP error still reaches the caller, but by
                // then the XML file and the date are already saved.
                if (int_location_ID == 2)
                {

                    using (cls_Zip objZip = new cls_Zip())
                    {

                        objZip.Upload_ApplicationData_Backup(strHost, strUsername, strPassword, PassiveMode, strPath, strFTPPath, strBackupPath);
                    }

                }


            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                ds_back_up.Dispose();

            }



        }

        /// <summary>
        /// Applies the same count-and-age rule as DeleteBackup to the application-data XML files; a
        /// retention of 0 or an empty path turns pruning off instead of deleting anything.
        /// </summary>
        public void DeleteApplicationDataBackup(string strPath, int intNoOfBackup)
        {


            if (intNoOfBackup == 0)
                return;

            if (strPath.Trim() == "")
                return;

            DirectoryInfo dInfo = new DirectoryInfo(strPath);

            if (dInfo.GetFiles("*" + Functions.strAppDataBakupPrefix + ".xml").Length > intNoOfBackup)
            {
                foreach (FileInfo Fi in dInfo.GetFiles("*" + Functions.strAppDataBakupPrefix + ".xml"))
                {
                    DateTime dtCreated = Fi.CreationTime;
                    DateTime dtCreatedPlusnoOfDays = dtCreated.AddDays(intNoOfBackup);
                    if (dtCreatedPlusnoOfDays.Date < DateTime.Now.Date)
                    {
                        if (dInfo.GetFiles("*" + Functions.strAppDataBakupPrefix + ".xml").Length > intNoOfBackup)
                        {
                            try
                            {

                                // A file that cannot be deleted is skipped silently and is
                                // considered again on a later run.
                                Fi.Delete();
                            }
                            catch
                            {
                            }
                        }
                    }
                }


            }

        }


        #region

        /// <summary>
        /// Sums the file lengths in the tree recursively. A folder whose files or subfolders cannot
        /// be listed adds nothing for that part, so the total can be lower than the real size.
        /// </summary>
        private static long GetDirSize(DirectoryInfo d)
        {
            long size = 0;
            // Add file sizes.
            try
            {
                // If listing the files fails, the subfolders below are still measured.
                FileInfo[] fis = d.GetFiles();
                foreach (FileInfo fi in fis)
                {
                    size += fi.Length;
                }


            }
            catch (Exception)
            { }

            // Add subdirectory sizes.
            try
            {
                DirectoryInfo[] dis = d.GetDirectories();
                foreach (DirectoryInfo di in dis)
                {
                    size += GetDirSize(di);
                }

            }
            catch (Exception)
            {

            }


            return size;
        }

        /// <summary>
        /// Returns true only when the size the source needs is strictly less than the free space at
        /// the destination; equal values count as not enough.
        /// </summary>
        public bool IsAvalableSpace_forFullbackup(string strSourceFolderPath, string strDestinationPath)
        {
            long lngDriveSize=0;
            try
            {
                    // For a path that isDriveorNotValidPath accepts, the size needed is the
                    // drive's used space, its total minus its free space.
                    if (isDriveorNotValidPath(strSourceFolderPath))
                    {
                        //For full drive backup
                        try
                        {
                            using (FolderSizeShell fSize = new FolderSizeShell())
                            {
                                lngDriveSize = fSize.GetTotal_Drive_Space(strSourceFolderPath) - fSize.GetAvailabelSpace(strSourceFolderPath);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        DirectoryInfo dinfo = new DirectoryInfo(strSourceFolderPath);
                        try
                        {
                            lngDriveSize = GetDirSize(dinfo);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            dinfo = null;
                        }

                    }

                    // Each source is measured against the current free space on its own;
                    // Backup_Run does not add the sizes of several sources together.
                    if (lngDriveSize < GetAvalableFreeSpace(strDestinationPath))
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
        /// Returns the free space FolderSizeShell reports for the trimmed path; any error is
        /// rethrown to the caller.
        /// </summary>
        public long GetAvalableFreeSpace(string strfolderPath)
        {

            try
            {

                using (FolderSizeShell fSize = new FolderSizeShell())
                {
                    return (fSize.GetAvailabelSpace(strfolderPath.Trim()));
                }



            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                
            }



        }




        #endregion

        /// <summary>
        /// Example: for a path that isDriveorNotValidPath accepts, C:\ becomes C; any other path is
        /// returned unchanged.
        /// </summary>
        public string GetFolderNameToCreateOnDestination(string strDrive)
        {
            try
            {

                if (isDriveorNotValidPath(strDrive))
                {
                    return strDrive.Replace(":", "").Replace(@"\", "");
                }
                else
                {

                    return strDrive;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Adds nothing to the base disposal and only passes the flag on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {


            base.Dispose(disposing);
        }

    }
}
