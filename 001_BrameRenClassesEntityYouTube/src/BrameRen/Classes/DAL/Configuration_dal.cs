/*
 * Saves and loads the program's API key and CX settings. Both values pass through the base class's
 * encryptQueryString before they are stored and through decryptQueryString after they are read.
 */
using System;
using System.Data;
using BrameRen.Classes.Entity;

namespace BrameRen.Classes.DAL
{
    public class Configuration_dal : MelriNix.Classes.MiddleTire
    {
        #region

        /// <summary>
        /// Inserts when the table is empty and otherwise updates every row, so repeated saves keep
        /// a single row. Values are trimmed before encoding, and a null API_KEY or CX throws on
        /// Trim.
        /// </summary>
        protected void Google_API_Settings_Save_dal(Google_API_Settings google_API_Settings)
        {
            try
            {
                string strSql = "";
                int iCnt = Convert.ToInt32(ExecScalar("Select Count(ID) from Google_API_Settings"));
                if (iCnt == 0)
                {
                    strSql = "Insert into Google_API_Settings(API_KEY,CX) values(@API_KEY,@CX)";
                }
                else
                {
                    strSql = "Update Google_API_Settings SET API_KEY=@API_KEY,CX=@CX";
                }
                SQLInsert_Update_Delete_Data(strSql, "@API_KEY", encryptQueryString(google_API_Settings.API_KEY.Trim()), "@CX", encryptQueryString(google_API_Settings.CX.Trim()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads all rows and keeps overwriting the fields, so with several rows the last one wins.
        /// With no rows, the returned object keeps its initial values.
        /// </summary>
        protected Google_API_Settings Google_API_Settings_Get()
        {
            try
            {
                Google_API_Settings google_API_Settings;
                google_API_Settings = new Google_API_Settings();

                DataSet ds;
                string sql = "Select * from Google_API_Settings";
                ds = GetDataSet(sql);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    google_API_Settings.API_KEY = dr["API_KEY"] == null ? "" : decryptQueryString(dr["API_KEY"].ToString());
                    google_API_Settings.CX = dr["CX"] == null ? "" : decryptQueryString(dr["CX"].ToString());
                }
                return google_API_Settings;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
