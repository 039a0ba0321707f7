// Stand-in for MiniJSON: Json.Deserialize hands the parsing to Newtonsoft.Json and returns what
// MiniJSON returns: Dictionary<string, object>, List<object>, string, long, double, bool or null.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json) { return json == null ? null : Convert(JToken.Parse(json)); }

        private static object Convert(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object: return ((JObject)token).Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JTokenType.Array: return token.Select(Convert).ToList();
                case JTokenType.Null: return null;
                default: return ((JValue)token).Value;
            }
        }
    }
}
