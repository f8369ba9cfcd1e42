// Stand-in for the SimpleJSON library, handing the parsing on to System.Text.Json. A missing key
// or index gives an empty node: Count 0, no Keys, Value "", AsInt and AsFloat 0.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        JsonElement element;

        JSONNode(JsonElement element)
        {
            this.element = element;
        }

        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode(JsonSerializer.Deserialize<JsonElement>(aJSON));
        }

        /// <summary>
        /// This indexer is read-only in this stub, unlike SimpleJSON, whose indexers can also set a
        /// child.
        /// </summary>
        public JSONNode this[string aKey]
        {
            get
            {
                JsonElement child;
                if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out child))
                {
                    return new JSONNode(child);
                }
                return new JSONNode(default(JsonElement));
            }
        }

        public JSONNode this[int aIndex]
        {
            get
            {
                if (element.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < element.GetArrayLength())
                {
                    return new JSONNode(element[aIndex]);
                }
                return new JSONNode(default(JsonElement));
            }
        }

        public int Count
        {
            get
            {
                if (element.ValueKind == JsonValueKind.Array)
                {
                    return element.GetArrayLength();
                }
                return Keys.Count();
            }
        }

        public IEnumerable<string> Keys
        {
            get
            {
                if (element.ValueKind != JsonValueKind.Object)
                {
                    return Enumerable.Empty<string>();
                }
                return element.EnumerateObject().Select(p => p.Name);
            }
        }

        /// <summary>
        /// A string's text or a number's digits; "" for anything else.
        /// </summary>
        public string Value
        {
            get
            {
                if (element.ValueKind == JsonValueKind.String)
                {
                    return element.GetString();
                }
                // A JSON true or false gives "" in this stub, unlike SimpleJSON, whose boolean
                // nodes give "true" or "false". So AsFloat and AsInt read a boolean as 0 here.
                return element.ValueKind == JsonValueKind.Number ? element.GetRawText() : "";
            }
        }

        public int AsInt
        {
            get { return (int)AsFloat; }
        }

        public float AsFloat
        {
            get
            {
                float value;
                return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
        }

        /// <summary>
        /// The node's JSON text; "" for an empty node.
        /// </summary>
        public override string ToString()
        {
            return element.ValueKind == JsonValueKind.Undefined ? "" : element.GetRawText();
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
