namespace MelriNix.Classes.Entity
{
	/// <summary>
	/// One bookmarked document; the two folder identifiers apply only to e-mail folder entries.
	/// </summary>
	public class Bookmarks_doc
	{
		public int ID { get; set; }
		public string strPath { get; set; }
		public int Doc_Type_ID { get; set; }
		public string OutlookFolderEntryID { get; set; }
		public string OutlookFolderStoreID { get; set; }
	}
}
