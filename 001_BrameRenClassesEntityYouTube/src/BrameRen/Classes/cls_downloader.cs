using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using BrameRen.Classes.Entity;

namespace BrameRen.Classes
{
	////////////////////////////////' To Get the Download Type

	public class cls_downloader: CommanClass
	{
	public DataTable GetDownloadType()
	{
	DataTable dtDownloadtype = new DataTable("dtDownloadtype");

	DataColumn dtColumn = new DataColumn();
	dtColumn.DataType = typeof(string);
	dtColumn.ColumnName = "ID";
	dtColumn.ReadOnly = false;
	dtColumn.Unique = true;
	dtDownloadtype.Columns.Add(dtColumn);
	////// Creating DataColumn ended

	dtColumn = new DataColumn();
	dtColumn.DataType = typeof(string);
	dtColumn.ColumnName = "Type";
	dtColumn.ReadOnly = false;
	dtColumn.Unique = true;

	dtDownloadtype.Columns.Add(dtColumn);




	DataRow myDataRow;
	myDataRow = dtDownloadtype.NewRow();
	myDataRow[0] = "3";
	myDataRow[1] = "Download files (incl. Web Page, HTML only (*.htm;*.html))";
	dtDownloadtype.Rows.Add(myDataRow);


	DataRow myDataRow1;
	myDataRow1 = dtDownloadtype.NewRow();
	myDataRow1[0] = "1";
	myDataRow1[1] = "Download files (incl. Web Page, complete (*.htm;*.html))";
	dtDownloadtype.Rows.Add(myDataRow1);


	DataRow myDataRow2;
	myDataRow2 = dtDownloadtype.NewRow();
	myDataRow2[0] = "2";
	myDataRow2[1] = "Download files (incl. Web Archive, single file (*.mht))";
	dtDownloadtype.Rows.Add(myDataRow2);

	DataRow myDataRow3;
	myDataRow3 = dtDownloadtype.NewRow();
	myDataRow3[0] = "4";
	myDataRow3[1] = "Download files (incl. Text File (*.txt))";
	dtDownloadtype.Rows.Add(myDataRow3);




	return dtDownloadtype;
	}///////////////////// End of GetDownloadType()


		////////////////////////////////////////////// Get The List of Derived Link
		////////////////////// This Function is to Get List OF Links

		public System.Collections.ArrayList GetLinks (string strContetn, string singlePageUrl)
		{
		System.Collections.ArrayList arrlink = new System.Collections.ArrayList();

		// The capture is the first quoted argument of a javascript: call, e.g.
		// javascript:openWin('page.htm', 400) yields page.htm; further arguments are skipped.
		string strPattern = @"javascript:\w+\s*\(\s*['\""]([^'\""]+?)['\""](?:\s*,[^,]+?\s*)*\s*\)";
		// Group 1 is either the double-quoted href value or, when unquoted, everything up to the
		// next whitespace, so a single-quoted value keeps its quotes and any trailing tag text.
		string strURLPattern = "href\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))";

		// Scripts are removed and whitespace collapsed first, so the patterns below only see
		// markup text on one line.
		strContetn = fetchText(strContetn.ToString().Trim());


		try
		{
		for (Match myMatch = System.Text.RegularExpressions.Regex.Match(strContetn, strPattern, RegexOptions.IgnoreCase); myMatch.Success; myMatch = myMatch.NextMatch())
		///////// This pattern check for the inside of  c# string for javascript
		{
		string strURL = GetAbsluteURL(singlePageUrl, myMatch.Groups[1].ToString());

		if (strURL.Trim().StartsWith("http"))
		{
		arrlink.Add(strURL.Trim());
		}

		}


		////// Clearing String in upper part
		strContetn = System.Text.RegularExpressions.Regex.Replace(strContetn, strPattern, "", RegexOptions.IgnoreCase);



		for (Match myMatch = System.Text.RegularExpressions.Regex.Match(strContetn, strURLPattern, RegexOptions.IgnoreCase); myMatch.Success; myMatch = myMatch.NextMatch())
		///////// This pattern check for the general a href starting link
		{

		#region getLinks
		// An empty href="" gives an empty group and is skipped.
		if (myMatch.Groups[1].ToString() != "")
		{
		string strURL = GetAbsluteURL(singlePageUrl, myMatch.Groups[1].ToString());

		// GetAbsluteURL returns "" on failure, and mailto: or similar links resolve to non-http
		// schemes; both are dropped here. Duplicates are kept.
		if (strURL.Trim().StartsWith("http"))
		{
		arrlink.Add(strURL.Trim());
		}
		}

		#endregion


		}


		//////////////////////////// will return the arraylist of string containing the listing of downloadablefile path
		return arrlink;
		}
		catch (Exception ex)
		{
		throw ex;
		}
		}///////////////////////////End of GETLINKS()

