/*
 * Passes message records and their attachment paths on to the insert methods inherited through
 * Communicate_bal, turning integer arguments into the strings those methods take. Exceptions from
 * the inherited calls are caught and thrown again to the caller.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using MelriNix.Classes.dbLayer;
using System.Collections;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Files;
using MelriNix.Classes.baLayer;

namespace MelriNix.Classes
{
    public class cls_Socket : Communicate_bal
    {
        public cls_Socket()
        {
            
        }


        #region "Test"
        /// <summary>
        /// Converts the type, attachment flag and link id to strings and hands them, with the path
        /// list, to the six-argument Message_Details_Insert; that call's result is not passed back.
        /// </summary>
        public void InsertMessageDetails(int message_type, string ipaddress, string message_content, int attachment, int link_id,ArrayList attach_Path)
        {
            try
            {
                this.Message_Details_Insert(message_type.ToString(), ipaddress, message_content, attachment.ToString(), link_id.ToString(), attach_Path);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the five-argument overload, which takes no paths, and returns its integer result to
        /// the caller.
        /// </summary>
        public int InsertMessageDetails_Recevie(int message_type, string ipaddress, string message_content, int attachment, int link_id)
        {
            try
            {
                return this.Message_Details_Insert(message_type.ToString(), ipaddress, message_content, attachment.ToString(), link_id.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void InsertMessageAttachmentDetails(int message_id, ArrayList attach_Path)
        {
            try
            {
                // An empty list makes no call at all; a null list fails on Count, and that
                // exception is thrown again.
                if (attach_Path.Count > 0)
                {
                    this.Message_Attachment_Insert(message_id, attach_Path);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

        #region Destructor
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion



    }
}
