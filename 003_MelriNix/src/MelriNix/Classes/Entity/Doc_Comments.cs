/*
 * Plain data record for a document comment: an ID and type ID, a path, the comment text and two
 * Outlook folder identifier strings, with no validation.
 */
namespace MelriNix.Classes.Entity
{
   public  class Doc_Comments
    {
        public int ID
        {
            get;
            set;
        }
        public string strPath
        {
            get;
            set;
        }
        public string Comments
        {
            get;
            set;
        }

        public int Doc_Type_ID
        {
            get;
            set;
        }

        public string OutlookFolderEntryID
        {
            get;
            set;
        }

        public string OutlookFolderStoreID
        {
            get;
            set;
        }

    }
}
