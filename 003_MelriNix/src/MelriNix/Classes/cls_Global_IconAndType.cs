using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace MelriNix.Classes
{
    public class GetIconTaldalin
    {
        public GetIconTaldalin()
        { }
    
    }


    /// <summary>
    /// The icon-list part of Win32; its shell constants and imports are in cls_Folder.cs.
    /// </summary>
    partial class Win32
    {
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
