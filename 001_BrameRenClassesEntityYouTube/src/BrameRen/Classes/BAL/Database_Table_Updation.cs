namespace BrameRen.Classes.BAL
{
    public class Database_Table_Updation : DAL.Database_Table_Updation_dal
    {
        /// <summary>
        /// Subscribes to a static event. Each new instance adds another handler, and the event
        /// keeps that instance alive for the whole process.
        /// </summary>
        public Database_Table_Updation()
        {
            System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new System.Net.NetworkInformation.NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
        }

        #region Internet Connectivity
        //check whether internet Is Connected

        private void NetworkChange_NetworkAvailabilityChanged(object sender, System.Net.NetworkInformation.NetworkAvailabilityEventArgs e)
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
