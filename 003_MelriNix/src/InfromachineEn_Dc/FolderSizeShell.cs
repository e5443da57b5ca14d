using System;
using System.IO;

namespace InfromachineEn_Dc
{
    /// <summary>
    /// Size and free space, in bytes, of the drive that holds a path.
    /// </summary>
    public class FolderSizeShell : IDisposable
    {
        public long GetTotal_Drive_Space(string strPath)
        {
            return Drive(strPath).TotalSize;
        }

        public long GetAvailabelSpace(string strPath)
        {
            return Drive(strPath).AvailableFreeSpace;
        }

        /// <summary>The mounted drive whose root is the longest prefix of the path.</summary>
        private static DriveInfo Drive(string strPath)
        {
            string full = Path.GetFullPath(strPath);
            DriveInfo best = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (full.StartsWith(drive.Name, StringComparison.OrdinalIgnoreCase) && (best == null || drive.Name.Length > best.Name.Length))
                {
                    best = drive;
                }
            }
            return best ?? new DriveInfo(full);
        }

        public void Dispose()
        {
        }
    }
}
