namespace BrameRen.Classes.BAL
{
    public class Database_Table_Updation : DAL.Database_Table_Updation_dal
    {
        /// <summary>
        /// Subscribes a static handler to a static event, removing it first, so the handler is
        /// registered once however many instances are made, and keeps no instance alive.
        /// </summary>
        public Database_Table_Updation()
        {
            System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged -= new System.Net.NetworkInformation.NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
            System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new System.Net.NetworkInformation.NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
        }

        #region Internet Connectivity
        //check whether internet Is Connected

        private static void NetworkChange_NetworkAvailabilityChanged(object sender, System.Net.NetworkInformation.NetworkAvailabilityEventArgs e)
        {
            // IsAvailable is true when any network interface is up, which does not prove the
            // internet can be reached.
            if (e.IsAvailable)
            {
            }
            else
            {
            }
        }
        #endregion Internet Connectivity

    }
}
