/*
 * Defines a base tile for a six-step unit cooler: it holds brush and bitmap slots and declares
 * setters for the name, temperatures, control state and enable flag, all of which do nothing at
 * this level. Derived tiles override these setters to load their own resources and update their
 * visual parts. IsUnitEnabled only stores the flag it is given.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Facilities
{
    public class UnitCooler_6Step_Sensor : BaseAnimation
    {
        /// <summary>
        /// These brush slots stay null until a derived class fills them, as the derived
        /// SetColorsDefinition override does from its XAML resources.
        /// </summary>
        protected SolidColorBrush BrWhite;
        protected SolidColorBrush BrBlue;
        protected SolidColorBrush BrOrange;
        protected SolidColorBrush BrRed;
        protected SolidColorBrush BrGray;
        protected SolidColorBrush BrTileBackground;
        protected SolidColorBrush BrLine;
        protected SolidColorBrush BrTitleForeground;
        protected SolidColorBrush BrTemperForeground;
        protected SolidColorBrush BrTemperSetForeground;
        protected SolidColorBrush txtDisabledForeground;
        protected SolidColorBrush BrDisabledBackground;
        protected SolidColorBrush BrDisplayBackground;

        protected BitmapImage BitmapRunOn;
        protected BitmapImage BitmapRunOff;
        protected BitmapImage BitmapCoolingOn;
        protected BitmapImage BitmapCoolingOff;
        protected BitmapImage BitmapHeatingOn;
        protected BitmapImage BitmapHeatingOff;
        protected BitmapImage BitmapDefrostOn;
        protected BitmapImage BitmapDefrostOff;
        protected BitmapImage BitmapAlarmOn;
        protected BitmapImage BitmapAlarmOff;

        public override void Run(bool bRun)
        {
        }
        public virtual void SetColorsDefinition()
        {

        }

        public virtual void SetCurrentTemper(string value)
        {

        }
        public virtual void SetSettingTemper(string value)
        {

        }

        public virtual void SetUnitName(string name)
        {

        }

        /// <summary>
        /// The state arrives as an int; the derived override compares it with ControlState members
        /// cast to int, and anything matching none of them takes its default branch.
        /// </summary>
        public virtual void SetControlState(int state)
        {

        }

        public virtual void SetUnitEnable(bool use)
        {

        }

        bool _IsUnitEnabled;
        /// <summary>
        /// A derived class may override this property with its own backing field, in which case
        /// writes through it leave _IsUnitEnabled here unchanged.
        /// </summary>
        public virtual bool IsUnitEnabled
        {
            get { return _IsUnitEnabled; }
            set
            { _IsUnitEnabled = value; }
        }
    }
}
