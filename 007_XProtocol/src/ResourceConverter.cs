using System;
using System.Globalization;
using System.Windows.Data;
using XLanguage;

namespace XProtocol
{
    /// <summary>
    /// Shows a language key (e.g. a status the model holds as
    /// its key) as its text in the current language. Null or an empty key gives an empty string;
    /// a key the language dictionary lacks is shown as it is. One-way only.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ResourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string key = value as string;
            if (string.IsNullOrEmpty(key))
                return string.Empty;
            return XLang.Instance.Res2Str(key) ?? key;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
