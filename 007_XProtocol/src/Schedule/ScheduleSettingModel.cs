/*
 * Holds the state behind a grid of day cells, 6 rows by 7 columns, in which each cell has a day
 * number, display flags and four time-slot entries. Each array element is exposed as its own flat
 * property so that bindings can address a cell or slot by name. The arrays are the single store.
 * The flat properties read and write them without notifying, while the public methods change the
 * arrays and then call NotifyPropertyChanged with names built by string.Format that must match
 * those property names exactly. A caller numbers cells with SetDayNumber, fills slots with
 * UpdateSchedule or SetScheduleSetting, marks the current day and slot with ShowToday and
 * UpdateScheduleState, and resets with ClearDays or ClearSettings.
 */
using System;
using System.Windows.Data;
using XControls;

namespace XProtocol.Schedule
{
    /// <summary>
    /// Every public method that changes state calls the inherited NotifyPropertyChanged with names
    /// shaped like the properties below; the per-element setters do not. Code that writes through
    /// those setters therefore has to call Update or a matching method before bound views refresh.
    /// The loops hardcode the sizes 6, 7 and 4 to match the array allocations, so changing one
    /// dimension means changing the arrays, every loop and the whole property list together.
    /// </summary>
    public class ScheduleSettingModel : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Day number per cell, indexed [row, column]; the methods call these loop variables w and
        /// d. A value of 0 means an unnumbered cell: ClearDays writes 0, and UpdateScheduleState
        /// skips any cell whose value is 0 or below. Matching against a requested day compares the
        /// ToString forms, which agree exactly when the integers are equal.
        /// </summary>
        private int[,] _days = new int[6, 7];
        /// <summary>
        /// Selection highlight per cell. When it is changed only through SelectedDay and
        /// ClearSelection, at most one element is true. ClearDays and ClearSettings never reset it.
        /// </summary>
        private bool[,] _showSelectedDays = new bool[6, 7];
        /// <summary>
        /// Today marker per cell, written only by the two ShowToday overloads and reset by
        /// ClearDays.
        /// </summary>
        private bool[,] _todays = new bool[6, 7];
        /// <summary>
        /// Visibility of each cell's number. SetDayNumber sets it true and only ClearDays sets it
        /// back to false, so RemoveDay leaves it on.
        /// </summary>
        private bool[,] _showDays = new bool[6, 7];
        /// <summary>
        /// Slot text per cell; the third index is the slot, 0 to 3. Elements start as null and
        /// become string.Empty after RemoveDay, ClearDays or ClearSettings. UpdateSchedule composes
        /// a time-range string here, while SetScheduleSetting stores its argument unchanged.
        /// </summary>
        private string[,,] _settings = new string[6, 7, 4];
        /// <summary>
        /// Whether each slot is in use. The two writing methods copy this value into _showSetting
        /// for the same slot.
        /// </summary>
        private bool[,,] _useSettings = new bool[6, 7, 4];
        /// <summary>
        /// Highlight flag per slot, set by UpdateScheduleState and UpdateControlledTime.
        /// ClearSettings deliberately does not touch it; only ClearDays and RemoveDay reset it.
        /// </summary>
        private bool[,,] _controlledTime = new bool[6, 7, 4];
        /// <summary>
        /// Visibility per slot. The writing methods keep it equal to _useSettings, and all three
        /// clearing methods set it false.
        /// </summary>
        private bool[,,] _showSetting = new bool[6, 7, 4];
        /// <summary>
        /// Row of the currently highlighted cell, or -1 before the first SelectedDay;
        /// ClearSelection treats -1 as "nothing to clear".
        /// </summary>
        private int _selected_row = -1;
        /// <summary>
        /// Column partner of _selected_row, with the same -1 sentinel. The two fields are only
        /// assigned together, in SelectedDay.
        /// </summary>
        private int _selected_col = -1;
        /// <summary>
        /// Backing store of UseSchedule. Assigning this public field directly changes the value
        /// without the notification that the property raises.
        /// </summary>
        public bool _useSchedule;
        /// <summary>
        /// Backing store of UseControllerSchedule; as with _useSchedule, a direct write is not
        /// announced to bindings.
        /// </summary>
        public bool _useControllerSchedule;

        /// <summary>
        /// Each DayR_C property maps straight onto _days[R, C], with row R from 0 to 5 and column C
        /// from 0 to 6, and returns 0 for a cell never numbered. The setter stores the value
        /// without notifying, so a binding refreshes only when a method such as SetDayNumber raises
        /// the matching name, "Day0_0" to "Day0_6" for this row. Renaming these properties would
        /// silently cut that link, because the methods build the names as text.
        /// </summary>
        public int Day0_0 { get => _days[0, 0]; set => _days[0, 0] = value; }
        public int Day0_1 { get => _days[0, 1]; set => _days[0, 1] = value; }
        public int Day0_2 { get => _days[0, 2]; set => _days[0, 2] = value; }
        public int Day0_3 { get => _days[0, 3]; set => _days[0, 3] = value; }
        public int Day0_4 { get => _days[0, 4]; set => _days[0, 4] = value; }
        public int Day0_5 { get => _days[0, 5]; set => _days[0, 5] = value; }
        public int Day0_6 { get => _days[0, 6]; set => _days[0, 6] = value; }

        /// <summary>
        /// Row 0 selection flags. SelectedDay and ClearSelection raise names of the form
        /// ShowSelectedDay{row}_{col}, with Day in the singular, so these names must keep that
        /// exact spelling. A flag set through one of these setters bypasses _selected_row and
        /// _selected_col, so the next SelectedDay call will not turn it off.
        /// </summary>
        public bool ShowSelectedDay0_0 { get => _showSelectedDays[0, 0]; set => _showSelectedDays[0, 0] = value; }
        public bool ShowSelectedDay0_1 { get => _showSelectedDays[0, 1]; set => _showSelectedDays[0, 1] = value; }
        public bool ShowSelectedDay0_2 { get => _showSelectedDays[0, 2]; set => _showSelectedDays[0, 2] = value; }
        public bool ShowSelectedDay0_3 { get => _showSelectedDays[0, 3]; set => _showSelectedDays[0, 3] = value; }
        public bool ShowSelectedDay0_4 { get => _showSelectedDays[0, 4]; set => _showSelectedDays[0, 4] = value; }
        public bool ShowSelectedDay0_5 { get => _showSelectedDays[0, 5]; set => _showSelectedDays[0, 5] = value; }
        public bool ShowSelectedDay0_6 { get => _showSelectedDays[0, 6]; set => _showSelectedDays[0, 6] = value; }

        /// <summary>
        /// Row 0 today flags. ShowToday(int) recomputes them for every cell, and ShowToday(int,
        /// int, bool) sets one; both raise Today{row}_{col}. ClearDays resets them to false and
        /// announces that only through its closing Update call.
        /// </summary>
        public bool Today0_0 { get => _todays[0, 0]; set => _todays[0, 0] = value; }
        public bool Today0_1 { get => _todays[0, 1]; set => _todays[0, 1] = value; }
        public bool Today0_2 { get => _todays[0, 2]; set => _todays[0, 2] = value; }
        public bool Today0_3 { get => _todays[0, 3]; set => _todays[0, 3] = value; }
        public bool Today0_4 { get => _todays[0, 4]; set => _todays[0, 4] = value; }
        public bool Today0_5 { get => _todays[0, 5]; set => _todays[0, 5] = value; }
        public bool Today0_6 { get => _todays[0, 6]; set => _todays[0, 6] = value; }

        /// <summary>
        /// Row 0 number-visibility flags. The name is plural here: SetDayNumber raises
        /// ShowDays{row}_{col}. A flag once true stays true through RemoveDay, which touches only
        /// the four slots.
        /// </summary>
        public bool ShowDays0_0 { get => _showDays[0, 0]; set => _showDays[0, 0] = value; }
        public bool ShowDays0_1 { get => _showDays[0, 1]; set => _showDays[0, 1] = value; }
        public bool ShowDays0_2 { get => _showDays[0, 2]; set => _showDays[0, 2] = value; }
        public bool ShowDays0_3 { get => _showDays[0, 3]; set => _showDays[0, 3] = value; }
        public bool ShowDays0_4 { get => _showDays[0, 4]; set => _showDays[0, 4] = value; }
        public bool ShowDays0_5 { get => _showDays[0, 5]; set => _showDays[0, 5] = value; }
        public bool ShowDays0_6 { get => _showDays[0, 6]; set => _showDays[0, 6] = value; }

        /// <summary>
        /// Row 0 slot visibility. The last index is the slot within the cell, so ShowSetting0_2_3
        /// is column 2, slot 3. UpdateSchedule and SetScheduleSetting make this flag equal to the
        /// slot's use flag, while RemoveDay, ClearDays and ClearSettings set it false.
        /// </summary>
        public bool ShowSetting0_0_0 { get => _showSetting[0, 0, 0]; set => _showSetting[0, 0, 0] = value; }
        public bool ShowSetting0_0_1 { get => _showSetting[0, 0, 1]; set => _showSetting[0, 0, 1] = value; }
        public bool ShowSetting0_0_2 { get => _showSetting[0, 0, 2]; set => _showSetting[0, 0, 2] = value; }
        public bool ShowSetting0_0_3 { get => _showSetting[0, 0, 3]; set => _showSetting[0, 0, 3] = value; }
        public bool ShowSetting0_1_0 { get => _showSetting[0, 1, 0]; set => _showSetting[0, 1, 0] = value; }
        public bool ShowSetting0_1_1 { get => _showSetting[0, 1, 1]; set => _showSetting[0, 1, 1] = value; }
        public bool ShowSetting0_1_2 { get => _showSetting[0, 1, 2]; set => _showSetting[0, 1, 2] = value; }
        public bool ShowSetting0_1_3 { get => _showSetting[0, 1, 3]; set => _showSetting[0, 1, 3] = value; }
        public bool ShowSetting0_2_0 { get => _showSetting[0, 2, 0]; set => _showSetting[0, 2, 0] = value; }
        public bool ShowSetting0_2_1 { get => _showSetting[0, 2, 1]; set => _showSetting[0, 2, 1] = value; }
        public bool ShowSetting0_2_2 { get => _showSetting[0, 2, 2]; set => _showSetting[0, 2, 2] = value; }
        public bool ShowSetting0_2_3 { get => _showSetting[0, 2, 3]; set => _showSetting[0, 2, 3] = value; }
        public bool ShowSetting0_3_0 { get => _showSetting[0, 3, 0]; set => _showSetting[0, 3, 0] = value; }
        public bool ShowSetting0_3_1 { get => _showSetting[0, 3, 1]; set => _showSetting[0, 3, 1] = value; }
        public bool ShowSetting0_3_2 { get => _showSetting[0, 3, 2]; set => _showSetting[0, 3, 2] = value; }
        public bool ShowSetting0_3_3 { get => _showSetting[0, 3, 3]; set => _showSetting[0, 3, 3] = value; }
        public bool ShowSetting0_4_0 { get => _showSetting[0, 4, 0]; set => _showSetting[0, 4, 0] = value; }
        public bool ShowSetting0_4_1 { get => _showSetting[0, 4, 1]; set => _showSetting[0, 4, 1] = value; }
        public bool ShowSetting0_4_2 { get => _showSetting[0, 4, 2]; set => _showSetting[0, 4, 2] = value; }
        public bool ShowSetting0_4_3 { get => _showSetting[0, 4, 3]; set => _showSetting[0, 4, 3] = value; }
        public bool ShowSetting0_5_0 { get => _showSetting[0, 5, 0]; set => _showSetting[0, 5, 0] = value; }
        public bool ShowSetting0_5_1 { get => _showSetting[0, 5, 1]; set => _showSetting[0, 5, 1] = value; }
        public bool ShowSetting0_5_2 { get => _showSetting[0, 5, 2]; set => _showSetting[0, 5, 2] = value; }
        public bool ShowSetting0_5_3 { get => _showSetting[0, 5, 3]; set => _showSetting[0, 5, 3] = value; }
        public bool ShowSetting0_6_0 { get => _showSetting[0, 6, 0]; set => _showSetting[0, 6, 0] = value; }
        public bool ShowSetting0_6_1 { get => _showSetting[0, 6, 1]; set => _showSetting[0, 6, 1] = value; }
        public bool ShowSetting0_6_2 { get => _showSetting[0, 6, 2]; set => _showSetting[0, 6, 2] = value; }
        public bool ShowSetting0_6_3 { get => _showSetting[0, 6, 3]; set => _showSetting[0, 6, 3] = value; }

        /// <summary>
        /// Row 0 slot texts. Until ClearDays or ClearSettings runs, these elements are null rather
        /// than empty, so code reading the values must allow for null. UpdateSchedule fills a slot
        /// with a formatted time range; SetScheduleSetting stores whatever string it is given.
        /// </summary>
        public string Setting0_0_0 { get => _settings[0, 0, 0]; set => _settings[0, 0, 0] = value; }
        public string Setting0_0_1 { get => _settings[0, 0, 1]; set => _settings[0, 0, 1] = value; }
        public string Setting0_0_2 { get => _settings[0, 0, 2]; set => _settings[0, 0, 2] = value; }
        public string Setting0_0_3 { get => _settings[0, 0, 3]; set => _settings[0, 0, 3] = value; }
        public string Setting0_1_0 { get => _settings[0, 1, 0]; set => _settings[0, 1, 0] = value; }
        public string Setting0_1_1 { get => _settings[0, 1, 1]; set => _settings[0, 1, 1] = value; }
        public string Setting0_1_2 { get => _settings[0, 1, 2]; set => _settings[0, 1, 2] = value; }
        public string Setting0_1_3 { get => _settings[0, 1, 3]; set => _settings[0, 1, 3] = value; }
        public string Setting0_2_0 { get => _settings[0, 2, 0]; set => _settings[0, 2, 0] = value; }
        public string Setting0_2_1 { get => _settings[0, 2, 1]; set => _settings[0, 2, 1] = value; }
        public string Setting0_2_2 { get => _settings[0, 2, 2]; set => _settings[0, 2, 2] = value; }
        public string Setting0_2_3 { get => _settings[0, 2, 3]; set => _settings[0, 2, 3] = value; }
        public string Setting0_3_0 { get => _settings[0, 3, 0]; set => _settings[0, 3, 0] = value; }
        public string Setting0_3_1 { get => _settings[0, 3, 1]; set => _settings[0, 3, 1] = value; }
        public string Setting0_3_2 { get => _settings[0, 3, 2]; set => _settings[0, 3, 2] = value; }
        public string Setting0_3_3 { get => _settings[0, 3, 3]; set => _settings[0, 3, 3] = value; }
        public string Setting0_4_0 { get => _settings[0, 4, 0]; set => _settings[0, 4, 0] = value; }
        public string Setting0_4_1 { get => _settings[0, 4, 1]; set => _settings[0, 4, 1] = value; }
        public string Setting0_4_2 { get => _settings[0, 4, 2]; set => _settings[0, 4, 2] = value; }
        public string Setting0_4_3 { get => _settings[0, 4, 3]; set => _settings[0, 4, 3] = value; }
        public string Setting0_5_0 { get => _settings[0, 5, 0]; set => _settings[0, 5, 0] = value; }
        public string Setting0_5_1 { get => _settings[0, 5, 1]; set => _settings[0, 5, 1] = value; }
        public string Setting0_5_2 { get => _settings[0, 5, 2]; set => _settings[0, 5, 2] = value; }
        public string Setting0_5_3 { get => _settings[0, 5, 3]; set => _settings[0, 5, 3] = value; }
        public string Setting0_6_0 { get => _settings[0, 6, 0]; set => _settings[0, 6, 0] = value; }
        public string Setting0_6_1 { get => _settings[0, 6, 1]; set => _settings[0, 6, 1] = value; }
        public string Setting0_6_2 { get => _settings[0, 6, 2]; set => _settings[0, 6, 2] = value; }
        public string Setting0_6_3 { get => _settings[0, 6, 3]; set => _settings[0, 6, 3] = value; }

