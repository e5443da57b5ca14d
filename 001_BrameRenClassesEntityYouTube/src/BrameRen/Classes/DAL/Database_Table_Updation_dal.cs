using System;
using System.Data;

namespace BrameRen.Classes.DAL
{
    public class Database_Table_Updation_dal : MelriNix.Classes.MiddleTire
    {
        public void CheckAndUpdate_Database_Structure()
        {
            #region Add new column if not exists.

            try
            {
                #region Download_List table with ErrorMsg column

                string strColumnName = "ErrorMsg";
                string strColumnQuery = "PRAGMA table_info(Download_List)";
                string commandText = "ALTER TABLE Download_List ADD " + strColumnName.Trim() + " NVARCHAR(300)";

                bool blnColumnExists = false;
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(strCon))
                {
                    // The adapter is built from the connection string, so it uses its own
                    // connection; conn is opened only if the ALTER is needed.
                    using (System.Data.SQLite.SQLiteDataAdapter da = new System.Data.SQLite.SQLiteDataAdapter(strColumnQuery, strCon))
                    {
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if (Convert.ToString(dr["name"]) == strColumnName)
                            {
                                blnColumnExists = true;
                            }
                        }
                    }

                    // SQLite rejects adding a column that already exists, so this check has to
                    // stay ahead of the ALTER statement.
                    if (blnColumnExists == false)
                    {
                        conn.Open();
                        try
                        {
                            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(commandText, conn))
                            {
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            // Closes the connection after the ALTER whether it succeeded or threw;
                            // the enclosing using block also disposes it.
                            if (conn.State == System.Data.ConnectionState.Open)
                            {
                                conn.Close();
                            }
                        }
                    }
                }

                #endregion Download_List table with ErrorMsg column
            }
            catch (Exception ex)
            {
                throw ex;
            }

            #endregion Add new column if not exists.
        }
    }
}
