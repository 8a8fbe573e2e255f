/*
 * One tweet of the home timeline as the Twitter panel shows it.
 */
namespace SocialNetworkApp.Entities.Twitter
{
    public class TwitterItem
    {
        public string UserName { get; set; }

        public string Name { get; set; }

        public string ImageSource { get; set; }

        public string Message { get; set; }

        public string CreatedTime { get; set; }
    }
}