        /// <summary>
        /// Row 0 slot use flags. ShowSetting copies these values, so after UpdateSchedule or
        /// SetScheduleSetting both properties of a slot read the same. ClearSettings turns them off
        /// together with the texts.
        /// </summary>
        public bool UseSetting0_0_0 { get => _useSettings[0, 0, 0]; set => _useSettings[0, 0, 0] = value; }
        public bool UseSetting0_0_1 { get => _useSettings[0, 0, 1]; set => _useSettings[0, 0, 1] = value; }
        public bool UseSetting0_0_2 { get => _useSettings[0, 0, 2]; set => _useSettings[0, 0, 2] = value; }
        public bool UseSetting0_0_3 { get => _useSettings[0, 0, 3]; set => _useSettings[0, 0, 3] = value; }
        public bool UseSetting0_1_0 { get => _useSettings[0, 1, 0]; set => _useSettings[0, 1, 0] = value; }
        public bool UseSetting0_1_1 { get => _useSettings[0, 1, 1]; set => _useSettings[0, 1, 1] = value; }
        public bool UseSetting0_1_2 { get => _useSettings[0, 1, 2]; set => _useSettings[0, 1, 2] = value; }
        public bool UseSetting0_1_3 { get => _useSettings[0, 1, 3]; set => _useSettings[0, 1, 3] = value; }
        public bool UseSetting0_2_0 { get => _useSettings[0, 2, 0]; set => _useSettings[0, 2, 0] = value; }
        public bool UseSetting0_2_1 { get => _useSettings[0, 2, 1]; set => _useSettings[0, 2, 1] = value; }
        public bool UseSetting0_2_2 { get => _useSettings[0, 2, 2]; set => _useSettings[0, 2, 2] = value; }
        public bool UseSetting0_2_3 { get => _useSettings[0, 2, 3]; set => _useSettings[0, 2, 3] = value; }
        public bool UseSetting0_3_0 { get => _useSettings[0, 3, 0]; set => _useSettings[0, 3, 0] = value; }
        public bool UseSetting0_3_1 { get => _useSettings[0, 3, 1]; set => _useSettings[0, 3, 1] = value; }
        public bool UseSetting0_3_2 { get => _useSettings[0, 3, 2]; set => _useSettings[0, 3, 2] = value; }
        public bool UseSetting0_3_3 { get => _useSettings[0, 3, 3]; set => _useSettings[0, 3, 3] = value; }
        public bool UseSetting0_4_0 { get => _useSettings[0, 4, 0]; set => _useSettings[0, 4, 0] = value; }
        public bool UseSetting0_4_1 { get => _useSettings[0, 4, 1]; set => _useSettings[0, 4, 1] = value; }
        public bool UseSetting0_4_2 { get => _useSettings[0, 4, 2]; set => _useSettings[0, 4, 2] = value; }
        public bool UseSetting0_4_3 { get => _useSettings[0, 4, 3]; set => _useSettings[0, 4, 3] = value; }
        public bool UseSetting0_5_0 { get => _useSettings[0, 5, 0]; set => _useSettings[0, 5, 0] = value; }
        public bool UseSetting0_5_1 { get => _useSettings[0, 5, 1]; set => _useSettings[0, 5, 1] = value; }
        public bool UseSetting0_5_2 { get => _useSettings[0, 5, 2]; set => _useSettings[0, 5, 2] = value; }
        public bool UseSetting0_5_3 { get => _useSettings[0, 5, 3]; set => _useSettings[0, 5, 3] = value; }
        public bool UseSetting0_6_0 { get => _useSettings[0, 6, 0]; set => _useSettings[0, 6, 0] = value; }
        public bool UseSetting0_6_1 { get => _useSettings[0, 6, 1]; set => _useSettings[0, 6, 1] = value; }
        public bool UseSetting0_6_2 { get => _useSettings[0, 6, 2]; set => _useSettings[0, 6, 2] = value; }
        public bool UseSetting0_6_3 { get => _useSettings[0, 6, 3]; set => _useSettings[0, 6, 3] = value; }

        /// <summary>
        /// Row 0 slot highlights, written by UpdateScheduleState and UpdateControlledTime.
        /// ClearSettings leaves them as they are, so a highlight can outlast a settings reset until
        /// UpdateScheduleState runs again or ClearDays wipes the grid.
        /// </summary>
        public bool ControlledTime0_0_0 { get => _controlledTime[0, 0, 0]; set => _controlledTime[0, 0, 0] = value; }
        public bool ControlledTime0_0_1 { get => _controlledTime[0, 0, 1]; set => _controlledTime[0, 0, 1] = value; }
        public bool ControlledTime0_0_2 { get => _controlledTime[0, 0, 2]; set => _controlledTime[0, 0, 2] = value; }
        public bool ControlledTime0_0_3 { get => _controlledTime[0, 0, 3]; set => _controlledTime[0, 0, 3] = value; }
        public bool ControlledTime0_1_0 { get => _controlledTime[0, 1, 0]; set => _controlledTime[0, 1, 0] = value; }
        public bool ControlledTime0_1_1 { get => _controlledTime[0, 1, 1]; set => _controlledTime[0, 1, 1] = value; }
        public bool ControlledTime0_1_2 { get => _controlledTime[0, 1, 2]; set => _controlledTime[0, 1, 2] = value; }
        public bool ControlledTime0_1_3 { get => _controlledTime[0, 1, 3]; set => _controlledTime[0, 1, 3] = value; }
        public bool ControlledTime0_2_0 { get => _controlledTime[0, 2, 0]; set => _controlledTime[0, 2, 0] = value; }
        public bool ControlledTime0_2_1 { get => _controlledTime[0, 2, 1]; set => _controlledTime[0, 2, 1] = value; }
        public bool ControlledTime0_2_2 { get => _controlledTime[0, 2, 2]; set => _controlledTime[0, 2, 2] = value; }
        public bool ControlledTime0_2_3 { get => _controlledTime[0, 2, 3]; set => _controlledTime[0, 2, 3] = value; }
        public bool ControlledTime0_3_0 { get => _controlledTime[0, 3, 0]; set => _controlledTime[0, 3, 0] = value; }
        public bool ControlledTime0_3_1 { get => _controlledTime[0, 3, 1]; set => _controlledTime[0, 3, 1] = value; }
        public bool ControlledTime0_3_2 { get => _controlledTime[0, 3, 2]; set => _controlledTime[0, 3, 2] = value; }
        public bool ControlledTime0_3_3 { get => _controlledTime[0, 3, 3]; set => _controlledTime[0, 3, 3] = value; }
        public bool ControlledTime0_4_0 { get => _controlledTime[0, 4, 0]; set => _controlledTime[0, 4, 0] = value; }
        public bool ControlledTime0_4_1 { get => _controlledTime[0, 4, 1]; set => _controlledTime[0, 4, 1] = value; }
        public bool ControlledTime0_4_2 { get => _controlledTime[0, 4, 2]; set => _controlledTime[0, 4, 2] = value; }
        public bool ControlledTime0_4_3 { get => _controlledTime[0, 4, 3]; set => _controlledTime[0, 4, 3] = value; }
        public bool ControlledTime0_5_0 { get => _controlledTime[0, 5, 0]; set => _controlledTime[0, 5, 0] = value; }
        public bool ControlledTime0_5_1 { get => _controlledTime[0, 5, 1]; set => _controlledTime[0, 5, 1] = value; }
        public bool ControlledTime0_5_2 { get => _controlledTime[0, 5, 2]; set => _controlledTime[0, 5, 2] = value; }
        public bool ControlledTime0_5_3 { get => _controlledTime[0, 5, 3]; set => _controlledTime[0, 5, 3] = value; }
        public bool ControlledTime0_6_0 { get => _controlledTime[0, 6, 0]; set => _controlledTime[0, 6, 0] = value; }
        public bool ControlledTime0_6_1 { get => _controlledTime[0, 6, 1]; set => _controlledTime[0, 6, 1] = value; }
        public bool ControlledTime0_6_2 { get => _controlledTime[0, 6, 2]; set => _controlledTime[0, 6, 2] = value; }
        public bool ControlledTime0_6_3 { get => _controlledTime[0, 6, 3]; set => _controlledTime[0, 6, 3] = value; }


        /// <summary>
        /// Row 1 day numbers. For example, SetDayNumber(1, 3, 9) stores 9 in _days[1, 3], sets
        /// _showDays[1, 3] to true, then raises "Day1_3" and "ShowDays1_3". Day1_3 and ShowDays1_3
        /// then supply the new values to the view.
        /// </summary>
        public int Day1_0 { get => _days[1, 0]; set => _days[1, 0] = value; }
        public int Day1_1 { get => _days[1, 1]; set => _days[1, 1] = value; }
        public int Day1_2 { get => _days[1, 2]; set => _days[1, 2] = value; }
        public int Day1_3 { get => _days[1, 3]; set => _days[1, 3] = value; }
        public int Day1_4 { get => _days[1, 4]; set => _days[1, 4] = value; }
        public int Day1_5 { get => _days[1, 5]; set => _days[1, 5] = value; }
        public int Day1_6 { get => _days[1, 6]; set => _days[1, 6] = value; }

        /// <summary>
        /// Row 1 selection flags. SelectedDay(1, 5) first clears whichever cell was remembered,
        /// then sets _showSelectedDays[1, 5] and raises "ShowSelectedDay1_5". When selection goes
        /// only through the methods, at most one of these flags in the grid is true.
        /// </summary>
        public bool ShowSelectedDay1_0 { get => _showSelectedDays[1, 0]; set => _showSelectedDays[1, 0] = value; }
        public bool ShowSelectedDay1_1 { get => _showSelectedDays[1, 1]; set => _showSelectedDays[1, 1] = value; }
        public bool ShowSelectedDay1_2 { get => _showSelectedDays[1, 2]; set => _showSelectedDays[1, 2] = value; }
        public bool ShowSelectedDay1_3 { get => _showSelectedDays[1, 3]; set => _showSelectedDays[1, 3] = value; }
        public bool ShowSelectedDay1_4 { get => _showSelectedDays[1, 4]; set => _showSelectedDays[1, 4] = value; }
        public bool ShowSelectedDay1_5 { get => _showSelectedDays[1, 5]; set => _showSelectedDays[1, 5] = value; }
        public bool ShowSelectedDay1_6 { get => _showSelectedDays[1, 6]; set => _showSelectedDays[1, 6] = value; }

        /// <summary>
        /// Row 1 today flags. If cell (1, 3) holds 9, ShowToday(9) leaves Today1_3 true and every
        /// other Today flag false. It raises all 42 Today names, including those whose values did
        /// not change.
        /// </summary>
        public bool Today1_0 { get => _todays[1, 0]; set => _todays[1, 0] = value; }
        public bool Today1_1 { get => _todays[1, 1]; set => _todays[1, 1] = value; }
        public bool Today1_2 { get => _todays[1, 2]; set => _todays[1, 2] = value; }
        public bool Today1_3 { get => _todays[1, 3]; set => _todays[1, 3] = value; }
        public bool Today1_4 { get => _todays[1, 4]; set => _todays[1, 4] = value; }
        public bool Today1_5 { get => _todays[1, 5]; set => _todays[1, 5] = value; }
        public bool Today1_6 { get => _todays[1, 6]; set => _todays[1, 6] = value; }

        /// <summary>
        /// Row 1 number-visibility flags. Through the methods only SetDayNumber turns these on. A
        /// number written through a Day setter alone therefore leaves its cell's flag false, and
        /// the cell holds a number that is not marked visible.
        /// </summary>
        public bool ShowDays1_0 { get => _showDays[1, 0]; set => _showDays[1, 0] = value; }
        public bool ShowDays1_1 { get => _showDays[1, 1]; set => _showDays[1, 1] = value; }
        public bool ShowDays1_2 { get => _showDays[1, 2]; set => _showDays[1, 2] = value; }
        public bool ShowDays1_3 { get => _showDays[1, 3]; set => _showDays[1, 3] = value; }
        public bool ShowDays1_4 { get => _showDays[1, 4]; set => _showDays[1, 4] = value; }
        public bool ShowDays1_5 { get => _showDays[1, 5]; set => _showDays[1, 5] = value; }
        public bool ShowDays1_6 { get => _showDays[1, 6]; set => _showDays[1, 6] = value; }

        /// <summary>
        /// Row 1 slot visibility. With day 9 in cell (1, 3), UpdateSchedule(8, 1, false, ...) sets
        /// ShowSetting1_3_1 false and raises its name. The same call with bUse true would set the
        /// flag true.
        /// </summary>
        public bool ShowSetting1_0_0 { get => _showSetting[1, 0, 0]; set => _showSetting[1, 0, 0] = value; }
        public bool ShowSetting1_0_1 { get => _showSetting[1, 0, 1]; set => _showSetting[1, 0, 1] = value; }
        public bool ShowSetting1_0_2 { get => _showSetting[1, 0, 2]; set => _showSetting[1, 0, 2] = value; }
        public bool ShowSetting1_0_3 { get => _showSetting[1, 0, 3]; set => _showSetting[1, 0, 3] = value; }
        public bool ShowSetting1_1_0 { get => _showSetting[1, 1, 0]; set => _showSetting[1, 1, 0] = value; }
        public bool ShowSetting1_1_1 { get => _showSetting[1, 1, 1]; set => _showSetting[1, 1, 1] = value; }
        public bool ShowSetting1_1_2 { get => _showSetting[1, 1, 2]; set => _showSetting[1, 1, 2] = value; }
        public bool ShowSetting1_1_3 { get => _showSetting[1, 1, 3]; set => _showSetting[1, 1, 3] = value; }
        public bool ShowSetting1_2_0 { get => _showSetting[1, 2, 0]; set => _showSetting[1, 2, 0] = value; }
        public bool ShowSetting1_2_1 { get => _showSetting[1, 2, 1]; set => _showSetting[1, 2, 1] = value; }
        public bool ShowSetting1_2_2 { get => _showSetting[1, 2, 2]; set => _showSetting[1, 2, 2] = value; }
        public bool ShowSetting1_2_3 { get => _showSetting[1, 2, 3]; set => _showSetting[1, 2, 3] = value; }
        public bool ShowSetting1_3_0 { get => _showSetting[1, 3, 0]; set => _showSetting[1, 3, 0] = value; }
        public bool ShowSetting1_3_1 { get => _showSetting[1, 3, 1]; set => _showSetting[1, 3, 1] = value; }
        public bool ShowSetting1_3_2 { get => _showSetting[1, 3, 2]; set => _showSetting[1, 3, 2] = value; }
        public bool ShowSetting1_3_3 { get => _showSetting[1, 3, 3]; set => _showSetting[1, 3, 3] = value; }
        public bool ShowSetting1_4_0 { get => _showSetting[1, 4, 0]; set => _showSetting[1, 4, 0] = value; }
        public bool ShowSetting1_4_1 { get => _showSetting[1, 4, 1]; set => _showSetting[1, 4, 1] = value; }
        public bool ShowSetting1_4_2 { get => _showSetting[1, 4, 2]; set => _showSetting[1, 4, 2] = value; }
        public bool ShowSetting1_4_3 { get => _showSetting[1, 4, 3]; set => _showSetting[1, 4, 3] = value; }
        public bool ShowSetting1_5_0 { get => _showSetting[1, 5, 0]; set => _showSetting[1, 5, 0] = value; }
        public bool ShowSetting1_5_1 { get => _showSetting[1, 5, 1]; set => _showSetting[1, 5, 1] = value; }
        public bool ShowSetting1_5_2 { get => _showSetting[1, 5, 2]; set => _showSetting[1, 5, 2] = value; }
        public bool ShowSetting1_5_3 { get => _showSetting[1, 5, 3]; set => _showSetting[1, 5, 3] = value; }
        public bool ShowSetting1_6_0 { get => _showSetting[1, 6, 0]; set => _showSetting[1, 6, 0] = value; }
        public bool ShowSetting1_6_1 { get => _showSetting[1, 6, 1]; set => _showSetting[1, 6, 1] = value; }
        public bool ShowSetting1_6_2 { get => _showSetting[1, 6, 2]; set => _showSetting[1, 6, 2] = value; }
        public bool ShowSetting1_6_3 { get => _showSetting[1, 6, 3]; set => _showSetting[1, 6, 3] = value; }

        /// <summary>
        /// Row 1 slot texts. With cell (1, 3) holding 9, UpdateSchedule(8, 0, true, 7, 0, 7, 45)
        /// writes "1차 - 07:00 ~ 07:45" into Setting1_3_0. The leading number is the index plus one,
        /// and each time part is padded to two digits.
        /// </summary>
        public string Setting1_0_0 { get => _settings[1, 0, 0]; set => _settings[1, 0, 0] = value; }
        public string Setting1_0_1 { get => _settings[1, 0, 1]; set => _settings[1, 0, 1] = value; }
        public string Setting1_0_2 { get => _settings[1, 0, 2]; set => _settings[1, 0, 2] = value; }
        public string Setting1_0_3 { get => _settings[1, 0, 3]; set => _settings[1, 0, 3] = value; }
        public string Setting1_1_0 { get => _settings[1, 1, 0]; set => _settings[1, 1, 0] = value; }
        public string Setting1_1_1 { get => _settings[1, 1, 1]; set => _settings[1, 1, 1] = value; }
        public string Setting1_1_2 { get => _settings[1, 1, 2]; set => _settings[1, 1, 2] = value; }
        public string Setting1_1_3 { get => _settings[1, 1, 3]; set => _settings[1, 1, 3] = value; }
        public string Setting1_2_0 { get => _settings[1, 2, 0]; set => _settings[1, 2, 0] = value; }
        public string Setting1_2_1 { get => _settings[1, 2, 1]; set => _settings[1, 2, 1] = value; }
        public string Setting1_2_2 { get => _settings[1, 2, 2]; set => _settings[1, 2, 2] = value; }
        public string Setting1_2_3 { get => _settings[1, 2, 3]; set => _settings[1, 2, 3] = value; }
        public string Setting1_3_0 { get => _settings[1, 3, 0]; set => _settings[1, 3, 0] = value; }
        public string Setting1_3_1 { get => _settings[1, 3, 1]; set => _settings[1, 3, 1] = value; }
        public string Setting1_3_2 { get => _settings[1, 3, 2]; set => _settings[1, 3, 2] = value; }
        public string Setting1_3_3 { get => _settings[1, 3, 3]; set => _settings[1, 3, 3] = value; }
        public string Setting1_4_0 { get => _settings[1, 4, 0]; set => _settings[1, 4, 0] = value; }
        public string Setting1_4_1 { get => _settings[1, 4, 1]; set => _settings[1, 4, 1] = value; }
        public string Setting1_4_2 { get => _settings[1, 4, 2]; set => _settings[1, 4, 2] = value; }
        public string Setting1_4_3 { get => _settings[1, 4, 3]; set => _settings[1, 4, 3] = value; }
        public string Setting1_5_0 { get => _settings[1, 5, 0]; set => _settings[1, 5, 0] = value; }
        public string Setting1_5_1 { get => _settings[1, 5, 1]; set => _settings[1, 5, 1] = value; }
        public string Setting1_5_2 { get => _settings[1, 5, 2]; set => _settings[1, 5, 2] = value; }
        public string Setting1_5_3 { get => _settings[1, 5, 3]; set => _settings[1, 5, 3] = value; }
        public string Setting1_6_0 { get => _settings[1, 6, 0]; set => _settings[1, 6, 0] = value; }
        public string Setting1_6_1 { get => _settings[1, 6, 1]; set => _settings[1, 6, 1] = value; }
        public string Setting1_6_2 { get => _settings[1, 6, 2]; set => _settings[1, 6, 2] = value; }
        public string Setting1_6_3 { get => _settings[1, 6, 3]; set => _settings[1, 6, 3] = value; }