        #region GetAbsluteURL_Old
		//////////////////////// To Get the absulute url from the given one
		public string GetAbsluteURL_Old (string sectionURL, string sInput)
		{
		try
		{
		#region Scrap code to clean

		/////////////// Clean Unwanted code of 'MM_openBrWindow(,''scrollbars=yes,width='+width+',height+'')
		if (sInput.IndexOf(">") >= 0)
		{
		// Cuts off tag text caught by the unquoted href pattern, e.g. 'a.htm'>Next becomes
		// 'a.htm'.
		sInput = sInput.Substring(0,sInput.IndexOf(">"));
		}
		if (sInput.IndexOf("<") >= 0)
		{
		sInput = sInput.Substring(0,sInput.IndexOf("<"));
		}
		if (sInput.StartsWith("'"))
		{
		sInput = sInput.Substring(1,sInput.Length -1);
		}
		if (sInput.EndsWith(">"))
		{
		sInput = sInput.Substring(0,sInput.Length -1);
		}

		if (sInput.EndsWith("'"))
		{
		sInput = sInput.Substring(0,sInput.Length - 1);
		}
		// These suffix checks run in order, so "page.htm');" ends with "'" only after the "');"
		// cut and keeps nothing extra; each check sees the result of the one before.
		if (sInput.EndsWith("');"))
		{
		sInput = sInput.Substring(0,sInput.Length - 3);
		}
		if (sInput.EndsWith("')"))
		{
		sInput = sInput.Substring(0,sInput.Length - 2);
		}
		if (sInput.EndsWith("')"))
		{
		sInput = sInput.Substring(0,sInput.Length - 2);
		}
		if (sInput.EndsWith(");"))
		{
		sInput = sInput.Substring(0,sInput.Length - 2);
		}
		#endregion

		// Both parts are unescaped from &amp; before the base address and the input are combined.
		Uri Absurl = new Uri(new Uri(sectionURL.ToString().Trim().Replace("&amp;","&"), true), sInput.ToString().Trim().Replace("&amp;","&"), true);
		/////////////////// will get the Absulute url in two step

		return Absurl.AbsoluteUri.ToString().Trim();
		}
		catch
		{
		return "";
		}
		}///////////////////////////////////////////// End of GetAbsluteURL()
        #endregion

