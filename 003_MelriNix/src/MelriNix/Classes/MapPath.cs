/*
 * Turns local Windows paths into UNC network paths. GetNetworkPath handles mapped drive letters:
 * it asks WNetGetConnection for the remote name behind the drive and appends the rest of the path.
 * GetSharedPath handles folders shared by this machine: it loads disk shares from WMI into a table
 * of local path and share name, then looks for the folder itself or its nearest shared ancestor
 * and builds \\machine\share\rest. Input that already starts with a backslash comes back
 * unchanged, and GetSharedPath returns an empty string when no share covers the path.
 */
using System;
using System.Data;
using System.Management;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
namespace MelriNix.Classes
{
    public static class MapPath
    {
        /// <summary>
        /// Win32 call that returns 0 on success and writes the remote name into the buffer; length
        /// is the buffer size in characters, passed in and out.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WNetGetConnection(
            [MarshalAs(UnmanagedType.LPTStr)] string localName,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
            ref int length);



        public static string GetNetworkPath(string originalPath)
        {
            // The 512-character buffer's capacity is passed by reference as the size
            // WNetGetConnection may fill.
            StringBuilder path = new StringBuilder(512);
            int size = path.Capacity;
            // Is it a drive letter followed by a colon?
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
                // Length above 2 rules out a bare "Z:", so there is always something after the
                // drive.
                char c = originalPath[0];
                // Is it a letter?
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                {
                    // Find out what the original path is.
                    int result = WNetGetConnection(
                        originalPath.Substring(0, 2),// extracts“C:”
                        path,
                        ref size);


                    // A nonzero result, as for a local drive, falls through and returns the path
                    // unchanged.
                    if (result == 0)
                    {
                        DirectoryInfo originalPathInfo = new DirectoryInfo(originalPath);
                        // Strips the root, so "Z:\docs\a.txt" gives "docs\a.txt"; combined with
                        // "\\server\share" this becomes "\\server\share\docs\a.txt".
                        string rest = Path.GetFullPath(originalPath)
                            .Substring(Path.GetPathRoot(originalPath).Length);

                        return Path.Combine(path.ToString().TrimEnd(), rest);
                    }
                }
            }
            return originalPath;

        }

        public static string GetSharedPath(string selectedpath)
        {
            DataTable dtpaths = new DataTable("dtpaths");
            try
            {
                // Any path starting with a backslash is treated as already being a network path.
                if (selectedpath.StartsWith(@"\"))
                {
                    return selectedpath;
                }
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from win32_share");
                DataColumn path = new DataColumn("Path");
                DataColumn sharepath = new DataColumn("SharePath");
                dtpaths.Columns.Add(path);
                dtpaths.Columns.Add(sharepath);
                DataRow dr;
               
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    // Win32_Share type 0 means a disk drive share.
                    if (queryObj["Type"].ToString() == "0")
                    {

                        dr = dtpaths.NewRow();
                        // Paths longer than a drive root get a trailing backslash, so "D:\data" is
                        // stored as "D:\data\" and matches the same normalization of the selected
                        // path below.
                        if (queryObj["Path"].ToString().Length > 3)
                        {
                            dr["Path"] = queryObj["Path"].ToString() + @"\";
                        }
                        else
                        {
                            dr["Path"] = queryObj["Path"].ToString();
                        }
                        dr["SharePath"] = queryObj["Name"].ToString();
                        dtpaths.Rows.Add(dr);

                    }
                }

                string actpath = "";
                if (selectedpath.Length > 3)
                {
                    if (selectedpath.EndsWith(@"\"))
                    {
                        actpath = selectedpath;
                    }
                    else
                    {
                        actpath = selectedpath + @"\";
                    }

                }
                else
                {
                    actpath = selectedpath;
                }

                string actsharepath = "";
                DataView dv1 = new DataView();
                dv1.Table = dtpaths;
                // Single quotes are doubled to escape them inside the filter's string literal.
                dv1.RowFilter = " Path ='" + actpath.Replace("'", "''") + "'";
                
                if (dv1.Count > 0)
                {
                    // An exact match gives "\\machine\share\", with the machine name lowercased.
                    actsharepath = @"\\" + Environment.MachineName.ToLower() + @"\" + dv1[0][1].ToString() + @"\";
                }
                else
                {
                    string[] splater = {@"\"};
                    string[] tokenArr = actpath.Split(splater, StringSplitOptions.RemoveEmptyEntries);
                    int preIndex = 0; 
                    // Walks up the ancestors: for "D:\data\sub\x\" it tries "D:\data\sub\", then
                    // "D:\data\", then "D:\", stopping before the first token.
                    for (int a = tokenArr.Length-1; a > 0; a--)
                    {
                        dv1 = new DataView();
                        dv1.Table = dtpaths;
                        if (a == 1)
                        {
                            dv1.RowFilter = " Path ='" + actpath.Substring(0, actpath.Length - (preIndex + tokenArr[a].Length) - 1).ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            dv1.RowFilter = " Path ='" + actpath.Substring(0, actpath.Length - (preIndex + tokenArr[a].Length) - 1).ToString().Replace("'", "''") + "'";
                        }
                        
                        if (dv1.Count > 0)
                        {
                            // The unmatched tail is appended, so share "data" at "D:\data\" turns
                            // "D:\data\sub\x\" into "\\machine\data\sub\x\".
                            actsharepath = @"\\" + Environment.MachineName.ToLower() + @"\" + dv1[0][1].ToString() + @"\" + actpath.Substring(actpath.Substring(0, actpath.Length - (preIndex + tokenArr[a].Length) - 1).ToString().Length);
                            break;
                        }
                        // preIndex grows by the removed token plus its backslash, so the next
                        // prefix is one level shorter.
                        preIndex = preIndex + (tokenArr[a].Length + 1);

                    }
                }
                // The trailing backslash is removed, giving "\\machine\data\sub\x".
                if (actsharepath.EndsWith(@"\"))
                {
                    actsharepath = actsharepath.Substring(0, actsharepath.Length - 1);
                }
                return actsharepath;
            }
            catch (ManagementException ex)
            {
                throw ex;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Runs on every exit, including the early return for backslash paths.
                dtpaths.Dispose();
            }
        
        }

    }
}
