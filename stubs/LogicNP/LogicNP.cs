// Stand-in for LogicNP's shell controls (FolderView and ShellObjects), a Windows shell library that
// no registry serves. It holds only the members this program calls: the folder-view node types
// that MiddleTire's unused check helpers take, and the shell utilities, which do nothing here.
using System;

namespace LogicNP.FolderViewControl
{
    public class FOVTreeNode
    {
        public bool Checked { get; set; }
        public string Path { get; set; }
        public FOVTreeNode Parent { get; set; }
        public FOVTreeNode NextNode { get; set; }
    }

    public class FolderViewEventArgs : EventArgs
    {
        public FOVTreeNode Node { get; set; }
    }
}

namespace LogicNP.ShellObjects
{
    /// <summary>Adding to the shell's recent list has no counterpart here, so it does nothing.</summary>
    public class ShellUtils : IDisposable
    {
        public void AddToRecentList(string path) { }
        public void Dispose() { }
    }

    public class ShellPopup
    {
        public string TextString { get; set; }
    }
}
