/*
 * Stand-in for Silverlight's System.Net.HttpUtility (System.Windows.dll on the phone), which
 * .NET lacks: only the members the app calls, handed on to .NET's WebUtility.
 */
namespace System.Net
{
    public static class HttpUtility
    {
        public static string UrlDecode(string url)
        {
            return WebUtility.UrlDecode(url);
        }

        public static string UrlEncode(string url)
        {
            return WebUtility.UrlEncode(url);
        }
    }
}
