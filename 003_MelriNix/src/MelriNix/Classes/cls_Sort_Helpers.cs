using System;
using System.Collections;
using System.Windows.Forms;

namespace MelriNix.Classes
{
    /// <summary>
    /// Orders strings shortest first, so search patterns are tried from the shortest.
    /// </summary>
    public class cls_ArraySortByLengh : IComparer
    {
        public int Compare(object x, object y)
        {
            return Convert.ToString(x).Length.CompareTo(Convert.ToString(y).Length);
        }
    }

    /// <summary>
    /// cls_sort_comm_listview for callers that pass the sort order as its SortOrder number.
    /// </summary>
    public class cls_Sort_Arrylist_ListView : cls_sort_comm_listview
    {
        public cls_Sort_Arrylist_ListView(int sortOrder, int clmIndex, int DataTypeID)
            : base((SortOrder)sortOrder, clmIndex, DataTypeID)
        {
        }
    }
}
