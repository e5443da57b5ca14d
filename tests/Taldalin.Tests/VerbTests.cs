using System.Data;
using System.IO;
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
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(folder, "notes.txt");
            File.WriteAllText(file, "x");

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
