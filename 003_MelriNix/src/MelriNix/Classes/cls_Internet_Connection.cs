/*
 * Asks WinINet's InternetGetConnectedState whether the machine reports a connection and returns
 * only its boolean result.
 */
using System;
using System.Runtime.InteropServices;

namespace MelriNix.Classes
{
    public class cls_Internet_Connection
    {
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        private extern static bool InternetGetConnectedState(ref ConnectionState lpdwFlags, int dwReserved);
        /// <summary>
        /// The connection flags written into flags are discarded, so callers cannot tell modem, LAN
        /// or proxy apart.
        /// </summary>
        public bool cheackInternet_connection()
        {
            ConnectionState flags = 0;
            return InternetGetConnectedState(ref flags, 0);

        }


        #region "Enumerator 'enum'"
        /// <summary>
        /// Bit values that can combine, e.g. LAN with PROXY is 0x6.
        /// </summary>
        [Flags]
        private enum ConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }
        #endregion
    }
}
