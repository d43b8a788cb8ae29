/*
 * Names that JsonToConverterClass matches against a JSON "NameOf" value to pick which converter
 * class to create.
 */
namespace Common
{
    /// <summary>
    /// ConverterType 문자열 상수 정의
    /// </summary>
    public class ConverterTypes
    {
        public const string CV_SerialConverter = "Converter";
        public const string CV_TCPServerConverter = "TCPServerConverter";
        public const string CV_TCPClientConverter = "TCPClientConverter";
    }
}
