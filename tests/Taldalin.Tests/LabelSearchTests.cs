using System;
using System.Collections;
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

namespace Taldalin.Tests
{
    public class LabelSearchTests
    {
        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        private static string NewFile(string folder, string name)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, "x");
            return file;
        }

        /// <summary>"label name: file names" for every attached document, sorted.</summary>
        private static string[] Attached()
        {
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

        private static int LabelId(string name)
        {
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
            return ds.Tables[0].Rows[0][type].ToString();
        }

        private static string[] Paths(DataTable rows)
        {
            return rows.Rows.Cast<DataRow>().Select(r => Path.GetFileName(r["Path"].ToString())).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void Auto_label_verb_labels_each_folder_and_attaches_the_files_below_it()
        {
            TestDatabase.Fresh();
            string root = NewFolder();
            string sub = Directory.CreateDirectory(Path.Combine(root, "Letters")).FullName;
            NewFile(root, "a.txt");
            NewFile(sub, "b.doc");
            NewFile(sub, "c.docx");

            using (Dialogs dialogs = new Dialogs())
            {
                Startup.RunVerb(new[] { "Auto_label", root });
                Assert.Contains("Auto-label completed.", dialogs.Texts);
            }

            string top = Path.GetFileName(root);
            Assert.Equal(new[] { "Letters: b.doc,c.docx", top + ": a.txt,b.doc,c.docx" }.OrderBy(s => s, StringComparer.Ordinal), Attached());
            DataTable children = new Label_dbl().Label_Master_Display(LabelId(top)).Tables[0];
            Assert.Equal("Letters", Assert.Single(children.Rows.Cast<DataRow>())["Label_Name"]);
        }

        [Fact]
        public void Extension_filter_mode_1_takes_only_the_types_and_mode_2_all_but_them()
        {
            TestDatabase.Fresh();
            string root = NewFolder();
            foreach (string name in new[] { "a.doc", "b.docx", "c.jpg", "d.mp3" })
            {
                NewFile(root, name);
            }
            string documents = ShippedExtensions("Documents");
            int only = new Label_dbl().Label_Master_Insert("only", 0);
            int except = new Label_dbl().Label_Master_Insert("except", 0);
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            new Label_dbl().CreateAttachAdvancedLabels(new ArrayList { root }, only, documents, 1, new ArrayList(), worker);
            new Label_dbl().CreateAttachAdvancedLabels(new ArrayList { root }, except, documents, 2, new ArrayList(), worker);

            string folder = Path.GetFileName(root);
            Assert.Equal(2, new Label_dbl().Label_Master_Display_With_Label_Count().Tables[0].Select("Label_Name='" + folder + "'").Length);
            DataTable docs = new Label_dbl().Label_Master_Display_With_Label_Count().Tables[0];
            string[] attached = Attached();
            Assert.Single(attached);
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + Startup.DatabaseFile))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT LM.P_Label_ID, LD.Path FROM Label_Documents LD JOIN Label_Master LM ON LM.Label_ID=LD.Label_ID ORDER BY LD.Path", cnn))
            {
                DataTable rows = new DataTable();
                da.Fill(rows);
                Assert.Equal(new[] { "a.doc", "b.docx" }, rows.Select("P_Label_ID=" + only).Select(r => Path.GetFileName(r[1].ToString())));
                Assert.Equal(new[] { "c.jpg", "d.mp3" }, rows.Select("P_Label_ID=" + except).Select(r => Path.GetFileName(r[1].ToString())));
            }
        }
    }
}
