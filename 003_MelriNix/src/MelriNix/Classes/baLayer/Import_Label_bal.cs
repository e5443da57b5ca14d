/*
 * Builds and maintains a WinForms TreeView of labels, either lazily from inherited database
 * queries or in full from a List<Label_Master> read out of an XML backup. The XML path runs in
 * order. First Label_Master_SetData_FromXML or its Async form clears and fills the list and
 * reports whether the file carried per-label counts. Then a GetLables_inTree overload, or
 * GetLables_inTree_Async on a BackgroundWorker, nests each label under the node whose key equals
 * its P_Label_ID, below a root keyed "0". Node keys are Label_ID strings and Tags hold plain
 * names; later text rewrites and Convert.ToInt32(node.Name) depend on both. Check events then
 * write selection states 0, 1 or 2 into IsSelected of that same list.
 */
using System.Windows.Forms;
using MelriNix.Classes.Entity;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System;
using System.Xml;
using MelriNix.Classes.baLayer;
using System.ComponentModel;

namespace MelriNix.Classes.baLayer
{
    public class Import_Label_bal : MelriNix.Classes.dbLayer.Label_dbl
    {
        /// <summary>
        /// Has the same signature as TreeNode_Add_Async, so the method can hand itself to
        /// Control.Invoke when called off the UI thread.
        /// </summary>
        public delegate void TreeNode_Add_Async_Delegate(TreeView treeName, TreeNodeCollection tree_Node, Label_Master label_Master, bool IsXML_has_LabelCount);
        private void TreeNode_Add_Async(TreeView treeName, TreeNodeCollection tree_Node, Label_Master label_Master, bool IsXML_has_LabelCount)
        {
            
            // On the UI thread the node is added directly. Otherwise the same call is re-run
            // through Invoke, which blocks until the add has finished on the UI thread.
            if (!treeName.InvokeRequired)
            {
                // With counts the text reads like "Work(12)". Tag always keeps the bare name, so
                // later count rewrites can rebuild the text from it.
                if (IsXML_has_LabelCount)
                    tree_Node.Add(label_Master.Label_ID.ToString(), label_Master.Label_Name + "(" + label_Master.Count1 + ")").Tag = label_Master.Label_Name;
                else
                    tree_Node.Add(label_Master.Label_ID.ToString(), label_Master.Label_Name).Tag = label_Master.Label_Name;
            }

            else
            {
                // Re-entering through the delegate lands in the InvokeRequired-false branch on the
                // UI thread.
                TreeNode_Add_Async_Delegate objDelegate = new TreeNode_Add_Async_Delegate(TreeNode_Add_Async);

                treeName.Invoke(objDelegate, new object[] { treeName,tree_Node, label_Master, IsXML_has_LabelCount });
            }
        }

        /// <summary>
        /// Has the same signature as TreeNode_Add_Top_Root_Async, for marshalling the root rebuild
        /// onto the UI thread.
        /// </summary>
        public delegate void TreeNode_Add_Top_Root_Async_Delegate(TreeView treeName, int TotalCount);
        private void TreeNode_Add_Top_Root_Async(TreeView treeName,int TotalCount)
        {
           

            if (!treeName.InvokeRequired)
            {                
                // Clears the whole tree first, so any earlier import is dropped before the new
                // root "0" is added.
                treeName.Nodes.Clear();
                treeName.Nodes.Add("0", "Labels(" + TotalCount + ")").Tag = "Labels";
            }

            else
            {
                TreeNode_Add_Top_Root_Async_Delegate objDelegate = new TreeNode_Add_Top_Root_Async_Delegate(TreeNode_Add_Top_Root_Async);

                treeName.Invoke(objDelegate, new object[] { treeName, TotalCount });
            }
        }
      
