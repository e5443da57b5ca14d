using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelriNix.Classes;
namespace MelriNix.Classes1
{
    public class GetIconTaldalin
    {
        public GetIconTaldalin()
        { }
    
    }


    class Win32
    {
        public  const uint SHGFI_ICON = 0x000000100;     // get icon
        public  const uint SHGFI_LARGEICON = 0x000000000;// get large icon
        public  const uint SHGFI_SMALLICON = 0x000000001;// get small icon  

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Counts the icons this instance has added. It matches ImageList indexes only if every
        /// image in imgList comes through this method.
        /// </summary>
        private int nIndex = 0;
        /// <summary>
        /// Returns the index the new icon took: 0 on the first call, then 1, 2 and so on; -1, with
        /// nothing added, when the shell gives no icon for the path. The list keeps its own copy,
        /// so the shell's handle is destroyed here.
        /// </summary>
        public int GetFileIcon(string strFileName, ImageList imgList)
        {
            SHFILEINFO _SHFILEINFO = new SHFILEINFO();
            IntPtr _IconIntPtr = Win32.SHGetFileInfo(

            strFileName, 0, ref _SHFILEINFO, (uint)System.Runtime.InteropServices.Marshal.SizeOf(_SHFILEINFO), 
            ( Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON));
            if (_SHFILEINFO.hIcon == IntPtr.Zero)
            {
                return -1;
            }
            imgList.Images.Add(System.Drawing.Icon.FromHandle(_SHFILEINFO.hIcon));
            Win32.DestroyIcon(_SHFILEINFO.hIcon);
            return nIndex++;


        }
    }
   
}
