/*
 * Plain data record for a friend entry, holding an ID, name, IP address and email as unchecked
 * auto-properties.
 */
namespace MelriNix.Classes.Entity
{
   public  class Friends_Master
    {
         public int ID
        {
            get;
            set;
        }      
        public string Name
        {
            get;
            set;
        }

         public string IPAddress
        {
            get;
            set;
        }

         public string Email
        {
            get;
            set;
        }
    }
}
