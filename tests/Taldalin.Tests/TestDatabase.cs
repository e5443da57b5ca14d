using System.Data.SQLite;
using System.IO;

namespace Taldalin.Tests
{
    /// <summary>
    /// Gives each test an empty database made by the program's own start, and new folders and
    /// files to work on.
    /// </summary>
    public static class TestDatabase
    {
        public static void Fresh()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(Startup.DatabaseFile);
            Startup.Prepare();
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        public static string NewFile(string folder, string name)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, "x");
            return file;
        }
    }
}
