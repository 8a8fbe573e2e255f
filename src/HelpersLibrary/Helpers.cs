/*
 * Small conversions shared by the sign-in page, the OAuth calls and the LinkedIn entries.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace SocialNetworkApp.HelpersLibrary
{
    public static class Helpers
    {
        /// <summary>
        /// Turns a LinkedIn timestamp, in milliseconds since 1 January 1970, into a date, with no
        /// time-zone conversion.
        /// </summary>
        public static DateTime ConvertToDatetime(long milliseconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// Splits a query ("?a=1&amp;b=2", as Uri.Query gives it) or a form body ("a=1&amp;b=2")
        /// into its pairs, in order, with the names and values URL-decoded.
        /// </summary>
        public static List<KeyValuePair<string, string>> ParseQueryString(string query)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            foreach (var part in query.TrimStart('?').Split('&'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                int equals = part.IndexOf('=');
                string key = equals < 0 ? part : part.Substring(0, equals);
                string value = equals < 0 ? string.Empty : part.Substring(equals + 1);
                pairs.Add(new KeyValuePair<string, string>(HttpUtility.UrlDecode(key), HttpUtility.UrlDecode(value)));
            }
            return pairs;
        }
    }
}
