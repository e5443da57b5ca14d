/*
 * Provides data access to one SQLite file that sits beside the executing assembly. The constructor
 * builds the connection string once into strCon, and almost every method opens its own pooled
 * connection from it, runs one statement and closes it, so no connection is kept between calls.
 * UpdateDataset_SQLite and ExecScalar_Return_Identity instead use a connection or command the
 * caller already holds, which lets them join the caller's transaction or read the row id of an
 * insert just made on that connection. Writes go either through a command builder fed by a
 * schema-only SELECT (WHERE 1=2) or through text SQL with positional name/value string pairs.
 * Reads return a scalar or a filled DataSet, and constraint failures in the builder-based writes
 * come back under the message Functions.Msg_AlreadyExist.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections;
using System.Windows.Forms;

namespace MelriNix.Classes.dbProviders
{
    /// <summary>
    /// Instances share nothing but the connection string text, so callers may create one per
    /// operation or keep one; each call reads strCon at call time.
    /// </summary>
    public class DatabaseLayer_SQLite : IDisposable
    {
        // build connection to SQLITE DB
        public string strCon = "";
        public string SQLite_NOCASE = " COLLATE NOCASE ";

        /// <summary>
        /// Only builds the connection string; no connection is opened here, so a missing or locked
        /// file is first reported by the first query, not by construction.
        /// </summary>
        public DatabaseLayer_SQLite()
        {
            // For an assembly in C:\App the result is
            // "uri=file:C:\App\TaldalinIndividual.s3db;Version=3;Pooling=True;Max Pool Size=100;",
            // so the options after the path come from GetDatabasePath, not from here.
            strCon = @"uri=file:" + GetDatabasePath();

        }

        /// <summary>
        /// Returns more than a path: the file name is combined with the assembly's folder and the
        /// connection options are appended, so the caller must only prefix it. No FailIfMissing
        /// option is given, so opening a missing file creates an empty database at that spot.
        /// </summary>
        private string GetDatabasePath()
        {
            //Get complete path of SQLITE database file
            return (System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "TaldalinIndividual.s3db") + ";Version=3;Pooling=True;Max Pool Size=100;");
        }

        #region Functions of databse manipulation for SQLITE

        /// <summary>
        /// Inserts every row of dtData into strTableName as a new row, whatever state each row had,
        /// on the caller's connection and transaction; committing or rolling back stays with the
        /// caller. For a table with one Modified and two Unchanged rows, three INSERTs are sent.
        /// Columns are matched to the table by name through the generated insert command.
        /// </summary>
        public void UpdateDataset_SQLite(string strTableName, DataTable dtData,
                                     SQLiteConnection cnn, SQLiteTransaction trn)
        {
            using (var sqlDataAdapter = new SQLiteDataAdapter())
            using (var sqlCommand = cnn.CreateCommand())
            {
                // The select runs inside the caller's transaction, since SQLite rejects a command
                // on a connection that has an open transaction unless it is enlisted in it.
                sqlCommand.Transaction = trn;
                // 1 = 2 is never true, so the query returns no rows but still yields the table's
                // column schema, which is all the command builder needs to generate an INSERT.
                sqlCommand.CommandText = "Select * from " + strTableName + " Where 1 = 2";
                sqlDataAdapter.SelectCommand = sqlCommand;
                // The builder generates the INSERT once and the adapter gets its own clone as
                // InsertCommand; the builder is then detached from the adapter, so during Update
                // the adapter uses only that clone and the builder generates no further commands.
                // Both are disposed when the block ends.
                using (var sqlCommandBuilder = new SQLiteCommandBuilder() { DataAdapter = sqlDataAdapter })
                using (
                    var sqlInsertCommand = sqlDataAdapter.InsertCommand = (SQLiteCommand)sqlCommandBuilder.GetInsertCommand().Clone())
                {
                    // Swith off data adapter
                    sqlCommandBuilder.DataAdapter = null;

                    // SetAdded only accepts rows whose state is Unchanged, so all pending changes
                    // are accepted first; rows marked Deleted disappear here and are not inserted.
                    dtData.AcceptChanges();
                    foreach (DataRow row in dtData.Rows)
                    {
                        // Marking the row Added is what makes the adapter send it through
                        // InsertCommand; without it, Unchanged rows would be skipped by Update.
                        row.SetAdded();
                    }
                    // Sends one INSERT per row in table order; a failing row raises an exception
                    // out of this method and the caller's transaction decides what is kept.
                    sqlDataAdapter.Update(dtData);
                } //-- using
            } //-- using
        } //-- UpdateDataset     


        /// <summary>
        /// Inserts one row built from positional values and returns true, or throws; no path
        /// returns false. tableName names the loaded DataTable and, when sqlStr is empty, also the
        /// table queried. sqlStr, when given, must be a select with no WHERE clause of its own,
        /// because " where 1=2" is appended to it.
        /// </summary>
        public Boolean SqlInsertQuery(string tableName, ArrayList objArrayList, int autoNum, string sqlStr)
        {
            int Loopcounter;

            bool blnResult;

            // The connection is created per call from strCon and disposed when the using block
            // ends, on success or on exception.
            using (SQLiteConnection objSqlConnection = new SQLiteConnection(strCon))
            {
                //the structure of Try 
                try
                {
                    //Instantiate SELECT command
                    var objSqlDataAdapter = new SQLiteDataAdapter();

                    //Instantiate DataSet to be used for loading the query result
                    DataSet objDataSet = new DataSet();

                    SQLiteCommand objSQLCommand = new SQLiteCommand();

                    // The connection is opened by hand here, so Fill and Update below find it open
                    // and leave it open instead of opening and closing it themselves.
                    objSqlConnection.Open();
                    objSQLCommand.Connection = objSqlConnection;

                    // Either path yields a schema-only result; for tableName "Items" with empty
                    // sqlStr the text is "Select * from Items Where 1=2".
                    if (sqlStr == "")
                        objSQLCommand.CommandText = "Select * from " + tableName + " Where 1=2";
                    else
                        objSQLCommand.CommandText = sqlStr + " where 1=2";

                    objSqlDataAdapter.SelectCommand = objSQLCommand;

                    // Created only for its side effect: bound to the adapter, it supplies the
                    // INSERT that Update needs for added rows, derived from the select's columns.
                    var objSqlCommandBuilder = new SQLiteCommandBuilder(objSqlDataAdapter);

                    // Loads no rows but creates a DataTable named tableName whose columns mirror
                    // the select, which the new row below is shaped by.
                    objSqlDataAdapter.Fill(objDataSet, tableName);

                    DataTable objDataTable;
                    DataRow objDataRow;

                    // The first table of the set is the one just filled, since the set was empty
                    // before Fill.
                    objDataTable = objDataSet.Tables[0];
                    objDataRow = objDataTable.NewRow();

                    // Copies list entries into the row by position; a list longer than the free
                    // columns throws IndexOutOfRangeException, which the general catch rethrows.
                    for (Loopcounter = 0; Loopcounter <= objArrayList.Count - 1; Loopcounter++)
                    {
                        // With autoNum 0 the values start at column 0; any other value shifts them
                        // by one. For list {"A","B"} and autoNum 1, "A" goes to column 1 and "B"
                        // to column 2, leaving column 0 at its default.
                        if (autoNum == 0)
                        {
                            objDataRow[Loopcounter] = objArrayList[Loopcounter];
                        }
                        else
                        {
                            // Column 0 is never written on this branch, so the generated INSERT
                            // carries whatever default value the row holds for it.
                            objDataRow[Loopcounter + 1] = objArrayList[Loopcounter];
                        }
                    }

                    // The row only becomes Added once it is in the table, which is what makes
                    // Update send it as an INSERT.
                    objDataTable.Rows.Add(objDataRow);

                    // Runs the builder's INSERT for the one added row over the already open
                    // connection.
                    objSqlDataAdapter.Update(objDataSet, tableName);

                    blnResult = true;
                    objSqlConnection.Close();
                    return blnResult;

                }
                catch (System.Data.SQLite.SQLiteException ex)
                {
                    // A constraint violation, such as a duplicate unique value, is reported as a
                    // plain Exception whose message is Functions.Msg_AlreadyExist, with the SQLite
                    // error kept as InnerException; any other SQLite error is rethrown.
                    if (ex.ErrorCode == (int)SQLiteErrorCode.Constraint)
                        throw (new System.Exception(Functions.Msg_AlreadyExist, ex));
                    else
                        throw ex;
                }
                catch (Exception ex)
                {
                    // Non-SQLite failures, such as a bad column index or a null list, leave the
                    // method without being wrapped.
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Overwrites the columns of the first row that sqlStr selects with the list's values, by
        /// position from column 0, and writes it back. tableName only names the DataTable; the SQL
        /// comes from sqlStr alone. Returns false only when sqlStr is empty; otherwise true, or an
        /// exception.
        /// </summary>
        public Boolean SqlUpdateQuery(string tableName, ArrayList objArrayList, string sqlStr)
        {
            int Loopcounter;
            bool blnResult;

            // Each call uses its own connection from strCon, disposed on every exit path,
            // including the early return for an empty sqlStr.
            using (SQLiteConnection objSqlConnection = new SQLiteConnection(strCon))
            {
                //the structure of Try 
                try
                {
                    //Instantiate SELECT command
                    var objSqlDataAdapter = new SQLiteDataAdapter();

                    //Instantiate DataSet to be used for loading the query result
                    DataSet objDataSet = new DataSet();

                    SQLiteCommand objSQLCommand = new SQLiteCommand();

                    objSqlConnection.Open();
                    objSQLCommand.Connection = objSqlConnection;

                    // This check comes after the connection is opened, so an empty sqlStr still
                    // opens and closes a connection before false is returned.
                    if (sqlStr == "")
                        return false;
                    else
                        objSQLCommand.CommandText = sqlStr;

                    // The builder derives an UPDATE from this select; it can only do so when the
                    // selected columns include a primary key or unique column that identifies the
                    // row.
                    objSqlDataAdapter.SelectCommand = objSQLCommand;

                    var objSqlCommandBuilder = new SQLiteCommandBuilder(objSqlDataAdapter);


                    // Fill loads every row sqlStr returns, but only the first one is changed
                    // later.
                    objSqlDataAdapter.Fill(objDataSet, tableName);

                    DataTable objDataTable;
                    DataRow objDataRow;
                    objDataTable = objDataSet.Tables[0];
                    // With zero rows selected, Rows[0] throws IndexOutOfRangeException, which
                    // reaches the caller through the general catch.
                    objDataRow = objDataTable.Rows[0];

                    // For list {"X", 5} column 0 becomes "X" and column 1 becomes 5; columns past
                    // the list's end keep their loaded values, and a list longer than the column
                    // count throws.
                    for (Loopcounter = 0; Loopcounter <= objArrayList.Count - 1; Loopcounter++)
                    {
                        objDataTable.Rows[0][Loopcounter] = objArrayList[Loopcounter];
                    }

                    // Sends the UPDATE for the one modified row; the other loaded rows are
                    // unchanged and produce no statement.
                    objSqlDataAdapter.Update(objDataSet, tableName);
                    // Leaves the local DataSet with no pending changes; it is discarded when the
                    // method returns.
                    objDataSet.AcceptChanges();

                    blnResult = true;
                    objSqlConnection.Close();
                    return blnResult;

                }
                catch (System.Data.SQLite.SQLiteException ex)
                {
                    // Mirrors SqlInsertQuery: a constraint violation caused by the new values
                    // becomes an Exception with message Functions.Msg_AlreadyExist, keeping the
                    // SQLite error as InnerException.
                    if (ex.ErrorCode == (int)SQLiteErrorCode.Constraint)
                        throw (new System.Exception(Functions.Msg_AlreadyExist, ex));
                    else
                        throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }
        #endregion

        #region SQLITE Database Actions

        /// <summary>
        /// Description: Executes a SQL statement that does not return any data, but perform ACTION Query
        /// </summary>
        /// <param name="strSp">SQL statement that will be executed</param>
        public void DataManipulation(string strSp)
        {
            // Runs strSp exactly as given, with no parameters, on a fresh connection; the number
            // of affected rows is discarded, so callers cannot tell whether anything changed.
            try
            {
                // The connection lives only for this one statement; with Pooling=True in strCon,
                // closing it returns it to the pool.
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    con.Open();
                    // The inner try exists so the connection is closed in finally even when the
                    // statement fails; the exception is then passed on by both catches.
                    try
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(strSp, con))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw (ex);
                    }
                    finally
                    {
                        // Runs before the using block disposes the connection, on success and on
                        // failure alike.
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }


        //''' <summary>
        //''' INSERT, UPDATE, DELETE operations
        //'''
        //''' Description: Executes a SQL statement with parameters that do not return 
        //''' any data, but perform ACTION Query.
        //''' </summary>
        //''' <param name="srtSQL">the SQL statement</param>
        //''' <param name="parameters">parameters added to the command.</param>
        public void SQLInsert_Update_Delete_Data(string srtSQL, SQLiteParameter[] parameters)
        {
            // Binds every element of parameters to srtSQL before running it once as a non-query. A
            // null array throws when Length is read; an empty array runs the SQL with no
            // parameters bound.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        // The connection is opened after the command is built, since the
                        // constructor only attaches the connection and does not need it open.
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Parameters are added in array order; named placeholders such as @id
                            // are matched by name, so order only matters for unnamed ?
                            // placeholders.
                            for (Int32 i = 0; i <= parameters.Length - 1; i++)
                            {
                                cmd.Parameters.Add(parameters[i]);
                            }

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            // Closing here runs even when ExecuteNonQuery fails, before the
                            // command and connection are disposed.
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Same flow as the array overload, with no parameters bound, so any values must already be
        /// written into srtSQL.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            // CommandType.Text is the default for a command, so srtSQL is run as
                            // SQL text either way.
                            cmd.CommandType = CommandType.Text;

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //''' <summary>
        //''' INSERT, UPDATE, DELETE operations
        //'''
        //''' Description: Executes a SQL statement with parameters that do not return 
        //''' any data, but perform ACTION Query.
        //''' </summary>
        //''' <param name="srtSQL">the SQL statement</param>
        //'''         '''<param name="dbparameterN">database parameter as string.</param>
        //'''         '''<param name="usparameterN">user parameter value as string.</param>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1)
        {
            // Binds one name/value pair: dbparameter1 is the placeholder name used in srtSQL, such
            // as "@id", and usparameter1 its value. Values are bound as strings, so SQLite's
            // column affinity decides how they are stored or compared.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // The SQLiteParameter(name, value) constructor is used, so the first
                            // string is the placeholder name and the second the bound value, never
                            // the other way round.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // The second pair is added after the first; with named placeholders
                            // their order in the SQL text does not need to follow this order.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Three name/value pairs bound to srtSQL, then one non-query run on a fresh connection
        /// that is closed whether the statement succeeds or fails.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                                string dbparameter3, string usparameter3)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Each pair becomes one SQLiteParameter; a placeholder in srtSQL must
                            // appear with the same name as its pair for the value to reach it.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// Four name/value pairs; as in every overload of this family, all values are strings, so a
        /// numeric column receives text that SQLite converts by its column affinity.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Name/value pairs one to four are bound in argument order before the
                            // statement runs.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Five name/value pairs; the statement runs once and the count of affected rows is not
        /// returned.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Argument positions alternate name, value, name, value; swapping two
                            // arguments binds a name as a value and leaves the placeholder
                            // unmatched.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// Six name/value pairs bound in order to srtSQL on a connection opened for this call only.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                               string dbparameter6, string usparameter6)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Pairs one to six; the same order of name then value holds for each.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// Seven name/value pairs; errors from SQLite, such as a constraint failure, leave this
        /// method unchanged, unlike SqlInsertQuery which wraps constraint errors.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                               string dbparameter6, string usparameter6, string dbparameter7, string usparameter7)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Pairs one to seven are bound before ExecuteNonQuery; nothing is sent
                            // to the database until then.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Eight name/value pairs; with no transaction given, the single statement commits on its
        /// own when it finishes.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                               string dbparameter6, string usparameter6, string dbparameter7, string usparameter7, string dbparameter8, string usparameter8)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Each of the eight pairs becomes its own parameter object owned by
                            // this command and disposed with it.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter8, usparameter8));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Nine name/value pairs, following the same name-then-value order as the smaller
        /// overloads.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                                string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                                string dbparameter6, string usparameter6, string dbparameter7, string usparameter7, string dbparameter8, string usparameter8,
                                                string dbparameter9, string usparameter9)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Pairs one to nine are added here; a statement using more
                            // placeholders than supplied pairs is left with unbound values.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter8, usparameter8));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter9, usparameter9));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Ten name/value pairs run as one statement on a fresh connection that is closed in
        /// finally.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                               string dbparameter6, string usparameter6, string dbparameter7, string usparameter7, string dbparameter8, string usparameter8,
                                               string dbparameter9, string usparameter9, string dbparameter10, string usparameter10)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // All ten pairs are bound in argument order before execution.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter8, usparameter8));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter9, usparameter9));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter10, usparameter10));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Eleven name/value pairs; for more values than this, the array overload takes any number
        /// of SQLiteParameter objects.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                                string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                                string dbparameter6, string usparameter6, string dbparameter7, string usparameter7, string dbparameter8, string usparameter8,
                                                string dbparameter9, string usparameter9, string dbparameter10, string usparameter10, string dbparameter11, string usparameter11)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Eleven parameters are attached here; their names must match the
                            // placeholders in srtSQL.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter8, usparameter8));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter9, usparameter9));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter10, usparameter10));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter11, usparameter11));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Twelve name/value pairs bound as strings, then one non-query with its result count
        /// discarded.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                               string dbparameter6, string usparameter6, string dbparameter7, string usparameter7, string dbparameter8, string usparameter8,
                                               string dbparameter9, string usparameter9, string dbparameter10, string usparameter10, string dbparameter11, string usparameter11,
                                               string dbparameter12, string usparameter12)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Pairs one to twelve, each bound as a string value under its given
                            // name.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter8, usparameter8));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter9, usparameter9));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter10, usparameter10));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter11, usparameter11));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter12, usparameter12));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Thirteen name/value pairs, the largest fixed overload; the flow is the same as the
        /// one-pair version, with more bindings.
        /// </summary>
        public void SQLInsert_Update_Delete_Data(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4, string dbparameter5, string usparameter5,
                                               string dbparameter6, string usparameter6, string dbparameter7, string usparameter7, string dbparameter8, string usparameter8,
                                               string dbparameter9, string usparameter9, string dbparameter10, string usparameter10, string dbparameter11, string usparameter11,
                                               string dbparameter12, string usparameter12, string dbparameter13, string usparameter13)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;

                            // Thirteen parameters are added before the single ExecuteNonQuery
                            // call.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter8, usparameter8));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter9, usparameter9));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter10, usparameter10));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter11, usparameter11));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter12, usparameter12));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter13, usparameter13));

                            //'-- Real data insertion into DB
                            cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //''' <summary>
        //''' INSERT, UPDATE, DELETE operations
        //'''
        //''' Description: Executes a SQL statement that only need to retrun last Identity.
        //''' </summary>
        //''' <param name="cmd">SQLite command containning connection</param>
        //''' <returns>The Identity link to the inserted row.</returns>
        public Int32 ExecScalar_Return_Identity(SQLiteCommand cmd)
        {
            // Clear all parameters
            cmd.Parameters.Clear();

            // last_insert_rowid() is tracked per connection, so cmd must sit on the same open
            // connection that just ran the INSERT, with no other insert in between. The command's
            // parameters and text are replaced, so a caller reusing cmd must set both again. With
            // no insert yet on that connection the result is 0.
            cmd.CommandText = "select last_insert_rowid()";
            // The row id is a 64-bit value; Convert.ToInt32 throws OverflowException once it
            // exceeds Int32.MaxValue, for example 2147483648.
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        //''' <summary>
        //''' Description: Executes a SQL statement that returns a single value
        //''' </summary>
        //''' <param name="srtSQL">the SQL statement</param>
        //''' <returns>first column of the first row of the result.</returns>
        public object ExecScalar(string srtSQL)
        {
            // Runs srtSQL with no parameters and returns the first column of the first row; an
            // empty result gives null and an SQL NULL gives DBNull.Value, so callers must test
            // both before converting.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;
                            // The value is taken before finally runs, so closing the connection
                            // does not affect what is returned.
                            return cmd.ExecuteScalar();
                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            // Runs after the result is read and before the using blocks dispose
                            // the command and connection.
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //''' <summary>
        //''' Description: Executes a SQL statement with parameters that returns a single value.
        //''' </summary>
        //''' <param name="srtSQL">the SQL statement</param>
        //'''         '''<param name="dbparameterN">database parameter as string.</param>
        //'''         '''<param name="usparameterN">user parameter value as string.</param>
        //''' <returns>first column of the first row of the result.</returns>
        public object ExecScalar(string srtSQL, string dbparameter1, string usparameter1)
        {
            // One name/value pair bound before the scalar query; for "SELECT COUNT(*) FROM t WHERE
            // code=@c" pass "@c" and the code, and a long such as 3 comes back as object.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;
                            // The value is bound as a string, so comparing it with an integer
                            // column relies on SQLite converting it by the column's affinity.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            // Returns null when the query yields no rows, which a direct cast or
                            // Convert call on the result must allow for.
                            return cmd.ExecuteScalar();
                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        //''' <summary>
        //''' Description: Executes a SQL statement with parameters that returns a single value.
        //''' </summary>
        //''' <param name="srtSQL">the SQL statement</param>
        //'''         '''<param name="dbparameterN">database parameter as string.</param>
        //'''         '''<param name="usparameterN">user parameter value as string.</param>
        //''' <returns>first column of the first row of the result.</returns>
        public object ExecScalar(string srtSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2)
        {
            // Two name/value pairs, then the first column of the first row, or null when there are
            // no rows.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(strCon))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(srtSQL, con))
                    {
                        con.Open();

                        try
                        {
                            cmd.CommandType = CommandType.Text;
                            // Both pairs are bound in argument order; swapping a name and a value
                            // binds the wrong text.
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                            cmd.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                            return cmd.ExecuteScalar();
                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                        finally
                        {
                            con.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //''' <summary>
        //''' Description: Executes a SQLITE statements that returns data based on SELECT
        //''' </summary>
        //''' <param name="strSQL">the SELECT statement</param>
        //''' <returns>Dataset with the result</returns>
        public DataSet GetDataSet(string strSQL)
        {
            // The connection is never opened here: Fill opens it, runs the query and closes it
            // again because it found it closed.
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    // Marks strSQL as plain SQL text; statements that return several result sets
                    // fill several tables.
                    objCommand.CommandType = CommandType.Text;
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            // Each result set becomes a table named Table, Table1 and so on, since
                            // no table name is given to Fill.
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            // The DataSet is created and filled inside this call; no connection is
                            // held open once the method returns.
                            return objDataSet;
                        }
                    }
                }
            }
        }
        //''' <summary>
        //''' Description: Executes a SQLITE with parameters statement that returns data based on SELECT
        //''' </summary>
        //''' <param name="strSQL">the SELECT statement</param>
        //'''         '''<param name="dbparameterN">database parameter as string.</param>
        //'''         '''<param name="usparameterN">user parameter value as string.</param>
        //''' <returns>Dataset with the result</returns>
        public DataSet GetDataSet(string strSQL, string dbparameter1, string usparameter1)
        {
            // Same as the parameterless GetDataSet with one name/value pair bound; pass e.g. "@id"
            // and "7" to select by id.
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    objCommand.CommandType = CommandType.Text;
                    // The pair is bound before the adapter is built around the command, so Fill
                    // runs the query with it in place.
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            return objDataSet;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Two name/value pairs bound to the select; Fill opens and closes the connection around
        /// the query.
        /// </summary>
        public DataSet GetDataSet(string strSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2)
        {
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    objCommand.CommandType = CommandType.Text;
                    // Pairs are added in argument order; named placeholders are matched by name,
                    // not by position.
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            return objDataSet;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Three name/value pairs for the select; all values are strings, so SQLite's affinity
        /// rules govern the comparisons in the query.
        /// </summary>
        public DataSet GetDataSet(string strSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                                string dbparameter3, string usparameter3)
        {
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    objCommand.CommandType = CommandType.Text;
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            return objDataSet;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Four name/value pairs, following the same name-then-value order as the other overloads.
        /// </summary>
        public DataSet GetDataSet(string strSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4)
        {
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    objCommand.CommandType = CommandType.Text;
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            return objDataSet;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Five name/value pairs bound before Fill runs the select.
        /// </summary>
        public DataSet GetDataSet(string strSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4,
                                               string dbparameter5, string usparameter5)
        {
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    objCommand.CommandType = CommandType.Text;
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            return objDataSet;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Six name/value pairs; every result set of strSQL becomes one table in the returned set.
        /// </summary>
        public DataSet GetDataSet(string strSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                               string dbparameter3, string usparameter3, string dbparameter4, string usparameter4,
                                               string dbparameter5, string usparameter5, string dbparameter6, string usparameter6)
        {
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    objCommand.CommandType = CommandType.Text;
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            return objDataSet;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Seven name/value pairs, the largest fixed GetDataSet overload; all bindings happen
        /// before the adapter is created.
        /// </summary>
        public DataSet GetDataSet(string strSQL, string dbparameter1, string usparameter1, string dbparameter2, string usparameter2,
                                                string dbparameter3, string usparameter3, string dbparameter4, string usparameter4,
                                                string dbparameter5, string usparameter5, string dbparameter6, string usparameter6,
                                                string dbparameter7, string usparameter7)
        {
            using (SQLiteConnection objConnection = new SQLiteConnection(strCon))
            {
                using (SQLiteCommand objCommand = new SQLiteCommand(strSQL, objConnection))
                {
                    objCommand.CommandType = CommandType.Text;
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter1, usparameter1));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter2, usparameter2));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter3, usparameter3));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter4, usparameter4));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter5, usparameter5));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter6, usparameter6));
                    objCommand.Parameters.Add(new SQLiteParameter(dbparameter7, usparameter7));
                    using (SQLiteDataAdapter objDataAdapter = new SQLiteDataAdapter(objCommand))
                    {
                        using (DataSet objDataSet = new DataSet())
                        {
                            objDataAdapter.Fill(objDataSet);
                            objDataAdapter.Dispose();
                            return objDataSet;
                        }
                    }
                }
            }
        }
        #endregion

        #region IDisposable Interface Members

        /// <summary>
        /// Standard dispose entry point: Dispose(true) runs first, then finalization is suppressed
        /// so the finalizer below does not call Dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            // true marks a call from user code, in which managed members may still be touched.
            Dispose(true);
            // After this call the garbage collector skips the finalizer for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Override point for subclasses: disposing is true from Dispose() and false from the
        /// finalizer, and the base body does nothing in either case.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
        }

        /// <summary>
        /// Runs only when Dispose() was never called, since Dispose() suppresses finalization.
        /// </summary>
        ~DatabaseLayer_SQLite()
        {
            // false tells Dispose(bool) it is running on the finalizer thread, where other managed
            // objects may already be finalized.
            Dispose(false);
        }
        #endregion
    }
}
