// Stand-in for SimpleJSON (not served by NuGet): one node of a parsed document.
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        JsonElement element;

        public JSONNode(JsonElement element)
        {
            this.element = element;
        }

        // Null when the node is not an object or has no such key.
        public JSONNode this[string key] =>
            element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out var v) ? new JSONNode(v) : null;

        public JSONNode this[int index] => new JSONNode(element[index]);

        public int Count => element.GetArrayLength();

        public JSONNode AsArray => element.ValueKind == JsonValueKind.Array ? this : null;

        // A string's value, a number's text; null for a missing node or JSON null.
        public static implicit operator string(JSONNode node)
        {
            if (node == null || node.element.ValueKind == JsonValueKind.Null)
                return null;
            return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
        }
    }
}
