// Stand-in for the Unity engine (not available here): UnityEngine.Application. There is no
// browser or store here: OpenURL prints the address and keeps it in openedURL.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string openedURL;

        // The folder that UNITY_PERSISTENT_DATA_PATH names, else one under the temporary folder.
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "bounce-data");

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }
}
