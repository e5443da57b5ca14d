/*
 * Wraps ADO.NET access to one SQL Server database for the rest of the program. The constructor
 * fixes two connection strings, and nearly every method builds its own SqlConnection from one of
 * them, runs one stored procedure or SQL text, and closes it again, so no connection is shared
 * between calls. Reads go through SqlDataAdapter.Fill into a new DataSet, and the GetDataSet
 * overloads differ mainly in how many name/value string pairs they turn into SqlParameters. Writes
 * either run a command with ExecuteNonQuery, read back an output parameter, or let a
 * SqlCommandBuilder derive INSERT and UPDATE statements from an empty "where 1=2" select. The
 * transaction helper is the exception: it runs on a connection and transaction the caller has
 * already opened.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace MelriNix.Classes.dbProviders
{
    /// <summary>
    /// Holds no state besides the two public connection strings, so one instance can serve any
    /// number of calls.
    /// </summary>
    public class DatabaseLayer_MSSQL
    {

        /// <summary>
        /// Used by every method that builds its own connection, except the GetDataSet overload that
        /// takes CmdTimeOut. It is public, so a caller can replace it after construction and all
        /// later calls use the new value.
        /// </summary>
        public string ConnectionStr;
        
        //Connection with more conection timeout
        public string ConnectionStrLongTime;
        /// <summary>
        /// Both strings attach the same .mdf file from |DataDirectory| on the local SQL Server
        /// Express instance with Windows authentication. They differ only in Connect Timeout, 100
        /// versus 200 seconds. That setting bounds how long Open waits for a connection, not how
        /// long a command may run.
        /// </summary>
        public DatabaseLayer_MSSQL()
        {
            ConnectionStr = "Data Source=.\\SQLEXPRESS;AttachDbFilename=|DataDirectory|\\Taldalin.mdf;Integrated Security=True;User Instance=True;Connect Timeout=100";
            ConnectionStrLongTime = "Data Source=.\\SQLEXPRESS;AttachDbFilename=|DataDirectory|\\Taldalin.mdf;Integrated Security=True;User Instance=True;Connect Timeout=200";
        }
        /// <summary>
        /// function to check the connection between database and application at the time when application start
        /// </summary>
        /// <returns></returns>

        public bool CheckDatabaseConnection()
        {
            // The only check is whether Open succeeds on a fresh connection; no query is sent.
            SqlConnection cn = new SqlConnection(ConnectionStr);
            try
            {
                cn.Open();
                return true;
            }
            catch
            {
                // Any exception from Open is swallowed and reported as false, so a startup check
                // can branch on the result instead of handling errors.
                return false;
            }
            finally
            {
                // The close is guarded because Open may have failed. Dispose runs in either case.
                if (cn.State == ConnectionState.Open)
                    cn.Close();
                cn.Dispose();
            }

        }
        //function to get a scalar value from stored procedure 
        public string GetMaxValue(string strSpName)
        {
            // Runs the named procedure with no parameters and returns its single scalar value as
            // text.
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd;
            try
            {
                cn.Open();
                cmd = new SqlCommand(strSpName, cn);
                cmd.CommandType = CommandType.StoredProcedure;
                // ExecuteScalar returns the first column of the first row, so a result of 42 comes
                // back as "42". A NULL value arrives as DBNull, whose ToString gives "". If the
                // procedure returns no rows at all, the result is null, and the ToString call
                // throws to the caller.
                return cmd.ExecuteScalar().ToString().Trim();
            }
            catch (System.Exception err)
            {
                // Rethrows to the caller, while finally still closes the connection. The same
                // catch-and-rethrow shape is used by most methods below.
                throw err;
            }
            finally
            {
                cmd = null;
                cn.Close();
            }
        }
        //function to return DataSet from Database
        public DataSet GetDataSet(string spName, SqlParameter[] parameters) //to get dataset with Parameters
        {
            // Unlike the other overloads, this one opens the connection explicitly before Fill. It
            // takes ready-made SqlParameter objects, so callers control types and sizes.
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd;
            SqlDataAdapter da = null;
            DataSet ds = new DataSet();
            try
            {
                cn.Open();
                cmd = new SqlCommand(spName, cn);
                cmd.CommandType = CommandType.StoredProcedure;
                // Each parameter object is attached to this command as is. A SqlParameter that
                // already belongs to another command's collection makes Add throw, so callers need
                // fresh objects on each call. An empty array adds nothing, and a null array throws
                // on Length.
                for (int i = 0; i <= parameters.Length - 1; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                da = new SqlDataAdapter(cmd);
                // Fill adds one DataTable per result set the procedure returns, named Table,
                // Table1, and so on.
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
                if (da != null)
                    da.Dispose();
                cmd = null;
                ds.Dispose();
            }
        }
        /// <summary>
        /// The connection is never opened here. Fill opens the closed connection itself and closes
        /// it when done, and finally then disposes the command, adapter and connection.
        /// </summary>
        public DataSet GetDataSet(string strSpName) //to get dataset without parameters
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                System.Data.DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();

            }
        }
        /// <summary>
        /// Same as the parameterless GetDataSet, but Fill names the first result table tblName
        /// instead of Table, so callers can read ds.Tables[tblName]. Further result sets become
        /// tblName1, tblName2, and so on.
        /// </summary>
        public DataSet GetDataSetTest(string strSpName, string tblName) //to get dataset without parameters
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                DataSet ds = new DataSet();
                da.Fill(ds, tblName);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Each dbparameterN is a procedure parameter name and usparameterN is its value. The pairs
        /// are added in argument order, and SqlParameter(string, object) infers NVarChar from a
        /// string value. The overloads that follow repeat this pattern with two to eight pairs.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1, string usparameter1)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// Two-pair form; parameter names must match those the procedure declares, or SQL Server
        /// rejects the call.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// Three-pair form, using the default ConnectionStr and the default command timeout.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2, string dbparameter3, string usparameter3)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            cmd.Parameters.Add(new SqlParameter(dbparameter3, usparameter3));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// This is the only overload with a command timeout, and it uses ConnectionStrLongTime.
        /// CmdTimeOut is in seconds and bounds execution, while the string's 200-second Connect
        /// Timeout bounds opening. A value of 0 means no limit, and a negative value makes the
        /// CommandTimeout setter throw.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1,
            string usparameter1, string dbparameter2, string usparameter2,
            string dbparameter3, string usparameter3, int CmdTimeOut)
        {
            SqlConnection cn = new SqlConnection(ConnectionStrLongTime);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            // Must be set before Fill runs the command; the default would otherwise apply.
            cmd.CommandTimeout = CmdTimeOut;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            cmd.Parameters.Add(new SqlParameter(dbparameter3, usparameter3));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Four-pair form of the same pattern.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2, string dbparameter3, string usparameter3, string dbparameter4, string usparameter4)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            cmd.Parameters.Add(new SqlParameter(dbparameter3, usparameter3));
            cmd.Parameters.Add(new SqlParameter(dbparameter4, usparameter4));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {

                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// Five-pair form of the same pattern.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2, string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            cmd.Parameters.Add(new SqlParameter(dbparameter3, usparameter3));
            cmd.Parameters.Add(new SqlParameter(dbparameter4, usparameter4));
            cmd.Parameters.Add(new SqlParameter(dbparameter5, usparameter5));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {

                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// Six-pair form of the same pattern.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2, string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5, string dbparameter6, string usparameter6)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            cmd.Parameters.Add(new SqlParameter(dbparameter3, usparameter3));
            cmd.Parameters.Add(new SqlParameter(dbparameter4, usparameter4));
            cmd.Parameters.Add(new SqlParameter(dbparameter5, usparameter5));
            cmd.Parameters.Add(new SqlParameter(dbparameter6, usparameter6));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (SqlException SQlerr)
            {
                throw SQlerr;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// Seven-pair form of the same pattern.
        /// </summary>
        public DataSet GetDataSet(string strSpName,
                                    string dbparameter1, string usparameter1,
                                    string dbparameter2, string usparameter2,
                                    string dbparameter3, string usparameter3,
                                    string dbparameter4, string usparameter4,
                                    string dbparameter5, string usparameter5,
                                    string dbparameter6, string usparameter6,
                                    string dbparameter7, string usparameter7)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            cmd.Parameters.Add(new SqlParameter(dbparameter3, usparameter3));
            cmd.Parameters.Add(new SqlParameter(dbparameter4, usparameter4));
            cmd.Parameters.Add(new SqlParameter(dbparameter5, usparameter5));
            cmd.Parameters.Add(new SqlParameter(dbparameter6, usparameter6));
            cmd.Parameters.Add(new SqlParameter(dbparameter7, usparameter7));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {

                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// Eight-pair form, the largest fixed-pair overload; longer lists need the SqlParameter[]
        /// overload.
        /// </summary>
        public DataSet GetDataSet(string strSpName, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2, string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5, string dbparameter6, string usparameter6, string dbparameter7, string usparameter7, string dbparameter8, string usparameter8)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlCommand cmd = new SqlCommand(strSpName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(dbparameter1, usparameter1));
            cmd.Parameters.Add(new SqlParameter(dbparameter2, usparameter2));
            cmd.Parameters.Add(new SqlParameter(dbparameter3, usparameter3));
            cmd.Parameters.Add(new SqlParameter(dbparameter4, usparameter4));
            cmd.Parameters.Add(new SqlParameter(dbparameter5, usparameter5));
            cmd.Parameters.Add(new SqlParameter(dbparameter6, usparameter6));
            cmd.Parameters.Add(new SqlParameter(dbparameter7, usparameter7));
            cmd.Parameters.Add(new SqlParameter(dbparameter8, usparameter8));
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            try
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
        /// <summary>
        /// fucntion to insert recordes in a database when there id column is required 
        /// and userID which is supplied from the calling section
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dt"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public bool bulkInsert_ID_along_With_UserID(string tableName, DataTable dt, string UserID)
        {
            // Copies the first column of every row in dt into tableName as new rows. Each new row
            // gets the same UserID, and it reports success or failure as a bool instead of
            // throwing.
            bool retValue;
            DataSet ds = new DataSet();
            SqlCommand cmdSql = new SqlCommand();
            SqlDataAdapter daSql = new SqlDataAdapter();
            SqlConnection cnSql = new SqlConnection(ConnectionStr);
            try
            {
                cmdSql.Connection = cnSql;
                // The condition 1=2 is never true, so Fill fetches only the table's column schema.
                // The result is an empty DataTable shaped like tableName. tableName is joined into
                // the SQL text as given.
                cmdSql.CommandText = "Select * from " + tableName + " Where 1=2";
                daSql.SelectCommand = cmdSql;
                // The builder must exist before Update runs, because it supplies the INSERT
                // command derived from the select's columns.
                SqlCommandBuilder cb = new SqlCommandBuilder(daSql);
                daSql.Fill(ds, tableName);
                DataTable dtToFill = ds.Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow drToI = dtToFill.NewRow();
                    // Columns are filled by position: column 0 is left unset, column 1 gets the
                    // source row's first column as text, and column 2 gets the trimmed UserID. For
                    // example, a dt of 3 rows produces 3 inserted rows.
                    drToI[1] = dr[0].ToString();
                    drToI[2] = UserID.ToString().Trim();
                    dtToFill.Rows.Add(drToI);
                }
                // Update sends one INSERT per added row and stops at the first failure. No
                // transaction wraps it, so rows sent before a failure stay in the table.
                daSql.Update(ds, tableName);
                retValue = true;
                cnSql.Close();
                return retValue;
            }
            catch
            {
                // Any exception, such as an unknown table, a null dt or a null UserID, becomes
                // false, and the connection is closed.
                retValue = false;
                cnSql.Close();
                return retValue;
            }

        }
        /// <summary>
        /// Runs a stored procedure for its side effects only, and passes the given SqlParameter
        /// objects through unchanged. Output parameters, if the caller supplied any, can be read
        /// from those same objects afterwards.
        /// </summary>
        public void SqlInsertUpdateDelete_withSP(string spName, System.Data.SqlClient.SqlParameter[] parameters)
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionStr);
            try
            {
                conn.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(spName, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // A null array throws here, inside the try. The finally still closes the opened
                // connection.
                for (int i = 0; i <= parameters.Length - 1; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }
        //function to insert ,update and Delete from database
        public int SqlInsertReturnIdentity_withSP(string spName, string outputPara, System.Data.SqlClient.SqlParameter[] parameters)
        {
            // Runs a stored procedure and returns an int it writes to the output parameter named
            // outputPara. The procedure must declare that parameter as an int OUTPUT, because it
            // is appended after the caller's parameters.
            SqlConnection cn = new SqlConnection(ConnectionStr);
            try
            {
                cn.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(spName, cn);
                cmd.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i <= parameters.Length - 1; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                System.Data.SqlClient.SqlParameter outpara = new System.Data.SqlClient.SqlParameter(outputPara, SqlDbType.Int);
                outpara.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outpara);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                // The output value is read only after ExecuteNonQuery completes. If the procedure
                // leaves it NULL, the value is DBNull, and Convert.ToInt32 throws
                // InvalidCastException to the caller.
                return Convert.ToInt32(outpara.Value);
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
            }


        }
        /// <summary>
        /// String counterpart of SqlInsertReturnIdentity_withSP, for keys that are not integers.
        /// </summary>
        public string SqlInsertReturnString_ID_withSP(string spName, string outputPara, System.Data.SqlClient.SqlParameter[] parameters)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            try
            {
                cn.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(spName, cn);
                cmd.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i <= parameters.Length - 1; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                // The output parameter is declared as VarChar(50), so the value the procedure
                // returns is cut to at most 50 characters.
                System.Data.SqlClient.SqlParameter outpara = new System.Data.SqlClient.SqlParameter(outputPara, SqlDbType.VarChar, 50);
                outpara.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outpara);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                // A NULL output gives DBNull, whose ToString yields "". Surrounding spaces are
                // trimmed.
                return outpara.Value.ToString().Trim();
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
            }


        }
        /// <summary>
        /// Inserts exactly one row built from objArrayList into tableName through a
        /// SqlCommandBuilder. It returns true on success and rethrows on failure after closing the
        /// connection.
        /// </summary>
        public bool SqlInsertQuery(string tableName, System.Collections.ArrayList objArrayList, int autoNum, string sqlStr)
        {

            SqlConnection cn = new SqlConnection(ConnectionStr);
            try
            {
                int i;
                bool retValue;
                DataTable dtToFill;
                DataRow drToI;
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                SqlCommand cmd = new SqlCommand();
                cn.Open();
                cmd.Connection = cn;
                // An empty sqlStr selects every column of tableName. Otherwise sqlStr must be a
                // SELECT with no WHERE clause of its own, because " where 1=2" is appended to it.
                // Its column list then decides which positions the values land in.
                if (sqlStr == "")
                {
                    cmd.CommandText = "Select * from " + tableName + " Where 1=2";
                }
                else
                {
                    cmd.CommandText = sqlStr + " where 1=2";
                }
                da.SelectCommand = cmd;
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.Fill(ds, tableName);
                dtToFill = ds.Tables[0];
                drToI = dtToFill.NewRow();
                // Values go into columns by position. With autoNum 0, item 0 fills column 0. With
                // any other autoNum, every item shifts one column right so column 0 is skipped: a
                // list of 3 items fills columns 1 to 3. More items than columns throws.
                for (i = 0; i <= objArrayList.Count - 1; i++)
                {
                    if (autoNum == 0)
                    {
                        drToI[i] = objArrayList[i];
                    }
                    else
                    {
                        drToI[i + 1] = objArrayList[i];
                    }
                }
                dtToFill.Rows.Add(drToI);
                // The adapter finds the added row and runs the builder's INSERT on the already
                // open connection.
                da.Update(ds, tableName);
                retValue = true;
                cn.Close();
                return retValue;
            }
            catch (System.Exception err)
            {
                cn.Close();
                throw err;
            }
        }
        /// <summary>
        /// Writes every pending change in ds.Tables[tableName] back to tableName. The select below
        /// only gives the command builder the table's schema.
        /// </summary>
        public void UpdateDataset(System.Data.DataSet ds, string tableName)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            SqlDataAdapter da = null;
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT * FROM " + tableName + " Where 1=2", cn);
            try
            {
                da = new SqlDataAdapter(cmd);
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                // Update sends an INSERT, UPDATE or DELETE for each changed row according to its
                // RowState, opening and closing the connection itself. Updates and deletes need
                // the table to have a primary key, or the builder cannot produce them and Update
                // throws. A missing table name in ds also throws.
                da.Update(ds, tableName);
            }
            catch (System.Exception err)
            {
                throw err;
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
                da.Dispose();
                cmd = null;
                ds.Dispose();
            }
        }
        /// <summary>
        /// strSp is run as plain SQL text, because CommandType stays Text. It can be any statement
        /// or an EXEC, and no result is returned.
        /// </summary>
        public void DataManipulation(string strSp)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            try
            {
                cn.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSp, cn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (System.Exception err)
            {
                throw err;
            }

            finally
            {
                cn.Close();
                cn.Dispose();
            }


        }
        /// <summary>
        /// Returns ExecuteNonQuery's count of affected rows. It is 0 when a statement matches
        /// nothing, and -1 for text that is not INSERT, UPDATE or DELETE or that runs under SET
        /// NOCOUNT ON.
        /// </summary>
        public int DataManipulationRows(string strSp)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            try
            {
                cn.Open();
                int NoOfRows = 0;
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSp, cn);
                NoOfRows = cmd.ExecuteNonQuery();
                cmd.Dispose();
                return NoOfRows;
            }
            catch (System.Exception err)
            {
                throw err;
            }

            finally
            {
                cn.Close();
                cn.Dispose();
            }


        }
        /// <summary>
        /// Behaves exactly like DataManipulationRows: any SQL text runs, not only deletes, and the
        /// affected-row count is returned.
        /// </summary>
        public int DeleteDataAndreturnNoOfRows(string strSp)
        {
            SqlConnection cn = new SqlConnection(ConnectionStr);
            int NoOfRows = 0;
            try
            {
                cn.Open();

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSp, cn);
                NoOfRows = cmd.ExecuteNonQuery();
                cmd.Dispose();
                return NoOfRows;
            }
            catch (System.Exception err)
            {
                throw err;
            }

            finally
            {
                cn.Close();
                cn.Dispose();
            }


        }
        /// <summary>
        /// Runs strSp on the caller's connection inside the caller's transaction. The connection
        /// must already be open and belong to trn. Nothing is committed, closed or caught here, so
        /// the caller decides whether to commit or roll back. It returns trn unchanged.
        /// </summary>
        public System.Data.SqlClient.SqlTransaction DataManipulationwithTransection(string strSp, System.Data.SqlClient.SqlConnection cn, System.Data.SqlClient.SqlTransaction trn)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSp, cn, trn);
            cmd.ExecuteNonQuery();
            return trn;
        }

    }
}
