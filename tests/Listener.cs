// Test helper: a server on 127.0.0.1 that answers one request and keeps what it received, so that
// the app's calls can be made to it in place of the networks' servers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SocialNetworkApp.OAuthCore;
using SocialNetworkApp.OAuthCore.EventArgs;
using Xunit;

namespace SocialNetworkApp.Tests
{
    /// <summary>
    /// Serves one request only: a single BeginGetContext is made and never renewed. The callback
    /// fills the public fields on the listener's thread and then sets received, so they are read
    /// only after WaitForRequest.
    /// </summary>
    public sealed class Listener : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly ManualResetEventSlim received = new ManualResetEventSlim();
        private readonly string address;

        /// <summary>
        /// Null until the one request has been handled.
        /// </summary>
        public string Method, Body, ContentType;
        public Uri Url;
        /// <summary>
        /// Stays null when the request has no OAuth Authorization header.
        /// </summary>
        public Dictionary<string, string> OAuthFields;

        public Listener(HttpStatusCode status, string answer)
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with a slash.
            listener.Prefixes.Add(address + "/");
            listener.Start();
            listener.BeginGetContext(result =>
            {
                var context = listener.EndGetContext(result);
                var request = context.Request;
                Method = request.HttpMethod;
                // RawUrl holds only the path and query, so it is joined to the listener address to
                // give the absolute Uri that AssertSigned needs for the signature base string.
                Url = new Uri(address + request.RawUrl);
                ContentType = request.ContentType;
                string authorization = request.Headers["Authorization"];
                if (authorization != null && authorization.StartsWith("OAuth "))
                {
                    // The "OAuth " prefix is 6 characters long. Each comma-separated field is
                    // split at its first '=' only, so a value with '=' in it stays whole;
                    // surrounding quotes are trimmed, then percent-escapes are undone, e.g.
                    // oauth_token="req" gives oauth_token and req.
                    OAuthFields = authorization.Substring(6).Split(',')
                        .Select(field => field.Trim().Split(new[] { '=' }, 2))
                        .ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1].Trim('"')));
                }
                // The body is read before the answer is written, so Body holds what the client
                // sent.
                using (var reader = new StreamReader(request.InputStream))
                {
                    Body = reader.ReadToEnd();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = (int)status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it; received is set only afterwards, so a waiting
                // test sees every field filled.
                context.Response.Close();
                received.Set();
            }, null);
        }

        /// <summary>The code's address, moved onto this listener with its path and query.</summary>
        public string Rehost(string url)
        {
            // Scheme, host and port are dropped, so an https address is called as plain http on
            // loopback: a path and query of /me/feed?access_token=tok becomes the listener address
            // followed by exactly that.
            return address + new Uri(url).PathAndQuery;
        }

        public void WaitForRequest()
        {
            // Waits at most 10 seconds, so a call that never arrives fails with a message instead
            // of hanging.
            Assert.True(received.Wait(10000), "no request reached the listener");
        }

        /// <summary>
        /// Checks the Authorization header's signature against the request as received, with the
        /// signing that the RFC 5849 worked example checks.
        /// </summary>
        public void AssertSigned(string consumerKey, string consumerSecret, string token, string tokenSecret)
        {
            // Works on a copy so OAuthFields keeps oauth_signature; the signature is removed
            // because it is not part of its own base string.
            var fields = new Dictionary<string, string>(OAuthFields);
            string signature = fields["oauth_signature"];
            fields.Remove("oauth_signature");
            Assert.Equal(consumerKey, fields["oauth_consumer_key"]);
            Assert.Equal("HMAC-SHA1", fields["oauth_signature_method"]);
            // When no token is expected, oauth_token must be absent from the header, as in the
            // request-token step.
            Assert.Equal(token, fields.ContainsKey("oauth_token") ? fields["oauth_token"] : null);
            // The expected signature is computed from what arrived, not from what the client meant
            // to send.
            Assert.Equal(OAuth.Signature(Method, Url, fields, consumerSecret, tokenSecret), signature);
        }

        /// <summary>Starts a call and waits for its callback.</summary>
        public static OAuthEventArgs Call(Action<EventHandler<OAuthEventArgs>> start)
        {
            // got is written on the callback's thread and read only after done has been set.
            OAuthEventArgs got = null;
            var done = new ManualResetEventSlim();
            start((sender, args) => { got = args; done.Set(); });
            // Fails after 10 seconds when the callback is never called, including on error paths.
            Assert.True(done.Wait(10000), "the callback was not called");
            return got;
        }

        public void Dispose()
        {
            // Runs at the end of each using block, even after a failed assertion, so the port is
            // released.
            listener.Close();
        }
    }
}