        /// <summary>
        /// Row 1 use flags. RemoveDay(1, 3) sets UseSetting1_3_0 to UseSetting1_3_3 false and
        /// raises each name, together with the matching Setting, ControlledTime and ShowSetting
        /// names of those slots.
        /// </summary>
        public bool UseSetting1_0_0 { get => _useSettings[1, 0, 0]; set => _useSettings[1, 0, 0] = value; }
        public bool UseSetting1_0_1 { get => _useSettings[1, 0, 1]; set => _useSettings[1, 0, 1] = value; }
        public bool UseSetting1_0_2 { get => _useSettings[1, 0, 2]; set => _useSettings[1, 0, 2] = value; }
        public bool UseSetting1_0_3 { get => _useSettings[1, 0, 3]; set => _useSettings[1, 0, 3] = value; }
        public bool UseSetting1_1_0 { get => _useSettings[1, 1, 0]; set => _useSettings[1, 1, 0] = value; }
        public bool UseSetting1_1_1 { get => _useSettings[1, 1, 1]; set => _useSettings[1, 1, 1] = value; }
        public bool UseSetting1_1_2 { get => _useSettings[1, 1, 2]; set => _useSettings[1, 1, 2] = value; }
        public bool UseSetting1_1_3 { get => _useSettings[1, 1, 3]; set => _useSettings[1, 1, 3] = value; }
        public bool UseSetting1_2_0 { get => _useSettings[1, 2, 0]; set => _useSettings[1, 2, 0] = value; }
        public bool UseSetting1_2_1 { get => _useSettings[1, 2, 1]; set => _useSettings[1, 2, 1] = value; }
        public bool UseSetting1_2_2 { get => _useSettings[1, 2, 2]; set => _useSettings[1, 2, 2] = value; }
        public bool UseSetting1_2_3 { get => _useSettings[1, 2, 3]; set => _useSettings[1, 2, 3] = value; }
        public bool UseSetting1_3_0 { get => _useSettings[1, 3, 0]; set => _useSettings[1, 3, 0] = value; }
        public bool UseSetting1_3_1 { get => _useSettings[1, 3, 1]; set => _useSettings[1, 3, 1] = value; }
        public bool UseSetting1_3_2 { get => _useSettings[1, 3, 2]; set => _useSettings[1, 3, 2] = value; }
        public bool UseSetting1_3_3 { get => _useSettings[1, 3, 3]; set => _useSettings[1, 3, 3] = value; }
        public bool UseSetting1_4_0 { get => _useSettings[1, 4, 0]; set => _useSettings[1, 4, 0] = value; }
        public bool UseSetting1_4_1 { get => _useSettings[1, 4, 1]; set => _useSettings[1, 4, 1] = value; }
        public bool UseSetting1_4_2 { get => _useSettings[1, 4, 2]; set => _useSettings[1, 4, 2] = value; }
        public bool UseSetting1_4_3 { get => _useSettings[1, 4, 3]; set => _useSettings[1, 4, 3] = value; }
        public bool UseSetting1_5_0 { get => _useSettings[1, 5, 0]; set => _useSettings[1, 5, 0] = value; }
        public bool UseSetting1_5_1 { get => _useSettings[1, 5, 1]; set => _useSettings[1, 5, 1] = value; }
        public bool UseSetting1_5_2 { get => _useSettings[1, 5, 2]; set => _useSettings[1, 5, 2] = value; }
        public bool UseSetting1_5_3 { get => _useSettings[1, 5, 3]; set => _useSettings[1, 5, 3] = value; }
        public bool UseSetting1_6_0 { get => _useSettings[1, 6, 0]; set => _useSettings[1, 6, 0] = value; }
        public bool UseSetting1_6_1 { get => _useSettings[1, 6, 1]; set => _useSettings[1, 6, 1] = value; }
        public bool UseSetting1_6_2 { get => _useSettings[1, 6, 2]; set => _useSettings[1, 6, 2] = value; }
        public bool UseSetting1_6_3 { get => _useSettings[1, 6, 3]; set => _useSettings[1, 6, 3] = value; }

        /// <summary>
        /// Row 1 highlights. UpdateControlledTime(1, 3, 2, true) changes only ControlledTime1_3_2.
        /// Unlike UpdateScheduleState, it leaves the other three slots of that cell and every other
        /// cell untouched.
        /// </summary>
        public bool ControlledTime1_0_0 { get => _controlledTime[1, 0, 0]; set => _controlledTime[1, 0, 0] = value; }
        public bool ControlledTime1_0_1 { get => _controlledTime[1, 0, 1]; set => _controlledTime[1, 0, 1] = value; }
        public bool ControlledTime1_0_2 { get => _controlledTime[1, 0, 2]; set => _controlledTime[1, 0, 2] = value; }
        public bool ControlledTime1_0_3 { get => _controlledTime[1, 0, 3]; set => _controlledTime[1, 0, 3] = value; }
        public bool ControlledTime1_1_0 { get => _controlledTime[1, 1, 0]; set => _controlledTime[1, 1, 0] = value; }
        public bool ControlledTime1_1_1 { get => _controlledTime[1, 1, 1]; set => _controlledTime[1, 1, 1] = value; }
        public bool ControlledTime1_1_2 { get => _controlledTime[1, 1, 2]; set => _controlledTime[1, 1, 2] = value; }
        public bool ControlledTime1_1_3 { get => _controlledTime[1, 1, 3]; set => _controlledTime[1, 1, 3] = value; }
        public bool ControlledTime1_2_0 { get => _controlledTime[1, 2, 0]; set => _controlledTime[1, 2, 0] = value; }
        public bool ControlledTime1_2_1 { get => _controlledTime[1, 2, 1]; set => _controlledTime[1, 2, 1] = value; }
        public bool ControlledTime1_2_2 { get => _controlledTime[1, 2, 2]; set => _controlledTime[1, 2, 2] = value; }
        public bool ControlledTime1_2_3 { get => _controlledTime[1, 2, 3]; set => _controlledTime[1, 2, 3] = value; }
        public bool ControlledTime1_3_0 { get => _controlledTime[1, 3, 0]; set => _controlledTime[1, 3, 0] = value; }
        public bool ControlledTime1_3_1 { get => _controlledTime[1, 3, 1]; set => _controlledTime[1, 3, 1] = value; }
        public bool ControlledTime1_3_2 { get => _controlledTime[1, 3, 2]; set => _controlledTime[1, 3, 2] = value; }
        public bool ControlledTime1_3_3 { get => _controlledTime[1, 3, 3]; set => _controlledTime[1, 3, 3] = value; }
        public bool ControlledTime1_4_0 { get => _controlledTime[1, 4, 0]; set => _controlledTime[1, 4, 0] = value; }
        public bool ControlledTime1_4_1 { get => _controlledTime[1, 4, 1]; set => _controlledTime[1, 4, 1] = value; }
        public bool ControlledTime1_4_2 { get => _controlledTime[1, 4, 2]; set => _controlledTime[1, 4, 2] = value; }
        public bool ControlledTime1_4_3 { get => _controlledTime[1, 4, 3]; set => _controlledTime[1, 4, 3] = value; }
        public bool ControlledTime1_5_0 { get => _controlledTime[1, 5, 0]; set => _controlledTime[1, 5, 0] = value; }
        public bool ControlledTime1_5_1 { get => _controlledTime[1, 5, 1]; set => _controlledTime[1, 5, 1] = value; }
        public bool ControlledTime1_5_2 { get => _controlledTime[1, 5, 2]; set => _controlledTime[1, 5, 2] = value; }
        public bool ControlledTime1_5_3 { get => _controlledTime[1, 5, 3]; set => _controlledTime[1, 5, 3] = value; }
        public bool ControlledTime1_6_0 { get => _controlledTime[1, 6, 0]; set => _controlledTime[1, 6, 0] = value; }
        public bool ControlledTime1_6_1 { get => _controlledTime[1, 6, 1]; set => _controlledTime[1, 6, 1] = value; }
        public bool ControlledTime1_6_2 { get => _controlledTime[1, 6, 2]; set => _controlledTime[1, 6, 2] = value; }
        public bool ControlledTime1_6_3 { get => _controlledTime[1, 6, 3]; set => _controlledTime[1, 6, 3] = value; }

        /// <summary>
        /// Row 2 day numbers. GetDay(2, 0) returns the same value as Day2_0, reading the array
        /// directly. A row outside 0 to 5 or a column outside 0 to 6 throws
        /// IndexOutOfRangeException there and in every method that takes row and col.
        /// </summary>
        public int Day2_0 { get => _days[2, 0]; set => _days[2, 0] = value; }
        public int Day2_1 { get => _days[2, 1]; set => _days[2, 1] = value; }
        public int Day2_2 { get => _days[2, 2]; set => _days[2, 2] = value; }
        public int Day2_3 { get => _days[2, 3]; set => _days[2, 3] = value; }
        public int Day2_4 { get => _days[2, 4]; set => _days[2, 4] = value; }
        public int Day2_5 { get => _days[2, 5]; set => _days[2, 5] = value; }
        public int Day2_6 { get => _days[2, 6]; set => _days[2, 6] = value; }

        /// <summary>
        /// Row 2 selection flags. ClearSelection called while both remembered indexes are still -1
        /// returns without touching these flags and without raising any name.
        /// </summary>
        public bool ShowSelectedDay2_0 { get => _showSelectedDays[2, 0]; set => _showSelectedDays[2, 0] = value; }
        public bool ShowSelectedDay2_1 { get => _showSelectedDays[2, 1]; set => _showSelectedDays[2, 1] = value; }
        public bool ShowSelectedDay2_2 { get => _showSelectedDays[2, 2]; set => _showSelectedDays[2, 2] = value; }
        public bool ShowSelectedDay2_3 { get => _showSelectedDays[2, 3]; set => _showSelectedDays[2, 3] = value; }
        public bool ShowSelectedDay2_4 { get => _showSelectedDays[2, 4]; set => _showSelectedDays[2, 4] = value; }
        public bool ShowSelectedDay2_5 { get => _showSelectedDays[2, 5]; set => _showSelectedDays[2, 5] = value; }
        public bool ShowSelectedDay2_6 { get => _showSelectedDays[2, 6]; set => _showSelectedDays[2, 6] = value; }

        /// <summary>
        /// Row 2 today flags. ShowToday(2, 6, true) sets only Today2_6 and raises it; other cells
        /// keep whatever the last call left them. Turning on a second cell this way therefore
        /// leaves two today flags true.
        /// </summary>
        public bool Today2_0 { get => _todays[2, 0]; set => _todays[2, 0] = value; }
        public bool Today2_1 { get => _todays[2, 1]; set => _todays[2, 1] = value; }
        public bool Today2_2 { get => _todays[2, 2]; set => _todays[2, 2] = value; }
        public bool Today2_3 { get => _todays[2, 3]; set => _todays[2, 3] = value; }
        public bool Today2_4 { get => _todays[2, 4]; set => _todays[2, 4] = value; }
        public bool Today2_5 { get => _todays[2, 5]; set => _todays[2, 5] = value; }
        public bool Today2_6 { get => _todays[2, 6]; set => _todays[2, 6] = value; }

        /// <summary>
        /// Row 2 number-visibility flags. ClearDays resets these along with the rest of the grid
        /// but raises no per-cell names. Views learn of the change only from the single Update call
        /// at its end.
        /// </summary>
        public bool ShowDays2_0 { get => _showDays[2, 0]; set => _showDays[2, 0] = value; }
        public bool ShowDays2_1 { get => _showDays[2, 1]; set => _showDays[2, 1] = value; }
        public bool ShowDays2_2 { get => _showDays[2, 2]; set => _showDays[2, 2] = value; }
        public bool ShowDays2_3 { get => _showDays[2, 3]; set => _showDays[2, 3] = value; }
        public bool ShowDays2_4 { get => _showDays[2, 4]; set => _showDays[2, 4] = value; }
        public bool ShowDays2_5 { get => _showDays[2, 5]; set => _showDays[2, 5] = value; }
        public bool ShowDays2_6 { get => _showDays[2, 6]; set => _showDays[2, 6] = value; }

        /// <summary>
        /// Row 2 slot visibility. ShowSetting2_C_S and UseSetting2_C_S are separate stores. The
        /// methods keep them equal, but these setters can make them differ, and only another method
        /// call on that slot brings them back in line.
        /// </summary>
        public bool ShowSetting2_0_0 { get => _showSetting[2, 0, 0]; set => _showSetting[2, 0, 0] = value; }
        public bool ShowSetting2_0_1 { get => _showSetting[2, 0, 1]; set => _showSetting[2, 0, 1] = value; }
        public bool ShowSetting2_0_2 { get => _showSetting[2, 0, 2]; set => _showSetting[2, 0, 2] = value; }
        public bool ShowSetting2_0_3 { get => _showSetting[2, 0, 3]; set => _showSetting[2, 0, 3] = value; }
        public bool ShowSetting2_1_0 { get => _showSetting[2, 1, 0]; set => _showSetting[2, 1, 0] = value; }
        public bool ShowSetting2_1_1 { get => _showSetting[2, 1, 1]; set => _showSetting[2, 1, 1] = value; }
        public bool ShowSetting2_1_2 { get => _showSetting[2, 1, 2]; set => _showSetting[2, 1, 2] = value; }
        public bool ShowSetting2_1_3 { get => _showSetting[2, 1, 3]; set => _showSetting[2, 1, 3] = value; }
        public bool ShowSetting2_2_0 { get => _showSetting[2, 2, 0]; set => _showSetting[2, 2, 0] = value; }
        public bool ShowSetting2_2_1 { get => _showSetting[2, 2, 1]; set => _showSetting[2, 2, 1] = value; }
        public bool ShowSetting2_2_2 { get => _showSetting[2, 2, 2]; set => _showSetting[2, 2, 2] = value; }
        public bool ShowSetting2_2_3 { get => _showSetting[2, 2, 3]; set => _showSetting[2, 2, 3] = value; }
        public bool ShowSetting2_3_0 { get => _showSetting[2, 3, 0]; set => _showSetting[2, 3, 0] = value; }
        public bool ShowSetting2_3_1 { get => _showSetting[2, 3, 1]; set => _showSetting[2, 3, 1] = value; }
        public bool ShowSetting2_3_2 { get => _showSetting[2, 3, 2]; set => _showSetting[2, 3, 2] = value; }
        public bool ShowSetting2_3_3 { get => _showSetting[2, 3, 3]; set => _showSetting[2, 3, 3] = value; }
        public bool ShowSetting2_4_0 { get => _showSetting[2, 4, 0]; set => _showSetting[2, 4, 0] = value; }
        public bool ShowSetting2_4_1 { get => _showSetting[2, 4, 1]; set => _showSetting[2, 4, 1] = value; }
        public bool ShowSetting2_4_2 { get => _showSetting[2, 4, 2]; set => _showSetting[2, 4, 2] = value; }
        public bool ShowSetting2_4_3 { get => _showSetting[2, 4, 3]; set => _showSetting[2, 4, 3] = value; }
        public bool ShowSetting2_5_0 { get => _showSetting[2, 5, 0]; set => _showSetting[2, 5, 0] = value; }
        public bool ShowSetting2_5_1 { get => _showSetting[2, 5, 1]; set => _showSetting[2, 5, 1] = value; }
        public bool ShowSetting2_5_2 { get => _showSetting[2, 5, 2]; set => _showSetting[2, 5, 2] = value; }
        public bool ShowSetting2_5_3 { get => _showSetting[2, 5, 3]; set => _showSetting[2, 5, 3] = value; }
        public bool ShowSetting2_6_0 { get => _showSetting[2, 6, 0]; set => _showSetting[2, 6, 0] = value; }
        public bool ShowSetting2_6_1 { get => _showSetting[2, 6, 1]; set => _showSetting[2, 6, 1] = value; }
        public bool ShowSetting2_6_2 { get => _showSetting[2, 6, 2]; set => _showSetting[2, 6, 2] = value; }
        public bool ShowSetting2_6_3 { get => _showSetting[2, 6, 3]; set => _showSetting[2, 6, 3] = value; }

