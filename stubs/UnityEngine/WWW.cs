// Stand-in for Unity's UnityEngine.WWW: only the URL escaping the game calls (spaces as "+").
namespace UnityEngine
{
    public static class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }
}
