// The answers that the Facebook, LinkedIn and Twitter panels and the Facebook
// comments page read.
using System.Globalization;
using System.Linq;
using System.Net;
using SocialNetworkApp.Entities.Facebook;
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.Entities.Twitter;
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.OAuthCore;
using SocialNetworkApp.ViewModels.Linkedin;
using Xunit;

namespace SocialNetworkApp.Tests
{
    /// <summary>
    /// Each test reads one network's answer the way the app does and checks the values the panels
    /// bind to; network calls go to a local Listener whose address keeps the real path and query.
    /// </summary>
    public class FeedsTests
    {
        [Fact]
        public void FacebookFeedShowsEachItemByItsType()
        {
            // The formatted times asserted below depend on the current culture, so it is fixed
            // first; with another culture the Created_time and Timestamp strings could come out in
            // another order or with other separators.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Three items of different types: a status with one like and one comment, a link
            // carrying a properties list, and a photo whose picture field is percent-encoded.
            const string answer = @"{""data"":[
 {""id"":""1_1"",""from"":{""name"":""Ann Lee"",""id"":""1""},""message"":""Hello"",""type"":""status"",""created_time"":""2011-05-03T10:15:00+0000"",
  ""likes"":{""data"":[{""name"":""Bob Ray"",""id"":""2""}],""count"":1},
  ""comments"":{""data"":[{""id"":""1_1_7"",""from"":{""name"":""Bob Ray"",""id"":""2""},""message"":""Hi"",""created_time"":""2011-05-03T11:00:00+0000""}],""count"":1}},
 {""id"":""1_2"",""type"":""link"",""name"":""A page"",""properties"":[{""name"":""By"",""text"":""Ann""}]},
 {""id"":""1_3"",""type"":""photo"",""picture"":""http%3A%2F%2Fphotos.example%2Fa.jpg""}]}";
            // The listener answers exactly one request with this JSON, and Rehost keeps the path
            // and query, so the access token in the query must reach it unchanged.
            using (var server = new Listener(HttpStatusCode.OK, answer))
            {
                // Call blocks until the callback hands back its event args, whose Response holds
                // the raw JSON body.
                var args = Listener.Call(callback => OAuth.GetProtectedResource(server.Rehost("https://graph.facebook.com/me/feed?access_token=tok"), "GET", "tok", callback));
                // The listener records Url on its own thread, so the test waits for it before
                // reading it.
                server.WaitForRequest();
                Assert.Equal("/me/feed?access_token=tok", server.Url.PathAndQuery);

                // The feed list sits under the top-level data array and is read into
                // ListFeed.Feeds in the same order as the JSON.
                Feed[] feeds = JsonStringSerializer.Deserialize<ListFeed>(args.Response).Feeds;
                // Type, TypeLink and TypePhoto act as visibility switches: each item gets
                // "Visible" in the one that matches its type field (status, link, photo) and
                // "Collapsed" in the other two, so only one template shows per item.
                Assert.Equal(new[] { "Visible", "Collapsed", "Collapsed" }, feeds.Select(feed => feed.Type));
                Assert.Equal(new[] { "Collapsed", "Visible", "Collapsed" }, feeds.Select(feed => feed.TypeLink));
                Assert.Equal(new[] { "Collapsed", "Collapsed", "Visible" }, feeds.Select(feed => feed.TypePhoto));
                Assert.Equal("Ann Lee", feeds[0].From.Name);
                // The offset time is expected as day, month, year, then hours, minutes and
                // seconds, with the hour still 10, the same as the +0000 value.
                Assert.Equal("03/05/2011 10:15:00", feeds[0].Created_time);
                // The likes member is lowercase, unlike its siblings, and carries the likers under
                // Data.
                Assert.Equal("Bob Ray", feeds[0].likes.Data[0].Name);
                // Count is read from the comments object's count field, not worked out from its
                // data array.
                Assert.Equal(1, feeds[0].Comments.Count);
                Assert.Equal("Hi", feeds[0].Comments.Data[0].Message);
                Assert.Equal("Ann", feeds[1].Properties[0].Text);
                // The picture field's %3A and %2F must come back as ':' and '/', so Picture gives
                // the decoded address.
                Assert.Equal("http://photos.example/a.jpg", feeds[2].Picture);
            }
        }

        /// <summary>
        /// The comments page builds its address from the item id in comment and reads the comment
        /// list from it.
        /// </summary>
        [Fact]
        public void FacebookCommentsAreReadFromTheItemsCommentsAddress()
        {
            var facebook = new FacebookOAuth { comment = "1_1" };
            // An item id of 1_1 yields a Graph address whose path is /1_1/comments.
            Assert.Equal("https://graph.facebook.com/1_1/comments", facebook.MessageCommentUrl);

            // The second comment has no created_time, so the list must still be read when a
            // comment lacks its time.
            var list = JsonStringSerializer.Deserialize<ListComm>(@"{""data"":[
 {""id"":""1_1_7"",""from"":{""name"":""Bob Ray"",""id"":""2""},""message"":""Nice one"",""created_time"":""2011-05-03T11:00:00+0000""},
 {""id"":""1_1_8"",""from"":{""name"":""Ann Lee"",""id"":""1""},""message"":""Thanks""}]}");
            // Each comment is rendered as its author's name, a colon and a space, then its
            // message, in the order of the data array.
            Assert.Equal(new[] { "Bob Ray: Nice one", "Ann Lee: Thanks" }, list.Comments.Select(comment => comment.From.Name + ": " + comment.Message));
        }

        /// <summary>
        /// ExtractUpdate turns the LinkedIn updates XML into display entries, one per update type
        /// it knows.
        /// </summary>
        [Fact]
        public void LinkedinUpdatesBecomeEntriesInOrderAndNoneGivesThePlaceholder()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Five updates: a status change, an unknown XYZ type with no content, a new
            // connection, an answered question, and a job posting whose job element is empty.
            const string answer = @"<updates total=""5"" start=""0"" count=""5"">
  <update><timestamp>1000000000000</timestamp><update-key>a</update-key><update-type>STAT</update-type>
    <update-content><person><first-name>Ann</first-name><last-name>Lee</last-name><current-status>Off to Paris</current-status></person></update-content></update>
  <update><timestamp>1000000060000</timestamp><update-type>XYZ</update-type></update>
  <update><timestamp>1000000120000</timestamp><update-type>NCON</update-type>
    <update-content><person><first-name>Bob</first-name><last-name>Ray</last-name></person></update-content></update>
  <update><timestamp>1000000180000</timestamp><update-type>ANSW</update-type>
    <update-content><question><title>Which phone?</title></question></update-content></update>
  <update><timestamp>1000000240000</timestamp><update-type>JOBP</update-type><update-content><job/></update-content></update>
