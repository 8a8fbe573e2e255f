// The saved profiles, the network list and the licence, and the sign-in to each
// network through OAuth.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using SocialNetworkApp.Entities.Facebook;
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.Entities.Twitter;
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.OAuthCore;
using Xunit;

namespace SocialNetworkApp.Tests
{
    /// <summary>
    /// Covers the saved profile settings, the network enum, the licence, the sign-in addresses, the
    /// OAuth signature and a failed connection.
    /// </summary>
    public class SignInTests
    {
        private static string Value(string query, string key)
        {
            // Single throws when the key is missing or appears twice, so each use also checks that
            // the key occurs exactly once.
            return Helpers.ParseQueryString(query).Single(pair => pair.Key == key).Value;
        }

        [Fact]
        public void SavedProfilesReadBackAndDeletedOnesReadNull()
        {
            var facebook = new FacebookOAuth { Token = "fb" };
            // The three profiles live in static settings shared by all tests; assigning null
            // deletes one.
            Settings.FacebookOAuthAppSettings = facebook;
            Settings.LinkedinOAuthAppSettings = new LinkedinOAuth { Token = "li" };
            Settings.TwitterOAuthAppSettings = null;

            // The stored object itself is returned, not a copy.
            Assert.Same(facebook, Settings.FacebookOAuthAppSettings);
            Assert.Equal("li", Settings.LinkedinOAuthAppSettings.Token);
            Assert.Null(Settings.TwitterOAuthAppSettings);

            // Deleting one profile leaves the others, so each network is saved separately.
            Settings.FacebookOAuthAppSettings = null;
            Assert.Null(Settings.FacebookOAuthAppSettings);
            Assert.Equal("li", Settings.LinkedinOAuthAppSettings.Token);
            Settings.LinkedinOAuthAppSettings = null;
            Assert.Null(Settings.LinkedinOAuthAppSettings);
        }

        [Fact]
        public void NetworkListFollowsThePageOrderAndTheTrialLicenceHolds()
        {
            // The numbers 0, 1 and 2 are checked so that an index can be cast straight to its
            // network.
            Assert.Equal(Social.Facebook, (Social)0);
            Assert.Equal(Social.Linkedin, (Social)1);
            Assert.Equal(Social.Twitter, (Social)2);
            Assert.True(ApplicationLicence.IsTrial);
        }

        [Fact]
        public void FacebookRedirectCodeAndTokenAnswerAreRead()
        {
            var facebook = new FacebookOAuth();
            // The redirect address appears in AuthoriseTokenUrl unescaped.
            Assert.Contains("redirect_uri=http://www.google.fr/", facebook.AuthoriseTokenUrl);

            // Value decodes %2F to '/', and AccessTokenUrl then appends the code as it is,
            // followed by type=web_server.
            facebook.Code = Value(new Uri("http://www.google.fr/?code=2.AQ%2Fx-1&x=y").Query, "code");
            Assert.EndsWith("&code=2.AQ/x-1&type=web_server", facebook.AccessTokenUrl);

            // ParseQueryString reads '+' as a space and %7C as '|', so "AAA%7Cb+c" becomes "AAA|b
            // c".
            Assert.Equal("AAA|b c", Value("access_token=AAA%7Cb+c&expires=0", "access_token"));
            // A key with no '=' and a key followed by an empty '=' both give an empty value:
            // "a&b=" yields a and b.
            Assert.Equal(new[] { "a", "b" }, Helpers.ParseQueryString("a&b=").Select(pair => pair.Key + pair.Value));
        }

        [Fact]
        public void LinkedinSignInGetsASignedRequestTokenThenAnAccessTokenWithTheVerifier()
        {
            var linkedin = new LinkedinOAuth();
            using (var server = new Listener(HttpStatusCode.OK, "oauth_token=req&oauth_token_secret=reqsecret&oauth_callback_confirmed=true"))
            {
                // The request-token step needs only the consumer pair; no token exists yet.
                var args = Listener.Call(callback => OAuth.GetRequestToken(server.Rehost(linkedin.RequestTokenUrl), linkedin.ConsumerKey, linkedin.ConsumerSecret, callback));
                server.WaitForRequest();
                Assert.False(args.IsError);
                Assert.Equal("POST", server.Method);
                Assert.Equal("/uas/oauth/requestToken", server.Url.AbsolutePath);
                // The callback address travels in the query, so it is covered by the signature.
                Assert.Equal("http://www.google.fr/", Value(server.Url.Query, "oauth_callback"));
                // Passing a null token makes AssertSigned require that oauth_token is absent from
                // the header.
                server.AssertSigned(linkedin.ConsumerKey, linkedin.ConsumerSecret, null, null);
                // The request token and secret are kept on the object, since the authorise address
                // and the access-token step both use them.
                linkedin.Token = Value(args.Response, "oauth_token");
                linkedin.TokenSecret = Value(args.Response, "oauth_token_secret");
            }
            // AuthenticationUrl is built from Token alone.
            Assert.Equal("https://api.linkedin.com/uas/oauth/authorize?oauth_token=req", linkedin.AuthenticationUrl);

            // The verifier is set before AccessTokenUrl is read, since that address carries it in
            // its query.
            linkedin.Verifier = "31415";
            using (var server = new Listener(HttpStatusCode.OK, "oauth_token=acc&oauth_token_secret=accsecret"))
            {
                var args = Listener.Call(callback => OAuth.GetAccessToken(server.Rehost(linkedin.AccessTokenUrl), linkedin.ConsumerKey, linkedin.ConsumerSecret, linkedin.Token, linkedin.TokenSecret, callback));
                server.WaitForRequest();
                Assert.Equal("31415", Value(server.Url.Query, "oauth_verifier"));
                // The access-token request is signed with the request token and secret from the
                // first step.
                server.AssertSigned(linkedin.ConsumerKey, linkedin.ConsumerSecret, "req", "reqsecret");
                Assert.Equal("accsecret", Value(args.Response, "oauth_token_secret"));
            }
        }

