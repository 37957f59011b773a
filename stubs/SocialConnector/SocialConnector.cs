// Stand-in for the SocialConnector plug-in: the device's share sheet is not opened; a share
// is logged as "share TEXT URL".
using UnityEngine;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url) { Debug.Log("share " + text + " " + url); }
    }
}
