// Stand-in for the SimpleJSON library (not served as a package; the project keeps only its
// JSONBinaryTag enum in src/Lib/SimpleJSON): parses JSON text into nodes, on top of
// Newtonsoft.Json. Only the members the code calls: JSON.Parse, the string indexer (null for a
// missing key), Count, AsObject and the conversion to string.
using Newtonsoft.Json.Linq;

namespace Lib.SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            return JSONNode.wrap(JToken.Parse(json));
        }
    }

    public class JSONNode
    {
        protected readonly JToken token;

        protected JSONNode(JToken token)
        {
            this.token = token;
        }

        internal static JSONNode wrap(JToken token)
        {
            if (token == null) return null;
            return token is JObject ? new JSONClass((JObject)token) : new JSONNode(token);
        }

        public JSONNode this[string key]
        {
            get {
                var obj = token as JObject;
                return obj == null ? null : wrap(obj[key]);
            }
        }

        /// Number of children (0 for a plain value).
        public int Count { get { return token is JContainer ? ((JContainer)token).Count : 0; } }

        public JSONClass AsObject { get { return this as JSONClass; } }

        public string Value { get { return token.Type == JTokenType.String ? (string)token : token.ToString(); } }

        public static implicit operator string(JSONNode node)
        {
            return node == null ? null : node.Value;
        }

        public override string ToString()
        {
            return token.ToString();
        }
    }

    public class JSONClass : JSONNode
    {
        internal JSONClass(JObject obj) : base(obj) { }
    }
}
