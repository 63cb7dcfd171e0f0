// Stand-in for MiniJSON (Calvin Rien's): the same results, read with the framework's JsonDocument.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// Parses JSON into Dictionary&lt;string, object&gt; / List&lt;object&gt; / string / long / double / bool / null;
        /// null when the text is not JSON.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonDocument l_document = JsonDocument.Parse(json))
                {
                    return ToObject(l_document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ToObject(JsonElement a_element)
        {
            switch (a_element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> l_table = new Dictionary<string, object>();
                    foreach (JsonProperty l_property in a_element.EnumerateObject())
                    {
                        l_table[l_property.Name] = ToObject(l_property.Value);
                    }
                    return l_table;
                case JsonValueKind.Array:
                    List<object> l_array = new List<object>();
                    foreach (JsonElement l_item in a_element.EnumerateArray())
                    {
                        l_array.Add(ToObject(l_item));
                    }
                    return l_array;
                case JsonValueKind.String:
                    return a_element.GetString();
                case JsonValueKind.Number:
                    // Like MiniJSON: a number without '.', 'e' or 'E' is a long, any other a double.
                    string l_raw = a_element.GetRawText();
                    long l_long;
                    if (l_raw.IndexOfAny(new char[] { '.', 'e', 'E' }) < 0 && a_element.TryGetInt64(out l_long))
                    {
                        return l_long;
                    }
                    return a_element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
