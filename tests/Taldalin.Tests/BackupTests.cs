/*
 * Runs the backup features end to end against a fresh SQLite database for each test. The features
 * covered are application-data backup and restore, FTP upload through a local pyftpdlib process,
 * schedule timing in Scheduler, and folder backup jobs (full, incremental, pruning and error
 * logging). Each test builds its folders under a random temp root and seeds settings through
 * Backup_dbl, the way the UI saves them. It then runs the business classes and checks the files on
 * disk and the rows read back with raw SQL. Scheduler is reached through static calls, so tests
 * that add schedules remove them again in finally.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrameRen.Classes.BAL;
using EventScheduler;
using MelriNix.Classes;
using MelriNix.Classes.dbLayer;
using Taldalin.Forms;
using Xunit;

namespace Taldalin.Tests
{
    public class BackupTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own random folder; Folder() creates paths under it and
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        /// <summary>
        /// Set only by StartFtpServer; it stays null in tests without FTP, so Dispose skips the
        /// kill.
        /// </summary>
        private Process ftpServer;

        public BackupTests()
        {
            // xUnit builds a new instance per test, so every test starts from an empty database.
            TestDatabase.Fresh();
        }

        public void Dispose()
        {
            if (ftpServer != null)
            {
                // Waiting for exit ensures the server no longer holds the served folder when root
                // is deleted just below.
                ftpServer.Kill();
                ftpServer.WaitForExit();
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void Application_data_backup_restores_into_an_emptied_database()
        {
            // Label, bookmark and comment attachments key a document as its path followed by "|1".
            string file = Path.Combine(Folder("docs"), "plan.txt");
            File.WriteAllText(file, "x");
            Label_dbl labels = new Label_dbl();
            labels.Label_Master_Insert("Invoices", 0);
            labels.Label_Master_Insert("Receipts", 0);
            // Attaches the first label, Invoices, using the Label_ID read back from the table.
            labels.Attach_Personal_Label(Rows("SELECT Label_ID FROM Label_Master").Rows[0][0].ToString(), file + "|1");
            labels.Attach_Bookmarks(file + "|1");
            labels.Attach_Personal_Comments("check it", file + "|1");
            new Download_List_bal().Download_List_Add(new BrameRen.Classes.Entity.Download_List { URL = "http://127.0.0.1/page", Download_Location = root, Download_Type_ID = 1 });
            // Location "1" with empty host and FTP path keeps the backup local; the FTP test
            // passes "2" with a host.
            SaveApplicationDataSettings(Folder("backups"), "1", "", "");
            // Read before the backup so that any shift of the stored time during backup and
            // restore shows in the final comparison.
            string savedDate = Rows("SELECT Date1 FROM Bookmarks_doc").Rows[0][0].ToString();

            // in a zone off UTC, stored UTC times shifted again on restore would show
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
                // TimeZoneInfo caches the local zone, so without clearing it the changed TZ would
                // not take effect in this process.
                TimeZoneInfo.ClearCachedData();
                new Backup_Grabber_bal().Take_Application_Data_backup_Grabber();
                // Single() also requires that exactly one matching backup file was written.
                string backup = Directory.GetFiles(Path.Combine(root, "backups"), "*_OrgDbkp14.xml").Single();
                // Empties the database again so that the rows checked below can only come from the
                // restored file.
                TestDatabase.Fresh();
                new Backup_Grabber_bal().Application_Restore(backup);
            }
            finally
            {
                // Restored in finally so that a failing restore does not leave later tests running
                // in Asia/Kolkata.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }

            // Ordering by Label_ID also checks that the restore kept the insertion order of the
            // two labels.
            Assert.Equal(new object[] { "Invoices", "Receipts" }, Rows("SELECT Label_Name FROM Label_Master ORDER BY Label_ID").Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.Equal(file, Rows("SELECT Path FROM Label_Documents").Rows[0][0]);
            Assert.Equal(savedDate, Rows("SELECT Date1 FROM Bookmarks_doc").Rows[0][0].ToString());
            Assert.Equal("check it", Rows("SELECT Comments FROM Doc_Comments").Rows[0][0]);
            Assert.Equal("http://127.0.0.1/page", new Download_List_bal().Download_List_Display().Single().URL);
            // Folder("backups") returned exactly this path, so the saved settings row must come
            // back unchanged.
            Assert.Equal(root + Path.DirectorySeparatorChar + "backups", Rows("SELECT Backup_path FROM Backup_Application_Data").Rows[0][0]);
        }

        [Fact]
        public void Application_data_backup_is_uploaded_to_the_FTP_server_and_the_FTP_location_is_checked()
        {
            string ftpFolder = Folder("ftp");
            string host = StartFtpServer(ftpFolder);
            using (cls_Zip zip = new cls_Zip())
            {
                // The tests expect 0 for a good login and folder, 2 for a wrong password and 3 for
                // a folder missing on the server.
                Assert.Equal(0, zip.IsValid_RemoteLocation(host, "user", "pass", true, "/"));
                Assert.Equal(2, zip.IsValid_RemoteLocation(host, "user", "wrong", true, "/"));
                Assert.Equal(3, zip.IsValid_RemoteLocation(host, "user", "pass", true, "/missing"));
            }
            SaveApplicationDataSettings(Folder("backups"), "2", host, "/up");

            new Backup_Grabber_bal().Take_Application_Data_backup_Grabber();

            // The backup is also kept in the local folder, and Single() requires exactly one file
            // there.
            string backup = Path.GetFileName(Directory.GetFiles(Path.Combine(root, "backups")).Single());
            Assert.True(File.Exists(Path.Combine(ftpFolder, "up", "backups", backup)));

            // a folder given with a trailing backslash goes to the same place
            SaveApplicationDataSettings(Folder("more") + @"\", "2", host, "/up");
            new Backup_Grabber_bal().Take_Application_Data_backup_Grabber();
            backup = Path.GetFileName(Directory.GetFiles(Path.Combine(root, "more")).Single());
            Assert.True(File.Exists(Path.Combine(ftpFolder, "up", "more", backup)));
        }

        [Fact]
        public void Application_data_backup_to_a_missing_folder_is_refused_with_a_message()
        {
            // The folder is never created, so the saved location does not exist.
            SaveApplicationDataSettings(Path.Combine(root, "gone"), "1", "", "");

            using (Dialogs dialogs = new Dialogs())
            {
                new Backup_Grabber_bal().Take_Application_Data_backup_Grabber();
                // The refusal is checked through the texts collected by dialogs while it is in
                // scope.
                Assert.Contains(dialogs.Texts, t => t.StartsWith("Scheduled application data backup location is invalid"));
            }
            // Refusing must not create the missing folder as a side effect.
            Assert.False(Directory.Exists(Path.Combine(root, "gone")));
        }

        [Fact]
        public void Daily_and_weekly_schedules_give_their_next_times_and_fire_when_due()
        {
            // Starting an hour ahead keeps the start in the future; a start in the past is
            // rejected, as the last assertion shows.
            DateTime start = DateTime.Now.AddHours(1);
            DailySchedule daily = new DailySchedule("test daily", start);
            WeeklySchedule weekly = new WeeklySchedule("test weekly", start);
            string fired = "";
            daily.OnTrigger += name => fired += name + ";";
            weekly.OnTrigger += name => fired += name + ";";
            Scheduler.AddSchedule(daily);
            Scheduler.AddSchedule(weekly);
            try
            {
                // One second before the start neither schedule is due.
                Scheduler.CheckSchedules(start.AddSeconds(-1));
                Assert.Equal("", fired);

                // At the start both fire in the order they were added; the daily schedule then
                // moves on one day and the weekly one seven days.
                Scheduler.CheckSchedules(start);
                Assert.Equal("test daily;test weekly;", fired);
                Assert.Equal(start.AddDays(1), daily.NextInvokeTime);
                Assert.Equal(start.AddDays(7), weekly.NextInvokeTime);
                Assert.Throws<SchedulerException>(() => Scheduler.AddSchedule(new DailySchedule("test past", DateTime.Now.AddMinutes(-1))));
            }
            finally
            {
                // Scheduler keeps schedules between tests, so both names are removed even when an
                // assertion fails.
                Scheduler.RemoveSchedule("test daily");
                Scheduler.RemoveSchedule("test weekly");
            }
        }

        [Fact]
        public void Start_runs_the_missed_backups_and_schedules_them_daily()
        {
            string backups = Folder("backups");
            SaveApplicationDataSettings(backups, "1", "", "");
            AddJob("Nightly", Folder("dest"), "1", "1", Folder("src"));
            // Frequency 3 is the value SaveApplicationDataSettings passes for its daily backup, so
            // the job gets the same frequency.
            Exec("UPDATE Bakup_list SET Schedule_frequency=3");
            string appData = Functions.GetApplicationDataBackup_Name();

            BackupTab.StartSchedules();
            try
            {
                // Polls for up to 100 × 100 ms, about 10 seconds, until a job records its last
                // backup date.
                for (int i = 0; i < 100 && Rows("SELECT Last_backup_date FROM Bakup_list WHERE Last_backup_date IS NOT NULL").Rows.Count == 0; i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Single(Directory.GetFiles(backups));
                Assert.Single(Directory.GetDirectories(Path.Combine(root, "dest")));

                DateTime next = Scheduler.GetSchedule(appData).NextInvokeTime;
                Assert.InRange(next, DateTime.Now, DateTime.Now.AddDays(1));
                // The job's next time must fall within five seconds before the application-data
                // time.
                Assert.InRange(Scheduler.GetSchedule("Nightly").NextInvokeTime, next.AddSeconds(-5), next);
                // Clears both outputs so that the next check counts only what the scheduled run
                // produces.
                Directory.Delete(Path.Combine(root, "dest"), true);
                Directory.CreateDirectory(Path.Combine(root, "dest"));
                File.Delete(Directory.GetFiles(backups)[0]);

                // Checking at the application-data time fires both schedules, and each must
                // produce exactly one new output.
                Scheduler.CheckSchedules(next);
                Assert.Single(Directory.GetFiles(backups));
                Assert.Single(Directory.GetDirectories(Path.Combine(root, "dest")));
                // After firing, the job's next time moves on by about a day.
                Assert.True(Scheduler.GetSchedule("Nightly").NextInvokeTime > next.AddHours(23));
            }
            finally
            {
                Scheduler.RemoveSchedule(appData);
                Scheduler.RemoveSchedule("Nightly");
            }
        }

        [Fact]
        public void A_full_backup_copies_both_source_folders()
        {
            string first = Folder("src/Letters");
            File.WriteAllText(Path.Combine(first, "a.txt"), "a");
            File.WriteAllText(Path.Combine(Folder("src/Letters/old"), "b.txt"), "b");
            File.WriteAllText(Path.Combine(Folder("src/Photos"), "c.jpg"), "c");
            // Type "1" and location "1" make a local full backup of two sources, one of which has
            // a nested subfolder.
            string job = AddJob("Documents", Folder("dest"), "1", "1", first, Path.Combine(root, "src/Photos"));

            new cls_Backup().Backup_Run(job);

            // The copy is a new folder whose name starts with the pattern below, and exactly one
            // must exist.
            string copy = Directory.GetDirectories(Path.Combine(root, "dest"), "OrgDbkp14_Docu_*").Single();
            // Each source is copied under Local_Machine/<source folder name>, with subfolders
            // kept.
            Assert.Equal("a", File.ReadAllText(Path.Combine(copy, "Local_Machine", "Letters", "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(copy, "Local_Machine", "Letters", "old", "b.txt")));
            Assert.Equal("c", File.ReadAllText(Path.Combine(copy, "Local_Machine", "Photos", "c.jpg")));
            Assert.NotEqual(DBNull.Value, Rows("SELECT Last_backup_date FROM Bakup_list").Rows[0][0]);
            Assert.False(new cls_Backup().isDriveorNotValidPath(first));
            // A second job with the same name and destination is refused with the message in
            // Functions.Msg_AlreadyExist.
            Exception refused = Assert.ThrowsAny<Exception>(() => AddJob("Documents", Path.Combine(root, "dest"), "1", "1"));
            Assert.Equal(Functions.Msg_AlreadyExist, refused.Message);
        }

        [Fact]
        public void An_incremental_backup_copies_only_the_changed_file_beside_its_earlier_copy()
        {
            string source = Folder("src/Work");
            File.WriteAllText(Path.Combine(source, "a.txt"), "old");
            File.WriteAllText(Path.Combine(source, "b.txt"), "b");
            foreach (string file in Directory.GetFiles(source))
            {
                // The files are dated an hour back, so the first run sees them as older than
                // itself.
                File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddHours(-1));
            }
            // Type "2" is an incremental job.
            string job = AddJob("Work", Folder("dest"), "2", "1", source);
            new cls_Backup().Backup_Run(job);
            // Waits more than a second so the rewrite of a.txt gets a later write time even at
            // one-second resolution.
            Thread.Sleep(1100);

            File.WriteAllText(Path.Combine(source, "a.txt"), "new");
            new cls_Backup().Backup_Run(job);

            string copies = Path.Combine(root, "dest", "OrgDbkp14_Work_Incremental", "Local_Machine", "Work");
            // Sorting the copies by content gives "new" before "old", so the check does not depend
            // on the copies' name suffixes.
            string[] versionsOfA = Directory.GetFiles(copies, "a_OrgDbkp14_*.txt").OrderBy(File.ReadAllText).ToArray();
            Assert.Equal(new[] { "new", "old" }, versionsOfA.Select(File.ReadAllText));
            // b.txt is unchanged, so only its first copy exists.
            Assert.Single(Directory.GetFiles(copies, "b_OrgDbkp14_*.txt"));
        }

        [Fact]
        public void A_backup_job_is_uploaded_to_the_FTP_server()
        {
            string ftpFolder = Folder("ftp");
            string host = StartFtpServer(ftpFolder);
            string source = Folder("src/Letters");
            File.WriteAllText(Path.Combine(Folder("src/Letters/old"), "b.txt"), "b");
            // Location "2" sends the job to FTP; the FTP columns are filled directly below, with
            // the host bound as @Host.
            string job = AddJob("Letters", Folder("dest"), "1", "2", source);
            Exec("UPDATE Bakup_list SET FTP_Host=@Host, FTP_User='user', FTP_Password='pass', FTP_Path='/'", host);

            new cls_Backup().Backup_Run(job);

            // With FTP path "/", the source folder Letters is mirrored at the top of the served
            // folder.
            Assert.Equal("b", File.ReadAllText(Path.Combine(ftpFolder, "Letters", "old", "b.txt")));
            // No pending upload and no source error rows may remain after a successful run.
            Assert.Empty(Rows("SELECT * FROM FTP_Upload_List").Rows);
            Assert.Empty(Rows("SELECT * FROM Backup_Source_Error").Rows);
        }

        [Fact]
        public void Pruning_keeps_the_number_of_full_backups_set()
        {
            string dest = Folder("dest");
            // Makes four earlier full-backup folders dated 3 to 6 days back.
            for (int day = 3; day <= 6; day++)
            {
                Directory.SetLastWriteTime(Folder("dest/OrgDbkp14_Mail_old" + day), DateTime.Now.AddDays(-day));
            }
            string job = AddJob("Mail", dest, "1", "1", Folder("src"));

            new cls_Backup().Backup_Run(job);

            string[] kept = Directory.GetDirectories(dest, "OrgDbkp14_Mail_*");
            // AddJob keeps 2, so pruning leaves two folders, one of which is the new backup.
            Assert.Equal(2, kept.Length);
            Assert.Contains(kept, d => !d.Contains("_old"));
        }

        [Fact]
        public void A_source_that_cannot_be_read_logs_its_error()
        {
            // The source folder is never created, so reading it fails.
            string missing = Path.Combine(root, "unplugged");
            string job = AddJob("Disk", Folder("dest"), "1", "1", missing);

            new cls_Backup().Backup_Run(job);

            DataTable jobs = new Backup_dbl().Bakup_List_Display();
            Assert.NotEqual(DBNull.Value, jobs.Rows[0]["Error_Status"]);
            string source = Rows("SELECT ID FROM Bakup_Source").Rows[0][0].ToString();
            // The error is stored per source ID, with the path that failed.
            DataTable errors = new Backup_dbl().Backup_Source_Error_Display(source).Tables[0];
            Assert.Equal(missing, errors.Rows.Cast<DataRow>().Single()["Error_Path"]);
        }

        private string Folder(string name)
        {
            // Creates any missing parent folders, so names such as "src/Letters" work; an existing
            // folder is reused.
            return Directory.CreateDirectory(Path.Combine(root, name)).FullName;
        }

        /// <summary>Saves a daily application-data backup keeping 2, in the way the Backup tab saves it.</summary>
        private static void SaveApplicationDataSettings(string folder, string location, string host, string ftpPath)
        {
            // The next run is two hours ahead, so saving does not make this backup due at once.
            new Backup_dbl().Backup_Application_Data_Insert_update(Functions.GetApplicationDataBackup_Name(), folder, "3",
                DateTime.Now.AddHours(2).ToString(), "2", "1", location, host, "user", "pass", "1", ftpPath);
        }

        /// <summary>Adds a job without a schedule keeping 2, with its sources, as the job dialog does.</summary>
        private static string AddJob(string name, string dest, string type, string location, params string[] sources)
        {
            Backup_dbl backup = new Backup_dbl();
            // The returned ID is needed to attach sources and to run the job.
            string id = backup.Bakup_List_Insert(name, dest, type, "0", DateTime.Now.AddHours(2).ToString(), "2", "1", location, "", "", "", "1", "/").ToString();
            foreach (string source in sources)
            {
                backup.Bakup_Source_Insert(id, source);
            }
            return id;
        }

        private static void Exec(string sql, string host = null)
        {
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + Startup.DatabaseFile))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, cnn))
            {
                // @Host is always bound, but only SQL that names it uses the value.
                cmd.Parameters.AddWithValue("@Host", host);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static DataTable Rows(string sql)
        {
            // Opens its own connection for each query, so reads see what the code under test has
            // written.
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, "Data Source=" + Startup.DatabaseFile))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>Starts Debian's pyftpdlib on a free port of 127.0.0.1 serving the folder; returns "host:port".</summary>
        private string StartFtpServer(string folder)
        {
            // Port 0 lets the system choose a free port; the probe is stopped so the FTP server
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // -w allows uploads, -d sets the served folder, and -u/-P set the credentials the
            // tests use.
            ftpServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + folder + " -u user -P pass")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            // Stderr is redirected and read asynchronously so that the child does not stall on a
            // full pipe.
            ftpServer.ErrorDataReceived += (s, e) => { };
            ftpServer.BeginErrorReadLine();
            // Tries to connect for up to about 10 seconds; a successful connect means the server
            // is accepting.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return "127.0.0.1:" + port;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("pyftpdlib did not start");
        }
    }
}