        /// <summary>
        /// Row 2 slot texts. UpdateSchedule stops at the first cell whose number matches, scanning
        /// row 0 before row 1 and so on. A text therefore lands in row 2 only when no earlier row
        /// holds the same day number.
        /// </summary>
        public string Setting2_0_0 { get => _settings[2, 0, 0]; set => _settings[2, 0, 0] = value; }
        public string Setting2_0_1 { get => _settings[2, 0, 1]; set => _settings[2, 0, 1] = value; }
        public string Setting2_0_2 { get => _settings[2, 0, 2]; set => _settings[2, 0, 2] = value; }
        public string Setting2_0_3 { get => _settings[2, 0, 3]; set => _settings[2, 0, 3] = value; }
        public string Setting2_1_0 { get => _settings[2, 1, 0]; set => _settings[2, 1, 0] = value; }
        public string Setting2_1_1 { get => _settings[2, 1, 1]; set => _settings[2, 1, 1] = value; }
        public string Setting2_1_2 { get => _settings[2, 1, 2]; set => _settings[2, 1, 2] = value; }
        public string Setting2_1_3 { get => _settings[2, 1, 3]; set => _settings[2, 1, 3] = value; }
        public string Setting2_2_0 { get => _settings[2, 2, 0]; set => _settings[2, 2, 0] = value; }
        public string Setting2_2_1 { get => _settings[2, 2, 1]; set => _settings[2, 2, 1] = value; }
        public string Setting2_2_2 { get => _settings[2, 2, 2]; set => _settings[2, 2, 2] = value; }
        public string Setting2_2_3 { get => _settings[2, 2, 3]; set => _settings[2, 2, 3] = value; }
        public string Setting2_3_0 { get => _settings[2, 3, 0]; set => _settings[2, 3, 0] = value; }
        public string Setting2_3_1 { get => _settings[2, 3, 1]; set => _settings[2, 3, 1] = value; }
        public string Setting2_3_2 { get => _settings[2, 3, 2]; set => _settings[2, 3, 2] = value; }
        public string Setting2_3_3 { get => _settings[2, 3, 3]; set => _settings[2, 3, 3] = value; }
        public string Setting2_4_0 { get => _settings[2, 4, 0]; set => _settings[2, 4, 0] = value; }
        public string Setting2_4_1 { get => _settings[2, 4, 1]; set => _settings[2, 4, 1] = value; }
        public string Setting2_4_2 { get => _settings[2, 4, 2]; set => _settings[2, 4, 2] = value; }
        public string Setting2_4_3 { get => _settings[2, 4, 3]; set => _settings[2, 4, 3] = value; }
        public string Setting2_5_0 { get => _settings[2, 5, 0]; set => _settings[2, 5, 0] = value; }
        public string Setting2_5_1 { get => _settings[2, 5, 1]; set => _settings[2, 5, 1] = value; }
        public string Setting2_5_2 { get => _settings[2, 5, 2]; set => _settings[2, 5, 2] = value; }
        public string Setting2_5_3 { get => _settings[2, 5, 3]; set => _settings[2, 5, 3] = value; }
        public string Setting2_6_0 { get => _settings[2, 6, 0]; set => _settings[2, 6, 0] = value; }
        public string Setting2_6_1 { get => _settings[2, 6, 1]; set => _settings[2, 6, 1] = value; }
        public string Setting2_6_2 { get => _settings[2, 6, 2]; set => _settings[2, 6, 2] = value; }
        public string Setting2_6_3 { get => _settings[2, 6, 3]; set => _settings[2, 6, 3] = value; }

        /// <summary>
        /// Row 2 use flags. UpdateSchedule stores the flag first and then reads it back to choose
        /// its ShowSetting branch, so ShowSetting2_C_S ends up equal to UseSetting2_C_S.
        /// </summary>
        public bool UseSetting2_0_0 { get => _useSettings[2, 0, 0]; set => _useSettings[2, 0, 0] = value; }
        public bool UseSetting2_0_1 { get => _useSettings[2, 0, 1]; set => _useSettings[2, 0, 1] = value; }
        public bool UseSetting2_0_2 { get => _useSettings[2, 0, 2]; set => _useSettings[2, 0, 2] = value; }
        public bool UseSetting2_0_3 { get => _useSettings[2, 0, 3]; set => _useSettings[2, 0, 3] = value; }
        public bool UseSetting2_1_0 { get => _useSettings[2, 1, 0]; set => _useSettings[2, 1, 0] = value; }
        public bool UseSetting2_1_1 { get => _useSettings[2, 1, 1]; set => _useSettings[2, 1, 1] = value; }
        public bool UseSetting2_1_2 { get => _useSettings[2, 1, 2]; set => _useSettings[2, 1, 2] = value; }
        public bool UseSetting2_1_3 { get => _useSettings[2, 1, 3]; set => _useSettings[2, 1, 3] = value; }
        public bool UseSetting2_2_0 { get => _useSettings[2, 2, 0]; set => _useSettings[2, 2, 0] = value; }
        public bool UseSetting2_2_1 { get => _useSettings[2, 2, 1]; set => _useSettings[2, 2, 1] = value; }
        public bool UseSetting2_2_2 { get => _useSettings[2, 2, 2]; set => _useSettings[2, 2, 2] = value; }
        public bool UseSetting2_2_3 { get => _useSettings[2, 2, 3]; set => _useSettings[2, 2, 3] = value; }
        public bool UseSetting2_3_0 { get => _useSettings[2, 3, 0]; set => _useSettings[2, 3, 0] = value; }
        public bool UseSetting2_3_1 { get => _useSettings[2, 3, 1]; set => _useSettings[2, 3, 1] = value; }
        public bool UseSetting2_3_2 { get => _useSettings[2, 3, 2]; set => _useSettings[2, 3, 2] = value; }
        public bool UseSetting2_3_3 { get => _useSettings[2, 3, 3]; set => _useSettings[2, 3, 3] = value; }
        public bool UseSetting2_4_0 { get => _useSettings[2, 4, 0]; set => _useSettings[2, 4, 0] = value; }
        public bool UseSetting2_4_1 { get => _useSettings[2, 4, 1]; set => _useSettings[2, 4, 1] = value; }
        public bool UseSetting2_4_2 { get => _useSettings[2, 4, 2]; set => _useSettings[2, 4, 2] = value; }
        public bool UseSetting2_4_3 { get => _useSettings[2, 4, 3]; set => _useSettings[2, 4, 3] = value; }
        public bool UseSetting2_5_0 { get => _useSettings[2, 5, 0]; set => _useSettings[2, 5, 0] = value; }
        public bool UseSetting2_5_1 { get => _useSettings[2, 5, 1]; set => _useSettings[2, 5, 1] = value; }
        public bool UseSetting2_5_2 { get => _useSettings[2, 5, 2]; set => _useSettings[2, 5, 2] = value; }
        public bool UseSetting2_5_3 { get => _useSettings[2, 5, 3]; set => _useSettings[2, 5, 3] = value; }
        public bool UseSetting2_6_0 { get => _useSettings[2, 6, 0]; set => _useSettings[2, 6, 0] = value; }
        public bool UseSetting2_6_1 { get => _useSettings[2, 6, 1]; set => _useSettings[2, 6, 1] = value; }
        public bool UseSetting2_6_2 { get => _useSettings[2, 6, 2]; set => _useSettings[2, 6, 2] = value; }
        public bool UseSetting2_6_3 { get => _useSettings[2, 6, 3]; set => _useSettings[2, 6, 3] = value; }

        /// <summary>
        /// Row 2 highlights. In UpdateScheduleState(day, idx), a cell here holding 0 is skipped
        /// entirely and keeps any earlier highlight. A cell holding some other positive number is
        /// reset to all four false.
        /// </summary>
        public bool ControlledTime2_0_0 { get => _controlledTime[2, 0, 0]; set => _controlledTime[2, 0, 0] = value; }
        public bool ControlledTime2_0_1 { get => _controlledTime[2, 0, 1]; set => _controlledTime[2, 0, 1] = value; }
        public bool ControlledTime2_0_2 { get => _controlledTime[2, 0, 2]; set => _controlledTime[2, 0, 2] = value; }
        public bool ControlledTime2_0_3 { get => _controlledTime[2, 0, 3]; set => _controlledTime[2, 0, 3] = value; }
        public bool ControlledTime2_1_0 { get => _controlledTime[2, 1, 0]; set => _controlledTime[2, 1, 0] = value; }
        public bool ControlledTime2_1_1 { get => _controlledTime[2, 1, 1]; set => _controlledTime[2, 1, 1] = value; }
        public bool ControlledTime2_1_2 { get => _controlledTime[2, 1, 2]; set => _controlledTime[2, 1, 2] = value; }
        public bool ControlledTime2_1_3 { get => _controlledTime[2, 1, 3]; set => _controlledTime[2, 1, 3] = value; }
        public bool ControlledTime2_2_0 { get => _controlledTime[2, 2, 0]; set => _controlledTime[2, 2, 0] = value; }
        public bool ControlledTime2_2_1 { get => _controlledTime[2, 2, 1]; set => _controlledTime[2, 2, 1] = value; }
        public bool ControlledTime2_2_2 { get => _controlledTime[2, 2, 2]; set => _controlledTime[2, 2, 2] = value; }
        public bool ControlledTime2_2_3 { get => _controlledTime[2, 2, 3]; set => _controlledTime[2, 2, 3] = value; }
        public bool ControlledTime2_3_0 { get => _controlledTime[2, 3, 0]; set => _controlledTime[2, 3, 0] = value; }
        public bool ControlledTime2_3_1 { get => _controlledTime[2, 3, 1]; set => _controlledTime[2, 3, 1] = value; }
        public bool ControlledTime2_3_2 { get => _controlledTime[2, 3, 2]; set => _controlledTime[2, 3, 2] = value; }
        public bool ControlledTime2_3_3 { get => _controlledTime[2, 3, 3]; set => _controlledTime[2, 3, 3] = value; }
        public bool ControlledTime2_4_0 { get => _controlledTime[2, 4, 0]; set => _controlledTime[2, 4, 0] = value; }
        public bool ControlledTime2_4_1 { get => _controlledTime[2, 4, 1]; set => _controlledTime[2, 4, 1] = value; }
        public bool ControlledTime2_4_2 { get => _controlledTime[2, 4, 2]; set => _controlledTime[2, 4, 2] = value; }
        public bool ControlledTime2_4_3 { get => _controlledTime[2, 4, 3]; set => _controlledTime[2, 4, 3] = value; }
        public bool ControlledTime2_5_0 { get => _controlledTime[2, 5, 0]; set => _controlledTime[2, 5, 0] = value; }
        public bool ControlledTime2_5_1 { get => _controlledTime[2, 5, 1]; set => _controlledTime[2, 5, 1] = value; }
        public bool ControlledTime2_5_2 { get => _controlledTime[2, 5, 2]; set => _controlledTime[2, 5, 2] = value; }
        public bool ControlledTime2_5_3 { get => _controlledTime[2, 5, 3]; set => _controlledTime[2, 5, 3] = value; }
        public bool ControlledTime2_6_0 { get => _controlledTime[2, 6, 0]; set => _controlledTime[2, 6, 0] = value; }
        public bool ControlledTime2_6_1 { get => _controlledTime[2, 6, 1]; set => _controlledTime[2, 6, 1] = value; }
        public bool ControlledTime2_6_2 { get => _controlledTime[2, 6, 2]; set => _controlledTime[2, 6, 2] = value; }
        public bool ControlledTime2_6_3 { get => _controlledTime[2, 6, 3]; set => _controlledTime[2, 6, 3] = value; }

        /// <summary>
        /// Row 3 day numbers. ShowToday, UpdateSchedule and UpdateScheduleState turn each number
        /// into a string and compare it with the target's string. This matches exactly when the
        /// integers are equal: 18 matches "18" but not "8" or "180".
        /// </summary>
        public int Day3_0 { get => _days[3, 0]; set => _days[3, 0] = value; }
        public int Day3_1 { get => _days[3, 1]; set => _days[3, 1] = value; }
        public int Day3_2 { get => _days[3, 2]; set => _days[3, 2] = value; }
        public int Day3_3 { get => _days[3, 3]; set => _days[3, 3] = value; }
        public int Day3_4 { get => _days[3, 4]; set => _days[3, 4] = value; }
        public int Day3_5 { get => _days[3, 5]; set => _days[3, 5] = value; }
        public int Day3_6 { get => _days[3, 6]; set => _days[3, 6] = value; }

        /// <summary>
        /// Row 3 selection flags. SelectedDay(3, 2) on the cell already selected first clears it
        /// and raises its name, then sets it again and raises the name a second time. The flag ends
        /// up true.
        /// </summary>
        public bool ShowSelectedDay3_0 { get => _showSelectedDays[3, 0]; set => _showSelectedDays[3, 0] = value; }
        public bool ShowSelectedDay3_1 { get => _showSelectedDays[3, 1]; set => _showSelectedDays[3, 1] = value; }
        public bool ShowSelectedDay3_2 { get => _showSelectedDays[3, 2]; set => _showSelectedDays[3, 2] = value; }
        public bool ShowSelectedDay3_3 { get => _showSelectedDays[3, 3]; set => _showSelectedDays[3, 3] = value; }
        public bool ShowSelectedDay3_4 { get => _showSelectedDays[3, 4]; set => _showSelectedDays[3, 4] = value; }
        public bool ShowSelectedDay3_5 { get => _showSelectedDays[3, 5]; set => _showSelectedDays[3, 5] = value; }
        public bool ShowSelectedDay3_6 { get => _showSelectedDays[3, 6]; set => _showSelectedDays[3, 6] = value; }

        /// <summary>
        /// Row 3 today flags. If ShowToday(int) receives a number that appears in two cells, it
        /// marks both. Given 0, it marks every unnumbered cell, since those hold 0.
        /// </summary>
        public bool Today3_0 { get => _todays[3, 0]; set => _todays[3, 0] = value; }
        public bool Today3_1 { get => _todays[3, 1]; set => _todays[3, 1] = value; }
        public bool Today3_2 { get => _todays[3, 2]; set => _todays[3, 2] = value; }
        public bool Today3_3 { get => _todays[3, 3]; set => _todays[3, 3] = value; }
        public bool Today3_4 { get => _todays[3, 4]; set => _todays[3, 4] = value; }
        public bool Today3_5 { get => _todays[3, 5]; set => _todays[3, 5] = value; }
        public bool Today3_6 { get => _todays[3, 6]; set => _todays[3, 6] = value; }

        /// <summary>
        /// Row 3 number-visibility flags. SetDayNumber(3, 4, 0) still sets ShowDays3_4 true,
        /// because the method does not check the number it stores.
        /// </summary>
        public bool ShowDays3_0 { get => _showDays[3, 0]; set => _showDays[3, 0] = value; }
        public bool ShowDays3_1 { get => _showDays[3, 1]; set => _showDays[3, 1] = value; }
        public bool ShowDays3_2 { get => _showDays[3, 2]; set => _showDays[3, 2] = value; }
        public bool ShowDays3_3 { get => _showDays[3, 3]; set => _showDays[3, 3] = value; }
        public bool ShowDays3_4 { get => _showDays[3, 4]; set => _showDays[3, 4] = value; }
        public bool ShowDays3_5 { get => _showDays[3, 5]; set => _showDays[3, 5] = value; }
        public bool ShowDays3_6 { get => _showDays[3, 6]; set => _showDays[3, 6] = value; }

