/*
 * Loads one resource dictionary from the XControls assembly and exposes its images and brushes as
 * static fields, which the image converters return directly as binding results. The load happens
 * once, in the static constructor, the first time any member of the class is used. Each entry is
 * read with 'as', so a missing key or an entry of another type leaves its field null rather than
 * throwing. The converters then hand that null to the binding.
 */
using System;
using System.Windows;
using System.Windows.Media;

using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Resources;

namespace XControls
{
    public class StaticResources
    {
        // TITLE BAR
        public static BitmapImage UrgentONIamge = null;
        public static BitmapImage UrgentOFFIamge = null;

        public static BitmapImage CommONImage = null;
        public static BitmapImage CommOFFImage = null;

        // DUPHVAC
        public static BitmapImage PowerONImage = null;
        public static BitmapImage PowerOFFImage = null;

        public static BitmapImage RunningONImage = null;
        public static BitmapImage RunningOFFImage = null;

        public static BitmapImage DefrostingONImage = null;
        public static BitmapImage DefrostingOFFImage = null;

      
        public static BitmapImage GreenLED = null;
        public static BitmapImage GrayLED = null;
        public static BitmapImage RedLED = null;

        public static SolidColorBrush BrGray = null;
        public static LinearGradientBrush LbrBlue = null;

        /// <summary>
        /// Runs once before the first static member access. If loading the dictionary throws, .NET
        /// wraps the error in TypeInitializationException and every later use of the class fails
        /// the same way.
        /// </summary>
        static StaticResources()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            // Setting Source reads the XAML at once; the component path names
            // GlobalResourceDictionary.xaml inside the XControls assembly.
            resourceDictionary.Source = new Uri("/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);

            // TITLE BAR
            UrgentONIamge = resourceDictionary["ImgAlarmOn"] as BitmapImage;
            UrgentOFFIamge = resourceDictionary["ImgAlarmOff"] as BitmapImage;

            CommONImage = resourceDictionary["ImgWifiOn"] as BitmapImage;
            CommOFFImage = resourceDictionary["ImgWifiOff"] as BitmapImage;

            // DUPHVAC
            PowerONImage = resourceDictionary["DV_PowerONImage"] as BitmapImage;
            PowerOFFImage = resourceDictionary["DV_PowerOFFImage"] as BitmapImage;

            RunningONImage = resourceDictionary["ImgRunning"] as BitmapImage;
            RunningOFFImage = resourceDictionary["ImgStopping"] as BitmapImage;

            DefrostingONImage = resourceDictionary["DV_DefrostONImage"] as BitmapImage;
            DefrostingOFFImage = resourceDictionary["DV_DefrostOFFImage"] as BitmapImage;


            GreenLED = resourceDictionary["DV_GreenLEDImage"] as BitmapImage;
            GrayLED = resourceDictionary["DV_GrayLEDImage"] as BitmapImage;
            RedLED = resourceDictionary["DV_RedLEDImage"] as BitmapImage;

            // The brushes must have exactly these types: a brush of another type under BR54 or
            // BR59 leaves the field null.
            BrGray = resourceDictionary["BR54"] as SolidColorBrush;
    

            LbrBlue = resourceDictionary["BR59"] as LinearGradientBrush;

            // These six fields are declared below the constructor, yet static field initializers
            // always run before the static constructor body, so their null initializers cannot
            // overwrite the images set here.
            HeatingOnImage = resourceDictionary["DV_HeatingOn"] as BitmapImage;
            HeatingOffImage = resourceDictionary["DV_HeatingOff"] as BitmapImage;

            CoolingOnImage = resourceDictionary["DV_CoolingOn"] as BitmapImage;
            CoolingOffImage = resourceDictionary["DV_CoolingOff"] as BitmapImage;

            DefrostingOnImage2 = resourceDictionary["DV_DefrostingOn"] as BitmapImage;
            DefrostingOffImage2 = resourceDictionary["DV_DefrostingOff"] as BitmapImage;

        }

        public static BitmapImage CoolingOnImage = null;
        public static BitmapImage CoolingOffImage = null;

        public static BitmapImage HeatingOnImage = null;
        public static BitmapImage HeatingOffImage = null;

        public static BitmapImage DefrostingOnImage2 = null;
        public static BitmapImage DefrostingOffImage2 = null;
    }
}
