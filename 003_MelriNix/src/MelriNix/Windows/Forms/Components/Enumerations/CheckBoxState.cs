using System;

namespace MelriNix.Windows.Forms.Components.Enumerations
{
    /// <summary>
    /// Check box states; under Flags, Indeterminate (3) equals Unchecked | Checked combined.
    /// </summary>
    [Flags]
    public enum CheckBoxState
    {
        Unchecked = 1,
        Checked = 2,
        Indeterminate = 3
    }
}
