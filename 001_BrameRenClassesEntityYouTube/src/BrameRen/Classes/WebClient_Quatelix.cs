/*
 * Extends WebClient with a per-call mode, a shared cookie container and a Referer header that
 * follows the last address visited. Each public call sets the private mode field before the base
 * WebClient call and resets it afterwards. GetWebRequest reads that mode to choose the Referer,
 * the HTTP method and the content type. GetWebResponse stores the address of the last response in
 * ResponseUri.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Collections.Specialized;

namespace BrameRen.Classes
{
    class WebClient_Quatelix : WebClient
    {
        /// <summary>
        /// After redirects (AllowAutoRedirect is on), this holds the final address of the most
        /// recent response.
        /// </summary>
        public Uri ResponseUri;
        public string UserAgent =
            "Mozilla/5.0 (Windows; U; Windows NT 6.1; en-US; rv:1.9.1.7) Gecko/20091221 Firefox/3.5.7";
        /// <summary>
        /// One container is shared by every request from this instance, so cookies set by one
        /// response are sent with later requests.
        /// </summary>
        public CookieContainer Cookies = new CookieContainer();
        /// <summary>
        /// In the none and postString modes, each request sends the current Referer and then stores
        /// its own address as the next Referer.
        /// </summary>
        public bool AutoUpdateReferer = true;
        public string Referer = "";

        private enum Mode
        {
            none, postString, ajaxString, HeadOnly
        };
        private Mode mode;

        public WebClient_Quatelix()
            : base()
        {
            // These ServicePointManager settings apply to the whole process and are set again each
            // time an instance is built.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.DefaultConnectionLimit = 9999;
            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType.Tls
                                                                |  (System.Net.SecurityProtocolType.Tls11 
                                                                    | System.Net.SecurityProtocolType.Tls12));

        }
        public Stream GetHeadOnly(string url)
        {
            try
            {
                // HeadOnly mode makes GetWebRequest send a HEAD request, so the returned stream
                // carries no body.
                mode = Mode.HeadOnly;
                Stream data = OpenRead(url.Trim());
                mode = Mode.none;
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetDownloadString(string url)
        {
            try
            {
                // In ajaxString mode the Referer is the root of the target host, not the last
                // address visited.
                mode = Mode.ajaxString;
                string data = "";
                byte[] iData = DownloadData(url);
                data = System.Text.Encoding.UTF8.GetString(iData);                // If UTF does not return data then selecting default language 
                // When the UTF-8 text contains clsChrector.strReplacementChar, the same bytes are decoded again
                // with the system's ANSI code page.
                if (data.Contains(clsChrector.strReplacementChar))
                {
                    data = System.Text.Encoding.Default.GetString(iData);
                }
                iData = null;
                mode = Mode.none;
                return data;
            }
            catch (WebException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        public string GetDownloadString(Stream data)
        {
            try
            {
                string stringRsp = "";
                // Disposing the StreamReader also closes the given stream, so the caller cannot
                // read it again.
                using (StreamReader sr = new StreamReader(data, Encoding.UTF8))
                {
                    stringRsp = sr.ReadToEnd();
                }
                return stringRsp;
            }
            catch (WebException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        public string PostString(string url, NameValueCollection post)
        {
            // Pairs are joined as they are, with no encoding applied; for example a=1 and b=x give
            // "a=1&b=x".
            return PostString(url, ConstructQueryString(post));
        }
        public string PostString(string url, string post)
        {
            mode = Mode.postString;
            // postString mode makes GetWebRequest set the form-urlencoded content type on this
            // upload.
            string data = UploadString(url, post);
            mode = Mode.none;
            return data;
        }
        protected override WebResponse GetWebResponse(WebRequest request)
        {
            try
            {
                WebResponse wr = base.GetWebResponse(request);
                ResponseUri = wr.ResponseUri;
                return wr;
            }
            catch (WebException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        protected override WebRequest GetWebRequest(Uri address)
        {
            try
            {
                WebRequest wr = base.GetWebRequest(address);
                if (wr is HttpWebRequest)
                {
                    HttpWebRequest hwr = wr as HttpWebRequest;
                    hwr.CookieContainer = Cookies;
                    if (mode == Mode.ajaxString)
                    {
                        hwr.Referer = string.Format("http://{0}/", address.Host);
                    }
                    else if (mode == Mode.HeadOnly)
                    {
                        hwr.Referer = string.Format("http://{0}/", address.Host);
                        hwr.Method = "HEAD";
                    }
                    else
                    {
                        // For example, the first request sends an empty Referer; when
                        // AutoUpdateReferer is true, the next request sends the first request's
                        // address.
                        hwr.Referer = Referer;
                        if (AutoUpdateReferer)
                        {
                            Referer = address.ToString();
                        }
                    }

                    // A lot of CMS require this content type for post requests so just always use it
                    if (mode == Mode.postString)
                    {
                        hwr.ContentType = "application/x-www-form-urlencoded";
                    }

                    // Otherwise it causes problems when running from windows service
                    hwr.Proxy = null;
                    // The timeout is 30000 ms, which is 30 seconds, and each request opens a new
                    // connection because KeepAlive is false.
                    hwr.Timeout = 30000;
                    hwr.KeepAlive = false;
                    hwr.AllowAutoRedirect = true;
                    hwr.UserAgent = UserAgent;
                }
                return wr;
            }
            catch (WebException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static string ConstructQueryString(NameValueCollection parameters)
        {
            List<string> items = new List<string>();

            // Enumerating a NameValueCollection yields its keys; a key with several values gets
            // them joined by commas through the indexer.
            foreach (string name in parameters)
                items.Add(name + "=" + parameters[name]);

            return string.Join("&", items.ToArray());
        }
    }
}
