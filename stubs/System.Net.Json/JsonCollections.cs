// Stand-in for the System.Net.Json library (no registry serves it): only what Util's
// UpdateChecker calls. The JSON work is handed to Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace System.Net.Json
{
    /// <summary>
    /// A JSON object: named members, looked up by name.
    /// </summary>
    public class JsonObjectCollection : JsonObject
    {
        private readonly List<JsonObject> items = new List<JsonObject>();

        public JsonObjectCollection() : base(string.Empty) { }

        public JsonObjectCollection(string name) : base(name) { }

        public void Add(JsonObject item)
        {
            items.Add(item);
        }

        /// <summary>
        /// The member with this name, or null when there is none.
        /// </summary>
        public JsonObject this[string name]
        {
            get { return items.Find(x => x.Name == name); }
        }

        public override object GetValue()
        {
            return items;
        }

        internal override JToken ToJToken()
        {
            JObject obj = new JObject();
            foreach (JsonObject item in items)
                obj[item.Name] = item.ToJToken();
            return obj;
        }
    }

    /// <summary>
    /// A JSON array; the names of its items are not written.
    /// </summary>
    public class JsonArrayCollection : JsonObject
    {
        private readonly List<JsonObject> items = new List<JsonObject>();

        public JsonArrayCollection() : base(string.Empty) { }

        public JsonArrayCollection(string name) : base(name) { }

        public void Add(JsonObject item)
        {
            items.Add(item);
        }

        public override object GetValue()
        {
            return items;
        }

        internal override JToken ToJToken()
        {
            JArray arr = new JArray();
            foreach (JsonObject item in items)
                arr.Add(item.ToJToken());
            return arr;
        }
    }

    /// <summary>
    /// Parses JSON text into the JsonObject tree.
    /// </summary>
    public class JsonTextParser
    {
        public JsonObject Parse(string text)
        {
            return JsonObject.FromJToken(string.Empty, JToken.Parse(text));
        }
    }
}
