namespace MelriNix.ContextMenu
{
    /// <summary>
    /// One path handed over on the command line: PathType 1 file, 2 folder; Commands is the verb.
    /// </summary>
    public class ContextMenu_SelectedPaths
    {
        public string Paths { get; set; }
        public int PathType { get; set; }
        public string Commands { get; set; }
    }
}
