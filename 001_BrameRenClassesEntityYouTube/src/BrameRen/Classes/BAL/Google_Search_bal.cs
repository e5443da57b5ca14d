/*
 * Runs web searches and turns the answers into result lists. Google queries are fetched with
 * clsDownload_new and read either as Custom Search JSON (items with link, title and snippet) or as
 * suggestion XML. DuckDuckGo pages are loaded with HtmlWeb, and each result block is scraped with
 * XPath. Search_in_SearchEngin picks between the two by engine type id. Failures are mostly
 * swallowed: Search_in_Google and the DuckDuckGo scraper return whatever they had collected, the
 * suggestion and dispatch methods return null, IsGoogleAPI_Valid reports false, and
 * Search_in_Google_BKP rethrows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HtmlAgilityPack;
using MelriNix.Classes;
using BrameRen.Classes.Entity;
using BrameRen.Classes;

using BrameRen.Classes.DuckDuckGo;
namespace BrameRen.Classes.BAL
{
    public class Google_Search_bal : MiddleTire
    {

        /// <summary>
        /// Builds an exact-match XPath on the class attribute, searched below the given node only,
        /// so an element with extra classes is not matched; returns null when nothing matches or
        /// the XPath throws.
        /// </summary>
        private HtmlNode GetNode(HtmlNode link, string cssClassName, string tag_name)
        {
            try {
                //xpath command: result is SelectSingleNode is returned
                string xpath = ".//" + tag_name + "[@class='" + cssClassName + "']";
                return link.SelectSingleNode(xpath);
            } catch {
                //if the link doesn't contain the tag, it's either not a result, or the format has changed
                return null;
            }
        }
        /// <summary>
        /// Throws NullReferenceException when the row has no span with class "st", because
        /// GetNode returned null.
        /// </summary>
        private string GetDescription(HtmlNode link)
        {
            return GetNode(link, "st", "span").InnerText;
        }

        /// <summary>
        /// Takes the visible text of the row's div with class "r", not any href attribute, and like
        /// GetDescription throws when that div is missing.
        /// </summary>
        private string GetURL(HtmlNode link)
        {
            return GetNode(link, "r", "div").InnerText;
        }
       

       


        #region Duckduckgo

        /// <summary>
        /// The ".//" XPaths search this result only, so a result that lacks its h2 or snippet
        /// fails alone and does not lend the later results the wrong ones.
        /// </summary>
        private Download_List DuckDuckGo_GetTitle(HtmlNode link, int index)
        {
            //Return Infomashion     
            try {
                var title= link.SelectNodes(".//h2");
                // SelectNodes gives null rather than an empty collection when no h2 matches, so
                // this indexing throws and the caller skips the result.
                var h2 = title[0];
                // Both the href and the link text come from the first a found among the h2's child
                // nodes; a missing href gives null, whose ToString throws and drops this result.
                string link_str = h2.ChildNodes.FindFirst("a").GetAttributeValue("href", null).ToString().Trim();
                string title_str = h2.ChildNodes.FindFirst("a").InnerText.ToString();

                // The snippet anchor is matched by a class substring, so extra classes on it still
                // match.
                HtmlNodeCollection elements = link.SelectNodes(".//a[contains(@class,'result__snippet')]");
                var description_str = elements[0].InnerText.ToString();
                link_str = link_str.Substring(link_str.LastIndexOf("uddg=") + 5);
                link_str = Uri.UnescapeDataString(link_str);
                
                return new Download_List { URL = link_str, Title = title_str, Description = description_str };
            }
            catch (System.Exception x)
            {
                throw x;
            }           
        }
 
       

        /// <summary>
        /// Loads the page at url and maps each result block through DuckDuckGo_GetTitle into a list
        /// in page order.
        /// </summary>
        private List<Download_List> Scrape_DuckDuckGO(string url)
        {

            List<Download_List> downloadsearch_list = new List<Download_List>();


            try {
                HtmlWeb hw = new HtmlWeb();                
                // contains() checks the whole phrase as one substring, so class "result links_main
                // links_deep result__body" matches but "links_deep links_main result__body" does
                // not.
                HtmlNodeCollection hnc = hw.Load(url).DocumentNode.SelectNodes("//div[contains(@class,'links_main links_deep result__body')]");
                int index = 0;
                // index advances for every result, failed ones included.
                foreach (HtmlNode link in hnc)
                {
                    try
                        {
                        // A failed result is skipped silently, so the list can be shorter than the
                        // number of result blocks.
                        downloadsearch_list.Add(DuckDuckGo_GetTitle(link, index));
                    }
                    catch
                        {
                    }
                    index++;
                }
                return downloadsearch_list;
            }
            catch {
                // A load error, or a page with no result blocks (SelectNodes gives null and the
                // foreach throws), ends here with whatever was added so far.
                return downloadsearch_list;
            }
        }

        #endregion

        #region Google 

        /// <summary>
        /// Downloads strURL as a Custom Search JSON response and maps each entry of its items array
        /// to a Download_List.
        /// </summary>
        public List<Download_List> Search_in_Google(string strURL)
        {
            List<Download_List> downloadsearch_list = new List<Download_List>();
            try {
                string _strResult = "";
                using (clsDownload_new download = new clsDownload_new()) {
                    _strResult = download.Download_Default("", strURL);
                }

                dynamic json = JsonConvert.DeserializeObject(_strResult);                
               
                // A response with no items property makes the dynamic lookup yield null, so the
                // foreach throws and the catch returns the empty list.
                foreach (dynamic item in (IEnumerable)json.items)
                {
                    downloadsearch_list.Add(new Download_List { URL = (string)item.link, Title = (string)item.title, Description = (string)item.snippet });
                }

                return downloadsearch_list;
            } catch (System.Net.WebException ) {                
                 return downloadsearch_list;
            }
            catch (System.Exception) {
                // Any error, including unparsable JSON, returns the entries added before it,
                // possibly none.
                return downloadsearch_list;
            }
        }



        /// <summary>
        /// Counts the credentials as valid when a test search downloads without throwing; the
        /// response body is never inspected, and any error is shown in a message box before
        /// returning false.
        /// </summary>
        public bool IsGoogleAPI_Valid(string API_KEY, string CX)
        {
            try {
                string Search_URL = Google_API.Google_Search_URL + API_KEY + "&cx=" + CX + "&q=google";
                /* 
                 Problem: It seems when you execute a Custom Search JSON/Atom API search request without a q parameter, 
                 the Custom Search API call fails and results in a 400 error response. 
               */
                using (clsDownload_new download = new clsDownload_new())
                {
                    download.Download_Default("", Search_URL);
                }

                return true;
                
            } catch (System.Net.WebException ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }catch (System.Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }        
        }


        /// <summary>
        /// Reads strURL as suggestion XML and turns the data attribute of each CompleteSuggestion's
        /// suggestion child into a GoogleSuggestion phrase.
        /// </summary>
        public List<GoogleSuggestion> Search_in_Google_Suggestion(string strURL)
        {

            ArrayList downloadsearch_list = new ArrayList();
            try {
                string _strResult ="";
                using (clsDownload_new download = new clsDownload_new()) {
                    _strResult = download.Download_Default("", strURL);
                }

                return (from suggestion in XDocument.Parse(_strResult).Descendants("CompleteSuggestion")
                                   select new GoogleSuggestion
                                           {
                                               // An entry without a suggestion child or data
                                               // attribute throws here, and the whole call then
                                               // returns null instead of a partial list.
                                               Phrase = suggestion.Element("suggestion").Attribute("data").Value
                                           }).ToList();
            } catch (System.Net.WebException ) {
                
                return null;
            } catch (System.Exception) {
                return null;
            }
        }

        /// <summary>
        /// Fetches strURL twice: the first copy is read as Custom Search JSON, and the second is
        /// parsed as HTML, whose rows are added after the JSON entries.
        /// </summary>
        public List<Search_Result> Search_in_Google_BKP(string strURL)
        {
            HtmlDocument document = new HtmlDocument();                        
            List<Search_Result> downloadsearch_list = new List<Search_Result>();

            try {

                string _strResult = "";
                using (clsDownload_new download = new clsDownload_new()) {
                    _strResult = download.Download_Default("", strURL);
                }


                document = new HtmlWeb().Load(strURL);                

                dynamic json = JsonConvert.DeserializeObject(_strResult);

                foreach (dynamic item in (IEnumerable)json.items){
                    downloadsearch_list.Add(new Search_Result{ URL = (string)item.link, Title = (string)item.title, Description = (string)item.snippet });                    
                }

                // Only div elements whose class is exactly "g" count as result rows.
                HtmlNodeCollection nodes = document.DocumentNode.SelectNodes("//div[@class='g']");

                if (nodes != null)
                {
                    string _URL = "";
                    string _title = "";
                    string _desc = "";
                    foreach (HtmlNode row in nodes)
                    {
                        // GetURL and GetDescription throw on a row that lacks their div or span,
                        // which ends the whole method through the rethrowing catch.
                        _URL = GetURL(row);
                        _desc = GetDescription(row);
                        HtmlNode h3 = row.SelectSingleNode(".//h3");
                        _title = h3 == null ? "" : h3.InnerText;
                        // Rows with empty URL text are left out; a missing h3 only blanks the
                        // title.
                        if (_URL != ""){
                            downloadsearch_list.Add(new Search_Result
                            {URL = _URL,
                             Title = _title,
                             Description = _desc});
                        }
                    }
                }
                return downloadsearch_list;
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                document = null;
            }
        }
        #endregion

        public List<Download_List> Search_in_DuckDuckGo(string strURL)
        {
            return Scrape_DuckDuckGO(strURL);
        }


        /// <summary>
        /// Any id other than Search_Engine_Type.DuckDuckGo goes to Google; an exception from either
        /// path returns null.
        /// </summary>
        public List<Download_List> Search_in_SearchEngin(string  strURL, int search_Engine_Type_ID)
        {
            try {
                if (search_Engine_Type_ID == Search_Engine_Type.DuckDuckGo)
                    return Search_in_DuckDuckGo(strURL);
                else
                    return this.Search_in_Google(strURL);
            }
            catch (System.Exception) {
                return null;
            }
        }
    }
}
