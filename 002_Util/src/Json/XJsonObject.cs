/*
 * Models JSON members as typed key/value pairs that write themselves out as "key":value fragments.
 * The base class holds the key and a VALUE_TYPE tag, and each subclass keeps its value as a string
 * and formats it in ToString. Fragments carry no braces or commas, so the caller has to join them
 * into an object or array.
 */
using System;

namespace Util.Json
{
    public class XJsonObject
    {
        /// <summary>
        /// Type tag stored on each member; the subclasses below set BOOLEAN, NUMBER or STRING
        /// through the base constructor.
        /// </summary>
        public enum VALUE_TYPE
        {
            STRING = 0,
            NUMBER = 1,
            BOOLEAN = 2,
            ARRAY = 3,
            OBJECT = 4,
            NUMBER_ARRAY = 5,
        }

        private string m_key;
        private VALUE_TYPE m_valueType;

        public String Key
        {
            get
            {
                return this.m_key;
            }

            set
            {
                m_key = value;
            }
        }

        public VALUE_TYPE VT
        {
            get
            {
                return this.m_valueType;
            }
            set
            {
                m_valueType = value;
            }
        }

        /// <summary>
        /// Defaults to an empty key tagged STRING, which is the tag any subclass built with no
        /// arguments keeps unless it sets VT itself.
        /// </summary>
        public XJsonObject()
        {
            this.Key = String.Empty;
            this.VT = VALUE_TYPE.STRING;
        }

        public XJsonObject(string key, XJsonObject.VALUE_TYPE vt)
        {
            this.Key = key;
            this.VT = vt;
        }



    }

    public class XJsonBooleanObject : XJsonObject
    {
        /// <summary>
        /// Held as text; the bool constructor stores bool.ToString(), so true becomes "True".
        /// </summary>
        private string m_value;

        public String Value
        {
            get
            {
                return this.m_value;
            }

            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// Does not call the tagged base constructor, so VT stays STRING and Key stays empty.
        /// </summary>
        public XJsonBooleanObject()
        {
            this.m_value = String.Empty;
        }

        public XJsonBooleanObject(string key)
            : base(key, VALUE_TYPE.BOOLEAN)
        {
            this.m_value = String.Empty;
        }

        public XJsonBooleanObject(string key, bool value)
            : base(key, VALUE_TYPE.BOOLEAN)
        {
            this.m_value = value.ToString();
        }

        /// <summary>
        /// Wraps the value in quotes, so key "ok" with true writes "ok":"True" as a JSON string
        /// rather than a JSON boolean; the key is inserted without escaping.
        /// </summary>
        public override string ToString()
        {
            return string.Format("\"{0}\":\"{1}\"", this.Key, this.m_value);
        }
    }

    public class XJsonNumberObject : XJsonObject
    {
        private string m_value;

        public String Value
        {
            get
            {
                return this.m_value;
            }

            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// Does not call the tagged base constructor, so VT stays STRING and Key stays empty.
        /// </summary>
        public XJsonNumberObject()
        {
            this.m_value = String.Empty;
        }

        public XJsonNumberObject(string key)
            : base(key, VALUE_TYPE.NUMBER)
        {
            this.m_value = String.Empty;
        }

        public XJsonNumberObject(string key, Double value)
            : base(key, VALUE_TYPE.NUMBER)
        {
            this.m_value = value.ToString();
        }

        /// <summary>
        /// Writes the value unquoted, so key "n" with 5 writes "n":5; if Value is still empty,
        /// nothing follows the colon.
        /// </summary>
        public override string ToString()
        {
            return string.Format("\"{0}\":{1}", this.Key, this.m_value);
        }
    }

    public class XJsonStringObject : XJsonObject
    {
        private string m_value;

        public String Value
        {
            get
            {
                return this.m_value;
            }

            set
            {
                m_value = value;
            }
        }

        public XJsonStringObject()
        {
            this.m_value = String.Empty;
            this.VT = VALUE_TYPE.STRING;
        }

        public XJsonStringObject(string key)
            : base(key, VALUE_TYPE.STRING)
        {
            this.m_value = String.Empty;
        }

        public XJsonStringObject(string key, string value)
            : base(key, VALUE_TYPE.STRING)
        {
            this.m_value = value;
        }

        /// <summary>
        /// A null key or value is written as "".
        /// </summary>
        public override string ToString()
        {
            // The key and value are escaped for JSON, so key "a" with "b" writes "a":"b".
            return Newtonsoft.Json.JsonConvert.ToString(this.Key ?? String.Empty) + ":" + Newtonsoft.Json.JsonConvert.ToString(this.m_value ?? String.Empty);
        }
    }

}