        [Fact]
        public void TwitterAddressesCarryTheTokenAndVerifierAndTheAnswerNamesTheUser()
        {
            // Token and Verifier are set directly, so the three addresses can be checked without
            // any call.
            var twitter = new TwitterOAuth { Token = "req", Verifier = "271" };
            Assert.Equal("http://www.google.fr/", Value(new Uri(twitter.RequestTokenUrl).Query, "oauth_callback"));
            Assert.Equal("https://api.twitter.com/oauth/authorize?oauth_token=req", twitter.AuthenticationUrl);
            Assert.Equal("https://api.twitter.com/oauth/access_token?oauth_verifier=271", twitter.AccessTokenUrl);

            // Twitter's access-token answer also carries the user id and screen name, which are
            // read with the same query parsing.
            string answer = "oauth_token=1-acc&oauth_token_secret=s&user_id=42&screen_name=ann_lee";
            Assert.Equal("ann_lee", Value(answer, "screen_name"));
            Assert.Equal("42", Value(answer, "user_id"));
        }

        [Fact]
        public void SignatureFollowsRfc5849WorkedExamples()
        {
            // RFC 5849, 1.2: the signed request for a protected resource.
            var parameters = new Dictionary<string, string>
            {
                { "oauth_consumer_key", "dpx95u4j0o4d8s18" }, { "oauth_token", "nnpp935s01sl7vtp" },
                { "oauth_signature_method", "HMAC-SHA1" }, { "oauth_timestamp", "137131202" }, { "oauth_nonce", "chapoH" }
            };
            // Expected value from RFC 5849 section 1.2 for these parameters and secrets.
            Assert.Equal("MdpQcU8iPSUjWoN/UDMsK2sui9I=",
                OAuth.Signature("GET", new Uri("http://photos.example.net/photos?file=vacation.jpg&size=original"), parameters, "kd94hf93k423kf44", "pfkkdhi9sl3r4s00"));

            // RFC 5849, 3.4.1.1: the base string of a request with encoded, repeated and empty
            // parameters (its form body put into the query, as both are read alike).
            const string baseString = "POST&http%3A%2F%2Fexample.com%2Frequest&a2%3Dr%2520b%26a3%3D2%2520q%26a3%3Da%26b5%3D%253D%25253D%26c%2540%3D%26c2%3D%26oauth_consumer_key%3D9dagj38o78pch4q4%26oauth_nonce%3D7d8f3e4a%26oauth_signature_method%3DHMAC-SHA1%26oauth_timestamp%3D137131201%26oauth_token%3Dkkg2d1bg8f75shh5";
            // The query repeats a3, gives c2 with no '=', writes a space in a2 as %20 and in a3 as
            // '+', and escapes b5's value; the base string lists them sorted by encoded name, then
            // by value.
            parameters = new Dictionary<string, string>
            {
                { "oauth_consumer_key", "9dagj38o78pch4q4" }, { "oauth_token", "kkg2d1bg8f75shh5" },
                { "oauth_signature_method", "HMAC-SHA1" }, { "oauth_timestamp", "137131201" }, { "oauth_nonce", "7d8f3e4a" }
            };
            // The HMAC key is the consumer secret and token secret, each percent-encoded, joined
            // by '&': "c&s" becomes c%26s and "t s" becomes t%20s.
            string expected = Convert.ToBase64String(new HMACSHA1(Encoding.UTF8.GetBytes("c%26s&t%20s")).ComputeHash(Encoding.UTF8.GetBytes(baseString)));
            // The '+' in a3=2+q must be read as a space, encoded as %20 and then encoded again in
            // the base string, giving 2%2520q.
            Assert.Equal(expected, OAuth.Signature("POST", new Uri("http://example.com/request?b5=%3D%253D&a3=a&c%40=&a2=r%20b&c2&a3=2+q"), parameters, "c&s", "t s"));
        }

        [Fact]
        public void UnreachableServerReportsTheErrorMessage()
        {
            // A port that was just free and has been released, so the connection is refused.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The callback must still be called when the connection itself fails, with IsError
            // set.
            var args = Listener.Call(callback => OAuth.GetRequestToken("http://127.0.0.1:" + port + "/oauth/request_token", "key", "secret", callback));
            Assert.True(args.IsError);
            // For a failed connection, ErrorMessage is the exception's message, not an answer
            // body.
            Assert.Equal(args.Error.Message, args.ErrorMessage);
        }
    }
}
