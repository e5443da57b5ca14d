using System.Data.SQLite;
using System.IO;

namespace Taldalin.Tests
{
    /// <summary>
    /// Gives each test an empty database made by the program's own start.
    /// </summary>
    public static class TestDatabase
    {
        public static void Fresh()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(Startup.DatabaseFile);
            Startup.Prepare();
        }
    }
}
