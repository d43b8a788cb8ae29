using System;

namespace Common
{
    /// <summary>
    /// Convert Json To Converter Class
    /// </summary>
    public class JsonToConverterClass
    {
        /// <summary>
        /// 전달된 Converter Name에 해당하는 객체 생성
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public static ConverterBase GetClass(string className)
        {
            // The match is exact and case-sensitive. A null or unknown name returns null.
            switch (className)
            {
                case ConverterTypes.CV_SerialConverter:
                    return new Converter();
                case ConverterTypes.CV_TCPServerConverter:
                    return new TCPServerConverter();
                case ConverterTypes.CV_TCPClientConverter:
                    return new TCPClientConverter();
                default:
                    return null;
            }
        }


        /// <summary>
        /// convert string json data to class object
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static ConverterBase Convert(string json)
        {
            // Blank or whitespace-only input returns null without being parsed.
            if (json == null || json.Trim().Equals(""))
                return null;

            // Any parse or cast failure also returns null, so a null result can mean bad JSON or
            // an unknown type.
            try
            {
                Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(json);
                Newtonsoft.Json.Linq.JToken ret = jo["NameOf"];

                // If "NameOf" is missing, the cast gives a null string, which falls to the default
                // case.
                return GetClass((string)ret);
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