        /// <summary>
        /// Row 3 slot visibility, following the pattern ShowSetting{row}_{col}_{slot}.
        /// SetScheduleSetting(3, 4, 1, text, true) sets ShowSetting3_4_1 true by coordinates, with
        /// no day-number lookup.
        /// </summary>
        public bool ShowSetting3_0_0 { get => _showSetting[3, 0, 0]; set => _showSetting[3, 0, 0] = value; }
        public bool ShowSetting3_0_1 { get => _showSetting[3, 0, 1]; set => _showSetting[3, 0, 1] = value; }
        public bool ShowSetting3_0_2 { get => _showSetting[3, 0, 2]; set => _showSetting[3, 0, 2] = value; }
        public bool ShowSetting3_0_3 { get => _showSetting[3, 0, 3]; set => _showSetting[3, 0, 3] = value; }
        public bool ShowSetting3_1_0 { get => _showSetting[3, 1, 0]; set => _showSetting[3, 1, 0] = value; }
        public bool ShowSetting3_1_1 { get => _showSetting[3, 1, 1]; set => _showSetting[3, 1, 1] = value; }
        public bool ShowSetting3_1_2 { get => _showSetting[3, 1, 2]; set => _showSetting[3, 1, 2] = value; }
        public bool ShowSetting3_1_3 { get => _showSetting[3, 1, 3]; set => _showSetting[3, 1, 3] = value; }
        public bool ShowSetting3_2_0 { get => _showSetting[3, 2, 0]; set => _showSetting[3, 2, 0] = value; }
        public bool ShowSetting3_2_1 { get => _showSetting[3, 2, 1]; set => _showSetting[3, 2, 1] = value; }
        public bool ShowSetting3_2_2 { get => _showSetting[3, 2, 2]; set => _showSetting[3, 2, 2] = value; }
        public bool ShowSetting3_2_3 { get => _showSetting[3, 2, 3]; set => _showSetting[3, 2, 3] = value; }
        public bool ShowSetting3_3_0 { get => _showSetting[3, 3, 0]; set => _showSetting[3, 3, 0] = value; }
        public bool ShowSetting3_3_1 { get => _showSetting[3, 3, 1]; set => _showSetting[3, 3, 1] = value; }
        public bool ShowSetting3_3_2 { get => _showSetting[3, 3, 2]; set => _showSetting[3, 3, 2] = value; }
        public bool ShowSetting3_3_3 { get => _showSetting[3, 3, 3]; set => _showSetting[3, 3, 3] = value; }
        public bool ShowSetting3_4_0 { get => _showSetting[3, 4, 0]; set => _showSetting[3, 4, 0] = value; }
        public bool ShowSetting3_4_1 { get => _showSetting[3, 4, 1]; set => _showSetting[3, 4, 1] = value; }
        public bool ShowSetting3_4_2 { get => _showSetting[3, 4, 2]; set => _showSetting[3, 4, 2] = value; }
        public bool ShowSetting3_4_3 { get => _showSetting[3, 4, 3]; set => _showSetting[3, 4, 3] = value; }
        public bool ShowSetting3_5_0 { get => _showSetting[3, 5, 0]; set => _showSetting[3, 5, 0] = value; }
        public bool ShowSetting3_5_1 { get => _showSetting[3, 5, 1]; set => _showSetting[3, 5, 1] = value; }
        public bool ShowSetting3_5_2 { get => _showSetting[3, 5, 2]; set => _showSetting[3, 5, 2] = value; }
        public bool ShowSetting3_5_3 { get => _showSetting[3, 5, 3]; set => _showSetting[3, 5, 3] = value; }
        public bool ShowSetting3_6_0 { get => _showSetting[3, 6, 0]; set => _showSetting[3, 6, 0] = value; }
        public bool ShowSetting3_6_1 { get => _showSetting[3, 6, 1]; set => _showSetting[3, 6, 1] = value; }
        public bool ShowSetting3_6_2 { get => _showSetting[3, 6, 2]; set => _showSetting[3, 6, 2] = value; }
        public bool ShowSetting3_6_3 { get => _showSetting[3, 6, 3]; set => _showSetting[3, 6, 3] = value; }

        /// <summary>
        /// Row 3 slot texts. SetScheduleSetting stores its string as given, including null or text
        /// in any format. UpdateSchedule, by contrast, always composes the fixed time-range
        /// pattern.
        /// </summary>
        public string Setting3_0_0 { get => _settings[3, 0, 0]; set => _settings[3, 0, 0] = value; }
        public string Setting3_0_1 { get => _settings[3, 0, 1]; set => _settings[3, 0, 1] = value; }
        public string Setting3_0_2 { get => _settings[3, 0, 2]; set => _settings[3, 0, 2] = value; }
        public string Setting3_0_3 { get => _settings[3, 0, 3]; set => _settings[3, 0, 3] = value; }
        public string Setting3_1_0 { get => _settings[3, 1, 0]; set => _settings[3, 1, 0] = value; }
        public string Setting3_1_1 { get => _settings[3, 1, 1]; set => _settings[3, 1, 1] = value; }
        public string Setting3_1_2 { get => _settings[3, 1, 2]; set => _settings[3, 1, 2] = value; }
        public string Setting3_1_3 { get => _settings[3, 1, 3]; set => _settings[3, 1, 3] = value; }
        public string Setting3_2_0 { get => _settings[3, 2, 0]; set => _settings[3, 2, 0] = value; }
        public string Setting3_2_1 { get => _settings[3, 2, 1]; set => _settings[3, 2, 1] = value; }
        public string Setting3_2_2 { get => _settings[3, 2, 2]; set => _settings[3, 2, 2] = value; }
        public string Setting3_2_3 { get => _settings[3, 2, 3]; set => _settings[3, 2, 3] = value; }
        public string Setting3_3_0 { get => _settings[3, 3, 0]; set => _settings[3, 3, 0] = value; }
        public string Setting3_3_1 { get => _settings[3, 3, 1]; set => _settings[3, 3, 1] = value; }
        public string Setting3_3_2 { get => _settings[3, 3, 2]; set => _settings[3, 3, 2] = value; }
        public string Setting3_3_3 { get => _settings[3, 3, 3]; set => _settings[3, 3, 3] = value; }
        public string Setting3_4_0 { get => _settings[3, 4, 0]; set => _settings[3, 4, 0] = value; }
        public string Setting3_4_1 { get => _settings[3, 4, 1]; set => _settings[3, 4, 1] = value; }
        public string Setting3_4_2 { get => _settings[3, 4, 2]; set => _settings[3, 4, 2] = value; }
        public string Setting3_4_3 { get => _settings[3, 4, 3]; set => _settings[3, 4, 3] = value; }
        public string Setting3_5_0 { get => _settings[3, 5, 0]; set => _settings[3, 5, 0] = value; }
        public string Setting3_5_1 { get => _settings[3, 5, 1]; set => _settings[3, 5, 1] = value; }
        public string Setting3_5_2 { get => _settings[3, 5, 2]; set => _settings[3, 5, 2] = value; }
        public string Setting3_5_3 { get => _settings[3, 5, 3]; set => _settings[3, 5, 3] = value; }
        public string Setting3_6_0 { get => _settings[3, 6, 0]; set => _settings[3, 6, 0] = value; }
        public string Setting3_6_1 { get => _settings[3, 6, 1]; set => _settings[3, 6, 1] = value; }
        public string Setting3_6_2 { get => _settings[3, 6, 2]; set => _settings[3, 6, 2] = value; }
        public string Setting3_6_3 { get => _settings[3, 6, 3]; set => _settings[3, 6, 3] = value; }

        /// <summary>
        /// Row 3 use flags. ClearSettings resets these for every cell and slot without any
        /// per-property notification, relying on Update to refresh the bindings.
        /// </summary>
        public bool UseSetting3_0_0 { get => _useSettings[3, 0, 0]; set => _useSettings[3, 0, 0] = value; }
        public bool UseSetting3_0_1 { get => _useSettings[3, 0, 1]; set => _useSettings[3, 0, 1] = value; }
        public bool UseSetting3_0_2 { get => _useSettings[3, 0, 2]; set => _useSettings[3, 0, 2] = value; }
        public bool UseSetting3_0_3 { get => _useSettings[3, 0, 3]; set => _useSettings[3, 0, 3] = value; }
        public bool UseSetting3_1_0 { get => _useSettings[3, 1, 0]; set => _useSettings[3, 1, 0] = value; }
        public bool UseSetting3_1_1 { get => _useSettings[3, 1, 1]; set => _useSettings[3, 1, 1] = value; }
        public bool UseSetting3_1_2 { get => _useSettings[3, 1, 2]; set => _useSettings[3, 1, 2] = value; }
        public bool UseSetting3_1_3 { get => _useSettings[3, 1, 3]; set => _useSettings[3, 1, 3] = value; }
        public bool UseSetting3_2_0 { get => _useSettings[3, 2, 0]; set => _useSettings[3, 2, 0] = value; }
        public bool UseSetting3_2_1 { get => _useSettings[3, 2, 1]; set => _useSettings[3, 2, 1] = value; }
        public bool UseSetting3_2_2 { get => _useSettings[3, 2, 2]; set => _useSettings[3, 2, 2] = value; }
        public bool UseSetting3_2_3 { get => _useSettings[3, 2, 3]; set => _useSettings[3, 2, 3] = value; }
        public bool UseSetting3_3_0 { get => _useSettings[3, 3, 0]; set => _useSettings[3, 3, 0] = value; }
        public bool UseSetting3_3_1 { get => _useSettings[3, 3, 1]; set => _useSettings[3, 3, 1] = value; }
        public bool UseSetting3_3_2 { get => _useSettings[3, 3, 2]; set => _useSettings[3, 3, 2] = value; }
        public bool UseSetting3_3_3 { get => _useSettings[3, 3, 3]; set => _useSettings[3, 3, 3] = value; }
        public bool UseSetting3_4_0 { get => _useSettings[3, 4, 0]; set => _useSettings[3, 4, 0] = value; }
        public bool UseSetting3_4_1 { get => _useSettings[3, 4, 1]; set => _useSettings[3, 4, 1] = value; }
        public bool UseSetting3_4_2 { get => _useSettings[3, 4, 2]; set => _useSettings[3, 4, 2] = value; }
        public bool UseSetting3_4_3 { get => _useSettings[3, 4, 3]; set => _useSettings[3, 4, 3] = value; }
        public bool UseSetting3_5_0 { get => _useSettings[3, 5, 0]; set => _useSettings[3, 5, 0] = value; }
        public bool UseSetting3_5_1 { get => _useSettings[3, 5, 1]; set => _useSettings[3, 5, 1] = value; }
        public bool UseSetting3_5_2 { get => _useSettings[3, 5, 2]; set => _useSettings[3, 5, 2] = value; }
        public bool UseSetting3_5_3 { get => _useSettings[3, 5, 3]; set => _useSettings[3, 5, 3] = value; }
        public bool UseSetting3_6_0 { get => _useSettings[3, 6, 0]; set => _useSettings[3, 6, 0] = value; }
        public bool UseSetting3_6_1 { get => _useSettings[3, 6, 1]; set => _useSettings[3, 6, 1] = value; }
        public bool UseSetting3_6_2 { get => _useSettings[3, 6, 2]; set => _useSettings[3, 6, 2] = value; }
        public bool UseSetting3_6_3 { get => _useSettings[3, 6, 3]; set => _useSettings[3, 6, 3] = value; }

        /// <summary>
        /// Row 3 highlights. If cell (3, 4) holds 18, UpdateScheduleState(18, 1) sets
        /// ControlledTime3_4_1 true and slots 0, 2 and 3 false. Each of the four writes raises its
        /// own name.
        /// </summary>
        public bool ControlledTime3_0_0 { get => _controlledTime[3, 0, 0]; set => _controlledTime[3, 0, 0] = value; }
        public bool ControlledTime3_0_1 { get => _controlledTime[3, 0, 1]; set => _controlledTime[3, 0, 1] = value; }
        public bool ControlledTime3_0_2 { get => _controlledTime[3, 0, 2]; set => _controlledTime[3, 0, 2] = value; }
        public bool ControlledTime3_0_3 { get => _controlledTime[3, 0, 3]; set => _controlledTime[3, 0, 3] = value; }
        public bool ControlledTime3_1_0 { get => _controlledTime[3, 1, 0]; set => _controlledTime[3, 1, 0] = value; }
        public bool ControlledTime3_1_1 { get => _controlledTime[3, 1, 1]; set => _controlledTime[3, 1, 1] = value; }
        public bool ControlledTime3_1_2 { get => _controlledTime[3, 1, 2]; set => _controlledTime[3, 1, 2] = value; }
        public bool ControlledTime3_1_3 { get => _controlledTime[3, 1, 3]; set => _controlledTime[3, 1, 3] = value; }
        public bool ControlledTime3_2_0 { get => _controlledTime[3, 2, 0]; set => _controlledTime[3, 2, 0] = value; }
        public bool ControlledTime3_2_1 { get => _controlledTime[3, 2, 1]; set => _controlledTime[3, 2, 1] = value; }
        public bool ControlledTime3_2_2 { get => _controlledTime[3, 2, 2]; set => _controlledTime[3, 2, 2] = value; }
        public bool ControlledTime3_2_3 { get => _controlledTime[3, 2, 3]; set => _controlledTime[3, 2, 3] = value; }
        public bool ControlledTime3_3_0 { get => _controlledTime[3, 3, 0]; set => _controlledTime[3, 3, 0] = value; }
        public bool ControlledTime3_3_1 { get => _controlledTime[3, 3, 1]; set => _controlledTime[3, 3, 1] = value; }
        public bool ControlledTime3_3_2 { get => _controlledTime[3, 3, 2]; set => _controlledTime[3, 3, 2] = value; }
        public bool ControlledTime3_3_3 { get => _controlledTime[3, 3, 3]; set => _controlledTime[3, 3, 3] = value; }
        public bool ControlledTime3_4_0 { get => _controlledTime[3, 4, 0]; set => _controlledTime[3, 4, 0] = value; }
        public bool ControlledTime3_4_1 { get => _controlledTime[3, 4, 1]; set => _controlledTime[3, 4, 1] = value; }
        public bool ControlledTime3_4_2 { get => _controlledTime[3, 4, 2]; set => _controlledTime[3, 4, 2] = value; }
        public bool ControlledTime3_4_3 { get => _controlledTime[3, 4, 3]; set => _controlledTime[3, 4, 3] = value; }
        public bool ControlledTime3_5_0 { get => _controlledTime[3, 5, 0]; set => _controlledTime[3, 5, 0] = value; }
        public bool ControlledTime3_5_1 { get => _controlledTime[3, 5, 1]; set => _controlledTime[3, 5, 1] = value; }
        public bool ControlledTime3_5_2 { get => _controlledTime[3, 5, 2]; set => _controlledTime[3, 5, 2] = value; }
        public bool ControlledTime3_5_3 { get => _controlledTime[3, 5, 3]; set => _controlledTime[3, 5, 3] = value; }
        public bool ControlledTime3_6_0 { get => _controlledTime[3, 6, 0]; set => _controlledTime[3, 6, 0] = value; }
        public bool ControlledTime3_6_1 { get => _controlledTime[3, 6, 1]; set => _controlledTime[3, 6, 1] = value; }
        public bool ControlledTime3_6_2 { get => _controlledTime[3, 6, 2]; set => _controlledTime[3, 6, 2] = value; }
        public bool ControlledTime3_6_3 { get => _controlledTime[3, 6, 3]; set => _controlledTime[3, 6, 3] = value; }


        /// <summary>
        /// Row 4 day numbers. The loops in ClearDays, ShowToday and the two search methods run w
        /// from 0 to 5 on the outside and d from 0 to 6 inside. Cells in this row are reached only
        /// after all 28 cells of rows 0 to 3.
        /// </summary>
        public int Day4_0 { get => _days[4, 0]; set => _days[4, 0] = value; }
        public int Day4_1 { get => _days[4, 1]; set => _days[4, 1] = value; }
        public int Day4_2 { get => _days[4, 2]; set => _days[4, 2] = value; }
        public int Day4_3 { get => _days[4, 3]; set => _days[4, 3] = value; }
        public int Day4_4 { get => _days[4, 4]; set => _days[4, 4] = value; }
        public int Day4_5 { get => _days[4, 5]; set => _days[4, 5] = value; }
        public int Day4_6 { get => _days[4, 6]; set => _days[4, 6] = value; }

        /// <summary>
        /// Row 4 selection flags. ClearDays touches neither _showSelectedDays nor the remembered
        /// indexes. A cell selected here keeps its highlight after the grid is cleared and
        /// renumbered.
        /// </summary>
        public bool ShowSelectedDay4_0 { get => _showSelectedDays[4, 0]; set => _showSelectedDays[4, 0] = value; }
        public bool ShowSelectedDay4_1 { get => _showSelectedDays[4, 1]; set => _showSelectedDays[4, 1] = value; }
        public bool ShowSelectedDay4_2 { get => _showSelectedDays[4, 2]; set => _showSelectedDays[4, 2] = value; }
        public bool ShowSelectedDay4_3 { get => _showSelectedDays[4, 3]; set => _showSelectedDays[4, 3] = value; }
        public bool ShowSelectedDay4_4 { get => _showSelectedDays[4, 4]; set => _showSelectedDays[4, 4] = value; }
        public bool ShowSelectedDay4_5 { get => _showSelectedDays[4, 5]; set => _showSelectedDays[4, 5] = value; }
        public bool ShowSelectedDay4_6 { get => _showSelectedDays[4, 6]; set => _showSelectedDays[4, 6] = value; }

        /// <summary>
        /// Row 4 today flags. Update only raises a notification and changes no value; these flags
        /// change only through ShowToday or ClearDays.
        /// </summary>
        public bool Today4_0 { get => _todays[4, 0]; set => _todays[4, 0] = value; }
        public bool Today4_1 { get => _todays[4, 1]; set => _todays[4, 1] = value; }
        public bool Today4_2 { get => _todays[4, 2]; set => _todays[4, 2] = value; }
        public bool Today4_3 { get => _todays[4, 3]; set => _todays[4, 3] = value; }
        public bool Today4_4 { get => _todays[4, 4]; set => _todays[4, 4] = value; }
        public bool Today4_5 { get => _todays[4, 5]; set => _todays[4, 5] = value; }
        public bool Today4_6 { get => _todays[4, 6]; set => _todays[4, 6] = value; }