</updates>";
            // The XYZ update is dropped, so five updates give four entries, still in document
            // order.
            var feeds = Extractor.ExtractUpdate(XmlStringSerializer.Deserialize<Updates>(answer));
            // Each known type takes its text from a different element: the status text, the
            // connection's first and last name joined by a space, the question title, and an empty
            // string when the job element holds nothing.
            Assert.Equal(new[] { "Off to Paris", "Bob Ray", "Which phone?", "" }, feeds.Select(feed => feed.InformationUpdated));
            // Timestamps are milliseconds since the Unix epoch, shown without seconds:
            // 1000000000000 ms is 1000000000 s, read as 01:46:40 UTC and shown as 01:46; each
            // later update is 60000 ms on, so the kept ones show 01:48, 01:49 and 01:50.
            Assert.Equal(new[] { "09/09/2001 01:46", "09/09/2001 01:48", "09/09/2001 01:49", "09/09/2001 01:50" }, feeds.Select(feed => feed.Timestamp));

            // An answer with no update elements still yields exactly one entry, whose text is "No
            // update", so the list is never empty.
            var empty = Extractor.ExtractUpdate(XmlStringSerializer.Deserialize<Updates>(@"<updates total=""0""/>"));
            Assert.Equal("No update", Assert.Single(empty).InformationUpdated);
        }

        [Fact]
        public void LinkedinProfileGivesNameStatusAndItsTime()
        {
            var person = XmlStringSerializer.Deserialize<Person>(@"<person><first-name>Ann</first-name><last-name>Lee</last-name>
  <picture-url>http://media.example/ann.jpg</picture-url><current-status>Off to Paris</current-status>
  <current-status-timestamp>1000000000000</current-status-timestamp></person>");
            // Name joins first-name and last-name with a single space.
            Assert.Equal("Ann Lee", person.Name);
            Assert.Equal("http://media.example/ann.jpg", person.PictureUrl);
            Assert.Equal("Off to Paris", person.CurrentStatus);
            // ConvertToDatetime reads the millisecond timestamp as UTC and keeps the seconds:
            // 1000000000000 ms gives 01:46:40.
            Assert.Equal(new System.DateTime(2001, 9, 9, 1, 46, 40), Helpers.ConvertToDatetime(person.CurrentStatusTimestamp));
        }

        [Fact]
        public void TwitterTimelineIsASignedGet()
        {
            // The timeline call is signed with the access-token pair set here and the consumer
            // pair the class itself holds.
            var twitter = new TwitterOAuth { Token = "1-acc", TokenSecret = "accsecret" };
            const string answer = "<statuses type=\"array\"><status><text>Hi</text></status></statuses>";
            using (var server = new Listener(HttpStatusCode.OK, answer))
            {
                // This overload signs with the consumer key and secret and the access token and
                // secret and sends a GET.
                var args = Listener.Call(callback => OAuth.GetProtectedResource(server.Rehost("http://api.twitter.com/1/statuses/home_timeline.xml"), "GET",
                    twitter.ConsumerKey, twitter.ConsumerSecret, twitter.Token, twitter.TokenSecret, callback));
                server.WaitForRequest();
                Assert.Equal("GET", server.Method);
                // The signature is rebuilt from the method and full address the listener received,
                // so any change between what was signed and what was sent fails here.
                server.AssertSigned(twitter.ConsumerKey, twitter.ConsumerSecret, "1-acc", "accsecret");
                // The XML body is handed back in Response as received, unparsed.
                Assert.Equal(answer, args.Response);
            }
        }
    }
}
