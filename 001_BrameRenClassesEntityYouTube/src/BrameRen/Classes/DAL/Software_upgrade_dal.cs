/*
 * Asks the update service for product details over HTTP. The constructor sets the base address and
 * the Basic-auth credentials, reading the user name from the database. Product_Details_Get_WSDL
 * then sends a GET with the product ID and version and deserializes the JSON reply into
 * Product_detail, a plain property bag.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using BrameRen.Classes.Entity;
using Newtonsoft.Json;

namespace BrameRen.Classes.DAL
{
    /// <summary>
    /// Json.NET fills these properties by name; fields missing from the reply keep their default
    /// values.
    /// </summary>
    public class Product_detail
    {
        public int ID { get; set; }
        public string Product_Name { get; set; }
        public string Description { get; set; }
        public string DownloadURL { get; set; }
        public string DownloadURL_Update { get; set; }
        public Int64 FileSize_bytes { get; set; }
        public string User_guide_Download_URL { get; set; }
        public string Product_Demo_URL { get; set; }
        public string Other_File_URL { get; set; }
        public string Product_Version_For_Update { get; set; }
        public string Product_File_Version { get; set; }
        public string Product_Version_For_Show { get; set; }
        public string Product_Version_Summury { get; set; }
    };

    public class Software_upgrade_dal : MelriNix.Classes.dbLayer.Validation_dbl
    {
        /// <summary>
        /// The update service's base address; the start sets it from the program's settings.
        /// </summary>
        public static string Update_Service_URL = "https://updates.example/Taldalin_Updates_202080001.svc/JSON/";

        /// <summary>
        /// Construction performs a database read to obtain the user name before any request is
        /// made.
        /// </summary>
        public Software_upgrade_dal()
        {
            API_Base_URL = Update_Service_URL;
            APIUserName = GetValidationStringFromClient_Encripted();
            APIPassword = "API_PASSWORD_PLACEHOLDER";
        }

        private string API_Base_URL = "";
        private string APIUserName = "";
        private string APIPassword = "";

        /// <summary>
        /// Returns the first column of the first row from Document_bookmarks_prd_Getdate. It
        /// returns "" when there are no rows or anything throws, so construction does not fail on
        /// this step.
        /// </summary>
        private string GetValidationStringFromClient_Encripted()
        {
            try
            {
                System.Data.DataSet dsDetails = new System.Data.DataSet();
                dsDetails = Document_bookmarks_prd_Getdate();
                if (dsDetails.Tables[0].Rows.Count == 0)
                {
                    return "";
                }
                string ToReturn = dsDetails.Tables[0].Rows[0][0].ToString();
                return ToReturn;
            }
            catch
            {
                return "";
            }
        }

        protected Product_detail Product_Details_Get_WSDL(int ProductID, string Product_Version)
        {
            try
            {
                // The relative path is appended to the base address; for example, ProductID 5 and
                // version V give Check_Software_Updates?ProductID=5&Product_Version=V.
                string strAPIUrl = "Check_Software_Updates?ProductID=" + ProductID.ToString() + "&Product_Version=" + Product_Version;
                Product_detail Details = new Product_detail();
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(API_Base_URL);
                    client.DefaultRequestHeaders.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // The header value is "Basic " followed by the Base64 form of the ASCII text
                    // "user:password".
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                              "Basic", Convert.ToBase64String(
                              ASCIIEncoding.ASCII.GetBytes(
                                 string.Format("{0}:{1}", APIUserName, APIPassword))));
                    // Result blocks the calling thread until the response arrives.
                    HttpResponseMessage response = client.GetAsync(strAPIUrl).Result;
                    // A non-success status returns an empty Product_detail rather than throwing;
                    // network and parsing errors still reach the catch and are rethrown.
                    if (response.IsSuccessStatusCode)
                    {
                        Details = JsonConvert.DeserializeObject<Product_detail>(response.Content.ReadAsStringAsync().Result);
                    }
                }
                return Details;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