        /// <summary>
        /// Row 4 number-visibility flags. A new instance starts with all 42 of these flags false,
        /// since a bool array starts zeroed, until SetDayNumber runs for a cell.
        /// </summary>
        public bool ShowDays4_0 { get => _showDays[4, 0]; set => _showDays[4, 0] = value; }
        public bool ShowDays4_1 { get => _showDays[4, 1]; set => _showDays[4, 1] = value; }
        public bool ShowDays4_2 { get => _showDays[4, 2]; set => _showDays[4, 2] = value; }
        public bool ShowDays4_3 { get => _showDays[4, 3]; set => _showDays[4, 3] = value; }
        public bool ShowDays4_4 { get => _showDays[4, 4]; set => _showDays[4, 4] = value; }
        public bool ShowDays4_5 { get => _showDays[4, 5]; set => _showDays[4, 5] = value; }
        public bool ShowDays4_6 { get => _showDays[4, 6]; set => _showDays[4, 6] = value; }

        /// <summary>
        /// Row 4 slot visibility. For the matched cell, UpdateSchedule writes and raises the
        /// Setting, UseSetting and ShowSetting names of one slot, in that order.
        /// </summary>
        public bool ShowSetting4_0_0 { get => _showSetting[4, 0, 0]; set => _showSetting[4, 0, 0] = value; }
        public bool ShowSetting4_0_1 { get => _showSetting[4, 0, 1]; set => _showSetting[4, 0, 1] = value; }
        public bool ShowSetting4_0_2 { get => _showSetting[4, 0, 2]; set => _showSetting[4, 0, 2] = value; }
        public bool ShowSetting4_0_3 { get => _showSetting[4, 0, 3]; set => _showSetting[4, 0, 3] = value; }
        public bool ShowSetting4_1_0 { get => _showSetting[4, 1, 0]; set => _showSetting[4, 1, 0] = value; }
        public bool ShowSetting4_1_1 { get => _showSetting[4, 1, 1]; set => _showSetting[4, 1, 1] = value; }
        public bool ShowSetting4_1_2 { get => _showSetting[4, 1, 2]; set => _showSetting[4, 1, 2] = value; }
        public bool ShowSetting4_1_3 { get => _showSetting[4, 1, 3]; set => _showSetting[4, 1, 3] = value; }
        public bool ShowSetting4_2_0 { get => _showSetting[4, 2, 0]; set => _showSetting[4, 2, 0] = value; }
        public bool ShowSetting4_2_1 { get => _showSetting[4, 2, 1]; set => _showSetting[4, 2, 1] = value; }
        public bool ShowSetting4_2_2 { get => _showSetting[4, 2, 2]; set => _showSetting[4, 2, 2] = value; }
        public bool ShowSetting4_2_3 { get => _showSetting[4, 2, 3]; set => _showSetting[4, 2, 3] = value; }
        public bool ShowSetting4_3_0 { get => _showSetting[4, 3, 0]; set => _showSetting[4, 3, 0] = value; }
        public bool ShowSetting4_3_1 { get => _showSetting[4, 3, 1]; set => _showSetting[4, 3, 1] = value; }
        public bool ShowSetting4_3_2 { get => _showSetting[4, 3, 2]; set => _showSetting[4, 3, 2] = value; }
        public bool ShowSetting4_3_3 { get => _showSetting[4, 3, 3]; set => _showSetting[4, 3, 3] = value; }
        public bool ShowSetting4_4_0 { get => _showSetting[4, 4, 0]; set => _showSetting[4, 4, 0] = value; }
        public bool ShowSetting4_4_1 { get => _showSetting[4, 4, 1]; set => _showSetting[4, 4, 1] = value; }
        public bool ShowSetting4_4_2 { get => _showSetting[4, 4, 2]; set => _showSetting[4, 4, 2] = value; }
        public bool ShowSetting4_4_3 { get => _showSetting[4, 4, 3]; set => _showSetting[4, 4, 3] = value; }
        public bool ShowSetting4_5_0 { get => _showSetting[4, 5, 0]; set => _showSetting[4, 5, 0] = value; }
        public bool ShowSetting4_5_1 { get => _showSetting[4, 5, 1]; set => _showSetting[4, 5, 1] = value; }
        public bool ShowSetting4_5_2 { get => _showSetting[4, 5, 2]; set => _showSetting[4, 5, 2] = value; }
        public bool ShowSetting4_5_3 { get => _showSetting[4, 5, 3]; set => _showSetting[4, 5, 3] = value; }
        public bool ShowSetting4_6_0 { get => _showSetting[4, 6, 0]; set => _showSetting[4, 6, 0] = value; }
        public bool ShowSetting4_6_1 { get => _showSetting[4, 6, 1]; set => _showSetting[4, 6, 1] = value; }
        public bool ShowSetting4_6_2 { get => _showSetting[4, 6, 2]; set => _showSetting[4, 6, 2] = value; }
        public bool ShowSetting4_6_3 { get => _showSetting[4, 6, 3]; set => _showSetting[4, 6, 3] = value; }

        /// <summary>
        /// Row 4 slot texts. With day 23 in cell (4, 2), UpdateSchedule(22, 3, true, 13, 0, 14, 30)
        /// sets Setting4_2_3 to "4차 - 13:00 ~ 14:30" and sets both UseSetting4_2_3 and
        /// ShowSetting4_2_3 true.
        /// </summary>
        public string Setting4_0_0 { get => _settings[4, 0, 0]; set => _settings[4, 0, 0] = value; }
        public string Setting4_0_1 { get => _settings[4, 0, 1]; set => _settings[4, 0, 1] = value; }
        public string Setting4_0_2 { get => _settings[4, 0, 2]; set => _settings[4, 0, 2] = value; }
        public string Setting4_0_3 { get => _settings[4, 0, 3]; set => _settings[4, 0, 3] = value; }
        public string Setting4_1_0 { get => _settings[4, 1, 0]; set => _settings[4, 1, 0] = value; }
        public string Setting4_1_1 { get => _settings[4, 1, 1]; set => _settings[4, 1, 1] = value; }
        public string Setting4_1_2 { get => _settings[4, 1, 2]; set => _settings[4, 1, 2] = value; }
        public string Setting4_1_3 { get => _settings[4, 1, 3]; set => _settings[4, 1, 3] = value; }
        public string Setting4_2_0 { get => _settings[4, 2, 0]; set => _settings[4, 2, 0] = value; }
        public string Setting4_2_1 { get => _settings[4, 2, 1]; set => _settings[4, 2, 1] = value; }
        public string Setting4_2_2 { get => _settings[4, 2, 2]; set => _settings[4, 2, 2] = value; }
        public string Setting4_2_3 { get => _settings[4, 2, 3]; set => _settings[4, 2, 3] = value; }
        public string Setting4_3_0 { get => _settings[4, 3, 0]; set => _settings[4, 3, 0] = value; }
        public string Setting4_3_1 { get => _settings[4, 3, 1]; set => _settings[4, 3, 1] = value; }
        public string Setting4_3_2 { get => _settings[4, 3, 2]; set => _settings[4, 3, 2] = value; }
        public string Setting4_3_3 { get => _settings[4, 3, 3]; set => _settings[4, 3, 3] = value; }
        public string Setting4_4_0 { get => _settings[4, 4, 0]; set => _settings[4, 4, 0] = value; }
        public string Setting4_4_1 { get => _settings[4, 4, 1]; set => _settings[4, 4, 1] = value; }
        public string Setting4_4_2 { get => _settings[4, 4, 2]; set => _settings[4, 4, 2] = value; }
        public string Setting4_4_3 { get => _settings[4, 4, 3]; set => _settings[4, 4, 3] = value; }
        public string Setting4_5_0 { get => _settings[4, 5, 0]; set => _settings[4, 5, 0] = value; }
        public string Setting4_5_1 { get => _settings[4, 5, 1]; set => _settings[4, 5, 1] = value; }
        public string Setting4_5_2 { get => _settings[4, 5, 2]; set => _settings[4, 5, 2] = value; }
        public string Setting4_5_3 { get => _settings[4, 5, 3]; set => _settings[4, 5, 3] = value; }
        public string Setting4_6_0 { get => _settings[4, 6, 0]; set => _settings[4, 6, 0] = value; }
        public string Setting4_6_1 { get => _settings[4, 6, 1]; set => _settings[4, 6, 1] = value; }
        public string Setting4_6_2 { get => _settings[4, 6, 2]; set => _settings[4, 6, 2] = value; }
        public string Setting4_6_3 { get => _settings[4, 6, 3]; set => _settings[4, 6, 3] = value; }

        /// <summary>
        /// Row 4 use flags. An UpdateSchedule call that finds no cell with the requested number
        /// changes none of these and raises nothing; for example, a day beyond the highest number
        /// laid out in the grid.
        /// </summary>
        public bool UseSetting4_0_0 { get => _useSettings[4, 0, 0]; set => _useSettings[4, 0, 0] = value; }
        public bool UseSetting4_0_1 { get => _useSettings[4, 0, 1]; set => _useSettings[4, 0, 1] = value; }
        public bool UseSetting4_0_2 { get => _useSettings[4, 0, 2]; set => _useSettings[4, 0, 2] = value; }
        public bool UseSetting4_0_3 { get => _useSettings[4, 0, 3]; set => _useSettings[4, 0, 3] = value; }
        public bool UseSetting4_1_0 { get => _useSettings[4, 1, 0]; set => _useSettings[4, 1, 0] = value; }
        public bool UseSetting4_1_1 { get => _useSettings[4, 1, 1]; set => _useSettings[4, 1, 1] = value; }
        public bool UseSetting4_1_2 { get => _useSettings[4, 1, 2]; set => _useSettings[4, 1, 2] = value; }
        public bool UseSetting4_1_3 { get => _useSettings[4, 1, 3]; set => _useSettings[4, 1, 3] = value; }
        public bool UseSetting4_2_0 { get => _useSettings[4, 2, 0]; set => _useSettings[4, 2, 0] = value; }
        public bool UseSetting4_2_1 { get => _useSettings[4, 2, 1]; set => _useSettings[4, 2, 1] = value; }
        public bool UseSetting4_2_2 { get => _useSettings[4, 2, 2]; set => _useSettings[4, 2, 2] = value; }
        public bool UseSetting4_2_3 { get => _useSettings[4, 2, 3]; set => _useSettings[4, 2, 3] = value; }
        public bool UseSetting4_3_0 { get => _useSettings[4, 3, 0]; set => _useSettings[4, 3, 0] = value; }
        public bool UseSetting4_3_1 { get => _useSettings[4, 3, 1]; set => _useSettings[4, 3, 1] = value; }
        public bool UseSetting4_3_2 { get => _useSettings[4, 3, 2]; set => _useSettings[4, 3, 2] = value; }
        public bool UseSetting4_3_3 { get => _useSettings[4, 3, 3]; set => _useSettings[4, 3, 3] = value; }
        public bool UseSetting4_4_0 { get => _useSettings[4, 4, 0]; set => _useSettings[4, 4, 0] = value; }
        public bool UseSetting4_4_1 { get => _useSettings[4, 4, 1]; set => _useSettings[4, 4, 1] = value; }
        public bool UseSetting4_4_2 { get => _useSettings[4, 4, 2]; set => _useSettings[4, 4, 2] = value; }
        public bool UseSetting4_4_3 { get => _useSettings[4, 4, 3]; set => _useSettings[4, 4, 3] = value; }
        public bool UseSetting4_5_0 { get => _useSettings[4, 5, 0]; set => _useSettings[4, 5, 0] = value; }
        public bool UseSetting4_5_1 { get => _useSettings[4, 5, 1]; set => _useSettings[4, 5, 1] = value; }
        public bool UseSetting4_5_2 { get => _useSettings[4, 5, 2]; set => _useSettings[4, 5, 2] = value; }
        public bool UseSetting4_5_3 { get => _useSettings[4, 5, 3]; set => _useSettings[4, 5, 3] = value; }
        public bool UseSetting4_6_0 { get => _useSettings[4, 6, 0]; set => _useSettings[4, 6, 0] = value; }
        public bool UseSetting4_6_1 { get => _useSettings[4, 6, 1]; set => _useSettings[4, 6, 1] = value; }
        public bool UseSetting4_6_2 { get => _useSettings[4, 6, 2]; set => _useSettings[4, 6, 2] = value; }
        public bool UseSetting4_6_3 { get => _useSettings[4, 6, 3]; set => _useSettings[4, 6, 3] = value; }

        /// <summary>
        /// Row 4 highlights. UpdateScheduleState with an idxDayItem outside 0 to 3, such as -1,
        /// matches no slot. The cell holding the given day then has all four highlights turned off,
        /// like every other numbered cell.
        /// </summary>
        public bool ControlledTime4_0_0 { get => _controlledTime[4, 0, 0]; set => _controlledTime[4, 0, 0] = value; }
        public bool ControlledTime4_0_1 { get => _controlledTime[4, 0, 1]; set => _controlledTime[4, 0, 1] = value; }
        public bool ControlledTime4_0_2 { get => _controlledTime[4, 0, 2]; set => _controlledTime[4, 0, 2] = value; }
        public bool ControlledTime4_0_3 { get => _controlledTime[4, 0, 3]; set => _controlledTime[4, 0, 3] = value; }
        public bool ControlledTime4_1_0 { get => _controlledTime[4, 1, 0]; set => _controlledTime[4, 1, 0] = value; }
        public bool ControlledTime4_1_1 { get => _controlledTime[4, 1, 1]; set => _controlledTime[4, 1, 1] = value; }
        public bool ControlledTime4_1_2 { get => _controlledTime[4, 1, 2]; set => _controlledTime[4, 1, 2] = value; }
        public bool ControlledTime4_1_3 { get => _controlledTime[4, 1, 3]; set => _controlledTime[4, 1, 3] = value; }
        public bool ControlledTime4_2_0 { get => _controlledTime[4, 2, 0]; set => _controlledTime[4, 2, 0] = value; }
        public bool ControlledTime4_2_1 { get => _controlledTime[4, 2, 1]; set => _controlledTime[4, 2, 1] = value; }
        public bool ControlledTime4_2_2 { get => _controlledTime[4, 2, 2]; set => _controlledTime[4, 2, 2] = value; }
        public bool ControlledTime4_2_3 { get => _controlledTime[4, 2, 3]; set => _controlledTime[4, 2, 3] = value; }
        public bool ControlledTime4_3_0 { get => _controlledTime[4, 3, 0]; set => _controlledTime[4, 3, 0] = value; }
        public bool ControlledTime4_3_1 { get => _controlledTime[4, 3, 1]; set => _controlledTime[4, 3, 1] = value; }
        public bool ControlledTime4_3_2 { get => _controlledTime[4, 3, 2]; set => _controlledTime[4, 3, 2] = value; }
        public bool ControlledTime4_3_3 { get => _controlledTime[4, 3, 3]; set => _controlledTime[4, 3, 3] = value; }
        public bool ControlledTime4_4_0 { get => _controlledTime[4, 4, 0]; set => _controlledTime[4, 4, 0] = value; }
        public bool ControlledTime4_4_1 { get => _controlledTime[4, 4, 1]; set => _controlledTime[4, 4, 1] = value; }
        public bool ControlledTime4_4_2 { get => _controlledTime[4, 4, 2]; set => _controlledTime[4, 4, 2] = value; }
        public bool ControlledTime4_4_3 { get => _controlledTime[4, 4, 3]; set => _controlledTime[4, 4, 3] = value; }
        public bool ControlledTime4_5_0 { get => _controlledTime[4, 5, 0]; set => _controlledTime[4, 5, 0] = value; }
        public bool ControlledTime4_5_1 { get => _controlledTime[4, 5, 1]; set => _controlledTime[4, 5, 1] = value; }
        public bool ControlledTime4_5_2 { get => _controlledTime[4, 5, 2]; set => _controlledTime[4, 5, 2] = value; }
        public bool ControlledTime4_5_3 { get => _controlledTime[4, 5, 3]; set => _controlledTime[4, 5, 3] = value; }
        public bool ControlledTime4_6_0 { get => _controlledTime[4, 6, 0]; set => _controlledTime[4, 6, 0] = value; }
        public bool ControlledTime4_6_1 { get => _controlledTime[4, 6, 1]; set => _controlledTime[4, 6, 1] = value; }
        public bool ControlledTime4_6_2 { get => _controlledTime[4, 6, 2]; set => _controlledTime[4, 6, 2] = value; }
        public bool ControlledTime4_6_3 { get => _controlledTime[4, 6, 3]; set => _controlledTime[4, 6, 3] = value; }