        /// <summary>
        /// Strips the last "(...)" suffix from a node's text by splitting on '(' and rejoining
        /// every piece but the last. For "Work(12)" the split gives ["Work","12)"], the loop builds
        /// "Work(", and the trailing '(' is cut to leave "Work". Text with no '(' yields one piece,
        /// so the loop never runs and the text is kept whole. Blank text is left alone.
        /// </summary>
        public void Label_Master_Remove_Count_On_Edit(TreeNode treeNode)
        {
            if (treeNode.Text.Trim() != "")
            {
                String[] strSplit = treeNode.Text.Split('(');
                bool IsCountExists = false;
                if (strSplit.Length > 0)
                {
                    treeNode.Text = "";
                    // Runs over all pieces except the last, putting back each '(' the split
                    // removed, including the one before the count.
                    for (int i = 0; i <= strSplit.Length - 2; i++)
                    {
                        treeNode.Text += strSplit[i].ToString();
                        treeNode.Text += "(";
                        IsCountExists = true;
                    }

                    // Drops the final '(' that the loop appended in front of the discarded count
                    // piece.
                    if (IsCountExists)
                        treeNode.Text = treeNode.Text.Substring(0, treeNode.Text.Length - 1);

                }

                if (!IsCountExists)
                    treeNode.Text = strSplit[0];



            }
        }
        /// <summary>
        /// Walks up the ancestors. It returns true at the first checked parent, or on reaching a
        /// node whose parent is the root keyed "0". The chain must reach that root, because
        /// treeNode.Parent is read without a null check.
        /// </summary>
        private bool IsParentChecked(TreeNode treeNode)
        {
            if (treeNode.Parent.Checked)
            {

                return true;
            }
            else
                {
                if(treeNode.Parent.Name!="0")
                    return IsParentChecked(treeNode.Parent);
                else
                    return true;
                
                    }

            return false;
        }
        /// <summary>
        /// Refreshes a node's count text and then every ancestor's, by recursing through Parent
        /// until it reaches the root keyed "0". That root gets its old count stripped and the
        /// inherited total count appended.
        /// </summary>
        public void Treeview_Update_Count(TreeNode treeNode)
        {
            if (treeNode.Name == "0")
            {
                Label_Master_Remove_Count_On_Edit(treeNode);
                treeNode.Text = treeNode.Text + "(" + Label_Master_Get_Total_Count() + ")";
            }
            else
            {
                // A label node's whole text is replaced by the inherited per-label display string,
                // looked up by the node's key. Its old text is not reused.
                treeNode.Text = Label_Master_Display_Single_Label_WithCount(treeNode.Name.Trim());
                Treeview_Update_Count(treeNode.Parent);
            }
        }

