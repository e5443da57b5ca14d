using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace BrameRen.Classes
{
    /// <summary>
    /// Fetches a page as text through WebClient_Quatelix; a reply outside 2xx comes back as the
    /// WebException that WebClient raises. Download_Save saves a URL in a folder as a download
    /// type says (the ids of cls_downloader.GetDownloadType).
    /// </summary>
    public class clsDownload_new : IDisposable
    {
        private readonly WebClient_Quatelix client = new WebClient_Quatelix();

        public string Download_Default(string strPath, string strURL)
        {
            return client.GetDownloadString(strURL);
        }

        /// <summary>
        /// Saves strURL in strFolder and returns the saved file's path. A page (an HTML reply to a
        /// HEAD request) is saved by Download_Type_ID: 3 the page as .htm; 1 the page as .htm with
        /// its images, style sheets and scripts in "name_files" beside it, the links pointing
        /// there (its anchors made absolute); 2 one .mht file (MIME multipart/related) of the page and those resources; 4 the
        /// page's text as .txt. Any other reply is saved as the file it is.
        /// </summary>
        public string Download_Save(string strURL, string strFolder, int Download_Type_ID)
        {
            Directory.CreateDirectory(strFolder);
            using (Stream head = client.GetHeadOnly(strURL))
            {
            }
            Uri pageUri = client.ResponseUri;
            string contentType = client.ResponseHeaders[HttpResponseHeader.ContentType] ?? "";
            if (contentType.IndexOf("html", StringComparison.OrdinalIgnoreCase) < 0)
            {
                string fileName = Uri.UnescapeDataString(pageUri.Segments.Last()).Trim('/');
                string filePath = Unique_Path(strFolder, Path.GetFileNameWithoutExtension(fileName), Path.GetExtension(fileName).TrimStart('.'), pageUri);
                client.DownloadFile(pageUri, filePath);
                return filePath;
            }

            string page = Download_Default(strFolder, strURL);
            pageUri = client.ResponseUri;
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(page);
            HtmlNode titleNode = doc.DocumentNode.SelectSingleNode("//title");
            string name = titleNode == null ? "" : HtmlEntity.DeEntitize(titleNode.InnerText);
            string path;
            if (Download_Type_ID == 1)
            {
                path = Unique_Path(strFolder, name, "htm", pageUri);
                string filesName = Path.GetFileNameWithoutExtension(path) + "_files";
                string filesFolder = Path.Combine(strFolder, filesName);
                foreach (KeyValuePair<HtmlAttribute, Uri> resource in Page_Resources(doc, pageUri))
                {
                    byte[] data = Download_Resource(resource.Value);
                    if (data != null)
                    {
                        Directory.CreateDirectory(filesFolder);
                        string resourcePath = Unique_Path(filesFolder, Path.GetFileNameWithoutExtension(resource.Value.Segments.Last()), Path.GetExtension(resource.Value.Segments.Last()).TrimStart('.'), resource.Value);
                        File.WriteAllBytes(resourcePath, data);
                        resource.Key.Value = filesName + "/" + Path.GetFileName(resourcePath);
                    }
                    else
                    {
                        resource.Key.Value = resource.Value.AbsoluteUri;
                    }
                }
                // The page's own links point back at the web, as they cannot follow it to the folder.
                foreach (HtmlNode anchor in doc.DocumentNode.SelectNodes("//a[@href]") ?? Enumerable.Empty<HtmlNode>())
                {
                    string url = new cls_downloader().GetAbsluteURL(pageUri.AbsoluteUri, HtmlEntity.DeEntitize(anchor.GetAttributeValue("href", "")));
                    if (url.StartsWith("http") && !anchor.GetAttributeValue("href", "").StartsWith("#"))
                    {
                        anchor.SetAttributeValue("href", url);
                    }
                }
                File.WriteAllText(path, doc.DocumentNode.OuterHtml, Encoding.UTF8);
            }
            else if (Download_Type_ID == 2)
            {
                path = Unique_Path(strFolder, name, "mht", pageUri);
                string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
                StringBuilder parts = new StringBuilder();
                foreach (KeyValuePair<HtmlAttribute, Uri> resource in Page_Resources(doc, pageUri))
                {
                    resource.Key.Value = resource.Value.AbsoluteUri;
                    byte[] data = Download_Resource(resource.Value);
                    if (data != null)
                    {
                        Mht_Part(parts, boundary, client.ResponseHeaders[HttpResponseHeader.ContentType] ?? "application/octet-stream", resource.Value, data);
                    }
                }
                StringBuilder mht = new StringBuilder();
                mht.Append("From: <Saved by Taldalin>\r\n");
                mht.Append("Subject: " + name.Replace("\r", " ").Replace("\n", " ") + "\r\n");
                mht.Append("Date: " + DateTime.Now.ToString("r") + "\r\n");
                mht.Append("MIME-Version: 1.0\r\n");
                mht.Append("Content-Type: multipart/related;\r\n\ttype=\"text/html\";\r\n\tboundary=\"" + boundary + "\"\r\n\r\n");
                mht.Append("This is a multi-part message in MIME format.\r\n");
                Mht_Part(mht, boundary, "text/html; charset=\"utf-8\"", pageUri, Encoding.UTF8.GetBytes(doc.DocumentNode.OuterHtml));
                mht.Append(parts);
                mht.Append("\r\n--" + boundary + "--\r\n");
                File.WriteAllText(path, mht.ToString(), Encoding.ASCII);
            }
            else if (Download_Type_ID == 4)
            {
                path = Unique_Path(strFolder, name, "txt", pageUri);
                foreach (HtmlNode node in doc.DocumentNode.SelectNodes("//script|//style|//head") ?? Enumerable.Empty<HtmlNode>())
                {
                    node.Remove();
                }
                // Block elements end their line, as a browser shows them.
                foreach (HtmlNode node in doc.DocumentNode.SelectNodes("//p|//div|//br|//li|//tr|//h1|//h2|//h3|//h4|//h5|//h6|//pre|//blockquote") ?? Enumerable.Empty<HtmlNode>())
                {
                    node.ParentNode.InsertAfter(doc.CreateTextNode("\n"), node);
                }
                string text = HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);
                string[] lines = text.Split('\n').Select(line => line.Trim()).Where(line => line != "").ToArray();
                File.WriteAllText(path, (name.Trim() != "" ? name.Trim() + Environment.NewLine + Environment.NewLine : "") + string.Join(Environment.NewLine, lines) + Environment.NewLine, Encoding.UTF8);
            }
            else
            {
                path = Unique_Path(strFolder, name, "htm", pageUri);
                File.WriteAllText(path, page, Encoding.UTF8);
            }
            return path;
        }

        /// <summary>
        /// The src of img and script tags and the href of link tags for style sheets and icons,
        /// each with its absolute http address.
        /// </summary>
        private static List<KeyValuePair<HtmlAttribute, Uri>> Page_Resources(HtmlDocument doc, Uri pageUri)
        {
            List<KeyValuePair<HtmlAttribute, Uri>> resources = new List<KeyValuePair<HtmlAttribute, Uri>>();
            HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//img[@src]|//script[@src]|//link[@href][contains(@rel,'stylesheet') or contains(@rel,'icon')]");
            foreach (HtmlNode node in nodes ?? Enumerable.Empty<HtmlNode>())
            {
                HtmlAttribute attribute = node.Attributes[node.Name == "link" ? "href" : "src"];
                string url = new cls_downloader().GetAbsluteURL(pageUri.AbsoluteUri, HtmlEntity.DeEntitize(attribute.Value));
                if (url.StartsWith("http"))
                {
                    resources.Add(new KeyValuePair<HtmlAttribute, Uri>(attribute, new Uri(url)));
                }
            }
            return resources;
        }

        /// <summary>
        /// The bytes of one resource of a page, or null when it cannot be fetched (the page is
        /// saved without it, its link left pointing at the web).
        /// </summary>
        private byte[] Download_Resource(Uri url)
        {
            try
            {
                return client.DownloadData(url);
            }
            catch (WebException)
            {
                return null;
            }
        }

        private static void Mht_Part(StringBuilder mht, string boundary, string contentType, Uri location, byte[] data)
        {
            mht.Append("\r\n--" + boundary + "\r\n");
            mht.Append("Content-Type: " + contentType + "\r\n");
            mht.Append("Content-Transfer-Encoding: base64\r\n");
            mht.Append("Content-Location: " + location.AbsoluteUri + "\r\n\r\n");
            string base64 = Convert.ToBase64String(data);
            for (int i = 0; i < base64.Length; i += 76)
            {
                mht.Append(base64.Substring(i, Math.Min(76, base64.Length - i)) + "\r\n");
            }
        }

        /// <summary>
        /// A path in strFolder for the name (characters not allowed in Windows file names become
        /// '_'; an empty name takes the URL's host), made unique with a number when the file
        /// exists: "name_2.ext".
        /// </summary>
        private static string Unique_Path(string strFolder, string name, string extention, Uri url)
        {
            foreach (char c in Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|\r\n\t"))
            {
                name = name.Replace(c, '_');
            }
            name = name.Trim().Trim('.');
            if (name.Length > 100)
            {
                name = name.Substring(0, 100);
            }
            if (name == "")
            {
                name = url.Host;
            }
            string suffix = extention == "" ? "" : "." + extention;
            string path = Path.Combine(strFolder, name + suffix);
            for (int i = 2; File.Exists(path); i++)
            {
                path = Path.Combine(strFolder, name + "_" + i + suffix);
            }
            return path;
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }

    /// <summary>
    /// Base class of the downloaders; it holds nothing of its own.
    /// </summary>
    public class CommanClass
    {
    }

    public static class clsChrector
    {
        /// <summary>
        /// The replacement character that a UTF-8 decode leaves for bytes it cannot read.
        /// </summary>
        public static string strReplacementChar = "\uFFFD";
    }

    /// <summary>
    /// Colours of the menus (HTML colour strings), read by Menu_Render_Color_Professional.
    /// </summary>
    public static class Application_Color
    {
        public static string SelectedApplication_Color_Dark_Text = "#1B2631";
        public static string SelectedApplication_Color_Light = "#EAF2F8";
        public static string SelectedApplication_Color_Dark = "#AED6F1";
    }
}
