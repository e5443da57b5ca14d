/*
 * Maps a row of the Document_bookmarks_prd SQLite table to three properties and offers two
 * operations on that table, built on the inherited SQLite layer. Insert packs the current property
 * values into an ArrayList. It hands them, with the table name and a select over the same three
 * columns, to the inherited SqlInsertQuery. Delete opens its own connection from the inherited
 * strCon and empties the table.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data.SQLite;

namespace MelriNix.Classes.Entity
{
    internal class Document_bookmarks_prd : MelriNix.Classes.dbProviders.DatabaseLayer_SQLite
    {
        #region ...Properties...

        /// <summary>
        /// Getting and setting for Property1
        /// </summary>
        public int ID
        {
            set;
            get;
        }

        /// <summary>
        /// Getting and setting for Property2
        /// </summary>
        public string status
        {
            set;
            get;
        }

        /// <summary>
        /// Getting and setting for Property3
        /// </summary>
        public string Validation_date
        {
            set;
            get;
        }


        #endregion

        #region ...Methods...

        /// <summary>
        /// Inserting value to the Document_bookmarks_prd table
        /// </summary>
        public void Insert()
        {
            // The values are added in the same order as the columns in the select below: ID,
            // status, Validation_date. Keep the two orders in step when either changes.
            ArrayList arrValues = new ArrayList();
            try
            {
                arrValues.Add(this.ID);
                arrValues.Add(this.status);
                arrValues.Add(this.Validation_date);
                string strQuery = "Select ID, status,Validation_date from Document_bookmarks_prd";
                SqlInsertQuery("Document_bookmarks_prd", arrValues, 0, strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrValues = null;
            }
        }

        /// <summary>
        /// Deleting value from Document_bookmarks_prd table
        /// </summary>

        public void Delete()
        {
            try
            {
                using (SQLiteConnection objsqlconn = new SQLiteConnection(strCon))
                {
                    // The statement has no WHERE clause, so every row of the table is removed, not
                    // only the one matching ID.
                    using (SQLiteCommand objSqlCommand = new SQLiteCommand("DELETE FROM Document_bookmarks_prd", objsqlconn))
                    {
                        // open connection
                        objsqlconn.Open();
                        try
                        {
                            // execute query
                            objSqlCommand.CommandType = System.Data.CommandType.Text;
                            // An exception from the command is rethrown, and the finally block
                            // still closes the connection.
                            objSqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception exErr)
                        {
                            throw (exErr);
                        }
                        finally
                        {
                            // close connection
                            objsqlconn.Close();
                        }
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException exSqlErr)
            {
                throw exSqlErr;
            }
            catch (Exception exErr)
            {
                throw exErr;
            }
        }

        #endregion
    }
}
