/*
 * Holds the displayed state of a cooling air dryer as bindable properties. These are on/off flags
 * for the damper, blower, fans, heater and two compressors, plus text readings and set points and
 * an integer heating step. Every property setter stores the value and then calls the inherited
 * NotifyPropertyChanged with that property's own name, so listeners learn of the change. No
 * property reads or changes another, and each one is written on its own by whatever code feeds the
 * model.
 */
using System;
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Derives from BaseViewModel to reach NotifyPropertyChanged; all state lives in the private
    /// fields below.
    /// </summary>
    public class CoolingAirDryerModel : BaseViewModel
    {
        #region Field
        /// <summary>
        /// The flags start false, so until the first update every device reads as off.
        /// </summary>
        private bool _damper = false;
        private bool _airblower = false;
        private bool _outdoorFan1 = false;
        private bool _outdoorFan2 = false;
        private bool _heater = false;

        /// <summary>
        /// Readings and set points are kept as strings, so any formatting or units come from the
        /// code that assigns them; they stay null until first set.
        /// </summary>
        private String _oaTemp;
        private String _oaHumi;
        private String _temp;
        private String _settingTemp;
        private String _humi;
        private String _settingHumi;

        private bool _runComp1 = false;
        private bool _runComp2 = false;
        private String _comp1HP;
        private String _comp1LP;
        private String _comp2HP;
        private String _comp2LP;

        /// <summary>
        /// Holds whatever int it is given, with no range check, and reads 0 until assigned.
        /// </summary>
        private int _heatingStep;

        private bool _damper2 = false;

        /// <summary>
        /// Kept apart from _runComp1 and _runComp2, so a compressor can be marked in use while not
        /// running, or the reverse.
        /// </summary>
        private bool _bUseComp1;
        private bool _bUseComp2;

        /// <summary>
        /// Each restart text has its own show flag; setting the text does not change the flag, so
        /// callers must set both.
        /// </summary>
        private string _comp1_restart_in_sec;
        private bool _show_comp1_restart_in_sec;
        private string _comp2_restart_in_sec;
        private bool _show_comp2_restart_in_sec;
        #endregion

        #region Property
        public bool IsDamper
        {
            get { return _damper; }
            set
            {
                // The setter does not compare the old and new values, so assigning the same value
                // again still raises a notification.
                _damper = value;
                // The string must match the property name exactly; a mismatch leaves bound views
                // on the old value without raising any error.
                NotifyPropertyChanged("IsDamper");
            }

        }
        public bool IsAirBlower
        {
            get { return _airblower; }
            set
            {
                _airblower = value;
                NotifyPropertyChanged("IsAirBlower");
            }
        }
        public bool IsOutdoorFan1
        {
            get { return _outdoorFan1; }
            set
            {
                _outdoorFan1 = value;
                NotifyPropertyChanged("IsOutdoorFan1");
            }
        }
        public bool IsOutdoorFan2
        {
            get { return _outdoorFan2; }
            set
            {
                _outdoorFan2 = value;
                NotifyPropertyChanged("IsOutdoorFan2");
            }
        }
        public bool IsHeater
        {
            get { return _heater; }
            set
            {
                _heater = value;
                NotifyPropertyChanged("IsHeater");
            }
        }

        public String OATemp
        {
            get { return _oaTemp; }
            set
            {
                _oaTemp = value;
                NotifyPropertyChanged("OATemp");
            }
        }

        public String OAHumi
        {
            get { return _oaHumi; }
            set
            {
                _oaHumi = value;
                NotifyPropertyChanged("OAHumi");
            }
        }

        public String Temp
        {
            get { return _temp; }
            set
            {
                _temp = value;
                NotifyPropertyChanged("Temp");
            }
        }

        public String SettingTemp
        {
            get { return _settingTemp; }
            set
            {
                _settingTemp = value;
                NotifyPropertyChanged("SettingTemp");
            }
        }

        public String Humi
        {
            get { return _humi; }
            set
            {
                _humi = value;
                NotifyPropertyChanged("Humi");
            }
        }

        public String SettingHumi
        {
            get { return _settingHumi; }
            set
            {
                _settingHumi = value;
                NotifyPropertyChanged("SettingHumi");
            }
        }

        public bool IsRunComp1
        {
            get { return _runComp1; }
            set
            {
                _runComp1 = value;
                NotifyPropertyChanged("IsRunComp1");
            }
        }

        public bool IsRunComp2
        {
            get { return _runComp2; }
            set
            {
                _runComp2 = value;
                NotifyPropertyChanged("IsRunComp2");
            }
        }

        /// <summary>
        /// Values pass through untouched, so an empty or null string is stored and announced like
        /// any other.
        /// </summary>
        public String Comp1HP
        {
            get { return _comp1HP; }
            set
            {
                _comp1HP = value;
                NotifyPropertyChanged("Comp1HP");
            }
        }
        public String Comp1LP
        {
            get { return _comp1LP; }
            set
            {
                _comp1LP = value;
                NotifyPropertyChanged("Comp1LP");
            }
        }
        public String Comp2HP
        {
            get { return _comp2HP; }
            set
            {
                _comp2HP = value;
                NotifyPropertyChanged("Comp2HP");
            }
        }
        public String Comp2LP
        {
            get { return _comp2LP; }
            set
            {
                _comp2LP = value;
                NotifyPropertyChanged("Comp2LP");
            }
        }

        /// <summary>
        /// No clamp to a maximum step is applied here; negative or large values are published as
        /// given.
        /// </summary>
        public int HeatingStep
        {
            get { return _heatingStep; }
            set
            {
                _heatingStep = value;
                NotifyPropertyChanged("HeatingStep");
            }
        }

        public bool IsDamper2
        {
            get { return _damper2; }
            set
            {
                _damper2 = value;
                NotifyPropertyChanged("IsDamper2");
            }
        }

        /// <summary>
        /// Only records the flag; nothing in this class stops IsRunComp1 from being true while this
        /// is false.
        /// </summary>
        public bool IsUseComp1
        {
            get { return _bUseComp1; }
            set
            {
                _bUseComp1 = value;
                NotifyPropertyChanged("IsUseComp1");
            }
        }
        public bool IsUseComp2
        {
            get { return _bUseComp2; }
            set
            {
                _bUseComp2 = value;
                NotifyPropertyChanged("IsUseComp2");
            }
        }

        /// <summary>
        /// Held as text rather than a number, so a countdown must already be formatted when
        /// assigned, and this class never counts it down.
        /// </summary>
        public string Comp1RestartInSec
        {
            get { return _comp1_restart_in_sec; }
            set
            {
                _comp1_restart_in_sec = value;
                NotifyPropertyChanged("Comp1RestartInSec");
            }
        }

        public bool ShowComp1RestartInSec
        {
            get { return _show_comp1_restart_in_sec; }
            set
            {
                _show_comp1_restart_in_sec = value;
                NotifyPropertyChanged("ShowComp1RestartInSec");
            }
        }

        public string Comp2RestartInSec
        {
            get { return _comp2_restart_in_sec; }
            set
            {
                _comp2_restart_in_sec = value;
                NotifyPropertyChanged("Comp2RestartInSec");
            }
        }

        /// <summary>
        /// Works the same way as the compressor 1 pair: this flag alone governs visibility,
        /// whatever Comp2RestartInSec holds, even when it is null.
        /// </summary>
        public bool ShowComp2RestartInSec
        {
            get { return _show_comp2_restart_in_sec; }
            set
            {
                _show_comp2_restart_in_sec = value;
                NotifyPropertyChanged("ShowComp2RestartInSec");
            }
        }
        #endregion
    }
}
