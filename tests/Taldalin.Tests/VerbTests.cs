/*
 * Runs the Bookmark verb with one file and one folder on a fresh database. It expects the success
 * message among the captured dialog texts and checks that both paths land as two bookmark rows.
 */
using System.Data;
using MelriNix.Classes.dbLayer;
using Xunit;

namespace Taldalin.Tests
{
    public class VerbTests
    {
        [Fact]
        public void Bookmark_verb_bookmarks_the_given_file_and_folder()
        {
            TestDatabase.Fresh();
            string folder = TestDatabase.NewFolder();
            string file = TestDatabase.NewFile(folder, "notes.txt");

            using (Dialogs dialogs = new Dialogs())
            {
                Startup.RunVerb(new[] { "Bookmark", file, folder });
                Assert.Contains("Successfully bookmarked", dialogs.Texts);
            }

            DataTable rows = new Label_dbl().Bookmarks_Display().Tables[0];
            Assert.Equal(2, rows.Rows.Count);
        }
    }
}
