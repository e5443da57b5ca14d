/*
 * Holds process-wide static lists of the paths picked from a context menu, each tagged with its
 * type and the command it was picked for, and returns them filtered by command. Callers classify a
 * path with FileType_Get, store it with Set_SelectedPaths and later fetch it with
 * arrSelectedFilesAndFolders or arrSelectedFolders. CommandLineArguments supplies the command
 * strings.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace MelriNix.ContextMenu
{
    public static class Global_val
    {
        public static string Command = "";

        public static ArrayList arrSelectedPaths = new ArrayList();

        public static List<ContextMenu_SelectedPaths> lstSelectedPaths = new List<ContextMenu_SelectedPaths>();


        /// <summary>
        /// Returns 2 for a folder, 1 for a file and 0 when the attributes cannot be read, such as
        /// for a missing path; these are the PathType codes filtered on below.
        /// </summary>
        public static int FileType_Get(string strPath)
        {
            try
            {
                FileAttributes attr = System.IO.File.GetAttributes(strPath);

                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    return 2;
                else
                    return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Command should be one of CommandLineArguments
        /// </summary>
        public static void Set_SelectedPaths(string strPath, int intPathType, string strCommands)
        {
            // The path is trimmed and appended with no duplicate check, so a path added twice is
            // returned twice; nothing here clears the list.
            lstSelectedPaths.Add(new ContextMenu_SelectedPaths() { Paths = strPath.Trim(), PathType = intPathType, Commands = strCommands });
        }


        public static ArrayList arrSelectedFilesAndFolders(string strCommands)
        {
            ArrayList arr = new ArrayList();

            try
            {
                // Files come first and folders second, each tagged with its type after a bar, such
                // as C:\a.txt|1 and C:\Docs|2; entries with PathType 0 are left out.
                IEnumerable<ContextMenu_SelectedPaths> enmrbleLstFiles = lstSelectedPaths.Where(X => X.Commands == strCommands && X.PathType == 1);

                foreach (ContextMenu_SelectedPaths objSelectedPath in enmrbleLstFiles)
                {
                    arr.Add(objSelectedPath.Paths.Trim() + "|1");
                }

                IEnumerable<ContextMenu_SelectedPaths> enmrbleLstFolders = lstSelectedPaths.Where(X => X.Commands == strCommands && X.PathType == 2);

                foreach (ContextMenu_SelectedPaths objSelectedPath in enmrbleLstFolders)
                {
                    arr.Add(objSelectedPath.Paths.Trim() + "|2");
                }



                return arr;

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                arr = null;
            }
        }


        public static ArrayList arrSelectedFolders(string strCommands)
        {
            ArrayList arr = new ArrayList();

            try
            {

                // Returns only the folder paths, trimmed and without the type tag.
                IEnumerable<ContextMenu_SelectedPaths> enmrbleLstFolders = lstSelectedPaths.Where(X => X.Commands == strCommands && X.PathType == 2);

                foreach (ContextMenu_SelectedPaths objSelectedPath in enmrbleLstFolders)
                {
                    arr.Add(objSelectedPath.Paths.Trim());
                }



                return arr;

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                arr = null;
            }
        }
    }

    /// <summary>
    /// Stored as Commands and matched with ==, an ordinal, case-sensitive comparison, so the
    /// strings must match exactly.
    /// </summary>
    public static class CommandLineArguments
    {
        public static string Command_Label = "Label";
        public static string Command_Bookmark = "Bookmark";
        public static string Command_Comments = "Comments";
        public static string Command_Auto_label = "Auto_label";
        public static string Command_Extract_synced_tags = "Extract_synced_tags";
    }
}
