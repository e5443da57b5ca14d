/*
 * Tests auto-labelling of folders, label and keyword search, tags that follow rename, move and
 * delete, and importing labels from XML. Tag attaches labels, bookmarks and comments through
 * cls_Label. Results are checked through LabelsTab and Label_dbl, and also straight against the
 * SQLite file. Attached and LabelTree turn Label_Documents and Label_Master into sorted strings,
 * so a whole database state can be compared with one Assert.Equal. The import tests write labels
 * exports, application backups and sync files to XML, then feed them to ImportLabelsDialog,
 * polling until its tree has loaded. Every test starts from TestDatabase.Fresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelriNix.Classes;
using MelriNix.Classes.dbLayer;
using Taldalin.Forms;
using Xunit;
using static Taldalin.Tests.TestDatabase;

namespace Taldalin.Tests
{
    public class LabelSearchTests
    {
        /// <summary>"label name: file names" for every attached document, sorted.</summary>
        private static string[] Attached()
        {
            // Rows are grouped by label name, so two labels that share a name merge into one
            // entry. File names are sorted within an entry, so Letters holding c.docx and b.doc
            // becomes "Letters: b.doc,c.docx", and the entries are then sorted ordinally.
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + Startup.DatabaseFile))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT LM.Label_Name, LD.Path FROM Label_Documents LD JOIN Label_Master LM ON LM.Label_ID=LD.Label_ID", cnn))
            {
                DataTable rows = new DataTable();
                da.Fill(rows);
                return rows.Rows.Cast<DataRow>().GroupBy(r => r[0].ToString())
                    .Select(g => g.Key + ": " + string.Join(",", g.Select(r => Path.GetFileName(r[1].ToString())).OrderBy(n => n, StringComparer.Ordinal)))
                    .OrderBy(s => s, StringComparer.Ordinal).ToArray();
            }
        }

        /// <summary>
        /// Walks depth first over every descendant, each parent before its children, so a control
        /// can be found however deeply the form nests it.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        private static int LabelId(string name)
        {
            // Takes the first label with that name. If none exists, indexing the empty result
            // throws IndexOutOfRangeException.
            return Convert.ToInt32(new Label_dbl().Label_Master_Display_With_Label_Count().Tables[0].Select("Label_Name='" + name + "'")[0]["Label_ID"]);
        }

        /// <summary>
        /// A type's patterns from the shipped File_Extension_list.xml, read as cls_Label reads it
        /// (which looks beside the test host, not beside the program, under a test).
        /// </summary>
        private static string ShippedExtensions(string type)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(Path.Combine(Startup.ProgramFolder, "File_Extension_list.xml"));
            // Each file type is a column of the first row, and its value is the pattern string
            // handed to CreateAttachAdvancedLabels.
            return ds.Tables[0].Rows[0][type].ToString();
        }

        private static string[] Paths(DataTable rows)
        {
            // Keeps only file names and sorts them ordinally, so comparisons do not depend on the
            // order the search returns rows in.
            return rows.Rows.Cast<DataRow>().Select(r => Path.GetFileName(r["Path"].ToString())).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void Auto_label_verb_labels_each_folder_and_attaches_the_files_below_it()
        {
            TestDatabase.Fresh();
            string root = NewFolder();
            // a.txt sits directly in root, while b.doc and c.docx sit in the subfolder Letters.
            string sub = Directory.CreateDirectory(Path.Combine(root, "Letters")).FullName;
            NewFile(root, "a.txt");
            NewFile(sub, "b.doc");
            NewFile(sub, "c.docx");

            // Projects is the label the picker dialog will choose as parent for the new folder
            // labels.
            int projects = new Label_dbl().Label_Master_Insert("Projects", 0);

            using (Dialogs dialogs = new Dialogs())
            {
                // Runs on the dialog the verb opens. It selects the Projects node by its name,
                // which is the label id, and then clicks the form's accept button.
                dialogs.Answer = form =>
                {
                    TreeView labels = Controls(form).OfType<TreeView>().Single();
                    labels.SelectedNode = labels.Nodes.Find(projects.ToString(), true)[0];
                    ((Button)form.AcceptButton).PerformClick();
                };
                Startup.RunVerb(new[] { "Auto_label", root });
                Assert.Contains("Auto-label completed.", dialogs.Texts);
            }

            string top = Path.GetFileName(root);
            // The root folder's label collects the files of the whole tree, while Letters gets
            // only its own two files.
            Assert.Equal(new[] { "Letters: b.doc,c.docx", top + ": a.txt,b.doc,c.docx" }.OrderBy(s => s, StringComparer.Ordinal), Attached());
            // The labels mirror the folders: the root folder's label goes under Projects, and
            // Letters goes under the root folder's label.
            Assert.Equal(new[] { "Projects", "Projects/" + top, top + "/Letters" }.OrderBy(s => s, StringComparer.Ordinal), LabelTree());
        }

        [Fact]
        public void Extension_filter_mode_1_takes_only_the_types_and_mode_2_all_but_them()
        {
            TestDatabase.Fresh();
            string root = NewFolder();
            foreach (string name in new[] { "a.doc", "b.docx", "c.jpg", "d.mp3", "e" })
            {
                NewFile(root, name);
            }
            string documents = ShippedExtensions("Documents");
            int only = new Label_dbl().Label_Master_Insert("only", 0);
            int except = new Label_dbl().Label_Master_Insert("except", 0);
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            // Mode 1 attaches only the files that match the Documents patterns. Mode 2 attaches
            // every other file, including e, which has no extension.
            new Label_dbl().CreateAttachAdvancedLabels(new ArrayList { root }, only, documents, 1, new ArrayList(), worker);
            new Label_dbl().CreateAttachAdvancedLabels(new ArrayList { root }, except, documents, 2, new ArrayList(), worker);

            string folder = Path.GetFileName(root);
            // Each run creates its own label named after the folder, so two labels carry that
            // name, one under only and one under except.
            Assert.Equal(2, new Label_dbl().Label_Master_Display_With_Label_Count().Tables[0].Select("Label_Name='" + folder + "'").Length);
            DataTable docs = new Label_dbl().Label_Master_Display_With_Label_Count().Tables[0];
            string[] attached = Attached();
            // Attached groups by name, so both folder labels merge into a single entry.
            Assert.Single(attached);
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + Startup.DatabaseFile))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT LM.P_Label_ID, LD.Path FROM Label_Documents LD JOIN Label_Master LM ON LM.Label_ID=LD.Label_ID ORDER BY LD.Path", cnn))
            {
                DataTable rows = new DataTable();
                da.Fill(rows);
                // Joining each attachment to its label's parent separates the two runs. Rows whose
                // parent is only come from mode 1, and rows whose parent is except come from mode
                // 2.
                Assert.Equal(new[] { "a.doc", "b.docx" }, rows.Select("P_Label_ID=" + only).Select(r => Path.GetFileName(r[1].ToString())));
                Assert.Equal(new[] { "c.jpg", "d.mp3", "e" }, rows.Select("P_Label_ID=" + except).Select(r => Path.GetFileName(r[1].ToString())));
            }
        }

        /// <summary>Attaches the labels (made when missing), a bookmark and a comment to a file.</summary>
        private static void Tag(string file, string[] labels, bool bookmark, string comment)
        {
            // Looks each label up by name and inserts it at the top when it is missing. Paths are
            // passed as "path|1", the form cls_Label takes here.
            cls_Label tags = new cls_Label();
            foreach (string label in labels)
            {
                int id = new Label_dbl().Label_Master_Display_With_Label_Count().Tables[0].Select("Label_Name='" + label + "'").Length == 0
                    ? new Label_dbl().Label_Master_Insert(label, 0) : LabelId(label);
                tags.Attach_Personal_Label(new ArrayList { file + "|1" }, new ArrayList { id.ToString() });
            }
            if (bookmark)
            {
                tags.Attach_Bookmarks(new ArrayList { file + "|1" });
            }
            if (comment != null)
            {
                tags.Attach_Personal_Comments(new ArrayList { file + "|1" }, comment);
            }
        }

        [Fact]
        public void Search_finds_documents_by_label_and_by_keyword_and_shows_latest_and_details()
        {
            TestDatabase.Fresh();
            string folder = NewFolder();
            string invoice = NewFile(folder, "invoice.pdf");
            string letter = NewFile(folder, "letter.doc");
            Tag(invoice, new[] { "Tax" }, true, "paid in March");
            Tag(letter, new[] { "Family" }, false, "birthday letter");
            LabelsTab tab = new LabelsTab();

            // As the AND/OR test below shows, true in the seventh argument matches any of the
            // labels and true in the eighth matches any of the keywords.
            Assert.Equal(new[] { "invoice.pdf" }, Paths(tab.SearchDocuments(LabelId("Tax").ToString(), false, false, "", "", new ArrayList(), true, true)));
            // The third argument turns keyword search on. Only letter.doc has "birthday" in its
            // comment.
            Assert.Equal(new[] { "letter.doc" }, Paths(tab.SearchDocuments("", false, true, "birthday", "", new ArrayList(), true, true)));
            // Both tagged documents are listed, whatever label they carry.
            Assert.Equal(new[] { "invoice.pdf", "letter.doc" }, Paths(tab.SearchShowLatest()));

            // t0 lists the labels and t2 the comments. Each table must hold exactly one row for
            // the invoice.
            DataSet details = tab.SearchShowDetails(invoice);
            Assert.Equal("Tax", Assert.Single(details.Tables["t0"].Rows.Cast<DataRow>())["Label_Name"]);
            Assert.Single(details.Tables["t1"].Rows);
            Assert.Equal("paid in March", Assert.Single(details.Tables["t2"].Rows.Cast<DataRow>())["Comments"]);
        }

        [Fact]
        public void Labels_and_keywords_match_all_with_AND_and_any_with_OR()
        {
            TestDatabase.Fresh();
            string folder = NewFolder();
            Tag(NewFile(folder, "both.txt"), new[] { "Red", "Green" }, false, "red apple green pear");
            Tag(NewFile(folder, "red.txt"), new[] { "Red" }, false, "red apple");
            LabelsTab tab = new LabelsTab();
            // Label ids are passed as one comma-separated string.
            string ids = LabelId("Red") + "," + LabelId("Green");

            // Any-label matching returns both files. The AND form on the next line keeps only
            // both.txt, which carries Red and Green together.
            Assert.Equal(new[] { "both.txt", "red.txt" }, Paths(tab.SearchDocuments(ids, false, false, "", "", new ArrayList(), true, true)));
            Assert.Equal(new[] { "both.txt" }, Paths(tab.SearchDocuments(ids, false, false, "", "", new ArrayList(), false, true)));
            // red.txt matches on "apple" alone, but with all-keyword matching only both.txt holds
            // both "apple" and "pear".
            Assert.Equal(new[] { "both.txt", "red.txt" }, Paths(tab.SearchDocuments("", false, true, "apple,pear", "", new ArrayList(), true, true)));
            Assert.Equal(new[] { "both.txt" }, Paths(tab.SearchDocuments("", false, true, "apple,pear", "", new ArrayList(), true, false)));
        }

        [Fact]
        public void A_search_with_nothing_to_search_by_finds_nothing()
        {
            TestDatabase.Fresh();
            Tag(NewFile(NewFolder(), "a.txt"), new[] { "Work" }, false, "apple");
            LabelsTab tab = new LabelsTab();

            Assert.Empty(tab.SearchDocuments("", false, false, "", "", new ArrayList(), true, true).Rows);
            // The keyword is ignored while the third argument is false, so with no label either,
            // the search returns nothing.
            Assert.Empty(tab.SearchDocuments("", false, false, "apple", "", new ArrayList(), true, true).Rows);
        }

        [Fact]
        public void A_folder_or_an_extension_alone_searches_the_labelled_documents()
        {
            TestDatabase.Fresh();
            string folder = NewFolder();
            string other = NewFolder();
            Tag(NewFile(folder, "a.doc"), new[] { "Work" }, false, null);
            Tag(NewFile(folder, "b.pdf"), new[] { "Work" }, false, null);
            Tag(NewFile(other, "c.doc"), new[] { "Home" }, false, null);

            // A folder alone returns the labelled documents inside it, leaving out c.doc, which
            // sits in the other folder.
            Assert.Equal(new[] { "a.doc", "b.pdf" }, Paths(new LabelsTab().SearchDocuments("", false, false, "", folder, new ArrayList(), true, true)));
            // Extensions are passed as quoted values. 'doc' matches documents in both folders but
            // not b.pdf.
            Assert.Equal(new[] { "a.doc", "c.doc" }, Paths(new Label_dbl().Document_Search("", false, false, "", "", "'doc'", true, true).Tables[0]));
        }

        [Fact]
        public void Tags_follow_a_renamed_or_moved_file_or_folder_and_go_with_a_deleted_one()
        {
            TestDatabase.Fresh();
            string folder = Directory.CreateDirectory(Path.Combine(NewFolder(), "proj")).FullName;
            string target = NewFolder();
            string file = NewFile(folder, "draft.txt");
            Tag(file, new[] { "Novel" }, true, "chapter one");
            LabelsTab tab = new LabelsTab();
            List<string> siblings = new List<string>();
            // For a path P, this tags two decoys with Keep: g.txt in a new folder named P plus
            // "2", and a file named P plus ".txt" beside P. Both paths begin with P's text, so the
            // last assertion fails if rename, move or delete treat a path that merely starts with
            // P as being inside P.
            Action<string> besides = path =>
            {
                foreach (string sibling in new[] { NewFile(Directory.CreateDirectory(path + "2").FullName, "g.txt"), NewFile(Path.GetDirectoryName(path), Path.GetFileName(path) + ".txt") })
                {
                    Tag(sibling, new[] { "Keep" }, false, null);
                    siblings.Add(sibling);
                }
            };

            // Only the base name is given, and the extension is kept.
            string renamed = tab.SearchRename(file, "final");
            Assert.Equal(Path.Combine(folder, "final.txt"), renamed);
            Assert.True(File.Exists(renamed));
            // No labels stay on the old path after the rename.
            Assert.Empty(tab.SearchShowDetails(file).Tables["t0"].Rows);
            DataSet details = tab.SearchShowDetails(renamed);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { details.Tables["t0"].Rows.Count, details.Tables["t1"].Rows.Count, details.Tables["t2"].Rows.Count });

            // Decoys are made around proj before it is renamed to project, and around project
            // before it is moved.
            besides(folder);
            folder = tab.SearchRename(folder, "project");
            besides(folder);
            string moved = tab.SearchMove(folder, target);
            string movedFile = Path.Combine(moved, "final.txt");
            Assert.True(File.Exists(movedFile));
            Assert.Equal("Novel", Assert.Single(tab.SearchShowDetails(movedFile).Tables["t0"].Rows.Cast<DataRow>())["Label_Name"]);

            besides(moved);
            // Answers the delete confirmation with Yes.
            using (new Dialogs(DialogResult.Yes))
            {
                Assert.True(tab.SearchDelete(moved));
            }
            Assert.False(Directory.Exists(moved));
            // The latest list must hold exactly the six decoys. That proves the draft's tags left
            // with the deleted folder and that no decoy lost its own tag.
            Assert.Equal(siblings.OrderBy(n => n, StringComparer.Ordinal), tab.SearchShowLatest().Rows.Cast<DataRow>().Select(r => r["Path"].ToString()).OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>Every label as "parent/name" ("name" at the top), sorted.</summary>
        private static string[] LabelTree()
        {
            // In SQLite, concatenating with NULL gives NULL, so a top-level label, which has no
            // parent row, gets an empty prefix from IFNULL. Rome under Trips becomes "Trips/Rome".
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + Startup.DatabaseFile))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT IFNULL(P.Label_Name || '/', '') || L.Label_Name FROM Label_Master L LEFT JOIN Label_Master P ON P.Label_ID=L.P_Label_ID", cnn))
            {
                DataTable rows = new DataTable();
                da.Fill(rows);
                return rows.Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            }
        }

        /// <summary>Loads the file in the dialog and waits until its labels are in the tree.</summary>
        private static void Load(ImportLabelsDialog dialog, string file)
        {
            dialog.LoadXml(file);
            // The loop pumps the message queue, so work the dialog does on that queue can finish.
            // After ten seconds it gives up without failing, and the assertions that follow report
            // the problem.
            DateTime until = DateTime.Now.AddSeconds(10);
            while ((dialog.Loading || dialog.XmlTree.Nodes.Count == 0) && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void Import_merges_the_ticked_labels_of_a_labels_export_under_the_chosen_label()
        {
            TestDatabase.Fresh();
            int archive = new Label_dbl().Label_Master_Insert("Archive", 0);
            // The export holds Work, then Clients under it, then Acme under Clients, with Home at
            // the top. A parent id of 0 marks a top-level label.
            DataTable labels = new DataTable("Labels");
            labels.Columns.Add("Label_ID", typeof(int));
            labels.Columns.Add("Label_Name");
            labels.Columns.Add("P_Label_ID", typeof(int));
            labels.Rows.Add(1, "Work", 0);
            labels.Rows.Add(2, "Clients", 1);
            labels.Rows.Add(3, "Acme", 2);
            labels.Rows.Add(4, "Home", 0);
            DataSet export = new DataSet("Export");
            export.Tables.Add(labels);
            string file = Path.Combine(NewFolder(), "labels.xml");
            export.WriteXml(file);

            using (ImportLabelsDialog dialog = new ImportLabelsDialog())
            {
                Load(dialog, file);
                // The root node shows the table name with its row count.
                Assert.Equal("Labels(4)", dialog.XmlTree.Nodes[0].Text);
                // Tree nodes are named by their export ids, so "2" finds Clients.
                TreeNode clients = dialog.XmlTree.Nodes.Find("2", true)[0];
                Assert.Equal("Acme", clients.Nodes[0].Text);
                clients.Checked = true;
                // The handler is called directly with a mouse action, as a user's tick would raise
                // it.
                dialog.XmlTree_AfterCheck(dialog.XmlTree, new TreeViewEventArgs(clients, TreeViewAction.ByMouse));
                dialog.ImportUnder(archive);
            }

            // Only the ticked Clients and its sub-label Acme come in under Archive. Work and Home
            // are not imported.
            Assert.Equal(new[] { "Archive", "Archive/Clients", "Clients/Acme" }, LabelTree());
        }

        [Fact]
        public void Import_reads_an_application_data_backup_and_a_sync_file()
        {
            TestDatabase.Fresh();
            // Rome is created under Trips, and the backup written next records that tree.
            new Label_dbl().Label_Master_Insert("Rome", new Label_dbl().Label_Master_Insert("Trips", 0));
            string folder = NewFolder();
            string backup = Path.Combine(folder, "backup.xml");
            new Backup_dbl().Application_Backup().WriteXml(backup, XmlWriteMode.WriteSchema);
            DataSet sync = new cls_SyncManager().SyncCreateTable(new DataSet("Sync"));
            // Columns are given in order: id, name, parent as text, and time. Jazz names Music as
            // its parent, and the detail row attaches a path to Jazz.
            sync.Tables["LabelMaster"].Rows.Add(7, "Music", "0", DateTime.Now);
            sync.Tables["LabelMaster"].Rows.Add(8, "Jazz", "7", DateTime.Now);
            sync.Tables["LabelDetails"].Rows.Add(1, 1, "/x/song.mp3", "8", DateTime.Now);
            string synced = Path.Combine(folder, "sync.xml");
            sync.WriteXml(synced);
            // The database is wiped again, so both labels trees must come back from the files
            // alone.
            TestDatabase.Fresh();

            using (ImportLabelsDialog dialog = new ImportLabelsDialog())
            {
                Load(dialog, backup);
                // Passing 0 imports at the top level.
                dialog.ImportUnder(0);
                Load(dialog, synced);
                dialog.ImportUnder(0);
            }

            Assert.Equal(new[] { "Music", "Music/Jazz", "Trips", "Trips/Rome" }, LabelTree());
        }
    }
}
