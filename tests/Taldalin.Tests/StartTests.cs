/*
 * Checks that the program's own start, run through TestDatabase.Fresh, builds a SQLite database
 * with the expected tables and columns, and that a label inserted through Label_dbl reads back.
 */
using System.Data;
using System.Data.SQLite;
using MelriNix.Classes.dbLayer;
using Xunit;

namespace Taldalin.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_creates_the_database_with_its_tables()
        {
            TestDatabase.Fresh();

            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + Startup.DatabaseFile))
            {
                cnn.Open();
                // Tables named sqlite_ are SQLite's internal ones, such as sqlite_sequence, so
                // only the program's 28 tables are counted.
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'", cnn))
                {
                    Assert.Equal(28L, cmd.ExecuteScalar());
                }
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM pragma_table_info('Download_List') WHERE name='ErrorMsg'", cnn))
                {
                    Assert.Equal(1L, cmd.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void A_label_reads_back_after_insert()
        {
            TestDatabase.Fresh();
            Label_dbl labels = new Label_dbl();

            // The second argument is the parent label's id; here it is 0, where Tag in the sync
            // tests passes an id returned by an earlier insert.
            labels.Label_Master_Insert("Invoices", 0);

            DataTable shown = labels.Label_Master_Display().Tables[0];
            Assert.Single(shown.Rows);
            Assert.Equal("Invoices", shown.Rows[0]["Label_Name"]);
        }
    }
}
