using System;

namespace BrameRen.Classes.Entity
{
    /// <summary>
    /// One row of Download_List as the DAL reads it and the grid shows it. The defaults make a row
    /// that is not saved yet look like a stored pending one.
    /// </summary>
    public class Download_List
    {
        public int ID { get; set; }
        public string URL { get; set; }
        public string Title { get; set; } = "";
        public string Description { get; set; } = "";
        public string Download_Location { get; set; }
        public int Download_Type_ID { get; set; }
        public string Download_Type_Text { get; set; }
        public int Status { get; set; } = Status_Download.Added;
        public string Status_Text { get; set; } = "Pending";
        public DateTime Added_Date { get; set; } = DateTime.Now;
        public DateTime? Download_Date { get; set; }
        public DateTime? Archive_Date { get; set; }
        public int IsArchive { get; set; }
        public bool IsBookmarked { get; set; }
        public string Downloaded_FilePath { get; set; }
        public string ErrorMsg { get; set; }
    }

    public class Download_List_Counts_Navigation
    {
        public int Pending { get; set; }
        public int Downloaded { get; set; }
        public int Errors { get; set; }
        public int Archives { get; set; }
        public int BookMarks { get; set; }
    }

    public class Google_API_Settings
    {
        public string API_KEY { get; set; }
        public string CX { get; set; }
    }

    public class Search_Result
    {
        public string URL { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
