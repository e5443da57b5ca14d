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
        /// <summary>
        /// {0} takes the query text, and hl=en asks for English suggestions.
        /// </summary>
        private const string _suggestSearchUrl = "http://www.google.com/complete/search?output=toolbar&q={0}&hl=en";

        public List<GoogleSuggestion> GetSearchSuggestions(string query)
        {
            // Null, empty and whitespace-only queries are rejected with ArgumentException before
            // any parsing.
            if (string.IsNullOrWhiteSpace(query))
            {
                throw new ArgumentException("Argument cannot be null or empty!", nameof(query));
            }

            // Expects CompleteSuggestion elements, each with a suggestion child that carries a
            // data attribute. If the child or the attribute is missing, a NullReferenceException
            // is thrown.
            var suggestions = XDocument.Parse(string.Empty)
                                 .Descendants("CompleteSuggestion")
                                 .Select(suggestion => new GoogleSuggestion()
                                 {
                                     Phrase = suggestion.Element("suggestion").Attribute("data").Value
                                 })
                                 .ToList();

            return suggestions;
        }
    }
}
