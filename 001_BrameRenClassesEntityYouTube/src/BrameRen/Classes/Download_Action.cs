/*
 * Integer codes for a download's stage, from checking the connection through downloading to
 * finished or failed.
 */
namespace BrameRen.Classes
{
    public static class Download_Action
    {
        public const int Checking_Connection = 1;
        public const int Waiting_For_Connection = 2;
        public const int Downloading = 3;
        public const int Downloaded = 4;
        public const int Error = 5;
    }
}
