// One status sent to Facebook, LinkedIn and Twitter.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using SocialNetworkApp.Entities.Facebook;
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.Entities.Twitter;
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.OAuthCore;
using Xunit;

namespace SocialNetworkApp.Tests
{
    /// <summary>
    /// Sends one status to each network, checking on the wire how the text is encoded and signed
    /// and how an error comes back.
    /// </summary>
    public class NewPostTests
    {
        [Fact]
        public void FacebookFormBodyKeepsTheMessageWhole()
        {
            // The message holds '&', '=', '+', '%' and spaces, each of which means something in a
            // form body.
            var post = new Post { TheMessage = "Fish & chips = 5+5 %" };
            // Turning the body back into pairs must give the message whole, so GetPostParameters
            // has to escape every one of these characters.
            var pairs = Helpers.ParseQueryString(post.GetPostParameters("AAA|b"));
            // The message pair comes first and the access token second; the token's '|' also
            // survives the round trip.
            Assert.Equal(new[] { "message=Fish & chips = 5+5 %", "access_token=AAA|b" }, pairs.Select(pair => pair.Key + "=" + pair.Value));
        }

        [Fact]
        public void LinkedinStatusIsASignedPutOfTheXml()
        {
            var linkedin = new LinkedinOAuth { Token = "acc", TokenSecret = "accsecret" };
            // The status is sent as XML with its ampersand already escaped as &amp;.
            const string status = "<?xml version=\"1.0\" encoding=\"UTF-8\"?> <current-status>Fish &amp; chips</current-status>";
            using (var server = new Listener(HttpStatusCode.NoContent, ""))
            {
                // This overload takes the body before the method; its callback is null, so the
                // test waits on the listener alone.
                OAuth.GetProtectedResource(server.Rehost("http://api.linkedin.com/v1/people/~/current-status"), status, "PUT",
                    linkedin.ConsumerKey, linkedin.ConsumerSecret, linkedin.Token, linkedin.TokenSecret, null);
                server.WaitForRequest();
                Assert.Equal("PUT", server.Method);
                // The XML body must arrive byte for byte, with the text/xml content type.
                Assert.Equal(status, server.Body);
                Assert.Equal("text/xml", server.ContentType);
                // The signature is checked only from the header and query, so it passes only when
                // the XML body is left out of what was signed.
                server.AssertSigned(linkedin.ConsumerKey, linkedin.ConsumerSecret, "acc", "accsecret");
            }
        }

        [Fact]
        public void TweetIsSignedAsSentAndTwittersErrorReachesTheUser()
        {
            var twitter = new TwitterOAuth { Token = "1-acc", TokenSecret = "accsecret" };
            // The message mixes a non-ASCII letter, '&', '#', '+' and spaces, all of which must be
            // escaped inside a query.
            const string message = "Café & #wp7 + more";
            const string error = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><hash><request>/1/statuses/update.xml</request><error>Status is a duplicate.</error></hash>";
            // The listener answers 403 with an error XML body.
            using (var server = new Listener(HttpStatusCode.Forbidden, error))
            {
                // The escaped message is put into StatusUpdateUrl's format string, so the status
                // travels in the query and not in a body.
                string url = server.Rehost(string.Format(twitter.StatusUpdateUrl, Uri.EscapeDataString(message)));
                var args = Listener.Call(callback => OAuth.GetProtectedResource(url, "POST", twitter.ConsumerKey, twitter.ConsumerSecret, twitter.Token, twitter.TokenSecret, callback));
                server.WaitForRequest();
                Assert.Equal("POST", server.Method);
                Assert.Equal("/1/statuses/update.xml", server.Url.AbsolutePath);
                // The status read back from the query must equal the original message, so it was
                // escaped once and unescaped once.
                Assert.Equal(message, Helpers.ParseQueryString(server.Url.Query).Single(pair => pair.Key == "status").Value);
                // The status is part of the query, so it is included in the signature the listener
                // checks.
                server.AssertSigned(twitter.ConsumerKey, twitter.ConsumerSecret, "1-acc", "accsecret");

                // A 403 answer turns into IsError, and ErrorMessage carries the answer body, which
                // still parses as XML with its error element.
                Assert.True(args.IsError);
                Assert.Equal("Status is a duplicate.", XElement.Parse(args.ErrorMessage).Element("error").Value);
            }
        }
    }
}
