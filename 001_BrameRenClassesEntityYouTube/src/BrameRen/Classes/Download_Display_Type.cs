/*
 * Integer codes for which group of downloads to show: pending, downloaded, error, archives or
 * bookmarks.
 */
namespace BrameRen.Classes
{
    public static class Download_Display_Type
    {
        public const int Pending = 1;
        public const int Downloaded = 2;
        public const int Error = 3;
        public const int Archives = 4;
        public const int Bookmarks = 5;
    }
}
