using System;

namespace BrameRen.Classes
{
    public static class Product_Information
    {
        /// <summary>
        /// The number 5 has no meaning in this code beyond being the product ID.
        /// </summary>
        public static int Product_ID = 5;
    }
    public static class Last_Action
    {
        /// <summary>
        /// These fields are static and mutable, and they hold the last download choice for as long
        /// as the process runs.
        /// </summary>
        public static string Download_Location = "";
        public static int Download_Type_ID = 1;
        public static string Download_Type_Text = "Download files (incl. Web Page, HTML only (*.htm;*.html))";
    }
    public static class Search_Engine_Type
    {
        public static int Google = 1;
        public static int DuckDuckGo = 2;
    }
    public static class Google_API
    {
        public static string API_KEY = "YOUR_GOOGLE_API_KEY";
        public static string CX = "YOUR_SEARCH_ENGINE_ID";
        public static string Google_Search_URL = "https://www.googleapis.com/customsearch/v1?key=";
        public static string Google_Search_Suggesion_URL = "http://suggestqueries.google.com/complete/search?output=toolbar&hl=en&q=";
    }

    public static class DateFormats
    {
        public const string DateFormat_DD_MMM_yyyy_hh_mm_tt = "dd-MMM-yyyy hh:mm tt";
        public const string DateFormat_DD_MMM_yyyy_hh_mm_ss_tt = "dd-MMM-yyyy hh:mm:ss tt";

        public const string DateFormat_DD_MMM_yyyy = "dd-MMM-yyyy";

        public static DateTime Convert_GMT_To_LocalTime(string strDate)
        {
            // Text without a zone is taken to be in GMT; text with a GMT or Z designator is read
            // as that instant, and either way the value is kept in UTC before the one shift.
            DateTime dt = DateTime.SpecifyKind(DateTime.Parse(strDate, null, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal), DateTimeKind.Utc);

            //Convert to local time
            dt = dt.ToLocalTime();
            // Formatting and reparsing drops the seconds and milliseconds, so the result is
            // accurate to the minute; both use the invariant culture, whose AM/PM marker is never
            // empty.
            return Convert.ToDateTime(dt.ToString(DateFormat_DD_MMM_yyyy_hh_mm_tt, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
        }

    }
}