        /// <summary>
        /// Row 5 day numbers, the final row. SetDayNumber(5, 6, 31) writes the bottom-right cell
        /// and raises "Day5_6" and "ShowDays5_6". Any row of 6 or column of 7 is out of range and
        /// throws.
        /// </summary>
        public int Day5_0 { get => _days[5, 0]; set => _days[5, 0] = value; }
        public int Day5_1 { get => _days[5, 1]; set => _days[5, 1] = value; }
        public int Day5_2 { get => _days[5, 2]; set => _days[5, 2] = value; }
        public int Day5_3 { get => _days[5, 3]; set => _days[5, 3] = value; }
        public int Day5_4 { get => _days[5, 4]; set => _days[5, 4] = value; }
        public int Day5_5 { get => _days[5, 5]; set => _days[5, 5] = value; }
        public int Day5_6 { get => _days[5, 6]; set => _days[5, 6] = value; }

        /// <summary>
        /// Row 5 selection flags. After SelectedDay(5, 6) the remembered indexes are 5 and 6, and
        /// the next ClearSelection builds "ShowSelectedDay5_6" from them.
        /// </summary>
        public bool ShowSelectedDay5_0 { get => _showSelectedDays[5, 0]; set => _showSelectedDays[5, 0] = value; }
        public bool ShowSelectedDay5_1 { get => _showSelectedDays[5, 1]; set => _showSelectedDays[5, 1] = value; }
        public bool ShowSelectedDay5_2 { get => _showSelectedDays[5, 2]; set => _showSelectedDays[5, 2] = value; }
        public bool ShowSelectedDay5_3 { get => _showSelectedDays[5, 3]; set => _showSelectedDays[5, 3] = value; }
        public bool ShowSelectedDay5_4 { get => _showSelectedDays[5, 4]; set => _showSelectedDays[5, 4] = value; }
        public bool ShowSelectedDay5_5 { get => _showSelectedDays[5, 5]; set => _showSelectedDays[5, 5] = value; }
        public bool ShowSelectedDay5_6 { get => _showSelectedDays[5, 6]; set => _showSelectedDays[5, 6] = value; }

        /// <summary>
        /// Row 5 today flags. ShowToday(int) raises Today0_0 through Today5_6 in row-major order,
        /// one notification per cell, so these are the last names it raises.
        /// </summary>
        public bool Today5_0 { get => _todays[5, 0]; set => _todays[5, 0] = value; }
        public bool Today5_1 { get => _todays[5, 1]; set => _todays[5, 1] = value; }
        public bool Today5_2 { get => _todays[5, 2]; set => _todays[5, 2] = value; }
        public bool Today5_3 { get => _todays[5, 3]; set => _todays[5, 3] = value; }
        public bool Today5_4 { get => _todays[5, 4]; set => _todays[5, 4] = value; }
        public bool Today5_5 { get => _todays[5, 5]; set => _todays[5, 5] = value; }
        public bool Today5_6 { get => _todays[5, 6]; set => _todays[5, 6] = value; }

        /// <summary>
        /// Row 5 number-visibility flags. Cells that never receive SetDayNumber keep this flag
        /// false and their number 0, so blank trailing cells carry no visible-number flag.
        /// </summary>
        public bool ShowDays5_0 { get => _showDays[5, 0]; set => _showDays[5, 0] = value; }
        public bool ShowDays5_1 { get => _showDays[5, 1]; set => _showDays[5, 1] = value; }
        public bool ShowDays5_2 { get => _showDays[5, 2]; set => _showDays[5, 2] = value; }
        public bool ShowDays5_3 { get => _showDays[5, 3]; set => _showDays[5, 3] = value; }
        public bool ShowDays5_4 { get => _showDays[5, 4]; set => _showDays[5, 4] = value; }
        public bool ShowDays5_5 { get => _showDays[5, 5]; set => _showDays[5, 5] = value; }
        public bool ShowDays5_6 { get => _showDays[5, 6]; set => _showDays[5, 6] = value; }

        /// <summary>
        /// Row 5 slot visibility. RemoveDay(5, 6) turns off ShowSetting5_6_0 to ShowSetting5_6_3.
        /// It leaves Day5_6, ShowDays5_6, Today5_6 and the cell's selection flag as they were.
        /// </summary>
        public bool ShowSetting5_0_0 { get => _showSetting[5, 0, 0]; set => _showSetting[5, 0, 0] = value; }
        public bool ShowSetting5_0_1 { get => _showSetting[5, 0, 1]; set => _showSetting[5, 0, 1] = value; }
        public bool ShowSetting5_0_2 { get => _showSetting[5, 0, 2]; set => _showSetting[5, 0, 2] = value; }
        public bool ShowSetting5_0_3 { get => _showSetting[5, 0, 3]; set => _showSetting[5, 0, 3] = value; }
        public bool ShowSetting5_1_0 { get => _showSetting[5, 1, 0]; set => _showSetting[5, 1, 0] = value; }
        public bool ShowSetting5_1_1 { get => _showSetting[5, 1, 1]; set => _showSetting[5, 1, 1] = value; }
        public bool ShowSetting5_1_2 { get => _showSetting[5, 1, 2]; set => _showSetting[5, 1, 2] = value; }
        public bool ShowSetting5_1_3 { get => _showSetting[5, 1, 3]; set => _showSetting[5, 1, 3] = value; }
        public bool ShowSetting5_2_0 { get => _showSetting[5, 2, 0]; set => _showSetting[5, 2, 0] = value; }
        public bool ShowSetting5_2_1 { get => _showSetting[5, 2, 1]; set => _showSetting[5, 2, 1] = value; }
        public bool ShowSetting5_2_2 { get => _showSetting[5, 2, 2]; set => _showSetting[5, 2, 2] = value; }
        public bool ShowSetting5_2_3 { get => _showSetting[5, 2, 3]; set => _showSetting[5, 2, 3] = value; }
        public bool ShowSetting5_3_0 { get => _showSetting[5, 3, 0]; set => _showSetting[5, 3, 0] = value; }
        public bool ShowSetting5_3_1 { get => _showSetting[5, 3, 1]; set => _showSetting[5, 3, 1] = value; }
        public bool ShowSetting5_3_2 { get => _showSetting[5, 3, 2]; set => _showSetting[5, 3, 2] = value; }
        public bool ShowSetting5_3_3 { get => _showSetting[5, 3, 3]; set => _showSetting[5, 3, 3] = value; }
        public bool ShowSetting5_4_0 { get => _showSetting[5, 4, 0]; set => _showSetting[5, 4, 0] = value; }
        public bool ShowSetting5_4_1 { get => _showSetting[5, 4, 1]; set => _showSetting[5, 4, 1] = value; }
        public bool ShowSetting5_4_2 { get => _showSetting[5, 4, 2]; set => _showSetting[5, 4, 2] = value; }
        public bool ShowSetting5_4_3 { get => _showSetting[5, 4, 3]; set => _showSetting[5, 4, 3] = value; }
        public bool ShowSetting5_5_0 { get => _showSetting[5, 5, 0]; set => _showSetting[5, 5, 0] = value; }
        public bool ShowSetting5_5_1 { get => _showSetting[5, 5, 1]; set => _showSetting[5, 5, 1] = value; }
        public bool ShowSetting5_5_2 { get => _showSetting[5, 5, 2]; set => _showSetting[5, 5, 2] = value; }
        public bool ShowSetting5_5_3 { get => _showSetting[5, 5, 3]; set => _showSetting[5, 5, 3] = value; }
        public bool ShowSetting5_6_0 { get => _showSetting[5, 6, 0]; set => _showSetting[5, 6, 0] = value; }
        public bool ShowSetting5_6_1 { get => _showSetting[5, 6, 1]; set => _showSetting[5, 6, 1] = value; }
        public bool ShowSetting5_6_2 { get => _showSetting[5, 6, 2]; set => _showSetting[5, 6, 2] = value; }
        public bool ShowSetting5_6_3 { get => _showSetting[5, 6, 3]; set => _showSetting[5, 6, 3] = value; }

        /// <summary>
        /// Row 5 slot texts. RemoveDay writes string.Empty here, the same value ClearDays and
        /// ClearSettings use, so after any of the three the text is empty rather than null.
        /// </summary>
        public string Setting5_0_0 { get => _settings[5, 0, 0]; set => _settings[5, 0, 0] = value; }
        public string Setting5_0_1 { get => _settings[5, 0, 1]; set => _settings[5, 0, 1] = value; }
        public string Setting5_0_2 { get => _settings[5, 0, 2]; set => _settings[5, 0, 2] = value; }
        public string Setting5_0_3 { get => _settings[5, 0, 3]; set => _settings[5, 0, 3] = value; }
        public string Setting5_1_0 { get => _settings[5, 1, 0]; set => _settings[5, 1, 0] = value; }
        public string Setting5_1_1 { get => _settings[5, 1, 1]; set => _settings[5, 1, 1] = value; }
        public string Setting5_1_2 { get => _settings[5, 1, 2]; set => _settings[5, 1, 2] = value; }
        public string Setting5_1_3 { get => _settings[5, 1, 3]; set => _settings[5, 1, 3] = value; }
        public string Setting5_2_0 { get => _settings[5, 2, 0]; set => _settings[5, 2, 0] = value; }
        public string Setting5_2_1 { get => _settings[5, 2, 1]; set => _settings[5, 2, 1] = value; }
        public string Setting5_2_2 { get => _settings[5, 2, 2]; set => _settings[5, 2, 2] = value; }
        public string Setting5_2_3 { get => _settings[5, 2, 3]; set => _settings[5, 2, 3] = value; }
        public string Setting5_3_0 { get => _settings[5, 3, 0]; set => _settings[5, 3, 0] = value; }
        public string Setting5_3_1 { get => _settings[5, 3, 1]; set => _settings[5, 3, 1] = value; }
        public string Setting5_3_2 { get => _settings[5, 3, 2]; set => _settings[5, 3, 2] = value; }
        public string Setting5_3_3 { get => _settings[5, 3, 3]; set => _settings[5, 3, 3] = value; }
        public string Setting5_4_0 { get => _settings[5, 4, 0]; set => _settings[5, 4, 0] = value; }
        public string Setting5_4_1 { get => _settings[5, 4, 1]; set => _settings[5, 4, 1] = value; }
        public string Setting5_4_2 { get => _settings[5, 4, 2]; set => _settings[5, 4, 2] = value; }
        public string Setting5_4_3 { get => _settings[5, 4, 3]; set => _settings[5, 4, 3] = value; }
        public string Setting5_5_0 { get => _settings[5, 5, 0]; set => _settings[5, 5, 0] = value; }
        public string Setting5_5_1 { get => _settings[5, 5, 1]; set => _settings[5, 5, 1] = value; }
        public string Setting5_5_2 { get => _settings[5, 5, 2]; set => _settings[5, 5, 2] = value; }
        public string Setting5_5_3 { get => _settings[5, 5, 3]; set => _settings[5, 5, 3] = value; }
        public string Setting5_6_0 { get => _settings[5, 6, 0]; set => _settings[5, 6, 0] = value; }
        public string Setting5_6_1 { get => _settings[5, 6, 1]; set => _settings[5, 6, 1] = value; }
        public string Setting5_6_2 { get => _settings[5, 6, 2]; set => _settings[5, 6, 2] = value; }
        public string Setting5_6_3 { get => _settings[5, 6, 3]; set => _settings[5, 6, 3] = value; }

        /// <summary>
        /// Row 5 use flags. UpdateSchedule adds one to its day argument, so a day of -1 becomes 0.
        /// Because that method does not skip zeros, it can then match the first unnumbered cell in
        /// row-major order, which may fall in this row.
        /// </summary>
        public bool UseSetting5_0_0 { get => _useSettings[5, 0, 0]; set => _useSettings[5, 0, 0] = value; }
        public bool UseSetting5_0_1 { get => _useSettings[5, 0, 1]; set => _useSettings[5, 0, 1] = value; }
        public bool UseSetting5_0_2 { get => _useSettings[5, 0, 2]; set => _useSettings[5, 0, 2] = value; }
        public bool UseSetting5_0_3 { get => _useSettings[5, 0, 3]; set => _useSettings[5, 0, 3] = value; }
        public bool UseSetting5_1_0 { get => _useSettings[5, 1, 0]; set => _useSettings[5, 1, 0] = value; }
        public bool UseSetting5_1_1 { get => _useSettings[5, 1, 1]; set => _useSettings[5, 1, 1] = value; }
        public bool UseSetting5_1_2 { get => _useSettings[5, 1, 2]; set => _useSettings[5, 1, 2] = value; }
        public bool UseSetting5_1_3 { get => _useSettings[5, 1, 3]; set => _useSettings[5, 1, 3] = value; }
        public bool UseSetting5_2_0 { get => _useSettings[5, 2, 0]; set => _useSettings[5, 2, 0] = value; }
        public bool UseSetting5_2_1 { get => _useSettings[5, 2, 1]; set => _useSettings[5, 2, 1] = value; }
        public bool UseSetting5_2_2 { get => _useSettings[5, 2, 2]; set => _useSettings[5, 2, 2] = value; }
        public bool UseSetting5_2_3 { get => _useSettings[5, 2, 3]; set => _useSettings[5, 2, 3] = value; }
        public bool UseSetting5_3_0 { get => _useSettings[5, 3, 0]; set => _useSettings[5, 3, 0] = value; }
        public bool UseSetting5_3_1 { get => _useSettings[5, 3, 1]; set => _useSettings[5, 3, 1] = value; }
        public bool UseSetting5_3_2 { get => _useSettings[5, 3, 2]; set => _useSettings[5, 3, 2] = value; }
        public bool UseSetting5_3_3 { get => _useSettings[5, 3, 3]; set => _useSettings[5, 3, 3] = value; }
        public bool UseSetting5_4_0 { get => _useSettings[5, 4, 0]; set => _useSettings[5, 4, 0] = value; }
        public bool UseSetting5_4_1 { get => _useSettings[5, 4, 1]; set => _useSettings[5, 4, 1] = value; }
        public bool UseSetting5_4_2 { get => _useSettings[5, 4, 2]; set => _useSettings[5, 4, 2] = value; }
        public bool UseSetting5_4_3 { get => _useSettings[5, 4, 3]; set => _useSettings[5, 4, 3] = value; }
        public bool UseSetting5_5_0 { get => _useSettings[5, 5, 0]; set => _useSettings[5, 5, 0] = value; }
        public bool UseSetting5_5_1 { get => _useSettings[5, 5, 1]; set => _useSettings[5, 5, 1] = value; }
        public bool UseSetting5_5_2 { get => _useSettings[5, 5, 2]; set => _useSettings[5, 5, 2] = value; }
        public bool UseSetting5_5_3 { get => _useSettings[5, 5, 3]; set => _useSettings[5, 5, 3] = value; }
        public bool UseSetting5_6_0 { get => _useSettings[5, 6, 0]; set => _useSettings[5, 6, 0] = value; }
        public bool UseSetting5_6_1 { get => _useSettings[5, 6, 1]; set => _useSettings[5, 6, 1] = value; }
        public bool UseSetting5_6_2 { get => _useSettings[5, 6, 2]; set => _useSettings[5, 6, 2] = value; }
        public bool UseSetting5_6_3 { get => _useSettings[5, 6, 3]; set => _useSettings[5, 6, 3] = value; }

