/*
 * Turns a local or mapped-drive path into a UNC path in two independent ways. GetNetworkPath asks
 * the Windows networking API which remote share a drive letter is mapped to and replaces the drive
 * root with it. GetSharedPath queries WMI for the disk shares this machine publishes, finds the
 * deepest share folder that contains the path, and rebuilds it as \\machine\share\rest. The
 * methods share no state.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Management;
using System.Runtime.InteropServices;

namespace BrameRen.Classes
{
    public static class MapPath
    {
        /// <summary>
        /// Looks up the remote name behind a device such as "Z:"; it returns 0 on success and
        /// writes at most length characters into remoteName.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);
        /// <summary>
        /// For example, with Z: mapped to \\srv\share, "Z:\docs\a.txt" becomes
        /// "\\srv\share\docs\a.txt"; local drives, unmapped letters, UNC and relative paths come
        /// back unchanged.
        /// </summary>
        public static string GetNetworkPath(string originalPath)
        {
            StringBuilder lpRemoteName = new StringBuilder(512);
            int size = lpRemoteName.Capacity;
            // A bare "Z:" has length 2 and is returned as it is.
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
                char cDrive = originalPath[0];
                if ((cDrive >= 'a' && cDrive <= 'z') || (cDrive >= 'A' && cDrive <= 'Z'))
                {
                    // Only the "X:" part is sent, and a nonzero result means the letter is not a
                    // network mapping.
                    if (WNetGetConnection(originalPath.Substring(0, 2), lpRemoteName, ref size) == 0)
                    {
                        DirectoryInfo pathInfo = new DirectoryInfo(originalPath);
                        // Cutting the root's length off the full path leaves "docs\a.txt" to join
                        // to the remote name.
                        string pathAfterRoot = Path.GetFullPath(originalPath).Substring(Path.GetPathRoot(originalPath).Length);
                        return Path.Combine(lpRemoteName.ToString().TrimEnd(), pathAfterRoot);
                    }
                }
            }
            return (originalPath);
        }

        /// <summary>
        /// Returns an empty string when no share on this machine contains the path.
        /// </summary>
        public static string GetSharedPath(string selectedpath)
        {
            DataTable dtpath = new DataTable("dtpaths");
            try
            {
                // A path starting with a backslash counts as already shared, so no WMI query runs.
                if (selectedpath.StartsWith("\\"))
                {
                    return selectedpath;
                }
                else
                {
                    ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("select * from win32_share");
                    DataColumn dtcol = new DataColumn("Path");
                    DataColumn dtcol1 = new DataColumn("SharePath");
                    dtpath.Columns.Add(dtcol);
                    dtpath.Columns.Add(dtcol1);
                    foreach (ManagementObject shareData in objSearcher.Get())
                    {
                        // Type 0 keeps plain disk shares and drops printer, device and
                        // administrative shares.
                        if (shareData["Type"].ToString() == "0")
                        {
                            DataRow dr = dtpath.NewRow();
                            // Share folders get the same trailing backslash as the selected path
                            // below, so "C:\data" is compared as "C:\data\" while a root "C:\"
                            // stays as it is.
                            if (shareData["Path"].ToString().Length > 3)
                            {
                                dr["Path"] = shareData["Path"].ToString() + "\\";
                            }
                            else
                            {
                                dr["Path"] = shareData["Path"].ToString();
                            }

                            dr["SharePath"] = shareData["Name"].ToString();
                            dtpath.Rows.Add(dr);
                        }
                    }

                    // Add one backslash to the end of the path if there is more than drive letter with : sign.
                    string NewSelectedPath = "";
                    if (selectedpath.Length > 3)
                    {
                        if (selectedpath.EndsWith("\\"))
                        {
                            NewSelectedPath = selectedpath;
                        }
                        else
                        {
                            NewSelectedPath = selectedpath + "\\";
                        }
                    }
                    else
                    {
                        NewSelectedPath = selectedpath;
                    }

                    string strReturn = "";
                    DataView dv = new DataView();
                    dv.Table = dtpath;
                    // Single quotes are doubled so the path stays a valid filter literal, and the
                    // table's default case-insensitive comparison lets "c:\Data\" match
                    // "C:\data\".
                    dv.RowFilter = " Path ='" + NewSelectedPath.Replace("'", "''") + "'";
                    if (dv.Count > 0)
                    {
                        // Column 1 holds the share name, which gives a result such as
                        // "\\pc1\Data\".
                        strReturn = @"\\" + Environment.MachineName.ToLower() + @"\" + dv[0][1].ToString() + @"\";
                    }
                    else
                    {
                        string[] SeperatorforPath = { "\\", };
                        string[] PathArray = NewSelectedPath.Split(SeperatorforPath, StringSplitOptions.RemoveEmptyEntries);
                        int length = 0;
                        // Walks up one folder at a time, and length counts the characters already
                        // cut off. For "C:\data\proj\sub\", i=3 tries "C:\data\proj\"; on a miss
                        // length becomes 4 and i=2 tries "C:\data\". A share on C:\data then
                        // yields "\\pc1\Data\" plus "proj\sub\". The last try, at i=1, is the
                        // drive root.
                        for (int i = PathArray.Length - 1; i > 0; i--)
                        {
                            dv = new DataView();
                            dv.Table = dtpath;

                            if (i == 1)
                            {
                                dv.RowFilter = " Path ='" + NewSelectedPath.Substring(0, NewSelectedPath.Length - (length + PathArray[i].Length) - 1).ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                dv.RowFilter = " Path ='" + NewSelectedPath.Substring(0, NewSelectedPath.Length - (length + PathArray[i].Length) - 1).ToString().Replace("'", "''") + "'";
                            }

                            if (dv.Count > 0)
                            {
                                strReturn = @"\\" + Environment.MachineName.ToLower() + @"\" + dv[0][1].ToString() + @"\" + NewSelectedPath.Substring(NewSelectedPath.Substring(0, NewSelectedPath.Length - (length + PathArray[i].Length) - 1).ToString().Length);
                                break;
                            }
                            else
                            {
                                length = length + PathArray[i].Length + 1;
                            }
                        }
                    }
                    // Drops the one trailing backslash, so the example ends as
                    // "\\pc1\Data\proj\sub".
                    if (strReturn.EndsWith("\\"))
                    {
                        strReturn = strReturn.Substring(0, strReturn.Length - 1);
                    }
                    return strReturn;
                }
            }
            catch (ManagementException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                dtpath.Dispose();
            }
        }
    }
}
