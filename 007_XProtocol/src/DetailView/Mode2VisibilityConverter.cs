/*
 * Hides a WPF element when a mode string equals a localized resource text, and shows it otherwise.
 * A parameter of "0" compares against the "dry" text; any other non-empty parameter compares
 * against the "isothermal_isohumidity" text. Binding is one-way.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using XLanguage;

namespace XProtocol.DetailView
{
    [ValueConversion(typeof(string), typeof(System.Windows.Visibility))]
    class Mode2VisibilityConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The casts throw if the bound value or parameter is not a string; null passes through
            // to the checks below.
            string mode_str = (string)value;
            string idx = (string)parameter;

            // An empty mode, an empty parameter or no language instance all fall back to Visible.
            if (string.IsNullOrEmpty(mode_str))
                return System.Windows.Visibility.Visible;

            if (string.IsNullOrEmpty(idx))
                return System.Windows.Visibility.Visible;

            if(XLanguage.XLang.Instance == null)
                    return System.Windows.Visibility.Visible;

            // For example, parameter "1" takes the else branch.
            if (idx.Equals("0"))
            {
                if (mode_str.Equals(XLang.Instance.Res2Str("dry")))
                    return System.Windows.Visibility.Collapsed;
                else
                    return System.Windows.Visibility.Visible;
            }
            else
            {
                if (mode_str.Equals(XLang.Instance.Res2Str("isothermal_isohumidity")))
                    return System.Windows.Visibility.Collapsed;
                else
                    return System.Windows.Visibility.Visible;
            }
        }

        public object ConvertBack(object value,  Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target bindings are supported.
            throw new NotImplementedException();
        }
    }
}
