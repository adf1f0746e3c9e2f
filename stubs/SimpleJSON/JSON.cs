// Stand-in for SimpleJSON (not served by NuGet); the parsing is System.Text.Json's.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            return new JSONNode(JsonDocument.Parse(json).RootElement);
        }
    }
}
