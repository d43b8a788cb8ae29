// Stand-in for the System.Net.Json library (no registry serves it): only what Util's
// UpdateChecker calls. The JSON work is handed to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Net.Json
{
    /// <summary>
    /// A named JSON value. The name is the key it has inside an object (empty inside arrays).
    /// </summary>
    public abstract class JsonObject
    {
        public string Name { get; set; }

        protected JsonObject(string name)
        {
            Name = name ?? string.Empty;
        }

        public abstract object GetValue();

        internal abstract JToken ToJToken();

        public override string ToString()
        {
            return ToJToken().ToString(Formatting.None);
        }

        internal static JsonObject FromJToken(string name, JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    JsonObjectCollection col = new JsonObjectCollection(name);
                    foreach (JProperty property in ((JObject)token).Properties())
                        col.Add(FromJToken(property.Name, property.Value));
                    return col;
                case JTokenType.Array:
                    JsonArrayCollection arr = new JsonArrayCollection(name);
                    foreach (JToken item in (JArray)token)
                        arr.Add(FromJToken(string.Empty, item));
                    return arr;
                case JTokenType.Integer:
                case JTokenType.Float:
                    return new JsonNumericValue(name, token.Value<double>());
                case JTokenType.Boolean:
                    return new JsonBooleanValue(name, token.Value<bool>());
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return new JsonStringValue(name, null);
                default:
                    return new JsonStringValue(name, token.ToString());
            }
        }
    }
}
