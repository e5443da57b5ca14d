using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using BrameRen.Classes;
using BrameRen.Classes.BAL;
using MelriNix.Classes;
using MelriNix.ContextMenu;
using Taldalin.Forms;

namespace Taldalin
{
    /// <summary>
    /// What the program does before its window or verb: the database, the stored settings and the
    /// addresses of the outside services.
    /// </summary>
    public static class Startup
    {
        /// <summary>The program's folder, where DatabaseLayer_SQLite looks for the database.</summary>
        public static string ProgramFolder
        {
            get { return Path.GetDirectoryName(typeof(Startup).Assembly.Location); }
        }

        public static string DatabaseFile
        {
            get { return Path.Combine(ProgramFolder, "TaldalinIndividual.s3db"); }
        }

        public static void Prepare()
        {
            CreateDatabase();
            new Database_Table_Updation().CheckAndUpdate_Database_Structure();
            new Configuration_bal().Google_API_Settings_Set();
            new Download_List_bal().Download_Last_Selection_Set();

            Google_API.Google_Search_URL = ConfigurationManager.AppSettings["Google_Search_URL"] ?? Google_API.Google_Search_URL;
            Google_API.Google_Search_Suggesion_URL = ConfigurationManager.AppSettings["Google_Search_Suggesion_URL"] ?? Google_API.Google_Search_Suggesion_URL;
            DownloadsTab.DuckDuckGo_Search_URL = ConfigurationManager.AppSettings["DuckDuckGo_Search_URL"] ?? DownloadsTab.DuckDuckGo_Search_URL;
            BrameRen.Classes.DAL.Software_upgrade_dal.Update_Service_URL = ConfigurationManager.AppSettings["Update_Service_URL"] ?? BrameRen.Classes.DAL.Software_upgrade_dal.Update_Service_URL;
        }

        /// <summary>
        /// Makes the database from the shipped scripts (Database/*.sql, in name order) when its file
        /// is missing.
        /// </summary>
        public static void CreateDatabase()
        {
            if (File.Exists(DatabaseFile))
            {
                return;
            }
            string[] scripts = Directory.GetFiles(Path.Combine(ProgramFolder, "Database"), "*.sql");
            Array.Sort(scripts, StringComparer.Ordinal);
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + DatabaseFile + ";Version=3;"))
            {
                cnn.Open();
                foreach (string script in scripts)
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(script), cnn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// args[0] is one of CommandLineArguments, the rest are paths; paths that do not exist are
        /// left out.
        /// </summary>
        public static void RunVerb(string[] args)
        {
            string verb = args[0];
            for (int i = 1; i < args.Length; i++)
            {
                int type = Global_val.FileType_Get(args[i]);
                if (type != 0)
                {
                    Global_val.Set_SelectedPaths(args[i], type, verb);
                }
            }
            Global_val.Command = verb;

            if (verb == CommandLineArguments.Command_Bookmark)
            {
                new cls_Label().DoBookmark(Global_val.arrSelectedFilesAndFolders(verb));
            }
            else if (verb == CommandLineArguments.Command_Label)
            {
                LabelsTab.RunLabelVerb(Global_val.arrSelectedFilesAndFolders(verb));
            }
            else if (verb == CommandLineArguments.Command_Comments)
            {
                LabelsTab.RunCommentsVerb(Global_val.arrSelectedFilesAndFolders(verb));
            }
            else if (verb == CommandLineArguments.Command_Auto_label)
            {
                LabelsTab.RunAutoLabelVerb(Global_val.arrSelectedFolders(verb));
            }
            else if (verb == CommandLineArguments.Command_Extract_synced_tags)
            {
                SyncTab.RunExtractSyncedTagsVerb(Global_val.arrSelectedFolders(verb));
            }
        }

        /// <summary>What runs beside the main window: the backup schedules and the friends' listener.</summary>
        public static void StartServices()
        {
            BackupTab.StartSchedules();
            FriendsTab.StartListener();
        }
    }
}
