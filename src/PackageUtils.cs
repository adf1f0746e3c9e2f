using UnityEngine;

public class PackageUtils
{
    /// <summary>
    /// Asks Android for the package's launch intent, which it has only when the package is installed.
    /// </summary>
    public static bool CheckInstalled(string packageName)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
        return packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageName) != null;
    }
}
