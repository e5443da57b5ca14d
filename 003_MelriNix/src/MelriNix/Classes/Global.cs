/*
 * Declares an empty internal class Global with no members.
 */
using System.Windows.Forms;




namespace MelriNix.Classes
{
    class Global
    {
    }
}
