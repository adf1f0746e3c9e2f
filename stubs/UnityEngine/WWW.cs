// Stand-in for the Unity engine (not available here): UnityEngine.WWW. It loads a file:// or
// http:// address at once, so it is done when made.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class WWW
    {
        static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string error;
        public byte[] bytes;
        public bool isDone = true;

        public WWW(string url)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    bytes = File.ReadAllBytes(url.Substring("file://".Length));
                }
                else
                {
                    var response = http.GetAsync(url).GetAwaiter().GetResult();
                    if (response.IsSuccessStatusCode)
                        bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    else
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public Texture2D texture => error == null ? new Texture2D { bytes = bytes } : null;
    }
}
