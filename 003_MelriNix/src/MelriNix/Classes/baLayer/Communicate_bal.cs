/*
 * Adds nothing to Communicate_dbl; it only carries those data-access members into the business
 * layer.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using MelriNix.Classes.dbLayer;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Files;

namespace MelriNix.Classes.baLayer
{
    public class Communicate_bal : Communicate_dbl
    {

    }
}
