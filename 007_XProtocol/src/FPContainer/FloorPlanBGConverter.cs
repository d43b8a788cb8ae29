/*
 * Value converter that maps a byte state to a brush from a shared resource dictionary. Normal and
 * Click each get their own key and any other value gets a third; converting back is unsupported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace XProtocol.FPContainer
{
    [ValueConversion(typeof(byte), typeof(LinearGradientBrush))]
    public class FloorPlanBGConverter : IValueConverter
    {
        /// <summary>
        /// Static, so every instance shares one dictionary, and each constructor reassigns Source
        /// and reloads it.
        /// </summary>
        static ResourceDictionary resource = new ResourceDictionary();

        public FloorPlanBGConverter()
        {
            resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
        }

        public object Convert(object value, Type targetType, object paramger, System.Globalization.CultureInfo culture)
        {
            // Unboxing cast: value must be a boxed byte, so null or a boxed int throws here.
            byte type = (byte)value;
            if (type == (byte)EnumData.EnumConstData.FPC_SELECT_FP_INPUT_BG_TYPE.Normal)
                return resource["BR64111"] as SolidColorBrush;
            else if(type == (byte)EnumData.EnumConstData.FPC_SELECT_FP_INPUT_BG_TYPE.Click)
                return resource["BR66111"] as SolidColorBrush;
            else
                return resource["BR65111"] as SolidColorBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
