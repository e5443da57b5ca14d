using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MelriNix.Classes.baLayer;
using MelriNix.Classes.Entity;

namespace Taldalin.Forms
{
    /// <summary>
    /// Import labels from an XML file (a labels export, a sync file or an application-data
    /// backup): the file's labels in a checkbox tree, the ticked ones merged under the label
    /// chosen on the right.
    /// </summary>
    public class ImportLabelsDialog : Form
    {
        public readonly TreeView XmlTree = new TreeView();
        public readonly TreeView LabelTree = new TreeView();
        private readonly TextBox fileBox = new TextBox();
        private readonly Label status = new Label();
        private readonly BackgroundWorker loader = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly Import_Label_bal labels = new Import_Label_bal();
        private readonly List<Label_Master> lst_Label_Master = new List<Label_Master>();
        private bool IsXML_has_LabelCount;

        public ImportLabelsDialog()
        {
            Text = "Import labels from XML";
            Width = 700;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;

            Button browse = new Button { Text = "Browse...", AutoSize = true };
            browse.Click += (s, e) =>
            {
                using (OpenFileDialog open = new OpenFileDialog { Filter = "XML files (*.xml)|*.xml|All files|*.*" })
                {
                    if (open.ShowDialog(this) == DialogResult.OK)
                    {
                        LoadXml(open.FileName);
                    }
                }
            };
            Button load = new Button { Text = "Load", AutoSize = true };
            load.Click += (s, e) => LoadXml(fileBox.Text);
            fileBox.Width = 420;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { new Label { Text = "File:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, fileBox, browse, load });

            XmlTree.CheckBoxes = true;
            XmlTree.Dock = DockStyle.Fill;
            XmlTree.AfterCheck += XmlTree_AfterCheck;
            GroupBox fromFile = new GroupBox { Text = "Labels in the file (tick the ones to import)", Dock = DockStyle.Fill };
            fromFile.Controls.Add(XmlTree);

            LabelTree.Dock = DockStyle.Fill;
            LabelTree.HideSelection = false;
            LabelTree.BeforeExpand += (s, e) => labels.GetLables_BeforeExpand(e, LabelTree);
            GroupBox under = new GroupBox { Text = "Import under label", Dock = DockStyle.Fill };
            under.Controls.Add(LabelTree);
            ShowLabels();

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(fromFile);
            split.Panel2.Controls.Add(under);

            Button import = new Button { Text = "Import", AutoSize = true };
            import.Click += (s, e) =>
            {
                ImportUnder(LabelTree.SelectedNode == null ? 0 : Convert.ToInt32(LabelTree.SelectedNode.Name));
                MessageBox.Show(lst_Label_Master.Count == 0 ? "No labels loaded: nothing imported." : "Labels imported.", "Taldalin", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            Button close = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            status.AutoSize = true;
            status.Padding = new Padding(0, 6, 0, 0);
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.AddRange(new Control[] { close, import, status });
            CancelButton = close;

            loader.DoWork += (s, e) => e.Result = labels.Label_Master_SetData_FromXML_Async((string)e.Argument, lst_Label_Master, loader);
            loader.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    status.Text = "";
                    MessageBox.Show(e.Error.Message, "Taldalin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                IsXML_has_LabelCount = (bool)e.Result;
                labels.GetLables_inTree(0, XmlTree, lst_Label_Master, IsXML_has_LabelCount);
                status.Text = lst_Label_Master.Count + " labels in the file";
            };
            FormClosing += (s, e) => loader.CancelAsync();

            Controls.Add(split);
            Controls.Add(top);
            Controls.Add(bottom);
        }

        /// <summary>True while the file is being read.</summary>
        public bool Loading
        {
            get { return loader.IsBusy; }
        }

        /// <summary>Reads the file's labels in the background; the tree is filled when it is done.</summary>
        public void LoadXml(string path)
        {
            if (loader.IsBusy)
            {
                return;
            }
            fileBox.Text = path;
            status.Text = "Reading...";
            XmlTree.Nodes.Clear();
            loader.RunWorkerAsync(path);
        }

        /// <summary>A tick by mouse or keyboard marks the label, and its children, for import.</summary>
        public void XmlTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            labels.treeViewXML_AfterCheck(e, lst_Label_Master);
        }

        /// <summary>Merges the ticked labels (all of them when none is ticked) under the label.</summary>
        public void ImportUnder(int Destination_Label_ID)
        {
            labels.Label_Master_Transfer_FromXML(Destination_Label_ID, lst_Label_Master);
            ShowLabels();
        }

        private void ShowLabels()
        {
            labels.GetLables_inTree(0, LabelTree);
            LabelTree.SelectedNode = LabelTree.Nodes[0];
        }
    }
}
