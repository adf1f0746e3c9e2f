// Stand-in for Social.localUser (the sign-in service is not rebuilt here): signing in succeeds
// unless a test sets refuse.
using System;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated;
        public bool refuse;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = !refuse;
            callback(authenticated);
        }
    }
}
