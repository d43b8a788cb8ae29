/*
 * Stores a weekly timetable of three start-and-finish windows for each day, plus one on/off flag,
 * as a view model that a WPF view can bind to. Each window edge is split into an hour value and a
 * minute value, so three schedules times four parts times seven days gives 84 integer fields
 * beside the flag. Every property reads and writes its own backing field directly, with no range
 * check and no change notification. A caller sets any number of properties and then calls Update,
 * which makes the class's only notification call through the base class. Nothing here ties the
 * flag to the time values or compares a start with a finish.
 */
using System.Windows;

using MVVMBase;
using MVVMBase.ViewModel;


namespace XProtocol.SetupWindows.BFU3StepControl_V100
{
    /// <summary>
    /// Holds plain state only: no constructor, no validation and no derived values, so every field
    /// starts at the type default (false for the flag, 0 for each hour and minute) until a caller
    /// writes it. Because the setters never notify, whoever fills this object must call Update
    /// afterwards if a bound view is to pick up the new values.
    /// </summary>
    public class Schedule_7W_3step_BeginEndPerStepModel : ViewModelBase
    {
        // ### Setting.Schedule ###
        private bool _Setting_Schedule_Use;
        /// <summary>
        /// Schedule 1 start hours, one field per weekday from Sunday to Saturday; the same
        /// Sunday-to-Saturday order repeats in every block below. Any int is accepted, so 25 or -1
        /// would be stored as given; keeping hours within 0 to 23 is up to whoever writes these
        /// values.
        /// </summary>
        private int  _Setting_Schedule1_StartHour_Sunday;
        private int  _Setting_Schedule1_StartHour_Monday;
        private int  _Setting_Schedule1_StartHour_Tuesday;
        private int  _Setting_Schedule1_StartHour_Wednesday;
        private int  _Setting_Schedule1_StartHour_Thursday;
        private int  _Setting_Schedule1_StartHour_Friday;
        private int  _Setting_Schedule1_StartHour_Saturday;
        /// <summary>
        /// Schedule 1 start minutes, paired with the start-hour field of the same day. For example,
        /// a Monday start of 08:30 is held as StartHour_Monday = 8 and StartMin_Monday = 30, and
        /// nothing here rolls a minute value of 60 or more into the hour.
        /// </summary>
        private int  _Setting_Schedule1_StartMin_Sunday;
        private int  _Setting_Schedule1_StartMin_Monday;
        private int  _Setting_Schedule1_StartMin_Tuesday;
        private int  _Setting_Schedule1_StartMin_Wednesday;
        private int  _Setting_Schedule1_StartMin_Thursday;
        private int  _Setting_Schedule1_StartMin_Friday;
        private int  _Setting_Schedule1_StartMin_Saturday;
        /// <summary>
        /// Schedule 1 finish hours per weekday. No field or method compares these with the start
        /// hours, so a finish earlier than the start, or equal to it, is stored just as readily as
        /// a later one.
        /// </summary>
        private int  _Setting_Schedule1_FinishHour_Sunday;
        private int  _Setting_Schedule1_FinishHour_Monday;
        private int  _Setting_Schedule1_FinishHour_Tuesday;
        private int  _Setting_Schedule1_FinishHour_Wednesday;
        private int  _Setting_Schedule1_FinishHour_Thursday;
        private int  _Setting_Schedule1_FinishHour_Friday;
        private int  _Setting_Schedule1_FinishHour_Saturday;
        /// <summary>
        /// Schedule 1 finish minutes; a Monday finish of 17:45 becomes FinishHour_Monday = 17 and
        /// FinishMin_Monday = 45. Together with the three blocks above, this completes the 28
        /// values of the first schedule.
        /// </summary>
        private int  _Setting_Schedule1_FinishMin_Sunday;
        private int  _Setting_Schedule1_FinishMin_Monday;
        private int  _Setting_Schedule1_FinishMin_Tuesday;
        private int  _Setting_Schedule1_FinishMin_Wednesday;
        private int  _Setting_Schedule1_FinishMin_Thursday;
        private int  _Setting_Schedule1_FinishMin_Friday;
        private int  _Setting_Schedule1_FinishMin_Saturday;
        /// <summary>
        /// Schedule 2 repeats the layout of schedule 1 exactly: start hour, start minute, finish
        /// hour, finish minute, each for Sunday to Saturday. The three schedules share no field, so
        /// editing one never changes another, and nothing here checks whether their windows overlap
        /// on the same day.
        /// </summary>
        private int  _Setting_Schedule2_StartHour_Sunday;
        private int  _Setting_Schedule2_StartHour_Monday;
        private int  _Setting_Schedule2_StartHour_Tuesday;
        private int  _Setting_Schedule2_StartHour_Wednesday;
        private int  _Setting_Schedule2_StartHour_Thursday;
        private int  _Setting_Schedule2_StartHour_Friday;
        private int  _Setting_Schedule2_StartHour_Saturday;
        private int  _Setting_Schedule2_StartMin_Sunday;
        private int  _Setting_Schedule2_StartMin_Monday;
        private int  _Setting_Schedule2_StartMin_Tuesday;
        private int  _Setting_Schedule2_StartMin_Wednesday;
        private int  _Setting_Schedule2_StartMin_Thursday;
        private int  _Setting_Schedule2_StartMin_Friday;
        private int  _Setting_Schedule2_StartMin_Saturday;
        private int  _Setting_Schedule2_FinishHour_Sunday;
        private int  _Setting_Schedule2_FinishHour_Monday;
        private int  _Setting_Schedule2_FinishHour_Tuesday;
        private int  _Setting_Schedule2_FinishHour_Wednesday;
        private int  _Setting_Schedule2_FinishHour_Thursday;
        private int  _Setting_Schedule2_FinishHour_Friday;
        private int  _Setting_Schedule2_FinishHour_Saturday;
        private int  _Setting_Schedule2_FinishMin_Sunday;
        private int  _Setting_Schedule2_FinishMin_Monday;
        private int  _Setting_Schedule2_FinishMin_Tuesday;
        private int  _Setting_Schedule2_FinishMin_Wednesday;
        private int  _Setting_Schedule2_FinishMin_Thursday;
        private int  _Setting_Schedule2_FinishMin_Friday;
        private int  _Setting_Schedule2_FinishMin_Saturday;
        /// <summary>
        /// Schedule 3 follows the same 28-field layout as schedules 1 and 2. Any code that walks
        /// the schedules by name must keep the pattern Schedule{n}_{Start|Finish}{Hour|Min}_{Day},
        /// since all 84 names are built from those three parts.
        /// </summary>
        private int  _Setting_Schedule3_StartHour_Sunday;
        private int  _Setting_Schedule3_StartHour_Monday;
        private int  _Setting_Schedule3_StartHour_Tuesday;
        private int  _Setting_Schedule3_StartHour_Wednesday;
        private int  _Setting_Schedule3_StartHour_Thursday;
        private int  _Setting_Schedule3_StartHour_Friday;
        private int  _Setting_Schedule3_StartHour_Saturday;
        private int  _Setting_Schedule3_StartMin_Sunday;
        private int  _Setting_Schedule3_StartMin_Monday;
        private int  _Setting_Schedule3_StartMin_Tuesday;
        private int  _Setting_Schedule3_StartMin_Wednesday;
        private int  _Setting_Schedule3_StartMin_Thursday;
        private int  _Setting_Schedule3_StartMin_Friday;
        private int  _Setting_Schedule3_StartMin_Saturday;
        private int  _Setting_Schedule3_FinishHour_Sunday;
        private int  _Setting_Schedule3_FinishHour_Monday;
        private int  _Setting_Schedule3_FinishHour_Tuesday;
        private int  _Setting_Schedule3_FinishHour_Wednesday;
        private int  _Setting_Schedule3_FinishHour_Thursday;
        private int  _Setting_Schedule3_FinishHour_Friday;
        private int  _Setting_Schedule3_FinishHour_Saturday;
        private int  _Setting_Schedule3_FinishMin_Sunday;
        private int  _Setting_Schedule3_FinishMin_Monday;
        private int  _Setting_Schedule3_FinishMin_Tuesday;
        private int  _Setting_Schedule3_FinishMin_Wednesday;
        private int  _Setting_Schedule3_FinishMin_Thursday;
        private int  _Setting_Schedule3_FinishMin_Friday;
        private int  _Setting_Schedule3_FinishMin_Saturday;

