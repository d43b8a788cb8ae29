/*
 * Holds display switches and a weekly on/off schedule for a detail view. Update accepts a frame
 * but changes nothing, so the schedule only holds what Init or outside setters put there. Init
 * pushes the schedule to bindings with one empty-name notification.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124. The view sets Ver130 and the MainDisplay_*
    /// flags itself. No file gives a register for the weekly schedule or the AI sensor units of
    /// this controller, so those keep their defaults (no unit text).
    /// </summary>
    public class DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124Model : DetailViewModelBase
    {
        /// <summary>
        /// Plain auto-property with no change event, so a binding sees a new value only after the
        /// next catch-all notification.
        /// </summary>
        public bool Ver130 { get; set; }

        /// <summary>
        /// The three MainDisplay flags are the only members that notify on each set, by their exact
        /// property name as a string literal, so renaming one needs the string changed too.
        /// </summary>
        private bool _mainDisplay_AHU;
        public bool MainDisplay_AHU { get { return _mainDisplay_AHU; } set { _mainDisplay_AHU = value; OnPropertyChanged("MainDisplay_AHU"); } }
        private bool _mainDisplay_OACooling;
        public bool MainDisplay_OACooling { get { return _mainDisplay_OACooling; } set { _mainDisplay_OACooling = value; OnPropertyChanged("MainDisplay_OACooling"); } }
        private bool _mainDisplay_Heatpump;
        public bool MainDisplay_Heatpump { get { return _mainDisplay_Heatpump; } set { _mainDisplay_Heatpump = value; OnPropertyChanged("MainDisplay_Heatpump"); } }

        /// <summary>
        /// Empty by default; neither Update nor Init writes these.
        /// </summary>
        public string SensorUnit_AI1 { get; set; } = string.Empty;
        public string SensorUnit_AI2 { get; set; } = string.Empty;
        public string SensorUnit_AI3 { get; set; } = string.Empty;
        public string SensorUnit_AI4 { get; set; } = string.Empty;

        /// <summary>
        /// One use flag for the whole schedule, then Sunday to Saturday each with a use flag and
        /// start and finish ints; none of these raises a change event when set.
        /// </summary>
        public bool Schedule_Use { get; set; }
        public bool Schedule_Use_Sunday { get; set; }
        public int Schedule_Start_Sunday { get; set; }
        public int Schedule_Finish_Sunday { get; set; }
        public bool Schedule_Use_Monday { get; set; }
        public int Schedule_Start_Monday { get; set; }
        public int Schedule_Finish_Monday { get; set; }
        public bool Schedule_Use_Tuesday { get; set; }
        public int Schedule_Start_Tuesday { get; set; }
        public int Schedule_Finish_Tuesday { get; set; }
        public bool Schedule_Use_Wednesday { get; set; }
        public int Schedule_Start_Wednesday { get; set; }
        public int Schedule_Finish_Wednesday { get; set; }
        public bool Schedule_Use_Thursday { get; set; }
        public int Schedule_Start_Thursday { get; set; }
        public int Schedule_Finish_Thursday { get; set; }
        public bool Schedule_Use_Friday { get; set; }
        public int Schedule_Start_Friday { get; set; }
        public int Schedule_Finish_Friday { get; set; }
        public bool Schedule_Use_Saturday { get; set; }
        public int Schedule_Start_Saturday { get; set; }
        public int Schedule_Finish_Saturday { get; set; }

        /// <summary>
        /// Sends no notification either, so bindings keep whatever they showed before the call.
        /// </summary>
        public void Update(byte[] data)
        {
            // No register map is known for the members above.
        }

        /// <summary>
        /// Zeroes every schedule member but leaves Ver130, the MainDisplay flags and the sensor
        /// units as they are.
        /// </summary>
        public void Init()
        {
            Schedule_Use = false;
            Schedule_Use_Sunday = false;
            Schedule_Start_Sunday = 0;
            Schedule_Finish_Sunday = 0;
            Schedule_Use_Monday = false;
            Schedule_Start_Monday = 0;
            Schedule_Finish_Monday = 0;
            Schedule_Use_Tuesday = false;
            Schedule_Start_Tuesday = 0;
            Schedule_Finish_Tuesday = 0;
            Schedule_Use_Wednesday = false;
            Schedule_Start_Wednesday = 0;
            Schedule_Finish_Wednesday = 0;
            Schedule_Use_Thursday = false;
            Schedule_Start_Thursday = 0;
            Schedule_Finish_Thursday = 0;
            Schedule_Use_Friday = false;
            Schedule_Start_Friday = 0;
            Schedule_Finish_Friday = 0;
            Schedule_Use_Saturday = false;
            Schedule_Start_Saturday = 0;
            Schedule_Finish_Saturday = 0;
            // Under the INotifyPropertyChanged convention an empty name means all properties may
            // have changed, so this one call refreshes the 22 schedule values that have no event
            // of their own.
            OnPropertyChanged("");
        }
    }
}
