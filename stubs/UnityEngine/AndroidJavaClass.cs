// Stand-in for the Android device behind UnityEngine.AndroidJavaClass (not rebuilt here).
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            // Only currentActivity is answered in this stub; Unity reads any static field through
            // JNI.
            if (fieldName != "currentActivity")
                throw new NotSupportedException(className + "." + fieldName);
            return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
        }
    }
}
