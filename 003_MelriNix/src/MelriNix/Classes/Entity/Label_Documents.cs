/*
 * Property-only record tying a label by Label_ID to a document path, a type ID and two Outlook
 * folder IDs.
 */
namespace MelriNix.Classes.Entity
{
	public class Label_Documents
	{
		public int ID
		{
			get;
			set;
		}
		public int Label_ID
		{
			get;
			set;
		}
		public string strPath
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
