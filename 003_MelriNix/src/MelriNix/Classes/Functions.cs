/*
 * Static helpers and shared settings: append-only text logs, splitting of '|'-delimited path
 * strings, timestamped file names, lookup of open forms, paths to preview images beside the
 * assembly, and local/UTC time conversion. The public static fields are process-wide state that
 * any caller can read or change. The log helpers swallow every exception, the splitting helpers
 * pass exceptions on, and Convert_LocalTime_To_GMT falls back to the current time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace MelriNix.Classes
{
    public static class Functions
    {
        /// <summary>
        /// Appends s and an empty line to Error.log, a relative path resolved against the current
        /// directory; FileMode.Append creates a missing file. Any failure, such as a locked file,
        /// is swallowed, and unlike the other log helpers no timestamp is written.
        /// </summary>
        public static void ErrorReport(string s)
        {
            try
            {
                FileStream fs = new FileStream("Error.log", FileMode.Append);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                m_streamWriter.WriteLine(s);
                m_streamWriter.WriteLine("");
                m_streamWriter.Close();
                fs.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// As ErrorReport, but writes to Error_Backup.log and prefixes the culture's short date and
        /// time plus ' : '.
        /// </summary>
        public static void ErrorReport_Backup(string s)
        {
            try
            {
                FileStream fs = new FileStream("Error_Backup.log", FileMode.Append);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                m_streamWriter.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " : " + s);
                m_streamWriter.WriteLine("");
                m_streamWriter.Close();
                fs.Close();
            }
            catch
            {

            }
        }

        public static void Report_FileSystem(string s)
        {
            try
            {
                FileStream fs = new FileStream("Reporst_FileSystem.log", FileMode.Append);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                m_streamWriter.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " : " + s);
                m_streamWriter.WriteLine("");
                m_streamWriter.Close();
                fs.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The caller picks the file; a null or invalid strFileName only makes the write fail
        /// silently.
        /// </summary>
        public static void Report_Sync(string strFileName, string s)
        {
            try
            {
                FileStream fs = new FileStream(strFileName, FileMode.Append);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                m_streamWriter.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " : " + s);
                m_streamWriter.WriteLine("");
                m_streamWriter.Close();
                fs.Close();
            }
            catch
            {

            }
        }


        public static void Backup_Error_Insert()
        {
        }
        public static string strValidationURL = "http://services.example/validation/validation_service.asmx?WSDL";

        public static string strAppDataBakupPrefix = "_OrgDbkp14";

        public static bool CloseStaus = false;
        public static int GetPort = 9079;
        public static int RecentTaggedDoc = 300;


        public static bool IsPreviewPane_On_AdvanceSearch = true;
        public static bool IsPreviewPane_On_QuickSearch = true;



        public static string GetApplicationDataBackup_Name()
        {
            return "TTApplicationDataBackup_Name174521#&#TT";
        }



        public static string Get_UserID()
        {
            return "1";
        }


        public static string Msg_AlreadyExist = "Already exist in database";

        /// <summary>
        /// Returns the first '|'-separated piece, trimmed, so 'report.doc | 3' gives 'report.doc';
        /// text without '|' comes back whole. A null strPath throws.
        /// </summary>
        public static string Get_path_OR_EntryID(string strPath)
        {
            ArrayList arr = new ArrayList();
            try
            {
                arr.AddRange(strPath.Split(new char[] { '|' }));
                return arr[0].ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { arr = null; }
        }

        /// <summary>
        /// With 'a | b | c', index 2 gives 'c'; an index past the last piece makes ArrayList throw
        /// ArgumentOutOfRangeException, which is passed on.
        /// </summary>
        public static string Get_path_OR_EntryID(string strPath, int index)
        {
            ArrayList arr = new ArrayList();
            try
            {
                arr.AddRange(strPath.Split(new char[] { '|' }));
                return arr[index].ToString().Trim();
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

        /// <summary>
        /// 'report.doc | 3' yields '3'; a string without '|' has one piece and throws.
        /// </summary>
        public static string Get_Item_Type_ID(string strPath)
        {
            ArrayList arr = new ArrayList();
            try
            {
                arr.AddRange(strPath.Split(new char[] { '|' }));
                return arr[1].ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { arr = null; }
        }

        /// <summary>
        /// Uses the culture's default date-time text with '/', spaces and ':' turned into '_';
        /// other separators stay, and two calls within the same second return the same name.
        /// </summary>
        public static string GetUnique_Filename(string strPrefix, string extention)
        {
            string filename = "";
            try
            {
                filename = strPrefix + DateTime.Now.ToString().Replace("/", "_").Replace(" ", "_").Replace(":", "_") + "." + extention;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return filename;
        }

        /// <summary>
        /// Compares exact runtime types, so a derived form does not match; returns the first match
        /// in Application.OpenForms order, or null.
        /// </summary>
        public static System.Windows.Forms.Form IsFormAlreadyOpen(Type FormType)
        {
            foreach (Form OpenForm in Application.OpenForms)
            {
                if (OpenForm.GetType() == FormType)
                {
                    return OpenForm;
                }
            }
            return null;
        }


        ////////replacing resourses image


        public static string Get_File_WithPath_NoPreview()
        {
            // The path is built beside the executing assembly without checking that the file
            // exists.
            return System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Nopreview.png").ToString().Trim();
        }
        /// <summary>
        /// MMM is the culture's abbreviated month name; hh with tt gives a 12-hour clock with
        /// AM/PM.
        /// </summary>
        public static string strDateTimeFormat = "dd-MMM-yyyy hh:mm tt";
        public static string strDateTimeFormat_WithSec = "dd-MMM-yyyy hh:mm:ss tt";
        public static string strDateFormat = "dd-MMM-yyyy";


        public static bool IsLicenceRequire_To_Check = true;



        ////////replacing resourses image

        public static string Get_File_WithPath_No_Previews_Multiple()
        {
            return System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "no_previews_for_multiple.png").ToString().Trim();
        }
        public static string Get_File_WithPath_Select_file_to_preview()
        {
            return System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "select_file_to_preview.png").ToString().Trim();
        }



        /// <summary>
        /// Text without a zone is taken as UTC, text with a GMT or Z designator as that instant;
        /// the UTC value is converted to local time once. Null or unparsable text throws.
        /// </summary>
        public static string Convert_GMT_To_LocalTime(string strDate)
        {
            // A null provider makes Parse use the current culture.
            DateTime d = DateTime.SpecifyKind(DateTime.Parse(strDate, null, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal), DateTimeKind.Utc);
            return d.ToLocalTime().ToString(strDateTimeFormat);
        }

        /// <summary>
        /// Reads objDate's text as local clock time; at UTC+02:00, '10:00' (today's date assumed)
        /// returns 08:00 UTC. Null, empty or unparsable input returns the current UTC time instead
        /// of throwing.
        /// </summary>
        public static DateTime Convert_LocalTime_To_GMT(object objDate)
        {
            try
            {
                if (!((string.IsNullOrEmpty(objDate.ToString()))))
                {
                    // ToUniversalTime treats an Unspecified value as local time, subtracting the
                    // local zone's offset.
                    DateTime d = DateTime.SpecifyKind(DateTime.Parse(objDate.ToString().Trim()), DateTimeKind.Unspecified);

                    return d.ToUniversalTime();
                }
                else
                {
                    DateTime d = DateTime.Now;
                    return d.ToUniversalTime();
                }
            }
            catch
            {

                return DateTime.Now.ToUniversalTime();
            }
        }
    }
}
