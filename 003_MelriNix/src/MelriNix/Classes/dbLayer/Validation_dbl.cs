/*
 * Keeps a validation date in the Document_bookmarks_prd table. It updates the date when any row
 * exists and otherwise inserts a first row through the Document_bookmarks_prd entity; it can also
 * delete through that entity or read the stored dates back. Queries use strCon, ExecScalar and
 * GetDataSet inherited from MiddleTire. The existence check and the raw update are private, so
 * Document_bookmarks_prd_Insert_Update is the only public way to write the date.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Windows.Forms;
using MelriNix.Classes.Entity;
namespace MelriNix.Classes.dbLayer
{
    public class Validation_dbl : MiddleTire
    {

        #region Document_bookmarks_prd

        /// <summary>
        /// Update date value in Document_bookmarks_prd-table
        /// </summary>
        /// <param name="Validation_date">string</param>
        private void Document_bookmarks_prd_Update(string Validation_date)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    // The statement has no WHERE clause, so every row gets the new Validation_date
                    // and an Updated_date of the current local time.
                    using (SQLiteCommand cmd = new SQLiteCommand(@"UPDATE Document_bookmarks_prd  set Validation_date=@Validation_date, Updated_date=@Updated_date", con))
                    {
                        cmd.CommandType = CommandType.Text;
                        // The connection opens before the parameters are added. The finally block
                        // closes it even when the command fails, and the using blocks dispose both
                        // objects.
                        con.Open();
                        try
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@Validation_date", Validation_date));
                            cmd.Parameters.Add(new SQLiteParameter("@Updated_date", DateTime.Now));
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (SqlException Ex)
            {
                throw Ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// checks whether any row exists in Document_bookmarks_prd-table
        /// </summary>
        /// <returns>True/False</returns>
        private bool IsExists_Document_bookmarks_prd()
        {
            try
            {
                // Counts rows with a non-null id; Convert.ToInt32 turns a null scalar into 0,
                // which is treated as no rows.
                object objRowCount = ExecScalar("Select Count(id) from Document_bookmarks_prd");
                if (Convert.ToInt32(objRowCount) > 0)
                { return true; }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a new entry/ updates existing entry to Document_bookmarks_prd table
        /// </summary>
        public void Document_bookmarks_prd_Insert_Update(string Validation_date)
        {
            // Created up front but only filled and inserted when the table has no counted rows.
            // Because the new row gets ID 1, a later call finds it and updates instead.
            Document_bookmarks_prd objdoc_book_prd = new Document_bookmarks_prd();
            try
            {
                if (this.IsExists_Document_bookmarks_prd())
                {
                    Document_bookmarks_prd_Update(Validation_date);
                }
                else
                {
                    objdoc_book_prd.ID = 1;
                    objdoc_book_prd.status = "1";
                    objdoc_book_prd.Validation_date = Validation_date;
                    objdoc_book_prd.Insert();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objdoc_book_prd = null;
            }
        }

        public void Document_bookmarks_prd_Delete()
        {
            Document_bookmarks_prd objdoc_book_prd = new Document_bookmarks_prd();
            try
            {
                // Which rows Delete removes is decided by the Document_bookmarks_prd entity, not
                // here.
                objdoc_book_prd.Delete();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objdoc_book_prd = null;
            }
        }


        public DataSet Document_bookmarks_prd_Getdate()
        {
            try
            {
                // Returns Validation_date from every row, in whatever order the database gives.
                return GetDataSet("Select Validation_date from Document_bookmarks_prd");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Dispose Members

        /// <summary>
        /// Adds nothing; disposal is left to the MiddleTire base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion
        #endregion
    }
}
