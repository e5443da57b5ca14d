/*
 * Declares an empty internal class that has no members or behaviour.
 */
using System.Windows.Forms;
using System.Windows;
using System.Data.SQLite;

namespace BrameRen.Classes
{
    class Taldalin_Config
    {
    }
}
