using System.Windows.Forms;
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections;
using MelriNix.Classes.dbProviders;


namespace MelriNix.Classes.dbLayer
{
   /// <summary>
   /// Database access for peers (Friends_Master), messages and their attachments.
   /// </summary>
   public class Communicate_dbl:MiddleTire
    {
       /// <summary>
       /// Friends_Master_Update(DataSet ds, string tableName)
       /// </summary>
       /// <param name="ds">
       /// Uploaded set from remote peer
       /// </param>
       /// <param name="tableName">
       /// name for UploadDb
       /// </param>
       /// <returns>
       /// Void
       /// </returns>
       public void Friends_Master_Update(DataSet ds, string tableName)
        {

            // Own connection and transaction, so table 0 is written fully or not at all.
            DatabaseLayer_SQLite dato = new DatabaseLayer_SQLite();

            using (SQLiteConnection con = new SQLiteConnection(dato.strCon))
            {

                con.Open();

                using (SQLiteTransaction trans = con.BeginTransaction(IsolationLevel.ReadCommitted))
                {

                    try
                    {
                        using (SQLiteCommand cmdLocal = new SQLiteCommand())
                        {
                            dato.UpdateDataset_SQLite(tableName, ds.Tables[0], con, trans);
                        }

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolled back before rethrowing, so a failed row leaves none of the set
                        // written.
                        trans.Rollback();
                        throw ex;
                    }
                }
            }


        }