        /// <summary>
        /// Row 5 highlights, the last block of per-element properties. Together the blocks expose
        /// all 168 slot highlights in _controlledTime by name, from ControlledTime0_0_0 to
        /// ControlledTime5_6_3.
        /// </summary>
        public bool ControlledTime5_0_0 { get => _controlledTime[5, 0, 0]; set => _controlledTime[5, 0, 0] = value; }
        public bool ControlledTime5_0_1 { get => _controlledTime[5, 0, 1]; set => _controlledTime[5, 0, 1] = value; }
        public bool ControlledTime5_0_2 { get => _controlledTime[5, 0, 2]; set => _controlledTime[5, 0, 2] = value; }
        public bool ControlledTime5_0_3 { get => _controlledTime[5, 0, 3]; set => _controlledTime[5, 0, 3] = value; }
        public bool ControlledTime5_1_0 { get => _controlledTime[5, 1, 0]; set => _controlledTime[5, 1, 0] = value; }
        public bool ControlledTime5_1_1 { get => _controlledTime[5, 1, 1]; set => _controlledTime[5, 1, 1] = value; }
        public bool ControlledTime5_1_2 { get => _controlledTime[5, 1, 2]; set => _controlledTime[5, 1, 2] = value; }
        public bool ControlledTime5_1_3 { get => _controlledTime[5, 1, 3]; set => _controlledTime[5, 1, 3] = value; }
        public bool ControlledTime5_2_0 { get => _controlledTime[5, 2, 0]; set => _controlledTime[5, 2, 0] = value; }
        public bool ControlledTime5_2_1 { get => _controlledTime[5, 2, 1]; set => _controlledTime[5, 2, 1] = value; }
        public bool ControlledTime5_2_2 { get => _controlledTime[5, 2, 2]; set => _controlledTime[5, 2, 2] = value; }
        public bool ControlledTime5_2_3 { get => _controlledTime[5, 2, 3]; set => _controlledTime[5, 2, 3] = value; }
        public bool ControlledTime5_3_0 { get => _controlledTime[5, 3, 0]; set => _controlledTime[5, 3, 0] = value; }
        public bool ControlledTime5_3_1 { get => _controlledTime[5, 3, 1]; set => _controlledTime[5, 3, 1] = value; }
        public bool ControlledTime5_3_2 { get => _controlledTime[5, 3, 2]; set => _controlledTime[5, 3, 2] = value; }
        public bool ControlledTime5_3_3 { get => _controlledTime[5, 3, 3]; set => _controlledTime[5, 3, 3] = value; }
        public bool ControlledTime5_4_0 { get => _controlledTime[5, 4, 0]; set => _controlledTime[5, 4, 0] = value; }
        public bool ControlledTime5_4_1 { get => _controlledTime[5, 4, 1]; set => _controlledTime[5, 4, 1] = value; }
        public bool ControlledTime5_4_2 { get => _controlledTime[5, 4, 2]; set => _controlledTime[5, 4, 2] = value; }
        public bool ControlledTime5_4_3 { get => _controlledTime[5, 4, 3]; set => _controlledTime[5, 4, 3] = value; }
        public bool ControlledTime5_5_0 { get => _controlledTime[5, 5, 0]; set => _controlledTime[5, 5, 0] = value; }
        public bool ControlledTime5_5_1 { get => _controlledTime[5, 5, 1]; set => _controlledTime[5, 5, 1] = value; }
        public bool ControlledTime5_5_2 { get => _controlledTime[5, 5, 2]; set => _controlledTime[5, 5, 2] = value; }
        public bool ControlledTime5_5_3 { get => _controlledTime[5, 5, 3]; set => _controlledTime[5, 5, 3] = value; }
        public bool ControlledTime5_6_0 { get => _controlledTime[5, 6, 0]; set => _controlledTime[5, 6, 0] = value; }
        public bool ControlledTime5_6_1 { get => _controlledTime[5, 6, 1]; set => _controlledTime[5, 6, 1] = value; }
        public bool ControlledTime5_6_2 { get => _controlledTime[5, 6, 2]; set => _controlledTime[5, 6, 2] = value; }
        public bool ControlledTime5_6_3 { get => _controlledTime[5, 6, 3]; set => _controlledTime[5, 6, 3] = value; }

        /// <summary>
        /// Wraps _useSchedule and raises "UseSchedule" on every assignment, even one that repeats
        /// the current value. No method in this class reads the flag, so it affects only whatever
        /// is bound to it.
        /// </summary>
        public bool UseSchedule
        {
            get => _useSchedule;
            set
            {
                _useSchedule = value;
                NotifyPropertyChanged("UseSchedule");
            }
        }

        /// <summary>
        /// Follows the UseSchedule pattern for _useControllerSchedule: no equality check, so every
        /// set notifies. The grid methods do not consult it either.
        /// </summary>
        public bool UseControllerSchedule
        {
            get => _useControllerSchedule;
            set
            {
                _useControllerSchedule = value;
                NotifyPropertyChanged("UseControllerSchedule");
            }
        }

        /// <summary>
        /// Starts null, and only the SelectedMonth setter writes it.
        /// </summary>
        private string _selected_month;

        /// <summary>
        /// Raises "SelectedMonth" on every set, with no equality check, so assigning the same text
        /// still refreshes bindings. The grid does not depend on it: changing the month neither
        /// clears nor renumbers any cell.
        /// </summary>
        public string SelectedMonth
        {
            get => _selected_month;
            set
            {
                _selected_month = value;
                NotifyPropertyChanged("SelectedMonth");
            }
        }

        /// <summary>
        /// Starts null; only the Controllers setter replaces it.
        /// </summary>
        private CollectionView _controllers;

        /// <summary>
        /// The setter compares by reference, so assigning the instance already held returns early
        /// without notifying. Changes inside that same CollectionView reach bindings through the
        /// view's own collection-change events, not through this property.
        /// </summary>
        public CollectionView Controllers
        {
            get => _controllers;
            set
            {
                if (_controllers == value)
                    return;
                _controllers = value;
                NotifyPropertyChanged("Controllers");
            }
        }

        /// <summary>
        /// Passes an empty property name. By the INotifyPropertyChanged convention, which WPF
        /// bindings follow, an empty name means every property may have changed, provided the base
        /// class passes the name through as given. ClearDays and ClearSettings rely on this to
        /// refresh hundreds of per-element properties with one call.
        /// </summary>
        public void Update()
        {
            NotifyPropertyChanged("");
        }

        /// <summary>
        /// Numbers one cell and marks its number visible. It leaves the slot data, today flag and
        /// selection untouched, so renumbering a cell keeps any slot texts it already had.
        /// </summary>
        public void SetDayNumber(int row, int col, int day)
        {
            // Built to match the property patterns; for row 2, column 5 they become "Day2_5" and
            // "ShowDays2_5".
            var day_prop_name = string.Format("Day{0}_{1}", row, col);
            var show_day_name = string.Format("ShowDays{0}_{1}", row, col);
            // Both arrays are written before either name is raised, so a handler that reads either
            // property during the first notification already sees the new state.
            _days[row, col] = day;
            _showDays[row, col] = true;
            NotifyPropertyChanged(day_prop_name);
            NotifyPropertyChanged(show_day_name);
        }

        /// <summary>
        /// Empties the four slots of one cell and turns off their use, highlight and visibility
        /// flags, raising four names per slot, 16 in all. The day number, ShowDays, Today and
        /// selection flags of the cell stay as they were.
        /// </summary>
        public void RemoveDay(int row, int col)
        {
            // Reused for each of the 16 names built below; its initial empty value is overwritten
            // before any call uses it.
            var setting_prop_name = string.Empty;
            // Four slots per cell, matching the third dimension of the slot arrays.
            for (var i = 0; i < 4; ++i)
            {
                _settings[row, col, i] = string.Empty;
                _useSettings[row, col, i] = false;
                _controlledTime[row, col, i] = false;
                _showSetting[row, col, i] = false;
                // The Setting, UseSetting, ControlledTime and ShowSetting names all share the
                // {row}_{col}_{slot} suffix, so one format pattern per prefix addresses the same
                // slot that was just cleared.
                setting_prop_name = string.Format("Setting{0}_{1}_{2}", row, col, i);
                NotifyPropertyChanged(setting_prop_name);
                setting_prop_name = string.Format("UseSetting{0}_{1}_{2}", row, col, i);
                NotifyPropertyChanged(setting_prop_name);
                setting_prop_name = string.Format("ControlledTime{0}_{1}_{2}", row, col, i);
                NotifyPropertyChanged(setting_prop_name);
                setting_prop_name = string.Format("ShowSetting{0}_{1}_{2}", row, col, i);
                NotifyPropertyChanged(setting_prop_name);
            }
        }

        /// <summary>
        /// Resets every cell to unnumbered and clears all display and slot data, then refreshes
        /// bindings with one Update call. The selection flags and the remembered selected cell are
        /// not touched.
        /// </summary>
        public void ClearDays()
        {
            for (var w = 0; w < 6; ++w)
            {
                for (var d = 0; d < 7; ++d)
                {
                    // 0 marks an unnumbered cell. UpdateScheduleState skips such cells, and
                    // ShowToday matches them only when asked for day 0.
                    _days[w, d] = 0;
                    _showDays[w, d] = false;
                    _todays[w, d] = false;
                    for (var i = 0; i < 4; ++i)
                    {
                        // Empty rather than null, so after this call every slot text is a real
                        // string, unlike a new instance whose texts start null.
                        _settings[w, d, i] = string.Empty;
                        _useSettings[w, d, i] = false;
                        _controlledTime[w, d, i] = false;
                        _showSetting[w, d, i] = false;
                    }
                }
            }
            // The loops write the arrays directly, with no per-name notifications. This single
            // call is what makes bound views read the cleared values.
            Update();
        }

        /// <summary>
        /// Resets slot texts, use flags and slot visibility for every cell. Day numbers, today
        /// flags, ShowDays and the ControlledTime highlights are kept, so a highlighted slot can
        /// stay lit over an empty text until UpdateScheduleState or ClearDays runs.
        /// </summary>
        public void ClearSettings()
        {
            for (var w = 0; w < 6; ++w)
            {
                for (var d = 0; d < 7; ++d)
                {
                    for (var i = 0; i < 4; ++i)
                    {
                        _settings[w, d, i] = string.Empty;
                        _useSettings[w, d, i] = false;
                        _showSetting[w, d, i] = false;
                    }
                }
            }
            Update();
        }

        /// <summary>
        /// Returns the raw number of the cell, 0 when unnumbered. Row must be 0 to 5 and col 0 to
        /// 6, or the array access throws.
        /// </summary>
        public int GetDay(int row, int col)
        {
            return _days[row, col];
        }

        /// <summary>
        /// Moves the single selection highlight to a new cell. ClearSelection must run first, while
        /// the old indexes are still stored; overwriting the fields first would lose the cell that
        /// has to be turned off.
        /// </summary>
        public void SelectedDay(int row, int col)
        {
            ClearSelection();
            _selected_row = row;
            _selected_col = col;
            // Uses the singular ShowSelectedDay prefix, matching the property names, so for (4, 1)
            // it builds "ShowSelectedDay4_1".
            var show_name = string.Format("ShowSelectedDay{0}_{1}", _selected_row, _selected_col);
            _showSelectedDays[_selected_row, _selected_col] = true;
            NotifyPropertyChanged(show_name);
        }

        /// <summary>
        /// Turns off the remembered cell's flag but leaves _selected_row and _selected_col set.
        /// Calling it twice clears and raises the same cell twice, and a later SelectedDay clears
        /// that cell once more without effect on the result.
        /// </summary>
        public void ClearSelection()
        {
            // Either index still at -1 means no cell has been selected since construction.
            // Returning here avoids indexing the array with a negative value.
            if (_selected_row < 0 || _selected_col < 0)
                return;
            var show_name = string.Format("ShowSelectedDay{0}_{1}", _selected_row, _selected_col);
            _showSelectedDays[_selected_row, _selected_col] = false;
            NotifyPropertyChanged(show_name);
        }

        /// <summary>
        /// Highlights one slot in every cell whose number equals day and clears all four highlights
        /// in every other numbered cell. Unlike UpdateSchedule it does not stop at the first match,
        /// so every cell carrying a duplicated number is highlighted. It raises four names per
        /// numbered cell and none for unnumbered ones.
        /// </summary>
        public void UpdateScheduleState(int day, int idxDayItem)
        {
            var show_name = string.Empty;
            // Converted once, so each cell below is compared as a string; for integers this gives
            // the same result as comparing the numbers.
            var str_day = day.ToString();
            for (var w = 0; w < 6; ++w)
            {
                for (var d = 0; d < 7; ++d)
                {
                    // Unnumbered cells (0), and any cell holding a negative value, are skipped and
                    // keep whatever highlights they had. A day argument of 0 therefore matches
                    // nothing.
                    if (_days[w, d] <= 0)
                        continue;
                    if (_days[w, d].ToString().Equals(str_day))
                    {
                        for (var i = 0; i < 4; ++i)
                        {
                            show_name = string.Format("ControlledTime{0}_{1}_{2}", w, d, i);
                            // Only the slot whose index equals idxDayItem becomes true. For
                            // example, idxDayItem 2 gives false, false, true, false for slots 0 to
                            // 3, and a value outside 0 to 3 gives all false.
                            _controlledTime[w, d, i] = i == idxDayItem;
                            NotifyPropertyChanged(show_name);
                        }
                    }
                    else
                    {
                        // A numbered cell that is not the requested day loses all four highlights,
                        // so moving to a new day or slot also clears the previous one.
                        for (var i = 0; i < 4; ++i)
                        {
                            show_name = string.Format("ControlledTime{0}_{1}_{2}", w, d, i);
                            _controlledTime[w, d, i] = false;
                            NotifyPropertyChanged(show_name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets one slot's highlight by coordinates, with no day lookup and no effect on any other
        /// slot. Row, col and step must lie within 0 to 5, 0 to 6 and 0 to 3, or the array write
        /// throws before anything is raised.
        /// </summary>
        public void UpdateControlledTime(int row, int col, int step, bool bHighlighted)
        {
            var show_name = string.Format("ControlledTime{0}_{1}_{2}", row, col, step);
            _controlledTime[row, col, step] = bHighlighted;
            NotifyPropertyChanged(show_name);
        }

        /// <summary>
        /// Writes one slot of the cell whose number equals day plus one: a formatted time-range
        /// text, the use flag, and visibility set equal to that flag. Each of the three writes is
        /// followed by raising its name. Only the first matching cell in row-major order changes,
        /// and a request with no matching cell changes nothing.
        /// </summary>
        public void UpdateSchedule(int day, int index, bool bUse, int start_hour, int start_min, int finish_hour, int finish_min)
        {
            var prop_name = string.Empty;
            // The day argument is zero-based: 0 looks for the cell numbered 1, and 14 for the cell
            // numbered 15.
            day = day + 1;
            var str_day = day.ToString();
            for (var w = 0; w < 6; ++w)
            {
                for (var d = 0; d < 7; ++d)
                {
                    // Unlike UpdateScheduleState, this check does not skip 0, so a day argument of
                    // -1 becomes 0 and matches the first unnumbered cell.
                    if (!_days[w, d].ToString().Equals(str_day))
                        continue;
                    // index selects the slot, 0 to 3. A value outside that range throws on the
                    // _settings write below, after the name is built but before anything is stored
                    // or raised.
                    prop_name = string.Format("Setting{0}_{1}_{2}", w, d, index);
                    // The leading number is index plus one, followed by a fixed suffix. The times
                    // use D2, so single digits get a leading zero: index 1 with 9, 0, 12, 5 gives
                    // "2차 - 09:00 ~ 12:05". Hours and minutes are not range-checked, and values of
                    // three digits print in full.
                    _settings[w, d, index] = string.Format("{0}차 - {1:D2}:{2:D2} ~ {3:D2}:{4:D2}",
                        index + 1, start_hour, start_min, finish_hour, finish_min);
                    NotifyPropertyChanged(prop_name);
                    prop_name = string.Format("UseSetting{0}_{1}_{2}", w, d, index);
                    _useSettings[w, d, index] = bUse;
                    NotifyPropertyChanged(prop_name);
                    // Both branches build the same ShowSetting name and differ only in the stored
                    // value, so visibility always ends up equal to bUse.
                    if (_useSettings[w, d, index])
                    {
                        prop_name = string.Format("ShowSetting{0}_{1}_{2}", w, d, index);
                        _showSetting[w, d, index] = true;
                        NotifyPropertyChanged(prop_name);
                    }
                    else
                    {
                        prop_name = string.Format("ShowSetting{0}_{1}_{2}", w, d, index);
                        _showSetting[w, d, index] = false;
                        NotifyPropertyChanged(prop_name);
                    }
                    // Stops after the first match. If two cells carry the same number, only the
                    // earlier one in row-major order is updated.
                    return;
                }
            }
        }

        /// <summary>
        /// Writes one slot by coordinates: text, use flag, and visibility equal to the use flag,
        /// raising each name after its write. The text is stored as given, so a null or differently
        /// formatted string reaches the view unchanged.
        /// </summary>
        public void SetScheduleSetting(int row, int col, int index, string setting, bool bUse)
        {
            var prop_name = string.Format("Setting{0}_{1}_{2}", row, col, index);
            _settings[row, col, index] = setting;
            NotifyPropertyChanged(prop_name);
            prop_name = string.Format("UseSetting{0}_{1}_{2}", row, col, index);
            _useSettings[row, col, index] = bUse;
            NotifyPropertyChanged(prop_name);
            prop_name = string.Format("ShowSetting{0}_{1}_{2}", row, col, index);
            // Visibility follows the use flag here too, keeping ShowSetting and UseSetting equal
            // for this slot.
            _showSetting[row, col, index] = bUse;
            NotifyPropertyChanged(prop_name);
        }

        /// <summary>
        /// Marks as today every cell whose number equals day and unmarks all the others in one
        /// pass, raising all 42 Today names. Several cells with the same number are all marked, and
        /// day 0 marks every unnumbered cell.
        /// </summary>
        public void ShowToday(int day)
        {
            var str_day = day.ToString();
            for (var w = 0; w < 6; ++w)
            {
                for (var d = 0; d < 7; ++d)
                {
                    var prop_name = string.Format("Today{0}_{1}", w, d);
                    // Every cell is recomputed, so the previous today cell is cleared in the same
                    // pass without a separate reset.
                    _todays[w, d] = _days[w, d].ToString().Equals(str_day);
                    NotifyPropertyChanged(prop_name);
                }
            }
        }

        /// <summary>
        /// Sets or clears the today flag of one cell, leaving all other cells as they are. Unlike
        /// the other overload, it can leave several cells marked at once.
        /// </summary>
        public void ShowToday(int row, int col, bool bOn)
        {
            var prop_name= string.Format("Today{0}_{1}", row, col);
            _todays[row, col] = bOn;
            NotifyPropertyChanged(prop_name);
        }
    }
}
