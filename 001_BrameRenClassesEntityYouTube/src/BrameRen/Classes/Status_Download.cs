/*
 * Integer codes for a download's recorded status: added, downloaded or error.
 */
namespace BrameRen.Classes
{
    
    public static class Status_Download
    {
        public const int Added = 1;
        public const int Downloaded = 2;
        public const int Error = 3;
    }
}