        /// <summary>
        /// On/off flag for the whole timetable. Its setter only stores the value, and no member of
        /// this class reads it, so the time fields stay readable and writable whatever the flag
        /// holds; any effect of turning it off comes from code that reads it.
        /// </summary>
        public bool Setting_Schedule_Use { get => _Setting_Schedule_Use; set => _Setting_Schedule_Use = value; }
        /// <summary>
        /// Schedule 1 start-hour properties, one per weekday. Each getter returns its backing field
        /// and each setter overwrites it with no check and no PropertyChanged call, so a view bound
        /// to one of these shows a new value only after Update runs.
        /// </summary>
        public int Setting_Schedule1_StartHour_Sunday { get => _Setting_Schedule1_StartHour_Sunday; set => _Setting_Schedule1_StartHour_Sunday = value; }
        public int Setting_Schedule1_StartHour_Monday { get => _Setting_Schedule1_StartHour_Monday; set => _Setting_Schedule1_StartHour_Monday = value; }
        public int Setting_Schedule1_StartHour_Tuesday { get => _Setting_Schedule1_StartHour_Tuesday; set => _Setting_Schedule1_StartHour_Tuesday = value; }
        public int Setting_Schedule1_StartHour_Wednesday { get => _Setting_Schedule1_StartHour_Wednesday; set => _Setting_Schedule1_StartHour_Wednesday = value; }
        public int Setting_Schedule1_StartHour_Thursday { get => _Setting_Schedule1_StartHour_Thursday; set => _Setting_Schedule1_StartHour_Thursday = value; }
        public int Setting_Schedule1_StartHour_Friday { get => _Setting_Schedule1_StartHour_Friday; set => _Setting_Schedule1_StartHour_Friday = value; }
        public int Setting_Schedule1_StartHour_Saturday { get => _Setting_Schedule1_StartHour_Saturday; set => _Setting_Schedule1_StartHour_Saturday = value; }
        /// <summary>
        /// Schedule 1 start-minute properties. A value written here is paired with the same day's
        /// start hour only by the shared day in its name; the class never combines the two into one
        /// time.
        /// </summary>
        public int Setting_Schedule1_StartMin_Sunday { get => _Setting_Schedule1_StartMin_Sunday; set => _Setting_Schedule1_StartMin_Sunday = value; }
        public int Setting_Schedule1_StartMin_Monday { get => _Setting_Schedule1_StartMin_Monday; set => _Setting_Schedule1_StartMin_Monday = value; }
        public int Setting_Schedule1_StartMin_Tuesday { get => _Setting_Schedule1_StartMin_Tuesday; set => _Setting_Schedule1_StartMin_Tuesday = value; }
        public int Setting_Schedule1_StartMin_Wednesday { get => _Setting_Schedule1_StartMin_Wednesday; set => _Setting_Schedule1_StartMin_Wednesday = value; }
        public int Setting_Schedule1_StartMin_Thursday { get => _Setting_Schedule1_StartMin_Thursday; set => _Setting_Schedule1_StartMin_Thursday = value; }
        public int Setting_Schedule1_StartMin_Friday { get => _Setting_Schedule1_StartMin_Friday; set => _Setting_Schedule1_StartMin_Friday = value; }
        public int Setting_Schedule1_StartMin_Saturday { get => _Setting_Schedule1_StartMin_Saturday; set => _Setting_Schedule1_StartMin_Saturday = value; }
        /// <summary>
        /// Schedule 1 finish-hour properties, which have the same pass-through behaviour: the value
        /// set is the value later read back, unchanged.
        /// </summary>
        public int Setting_Schedule1_FinishHour_Sunday { get => _Setting_Schedule1_FinishHour_Sunday; set => _Setting_Schedule1_FinishHour_Sunday = value; }
        public int Setting_Schedule1_FinishHour_Monday { get => _Setting_Schedule1_FinishHour_Monday; set => _Setting_Schedule1_FinishHour_Monday = value; }
        public int Setting_Schedule1_FinishHour_Tuesday { get => _Setting_Schedule1_FinishHour_Tuesday; set => _Setting_Schedule1_FinishHour_Tuesday = value; }
        public int Setting_Schedule1_FinishHour_Wednesday { get => _Setting_Schedule1_FinishHour_Wednesday; set => _Setting_Schedule1_FinishHour_Wednesday = value; }
        public int Setting_Schedule1_FinishHour_Thursday { get => _Setting_Schedule1_FinishHour_Thursday; set => _Setting_Schedule1_FinishHour_Thursday = value; }
        public int Setting_Schedule1_FinishHour_Friday { get => _Setting_Schedule1_FinishHour_Friday; set => _Setting_Schedule1_FinishHour_Friday = value; }
        public int Setting_Schedule1_FinishHour_Saturday { get => _Setting_Schedule1_FinishHour_Saturday; set => _Setting_Schedule1_FinishHour_Saturday = value; }
        /// <summary>
        /// Schedule 1 finish-minute properties, the last of the 28 accessors for the first
        /// schedule.
        /// </summary>
        public int Setting_Schedule1_FinishMin_Sunday { get => _Setting_Schedule1_FinishMin_Sunday; set => _Setting_Schedule1_FinishMin_Sunday = value; }
        public int Setting_Schedule1_FinishMin_Monday { get => _Setting_Schedule1_FinishMin_Monday; set => _Setting_Schedule1_FinishMin_Monday = value; }
        public int Setting_Schedule1_FinishMin_Tuesday { get => _Setting_Schedule1_FinishMin_Tuesday; set => _Setting_Schedule1_FinishMin_Tuesday = value; }
        public int Setting_Schedule1_FinishMin_Wednesday { get => _Setting_Schedule1_FinishMin_Wednesday; set => _Setting_Schedule1_FinishMin_Wednesday = value; }
        public int Setting_Schedule1_FinishMin_Thursday { get => _Setting_Schedule1_FinishMin_Thursday; set => _Setting_Schedule1_FinishMin_Thursday = value; }
        public int Setting_Schedule1_FinishMin_Friday { get => _Setting_Schedule1_FinishMin_Friday; set => _Setting_Schedule1_FinishMin_Friday = value; }
        public int Setting_Schedule1_FinishMin_Saturday { get => _Setting_Schedule1_FinishMin_Saturday; set => _Setting_Schedule1_FinishMin_Saturday = value; }
        /// <summary>
        /// Schedule 2 accessors, in the same order and with the same pass-through behaviour as
        /// schedule 1. Writing these in a loop still raises nothing, so one Update call after the
        /// loop covers all of them.
        /// </summary>
        public int Setting_Schedule2_StartHour_Sunday { get => _Setting_Schedule2_StartHour_Sunday; set => _Setting_Schedule2_StartHour_Sunday = value; }
        public int Setting_Schedule2_StartHour_Monday { get => _Setting_Schedule2_StartHour_Monday; set => _Setting_Schedule2_StartHour_Monday = value; }
        public int Setting_Schedule2_StartHour_Tuesday { get => _Setting_Schedule2_StartHour_Tuesday; set => _Setting_Schedule2_StartHour_Tuesday = value; }
        public int Setting_Schedule2_StartHour_Wednesday { get => _Setting_Schedule2_StartHour_Wednesday; set => _Setting_Schedule2_StartHour_Wednesday = value; }
        public int Setting_Schedule2_StartHour_Thursday { get => _Setting_Schedule2_StartHour_Thursday; set => _Setting_Schedule2_StartHour_Thursday = value; }
        public int Setting_Schedule2_StartHour_Friday { get => _Setting_Schedule2_StartHour_Friday; set => _Setting_Schedule2_StartHour_Friday = value; }
        public int Setting_Schedule2_StartHour_Saturday { get => _Setting_Schedule2_StartHour_Saturday; set => _Setting_Schedule2_StartHour_Saturday = value; }
        public int Setting_Schedule2_StartMin_Sunday { get => _Setting_Schedule2_StartMin_Sunday; set => _Setting_Schedule2_StartMin_Sunday = value; }
        public int Setting_Schedule2_StartMin_Monday { get => _Setting_Schedule2_StartMin_Monday; set => _Setting_Schedule2_StartMin_Monday = value; }
        public int Setting_Schedule2_StartMin_Tuesday { get => _Setting_Schedule2_StartMin_Tuesday; set => _Setting_Schedule2_StartMin_Tuesday = value; }
        public int Setting_Schedule2_StartMin_Wednesday { get => _Setting_Schedule2_StartMin_Wednesday; set => _Setting_Schedule2_StartMin_Wednesday = value; }
        public int Setting_Schedule2_StartMin_Thursday { get => _Setting_Schedule2_StartMin_Thursday; set => _Setting_Schedule2_StartMin_Thursday = value; }
        public int Setting_Schedule2_StartMin_Friday { get => _Setting_Schedule2_StartMin_Friday; set => _Setting_Schedule2_StartMin_Friday = value; }
        public int Setting_Schedule2_StartMin_Saturday { get => _Setting_Schedule2_StartMin_Saturday; set => _Setting_Schedule2_StartMin_Saturday = value; }
        public int Setting_Schedule2_FinishHour_Sunday { get => _Setting_Schedule2_FinishHour_Sunday; set => _Setting_Schedule2_FinishHour_Sunday = value; }
        public int Setting_Schedule2_FinishHour_Monday { get => _Setting_Schedule2_FinishHour_Monday; set => _Setting_Schedule2_FinishHour_Monday = value; }
        public int Setting_Schedule2_FinishHour_Tuesday { get => _Setting_Schedule2_FinishHour_Tuesday; set => _Setting_Schedule2_FinishHour_Tuesday = value; }
        public int Setting_Schedule2_FinishHour_Wednesday { get => _Setting_Schedule2_FinishHour_Wednesday; set => _Setting_Schedule2_FinishHour_Wednesday = value; }
        public int Setting_Schedule2_FinishHour_Thursday { get => _Setting_Schedule2_FinishHour_Thursday; set => _Setting_Schedule2_FinishHour_Thursday = value; }
        public int Setting_Schedule2_FinishHour_Friday { get => _Setting_Schedule2_FinishHour_Friday; set => _Setting_Schedule2_FinishHour_Friday = value; }
        public int Setting_Schedule2_FinishHour_Saturday { get => _Setting_Schedule2_FinishHour_Saturday; set => _Setting_Schedule2_FinishHour_Saturday = value; }
        public int Setting_Schedule2_FinishMin_Sunday { get => _Setting_Schedule2_FinishMin_Sunday; set => _Setting_Schedule2_FinishMin_Sunday = value; }
        public int Setting_Schedule2_FinishMin_Monday { get => _Setting_Schedule2_FinishMin_Monday; set => _Setting_Schedule2_FinishMin_Monday = value; }
        public int Setting_Schedule2_FinishMin_Tuesday { get => _Setting_Schedule2_FinishMin_Tuesday; set => _Setting_Schedule2_FinishMin_Tuesday = value; }
        public int Setting_Schedule2_FinishMin_Wednesday { get => _Setting_Schedule2_FinishMin_Wednesday; set => _Setting_Schedule2_FinishMin_Wednesday = value; }
        public int Setting_Schedule2_FinishMin_Thursday { get => _Setting_Schedule2_FinishMin_Thursday; set => _Setting_Schedule2_FinishMin_Thursday = value; }
        public int Setting_Schedule2_FinishMin_Friday { get => _Setting_Schedule2_FinishMin_Friday; set => _Setting_Schedule2_FinishMin_Friday = value; }
        public int Setting_Schedule2_FinishMin_Saturday { get => _Setting_Schedule2_FinishMin_Saturday; set => _Setting_Schedule2_FinishMin_Saturday = value; }
        /// <summary>
        /// Schedule 3 accessors, matching the other two schedules member for member. Renaming any
        /// of these properties also breaks any binding or lookup that refers to the old name as a
        /// string.
        /// </summary>
        public int Setting_Schedule3_StartHour_Sunday { get => _Setting_Schedule3_StartHour_Sunday; set => _Setting_Schedule3_StartHour_Sunday = value; }
        public int Setting_Schedule3_StartHour_Monday { get => _Setting_Schedule3_StartHour_Monday; set => _Setting_Schedule3_StartHour_Monday = value; }
        public int Setting_Schedule3_StartHour_Tuesday { get => _Setting_Schedule3_StartHour_Tuesday; set => _Setting_Schedule3_StartHour_Tuesday = value; }
        public int Setting_Schedule3_StartHour_Wednesday { get => _Setting_Schedule3_StartHour_Wednesday; set => _Setting_Schedule3_StartHour_Wednesday = value; }
        public int Setting_Schedule3_StartHour_Thursday { get => _Setting_Schedule3_StartHour_Thursday; set => _Setting_Schedule3_StartHour_Thursday = value; }
        public int Setting_Schedule3_StartHour_Friday { get => _Setting_Schedule3_StartHour_Friday; set => _Setting_Schedule3_StartHour_Friday = value; }
        public int Setting_Schedule3_StartHour_Saturday { get => _Setting_Schedule3_StartHour_Saturday; set => _Setting_Schedule3_StartHour_Saturday = value; }
        public int Setting_Schedule3_StartMin_Sunday { get => _Setting_Schedule3_StartMin_Sunday; set => _Setting_Schedule3_StartMin_Sunday = value; }
        public int Setting_Schedule3_StartMin_Monday { get => _Setting_Schedule3_StartMin_Monday; set => _Setting_Schedule3_StartMin_Monday = value; }
        public int Setting_Schedule3_StartMin_Tuesday { get => _Setting_Schedule3_StartMin_Tuesday; set => _Setting_Schedule3_StartMin_Tuesday = value; }
        public int Setting_Schedule3_StartMin_Wednesday { get => _Setting_Schedule3_StartMin_Wednesday; set => _Setting_Schedule3_StartMin_Wednesday = value; }
        public int Setting_Schedule3_StartMin_Thursday { get => _Setting_Schedule3_StartMin_Thursday; set => _Setting_Schedule3_StartMin_Thursday = value; }
        public int Setting_Schedule3_StartMin_Friday { get => _Setting_Schedule3_StartMin_Friday; set => _Setting_Schedule3_StartMin_Friday = value; }
        public int Setting_Schedule3_StartMin_Saturday { get => _Setting_Schedule3_StartMin_Saturday; set => _Setting_Schedule3_StartMin_Saturday = value; }
        public int Setting_Schedule3_FinishHour_Sunday { get => _Setting_Schedule3_FinishHour_Sunday; set => _Setting_Schedule3_FinishHour_Sunday = value; }
        public int Setting_Schedule3_FinishHour_Monday { get => _Setting_Schedule3_FinishHour_Monday; set => _Setting_Schedule3_FinishHour_Monday = value; }
        public int Setting_Schedule3_FinishHour_Tuesday { get => _Setting_Schedule3_FinishHour_Tuesday; set => _Setting_Schedule3_FinishHour_Tuesday = value; }
        public int Setting_Schedule3_FinishHour_Wednesday { get => _Setting_Schedule3_FinishHour_Wednesday; set => _Setting_Schedule3_FinishHour_Wednesday = value; }
        public int Setting_Schedule3_FinishHour_Thursday { get => _Setting_Schedule3_FinishHour_Thursday; set => _Setting_Schedule3_FinishHour_Thursday = value; }
        public int Setting_Schedule3_FinishHour_Friday { get => _Setting_Schedule3_FinishHour_Friday; set => _Setting_Schedule3_FinishHour_Friday = value; }
        public int Setting_Schedule3_FinishHour_Saturday { get => _Setting_Schedule3_FinishHour_Saturday; set => _Setting_Schedule3_FinishHour_Saturday = value; }
        /// <summary>
        /// Schedule 3 finish-minute properties close the set of 85 public accessors: the flag plus
        /// 84 time values.
        /// </summary>
        public int Setting_Schedule3_FinishMin_Sunday { get => _Setting_Schedule3_FinishMin_Sunday; set => _Setting_Schedule3_FinishMin_Sunday = value; }
        public int Setting_Schedule3_FinishMin_Monday { get => _Setting_Schedule3_FinishMin_Monday; set => _Setting_Schedule3_FinishMin_Monday = value; }
        public int Setting_Schedule3_FinishMin_Tuesday { get => _Setting_Schedule3_FinishMin_Tuesday; set => _Setting_Schedule3_FinishMin_Tuesday = value; }
        public int Setting_Schedule3_FinishMin_Wednesday { get => _Setting_Schedule3_FinishMin_Wednesday; set => _Setting_Schedule3_FinishMin_Wednesday = value; }
        public int Setting_Schedule3_FinishMin_Thursday { get => _Setting_Schedule3_FinishMin_Thursday; set => _Setting_Schedule3_FinishMin_Thursday = value; }
        public int Setting_Schedule3_FinishMin_Friday { get => _Setting_Schedule3_FinishMin_Friday; set => _Setting_Schedule3_FinishMin_Friday = value; }
        public int Setting_Schedule3_FinishMin_Saturday { get => _Setting_Schedule3_FinishMin_Saturday; set => _Setting_Schedule3_FinishMin_Saturday = value; }



        /// <summary>
        /// Refreshes every binding after a batch of writes. Since no setter notifies, this method
        /// is the class's only path for telling a view that values changed, so the expected order
        /// is to set the properties first and call Update once at the end. Calling it with nothing
        /// changed only repeats the same notification.
        /// </summary>
        public void Update()
        {
            // Passes an empty name instead of listing 85 property names, so one call here stands
            // in for a separate notification per property.
            OnPropertyChanged("");
        }
    }

}
