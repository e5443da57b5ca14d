/*
 * Saves Google API settings through the inherited data layer, then reads them back and copies the
 * key and CX into the static Google_API fields, turning null into an empty string.
 */
using System;

namespace BrameRen.Classes.BAL
{
    public class Configuration_bal : DAL.Configuration_dal
    {
        public void Google_API_Settings_Save_bal(Entity.Google_API_Settings google_API_Settings)
        {
            try
            {
                Google_API_Settings_Save_dal(google_API_Settings);
                // Runs after the save so that Google_API holds the values read back from storage
                // rather than the argument.
                Google_API_Settings_Set();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Google_API_Settings_Set()
        {
            try
            {
                var google_API_Settings = Google_API_Settings_Get();
                Google_API.API_KEY = google_API_Settings.API_KEY == null ? "" : google_API_Settings.API_KEY;
                Google_API.CX = google_API_Settings.CX == null ? "" : google_API_Settings.CX;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
