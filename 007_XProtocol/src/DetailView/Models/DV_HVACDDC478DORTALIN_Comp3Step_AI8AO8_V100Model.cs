/*
 * Turns one controller frame into the button captions, run flags and schedule values of a detail
 * view, and holds the commands those buttons bind. Update reads fixed registers through CalAddress
 * and shapes each value through three helpers. Text scales a raw number by a power of ten and can
 * show 0 as unused. ListText picks a language key by index, and AOText is ListText over the AO
 * target list. The SetCommand_* methods store AppCommand objects in fixed-size arrays that the
 * Command_* properties expose. Init blanks every value, and both Update and Init finish with one
 * empty-name OnPropertyChanged.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100: the members the view and its XAML
    /// bindings use (SettingValue_n, ParameterValue_n, DI_n, DO_n, ...). Update fills each button
    /// value from the register its handler in the view writes, in the form that handler's dialog
    /// offers (the number scaled by the handler's factor, the list item's text, or "unused"), the
    /// run and reservation-run state from register 248, and the schedule members from the
    /// registers the view's SetSchedule writes. No file says which register DI_n, DO_n, the
    /// *_percent values, Second*, Comp*Use, COMP*_RUNTIME, Direction, WarningMinute, H_HEA_MID,
    /// S_MIN_MID, ANALOG_USE, System_Halon, System_Remote or Setting_Restart/Reset/Save reads, so
    /// they keep their defaults. The view hands each button action to SetCommand_*(index, ...);
    /// the commands are kept here and bound as Command_*.
    /// </summary>
    public class DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Update writes none of these. Since they have no initializer, they stay null until Init
        /// runs, and afterwards they hold whatever Init or a caller last set.
        /// </summary>
        public string ANALOG_USE { get; set; }
        public string COMP1_RUNTIME { get; set; }
        public string COMP2_RUNTIME { get; set; }
        public string COMP3_RUNTIME { get; set; }
        public string Comp1Use { get; set; }
        public string Comp2Use { get; set; }
        public string Comp3Use { get; set; }
        public string DI_100 { get; set; }
        public string DI_101 { get; set; }
        public string DI_102 { get; set; }
        public string DI_103 { get; set; }
        public string DI_104 { get; set; }
        public string DI_105 { get; set; }
        public string DI_106 { get; set; }
        public string DI_107 { get; set; }
        public string DI_108 { get; set; }
        public string DI_109 { get; set; }
        public string DI_110 { get; set; }
        public string DI_113 { get; set; }
        public string DI_90 { get; set; }
        public string DI_91 { get; set; }
        public string DO_10 { get; set; }
        public string DO_11 { get; set; }
        public string DO_3 { get; set; }
        public string DO_4 { get; set; }
        public string DO_5 { get; set; }
        public string DO_6 { get; set; }
        public string DO_7 { get; set; }
        public string DO_8 { get; set; }
        public string DO_9 { get; set; }
        public string Direction { get; set; }
        public string EA_percent { get; set; }
        public string H_HEA_MID { get; set; }
        public string MF_percent { get; set; }
        public string OA_percent { get; set; }
        /// <summary>
        /// The number in a ParameterValue_n or SettingValue_n name is not always its register.
        /// ParameterValue_179 reads 379, SettingValue_0 reads 263 and SettingValue_129 reads 329,
        /// so check Update before assuming an address.
        /// </summary>
        public string ParameterValue_179 { get; set; }
        public string ParameterValue_192 { get; set; }
        public string ParameterValue_316 { get; set; }
        public string ParameterValue_317 { get; set; }
        public string ParameterValue_333 { get; set; }
        public string ParameterValue_334 { get; set; }
        public string ParameterValue_335 { get; set; }
        public string ParameterValue_336 { get; set; }
        public string ParameterValue_337 { get; set; }
        public string ParameterValue_338 { get; set; }
        public string ParameterValue_339 { get; set; }
        public string ParameterValue_340 { get; set; }
        public string ParameterValue_360 { get; set; }
        public string ParameterValue_361 { get; set; }
        public string ParameterValue_367 { get; set; }
        public string ParameterValue_368 { get; set; }
        public string ParameterValue_384 { get; set; }
        public string ParameterValue_385 { get; set; }
        public string ParameterValue_386 { get; set; }
        public string ParameterValue_387 { get; set; }
        public string ParameterValue_52 { get; set; }
        public string ParameterValue_53 { get; set; }
        public string ParameterValue_54 { get; set; }
        public string ParameterValue_55 { get; set; }
        public string ParameterValue_56 { get; set; }
        public string ParameterValue_57 { get; set; }
        public string ParameterValue_62 { get; set; }
        public string RA_percent { get; set; }
        public string RF_percent { get; set; }
        public string SA_percent { get; set; }
        public string SF_percent { get; set; }
        public string S_MIN_MID { get; set; }
        public string SecondCool { get; set; }
        public string SecondHalonLamp1 { get; set; }
        public string SecondHalonLamp2 { get; set; }
        public string SecondHeat { get; set; }
        public string SecondHotWaver { get; set; }
        public string SecondHumi { get; set; }
        public string SecondOpenDamper { get; set; }
        public string SecondPumpStart { get; set; }
        public string SettingValue_0 { get; set; }
        public string SettingValue_1 { get; set; }
        public string SettingValue_100 { get; set; }
        public string SettingValue_101 { get; set; }
        public string SettingValue_102 { get; set; }
        public string SettingValue_103 { get; set; }
        public string SettingValue_104 { get; set; }
        public string SettingValue_105 { get; set; }
        public string SettingValue_108 { get; set; }
        public string SettingValue_109 { get; set; }
        public string SettingValue_11 { get; set; }
        public string SettingValue_12 { get; set; }
        public string SettingValue_129 { get; set; }
        public string SettingValue_13 { get; set; }
        public string SettingValue_130 { get; set; }
        public string SettingValue_131 { get; set; }
        public string SettingValue_132 { get; set; }
        public string SettingValue_14 { get; set; }
        public string SettingValue_141 { get; set; }
        public string SettingValue_143 { get; set; }
        public string SettingValue_144 { get; set; }
        public string SettingValue_145 { get; set; }
        public string SettingValue_157 { get; set; }
        public string SettingValue_158 { get; set; }
        public string SettingValue_177 { get; set; }
        public string SettingValue_180 { get; set; }
        public string SettingValue_181 { get; set; }
        public string SettingValue_182 { get; set; }
        public string SettingValue_183 { get; set; }
        public string SettingValue_190 { get; set; }
        public string SettingValue_191 { get; set; }
        public string SettingValue_193 { get; set; }
        public string SettingValue_2 { get; set; }
        public string SettingValue_3 { get; set; }
        public string SettingValue_30 { get; set; }
        public string SettingValue_31 { get; set; }
        public string SettingValue_32 { get; set; }
        public string SettingValue_4 { get; set; }
        public string SettingValue_5 { get; set; }
        public string SettingValue_58 { get; set; }
        public string SettingValue_59 { get; set; }
        public string SettingValue_60 { get; set; }
        public string SettingValue_61 { get; set; }
        public string SettingValue_69 { get; set; }
        public string SettingValue_70 { get; set; }
        public string SettingValue_71 { get; set; }
        public string SettingValue_72 { get; set; }
        public string SettingValue_73 { get; set; }
        public string SettingValue_98 { get; set; }
        public string SettingValue_99 { get; set; }
        public string Setting_Reset { get; set; }
        public string Setting_Restart { get; set; }
        public string Setting_Save { get; set; }
        /// <summary>
        /// Schedule hours are ints copied unchanged from the signed register value, with no range
        /// check. Init sets them to 0.
        /// </summary>
        public int StartTime_Friday { get; set; }
        public int StartTime_Monday { get; set; }
        public int StartTime_Saturday { get; set; }
        public int StartTime_Sunday { get; set; }
        public int StartTime_Thursday { get; set; }
        public int StartTime_Tuesday { get; set; }
        public int StartTime_Wednesday { get; set; }
        public int StopTime_Friday { get; set; }
        public int StopTime_Monday { get; set; }
        public int StopTime_Saturday { get; set; }
        public int StopTime_Sunday { get; set; }
        public int StopTime_Thursday { get; set; }
        public int StopTime_Tuesday { get; set; }
        public int StopTime_Wednesday { get; set; }
        public bool System_Halon { get; set; }
        public bool System_Remote { get; set; }
        /// <summary>
        /// Unlike System_Run, this is display text. It holds the text for reservation_run when bit
        /// 0x200 is set and is an empty string otherwise.
        /// </summary>
        public string System_ReservationRun { get; set; }
        public bool System_Run { get; set; }
        /// <summary>
        /// UseSchedule (register 366) and the seven day flags are read separately. A day flag can
        /// be true while UseSchedule is false, and the model passes both along as they are.
        /// </summary>
        public bool UseSchedule { get; set; }
        public bool UseSchedule_Friday { get; set; }
        public bool UseSchedule_Monday { get; set; }
        public bool UseSchedule_Saturday { get; set; }
        public bool UseSchedule_Sunday { get; set; }
        public bool UseSchedule_Thursday { get; set; }
        public bool UseSchedule_Tuesday { get; set; }
        public bool UseSchedule_Wednesday { get; set; }
        public string WarningMinute { get; set; }

        // Commands the view hands over for its buttons; the button's CommandParameter is the index.
        private System.Windows.Input.ICommand _cmd_run;
        /// <summary>
        /// Wraps the view's delegates in an AppCommand, and calling it again replaces the earlier
        /// command. Command_Run raises no event of its own, so a binding that already read it sees
        /// the new command only after a later OnPropertyChanged.
        /// </summary>
        public void SetCommand_Run(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_run = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand _cmd_reservationrun;
        public void SetCommand_ReservationRun(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_reservationrun = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand _cmd_schedule;
        public void SetCommand_Schedule(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_schedule = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        /// <summary>
        /// The array sizes are the button counts per group: 6 settings, 7 dampers and fans, 11
        /// parameters, 13 output forms, 14 alarm settings, 4 records, 2 sensor-use, 4 offsets and
        /// 16 analog settings. These match the index ranges the Update comments give.
        /// </summary>
        private System.Windows.Input.ICommand[] _cmd_setting = new System.Windows.Input.ICommand[6];
        /// <summary>
        /// index must be 0 to 5, because anything else throws IndexOutOfRangeException at the array
        /// store. Slots never filled stay null.
        /// </summary>
        public void SetCommand_Setting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_dampersetting = new System.Windows.Input.ICommand[7];
        /// <summary>
        /// index must be 0 to 6 for the seven damper and fan buttons.
        /// </summary>
        public void SetCommand_DamperSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_dampersetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_parameter = new System.Windows.Input.ICommand[11];
        /// <summary>
        /// index must be 0 to 10.
        /// </summary>
        public void SetCommand_Parameter(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_parameter[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_os = new System.Windows.Input.ICommand[13];
        /// <summary>
        /// index must be 0 to 12.
        /// </summary>
        public void SetCommand_OS(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_os[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_alarmsetting = new System.Windows.Input.ICommand[14];
        /// <summary>
        /// index must be 0 to 13, covering the ten delay buttons and the four temperature and
        /// humidity alarm limits.
        /// </summary>
        public void SetCommand_AlarmSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_alarmsetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_record = new System.Windows.Input.ICommand[4];
        /// <summary>
        /// index must be 0 to 3.
        /// </summary>
        public void SetCommand_Record(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_record[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_sensoruse = new System.Windows.Input.ICommand[2];
        /// <summary>
        /// index must be 0 or 1.
        /// </summary>
        public void SetCommand_SensorUse(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensoruse[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_sensorcal = new System.Windows.Input.ICommand[4];
        /// <summary>
        /// index must be 0 to 3.
        /// </summary>
        public void SetCommand_SensorCal(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensorcal[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_analogsetting = new System.Windows.Input.ICommand[16];
        /// <summary>
        /// index must be 0 to 15: 0 to 7 for the AO targets and 8 to 15 for their calibration.
        /// </summary>
        public void SetCommand_AnalogSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_analogsetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        // What the buttons bind (Command_Setting[0] and so on); Update's refresh hands them to the bindings.
        public System.Windows.Input.ICommand Command_Run => _cmd_run;
        public System.Windows.Input.ICommand Command_ReservationRun => _cmd_reservationrun;
        public System.Windows.Input.ICommand Command_Schedule => _cmd_schedule;
        /// <summary>
        /// Returns the array itself, not a copy. Replacing an element raises no change event, so a
        /// binding such as Command_Setting[0] picks up the new command on the next
        /// OnPropertyChanged.
        /// </summary>
        public System.Windows.Input.ICommand[] Command_Setting => _cmd_setting;
        public System.Windows.Input.ICommand[] Command_DamperSetting => _cmd_dampersetting;
        public System.Windows.Input.ICommand[] Command_Parameter => _cmd_parameter;
        public System.Windows.Input.ICommand[] Command_OS => _cmd_os;
        public System.Windows.Input.ICommand[] Command_AlarmSetting => _cmd_alarmsetting;
        public System.Windows.Input.ICommand[] Command_Record => _cmd_record;
        public System.Windows.Input.ICommand[] Command_SensorUse => _cmd_sensoruse;
        public System.Windows.Input.ICommand[] Command_SensorCal => _cmd_sensorcal;
        public System.Windows.Input.ICommand[] Command_AnalogSetting => _cmd_analogsetting;

        /// <summary>
        /// Every member this writes is overwritten on each call from the current frame alone;
        /// nothing is merged with the previous frame.
        /// </summary>
        public void Update(byte[] data)
        {
            // Null or empty frames are dropped before anything changes. Previous values stay and
            // no refresh is raised.
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch space for the alarm limits, which need the raw value both for the sentinel
            // test and for formatting.
            short value;

            // Run state is bit 0 of 248 (the handler's CheckControllerIsRunning); reservation run is
            // bit 0x200 of the same register, the bit the view's ReservationRun sets.
            ushort status = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // Status 0x0201 gives System_Run true plus the reservation text. Status 0x0200 gives
            // System_Run false but still shows the reservation text.
            System_Run = (status & 0x01) > 0;
            System_ReservationRun = (status & 0x200) > 0 ? Res2Str("reservation_run") : string.Empty;

            // Basic settings (Command_Setting 0 to 5): 263 to 268, factor 10.
            SettingValue_0 = Text(CalAddress.mGetConverterAddrToInt16(data, 263), 1, false);
            // With decimals 1, Text divides by 10, so raw 235 gives "23.5" and raw -50 gives
            // "-5.0". zeroUnused is false here, so 0 shows "0.0".
            SettingValue_1 = Text(CalAddress.mGetConverterAddrToInt16(data, 264), 1, false);
            SettingValue_2 = Text(CalAddress.mGetConverterAddrToInt16(data, 265), 1, false);
            SettingValue_3 = Text(CalAddress.mGetConverterAddrToInt16(data, 266), 1, false);
            SettingValue_4 = Text(CalAddress.mGetConverterAddrToInt16(data, 267), 1, false);
            SettingValue_5 = Text(CalAddress.mGetConverterAddrToInt16(data, 268), 1, false);

            // Dampers and fans (Command_DamperSetting 0 to 6), whole percent: OA 349, EA 351, RA 350,
            // SA 352, supply fan 378, return fan 389, mix fan 388.
            SettingValue_11 = Text(CalAddress.mGetConverterAddrToInt16(data, 349), 0, false);
            // These assignments follow the button order, not the register order. Each line is
            // independent, so reordering them changes nothing.
            SettingValue_13 = Text(CalAddress.mGetConverterAddrToInt16(data, 351), 0, false);
            SettingValue_12 = Text(CalAddress.mGetConverterAddrToInt16(data, 350), 0, false);
            SettingValue_14 = Text(CalAddress.mGetConverterAddrToInt16(data, 352), 0, false);
            // Whole percent: with decimals 0 the raw number is printed as is, so 75 shows "75".
            SettingValue_30 = Text(CalAddress.mGetConverterAddrToInt16(data, 378), 0, false);
            SettingValue_31 = Text(CalAddress.mGetConverterAddrToInt16(data, 389), 0, false);
            SettingValue_32 = Text(CalAddress.mGetConverterAddrToInt16(data, 388), 0, false);

            // Parameters (Command_Parameter 0 to 10): seconds with 0 as unused, except the dehumidify
            // stop temperature (262, factor 10, 0 unused); RF use 392 is a list; the reservation hour
            // and minute (367, 368) are plain numbers.
            ParameterValue_52 = Text(CalAddress.mGetConverterAddrToInt16(data, 252), 0, true);
            // Seconds with zeroUnused: raw 0 shows the unused text and raw 30 shows "30" with no
            // unit.
            ParameterValue_53 = Text(CalAddress.mGetConverterAddrToInt16(data, 253), 0, true);
            ParameterValue_54 = Text(CalAddress.mGetConverterAddrToInt16(data, 254), 0, true);
            ParameterValue_55 = Text(CalAddress.mGetConverterAddrToInt16(data, 255), 0, true);
            ParameterValue_56 = Text(CalAddress.mGetConverterAddrToInt16(data, 256), 0, true);
            ParameterValue_57 = Text(CalAddress.mGetConverterAddrToInt16(data, 257), 0, true);
            // The dehumidify stop value is tenths with 0 as unused. Raw 0 gives the unused text
            // and raw 185 gives "18.5".
            ParameterValue_62 = Text(CalAddress.mGetConverterAddrToInt16(data, 262), 1, true);
            // ParameterValue_179 takes register 379, not 179.
            ParameterValue_179 = Text(CalAddress.mGetConverterAddrToInt16(data, 379), 0, true);
            // ListText maps 0 and 1 to the unused and used texts. Any other number, such as 2, is
            // shown as its digits.
            ParameterValue_192 = ListText(CalAddress.mGetConverterAddrToInt16(data, 392), "unused", "used");
            // There is no zero-as-unused case here, so hour 0 and minute 0 both display as "0".
            ParameterValue_367 = Text(CalAddress.mGetConverterAddrToInt16(data, 367), 0, false);
            ParameterValue_368 = Text(CalAddress.mGetConverterAddrToInt16(data, 368), 0, false);

            // Output forms (Command_OS 0 to 12), each the item of its handler's list.
            SettingValue_69 = ListText(CalAddress.mGetConverterAddrToInt16(data, 269), "unused", "used");
            SettingValue_190 = ListText(CalAddress.mGetConverterAddrToInt16(data, 390), "unused", "used");
            SettingValue_191 = ListText(CalAddress.mGetConverterAddrToInt16(data, 391), "unused", "used");
            // The lists start at index 0 and differ in length per register. This one has three
            // items, so raw 3 shows "3".
            SettingValue_193 = ListText(CalAddress.mGetConverterAddrToInt16(data, 393), "step", "direct_prop", "inverse_prop");
            // Registers 271 and 272 share a five-item list, so raw values 0 to 4 have labels.
            SettingValue_71 = ListText(CalAddress.mGetConverterAddrToInt16(data, 271), "unused", "step1_3", "step2_3", "direct_prop", "inverse_prop");
            SettingValue_72 = ListText(CalAddress.mGetConverterAddrToInt16(data, 272), "unused", "step1_3", "step2_3", "direct_prop", "inverse_prop");
            // Registers 343 to 345 each choose between the same two items, so raw 2 or more shows
            // the number.
            SettingValue_143 = ListText(CalAddress.mGetConverterAddrToInt16(data, 343), "seq_shift", "integral_shift");
            SettingValue_144 = ListText(CalAddress.mGetConverterAddrToInt16(data, 344), "seq_shift", "integral_shift");
            SettingValue_145 = ListText(CalAddress.mGetConverterAddrToInt16(data, 345), "seq_shift", "integral_shift");
            SettingValue_70 = ListText(CalAddress.mGetConverterAddrToInt16(data, 270), "unused", "cooling_defrost", "heating_defrost");
            SettingValue_73 = ListText(CalAddress.mGetConverterAddrToInt16(data, 273), "unused", "used");
            // Register 341 has three items, so raw 2 selects damper.
            SettingValue_141 = ListText(CalAddress.mGetConverterAddrToInt16(data, 341), "wl", "dehumi", "damper");
            SettingValue_177 = ListText(CalAddress.mGetConverterAddrToInt16(data, 377), "ra_sensor", "sa_sensor");

            // Alarm delays (Command_AlarmSetting 0 to 9): seconds, 0 unused; comp3 is 309.
            SettingValue_98 = Text(CalAddress.mGetConverterAddrToInt16(data, 298), 0, true);
            // Each alarm delay is whole seconds, with raw 0 shown as the unused text.
            SettingValue_99 = Text(CalAddress.mGetConverterAddrToInt16(data, 299), 0, true);
            SettingValue_100 = Text(CalAddress.mGetConverterAddrToInt16(data, 300), 0, true);
            SettingValue_101 = Text(CalAddress.mGetConverterAddrToInt16(data, 301), 0, true);
            SettingValue_109 = Text(CalAddress.mGetConverterAddrToInt16(data, 309), 0, true);
            SettingValue_102 = Text(CalAddress.mGetConverterAddrToInt16(data, 302), 0, true);
            SettingValue_103 = Text(CalAddress.mGetConverterAddrToInt16(data, 303), 0, true);
            SettingValue_104 = Text(CalAddress.mGetConverterAddrToInt16(data, 304), 0, true);
            SettingValue_105 = Text(CalAddress.mGetConverterAddrToInt16(data, 305), 0, true);
            SettingValue_108 = Text(CalAddress.mGetConverterAddrToInt16(data, 308), 0, true);

            // Temperature alarms (Command_AlarmSetting 10, 11): low 259, high 258, factor 10, -201
            // unused. Humidity alarms (12, 13): low 261, high 260, factor 10, -1 unused.
            value = CalAddress.mGetConverterAddrToInt16(data, 259);
            // The temperature alarms use -201 as their unused marker, not 0. Raw 0 shows "0.0" and
            // raw -200 shows "-20.0"; only exactly -201 shows the unused text.
            SettingValue_59 = value == -201 ? Res2Str("unused") : Text(value, 1, false);
            value = CalAddress.mGetConverterAddrToInt16(data, 258);
            SettingValue_58 = value == -201 ? Res2Str("unused") : Text(value, 1, false);
            value = CalAddress.mGetConverterAddrToInt16(data, 261);
            // The humidity alarms use -1 instead. Raw -1 shows the unused text, raw 0 shows "0.0"
            // and raw -2 shows "-0.2".
            SettingValue_61 = value == -1 ? Res2Str("unused") : Text(value, 1, false);
            value = CalAddress.mGetConverterAddrToInt16(data, 260);
            SettingValue_60 = value == -1 ? Res2Str("unused") : Text(value, 1, false);

            // Logging ranges (Command_Record 0 to 3), factor 10.
            ParameterValue_338 = Text(CalAddress.mGetConverterAddrToInt16(data, 338), 1, false);
            // Each record pair is read higher register first, following the button order. The
            // values are tenths with no unused case.
            ParameterValue_337 = Text(CalAddress.mGetConverterAddrToInt16(data, 337), 1, false);
            ParameterValue_340 = Text(CalAddress.mGetConverterAddrToInt16(data, 340), 1, false);
            ParameterValue_339 = Text(CalAddress.mGetConverterAddrToInt16(data, 339), 1, false);

            // Sensor use (Command_SensorUse 0, 1): RA 357, SA 358.
            SettingValue_157 = ListText(CalAddress.mGetConverterAddrToInt16(data, 357), "unused", "used");
            // Sensor use is a two-item list, so raw 1 shows the used text.
            SettingValue_158 = ListText(CalAddress.mGetConverterAddrToInt16(data, 358), "unused", "used");

            // Sensor offsets (Command_SensorCal 0 to 3), signed, factor 10.
            ParameterValue_316 = Text(CalAddress.mGetConverterAddrToInt16(data, 316), 1, false);
            // Offsets may be negative, so raw -15 gives "-1.5".
            ParameterValue_317 = Text(CalAddress.mGetConverterAddrToInt16(data, 317), 1, false);
            ParameterValue_360 = Text(CalAddress.mGetConverterAddrToInt16(data, 360), 1, false);
            ParameterValue_361 = Text(CalAddress.mGetConverterAddrToInt16(data, 361), 1, false);

            // AO targets (Command_AnalogSetting 0 to 7): 329 to 332 and 380 to 383, the list of the
            // view's AnalogSetting.
            SettingValue_129 = AOText(CalAddress.mGetConverterAddrToInt16(data, 329));
            // AOText has twelve labels, indices 0 to 11. Raw 12 or any negative value shows the
            // number itself.
            SettingValue_130 = AOText(CalAddress.mGetConverterAddrToInt16(data, 330));
            SettingValue_131 = AOText(CalAddress.mGetConverterAddrToInt16(data, 331));
            SettingValue_132 = AOText(CalAddress.mGetConverterAddrToInt16(data, 332));
            // The second four AO targets are at 380 to 383; they do not follow on from 332.
            SettingValue_180 = AOText(CalAddress.mGetConverterAddrToInt16(data, 380));
            SettingValue_181 = AOText(CalAddress.mGetConverterAddrToInt16(data, 381));
            SettingValue_182 = AOText(CalAddress.mGetConverterAddrToInt16(data, 382));
            SettingValue_183 = AOText(CalAddress.mGetConverterAddrToInt16(data, 383));

            // AO calibration (Command_AnalogSetting 8 to 15): 333 to 336 and 384 to 387, whole
            // percent.
            ParameterValue_333 = Text(CalAddress.mGetConverterAddrToInt16(data, 333), 0, false);
            // Calibration values are whole percent with no unused case, so raw 0 shows "0".
            ParameterValue_334 = Text(CalAddress.mGetConverterAddrToInt16(data, 334), 0, false);
            ParameterValue_335 = Text(CalAddress.mGetConverterAddrToInt16(data, 335), 0, false);
            ParameterValue_336 = Text(CalAddress.mGetConverterAddrToInt16(data, 336), 0, false);
            ParameterValue_384 = Text(CalAddress.mGetConverterAddrToInt16(data, 384), 0, false);
            ParameterValue_385 = Text(CalAddress.mGetConverterAddrToInt16(data, 385), 0, false);
            ParameterValue_386 = Text(CalAddress.mGetConverterAddrToInt16(data, 386), 0, false);
            ParameterValue_387 = Text(CalAddress.mGetConverterAddrToInt16(data, 387), 0, false);

            // Schedule, the registers the view's SetSchedule writes: master switch 366, start hours
            // 275 to 281, stop hours 282 to 288 and day flags 289 to 295, each Sunday to Saturday.
            UseSchedule = CalAddress.mGetConverterAddrToInt16(data, 366) > 0;
            // Start and stop hours are copied as raw numbers. A stop hour earlier than its start
            // hour is passed on unchanged.
            StartTime_Sunday = CalAddress.mGetConverterAddrToInt16(data, 275);
            StartTime_Monday = CalAddress.mGetConverterAddrToInt16(data, 276);
            StartTime_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 277);
            StartTime_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 278);
            StartTime_Thursday = CalAddress.mGetConverterAddrToInt16(data, 279);
            StartTime_Friday = CalAddress.mGetConverterAddrToInt16(data, 280);
            StartTime_Saturday = CalAddress.mGetConverterAddrToInt16(data, 281);
            StopTime_Sunday = CalAddress.mGetConverterAddrToInt16(data, 282);
            StopTime_Monday = CalAddress.mGetConverterAddrToInt16(data, 283);
            StopTime_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 284);
            StopTime_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 285);
            StopTime_Thursday = CalAddress.mGetConverterAddrToInt16(data, 286);
            StopTime_Friday = CalAddress.mGetConverterAddrToInt16(data, 287);
            StopTime_Saturday = CalAddress.mGetConverterAddrToInt16(data, 288);
            // A day flag is true for any positive value; 0 and negative values read as false.
            UseSchedule_Sunday = CalAddress.mGetConverterAddrToInt16(data, 289) > 0;
            UseSchedule_Monday = CalAddress.mGetConverterAddrToInt16(data, 290) > 0;
            UseSchedule_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 291) > 0;
            UseSchedule_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 292) > 0;
            UseSchedule_Thursday = CalAddress.mGetConverterAddrToInt16(data, 293) > 0;
            UseSchedule_Friday = CalAddress.mGetConverterAddrToInt16(data, 294) > 0;
            UseSchedule_Saturday = CalAddress.mGetConverterAddrToInt16(data, 295) > 0;

            // The auto-properties raise no change events, so this single empty-name call is what
            // makes the view re-read everything above, including the Command_* properties.
            OnPropertyChanged("");
        }

        /// <summary>the text of list item value (keys are the language keys of items 0, 1, ...); a value
        /// outside the list is shown as its number.</summary>
        private string ListText(short value, params string[] keys)
        {
            // The bounds test runs before indexing, so a negative value or one at or past
            // keys.Length never reaches keys[value]. With two keys, value 2 shows "2".
            if (value >= 0 && value < keys.Length) return Res2Str(keys[value]);
            return string.Format("{0}", value);
        }

        /// <summary>the item of the view's AnalogSetting list that an AO target register holds.</summary>
        private string AOText(short value)
        {
            // The register holds only the index, so the key order here decides each label. Index 0
            // is cooling_prop and 11 is ra_fan.
            return ListText(value, "cooling_prop", "heating_prop", "humi_prop", "temper_prop", "humidity_prop",
                "oa_damper", "ea_damper", "ra_damper", "sa_damper", "mix_damper", "sa_fan", "ra_fan");
        }

        /// <summary>value scaled down by 10^decimals; 0 gives "unused" where the view treats it so.</summary>
        private string Text(short value, int decimals, bool zeroUnused)
        {
            // The zero test runs before scaling, so with decimals 1 a raw 0 shows the unused text
            // rather than "0.0".
            if (zeroUnused && value == 0) return Res2Str("unused");
            // decimals 0 skips the division and prints the integer unchanged, with no decimal
            // point.
            if (decimals == 0) return string.Format("{0}", value);
            // Divides by 10^decimals as a double and formats with that many decimals. With
            // decimals 1, raw 235 gives 235 / 10 = 23.5 and the text "23.5". ToString follows the
            // current culture, so the decimal mark may be a comma.
            return (value / Math.Pow(10, decimals)).ToString("F" + decimals);
        }

        /// <summary>
        /// Puts every member back to empty text, zero or false, including the ones Update never
        /// writes. The command arrays and the commands in them are left as they are.
        /// </summary>
        public void Init()
        {
            // Members with no register are cleared here too, so after Init they are empty text
            // rather than the null they hold before it.
            ANALOG_USE = string.Empty;
            COMP1_RUNTIME = string.Empty;
            COMP2_RUNTIME = string.Empty;
            COMP3_RUNTIME = string.Empty;
            Comp1Use = string.Empty;
            Comp2Use = string.Empty;
            Comp3Use = string.Empty;
            DI_100 = string.Empty;
            DI_101 = string.Empty;
            DI_102 = string.Empty;
            DI_103 = string.Empty;
            DI_104 = string.Empty;
            DI_105 = string.Empty;
            DI_106 = string.Empty;
            DI_107 = string.Empty;
            DI_108 = string.Empty;
            DI_109 = string.Empty;
            DI_110 = string.Empty;
            DI_113 = string.Empty;
            DI_90 = string.Empty;
            DI_91 = string.Empty;
            DO_10 = string.Empty;
            DO_11 = string.Empty;
            DO_3 = string.Empty;
            DO_4 = string.Empty;
            DO_5 = string.Empty;
            DO_6 = string.Empty;
            DO_7 = string.Empty;
            DO_8 = string.Empty;
            DO_9 = string.Empty;
            Direction = string.Empty;
            EA_percent = string.Empty;
            H_HEA_MID = string.Empty;
            MF_percent = string.Empty;
            OA_percent = string.Empty;
            ParameterValue_179 = string.Empty;
            ParameterValue_192 = string.Empty;
            ParameterValue_316 = string.Empty;
            ParameterValue_317 = string.Empty;
            ParameterValue_333 = string.Empty;
            ParameterValue_334 = string.Empty;
            ParameterValue_335 = string.Empty;
            ParameterValue_336 = string.Empty;
            ParameterValue_337 = string.Empty;
            ParameterValue_338 = string.Empty;
            ParameterValue_339 = string.Empty;
            ParameterValue_340 = string.Empty;
            ParameterValue_360 = string.Empty;
            ParameterValue_361 = string.Empty;
            ParameterValue_367 = string.Empty;
            ParameterValue_368 = string.Empty;
            ParameterValue_384 = string.Empty;
            ParameterValue_385 = string.Empty;
            ParameterValue_386 = string.Empty;
            ParameterValue_387 = string.Empty;
            ParameterValue_52 = string.Empty;
            ParameterValue_53 = string.Empty;
            ParameterValue_54 = string.Empty;
            ParameterValue_55 = string.Empty;
            ParameterValue_56 = string.Empty;
            ParameterValue_57 = string.Empty;
            ParameterValue_62 = string.Empty;
            RA_percent = string.Empty;
            RF_percent = string.Empty;
            SA_percent = string.Empty;
            SF_percent = string.Empty;
            S_MIN_MID = string.Empty;
            SecondCool = string.Empty;
            SecondHalonLamp1 = string.Empty;
            SecondHalonLamp2 = string.Empty;
            SecondHeat = string.Empty;
            SecondHotWaver = string.Empty;
            SecondHumi = string.Empty;
            SecondOpenDamper = string.Empty;
            SecondPumpStart = string.Empty;
            SettingValue_0 = string.Empty;
            SettingValue_1 = string.Empty;
            SettingValue_100 = string.Empty;
            SettingValue_101 = string.Empty;
            SettingValue_102 = string.Empty;
            SettingValue_103 = string.Empty;
            SettingValue_104 = string.Empty;
            SettingValue_105 = string.Empty;
            SettingValue_108 = string.Empty;
            SettingValue_109 = string.Empty;
            SettingValue_11 = string.Empty;
            SettingValue_12 = string.Empty;
            SettingValue_129 = string.Empty;
            SettingValue_13 = string.Empty;
            SettingValue_130 = string.Empty;
            SettingValue_131 = string.Empty;
            SettingValue_132 = string.Empty;
            SettingValue_14 = string.Empty;
            SettingValue_141 = string.Empty;
            SettingValue_143 = string.Empty;
            SettingValue_144 = string.Empty;
            SettingValue_145 = string.Empty;
            SettingValue_157 = string.Empty;
            SettingValue_158 = string.Empty;
            SettingValue_177 = string.Empty;
            SettingValue_180 = string.Empty;
            SettingValue_181 = string.Empty;
            SettingValue_182 = string.Empty;
            SettingValue_183 = string.Empty;
            SettingValue_190 = string.Empty;
            SettingValue_191 = string.Empty;
            SettingValue_193 = string.Empty;
            SettingValue_2 = string.Empty;
            SettingValue_3 = string.Empty;
            SettingValue_30 = string.Empty;
            SettingValue_31 = string.Empty;
            SettingValue_32 = string.Empty;
            SettingValue_4 = string.Empty;
            SettingValue_5 = string.Empty;
            SettingValue_58 = string.Empty;
            SettingValue_59 = string.Empty;
            SettingValue_60 = string.Empty;
            SettingValue_61 = string.Empty;
            SettingValue_69 = string.Empty;
            SettingValue_70 = string.Empty;
            SettingValue_71 = string.Empty;
            SettingValue_72 = string.Empty;
            SettingValue_73 = string.Empty;
            SettingValue_98 = string.Empty;
            SettingValue_99 = string.Empty;
            Setting_Reset = string.Empty;
            Setting_Restart = string.Empty;
            Setting_Save = string.Empty;
            // The schedule hours return to 0, which is also a valid hour, so after Init the view
            // cannot tell a cleared hour from a stored midnight.
            StartTime_Friday = 0;
            StartTime_Monday = 0;
            StartTime_Saturday = 0;
            StartTime_Sunday = 0;
            StartTime_Thursday = 0;
            StartTime_Tuesday = 0;
            StartTime_Wednesday = 0;
            StopTime_Friday = 0;
            StopTime_Monday = 0;
            StopTime_Saturday = 0;
            StopTime_Sunday = 0;
            StopTime_Thursday = 0;
            StopTime_Tuesday = 0;
            StopTime_Wednesday = 0;
            System_Halon = false;
            System_Remote = false;
            // This is the same empty value Update writes when bit 0x200 is clear.
            System_ReservationRun = string.Empty;
            System_Run = false;
            UseSchedule = false;
            UseSchedule_Friday = false;
            UseSchedule_Monday = false;
            UseSchedule_Saturday = false;
            UseSchedule_Sunday = false;
            UseSchedule_Thursday = false;
            UseSchedule_Tuesday = false;
            UseSchedule_Wednesday = false;
            WarningMinute = string.Empty;
            // One refresh after everything is cleared, the same empty-name call Update ends with.
            OnPropertyChanged("");
        }
    }
}
