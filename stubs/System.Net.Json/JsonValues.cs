// Stand-in for the System.Net.Json library (no registry serves it): only what Util's
// UpdateChecker calls. The JSON work is handed to Newtonsoft.Json.
using Newtonsoft.Json.Linq;

namespace System.Net.Json
{
    public class JsonStringValue : JsonObject
    {
        public string Value { get; set; }

        public JsonStringValue(string name, string value) : base(name)
        {
            Value = value;
        }

        public override object GetValue()
        {
            return Value;
        }

        internal override JToken ToJToken()
        {
            return Value == null ? JValue.CreateNull() : new JValue(Value);
        }
    }

    public class JsonNumericValue : JsonObject
    {
        public double Value { get; set; }

        public JsonNumericValue(string name, double value) : base(name)
        {
            Value = value;
        }

        public override object GetValue()
        {
            return Value;
        }

        internal override JToken ToJToken()
        {
            return new JValue(Value == Math.Floor(Value) && Math.Abs(Value) < long.MaxValue ? (object)(long)Value : Value);
        }
    }

    public class JsonBooleanValue : JsonObject
    {
        public bool Value { get; set; }

        public JsonBooleanValue(string name, bool value) : base(name)
        {
            Value = value;
        }

        public override object GetValue()
        {
            return Value;
        }

        internal override JToken ToJToken()
        {
            return new JValue(Value);
        }
    }
}
