/*
 * Makes the app's calls to the networks: OAuth 1.0a calls signed with HMAC-SHA1 (RFC 5849) for
 * LinkedIn and Twitter, and plain calls for Facebook, whose Graph addresses already carry the
 * access token. The parameters of an address's query take part in the signature, and the oauth_*
 * parameters go into the Authorization header. Requests are asynchronous, and the callback runs
 * on the response's thread, so callers dispatch to the UI themselves. On failure the callback
 * gets IsError, the exception, and as ErrorMessage the body that the server sent with the error,
 * else the exception's message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.OAuthCore.EventArgs;

namespace SocialNetworkApp.OAuthCore
{
    public static class OAuth
    {
        public static void GetRequestToken(string url, string consumerKey, string consumerSecret, EventHandler<OAuthEventArgs> callback)
        {
            GetProtectedResource(url, null, "POST", consumerKey, consumerSecret, null, null, callback);
        }

        public static void GetAccessToken(string url, string consumerKey, string consumerSecret, string token, string tokenSecret, EventHandler<OAuthEventArgs> callback)
        {
            GetProtectedResource(url, null, "POST", consumerKey, consumerSecret, token, tokenSecret, callback);
        }

        public static void GetProtectedResource(string url, string method, string consumerKey, string consumerSecret, string token, string tokenSecret, EventHandler<OAuthEventArgs> callback)
        {
            GetProtectedResource(url, null, method, consumerKey, consumerSecret, token, tokenSecret, callback);
        }

        /// <summary>
        /// Signed call whose body, where there is one, is XML (LinkedIn's status). The callback may
        /// be null.
        /// </summary>
        public static void GetProtectedResource(string url, string postData, string method, string consumerKey, string consumerSecret, string token, string tokenSecret, EventHandler<OAuthEventArgs> callback)
        {
            var uri = new Uri(url);
            var parameters = new Dictionary<string, string>();
            parameters.Add("oauth_consumer_key", consumerKey);
            parameters.Add("oauth_nonce", Guid.NewGuid().ToString("N"));
            parameters.Add("oauth_signature_method", "HMAC-SHA1");
            parameters.Add("oauth_timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
            parameters.Add("oauth_version", "1.0");
            if (!string.IsNullOrEmpty(token))
            {
                parameters.Add("oauth_token", token);
            }
            parameters.Add("oauth_signature", Signature(method, uri, parameters, consumerSecret, tokenSecret));

            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Headers[HttpRequestHeader.Authorization] = "OAuth " + string.Join(", ",
                parameters.Select(p => Encode(p.Key) + "=\"" + Encode(p.Value) + "\"").ToArray());
            if (postData != null)
            {
                request.ContentType = "text/xml";
            }
            Send(request, postData, callback);
        }

        /// <summary>
        /// Facebook call: the Graph address already carries the access token.
        /// </summary>
        public static void GetProtectedResource(string url, string method, string accessToken, EventHandler<OAuthEventArgs> callback)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            request.Method = method;
            Send(request, null, callback);
        }

        /// <summary>
        /// The HMAC-SHA1 signature of a request (RFC 5849, 3.4): the query's parameters and the
        /// given oauth_* parameters, encoded and sorted, after the method and the base address,
        /// keyed with both secrets.
        /// </summary>
        internal static string Signature(string method, Uri uri, IEnumerable<KeyValuePair<string, string>> oauthParameters, string consumerSecret, string tokenSecret)
        {
            var pairs = Helpers.ParseQueryString(uri.Query).Concat(oauthParameters)
                .Select(p => new KeyValuePair<string, string>(Encode(p.Key), Encode(p.Value)))
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value)
                .ToArray();
            string baseUrl = uri.Scheme + "://" + uri.Host + (uri.IsDefaultPort ? string.Empty : ":" + uri.Port) + uri.AbsolutePath;
            string baseString = method.ToUpperInvariant() + "&" + Encode(baseUrl) + "&" + Encode(string.Join("&", pairs));
            var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(Encode(consumerSecret) + "&" + Encode(tokenSecret)));
            return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(baseString)));
        }

        /// <summary>
        /// Percent-encodes every byte of the UTF-8 text but the unreserved characters (RFC 3986).
        /// </summary>
        private static string Encode(string value)
        {
            var encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || "-._~".IndexOf(c) >= 0)
                {
                    encoded.Append(c);
                }
                else
                {
                    encoded.Append('%').Append(b.ToString("X2"));
                }
            }
            return encoded.ToString();
        }

        private static void Send(HttpWebRequest request, string body, EventHandler<OAuthEventArgs> callback)
        {
            if (request.Method == "GET")
            {
                request.BeginGetResponse(result => Receive(request, result, callback), null);
                return;
            }
            request.BeginGetRequestStream(result =>
            {
                try
                {
                    byte[] data = Encoding.UTF8.GetBytes(body ?? string.Empty);
                    using (Stream stream = request.EndGetRequestStream(result))
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    request.BeginGetResponse(response => Receive(request, response, callback), null);
                }
                catch (Exception ex)
                {
                    Report(callback, ex, ex.Message);
                }
            }, null);
        }

        private static void Receive(HttpWebRequest request, IAsyncResult result, EventHandler<OAuthEventArgs> callback)
        {
            string body;
            try
            {
                using (WebResponse response = request.EndGetResponse(result))
                {
                    body = ReadBody(response);
                }
            }
            catch (WebException ex)
            {
                string errorBody = ex.Response == null ? null : ReadBody(ex.Response);
                Report(callback, ex, string.IsNullOrEmpty(errorBody) ? ex.Message : errorBody);
                return;
            }
            catch (Exception ex)
            {
                Report(callback, ex, ex.Message);
                return;
            }
            if (callback != null)
            {
                callback(null, new OAuthEventArgs { Response = body });
            }
        }

        private static string ReadBody(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        private static void Report(EventHandler<OAuthEventArgs> callback, Exception error, string message)
        {
            if (callback != null)
            {
                callback(null, new OAuthEventArgs { IsError = true, Error = error, ErrorMessage = message });
            }
        }
    }
}
