// Stand-in for the Android device behind UnityEngine.AndroidJavaObject (not rebuilt here): it
// answers only the calls that ask whether a package is installed; installedPackages is the device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static List<string> installedPackages = new List<string>();
        protected string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "getPackageManager":
                    return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
                case "getLaunchIntentForPackage":
                    // Android answers null for a package that is not installed.
                    return installedPackages.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
                default:
                    throw new NotSupportedException(className + "." + methodName);
            }
        }
    }
}
