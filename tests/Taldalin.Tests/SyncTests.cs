/*
 * Runs folder sync jobs end to end. Each test rebuilds the database, writes files into new temp
 * folders, stores a job through cls_SyncManager and runs it with SyncTab.SyncJob, then inspects
 * the folders, the job row and the tags. Sync both inserts and runs a job, while Run re-reads an
 * existing job by ID and runs it again, so later runs see renames, deletes and new destinations.
 * Tag and AssertTagged are a pair: one attaches a child label, a comment and a bookmark to a file,
 * and the other checks all three on a synced copy.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using MelriNix.Classes;
using MelriNix.Classes.dbLayer;
using Taldalin.Forms;
using Xunit;
using static Taldalin.Tests.TestDatabase;

namespace Taldalin.Tests
{
    public class SyncTests
    {
        /// <summary>
        /// Creates any missing subfolders in name first, so names like sub/scan.png work, and
        /// returns the full path so it can be passed on to SetLastWriteTime or Tag.
        /// </summary>
        private static string Write(string folder, string name, string text)
        {
            string file = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>Adds a job as the Sync tab's dialog does and runs it as Sync now does.</summary>
        private static DataRow Sync(string source, string destination, int syncOption, int filterFormat, string others,
            int dateType = 0, object from = null, object to = null, bool tags = false)
        {
            cls_SyncManager sm = new cls_SyncManager();
            // The returned id is the new job's key. An empty others turns off the flag just before
            // it, and tags fills three positions at once.
            int id = sm.Sync_List_Insert(source, destination, syncOption, filterFormat, false, false, false, false, false, false, false,
                others != "", others, dateType, from, to, tags, tags, tags, true);
            return Run(id);
        }

        private static DataRow Run(int id)
        {
            // Selects the job row by ID from a fresh view, runs it on the calling thread, then
            // reads the row again so that fields such as LastSyncDate show the run's result.
            DataRow job = new cls_SyncManager().Sync_List_View("Sync_List.ID", "ASC").Tables[0].Select("ID=" + id)[0];
            // The worker is never started and only carries progress reports; WorkerReportsProgress
            // must be true or ReportProgress throws.
            SyncTab.SyncJob(job, new BackgroundWorker { WorkerReportsProgress = true });
            return new cls_SyncManager().Sync_List_View("Sync_List.ID", "ASC").Tables[0].Select("ID=" + id)[0];
        }

        /// <summary>
        /// Each call inserts a new parent label with a child Project under it, so tagging three
        /// files makes three Project labels.
        /// </summary>
        private static void Tag(string file, string parent = "Work")
        {
            Label_dbl labels = new Label_dbl();
            int work = labels.Label_Master_Insert(parent, 0);
            labels.Attach_Personal_Label(labels.Label_Master_Insert("Project", work).ToString(), file, "1");
            labels.Attach_Personal_Comments("check this", file, "1");
            labels.Attach_Bookmarks(file, "1");
        }

        private static void AssertTagged(string file)
        {
            // Tables 0, 1 and 2 are read as the bookmark count, the comments and the labels.
            // Single fails if Project is attached twice.
            DataSet details = new Label_dbl().GetDocDetailsBokmark_Comment_Label(file);
            Assert.Equal(1, Convert.ToInt32(details.Tables[0].Rows[0][0]));
            Assert.Equal("check this", details.Tables[1].Rows[0]["Comments"]);
            Assert.Equal("Project", details.Tables[2].Rows.Cast<DataRow>().Single()["Label_Name"]);
        }

        [Fact]
        public void One_way_sync_copies_the_chosen_kinds_only()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), destination = NewFolder();
            Write(source, "photo.jpg", "p");
            Write(source, Path.Combine("sub", "scan.png"), "s");
            Write(source, "notes.txt", "n");
            Write(destination, "mine.jpg", "m");

            // Option 0 is one-way and filter 1 keeps only the listed kinds. The list mixes .jpg
            // and png, so both forms must be accepted.
            DataRow job = Sync(source, destination, 0, 1, ".jpg, png");

            Assert.True(File.Exists(Path.Combine(destination, "photo.jpg")));
            Assert.True(File.Exists(Path.Combine(destination, "sub", "scan.png")));
            Assert.False(File.Exists(Path.Combine(destination, "notes.txt")));
            // Because the sync is one-way, the destination's own mine.jpg is not copied back.
            Assert.False(File.Exists(Path.Combine(source, "mine.jpg")));
            foreach (string folder in new[] { source, destination })
            {
                // Both sides get the marker file and the metadata file.
                Assert.True(File.Exists(Path.Combine(folder, "TaldalinFile.ID")));
                Assert.True(File.Exists(Path.Combine(folder, "filesync.metadata")));
            }
            Assert.NotEqual(DBNull.Value, job["LastSyncDate"]);
        }

        [Fact]
        public void A_new_destination_gets_every_file_and_each_destination_gets_every_delete_and_rename()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), first = NewFolder(), second = NewFolder();
            Write(source, "a.txt", "a");
            Write(source, "p.txt", "p");
            Write(source, "q.txt", "q");
            Write(source, Path.Combine("clash", "f.txt"), "f");
            DataRow firstJob = Sync(source, first, 0, 0, "");
            Write(second, "clash", "blocks the folder");

            DataRow job = Sync(source, second, 0, 0, "");
            // The other files still arrive despite the blocked folder; once the blocker is
            // deleted, a rerun fills in f.txt.
            Assert.Equal("a", File.ReadAllText(Path.Combine(second, "a.txt")));
            File.Delete(Path.Combine(second, "clash"));
            Run(Convert.ToInt32(job["ID"]));
            Assert.Equal("f", File.ReadAllText(Path.Combine(second, "clash", "f.txt")));

            File.Delete(Path.Combine(source, "p.txt"));
            File.Move(Path.Combine(source, "q.txt"), Path.Combine(source, "q2.txt"));
            // Each job runs once after the delete and rename, and both destinations must end with
            // exactly a.txt and q2.txt.
            Run(Convert.ToInt32(firstJob["ID"]));
            Run(Convert.ToInt32(job["ID"]));
            foreach (string destination in new[] { first, second })
            {
                Assert.Equal(new[] { "a.txt", "q2.txt" }, Directory.GetFiles(destination, "?*.txt").Select(Path.GetFileName).OrderBy(n => n));
            }
        }

        [Fact]
        public void Two_way_sync_leaves_out_the_excluded_kinds_and_the_newer_copy_wins()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), destination = NewFolder();
            Write(source, "a.txt", "a");
            Write(destination, "b.txt", "b");
            Write(destination, "trace.log", "l");
            File.SetLastWriteTime(Write(source, "both.txt", "old"), DateTime.Now.AddDays(-1));
            Write(destination, "both.txt", "new");

            // Option 1 is two-way and filter 2 excludes the listed kinds. both.txt is a day older
            // on the source, so the destination's new content must win on both sides.
            Sync(source, destination, 1, 2, ".log");

            Assert.Equal("a", File.ReadAllText(Path.Combine(destination, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(source, "b.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(source, "both.txt")));
            Assert.False(File.Exists(Path.Combine(source, "trace.log")));
        }

        [Fact]
        public void Date_filter_syncs_only_files_modified_in_the_range()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), destination = NewFolder();
            Write(source, "new.txt", "n");
            File.SetLastWriteTime(Write(source, "old.txt", "o"), new DateTime(2001, 5, 1));

            // Date type 1 limits the sync to the last seven days through today, and old.txt's
            // write time is set well outside that range.
            Sync(source, destination, 0, 0, "", 1, DateTime.Today.AddDays(-7), DateTime.Today);

            Assert.True(File.Exists(Path.Combine(destination, "new.txt")));
            Assert.False(File.Exists(Path.Combine(destination, "old.txt")));
        }

        [Fact]
        public void Labels_comment_and_bookmark_arrive_on_the_destination_copy_once()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), destination = NewFolder();
            Tag(Write(source, "report.txt", "r"));

            DataRow job = Sync(source, destination, 0, 0, "", tags: true);
            // This count is taken after the first run; the second run must add no labels and leave
            // a single ORGSync*.xml.
            int labelCount = new Label_dbl().Label_Master_Display_Without_Count().Tables[0].Rows.Count;
            Run(Convert.ToInt32(job["ID"]));

            AssertTagged(Path.Combine(destination, "report.txt"));
            Assert.Equal(labelCount, new Label_dbl().Label_Master_Display_Without_Count().Tables[0].Rows.Count);
            Assert.Single(Directory.GetFiles(destination, "ORGSync*.xml"));
        }

        [Fact]
        public void A_file_renamed_between_two_runs_keeps_its_tags()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), destination = NewFolder();
            Tag(Write(source, "draft.txt", "d"));
            // draft.txt.bak shares draft.txt's prefix. After the rename it keeps its own tags, and
            // final.txt.bak must get no labels.
            Tag(Write(source, "draft.txt.bak", "b"), "Old");
            Tag(Write(source, "notes.txt", "n"), "Notes");
            DataRow job = Sync(source, destination, 0, 0, "", tags: true);

            File.Move(Path.Combine(source, "draft.txt"), Path.Combine(source, "final.txt"));
            // The new name contains &, a character that XML must escape.
            File.Move(Path.Combine(source, "notes.txt"), Path.Combine(source, "notes & more.txt"));
            Run(Convert.ToInt32(job["ID"]));

            Assert.False(File.Exists(Path.Combine(destination, "draft.txt")));
            AssertTagged(Path.Combine(destination, "final.txt"));
            AssertTagged(Path.Combine(destination, "notes & more.txt"));
            AssertTagged(Path.Combine(destination, "draft.txt.bak"));
            Assert.Equal(0, new Label_dbl().GetDocDetailsBokmark_Comment_Label(Path.Combine(destination, "final.txt.bak")).Tables[2].Rows.Count);

            // Wiping the database leaves only what the destination holds, so Extract_synced_tags
            // must restore the tags of the renamed copies.
            TestDatabase.Fresh();
            using (new Dialogs())
            {
                Startup.RunVerb(new[] { "Extract_synced_tags", destination });
            }
            AssertTagged(Path.Combine(destination, "final.txt"));
            AssertTagged(Path.Combine(destination, "notes & more.txt"));
        }

        [Fact]
        public void Extract_synced_tags_takes_in_the_tags_of_a_synced_folder()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), copy = NewFolder();
            Tag(Write(source, "plan.txt", "p"));
            // Writes the source's tag descriptors into copy without syncing any files; plan.txt is
            // written afterwards so the tags have a file to attach to.
            new cls_SyncManager().Sync_Descriptors_Generate_XML_On_Desctination(source + "/", copy + "/", true, true, true);
            Write(copy, "plan.txt", "p");

            using (Dialogs dialogs = new Dialogs())
            {
                Startup.RunVerb(new[] { "Extract_synced_tags", copy });
                // The verb's message is expected to name the folder it read.
                Assert.Contains(dialogs.Texts, t => t.Contains(copy));
            }

            AssertTagged(Path.Combine(copy, "plan.txt"));
        }
    }
}
