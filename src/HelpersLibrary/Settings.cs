/*
 * Keeps each network's saved profile in the phone's application settings. Setting a profile to
 * null removes it, so it then reads null, which the home page and the feed panels take as "not
 * signed in".
 */
using System.IO.IsolatedStorage;
using SocialNetworkApp.Entities.Facebook;
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.Entities.Twitter;

namespace SocialNetworkApp.HelpersLibrary
{
    public static class Settings
    {
        public static FacebookOAuth FacebookOAuthAppSettings
        {
            get { return Read<FacebookOAuth>("FacebookOAuth"); }
            set { Write("FacebookOAuth", value); }
        }

        public static LinkedinOAuth LinkedinOAuthAppSettings
        {
            get { return Read<LinkedinOAuth>("LinkedinOAuth"); }
            set { Write("LinkedinOAuth", value); }
        }

        public static TwitterOAuth TwitterOAuthAppSettings
        {
            get { return Read<TwitterOAuth>("TwitterOAuth"); }
            set { Write("TwitterOAuth", value); }
        }

        private static T Read<T>(string key) where T : class
        {
            T value;
            return IsolatedStorageSettings.ApplicationSettings.TryGetValue(key, out value) ? value : null;
        }

        private static void Write(string key, object value)
        {
            var store = IsolatedStorageSettings.ApplicationSettings;
            if (value == null)
            {
                store.Remove(key);
            }
            else
            {
                store[key] = value;
            }
            store.Save();
        }
    }
}