		////////////////////// this function will remove the script code written for javascript else not able to get the content
		public string fetchText(string s)
		{
		s = s.Replace("&amp;","&");
			// Singleline lets . cross newlines so multi-line script blocks are removed; the lazy
			// .*? stops at the first closing tag, so two scripts are removed separately.
			string strText = System.Text.RegularExpressions.Regex.Replace(s, @"<script[^>]*?>.*?</script>","", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		strText = strText.Replace("\t", " ");
		/////// Replaces tabs into white space
		strText = System.Text.RegularExpressions.Regex.Replace(strText, @"([\r\n])+", " ");
			strText = System.Text.RegularExpressions.Regex.Replace(strText, @"\s\s+", " ");
			return strText.Trim();
		}///////////////////// End of fetchText()

		//////////////////////// To Get the absulute url from the given one
		public string GetAbsluteURL(string sectionURL, string sInput)
		{
		try
		{
		#region Scrap code to clean

		/////////////// Clean Unwanted code of 'MM_openBrWindow(,''scrollbars=yes,width='+width+',height+'')
		if (sInput.IndexOf(">") >= 0)
		{
		sInput = sInput.Substring(0,sInput.IndexOf(">"));
		}
		if (sInput.IndexOf("<") >= 0)
		{
		sInput = sInput.Substring(0,sInput.IndexOf("<"));
		}
		if (sInput.StartsWith("'"))
		{
		sInput = sInput.Substring(1,sInput.Length -1);
		}
		if (sInput.EndsWith(">"))
		{
		sInput = sInput.Substring(0,sInput.Length -1);
		}

		if (sInput.EndsWith("'"))
		{
		sInput = sInput.Substring(0,sInput.Length - 1);
		}
		if (sInput.EndsWith("');"))
		{
		sInput = sInput.Substring(0,sInput.Length - 3);
		}
		if (sInput.EndsWith("')"))
		{
		sInput = sInput.Substring(0,sInput.Length - 2);
		}
		if (sInput.EndsWith("')"))
		{
		sInput = sInput.Substring(0,sInput.Length - 2);
		}
		if (sInput.EndsWith(");"))
		{
		sInput = sInput.Substring(0,sInput.Length - 2);
		}

		// A protocol-relative "//host/a" takes the page's scheme and keeps its own host and path.
		if (sInput.StartsWith("//"))
		{
		sInput = new Uri(sectionURL.Trim()).Scheme + ":" + sInput;
		}


		// Absolute input is returned as is, without the &amp; replacement used for relative links.
		if (sInput.Trim().StartsWith("http"))
		{
		return sInput.Trim();
		}
		#endregion

		// Throws on an invalid base or input; the catch turns that into "", which callers filter
		// out.
		Uri absUrl = new Uri(new Uri(sectionURL.ToString().Trim().Replace("&amp;","&")), sInput.ToString().Trim().Replace("&amp;","&"));
		/////////////////// will get the Absulute url in two step

		return absUrl.AbsoluteUri.ToString().Trim();
		}
		catch
		{
		return "";
		}
		}///////////////////////////////////////////// End of GetAbsluteURL()



		public System.Collections.Generic.List<Download_List> GetLink_And_Title (string Content, string Content_TextOnly, string Download_Location1, int Download_Type_ID1, string Download_Type_Text1, string Page_URL = null)
		{
		HtmlDocument ContentNode = new HtmlDocument();
		// HtmlAgilityPack parses loose markup without throwing, so malformed pages still yield
		// nodes.
		ContentNode.LoadHtml(Content);

		System.Collections.Generic.List<Download_List> arrLinks = new System.Collections.Generic.List<Download_List>();
		int linkCounter = 0;

		// SelectNodes returns null, not an empty list, when nothing matches, which is why the
		// plain-text fallback hangs off the null check.
		var link = ContentNode.DocumentNode.SelectNodes("//a[@href]");

		string strURL = "";
		string strTitle = "";
		string strDescription = "";

		if (! (link == null))
		{
		foreach (HtmlNode HN in link)
		{
		// The href is made absolute against Page_URL when it is given, else stored raw; the
		// description is always empty.
		strURL = Convert.ToString(HN.GetAttributeValue("href", string.Empty));
		if (Page_URL != null) strURL = GetAbsluteURL(Page_URL, strURL);
		strTitle = Convert.ToString(HN.InnerText);

		arrLinks.Add(new Download_List { URL = strURL, Title = strTitle, Description = strDescription, Download_Location = Download_Location1, Download_Type_ID = Download_Type_ID1, Download_Type_Text = Download_Type_Text1});
		linkCounter ++;
		}
		}
		else
		{
		//////////////////////////// Getting all link from plain text using regex
		foreach (string strLink in GetAllURLs_FromString(Content_TextOnly))
		{
		//////////////////// Text for anthor link text
		/////////////////// From Regex we are not getting any Anthor text

		arrLinks.Add(new Download_List { URL = strLink, Title = strLink, Description = strDescription, Download_Location = Download_Location1, Download_Type_ID = Download_Type_ID1, Download_Type_Text = Download_Type_Text1});
		}

		}

		return arrLinks;

		}////////////////// 'End of GetLink_And_Title()

		////////////////// Used to Fatch all the URLs using Regex
		private ArrayList GetAllURLs_FromString (string Content)
		{

		// The final \b makes the match end on a word character, so trailing punctuation such as a
		// period or closing bracket is left out.
		Regex MyRegex = new Regex(@"\b(?:https?://|www\.)\S+\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		ArrayList urlList = new ArrayList();

		foreach (Match m in MyRegex.Matches(Content))
		{
		urlList.Add(m.Value.Trim());
		}//////// End foreach (Match m in MyRegex.Matches(Content))

		return urlList;
		}//////////////////////////// End of private void GetAllURLs_FromString()



		////// To Get the title and URL from Anthor wise

		private Download_List GetTitle_Set (HtmlNode link, int index)
		{
		try
		{
		// Throws when the node has no child anchor; the exception is passed on to the caller.
		string strURL = link.ChildNodes.FindFirst("a").GetAttributeValue("href", null).ToString().Trim();
		///// To Get the Title of The Anthor Link
		string strTitle = link.ChildNodes.FindFirst("a").InnerText.ToString();
		string strDescription = "";



		strURL = Uri.UnescapeDataString(strURL);

		return new Download_List { URL = strURL, Title = strTitle, Description = strDescription};
		}
		catch (Exception ex)
		{
		throw ex;
		}

		}//////////////////////// End of GetTitle_Set()

	}


}
