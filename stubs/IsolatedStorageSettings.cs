/*
 * Stand-in for the phone's System.IO.IsolatedStorage.IsolatedStorageSettings: the members the
 * app's Settings calls. It keeps the values for the life of the process, where the phone keeps
 * them in the app's isolated storage; Save has no file to write.
 */
using System.Collections.Generic;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private static readonly IsolatedStorageSettings Application = new IsolatedStorageSettings();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private IsolatedStorageSettings()
        {
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return Application; }
        }

        public object this[string key]
        {
            set { values[key] = value; }
        }

        public bool Remove(string key)
        {
            return values.Remove(key);
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            object stored;
            if (values.TryGetValue(key, out stored) && stored is T)
            {
                value = (T)stored;
                return true;
            }
            value = default(T);
            return false;
        }

        public void Save()
        {
        }
    }
}
