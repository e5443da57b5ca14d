/*
 * Connects the label, bookmark and comment screens to the inherited Label_dbl data layer. Callers
 * pass items as strings of fields separated by '|'. The SetValue_ methods turn these into
 * Label_Documents, Bookmarks_doc or Doc_Comments entities, and the Attach_/Detach_ methods collect
 * one entity per file (and per label) and pass the whole list to the list-taking overloads. The
 * TreeViewPersonalLabel_ handlers manage a label tree: each node's Name holds its Label_ID, the
 * root has Name "0", and a freshly added node keeps Name "New node" until AfterLabelEdit stores
 * it. The remaining methods load labels into tree views, format file sizes, write an error log and
 * open items through the shell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Threading;

using MelriNix.Classes.Entity;
using System.Diagnostics;


namespace MelriNix.Classes
{
    /// <summary>
    /// Label_Master_Insert, Label_Master_Display and the list overloads of the Attach_/Detach_
    /// methods are called here unqualified and are not defined in this class, so they come from
    /// Label_dbl or its bases.
    /// </summary>
    public class cls_Label : dbLayer.Label_dbl
    {
        /// <summary>
        /// Set values to Label_Documents Entity object.
        /// </summary>
        /// <param name="lst_label_Documents"></param>
        /// <param name="strPath"></param>
        /// <param name="strLabelID"></param>
        public void SetValue_Label_Documents(System.Collections.Generic.List<Label_Documents> lst_label_Documents, string strPath, string strLabelID)
        {
            // Builds one entity from a '|'-separated item string and appends it to the caller's
            // list; the list is the output and nothing is returned.
            Label_Documents objLbl_Doc = new Label_Documents();

            // Items whose type field is "3" get their two Outlook folder IDs from
            // Functions.Get_path_OR_EntryID with indexes 2 and 3. All other types get empty
            // strings there. Both branches set the same label, path and type fields.
            if (Functions.Get_Item_Type_ID(strPath).ToString().Trim() != "3")
            {
                // A label ID that is not numeric makes Convert.ToInt32 throw FormatException, and
                // no entity is added to the list.
                objLbl_Doc.Label_ID = Convert.ToInt32(strLabelID.Trim());
                objLbl_Doc.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim(); ;
                objLbl_Doc.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim()); ;
                objLbl_Doc.OutlookFolderEntryID = ""; ;
                objLbl_Doc.OutlookFolderStoreID = "";
            }
            else
            {
                objLbl_Doc.Label_ID = Convert.ToInt32(strLabelID.Trim());
                objLbl_Doc.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim(); ;
                objLbl_Doc.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim()); ;
                objLbl_Doc.OutlookFolderEntryID = Functions.Get_path_OR_EntryID(strPath, 2).ToString().Trim(); ;
                objLbl_Doc.OutlookFolderStoreID = Functions.Get_path_OR_EntryID(strPath, 3).ToString().Trim();
            }

            lst_label_Documents.Add(objLbl_Doc);
        }

        /// <summary>
        /// Set values to Bookmarks_doc Entity object.
        /// </summary>
        /// <param name="lst_Bookmarks_doc"></param>
        /// <param name="strPath"></param>
        public void SetValue_Bookmarks_doc(System.Collections.Generic.List<Bookmarks_doc> lst_Bookmarks_doc, string strPath)
        {
            // Same split as SetValue_Label_Documents without a label: one bookmark entity per item
            // string, with Outlook IDs filled only for type "3".
            Bookmarks_doc objBookmarks_doc = new Bookmarks_doc();

            if (Functions.Get_Item_Type_ID(strPath).ToString().Trim() != "3")
            {
                objBookmarks_doc.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                objBookmarks_doc.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                objBookmarks_doc.OutlookFolderEntryID = "";
                objBookmarks_doc.OutlookFolderStoreID = "";
            }
            else
            {
                objBookmarks_doc.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                objBookmarks_doc.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                objBookmarks_doc.OutlookFolderEntryID = Functions.Get_path_OR_EntryID(strPath, 2).ToString().Trim();
                objBookmarks_doc.OutlookFolderStoreID = Functions.Get_path_OR_EntryID(strPath, 3).ToString().Trim();
            }
            lst_Bookmarks_doc.Add(objBookmarks_doc);
        }

        /// <summary>
        /// Set values to Doc_Comments Entity object.
        /// </summary>
        /// <param name="lst_Doc_Comments"></param>
        /// <param name="strPath"></param>
        /// <param name="strComments"></param>
        public void SetValue_Doc_Comments(List<Doc_Comments> lst_Doc_Comments, string strPath, string strComments)
        {
            // Like the bookmark builder, but it also stores the comment text, trimmed. A null
            // strComments throws NullReferenceException before the entity is added.
            Doc_Comments objDoc_Comments = new Doc_Comments();

            if (Functions.Get_Item_Type_ID(strPath).ToString().Trim() != "3")
            {
                objDoc_Comments.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                objDoc_Comments.Comments = strComments.Trim();
                objDoc_Comments.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                objDoc_Comments.OutlookFolderEntryID = "";
                objDoc_Comments.OutlookFolderStoreID = "";
            }
            else
            {
                objDoc_Comments.strPath = Functions.Get_path_OR_EntryID(strPath).ToString().Trim();
                objDoc_Comments.Comments = strComments.Trim();
                objDoc_Comments.Doc_Type_ID = Convert.ToInt32(Functions.Get_Item_Type_ID(strPath).ToString().Trim());
                objDoc_Comments.OutlookFolderEntryID = Functions.Get_path_OR_EntryID(strPath, 2).ToString().Trim();
                objDoc_Comments.OutlookFolderStoreID = Functions.Get_path_OR_EntryID(strPath, 3).ToString().Trim();
            }
            lst_Doc_Comments.Add(objDoc_Comments);
        }

        /// <summary>
        /// Set values to Label_Documents Entity object.
        /// </summary>
        /// <param name="lst_label_Documents"></param>
        /// <param name="strPath"></param>
        /// <param name="strLabelID"></param>
        /// <param name="Item_Type_ID"></param>
        public void SetValue_Label_Documents(System.Collections.Generic.List<Label_Documents> lst_label_Documents, string strPath, string strLabelID, int Item_Type_ID)
        {
            // This overload skips the '|' parsing. The path is used as given (trimmed), the type
            // comes from the caller, and the Outlook folder IDs are always empty.
            Label_Documents objLbl_Doc = new Label_Documents();

            objLbl_Doc.Label_ID = Convert.ToInt32(strLabelID.Trim());
            objLbl_Doc.strPath = strPath.ToString().Trim(); ;
            objLbl_Doc.Doc_Type_ID = Item_Type_ID;
            objLbl_Doc.OutlookFolderEntryID = ""; ;
            objLbl_Doc.OutlookFolderStoreID = "";

            lst_label_Documents.Add(objLbl_Doc);
        }

        /// <summary>
        /// Set values to Bookmarks_doc Entity object.
        /// </summary>
        /// <param name="lst_Bookmarks_doc"></param>
        /// <param name="strPath"></param>
        /// <param name="Item_Type_ID"></param>
        public void SetValue_Bookmarks_doc(System.Collections.Generic.List<Bookmarks_doc> lst_Bookmarks_doc, string strPath, int Item_Type_ID)
        {
            // Path-only variant: no splitting, a caller-supplied type and empty Outlook IDs.
            Bookmarks_doc objBookmarks_doc = new Bookmarks_doc();

            objBookmarks_doc.strPath = strPath.ToString().Trim();
            objBookmarks_doc.Doc_Type_ID = Item_Type_ID;
            objBookmarks_doc.OutlookFolderEntryID = "";
            objBookmarks_doc.OutlookFolderStoreID = "";

            lst_Bookmarks_doc.Add(objBookmarks_doc);
        }

        /// <summary>
        /// Set values to Doc_Comments Entity object.
        /// </summary>
        /// <param name="lst_Doc_Comments"></param>
        /// <param name="strPath"></param>
        /// <param name="strComments"></param>
        /// <param name="Item_Type_ID"></param>
        public void SetValue_Doc_Comments(List<Doc_Comments> lst_Doc_Comments, string strPath, string strComments, int Item_Type_ID)
        {
            // Path-only variant for comments; both path and comment are trimmed, and a null for
            // either throws.
            Doc_Comments objDoc_Comments = new Doc_Comments();

            objDoc_Comments.strPath = strPath.ToString().Trim();
            objDoc_Comments.Comments = strComments.Trim();
            objDoc_Comments.Doc_Type_ID = Item_Type_ID;
            objDoc_Comments.OutlookFolderEntryID = "";
            objDoc_Comments.OutlookFolderStoreID = "";
            
            lst_Doc_Comments.Add(objDoc_Comments);
        }                      

        /// <summary>
        /// Set values to Label_Master Entity object.
        /// </summary>
        /// <param name="lst_Label_Master"></param>
        /// <param name="Label_ID"></param>
        /// <param name="Label_Name"></param>
        /// <param name="P_Label_ID"></param>
        public void SetValue_Label_Master(System.Collections.Generic.List<Label_Master> lst_Label_Master, int Label_ID, string Label_Name, int P_Label_ID)
        {
            // Copies the three values into a new Label_Master entity; only the name is trimmed,
            // and the two IDs are stored as given.
            Label_Master objLabel_Master = new Label_Master();

            objLabel_Master.Label_ID = Label_ID;
            objLabel_Master.Label_Name = Label_Name.Trim();
            objLabel_Master.P_Label_ID = P_Label_ID;

            lst_Label_Master.Add(objLabel_Master);
        }

        #region Call object Label_dbl.cs to insert,update,delete values in db.

        /// <summary>
        /// Attach label to seleted file. 
        /// </summary>
        /// <param name="arrAttachmentFiles"></param>
        /// <param name="arrLabellist"></param>
        /// <returns></returns>
        public int Attach_Personal_Label(ArrayList arrAttachmentFiles, ArrayList arrLabellist)
        {
            // Builds the cross product of files and labels. With 2 files and 3 labels the list
            // holds 6 Label_Documents entries, all written by one call to the list overload at the
            // end.
            int iRetval = 0;
            System.Collections.Generic.List<Label_Documents> lst_label_Documents = new System.Collections.Generic.List<Label_Documents>();
            foreach (string strFile in arrAttachmentFiles)
            {
                // The && short-circuits, so the prompt appears only for items that
                // IsNetworkPath_Manage_file flags. OK continues. Cancel returns 0 at once and
                // drops every entry collected so far, so nothing is written for any file.
                if (IsNetworkPath_Manage_file(Functions.Get_path_OR_EntryID(strFile)) && MessageBox.Show("This action is allowed across a network only in the enterprise version", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return 0;
                }
                foreach (string strLabelID in arrLabellist)
                {
                    SetValue_Label_Documents(lst_label_Documents, strFile, strLabelID);
                }
            }
            // An empty file list or label list skips the data-layer call, and the method returns
            // 0.
            if (lst_label_Documents.Count > 0)
            {
                iRetval = Attach_Personal_Label(lst_label_Documents);
            }
            return iRetval;
        }

        /// <summary>
        /// Remove label to seleted file, 
        /// </summary>
        /// <param name="arrAttachmentFiles"></param>
        /// <param name="arrLabellist"></param>
        /// <returns></returns>
        public int Detach_Personal_Label(ArrayList arrAttachmentFiles, ArrayList arrLabellist)
        {
            // Builds exactly the same file-by-label entries as Attach_Personal_Label; only the
            // list overload called at the end differs. Cancel on the network prompt returns 0
            // before any entry is removed.
            int iRetval = 0;
            System.Collections.Generic.List<Label_Documents> lst_label_Documents = new System.Collections.Generic.List<Label_Documents>();
            foreach (string strFile in arrAttachmentFiles)
            {
                if (IsNetworkPath_Manage_file(Functions.Get_path_OR_EntryID(strFile)) && MessageBox.Show("This action is allowed across a network only in the enterprise version", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return 0;
                }
                foreach (string strLabelID in arrLabellist)
                {
                    SetValue_Label_Documents(lst_label_Documents, strFile, strLabelID);
                }
            }
            if (lst_label_Documents.Count > 0)
            {
                iRetval = Detach_Personal_Label(lst_label_Documents);
            }
            return iRetval;
        }              
 

        /// <summary>
        /// Attach Bookmark to seleted file. 
        /// </summary>
        /// <param name="arrAttachmentFiles"></param>
        /// <returns></returns>
        public int Attach_Bookmarks(ArrayList arrAttachmentFiles)
        {
            // One Bookmarks_doc per file, with no label dimension. The network check and the
            // all-or-nothing Cancel behave as in Attach_Personal_Label.
            int iRetval = 0;

            System.Collections.Generic.List<Bookmarks_doc> lst_Bookmarks_doc = new System.Collections.Generic.List<Bookmarks_doc>();
            foreach (string strFile in arrAttachmentFiles)
            {
                if (IsNetworkPath_Manage_file(Functions.Get_path_OR_EntryID(strFile)) && MessageBox.Show("This action is allowed across a network only in the enterprise version", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return 0;
                }
                SetValue_Bookmarks_doc(lst_Bookmarks_doc, strFile);
            }
            if (lst_Bookmarks_doc.Count > 0)
            {
                iRetval = Attach_Bookmarks(lst_Bookmarks_doc);
            }
            return iRetval;
        }

        /// <summary>
        /// Remove Bookmarks to seleted file, 
        /// </summary>
        /// <param name="arrAttachmentFiles"></param>
        /// <returns></returns>
        public int Detach_Bookmarks(ArrayList arrAttachmentFiles)
        {
            // Mirror of Attach_Bookmarks that ends in the Detach_Bookmarks list overload.
            int iRetval = 0;
            System.Collections.Generic.List<Bookmarks_doc> lst_Bookmarks_doc = new System.Collections.Generic.List<Bookmarks_doc>();
            foreach (string strFile in arrAttachmentFiles)
            {
                if (IsNetworkPath_Manage_file(Functions.Get_path_OR_EntryID(strFile)) && MessageBox.Show("This action is allowed across a network only in the enterprise version", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return 0;
                }
                SetValue_Bookmarks_doc(lst_Bookmarks_doc, strFile);
            }
            if (lst_Bookmarks_doc.Count > 0)
            {
                iRetval = Detach_Bookmarks(lst_Bookmarks_doc);
            }
            return iRetval;
        }             

        /// <summary>
        /// Attach comments to label to seleted file.   
        /// </summary>
        /// <param name="arrAttachmentFiles"></param>
        /// <param name="strComments"></param>
        /// <returns></returns>
        public int Attach_Personal_Comments(ArrayList arrAttachmentFiles, string strComments)
        {
            // Every file gets the same comment text, so three files give three Doc_Comments
            // carrying identical Comments.
            int iRetval = 0;
            System.Collections.Generic.List<Doc_Comments> lst_Doc_Comments = new System.Collections.Generic.List<Doc_Comments>();
            foreach (string strFile in arrAttachmentFiles)
            {
                if (IsNetworkPath_Manage_file(Functions.Get_path_OR_EntryID(strFile)) && MessageBox.Show("This action is allowed across a network only in the enterprise version", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return 0;
                }
                SetValue_Doc_Comments(lst_Doc_Comments, strFile, strComments);
            }
            if (lst_Doc_Comments.Count > 0)
            {
                iRetval = Attach_Personal_Comments(lst_Doc_Comments);
            }
            return iRetval;
        }        

        /// <summary>
        /// Do operation before edit in tree view.
        /// </summary>
        /// <param name="TreeView_labels"></param>
        /// <param name="e"></param>
        public void TreeViewPersonalLabel_BeforeLabelEdit(TreeView TreeView_labels, NodeLabelEditEventArgs e)
        {
            // The root "Labels" node (Name "0") cannot be edited.
            if (e.Node.Name == "0")
            {
                // Cancelling here stops the editor from opening on the root, so its text stays
                // fixed; other nodes pass through unchanged.
                e.CancelEdit = true;
                MessageBox.Show("The ‘edit’ command does not apply to the ‘Labels’ root node.");
                return;
            }
        }

        /// <summary>
        /// Do operation after edit in tree view
        /// </summary>
        /// <param name="TreeView_labels"></param>
        /// <param name="e"></param>
        public void TreeViewPersonalLabel_AfterLabelEdit(TreeView TreeView_labels, NodeLabelEditEventArgs e)
        {
            // Commits an edited label to the database. New nodes (Name "New node", created by
            // TreeViewPersonalLabel_Add) are inserted and get their database ID as Name. Existing
            // nodes are updated, using their own Name as ID and their parent's Name as parent ID.
            string strLabelName = "";
            int iLabel_ID = 0;
            try
            {

                e.CancelEdit = false;
                if (e.Node.Name == "New node")
                {

                    if (e.Label != null)
                    {
                        strLabelName = e.Label.ToString();
                    }

                    // An empty text on a new node, including a null e.Label, reopens the editor
                    // instead of inserting.
                    if (strLabelName == "")
                    {
                        // Tag serves as a state flag for the empty-name loop. A null Tag is
                        // normalised to "" so that ToString() below cannot throw.
                        if (e.Node.Tag == null)
                        {
                            e.Node.Tag = "";
                        }
                        // Repeated empty submits go like this. With Tag "" the prompt is shown:
                        // Cancel removes the node, and OK falls to the last branch, which sets Tag
                        // to 1 and reopens the editor. The next empty submit sees "1" (the int's
                        // ToString), skips the prompt, resets Tag to "" and reopens. The prompt
                        // therefore appears on every second empty attempt.
                        if (e.Node.Tag.ToString() == "" && MessageBox.Show("Please enter label name", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                        {
                            e.Node.Remove();
                            return;
                        }
                        else if (e.Node.Tag.ToString() == "1")
                        {
                            e.Node.Tag = "";
                            e.CancelEdit = true;
                            e.Node.BeginEdit();
                            return;
                        }
                        else
                        {
                            e.Node.Checked = false;
                            e.Node.Tag = 1;
                            e.CancelEdit = true;
                            e.Node.BeginEdit();
                            return;
                        }

                    }
                    else
                    {
                        // The parent node's Name must parse as an int, as the Label_ID keys set by
                        // the GetLables_ loaders and the root's "0" do. Otherwise FormatException
                        // is thrown and the catch shows it.
                        iLabel_ID = Label_Master_Insert(strLabelName, Convert.ToInt32(e.Node.Parent.Name.ToString()));
                        e.Node.Name = iLabel_ID.ToString();
                        // CancelEdit stops the control from copying e.Label into Text after the
                        // event, so the trimmed name set next is the one that stays visible.
                        e.CancelEdit = true;
                        e.Node.Text = strLabelName.Trim();
                    }
                }
                else
                {
                    // Edits of existing nodes are always cancelled at the control level, and the
                    // text is written back by hand, trimmed.
                    e.CancelEdit = true;
                    if (e.Label != null)
                    {
                        // A whitespace-only name is refused and the editor reopened; the database
                        // row keeps its old name.
                        if (e.Label.Trim() == "")
                        {
                            MessageBox.Show("Please enter label name");
                            e.CancelEdit = true;
                            e.Node.BeginEdit();
                            return;
                        }
                        // Label_Master_Update receives the untrimmed e.Label, while the node shows
                        // the trimmed text.
                        Label_Master_Update(Convert.ToInt32(e.Node.Name.ToString()), e.Label.ToString(), Convert.ToInt32(e.Node.Parent.Name.ToString().Trim()));
                        strLabelName = e.Label.ToString();
                        e.CancelEdit = true;
                        e.Node.Text = strLabelName.Trim();
                    }
                    else
                    {
                        // A null e.Label leaves the database untouched and only trims the current
                        // text.
                        strLabelName = e.Node.Text;
                        e.Node.Text = strLabelName.Trim();
                    }

                }
                // Editing is switched off only after a successful commit. The early returns above
                // leave LabelEdit on so that the reopened editor can work.
                TreeView_labels.LabelEdit = false;

            }
            catch (Exception ex)
            {
                // A duplicate name is recognised by comparing the exception message with
                // Functions.Msg_AlreadyExist; any other failure is only shown.
                if (ex.Message == Functions.Msg_AlreadyExist)
                {
                    MessageBox.Show("Label already exist, please add with another name.");
                    // With no label text the node is removed. Otherwise the editor is reopened on
                    // the trimmed text so the user can choose another name.
                    if (e.Label == null)
                    {
                        e.Node.Remove();
                    }
                    else
                    {
                        e.CancelEdit = true;
                        e.Node.Text = e.Node.Text.Trim();
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
            }
            finally
            {
                // Runs on every path, including after the catch has removed the node.
                TreeView_labels.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Do operation for delete to tree node
        /// </summary>
        /// <param name="TreeView_labels"></param>
        /// <param name="e"></param>
        public void TreeViewPersonalLabel_Delete(TreeView TreeView_labels, EventArgs e)
        {
            // Deletes the selected label after a Yes answer. The warning says that sub-labels and
            // file attachments go with it, which is left to Label_Master_Delete.
            try
            {
                if (TreeView_labels.SelectedNode == null)
                {
                    MessageBox.Show("Please slected node");
                    return;
                }
                if (TreeView_labels.SelectedNode.Name.ToString().Trim() == "0")
                {
                    MessageBox.Show("The ‘delete’ command does not apply to the ‘Labels’ root node.");
                    return;
                }
                if (MessageBox.Show("Warning:\n\n1. Deleting the label (" + TreeView_labels.SelectedNode.Text.ToString() + ") will result in the deletion of sub-labels.\n2. Also, this label may be attached to many files / folders. Deleting the label will permanently detach the label from the files / folders.\n\n Are you sure you want to delete?", "Lable", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The tree node is removed only after the database call returns. If that call
                    // throws, the node stays and the error is shown.
                    Label_Master_Delete(Convert.ToInt32(TreeView_labels.SelectedNode.Name.ToString()));
                    TreeView_labels.SelectedNode.Remove();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Do label edit for diffrent operation
        /// </summary>
        /// <param name="TreeView_labels"></param>
        /// <param name="e"></param>
        public void TreeViewPersonalLabel_Edit(TreeView TreeView_labels, EventArgs e, bool IsRemoveCount)
        {
            // Puts the selected node into edit mode. When IsRemoveCount is set, it first strips a
            // trailing count such as " (12)" that the list-view and document-count loaders add.
            try
            {
                // LabelEdit must be true before BeginEdit. It is set even when the method then
                // returns because no usable node is selected.
                TreeView_labels.LabelEdit = true;
                if (TreeView_labels.SelectedNode == null)
                {
                    MessageBox.Show("Please slected node");
                    return;
                }
                if (TreeView_labels.SelectedNode.Name.ToString().Trim() == "0")
                {
                    MessageBox.Show("The ‘edit’ command does not apply to the ‘Labels’ root node.");
                    return;
                }

                if (IsRemoveCount)
                {
                    if (TreeView_labels.SelectedNode.Text.Trim() != "")
                    {
                        // Removes the text after the last '(' by rejoining all but the final split
                        // part. "Work (3)" splits to ["Work ", "3)"] and rejoins to "Work (";
                        // dropping the last character leaves "Work ". "A (b) (2)" gives "A (b) ".
                        // AfterLabelEdit trims the trailing space on commit.
                        string[] strArray = TreeView_labels.SelectedNode.Text.Split('(');
                        bool blCountExists = false;
                        if (strArray.Length > 0)
                        {
                            // Text is cleared first because the loop appends to it.
                            TreeView_labels.SelectedNode.Text = "";

                            for (int i = 0; i <= strArray.Length - 2; i++)
                            {
                                TreeView_labels.SelectedNode.Text += strArray[i].ToString();
                                TreeView_labels.SelectedNode.Text += "(";
                                blCountExists = true;
                            }

                            if (blCountExists)
                            {
                                TreeView_labels.SelectedNode.Text = TreeView_labels.SelectedNode.Text.Substring(0, TreeView_labels.SelectedNode.Text.Length - 1);

                            }
                        }
                        // With no '(' Split returns a single part, so the loop never runs and the
                        // original text is put back.
                        if (!blCountExists)
                        {
                            TreeView_labels.SelectedNode.Text = strArray[0];
                        }
                    }
                }

                // BeginEdit is skipped when the node is already being edited.
                if (TreeView_labels.SelectedNode.IsEditing == false)
                {
                    if (TreeView_labels.SelectedNode != null)
                    {
                        TreeView_labels.SelectedNode.BeginEdit();
                    }
                    else
                    {
                        MessageBox.Show("Please slected node");
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Add new node. 
        /// </summary>
        /// <param name="TreeView_labels"></param>
        public void TreeViewPersonalLabel_Add(TreeView TreeView_labels)
        {
            // Adds a child under the selected node with key and text "New node" and opens its
            // editor. AfterLabelEdit recognises it by that Name and inserts it, using the selected
            // node's Name as parent ID.
            try
            {
                if (TreeView_labels.SelectedNode == null)
                {
                    MessageBox.Show("Please slected node");
                    return;
                }
                // Expanding first makes the new child visible, so its in-place editor can open.
                TreeView_labels.SelectedNode.Expand();
                TreeView_labels.LabelEdit = true;
                System.Windows.Forms.TreeNode tnParent = TreeView_labels.SelectedNode;
                TreeView_labels.SelectedNode.Nodes.Add("New node", "New node");
                tnParent.Expand();
                // Nodes.Add appends, so LastNode is the node just created.
                TreeView_labels.SelectedNode.LastNode.BeginEdit();


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion      

        /// <summary>
        /// Get lables as simple list view
        /// </summary>
        public void GetLables_ListView(TreeView tv_labels)
        {
            // Fills the tree with one flat level of labels from Label_Master_Display, each shown
            // as "Name (Count1)", for example "Work (3)". Lines and expand signs are hidden so
            // that it reads as a list.
            DataSet DS = new DataSet();

            try
            {
                DS = Label_Master_Display();

                // If Label_Master_Display throws, this line is never reached, so a failed load
                // leaves the old nodes in place.
                tv_labels.Nodes.Clear();

                tv_labels.ShowLines = false;
                tv_labels.ShowPlusMinus = false;
                tv_labels.ShowRootLines = false;

                foreach (System.Data.DataRow r in DS.Tables[0].Rows)
                {
                    tv_labels.Nodes.Add(r["Label_ID"].ToString().Trim(), r["Label_Name"].ToString().Trim() + " (" + r["Count1"].ToString().Trim() + ")");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Disposes whichever DataSet DS points to: the one returned by
                // Label_Master_Display, or the empty one if that call threw.
                DS.Dispose();
            }
        }

        /// <summary>
        /// Get lables as node
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="tree_Node"></param>
        public void GetLables_inTree(int ParentID, System.Windows.Forms.TreeNodeCollection tree_Node)
        {
            // Loads the whole label subtree under ParentID at once. Each row becomes a node keyed
            // by Label_ID, then the method recurses with that ID into the new node's children,
            // making one Label_Master_Display call per label.
            try
            {
                DataSet DS = new DataSet();

                DS = Label_Master_Display(ParentID);

                foreach (System.Data.DataRow r in DS.Tables[0].Rows)
                {
                    tree_Node.Add(r["Label_ID"].ToString(), r["Label_Name"].ToString().Trim());
                    // tree_Node[tree_Node.Count - 1] is the node just added, because Add appends
                    // at the end.
                    GetLables_inTree(Convert.ToInt32(r["Label_ID"]), tree_Node[tree_Node.Count - 1].Nodes);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any depth of the recursion reach the caller, and nodes added
                // before the failure stay in the tree.
                throw ex;
            }
        }

        /// <summary>
        /// Get lables as node
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="tree_Node"></param>
        public void GetLables_inTree_Parents(int ParentID, System.Windows.Forms.TreeNodeCollection tree_Node)
        {
            // Loads only one level under ParentID. Rows whose isChild is not "0" get an empty
            // placeholder child keyed "Temp" + Label_ID, which makes the TreeView draw an expand
            // sign without loading the real children.
            DataSet DS = new DataSet();
            try
            {
                DS = Label_Master_Display(ParentID);

                TreeNode[] tnArray;
                foreach (System.Data.DataRow r in DS.Tables[0].Rows)
                {
                    tree_Node.Add(r["Label_ID"].ToString().Trim(), r["Label_Name"].ToString().Trim());
                    // Find with searchAllChildren true returns every node with that key in this
                    // collection and below it; the first match is taken as the node just added.
                    tnArray = tree_Node.Find(r["Label_ID"].ToString().Trim(), true);
                    if (tnArray != null && tnArray.Length > 0 && r["isChild"].ToString().Trim() != "0")
                    {
                        tnArray[0].Nodes.Add("Temp" + r["Label_ID"].ToString().Trim(), "");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DS.Dispose();
            }
        }

        /// <summary>
        /// Get lables as node with document count
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="tree_Node"></param>
        public void GetLables_inTree_DocumentCount(int ParentID, System.Windows.Forms.TreeNodeCollection tree_Node)
        {
            // Loads the whole subtree recursively, like GetLables_inTree, but reads
            // Label_Master_Display_With_DocumentCount and shows both counts in the text. Count1 3
            // and Count2 7 give "Work (3, 7)".
            try
            {
                DataSet DS = new DataSet();
                DS = Label_Master_Display_With_DocumentCount(ParentID);

                foreach (System.Data.DataRow r in DS.Tables[0].Rows)
                {
                    tree_Node.Add(r["Label_ID"].ToString(), r["Label_Name"].ToString().Trim() + " (" + r["Count1"].ToString().Trim() + ", " + r["Count2"].ToString().Trim() + ")");
                    GetLables_inTree_DocumentCount(Convert.ToInt32(r["Label_ID"]), tree_Node[tree_Node.Count - 1].Nodes);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get lables as node with document count
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="tree_Node"></param>
        public void GetLables_inTree_Parents_DocumentCount(int ParentID, System.Windows.Forms.TreeNodeCollection tree_Node)
        {
            // One-level variant with placeholders, as in GetLables_inTree_Parents, using the text
            // "Name (Count1, Count2)".
            DataSet DS = new DataSet();
            try
            {
                DS = Label_Master_Display_With_DocumentCount(ParentID);

                TreeNode[] tnArray;
                foreach (System.Data.DataRow r in DS.Tables[0].Rows)
                {
                    tree_Node.Add(r["Label_ID"].ToString(), r["Label_Name"].ToString().Trim() + " (" + r["Count1"].ToString().Trim() + ", " + r["Count2"].ToString().Trim() + ")");
                    tnArray = tree_Node.Find(r["Label_ID"].ToString().Trim(), true);
                    if (tnArray != null && tnArray.Length > 0 && r["isChild"].ToString().Trim() != "0")
                    {
                        tnArray[0].Nodes.Add("Temp" + r["Label_ID"].ToString().Trim(), "");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DS.Dispose();
            }
        }

        /// <summary>
        /// Get Full Path of Doc/Folder/MailMessage.
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public string Get_path_OR_EntryID(string strPath)
        {
            // Returns the first '|'-separated field, trimmed, so "C:\docs\a.txt|1" gives
            // "C:\docs\a.txt". A string without '|' is returned whole (trimmed), and null throws.
            ArrayList arrOutlook = new ArrayList();

            try
            {
                arrOutlook.AddRange(strPath.Split('|'));
                return arrOutlook[0].ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrOutlook = null;
            }
        }

        /// <summary>
        /// Get EntryID,EntryStoreID for seleted Doc/Folder/MailMessage 
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string Get_path_OR_EntryID(string strPath, int index)
        {
            // Returns the field at index, trimmed: for "p|3|E|S", index 2 gives "E" and index 3
            // gives "S". An index past the last field makes the ArrayList throw
            // ArgumentOutOfRangeException, which is rethrown to the caller.
            ArrayList arrOutlook = new ArrayList();

            try
            {
                arrOutlook.AddRange(strPath.Split('|'));
                return arrOutlook[index].ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrOutlook = null;
            }
        }

        /// <summary>
        ///Get Item_Type_ID for selected Doc/Folder/MailMessage 
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public string Get_Item_Type_ID(string strPath)
        {
            // Returns the second field, so "C:\docs\a.txt|1" gives "1". An item without '|' has no
            // second field and throws ArgumentOutOfRangeException.
            ArrayList arrOutlook = new ArrayList();

            try
            {
                arrOutlook.AddRange(strPath.Split('|'));
                return arrOutlook[1].ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrOutlook = null;
            }
        }

        /// <summary>
        ///Get UserID for user
        /// </summary>
        /// <returns></returns>
        public string Get_UserID()
        {
            // Always returns "1", whatever the user.
            return "1";
        }

        /// <summary>
        /// Write error to log (Error.log) file.
        /// </summary>
        /// <param name="s"></param>
        public void ErrorReport(string s)
        {
            // Appends the text and a blank line to Error.log, resolved against the current working
            // directory. FileMode.Append creates the file if it is missing. Any exception is
            // swallowed, so this method never throws.
            try
            {
                FileStream fs = new FileStream("Error.log", FileMode.Append);
                StreamWriter w = new StreamWriter(fs);
                w.WriteLine(s);
                w.WriteLine("");
                w.Close();
                fs.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get Folder size.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public long DirSize(DirectoryInfo d)
        {
            // Sums the byte lengths of all files in d and, recursively, in every subdirectory;
            // directories themselves add nothing. An inaccessible folder makes GetFiles or
            // GetDirectories throw, and nothing here catches it.
            long size = 0;
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis)
            {
                size += fi.Length;
            }
            // Add subdirectory sizes. 
            DirectoryInfo[] dis = d.GetDirectories();
            foreach (DirectoryInfo di in dis)
            {
                size += DirSize(di);
            }
            return size;
        }

        /// <summary>
        /// Get File size in KB.
        /// </summary>
        /// <param name="filesizeinByte"></param>
        /// <returns></returns>
        public double getFileSizeInKB(long filesizeinByte)
        {
            // Converts bytes to KB and rounds by the first decimal digit. 1280 bytes is 1.25 KB,
            // digit 2, and stays 1.25. 1536 bytes is 1.5 KB, digit 5, and is rounded to whole KB
            // by Math.Round's default round-to-even rule, giving 2. 2560 bytes (2.5 KB) also gives
            // 2.
            double sizeinKB = 0;
            string[] strKBParts = null;
            try
            {
                double dblBytes = (double)filesizeinByte;

                // 1 KB.
                if (Math.Round((dblBytes / 1024), 2) > 0)
                {
                    // Only values that round to at least 0.01 KB get here, so 0 or 5 bytes return
                    // 0. The split on '.' relies on the current culture printing '.' as decimal
                    // separator. With ',' there is one part, sizeinKB stays 0 and the two-decimal
                    // branch is taken.
                    strKBParts = Convert.ToDouble(Convert.ToString(Math.Round((dblBytes / 1024), 2))).ToString().Split('.');
                    if (strKBParts.Length > 1)
                    {
                        // A whole number such as 2.0 prints as "2", which also gives one part and
                        // the two-decimal branch.
                        sizeinKB = Convert.ToDouble(strKBParts[1].ToString().Substring(0, 1));
                    }
                    if (sizeinKB >= 5)
                    {
                        sizeinKB = Math.Round((dblBytes / 1024), 0);
                    }
                    else
                    {
                        sizeinKB = Math.Round((dblBytes / 1024), 2);
                    }
                }

                return sizeinKB;
            }
            catch
            {
                // Any exception returns whatever value sizeinKB held at that point.
                return sizeinKB;
            }
            finally
            {
                strKBParts = null;
            }
        }

        /// <summary>
        /// Get file size like GB,MB,KB,Byte.
        /// </summary>
        /// <param name="sizeinbytes"></param>
        /// <returns></returns>
        public string FileSize_Convert(long sizeinbytes)
        {
            // Picks the largest unit the size reaches. 1024 itself meets this first test and
            // prints "1024 Bytes".
            if (sizeinbytes <= 1024)
            {
                return sizeinbytes.ToString() + " Bytes";
            }
            else if ((sizeinbytes >= 1024) && (sizeinbytes < 1048576))
            {
                // The format string has positive, negative and zero sections. The positive one,
                // "##.## ", keeps up to two decimals, and its trailing space is literal, so 1536
                // bytes gives "1.5 " followed by " KB".
                return string.Format("{0:##.## ; -##.# ; 0.0#}", Convert.ToDouble(sizeinbytes) / 1024) + " KB";
            }
            else if ((sizeinbytes >= 1048576) && (sizeinbytes < 1073741824))
            {
                return string.Format("{0:##.## ; -##.# ; 0.0#}", Convert.ToDouble(sizeinbytes) / 1048576) + " MB";
            }
            else
            {
                // Sizes of 1073741824 bytes and above are all shown in GB; there is no larger
                // unit.
                return string.Format("{0:##.## ; -##.# ; 0.0#}", Convert.ToDouble(sizeinbytes) / 1073741824) + " GB";
            }
        }

        /// <summary>
        /// Do Bookmark with out wizard
        /// </summary>
        /// <param name="arrPath"></param>
        public void DoBookmark(System.Collections.ArrayList arrPath)
        {
            // Shows the success message whenever Attach_Bookmarks returns without throwing, since
            // its result, 0 included, is not inspected. Errors become a message box instead of
            // propagating.
            try
            {
                Attach_Bookmarks(arrPath);
                MessageBox.Show("Successfully bookmarked");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Do Bookmark For OutLook item's using the usual bookmark process.
        /// </summary>
        /// <param name="arrPath"></param>
        public void DoBookmark_OutLook(System.Collections.ArrayList arrPath)
        {
            // DoBookmark catches its own exceptions, so errors are reported by its handler.
            try
            {
                // Call usual process . No outlook setup.
                DoBookmark(arrPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region OutLook item process for Label , Bookmark and Comments.

        /// <summary>
        /// Get label heararchy(with parents)
        /// </summary>
        /// <param name="label_id"></param>
        /// <param name="DT"></param>
        /// <param name="param_filter"></param>
        /// <returns></returns>
        public string GetLables_inHilarcy_2(string label_id, DataTable DT, string param_filter)
        {
            // Builds the chain of names from a label up through its ancestors, joined by "µ".
            // param_filter names the ID column. In each match, column 1 is appended and column 2
            // is the next ID to look up, with "0" ending the chain. With rows (5, Child, 2) and
            // (2, Parent, 0), label "5" gives "ChildµParent".
            DataView dv = new DataView();
            DataView dvOrder = new DataView();
            string myFindThis = "";
            string strRet = "";
            try
            {
                dv.Table = DT;
                dv.RowFilter = param_filter + "='" + label_id + "'";
                // An ID with no matching row returns an empty string.
                if (dv.Count > 0)
                {
                    strRet = dv[0][1].ToString().Trim();
                    if (dv[0][2].ToString() != "0")
                    {
                        myFindThis = dv[0][2].ToString().Trim();

                        // The loop over DT.Rows bounds the walk to at most one step per row. A
                        // missing ancestor leaves the filter unchanged, so the loop runs on to
                        // that bound and returns the names found so far.
                        foreach (System.Data.DataRow r in DT.Rows)
                        {
                            dv.Table = DT;
                            dv.RowFilter = param_filter + "='" + myFindThis + "'";
                            if (dv.Count > 0)
                            {
                                // Only the first name is trimmed; ancestor names are appended as
                                // stored.
                                strRet = strRet + "µ" + dv[0][1].ToString();
                                dvOrder.Table = DT;
                                myFindThis = dv[0][2].ToString().Trim();
                                if (myFindThis == "0")
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                return strRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv.Dispose();
                dv = null;
                dvOrder.Dispose();
                dvOrder = null;
            }
        }

        /// <summary>
        /// get file extetion.
        /// </summary>
        /// <param name="arrfileType"></param>
        /// <returns></returns>
        public string GetSelected_FileExtention(ArrayList arrfileType)
        {
            // Reads File_Extension_list.xml from the application folder and joins, with commas,
            // the first-row values of the columns named in arrfileType. Types "A" and "B" build
            // ",a,b", and cutting the leading comma gives "a,b". An empty list returns "".
            DataSet DS = new DataSet();
            string strretVal = "";

            try
            {
                DS.ReadXml(Path.Combine(Application.StartupPath, "File_Extension_list.xml"));

                strretVal = "";

                foreach (string strFileType in arrfileType)
                {
                    // A type with no matching column makes the DataRow indexer throw, and the
                    // exception is rethrown.
                    strretVal = strretVal + "," + DS.Tables[0].Rows[0][strFileType].ToString();
                }

                if (strretVal.StartsWith(","))
                {
                    strretVal = strretVal.Substring(1);
                }

                return strretVal.ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DS.Dispose();
            }

        }

        #endregion


        #region Add To recent and Open File/Folder using ShellObjects.

        /// <summary>
        /// Add to recent list
        /// </summary>
        /// <param name="command"></param>
        public void AddToWindowsRecent(object command)
        {
            // Adds the given path to the Windows recent-items list through LogicNP ShellObjects;
            // the ShellUtils instance is disposed on every path.
            LogicNP.ShellObjects.ShellUtils shellUtils = new LogicNP.ShellObjects.ShellUtils();

            try
            {
                shellUtils.AddToRecentList(command.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                shellUtils.Dispose();
            }
        }

        /// <summary>
        /// Open File/Fodler in Thread 
        /// </summary>
        /// <param name="command"></param>
        public void OpenFileFolder(string command)
        {
            try
            {
                // Opens the item on a separate thread so a slow shell launch does not block the
                // UI. Errors on that thread are shown there, not returned to the caller.
                Thread newThread = new Thread(OpenFileFolder_ProcessThread);
                // Start passes command to OpenFileFolder_ProcessThread as its object parameter.
                // Threads are foreground by default, so this one can keep the process alive until
                // the launch finishes.
                newThread.Start(command);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Open seleted file/Folder
        /// </summary>
        /// <param name="command"></param>
        public void OpenFileFolder_ProcessThread(object command)
        {
            LogicNP.ShellObjects.ShellUtils shellUtils = new LogicNP.ShellObjects.ShellUtils();
            try
            {
                // ErrorDialog = true asks the shell to show its own dialog when the item cannot be
                // opened. The path is added to the recent list only if Start returned without
                // throwing.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(command.ToString()) { ErrorDialog = true });
                shellUtils.AddToRecentList(command.ToString());
            }
            catch (Exception ex)
            {
                // rethrown here it would end the program, as nothing on this thread catches it
                MessageBox.Show(ex.Message);
            }
            finally
            {
                shellUtils.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Only forwards to the base class's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

        }
    }
}