       /// <summary>
       /// Friends_Master_Insert(string strName, string IPAddress, string Email)
       /// </summary>
       /// <param name="strName">
       /// name of the peer
       /// </param>
       /// <param name="IPAddress">
       /// IPAddress of the peer
       /// </param>
       /// <param name="Email">
       /// emailid of the peer
       /// </param>
       /// <returns>
       /// void
       /// </returns>
       public void Friends_Master_Insert(string strName, string IPAddress, string Email)
       {
           try
           {

               string cmdString = "INSERT INTO Friends_Master(Name,IPAddress,Email)VALUES(@Name,@IPAddress,@Email)";
               // Parameters go as name, value pairs. Values are trimmed, so a null argument throws
               // on Trim.
               SQLInsert_Update_Delete_Data(cmdString, "@Name", strName.Trim(), "@IPAddress", IPAddress.Trim(), "@Email", Email.Trim());
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Friends_Master_Delete(string ID)
       /// </summary>
       /// <param name="ID">
       /// ID of friends_master table
       /// </param>
       /// <returns>
       /// void
       /// </returns>
       public void Friends_Master_Delete(string ID)
       {
           try
           {

               string cmdString = "DELETE FROM Friends_Master  WHERE ID=@ID";
               SQLInsert_Update_Delete_Data(cmdString, "@ID", ID.Trim());
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Friends_Master_Update(string ID, string strName, string IPAddress, string Email)
       /// </summary>
       /// <param name="ID">
       /// ID of the friends_master table
       /// </param>
       /// <param name="strName">
       /// name of the peer
       /// </param>
       /// <param name="IPAddress">
       /// IPAddress of the peer
       /// </param>
       /// <param name="Email">
       /// emailID of the peer
       /// </param>
       /// <returns>
       /// void
       /// </returns>
       public void Friends_Master_Update(string ID, string strName, string IPAddress, string Email)
       {
           try
           {

               string cmdString = "UPDATE Friends_Master SET Name=@Name,IPAddress=@IPAddress,Email=@Email WHERE ID=@ID";
               // The order of the name, value pairs does not have to match the order in the SQL
               // text.
               SQLInsert_Update_Delete_Data(cmdString, "@ID", ID.Trim(), "@Name", strName.Trim(), "@IPAddress", IPAddress.Trim(), "@Email", Email.Trim());
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Friends_Master_Display()
       /// </summary>
       /// <returns>
       /// DataSet of friends_master table
       /// </returns>
       public DataSet Friends_Master_Display()
       {
           try
           {

               string cmdString = "SELECT * FROM Friends_Master ORDER BY Name";
               return GetDataSet(cmdString);
           }
           catch (Exception ex)
           {

               throw ex;
           }

       }

       /// <summary>
       /// Friends_Master_GetName(string IPAddress)
       /// </summary>
       /// <param name="IPAddress">
       /// IPAddress of the peer
       /// </param>
       /// <returns>
       /// dataset of the peer with specified IPAddress
       /// </returns>
       public DataSet Friends_Master_GetName(string IPAddress)
       {
           try
           {

               // Limit 1: if several peers share an address, only one of their rows is returned.
               string cmdString = "SELECT ID, Name FROM Friends_Master WHERE IPAddress=@IPAddress Limit 1";
               return GetDataSet(cmdString, "@IPAddress", IPAddress);
           }
           catch (Exception ex)
           {

               throw ex;
           }

       }
       
       /// <summary>
       /// Message_Details_Insert(string MessageType, string IPAddress, string MessageContent, string Attachment, string LinkID)
       /// </summary>
       /// <param name="MessageType">
       /// Messagetype
       /// </param>
       /// <param name="IPAddress">
       /// IPAddress of the peer
       /// </param>
       /// <param name="MessageContent">
       /// content of the message
       /// </param>
       /// <param name="Attachment">
       /// BitStream of the file attachment
       /// </param>
       /// <param name="LinkID">
       /// unique id sent to the peer
       /// </param>
       /// <returns>
       /// ID of the inserted message
       /// </returns>
       public int Message_Details_Insert(string MessageType, string IPAddress, string MessageContent, string Attachment, string LinkID)
       {
           try
           {

               // ExecScalar_Return_Identity runs on this command while the connection is still
               // open, right after the insert and before finally closes it.
               using (SQLiteConnection con = new SQLiteConnection(strCon))
               {
                   string cmdStr = "INSERT INTO Message_Details(MessageType,IPAddress,MessageContent,Attachment,LinkID) VALUES(@MessageType,@IPAddress,@MessageContent,@Attachment,@LinkID) ";
                   using (SQLiteCommand cmd = new SQLiteCommand(cmdStr, con))
                   {

                       con.Open();
                       try
                       {

                           cmd.CommandType = CommandType.Text;
                           cmd.Parameters.Add(new SQLiteParameter("@MessageType", MessageType.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@IPAddress", IPAddress.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@MessageContent", MessageContent.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@Attachment", Attachment.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@LinkID", LinkID.Trim()));
                           cmd.ExecuteNonQuery();



                           // Returns the ID of the row just inserted, for use as Message_ID of its
                           // attachments.
                           return  ExecScalar_Return_Identity(cmd);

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
           catch (Exception ex)
           {

               throw ex;
           }
       }


       /// <summary>
       /// Message_Details_Insert(string MessageType, string IPAddress, string MessageContent, string Attachment, string LinkID)
       /// </summary>
       /// <param name="MessageType">
       /// Messagetype
       /// </param>
       /// <param name="IPAddress">
       /// IPAddress of the peer
       /// </param>
       /// <param name="MessageContent">
       /// content of the message
       /// </param>
       /// <param name="Attachment">
       /// BitStream of the file attachment
       /// </param>
       /// <param name="LinkID">
       /// unique id sent to the peer
       /// </param>
       /// <returns>
       /// Void
       /// </returns>
       public void Message_Details_Insert(string MessageType, string IPAddress, string MessageContent, string Attachment, string LinkID,ArrayList arr_attach_Path)
       {
           try
           {

               using (SQLiteConnection con = new SQLiteConnection(strCon))
               {
                   con.Open();
                   using (SQLiteCommand cmd = new SQLiteCommand(con))
                   {

 

                       // Message and attachment rows go in one transaction; an exception before
                       // Commit leaves none of them, as disposing an uncommitted transaction rolls
                       // it back.
                       using (SQLiteTransaction transaction = con.BeginTransaction())
                       {


                           string cmdStr = "INSERT INTO Message_Details(MessageType,IPAddress,MessageContent,Attachment,LinkID) VALUES(@MessageType,@IPAddress,@MessageContent,@Attachment,@LinkID) ";
                           
                           
                           cmd.CommandText = cmdStr;
                           
                           cmd.Parameters.Add(new SQLiteParameter("@MessageType", MessageType.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@IPAddress", IPAddress.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@MessageContent", MessageContent.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@Attachment", Attachment.Trim()));
                           cmd.Parameters.Add(new SQLiteParameter("@LinkID", LinkID.Trim()));

                           cmd.ExecuteNonQuery();
                           // Read once before the loop, so every attachment row points to this
                           // message.
                           int msg_maxID = ExecScalar_Return_Identity(cmd);

                           // Each item must be a string, or the cast in foreach throws; an empty
                           // list stores only the message.
                           foreach (string strPath in arr_attach_Path)
                           {
                                // Cleared because the same command carried the message insert
                                // parameters.
                                cmd.Parameters.Clear();
                                cmd.CommandText = "Insert into Message_Attachment(Message_ID,Path) values(@Message_ID,@Path)";
                                cmd.Parameters.Add(new SQLiteParameter("@Message_ID", msg_maxID));
                                cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                                cmd.ExecuteNonQuery();

                           }

                           transaction.Commit();
                       }
               }
                   con.Close();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }
       

       /// <summary>
       /// Adds attachment rows for an existing message in one transaction, all or none.
       /// </summary>
       public void Message_Attachment_Insert(int Message_ID, ArrayList arr_attach_Path)
       {
           try
           {

               using (SQLiteConnection con = new SQLiteConnection(strCon))
               {
                   con.Open();
                   using (SQLiteCommand cmd = new SQLiteCommand(con))
                   {



                       using (SQLiteTransaction transaction = con.BeginTransaction())
                       {

                           foreach (string strPath in arr_attach_Path)
                           {
                               cmd.Parameters.Clear();
                               cmd.CommandText = "Insert into Message_Attachment(Message_ID,Path) values(@Message_ID,@Path)";
                               cmd.Parameters.Add(new SQLiteParameter("@Message_ID", Message_ID));
                               cmd.Parameters.Add(new SQLiteParameter("@Path", strPath.Trim()));
                               cmd.ExecuteNonQuery();

                           }

                           transaction.Commit();
                       }
                   }
                   con.Close();
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Message_Details_Delete(string ID)
       /// </summary>
       /// <param name="ID">
       /// ID of the table to delete
       /// </param>
       /// <returns>void</returns>
       public void Message_Details_Delete(string ID)
       {
           try
           {
               // Attachments go first, so no attachment row is left pointing to a deleted message.
               string cmdString_Attachment = "DELETE FROM Message_Attachment WHERE Message_ID=@ID";
               string cmdString = "DELETE FROM Message_Details WHERE ID=@ID";
               SQLInsert_Update_Delete_Data(cmdString_Attachment, "@ID", ID.Trim());
               SQLInsert_Update_Delete_Data(cmdString, "@ID", ID.Trim());
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }

       /// <summary>
       /// Message_Details_List()
       /// </summary>
       /// <returns>DataSet consisting of all messages</returns>
       public DataSet Message_Details_List(string Condition)
       {
           try
           {
               // Condition is appended as raw SQL after the join, so it must be a valid WHERE or
               // ORDER BY clause, or empty for all messages. ifnull turns a missing Attachment or
               // LinkID into 0.
               string cmdString = "Select Message_Details.ID,Message_Details.MessageType,IPAddress,MessageContent,MessageDate,ifnull(Attachment,0) as AttachID,ifnull(LinkID,0) as LinkID,MessageType_Master.MessageType as msgdesc from "+
                                     " Message_Details "+
                                     " left outer join MessageType_Master"+ 
                                     " on Message_Details.MessageType=MessageType_Master.ID " + Condition;

               return GetDataSet(cmdString);
           }
           catch (Exception ex)
           {

               throw ex;
           }

       }

       public DataSet MessageType_Master_List()
       {
           try
           {
               // Adds a row with ID 0 and "All" to the real types. UNION, not UNION ALL, drops
               // duplicate rows, and with no ORDER BY the row order is up to SQLite.
               string cmdString = "Select * from(SELECT 0 as ID , 'All' as MessageType  Union SELECT ID,MessageType FROM MessageType_Master) as MessageType_Master ";

               return GetDataSet(cmdString);
           }
           catch (Exception ex)
           {

               throw ex;
           }

       }

       public DataSet Message_Attachment_Display(string Message_ID)
       {
           try
           {
               string cmdString = "Select * from Message_Attachment where Message_ID=@Message_ID";

               return GetDataSet(cmdString, "@Message_ID", Message_ID);
           }
           catch (Exception ex)
           {

               throw ex;
           }

       }

       protected override void Dispose(bool disposing)
       {

           base.Dispose(disposing);
       }
    }

}
