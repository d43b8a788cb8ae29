using System.Globalization;

namespace XProtocol
{
    /// <summary>
    /// A temperature with "℃" appended. Temperatures held as
    /// double (registers in tenths) are shown at one decimal, as the views write "{0:F1}℃".
    /// </summary>
    public class GetCelsiusStringConverter : UnitStringConverter
    {
        protected override string Unit
        {
            get { return "℃"; }
        }

        protected override string FormatValue(object value, CultureInfo culture)
        {
            if (value is double)
                return ((double)value).ToString("F1", culture);
            return base.FormatValue(value, culture);
        }
    }
}
