using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;


namespace MelriNix.Classes
{
    partial class Win32
    {
        /// <summary>
        /// SHGFI_ICON must be set for hIcon to be filled. SHGFI_LARGEICON is zero, so large is the
        /// default unless SHGFI_SMALLICON is added.
        /// </summary>
        public const uint SHGFI_ICON = 0x000000100;     // get icon
        public const uint SHGFI_LARGEICON = 0x000000000;// get large icon
        public const uint SHGFI_SMALLICON = 0x000000001;// get small icon  

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath,
        uint dwFileAttributes,
        ref SHFILEINFO psfi,
        uint cbSizeFileInfo,
        uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

    }
    /// <summary>
    /// The shell's file information record, laid out as SHGetFileInfo fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
    public class cls_Manage_files : MiddleTire
    {
        /// <summary>
        /// Returns the small shell icon for strpath. If the path cannot be resolved, hIcon stays
        /// zero and Icon.FromHandle throws. The icon returned is a copy, so the shell's handle is
        /// destroyed here.
        /// </summary>
        public System.Drawing.Icon Get_icon_FromFile(string strpath)
        {
            SHFILEINFO _SHFILEINFO = new SHFILEINFO();
            IntPtr _IconIntPtr = Win32.SHGetFileInfo(

                strpath, 0, ref _SHFILEINFO, (uint)System.Runtime.InteropServices.Marshal.SizeOf(_SHFILEINFO),
                (Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON));

            System.Drawing.Icon _Icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(_SHFILEINFO.hIcon).Clone();
            Win32.DestroyIcon(_SHFILEINFO.hIcon);

            return _Icon;

        }
        /// <summary>
        /// Paths are compared as plain strings first, so two spellings of one file are still read
        /// byte by byte. A missing file, or one opened elsewhere for writing, throws.
        /// </summary>
        public bool FileCompare(string file1, string file2)
        {
            // Determine if the same file was referenced two times.
            if (file1 == file2)
            {
                // Return true to indicate that the files are the same.
                return true;
            }

            // Open the two files.
            int file1byte, file2byte;
            FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read, FileShare.Read);
            FileStream fs2 = new FileStream(file2, FileMode.Open, FileAccess.Read, FileShare.Read);

            // Check the file sizes. If they are not the same, the files 
            // are not the same.
            if (fs1.Length != fs2.Length)
            {
                // Close the file
                fs1.Close();
                fs2.Close();

                // Return false to indicate files are different
                return false;
            }

            // Read and compare a byte from each file until either a
            // non-matching set of bytes is found or until the end of
            // file1 is reached.
            do
            {
                // Read one byte from each file.
                file1byte = fs1.ReadByte();
                // Since the lengths already match, both streams reach -1 on the same read, which
                // ends the loop with equal values.
                file2byte = fs2.ReadByte();
            }
            while ((file1byte == file2byte) && (file1byte != -1));

            // Close the files.
            fs1.Close();
            fs2.Close();

            // Return the success of the comparison. "file1byte" is 
            // equal to "file2byte" at this point only if the files are 
            // the same.
            return ((file1byte - file2byte) == 0);
        }
        /// <summary>
        /// Each name in arrfileType must be a column in the first row of File_Extension_list.xml,
        /// or this throws. For example, Image=".jpg,.png" and Audio=".mp3" give ".jpg,.png,.mp3".
        /// An empty list gives "".
        /// </summary>
        public string GetSelected_FileExtention(ArrayList arrfileType)
        {
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(Path.Combine(Application.StartupPath, "File_Extension_list.xml"));
                string strTemp = "";
                foreach (string fileType in arrfileType)
                {
                    strTemp = strTemp + "," + ds.Tables[0].Rows[0][fileType].ToString();
                }
                if (strTemp.StartsWith(","))
                {
                    strTemp = strTemp.Substring(1);
                }
                return strTemp.ToString().Trim().ToLower();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ds.Dispose();
            }


        }

        public string GetRestrictedExtentions_forSearchInfile()
        {
            ArrayList arr = new ArrayList();
            try
            {
                arr.Add("Image");
                arr.Add("Video");
                arr.Add("Audio");
                // ToLower applies only to the literal. On any failure the catch returns the fixed
                // list alone, starting with a comma.
                return GetSelected_FileExtention(arr) + ",.exe,.dll,.msi,.tmp".ToLower();
            }
            catch
            {
                return ",.exe,.dll,.msi,.tmp".ToLower();
            }
            finally { arr = null; }

        }


        /// <summary>
        /// Sorts arr in place on a lowest-priority thread and returns at once. Nothing signals when
        /// the sort has finished, so arr must not be read or changed meanwhile.
        /// </summary>
        public void SortListView_Thread(int sortOrder, int intColumnIndex, int ColumnDataTypeID, ArrayList arr)
        {
         ArrayList  arrSortParams=new ArrayList();
         try
         {
             System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Call_ColumnSoring_Thread));
             th.Priority = System.Threading.ThreadPriority.Lowest;

             arrSortParams.Add(arr);
             arrSortParams.Add(sortOrder);
             arrSortParams.Add(intColumnIndex);
             arrSortParams.Add(ColumnDataTypeID);
             th.Start(arrSortParams);
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show(ex.Message);
         }

        }
        /// <summary>
        /// objparam holds the list, sortOrder, the column index and the data type id, in the order
        /// SortListView_Thread adds them.
        /// </summary>
        private void Call_ColumnSoring_Thread(object objparam)
        {
            try
            {
                (((ArrayList)objparam)[0] as ArrayList).Sort(new cls_Sort_Arrylist_ListView(Convert.ToInt32(((ArrayList)objparam)[1]), Convert.ToInt32(((ArrayList)objparam)[2]), Convert.ToInt32(((ArrayList)objparam)[3])));

            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
