/*
 * Orders ListView rows by the text of one column, read as a decimal, a date or plain text
 * according to a numeric type code, and reverses the order unless the direction is Ascending.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MelriNix.Classes
{
    public class cls_sort_comm_listview : IComparer
    {
        /// <summary>
        /// Index into SubItems; every row being compared must have that column, or the lookup
        /// throws.
        /// </summary>
        private int intClm;
        /// <summary>
        /// Code 1 compares as decimal, 2 as DateTime and 3 as text; any other code leaves the
        /// result at 0 for two non-null rows, so they all count as equal.
        /// </summary>
        private int intDataTypeID;
        //defining Sort direction by default in Ascending order
        private SortOrder sortDirection = System.Windows.Forms.SortOrder.Ascending;

        public cls_sort_comm_listview(SortOrder sortOrder, int clmIndex, int DataTypeID)
        {
            this.sortDirection = sortOrder;
            this.intClm = clmIndex;
            this.intDataTypeID = DataTypeID;
        }

        public int Compare(object x, object y)
        {
            ListViewItem lvX;
            ListViewItem lvY;
            int intCompare = 0;
            try
            {
                lvX = (ListViewItem)x;
                lvY = (ListViewItem)y;

                if (lvX == null && lvY == null)
                {
                    return 0;
                }
                else if (lvX == null)
                {
                    intCompare = -1;
                }
                else if (lvY == null)
                {
                    intCompare = 1;
                }

                if (this.intDataTypeID == 1)
                {
                    // Parsing uses the current culture and throws on text that is not a number.
                    // Here "10" sorts after "9", while code 3 would put "10" first.
                    intCompare = decimal.Compare(decimal.Parse(lvX.SubItems[this.intClm].Text), decimal.Parse(lvY.SubItems[this.intClm].Text));
                }
                else if (this.intDataTypeID == 2)
                {
                    intCompare = DateTime.Compare(DateTime.Parse(lvX.SubItems[this.intClm].Text), DateTime.Parse(lvY.SubItems[this.intClm].Text));
                }
                else if (this.intDataTypeID == 3)
                {
                    intCompare = string.Compare(lvX.SubItems[this.intClm].Text, lvY.SubItems[this.intClm].Text);
                }


                if (this.sortDirection == System.Windows.Forms.SortOrder.Ascending)
                {
                    return intCompare;
                }
                else
                {
                    // Descending, and also None, negate the result, so 1 becomes -1.
                    return -intCompare;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