        /// <summary>
        /// Rewrites only the nodes directly in the given collection, not deeper levels. Each gets
        /// its Tag plus the count of all descendants at any depth: a node tagged "Work" with two
        /// children that each have one child becomes "Work (4)". A null Tag makes this throw.
        /// </summary>
        public void Label_Tree_Node_Count_XML(TreeNodeCollection treenodes)
        {
            try
            {

                foreach (TreeNode treenode in treenodes)
                {
                    treenode.Text = treenode.Tag.ToString().Trim() + " (" + treenode.GetNodeCount(true) + ")";


                }

            }
            catch (Exception ex)
            {
                throw ex;

            }

        }
        /// <summary>
        /// Adds the DB children of ParentID, one level only. Each node is keyed by Label_ID and its
        /// text carries ChildCount. A label with children gets an empty placeholder child keyed
        /// "Temp&lt;id&gt;" so the tree shows an expand glyph; GetLables_BeforeExpand later swaps
        /// that placeholder for the real children.
        /// </summary>
        public void GetLables_inTree(int ParentID, TreeNodeCollection tree_Node)
        {
            DataSet ds = new DataSet();
            try
            {

                ds = Label_Master_Display_With_Label_Count(ParentID);
                
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    tree_Node.Add(row["Label_ID"].ToString(), row["Label_Name"].ToString().Trim() + " (" + row["ChildCount"].ToString() + ")");
                    // Find searches recursively and takes the first match, so the placeholder goes
                    // under the first node carrying this key.
                    TreeNode[] tn = tree_Node.Find(row["Label_ID"].ToString().Trim(), true);

                    if (tn != null && tn.Length > 0)
                    {
                        if (row["ChildCount"].ToString().Trim() != "0")
                            tn[0].Nodes.Add("Temp" + row["Label_ID"].ToString().Trim(), "");
                    }
                }

            }




            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ds.Dispose();
            }


        }

        /// <summary>
        /// Resets the tree to a root keyed "0", whose text holds the inherited total count. It then
        /// loads the top-level labels with parent id 0 beneath that root.
        /// </summary>
        public void GetLables_inTree(int ParentID, TreeView treeView)
        {
            treeView.Nodes.Clear();

            treeView.Nodes.Add("0", "Labels(" + Label_Master_Get_Total_Count() + ")");

            GetLables_inTree(0, treeView.Nodes[treeView.Nodes.Count - 1].Nodes);

            treeView.Nodes[0].Expand();
        }
        /// <summary>
        /// Builds the full hierarchy from a backup DataSet. It takes "LabelMaster", or else
        /// "Table7", when several tables exist, or else the only table. It then filters rows on
        /// p_label_id and recurses for each row. Column 0 must hold the id and column 1 the name,
        /// because they are read by position.
        /// </summary>
        private void GetLables_inTree(DataSet ds, int ParentID, TreeNodeCollection tree_Node)
        {
            try
            {
                DataView dataview = new DataView();
                if (ds.Tables.Count > 1)
                {
                    if (ds.Tables["LabelMaster"] != null)
                        dataview.Table = ds.Tables["LabelMaster"];
                    else
                        dataview.Table = ds.Tables["Table7"];
                }
                else
                    dataview.Table = ds.Tables[0];

                if (dataview.Table != null)
                {
                    if (dataview.Table.Columns.Contains("p_label_id"))
                    {
                        // The filter is rebuilt on each recursion level with that level's parent
                        // id. With ParentID 5 it becomes " p_label_id=5".
                        dataview.RowFilter = " p_label_id=" + ParentID;
                        try
                        {
                            for (int i = 0; i <= dataview.Count - 1; i++)
                            {
                                tree_Node.Add(dataview[i][0].ToString(), dataview[i][1].ToString().Trim());
                                // Uses the last node of the collection as the one just added,
                                // which holds while Add appends at the end.
                                GetLables_inTree(ds, Convert.ToInt32(dataview[i][0]), tree_Node[tree_Node.Count - 1].Nodes);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            dataview.Dispose();
                            ds.Dispose();

                        }
                    }
                    else
                        MessageBox.Show("Not a valid backup file.");
                }
                else
                    MessageBox.Show("Not a valid backup file.");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds the tree depth-first from the in-memory list. Each call scans the whole list for
        /// children of ParentID, adds them, and recurses into each new node. For labels 1:A(parent
        /// 0), 2:B(parent 1), 3:C(parent 0) the order is A, A/B, C. Labels whose parent chain never
        /// reaches 0 are not shown.
        /// </summary>
        public void GetLables_inTree(int ParentID, TreeNodeCollection tree_Node, List<Label_Master> lst_Label_Master, bool IsXML_has_LabelCount)
        {
            try
            {

                IEnumerable<Label_Master> results = lst_Label_Master.Where(p => p.P_Label_ID == ParentID);

                foreach (Label_Master label_Master in results)
                {
                    if (IsXML_has_LabelCount)
                        tree_Node.Add(label_Master.Label_ID.ToString(), label_Master.Label_Name + "(" + label_Master.Count1 + ")").Tag = label_Master.Label_Name;
                    else
                        tree_Node.Add(label_Master.Label_ID.ToString(), label_Master.Label_Name).Tag = label_Master.Label_Name;

                    // The node just added is taken as the last entry of the collection and passed
                    // down as the container for its children.
                    GetLables_inTree(label_Master.Label_ID, tree_Node[tree_Node.Count - 1].Nodes, lst_Label_Master, IsXML_has_LabelCount);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public void GetLables_inTree(int ParentID, TreeView treeView, List<Label_Master> lst_Label_Master, bool IsXML_has_LabelCount)
        {

            try
            {
                treeView.Nodes.Clear();

                // The root count is the number of entries in the list, which counts every label
                // loaded, including any that never get placed in the tree.
                treeView.Nodes.Add("0", "Labels(" + lst_Label_Master.Count + ")").Tag = "Labels";

                GetLables_inTree(0, treeView.Nodes[treeView.Nodes.Count - 1].Nodes, lst_Label_Master, IsXML_has_LabelCount);

                treeView.Nodes[0].Expand();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Worker-thread version of the list-based builder. Node adds are marshalled through
        /// TreeNode_Add_Async, while the recursion, filtering and progress reports stay on the
        /// background thread. ReportProgress throws unless the worker has WorkerReportsProgress
        /// enabled.
        /// </summary>
        public void GetLables_inTree_Recursive_Async(int ParentID, TreeView treeView, TreeNodeCollection tree_Node, List<Label_Master> lst_Label_Master, bool IsXML_has_LabelCount, BackgroundWorker backgroundWorker_LoadXML)
        {

            try
            {


                IEnumerable<Label_Master> results = lst_Label_Master.Where(p => p.P_Label_ID == ParentID);

               int  Percentage= GetPercentage(lst_Label_Master.Count);
                if (Percentage % 1 == 0)
                    backgroundWorker_LoadXML.ReportProgress(GetPercentage(lst_Label_Master.Count));

                foreach (Label_Master label_Master in results)
                {
                    // The counter goes up for every matching label, including labels skipped once
                    // cancellation is pending.
                    _Inserted_Count += 1;

                    // After cancellation, the remaining siblings at every level are passed over
                    // without adding nodes or recursing. The loop and the recursion then unwind.
                    if (!backgroundWorker_LoadXML.CancellationPending)
                    {

                        TreeNode_Add_Async(treeView,tree_Node, label_Master, IsXML_has_LabelCount);

                        // Reading the last node here from the worker thread relies on the
                        // preceding Invoke having already completed the add.
                        GetLables_inTree_Recursive_Async(label_Master.Label_ID, treeView, tree_Node[tree_Node.Count - 1].Nodes, lst_Label_Master, IsXML_has_LabelCount, backgroundWorker_LoadXML);

                    
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public void GetLables_inTree_Async(int ParentID, TreeView treeView, List<Label_Master> lst_Label_Master, bool IsXML_has_LabelCount, BackgroundWorker backgroundWorker_LoadXML)
        {

            try
            {
               
                // The root is rebuilt through Invoke before its Nodes collection is read, so the
                // recursion starts under the fresh root.
                TreeNode_Add_Top_Root_Async(treeView, lst_Label_Master.Count);

                GetLables_inTree_Recursive_Async(0, treeView, treeView.Nodes[treeView.Nodes.Count - 1].Nodes, lst_Label_Master, IsXML_has_LabelCount, backgroundWorker_LoadXML);

                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lazy load for the DB-backed tree. The expanding node's children are loaded only when a
        /// "Temp&lt;id&gt;" placeholder for it exists. Removing that placeholder means later
        /// expands find nothing and never reload. A node with more than one child is never checked.
        /// Errors are shown in a message box and the expand goes ahead.
        /// </summary>
        public void GetLables_BeforeExpand(TreeViewCancelEventArgs e, TreeView treeView)
        {
            TreeNode[] tnPlaceholder = null;
            try
            {

                if (e.Node.Nodes.Count <= 1)
                {
                    tnPlaceholder = treeView.Nodes.Find("Temp" + e.Node.Name.Trim(), true);
                    if (tnPlaceholder != null && tnPlaceholder.Length > 0)
                    {
                        tnPlaceholder[0].Remove();
                        GetLables_inTree(Convert.ToInt32(e.Node.Name), e.Node.Nodes);
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally { tnPlaceholder = null; }
        }

        /// <summary>
        /// The reader skips any DTD and has no resolver, so the backup's DTD and external entities
        /// are neither processed nor fetched.
        /// </summary>
        private static XmlReaderSettings Safe_Xml_Settings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            return settings;
        }

        /// <summary>
        /// Loads the first table of an XML backup into the list and returns whether it has a Count1
        /// column. The list is cleared only when that table has rows; otherwise it stays untouched
        /// and false is returned. An empty path shows a message and returns false. A file with no
        /// tables throws at Tables[0].
        /// </summary>
        public bool Label_Master_SetData_FromXML(string path, List<Label_Master> lst_Label_Master)
        {
            DataSet ds = new DataSet();

            bool IsXML_has_LabelCount = false;

            try
            {
                if (path.ToString().Trim() != "")
                {
                    using (XmlReader reader = XmlReader.Create(path, Safe_Xml_Settings()))
                    {
                        ds.ReadXml(reader);
                    }

                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {

                        lst_Label_Master.Clear();
                        // Count1 decides both the returned flag and whether node texts later show
                        // counts. Without it every Count1 is 0.
                        if (ds.Tables[0].Columns["Count1"] != null)
                        {
                            IsXML_has_LabelCount = true;
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                lst_Label_Master.Add(new Label_Master { Label_ID = Convert.ToInt32(row["Label_ID"]), Label_Name = row["Label_Name"].ToString().Trim(), P_Label_ID = Convert.ToInt32(row["P_Label_ID"]), IsSelected = 0, Count1 = Convert.ToInt32(row["Count1"]) });

                            }

                        }
                        else
                        {
                            IsXML_has_LabelCount = false;

                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                lst_Label_Master.Add(new Label_Master { Label_ID = Convert.ToInt32(row["Label_ID"]), Label_Name = row["Label_Name"].ToString().Trim(), P_Label_ID = Convert.ToInt32(row["P_Label_ID"]), IsSelected = 0, Count1 = 0 });

                            }
                        }
                    }

                }
                else
                {
                    MessageBox.Show("Please select the XML file to import labels", "Taldalin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return IsXML_has_LabelCount;

            }

            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Worker-thread loader. It picks the table the same way the DataSet tree builder does,
        /// then fills the list and returns the Count1 flag. Cancellation is checked once, after the
        /// list is cleared and before filling, so a cancel leaves the list empty and returns false.
        /// Every failure, including an empty path, reaches the caller as the same "valid backup
        /// file" exception.
        /// </summary>
        public bool Label_Master_SetData_FromXML_Async(string path, List<Label_Master> lst_Label_Master, BackgroundWorker backgroundWorker)
        {
            DataSet ds = new DataSet();
            bool IsXML_has_LabelCount = false;
            try
            {

                if (path.ToString().Trim() != "")
                {
                    using (XmlReader reader = XmlReader.Create(path, Safe_Xml_Settings()))
                    {
                        ds.ReadXml(reader);
                    }
                    if (ds != null)
                    {
                        DataView dataview = new DataView();
                        if (ds.Tables.Count > 1)
                        {
                            if (ds.Tables["LabelMaster"] != null)
                                dataview.Table = ds.Tables["LabelMaster"];
                            else
                                dataview.Table = ds.Tables["Table7"];
                        }
                        else
                            dataview.Table = ds.Tables[0];




                        if (dataview.Table != null)
                        {
                            // A selected table with no rows leaves the list untouched and returns
                            // false.
                            if (dataview.Table.Rows.Count > 0)
                            {

                                lst_Label_Master.Clear();
                                if (dataview.Table.Columns.Contains("Count1"))
                                {
                                    if (backgroundWorker.CancellationPending)
                                        return false;
                                    IsXML_has_LabelCount = true;
                                    foreach (DataRow row in dataview.Table.Rows)
                                    {
                                        lst_Label_Master.Add(new Label_Master { Label_ID = Convert.ToInt32(row["Label_ID"]), Label_Name = row["Label_Name"].ToString().Trim(), P_Label_ID = Convert.ToInt32(row["P_Label_ID"]), IsSelected = 0, Count1 = Convert.ToInt32(row["Count1"]) });

                                    }

                                }
                                else
                                {
                                    if (backgroundWorker.CancellationPending)
                                        return false;
                                    IsXML_has_LabelCount = false;

                                    foreach (DataRow row in dataview.Table.Rows)
                                    {
                                        // A sync file's LabelMaster keeps the label's id in "ID".
                                        lst_Label_Master.Add(new Label_Master { Label_ID = Convert.ToInt32(row[dataview.Table.Columns.Contains("Label_ID") ? "Label_ID" : "ID"]), Label_Name = row["Label_Name"].ToString().Trim(), P_Label_ID = Convert.ToInt32(row["P_Label_ID"]), IsSelected = 0, Count1 = 0 });

                                    }
                                }
                            }
                        }
                        else
                        {
                            throw new System.Exception("Please select a valid backup file to import labels");
                        }
                    }
                }
                else
                {
                    throw new System.Exception("Please select the XML file to import labels");
                }
                return IsXML_has_LabelCount;
            }
            catch
            {
                throw new System.Exception("Please select a valid backup file to import labels");
            }
          
        }


        /// <summary>
        /// Sets IsSelected on every entry with the given id, so duplicates all change. No match
        /// changes nothing. Errors go to a message box instead of the caller.
        /// </summary>
        public void List_Label_Master_Update_Selection(int Label_ID, List<Label_Master> lst_Label_Master, int CheckedStatus)
        {
            try
            {
                lst_Label_Master.Where(X => X.Label_ID == Label_ID).ToList().ForEach(S => S.IsSelected = CheckedStatus);
            }
            catch (Exception ex)
            {
                MessageBox.Show("List_Label_Master_Update_Selection: " + ex.Message);
            }
        }
        /// <summary>
        /// Cascades a check state to all descendants, storing 2 for checked and 0 for unchecked.
        /// Setting Checked in code raises AfterCheck with an Unknown action, which
        /// treeViewXML_AfterCheck ignores. That keeps those events from writing over the values
        /// stored here.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked, List<Label_Master> lst_Label_Master)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {

                node.Checked = nodeChecked;
                if (node.Checked)
                    List_Label_Master_Update_Selection(Convert.ToInt32(node.Name), lst_Label_Master, 2);
                else
                    List_Label_Master_Update_Selection(Convert.ToInt32(node.Name), lst_Label_Master, 0);

                if (node.Nodes.Count > 0)
                    this.CheckAllChildNodes(node, nodeChecked, lst_Label_Master);


            }
        }

        /// <summary>
        /// Handles only user-made checks. The root has no parent and is skipped, so checking it
        /// cascades nothing. A checked label stores 1 when IsParentChecked returns true and 2
        /// otherwise, and an unchecked label stores 0. Its descendants then follow through
        /// CheckAllChildNodes.
        /// </summary>
        public void treeViewXML_AfterCheck(TreeViewEventArgs e, List<Label_Master> lst_Label_Master)
        {
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
            {
                if (e.Node.Parent != null)
                {
                    if (e.Node.Checked)
                    {
                        if (IsParentChecked(e.Node))
                            List_Label_Master_Update_Selection(Convert.ToInt32(e.Node.Name), lst_Label_Master, 1);
                        else
                            List_Label_Master_Update_Selection(Convert.ToInt32(e.Node.Name), lst_Label_Master, 2);
                    }
                    else
                        List_Label_Master_Update_Selection(Convert.ToInt32(e.Node.Name), lst_Label_Master, 0);

                    if (e.Node.Nodes.Count > 0)
                        this.CheckAllChildNodes(e.Node, e.Node.Checked, lst_Label_Master);
                }
            }
        }
    }
}
