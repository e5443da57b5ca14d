/*
 * Validates a search query, then appends it, percent-escaped, to the suggestion URL held in
 * Google_API and passes the result to Google_Search_bal for the suggestions.
 */
using BrameRen.Classes.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;

namespace BrameRen.Classes.BAL
{
    public class Google_SearchSuggestionsAPI
    {
        private const string _suggestSearchUrl = "http://www.google.com/complete/search?output=toolbar&q={0}&hl=en";

        public List<GoogleSuggestion> GetSearchSuggestions(string query)
        {
            // Null, empty or whitespace-only queries such as "  " throw ArgumentException before
            // any request. A query like "cats & dogs" is sent as "cats%20%26%20dogs".
            if (string.IsNullOrWhiteSpace(query))
            {
                throw new ArgumentException("Argument cannot be null or empty!", nameof(query));
            }

            // Fetched from the suggest URL of the settings; null when the reply cannot be read.
            return new Google_Search_bal().Search_in_Google_Suggestion(Google_API.Google_Search_Suggesion_URL + Uri.EscapeDataString(query));
        }
    }
}
