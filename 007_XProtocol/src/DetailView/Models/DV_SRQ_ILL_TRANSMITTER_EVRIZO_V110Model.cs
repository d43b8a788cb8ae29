/*
 * Turns one raw register snapshot from a device into display-ready properties for a WPF detail
 * view. Update reads each value out of the byte array by register address through the CalAddress
 * helpers. It scales some readings by 0.1, splits packed words into flags and builds text,
 * including localized text from the inherited Res2Str, then raises one change notification for all
 * properties. Init puts the properties back to blank values (false, zero, NaN or empty string) and
 * notifies the same way. The properties are plain auto-properties, so a bound view sees new values
 * only after one of these two methods finishes.
 */
using System.Windows;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds the view state for this device model; within this class only Update and Init assign
    /// the properties. None of the setters raise change notifications, so a value set from outside
    /// is not shown until the next Update or Init call ends with OnPropertyChanged("").
    /// </summary>
    public class DV_SRQ_ILL_TRANSMITTER_EVRIZO_V110Model : DetailViewModelBase
    {
        /// <summary>
        /// The nine output and insulation-window flags come from register 207, one bit each: bit 0
        /// here, then bits 1 to 8 in declaration order down to Insulation_Windowclose.
        /// </summary>
        public bool Oouput_Singleopen { get; set; }
        public bool Oouput_Singleclose { get; set; }
        public bool Oouput_Doubleopen { get; set; }
        public bool Oouput_Doubleclose { get; set; }
        public bool Oouput_Rafan { get; set; }
        public bool Oouput_Floatingfan { get; set; }
        public bool Oouput_Heating_Hotwater { get; set; }
        /// <summary>
        /// Insulation_Windowopen and Insulation_Windowclose use bits 7 and 8 of register 207, so
        /// they depend on bits above the low byte of that word.
        /// </summary>
        public bool Insulation_Windowopen { get; set; }
        public bool Insulation_Windowclose { get; set; }

        /// <summary>
        /// PT1, PT2 and NTC hold the raw readings of registers 209, 210 and 211 multiplied by 0.1
        /// (raw 235 gives 23.5). Init sets them to NaN so that "no data" differs from a real zero.
        /// </summary>
        public double PT1 { get; set; }
        public double PT2 { get; set; }
        public double NTC { get; set; }
        /// <summary>
        /// AI1 depends on the mode in register 278. Mode 1 fills it from a 32-bit read at 217, mode
        /// 2 from a 16-bit read at 228, and any other mode leaves the previous number in place.
        /// </summary>
        public int AI1 { get; set; }
        /// <summary>
        /// SRQ is the raw value of register 219, stored without any scaling.
        /// </summary>
        public int SRQ { get; set; }
        /// <summary>
        /// Temp and Humi come from registers 223 and 224, each scaled by 0.1.
        /// </summary>
        public double Temp { get; set; }
        public double Humi { get; set; }
        /// <summary>
        /// STHC250_CO2 is register 225 taken as-is. STHC250_Temp and STHC250_Humi come from 226 and
        /// 227 and are scaled by 0.1 like the other temperatures.
        /// </summary>
        public int STHC250_CO2 { get; set; }
        public double STHC250_Temp { get; set; }
        public double STHC250_Humi { get; set; }
        /// <summary>
        /// Update never assigns Externalinsolation. Only Init writes it, setting it to 0.
        /// </summary>
        public int Externalinsolation { get; set; }

        /// <summary>
        /// CurAI1 is the AI1 number with a unit suffix ("lux" in mode 1, "W/㎡" in mode 2). It is
        /// left unchanged when register 278 holds any other mode.
        /// </summary>
        public string CurAI1 { get; set; }
        /// <summary>
        /// The fourteen alarm flags map to bits 0 to 13 of register 241 in declaration order, from
        /// Alarm_PT1 at bit 0 to Alarm_EI_sensor at bit 13.
        /// </summary>
        public bool Alarm_PT1 { get; set; }
        public bool Alarm_PT2 { get; set; }
        public bool Alarm_NTC { get; set; }
        public bool Alarm_ILL { get; set; }
        public bool Alarm_SRQ { get; set; }
        public bool Alarm_INT_NTC { get; set; }
        public bool Alarm_CP_01_Comm { get; set; }
        public bool Alarm_CP_01 { get; set; }
        public bool Alarm_Heating_Hotwater { get; set; }
        public bool Alarm_Ra_Fan { get; set; }
        public bool Alarm_Floating_Fan { get; set; }
        public bool Alarm_STHC_250_Comm { get; set; }
        public bool Alarm_STHC_250 { get; set; }
        public bool Alarm_EI_sensor { get; set; }
        /// <summary>
        /// System_Run, System_Run_Status and Gamwoo_Detection are bits 0, 1 and 2 of register 245.
        /// Gamwoodetection_State, declared further down, uses bit 6 of the same word.
        /// </summary>
        public bool System_Run { get; set; }
        public bool System_Run_Status { get; set; }
        public bool Gamwoo_Detection { get; set; }


        /// <summary>
        /// Each digital-input setting becomes the text "N.C" when its bit in register 249 is set
        /// and "N.O" when it is clear. The bits run 0 to 5 in declaration order.
        /// </summary>
        public string DISingle_Window_Reset { get; set; }
        public string DIDouble_Window_Reset { get; set; }
        public string DIHeating_Hotwater { get; set; }
        public string DIRa_Fan { get; set; }
        public string DIFloating_Fan { get; set; }
        public string DIGamwoo_Detection { get; set; }

        /// <summary>
        /// Each digital-input time is read from registers 250 to 255 in declaration order. A zero
        /// shows the localized "unused" text; any other value shows the number followed by the
        /// localized seconds suffix.
        /// </summary>
        public string DITimeSingle_Window_Reset { get; set; }
        public string DITimeDouble_Window_Reset { get; set; }
        public string DITimeHeating_Hotwater { get; set; }
        public string DITimeRa_Fan { get; set; }
        public string DITimeFloating_Fan { get; set; }
        public string DITimeGamwoo_Detection { get; set; }

        /// <summary>
        /// Each of these use flags reads bit 0 of its own register (275, 276, 277 for PT1, PT2,
        /// NTC; 279 for SRQ; 294 for TH), so the upper bits of those words are ignored.
        /// </summary>
        public bool Sensor_PT1_Use { get; set; }
        public bool Sensor_PT2_Use { get; set; }
        public bool Sensor_NTC_Use { get; set; }
        /// <summary>
        /// Sensor_AI1 is the localized label for the AI1 mode. Sensor_AI1Text repeats it but is set
        /// only in modes 1 and 2, so mode 0 leaves the previous text in place.
        /// </summary>
        public string Sensor_AI1 { get; set; }
        public string Sensor_AI1Text { get; set; }
        public bool Sensor_AI1_Use { get; set; }
        public bool Sensor_SRQ_Use { get; set; }
        /// <summary>
        /// The calibration strings are preformatted for display. The PT1, PT2 and NTC values are
        /// scaled by 0.1 with one decimal and a ℃ suffix; AI1 and SRQ keep the raw integer with a
        /// unit.
        /// </summary>
        public string Sensor_PT1_Cal { get; set; }
        public string Sensor_PT2_Cal { get; set; }
        public string Sensor_NTC_Cal { get; set; }
        public string Sensor_AI1_Cal { get; set; }
        public string Sensor_SRQ_Cal { get; set; }
        /// <summary>
        /// The AI1 limits come from 32-bit reads at 287 and 289 and are written only in modes 1 and
        /// 2. The SRQ limits are 16-bit reads of 291 and 292 with a W/㎡ suffix.
        /// </summary>
        public string Sensor_AI1_Min { get; set; }
        public string Sensor_AI1_Max { get; set; }
        public string Sensor_SRQ_Min { get; set; }
        public string Sensor_SRQ_Max { get; set; }
        public bool Sensor_TH_Use { get; set; }

        /// <summary>
        /// The temperature and humidity calibrations come from registers 295 and 296, scaled by 0.1
        /// and shown with one decimal and a ℃ or % suffix.
        /// </summary>
        public string Sensor_Temp_Cal { get; set; }
        public string Sensor_Humi_Cal { get; set; }
        /// <summary>
        /// The manual states are bits 0 to 4 of register 297 in declaration order, shown as the
        /// literal "ON" or "OFF" rather than localized text.
        /// </summary>
        public string Manual_Single_Window { get; set; }
        public string Manual_Double_Window { get; set; }
        public string Manual_Ra_Fan { get; set; }
        public string Manual_Floating_Fan { get; set; }
        public string Manual_Heating_Hotwater { get; set; }
        /// <summary>
        /// The control modes are bits 0 to 4 of register 298. A set bit gives the localized "auto"
        /// text and a clear bit gives "manual".
        /// </summary>
        public string Controlmode_Single_Window { get; set; }
        public string Controlmode_Double_Window { get; set; }
        public string Controlmode_Ra_Fan { get; set; }
        public string Controlmode_Floating_Fan { get; set; }
        public string Controlmode_Heating_Hotwater { get; set; }
        /// <summary>
        /// Only three schedule modes exist. They come from bits 0, 1 and 4 of register 299, so bits
        /// 2 and 3 are not read; a set bit gives "schedule" text, a clear bit "continuity".
        /// </summary>
        public string Schedule_Single_Window { get; set; }
        public string Schedule_Double_Window { get; set; }
        public string Schedule_Heating_Hotwater { get; set; }

        /// <summary>
        /// STHC250_USE is kept as a bool from bit 0 of register 300, while Gamwoodetection_USE
        /// becomes localized "used" or "unused" text from bit 0 of register 301.
        /// </summary>
        public bool STHC250_USE { get; set; }
        public string Gamwoodetection_USE { get; set; }
        /// <summary>
        /// Time_Detect_Gamwoo (302) always shows the number with the seconds suffix, even for zero.
        /// Waiting_Time_Detect_Gamwoo (303) turns zero into the "unused" text instead.
        /// </summary>
        public string Time_Detect_Gamwoo { get; set; }
        public string Waiting_Time_Detect_Gamwoo { get; set; }
        /// <summary>
        /// Single_Window_Starttime (304) has no zero special case. Waiting_Time_Singwindow (305)
        /// shows "unused" for zero, like the other waiting times.
        /// </summary>
        public string Single_Window_Starttime { get; set; }
        public string Waiting_Time_Singwindow { get; set; }
        /// <summary>
        /// The single-window setpoint and deviation come from registers 306 and 307, scaled by 0.1
        /// and formatted with one decimal and ℃.
        /// </summary>
        public string Single_Window_Tempset { get; set; }
        public string Single_WIndow_Tempdev { get; set; }
        /// <summary>
        /// Six step-enable texts come from bits 0 to 5 of register 308; each shows "used" or
        /// "unused".
        /// </summary>
        public string Single_1Step_Use { get; set; }
        public string Single_2Step_Use { get; set; }
        public string Single_3Step_Use { get; set; }
        public string Single_4Step_Use { get; set; }
        public string Single_5Step_Use { get; set; }
        public string Single_6Step_Use { get; set; }
        /// <summary>
        /// Each start and end text combines the matching hour and minute bytes into "hour text,
        /// space, two-digit minute text". For example, hour 7 and minute 5 give "7", the hour
        /// suffix, then " 05" and the minute suffix.
        /// </summary>
        public string Single_Start1Step { get; set; }
        public string Single_Start2Step { get; set; }
        public string Single_Start3Step { get; set; }
        public string Single_Start4Step { get; set; }
        public string Single_Start5Step { get; set; }
        public string Single_Start6Step { get; set; }
        public string Single_End1Step { get; set; }
        public string Single_End2Step { get; set; }
        public string Single_End3Step { get; set; }
        public string Single_End4Step { get; set; }
        public string Single_End5Step { get; set; }
        public string Single_End6Step { get; set; }
        /// <summary>
        /// The raw hour and minute bytes of each step are kept next to the text. The hour is the
        /// high byte and the minute the low byte of one register per step boundary.
        /// </summary>
        public byte Single_Start1Stephour { get; set; }
        public byte Single_Start1Stepmin { get; set; }
        public byte Single_Start2Stephour { get; set; }
        public byte Single_Start2Stepmin { get; set; }
        public byte Single_Start3Stephour { get; set; }
        public byte Single_Start3Stepmin { get; set; }
        public byte Single_Start4Stephour { get; set; }
        public byte Single_Start4Stepmin { get; set; }
        public byte Single_Start5Stephour { get; set; }
        public byte Single_Start5Stepmin { get; set; }
        public byte Single_Start6Stephour { get; set; }
        public byte Single_Start6Stepmin { get; set; }
        public byte Single_End1Stephour { get; set; }
        public byte Single_End1Stepmin { get; set; }
        public byte Single_End2Stephour { get; set; }
        public byte Single_End2Stepmin { get; set; }
        public byte Single_End3Stephour { get; set; }
        public byte Single_End3Stepmin { get; set; }
        public byte Single_End4Stephour { get; set; }
        public byte Single_End4Stepmin { get; set; }
        public byte Single_End5Stephour { get; set; }
        public byte Single_End5Stepmin { get; set; }
        public byte Single_End6Stephour { get; set; }
        public byte Single_End6Stepmin { get; set; }
          /// <summary>
          /// The step temperatures come from registers 321 to 326, scaled by 0.1 with one decimal
          /// and ℃.
          /// </summary>
          public string Single_Temp1Step { get; set; }
        public string Single_Temp2Step { get; set; }
        public string Single_Temp3Step { get; set; }
        public string Single_Temp4Step { get; set; }
        public string Single_Temp5Step { get; set; }
        public string Single_Temp6Step { get; set; }
        /// <summary>
        /// The double-window group repeats the single-window layout one block higher: setpoint 327,
        /// deviation 328, step bits 329, start/end registers 330 to 341 and step temperatures 342
        /// to 347.
        /// </summary>
        public string Double_Window_Tempset { get; set; }
        public string Double_WIndow_Tempdev { get; set; }
        public string Double_1Step_Use { get; set; }
        public string Double_2Step_Use { get; set; }
        public string Double_3Step_Use { get; set; }
        public string Double_4Step_Use { get; set; }
        public string Double_5Step_Use { get; set; }
        public string Double_6Step_Use { get; set; }
        public string Double_Start1Step { get; set; }
        public string Double_Start2Step { get; set; }
        public string Double_Start3Step { get; set; }
        public string Double_Start4Step { get; set; }
        public string Double_Start5Step { get; set; }
        public string Double_Start6Step { get; set; }
        public string Double_End1Step { get; set; }
        public string Double_End2Step { get; set; }
        public string Double_End3Step { get; set; }
        public string Double_End4Step { get; set; }
        public string Double_End5Step { get; set; }
        public string Double_End6Step { get; set; }
        public byte Double_Start1Stephour { get; set; }
        public byte Double_Start1Stepmin { get; set; }
        public byte Double_Start2Stephour { get; set; }
        public byte Double_Start2Stepmin { get; set; }
        public byte Double_Start3Stephour { get; set; }
        public byte Double_Start3Stepmin { get; set; }
        public byte Double_Start4Stephour { get; set; }
        public byte Double_Start4Stepmin { get; set; }
        public byte Double_Start5Stephour { get; set; }
        public byte Double_Start5Stepmin { get; set; }
        public byte Double_Start6Stephour { get; set; }
        public byte Double_Start6Stepmin { get; set; }
        public byte Double_End1Stephour { get; set; }
        public byte Double_End1Stepmin { get; set; }
        public byte Double_End2Stephour { get; set; }
        public byte Double_End2Stepmin { get; set; }
        public byte Double_End3Stephour { get; set; }
        public byte Double_End3Stepmin { get; set; }
        public byte Double_End4Stephour { get; set; }
        public byte Double_End4Stepmin { get; set; }
        public byte Double_End5Stephour { get; set; }
        public byte Double_End5Stepmin { get; set; }
        public byte Double_End6Stephour { get; set; }
        public byte Double_End6Stepmin { get; set; }
        public string Double_Temp1Step { get; set; }
        public string Double_Temp2Step { get; set; }
        public string Double_Temp3Step { get; set; }
        public string Double_Temp4Step { get; set; }
        public string Double_Temp5Step { get; set; }
        public string Double_Temp6Step { get; set; }
        /// <summary>
        /// The Ra fan has only a setpoint and a deviation (registers 348 and 349) and no step
        /// schedule.
        /// </summary>
        public string Ra_Fan_TempSet { get; set; }
        public string Ra_Fan_Tempdev { get; set; }
        /// <summary>
        /// The floating fan has a deviation at 350 but no setpoint. Its step bits are at 351, its
        /// start/end registers at 352 to 363, and its low/high temperatures at 364 and 365.
        /// </summary>
        public string Floating_Fan_Tempdev { get; set; }
        public string Floating_Fan_1Step_Use { get; set; }
        public string Floating_Fan_2Step_Use { get; set; }
        public string Floating_Fan_3Step_Use { get; set; }
        public string Floating_Fan_4Step_Use { get; set; }
        public string Floating_Fan_5Step_Use { get; set; }
        public string Floating_Fan_6Step_Use { get; set; }
        public string Floating_Fan_Start1Step { get; set; }
        public string Floating_Fan_Start2Step { get; set; }
        public string Floating_Fan_Start3Step { get; set; }
        public string Floating_Fan_Start4Step { get; set; }
        public string Floating_Fan_Start5Step { get; set; }
        public string Floating_Fan_Start6Step { get; set; }
        public string Floating_Fan_End1Step { get; set; }
        public string Floating_Fan_End2Step { get; set; }
        public string Floating_Fan_End3Step { get; set; }
        public string Floating_Fan_End4Step { get; set; }
        public string Floating_Fan_End5Step { get; set; }
        public string Floating_Fan_End6Step { get; set; }
        public byte Floating_Fan_Start1Stephour { get; set; }
        public byte Floating_Fan_Start1Stepmin { get; set; }
        public byte Floating_Fan_Start2Stephour { get; set; }
        public byte Floating_Fan_Start2Stepmin { get; set; }
        public byte Floating_Fan_Start3Stephour { get; set; }
        public byte Floating_Fan_Start3Stepmin { get; set; }
        public byte Floating_Fan_Start4Stephour { get; set; }
        public byte Floating_Fan_Start4Stepmin { get; set; }
        public byte Floating_Fan_Start5Stephour { get; set; }
        public byte Floating_Fan_Start5Stepmin { get; set; }
        public byte Floating_Fan_Start6Stephour { get; set; }
        public byte Floating_Fan_Start6Stepmin { get; set; }
        public byte Floating_Fan_End1Stephour { get; set; }
        public byte Floating_Fan_End1Stepmin { get; set; }
        public byte Floating_Fan_End2Stephour { get; set; }
        public byte Floating_Fan_End2Stepmin { get; set; }
        public byte Floating_Fan_End3Stephour { get; set; }
        public byte Floating_Fan_End3Stepmin { get; set; }
        public byte Floating_Fan_End4Stephour { get; set; }
        public byte Floating_Fan_End4Stepmin { get; set; }
        public byte Floating_Fan_End5Stephour { get; set; }
        public byte Floating_Fan_End5Stepmin { get; set; }
        public byte Floating_Fan_End6Stephour { get; set; }
        public byte Floating_Fan_End6Stepmin { get; set; }
        /// <summary>
        /// Floating_Fan_TempLow and Floating_Fan_TempHigh are the only floating-fan temperatures;
        /// no per-step temperature properties exist for this group.
        /// </summary>
        public string Floating_Fan_TempLow { get; set; }
        public string Floating_Fan_TempHigh { get; set; }
        /// <summary>
        /// The heating/hot-water group uses setpoint 370, deviation 371, step bits 372, start/end
        /// registers 373 to 384 and step temperatures 385 to 390.
        /// </summary>
        public string Heating_Hotwater_TempSet { get; set; }
        public string Heating_Hotwater_Tempdev { get; set; }
        public string Heating_Hotwater_1Step_Use { get; set; }
        public string Heating_Hotwater_2Step_Use { get; set; }
        public string Heating_Hotwater_3Step_Use { get; set; }
        public string Heating_Hotwater_4Step_Use { get; set; }
        public string Heating_Hotwater_5Step_Use { get; set; }
        public string Heating_Hotwater_6Step_Use { get; set; }
        public string Heating_Hotwater_Start1Step { get; set; }
        public string Heating_Hotwater_Start2Step { get; set; }
        public string Heating_Hotwater_Start3Step { get; set; }
        public string Heating_Hotwater_Start4Step { get; set; }
        public string Heating_Hotwater_Start5Step { get; set; }
        public string Heating_Hotwater_Start6Step { get; set; }
        public string Heating_Hotwater_End1Step { get; set; }
        public string Heating_Hotwater_End2Step { get; set; }
        public string Heating_Hotwater_End3Step { get; set; }
        public string Heating_Hotwater_End4Step { get; set; }
        public string Heating_Hotwater_End5Step { get; set; }
        public string Heating_Hotwater_End6Step { get; set; }
        public byte Heating_Hotwater_Start1Stephour { get; set; }
        public byte Heating_Hotwater_Start1Stepmin { get; set; }
        public byte Heating_Hotwater_Start2Stephour { get; set; }
        public byte Heating_Hotwater_Start2Stepmin { get; set; }
        public byte Heating_Hotwater_Start3Stephour { get; set; }
        public byte Heating_Hotwater_Start3Stepmin { get; set; }
        public byte Heating_Hotwater_Start4Stephour { get; set; }
        public byte Heating_Hotwater_Start4Stepmin { get; set; }
        public byte Heating_Hotwater_Start5Stephour { get; set; }
        public byte Heating_Hotwater_Start5Stepmin { get; set; }
        public byte Heating_Hotwater_Start6Stephour { get; set; }
        public byte Heating_Hotwater_Start6Stepmin { get; set; }
        public byte Heating_Hotwater_End1Stephour { get; set; }
        public byte Heating_Hotwater_End1Stepmin { get; set; }
        public byte Heating_Hotwater_End2Stephour { get; set; }
        public byte Heating_Hotwater_End2Stepmin { get; set; }
        public byte Heating_Hotwater_End3Stephour { get; set; }
        public byte Heating_Hotwater_End3Stepmin { get; set; }
        public byte Heating_Hotwater_End4Stephour { get; set; }
        public byte Heating_Hotwater_End4Stepmin { get; set; }
        public byte Heating_Hotwater_End5Stephour { get; set; }
        public byte Heating_Hotwater_End5Stepmin { get; set; }
        public byte Heating_Hotwater_End6Stephour { get; set; }
        public byte Heating_Hotwater_End6Stepmin { get; set; }
        public string Heating_Hotwater_Temp1Step { get; set; }
        public string Heating_Hotwater_Temp2Step { get; set; }
        public string Heating_Hotwater_Temp3Step { get; set; }
        public string Heating_Hotwater_Temp4Step { get; set; }
        public string Heating_Hotwater_Temp5Step { get; set; }
        public string Heating_Hotwater_Temp6Step { get; set; }
        /// <summary>
        /// Gamwoodetection_State is bit 6 of register 245, the same word that supplies System_Run.
        /// </summary>
        public bool Gamwoodetection_State { get; set; }

        /// <summary>
        /// Unlike the step schedules, the insulation-window times use separate whole registers for
        /// hour and minute (392/393 and 394/395), kept as int and not as byte.
        /// </summary>
        public string Insulation_Window_use { get; set; }
        public string Insulation_Window_StartTime { get; set; }
        /// <summary>
        /// The hour and minute ints are formatted with two digits each in the text below, so 8 and
        /// 30 become "08시 30분".
        /// </summary>
        public int Insulation_Window_StartTime_Hour { get; set; }
        public int Insulation_Window_StartTime_Min { get; set; }
        public string Insulation_Window_EndTime { get; set; }
        public int Insulation_Window_EndTime_Hour { get; set; }
        public int Insulation_Window_EndTime_Min { get; set; }
        /// <summary>
        /// OpenDelay and CloseDelay come from registers 396 and 397 and are shown with the literal
        /// Korean seconds suffix "초", not the localized Res2Str text.
        /// </summary>
        public string OpenDelay { get; set; }
        public string CloseDelay { get; set; }

        /// <summary>
        /// The three window status texts come from registers 231, 232 and 233 through Window_Satus.
        /// </summary>
        public string Single_Status { get; set; }
        public string Double_Status { get; set; }
        public string Insulation_Status { get; set; }
        /// <summary>
        /// The four remaining-time texts are raw register values (234, 235, 220, 221) followed by
        /// the literal "초" suffix.
        /// </summary>
        public string CloseDelay_RemainTime { get; set; }
        public string OpenDelay_RemainTime { get; set; }
        public string PowerReturn_RemainTime { get; set; }
        public string StopDelay_RemainTime { get; set; }

        /// <summary>
        /// Each schedule stop status is "스케줄 운전" when its bit in register 230 is clear and "스케줄 정지"
        /// when it is set. The bits are 0, 1, 3, 4 and 5 in declaration order.
        /// </summary>
        public string Single_ScheduleStopStatus { get; set; }
        public string Double_ScheduleStopStatus { get; set; }
        public string Floating_Fan_ScheduleStopStatus { get; set; }
        public string Heating_Hotwater_ScheduleStopStatus { get; set; }
        public string Insulation_ScheduleStopStatus { get; set; }
        /// <summary>
        /// Decodes one snapshot into all properties, then notifies the view once at the end. Each
        /// value is read by its own register address, so the steps do not depend on one another,
        /// except that the AI1 mode decides which AI1 fields change. Some fields keep their old
        /// values when the mode does not cover them.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null array returns before any property changes and without a notification, so the
            // view keeps showing the previous snapshot.
            if (data == null)
                return;

            // An empty array is also ignored, which avoids reading addresses from a buffer with no
            // data.
            if (data.Length == 0)
                return;

            // value is one scratch variable reused for every register. Each step assigns it before
            // use, so a value left from an earlier step never leaks into the next one.
            int value = 0;

            // The temperature channels are stored in tenths: raw 235 becomes 23.5. The double
            // keeps the full product, so any rounding is left to the binding.
            value = CalAddress.mGetConverterAddrToInt16(data, 209);
            this.PT1 = value * 0.1;

            value = CalAddress.mGetConverterAddrToInt16(data, 210);
            this.PT2 = value * 0.1;

            value = CalAddress.mGetConverterAddrToInt16(data, 211);
            this.NTC = value * 0.1;

            // SRQ goes straight into the int property with no 0.1 scale, unlike the neighbouring
            // channels.
            this.SRQ = CalAddress.mGetConverterAddrToInt16(data, 219);

            // The remaining times are plain counts with the Korean seconds suffix appended, so 45
            // becomes "45초".
            value = CalAddress.mGetConverterAddrToInt16(data, 220);
            this.PowerReturn_RemainTime = $"{value}초";

            value = CalAddress.mGetConverterAddrToInt16(data, 221);
            this.StopDelay_RemainTime = $"{value}초";

            // Temp, Humi and the STHC250 channels are read from 223 to 227. CO2 alone is not
            // scaled, so raw 600 stays 600 while a temperature of 215 becomes 21.5.
            value = CalAddress.mGetConverterAddrToInt16(data, 223);
            this.Temp = value * 0.1;
            value = CalAddress.mGetConverterAddrToInt16(data, 224);
            this.Humi = value * 0.1;
            value = CalAddress.mGetConverterAddrToInt16(data, 225);
            this.STHC250_CO2 = value;
            value = CalAddress.mGetConverterAddrToInt16(data, 226);
            this.STHC250_Temp = value * 0.1;
            value = CalAddress.mGetConverterAddrToInt16(data, 227);
            this.STHC250_Humi = value * 0.1;

            // Each flag tests one bit: >> binds tighter than &, so (value >> n & 0x01) isolates
            // bit n. Raw 0x0005 sets Oouput_Singleopen (bit 0) and Oouput_Doubleopen (bit 2) and
            // clears the rest.
            value = CalAddress.mGetConverterAddrToInt16(data, 207);
            this.Oouput_Singleopen = (value >> 0 & 0x01) > 0;
            this.Oouput_Singleclose = (value >> 1 & 0x01) > 0;
            this.Oouput_Doubleopen = (value >> 2 & 0x01) > 0;
            this.Oouput_Doubleclose = (value >> 3 & 0x01) > 0;
            this.Oouput_Rafan = (value >> 4 & 0x01) > 0;
            this.Oouput_Floatingfan = (value >> 5 & 0x01) > 0;
            this.Oouput_Heating_Hotwater = (value >> 6 & 0x01) > 0;
            this.Insulation_Windowopen = (value >> 7 & 0x01) > 0;
            this.Insulation_Windowclose = (value >> 8 & 0x01) > 0;
            
            // The test is inverted, so a clear bit means "운전" and a set bit means "정지". Bit 2 of
            // this word is not read because no window or fan status uses it.
            value = CalAddress.mGetConverterAddrToInt16(data, 230);
            this.Single_ScheduleStopStatus = !((value >> 0 & 0x01) > 0) ? "스케줄 운전" : "스케줄 정지" ;
            this.Double_ScheduleStopStatus = !((value >> 1 & 0x01) > 0) ? "스케줄 운전" : "스케줄 정지";
            this.Floating_Fan_ScheduleStopStatus = !((value >> 3 & 0x01) > 0) ? "스케줄 운전" : "스케줄 정지";
            this.Heating_Hotwater_ScheduleStopStatus = !((value >> 4 & 0x01) > 0) ? "스케줄 운전" : "스케줄 정지";
            this.Insulation_ScheduleStopStatus = !((value >> 5 & 0x01) > 0) ? "스케줄 운전" : "스케줄 정지";

            // The three window status registers go through Window_Satus, which maps the numbers to
            // text and treats unknown codes as closed.
            value = CalAddress.mGetConverterAddrToInt16(data, 231);
            this.Single_Status = Window_Satus(value);
            value = CalAddress.mGetConverterAddrToInt16(data, 232);
            this.Double_Status = Window_Satus(value);
            value = CalAddress.mGetConverterAddrToInt16(data, 233);
            this.Insulation_Status = Window_Satus(value);
            

            // The close and open delay remaining times are formatted like the other countdowns, as
            // a number followed by "초".
            value = CalAddress.mGetConverterAddrToInt16(data, 234);
            this.CloseDelay_RemainTime = $"{value}초";
            value = CalAddress.mGetConverterAddrToInt16(data, 235);
            this.OpenDelay_RemainTime = $"{value}초";

            // Alarm bits follow the same shift-and-mask pattern over fourteen bits. Raw 0x0101
            // sets Alarm_PT1 (bit 0) and Alarm_Heating_Hotwater (bit 8).
            value = CalAddress.mGetConverterAddrToInt16(data, 241);
            this.Alarm_PT1 = (value >> 0 & 0x01) > 0;
            this.Alarm_PT2 = (value >> 1 & 0x01) > 0;
            this.Alarm_NTC = (value >> 2 & 0x01) > 0;
            this.Alarm_ILL = (value >> 3 & 0x01) > 0;
            this.Alarm_SRQ = (value >> 4 & 0x01) > 0;
            this.Alarm_INT_NTC = (value >> 5 & 0x01) > 0;
            this.Alarm_CP_01_Comm = (value >> 6 & 0x01) > 0;
            this.Alarm_CP_01 = (value >> 7 & 0x01) > 0;
            this.Alarm_Heating_Hotwater = (value >> 8 & 0x01) > 0;
            this.Alarm_Ra_Fan = (value >> 9 & 0x01) > 0;
            this.Alarm_Floating_Fan = (value >> 10 & 0x01) > 0;
            this.Alarm_STHC_250_Comm = (value >> 11 & 0x01) > 0;
            this.Alarm_STHC_250 = (value >> 12 & 0x01) > 0;
            this.Alarm_EI_sensor = (value >> 13 & 0x01) > 0;

            // Bits 3 to 5 of register 245 are not read here; only bits 0, 1, 2 and 6 become
            // properties.
            value = CalAddress.mGetConverterAddrToInt16(data, 245);
            this.System_Run = (value >> 0 & 0x01) > 0;
            this.System_Run_Status = (value >> 1 & 0x01) > 0;
            this.Gamwoo_Detection = (value >> 2 & 0x01) > 0;
            this.Gamwoodetection_State = (value >> 6 & 0x01) > 0;

            // The contact type is chosen per bit: 1 shows "N.C" and 0 shows "N.O". For raw 0x0003
            // the two window-reset inputs show "N.C" and the other four "N.O".
            value = CalAddress.mGetConverterAddrToInt16(data, 249);
            DISingle_Window_Reset = (value >> 0 & 0x01) > 0 ? "N.C" : "N.O";
            DIDouble_Window_Reset = (value >> 1 & 0x01) > 0 ? "N.C" : "N.O";
            DIHeating_Hotwater = (value >> 2 & 0x01) > 0 ? "N.C" : "N.O";
            DIRa_Fan = (value >> 3 & 0x01) > 0 ? "N.C" : "N.O";
            DIFloating_Fan = (value >> 4 & 0x01) > 0 ? "N.C" : "N.O";
            DIGamwoo_Detection = (value >> 5 & 0x01) > 0 ? "N.C" : "N.O";

            // The six DI times follow one rule: 0 means the localized "unused" text, and any other
            // count gets the localized seconds suffix, so 10 shows as "10" plus that suffix.
            value = CalAddress.mGetConverterAddrToInt16(data, 250);
            if (value == 0)
                DITimeSingle_Window_Reset = Res2Str( "unused");
            else
                DITimeSingle_Window_Reset = $"{value}{Res2Str("sec")}";

            value = CalAddress.mGetConverterAddrToInt16(data, 251);
            if (value == 0)
                DITimeDouble_Window_Reset = Res2Str("unused");
            else
                DITimeDouble_Window_Reset = $"{value}{Res2Str("sec")}";

            value = CalAddress.mGetConverterAddrToInt16(data, 252);
            if (value == 0)
                DITimeHeating_Hotwater = Res2Str("unused");
            else
                DITimeHeating_Hotwater = $"{value}{Res2Str("sec")}";

            value = CalAddress.mGetConverterAddrToInt16(data, 253);
            if (value == 0)
                DITimeRa_Fan = Res2Str("unused");
            else
                DITimeRa_Fan = $"{value}{Res2Str("sec")}";

            value = CalAddress.mGetConverterAddrToInt16(data, 254);
            if (value == 0)
                DITimeFloating_Fan = Res2Str("unused");
            else
                DITimeFloating_Fan = $"{value}{Res2Str("sec")}";

            value = CalAddress.mGetConverterAddrToInt16(data, 255);
            if (value == 0)
                DITimeGamwoo_Detection = Res2Str("unused");
            else
                DITimeGamwoo_Detection = $"{value}{Res2Str("sec")}";

            // Only bit 0 of each sensor-use register is tested, so a register value of 2 counts as
            // not used.
            value = CalAddress.mGetConverterAddrToInt16(data, 275);
            Sensor_PT1_Use = (value >> 0 & 0x01) > 0;
            value = CalAddress.mGetConverterAddrToInt16(data, 276);
            Sensor_PT2_Use = (value >> 0 & 0x01) > 0;
            value = CalAddress.mGetConverterAddrToInt16(data, 277);
            Sensor_NTC_Use = (value >> 0 & 0x01) > 0;

            // Register 278 selects what AI1 measures: 0 turns it off, 1 means illumination and 2
            // means external insolation. Any other value matches no branch and leaves all AI1
            // properties, including Sensor_AI1 and Sensor_AI1_Use, as they were.
            value = CalAddress.mGetConverterAddrToInt16(data, 278);
            if (value == 0)
            {
                // Mode 0 changes only the label and the use flag. Sensor_AI1Text, AI1, CurAI1 and
                // the AI1 limits and calibration keep whatever an earlier snapshot set.
                Sensor_AI1 = Res2Str("unused");
                Sensor_AI1_Use = false;
            }
            else if (value == 1)
            {
                // In illumination mode every AI1 text uses the "lux" unit.
                Sensor_AI1 = Res2Str("illumination");
                Sensor_AI1_Use = true;
                Sensor_AI1Text = Res2Str("illumination");
                // The illumination reading is a 32-bit read at 217, with 200 passed to the helper
                // alongside the address.
                AI1 = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 217);
                CurAI1 = $"{AI1}{"lux"}";
                // value is reused for the limits here; this is harmless because the step after the
                // mode branch reads its own register into value again.
                value = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
                Sensor_AI1_Min = $"{value}lux";
                value = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
                Sensor_AI1_Max = $"{value}lux";
                // The calibration offset is a 16-bit read of 284 and is shown without scaling in
                // both modes.
                value = CalAddress.mGetConverterAddrToInt16(data, 284);
                Sensor_AI1_Cal = $"{value}lux";
            }
            else if (value == 2)
            {
                // In external-insolation mode the same limit and calibration registers are shown
                // with the W/㎡ unit instead of lux.
                Sensor_AI1 = Res2Str("external_insolation");
                Sensor_AI1_Use = true;
                Sensor_AI1Text = Res2Str("external_insolation");
                // Here AI1 is a 16-bit read from register 228, not the 32-bit read at 217 that
                // mode 1 uses.
                AI1 = CalAddress.mGetConverterAddrToInt16(data, 228);
                CurAI1 = $"{AI1}{"W/㎡"}";
                value = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
                Sensor_AI1_Min = $"{value}W/㎡";
                value = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
                Sensor_AI1_Max = $"{value}W/㎡";
                value = CalAddress.mGetConverterAddrToInt16(data, 284);
                Sensor_AI1_Cal = $"{value}W/㎡";

            }

            // The SRQ use flag is read after the AI1 branch, whatever mode was chosen.
            value = CalAddress.mGetConverterAddrToInt16(data, 279);
            Sensor_SRQ_Use = (value >> 0 & 0x01) > 0;

            // Register 294 is read here before 281 to 292, so the code follows grouping and not
            // address order.
            value = CalAddress.mGetConverterAddrToInt16(data, 294);
            Sensor_TH_Use = (value >> 0 & 0x01) > 0;

            // The calibration values are scaled by 0.1 and formatted with F1, so raw 15 gives
            // "1.5℃" and raw 0 gives "0.0℃".
            value = CalAddress.mGetConverterAddrToInt16(data, 281);
            Sensor_PT1_Cal = $"{value * 0.1:F1}℃";
            value = CalAddress.mGetConverterAddrToInt16(data, 282);
            Sensor_PT2_Cal = $"{value * 0.1:F1}℃";
            value = CalAddress.mGetConverterAddrToInt16(data, 283);
            Sensor_NTC_Cal = $"{value * 0.1:F1}℃";
            value = CalAddress.mGetConverterAddrToInt16(data, 285);
            // The SRQ calibration and limits are not scaled, unlike the temperature calibrations.
            Sensor_SRQ_Cal = $"{value}W/㎡";
            value = CalAddress.mGetConverterAddrToInt16(data, 291);
            Sensor_SRQ_Min = $"{value}W/㎡";
            value = CalAddress.mGetConverterAddrToInt16(data, 292);
            Sensor_SRQ_Max = $"{value}W/㎡";

            // The humidity calibration uses the same tenths scale with a percent suffix: raw 25
            // gives "2.5%".
            value = CalAddress.mGetConverterAddrToInt16(data, 295);
            Sensor_Temp_Cal = $"{value * 0.1:F1}℃";
            value = CalAddress.mGetConverterAddrToInt16(data, 296);
            Sensor_Humi_Cal = $"{value * 0.1:F1}%";
            // The five manual bits are 0 to 4 of register 297. For raw 0x11 the single window and
            // heating/hot water show "ON" and the other three show "OFF".
            value = CalAddress.mGetConverterAddrToInt16(data, 297);
            Manual_Single_Window = (value >> 0 & 0x01) > 0 ? "ON" : "OFF";
            Manual_Double_Window = (value >> 1 & 0x01) > 0 ? "ON" : "OFF";
            Manual_Ra_Fan = (value >> 2 & 0x01) > 0 ? "ON" : "OFF";
            Manual_Floating_Fan = (value >> 3 & 0x01) > 0 ? "ON" : "OFF";
            Manual_Heating_Hotwater = (value >> 4 & 0x01) > 0 ? "ON" : "OFF";
            // The control-mode bits use the same positions in register 298; a set bit selects
            // "auto".
            value = CalAddress.mGetConverterAddrToInt16(data, 298);
            Controlmode_Single_Window = (value >> 0 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual");
            Controlmode_Double_Window = (value >> 1 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual");
            Controlmode_Ra_Fan = (value >> 2 & 0x01) > 0  ? Res2Str("auto") : Res2Str("manual");
            Controlmode_Floating_Fan = (value >> 3 & 0x01) > 0  ? Res2Str("auto") : Res2Str("manual");
            Controlmode_Heating_Hotwater = (value >> 4 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual") ;
            // Only bits 0, 1 and 4 of register 299 are used, matching the single window, double
            // window and heating/hot water.
            value = CalAddress.mGetConverterAddrToInt16(data, 299);
            Schedule_Single_Window = (value >> 0 & 0x01) > 0 ? Res2Str("schedule") : Res2Str("continuity");
            Schedule_Double_Window = (value >> 1 & 0x01) > 0 ? Res2Str("schedule") : Res2Str("continuity");
            Schedule_Heating_Hotwater = (value >> 4 & 0x01) > 0 ? Res2Str("schedule") : Res2Str("continuity");

            // STHC250 use stays a bool while the neighbouring use settings become text, so
            // bindings must treat them differently.
            value = CalAddress.mGetConverterAddrToInt16(data, 300);
            STHC250_USE= (value >> 0 & 0x01) > 0;
            value = CalAddress.mGetConverterAddrToInt16(data, 301);
            Gamwoodetection_USE = (value >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            // The detection time has no zero case: 0 shows as "0" plus the seconds suffix.
            value = CalAddress.mGetConverterAddrToInt16(data, 302);
            Time_Detect_Gamwoo = $"{value}{Res2Str("sec")}";
            // A waiting time of 0 is shown as the "unused" text, not "0 sec".
            value = CalAddress.mGetConverterAddrToInt16(data, 303);
            if (value == 0)
                Waiting_Time_Detect_Gamwoo = Res2Str("unused");
            else
                Waiting_Time_Detect_Gamwoo = $"{value}{Res2Str("sec")}";
            // The single-window start time, like the detection time, always shows the number.
            value = CalAddress.mGetConverterAddrToInt16(data, 304);
            Single_Window_Starttime = $"{value}{Res2Str("sec")}";
            value = CalAddress.mGetConverterAddrToInt16(data, 305);
            if (value == 0)
                Waiting_Time_Singwindow = Res2Str("unused");
            else
                Waiting_Time_Singwindow = $"{value}{Res2Str("sec")}";
            // The single-window setpoint and deviation use the usual tenths scale: raw 250 gives
            // "25.0℃".
            value = CalAddress.mGetConverterAddrToInt16(data, 306);
            Single_Window_Tempset = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 307);
            Single_WIndow_Tempdev = $"{value * 0.1:F1}{"℃"}";
            // One register holds six step-enable bits, bit k-1 for step k. Raw 0x05 enables steps
            // 1 and 3.
            value = CalAddress.mGetConverterAddrToInt16(data, 308);
            Single_1Step_Use = (value >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Single_2Step_Use = (value >> 1 & 0x01) > 0 ? Res2Str("used"): Res2Str("unused");
            Single_3Step_Use = (value >> 2 & 0x01) > 0 ? Res2Str("used"): Res2Str("unused");
            Single_4Step_Use = (value >> 3 & 0x01) > 0 ? Res2Str("used"): Res2Str("unused");
            Single_5Step_Use = (value >> 4 & 0x01) > 0 ? Res2Str("used"): Res2Str("unused");
            Single_6Step_Use = (value >> 5 & 0x01) > 0 ? Res2Str("used"): Res2Str("unused");
            

            // Each schedule register packs a time: the high byte is the hour and the low byte the
            // minute. A register word of 0x071E gives hour 7 and minute 30.
            Single_Start1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 309);
            Single_Start1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 309);
            // Minutes are padded to two digits with D2 but the hour is not, so hour 7 and minute 5
            // show as "7", the hour text, " 05", then the minute text.
            Single_Start1Step = $"{Single_Start1Stephour}{Res2Str("hour2")} {Single_Start1Stepmin:D2}{Res2Str("minute")}";

            // Start and end registers alternate per step: step k starts at 307+2k and ends at
            // 308+2k, so step 1 uses 309 and 310.
            Single_End1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 310);
            Single_End1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 310);
            Single_End1Step = $"{Single_End1Stephour}{Res2Str("hour2")} {Single_End1Stepmin:D2}{Res2Str("minute")}";

            // Steps 2 to 6 repeat the same high/low byte split on registers 311 to 320.
            Single_Start2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 311);
            Single_Start2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 311);
            Single_Start2Step = $"{Single_Start2Stephour}{Res2Str("hour2")} {Single_Start2Stepmin:D2}{Res2Str("minute")}";

            Single_End2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 312);
            Single_End2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 312);
            Single_End2Step = $"{Single_End2Stephour}{Res2Str("hour2")} {Single_End2Stepmin:D2}{Res2Str("minute")}";

            Single_Start3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 313);
            Single_Start3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 313);
            Single_Start3Step = $"{Single_Start3Stephour}{Res2Str("hour2")} {Single_Start3Stepmin:D2}{Res2Str("minute")}";

            Single_End3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 314);
            Single_End3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 314);
            Single_End3Step = $"{Single_End3Stephour}{Res2Str("hour2")} {Single_End3Stepmin:D2}{Res2Str("minute")}";

            Single_Start4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 315);
            Single_Start4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 315);
            Single_Start4Step = $"{Single_Start4Stephour}{Res2Str("hour2")} {Single_Start4Stepmin:D2}{Res2Str("minute")}";

            Single_End4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 316);
            Single_End4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 316);
            Single_End4Step = $"{Single_End4Stephour}{Res2Str("hour2")} {Single_End4Stepmin:D2}{Res2Str("minute")}";

            Single_Start5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 317);
            Single_Start5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 317);
            Single_Start5Step = $"{Single_Start5Stephour}{Res2Str("hour2")} {Single_Start5Stepmin:D2}{Res2Str("minute")}";

            Single_End5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 318);
            Single_End5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 318);
            Single_End5Step = $"{Single_End5Stephour}{Res2Str("hour2")} {Single_End5Stepmin:D2}{Res2Str("minute")}";

            Single_Start6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 319);
            Single_Start6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 319);
            Single_Start6Step = $"{Single_Start6Stephour}{Res2Str("hour2")} {Single_Start6Stepmin:D2}{Res2Str("minute")}";

            // Step 6 ends at register 320, the last time register of the single-window block; the
            // step temperatures follow right after.
            Single_End6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 320);
            Single_End6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 320);
            Single_End6Step = $"{Single_End6Stephour}{Res2Str("hour2")} {Single_End6Stepmin:D2}{Res2Str("minute")}";
            
            // The six step temperatures sit in 321 to 326, one per step, scaled by 0.1.
            value = CalAddress.mGetConverterAddrToInt16(data, 321);
            Single_Temp1Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 322);
            Single_Temp2Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 323);
            Single_Temp3Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 324);
            Single_Temp4Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 325);
            Single_Temp5Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 326);
            Single_Temp6Step = $"{value * 0.1:F1}{"℃"}";
            // The double-window setpoint starts right after the single-window step temperatures,
            // at 327.
            value = CalAddress.mGetConverterAddrToInt16(data, 327);
            Double_Window_Tempset = $"{value * 0.1:F1}{"℃"}";

            value = CalAddress.mGetConverterAddrToInt16(data, 328);
            Double_WIndow_Tempdev = $"{value * 0.1:F1}{"℃"}";

            // The double-window step bits in register 329 use the same bit-per-step layout as the
            // single window.
            value = CalAddress.mGetConverterAddrToInt16(data, 329);
            Double_1Step_Use = (value >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Double_2Step_Use = (value >> 1 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Double_3Step_Use = (value >> 2 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Double_4Step_Use = (value >> 3 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Double_5Step_Use = (value >> 4 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Double_6Step_Use = (value >> 5 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");

            // The double-window step times use registers 330 to 341, start and end alternating
            // like the single-window block.
            Double_Start1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 330);
            Double_Start1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 330);
            Double_Start1Step = $"{Double_Start1Stephour}{Res2Str("hour2")} {Double_Start1Stepmin:D2}{Res2Str("minute")}";

            Double_End1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 331);
            Double_End1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 331);
            Double_End1Step = $"{Double_End1Stephour}{Res2Str("hour2")} {Double_End1Stepmin:D2}{Res2Str("minute")}";

            Double_Start2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 332);
            Double_Start2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 332);
            Double_Start2Step = $"{Double_Start2Stephour}{Res2Str("hour2")} {Double_Start2Stepmin:D2}{Res2Str("minute")}";

            Double_End2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 333);
            Double_End2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 333);
            Double_End2Step = $"{Double_End2Stephour}{Res2Str("hour2")} {Double_End2Stepmin:D2}{Res2Str("minute")}";

            Double_Start3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 334);
            Double_Start3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 334);
            Double_Start3Step = $"{Double_Start3Stephour}{Res2Str("hour2")} {Double_Start3Stepmin:D2}{Res2Str("minute")}";

            Double_End3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 335);
            Double_End3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 335);
            Double_End3Step = $"{Double_End3Stephour}{Res2Str("hour2")} {Double_End3Stepmin:D2}{Res2Str("minute")}";

            Double_Start4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 336);
            Double_Start4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 336);
            Double_Start4Step = $"{Double_Start4Stephour}{Res2Str("hour2")} {Double_Start4Stepmin:D2}{Res2Str("minute")}";

            Double_End4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 337);
            Double_End4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 337);
            Double_End4Step = $"{Double_End4Stephour}{Res2Str("hour2")} {Double_End4Stepmin:D2}{Res2Str("minute")}";

            Double_Start5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 338);
            Double_Start5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 338);
            Double_Start5Step = $"{Double_Start5Stephour}{Res2Str("hour2")} {Double_Start5Stepmin:D2}{Res2Str("minute")}";

            Double_End5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 339);
            Double_End5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 339);
            Double_End5Step = $"{Double_End5Stephour}{Res2Str("hour2")} {Double_End5Stepmin:D2}{Res2Str("minute")}";

            Double_Start6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 340);
            Double_Start6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 340);
            Double_Start6Step = $"{Double_Start6Stephour}{Res2Str("hour2")} {Double_Start6Stepmin:D2}{Res2Str("minute")}";

            Double_End6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 341);
            Double_End6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 341);
            Double_End6Step = $"{Double_End6Stephour}{Res2Str("hour2")} {Double_End6Stepmin:D2}{Res2Str("minute")}";

            // The double-window step temperatures are at 342 to 347, followed by the Ra fan
            // settings.
            value = CalAddress.mGetConverterAddrToInt16(data, 342);
            Double_Temp1Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 343);
            Double_Temp2Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 344);
            Double_Temp3Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 345);
            Double_Temp4Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 346);
            Double_Temp5Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 347);
            Double_Temp6Step = $"{value * 0.1:F1}{"℃"}";
            // The Ra fan setpoint (348) and deviation (349) are the only Ra fan settings read.
            value = CalAddress.mGetConverterAddrToInt16(data, 348);
            Ra_Fan_TempSet = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 349);
            Ra_Fan_Tempdev = $"{value * 0.1:F1}{"℃"}";

            // The floating-fan block starts with a deviation at 350 and has no setpoint register.
            value = CalAddress.mGetConverterAddrToInt16(data, 350);
            Floating_Fan_Tempdev = $"{value * 0.1:F1}{"℃"}";
            
            // The floating-fan step bits in 351 follow the same bit-per-step rule.
            value = CalAddress.mGetConverterAddrToInt16(data, 351);
            Floating_Fan_1Step_Use = (value >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Floating_Fan_2Step_Use = (value >> 1 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Floating_Fan_3Step_Use = (value >> 2 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Floating_Fan_4Step_Use = (value >> 3 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Floating_Fan_5Step_Use = (value >> 4 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Floating_Fan_6Step_Use = (value >> 5 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");

            // The floating-fan step times are packed hour/minute words in 352 to 363.
            Floating_Fan_Start1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 352);
            Floating_Fan_Start1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 352);
            Floating_Fan_Start1Step = $"{Floating_Fan_Start1Stephour}{Res2Str("hour2")} {Floating_Fan_Start1Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_End1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 353);
            Floating_Fan_End1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 353);
            Floating_Fan_End1Step = $"{Floating_Fan_End1Stephour}{Res2Str("hour2")} {Floating_Fan_End1Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_Start2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 354);
            Floating_Fan_Start2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 354);
            Floating_Fan_Start2Step = $"{Floating_Fan_Start2Stephour}{Res2Str("hour2")} {Floating_Fan_Start2Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_End2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 355);
            Floating_Fan_End2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 355);
            Floating_Fan_End2Step = $"{Floating_Fan_End2Stephour}{Res2Str("hour2")} {Floating_Fan_End2Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_Start3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 356);
            Floating_Fan_Start3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 356);
            Floating_Fan_Start3Step = $"{Floating_Fan_Start3Stephour}{Res2Str("hour2")} {Floating_Fan_Start3Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_End3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 357);
            Floating_Fan_End3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 357);
            Floating_Fan_End3Step = $"{Floating_Fan_End3Stephour}{Res2Str("hour2")} {Floating_Fan_End3Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_Start4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 358);
            Floating_Fan_Start4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 358);
            Floating_Fan_Start4Step = $"{Floating_Fan_Start4Stephour}{Res2Str("hour2")} {Floating_Fan_Start4Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_End4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 359);
            Floating_Fan_End4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 359);
            Floating_Fan_End4Step = $"{Floating_Fan_End4Stephour}{Res2Str("hour2")} {Floating_Fan_End4Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_Start5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 360);
            Floating_Fan_Start5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 360);
            Floating_Fan_Start5Step = $"{Floating_Fan_Start5Stephour}{Res2Str("hour2")} {Floating_Fan_Start5Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_End5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 361);
            Floating_Fan_End5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 361);
            Floating_Fan_End5Step = $"{Floating_Fan_End5Stephour}{Res2Str("hour2")} {Floating_Fan_End5Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_Start6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 362);
            Floating_Fan_Start6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 362);
            Floating_Fan_Start6Step = $"{Floating_Fan_Start6Stephour}{Res2Str("hour2")} {Floating_Fan_Start6Stepmin:D2}{Res2Str("minute")}";

            Floating_Fan_End6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 363);
            Floating_Fan_End6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 363);
            Floating_Fan_End6Step = $"{Floating_Fan_End6Stephour}{Res2Str("hour2")} {Floating_Fan_End6Stepmin:D2}{Res2Str("minute")}";

            // The floating-fan low and high temperatures replace per-step temperatures for this
            // group.
            value = CalAddress.mGetConverterAddrToInt16(data, 364);
            Floating_Fan_TempLow = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 365);
            Floating_Fan_TempHigh = $"{value * 0.1:F1}{"℃"}";

            // Registers 366 to 369 are not read; the heating/hot-water block starts at 370.
            value = CalAddress.mGetConverterAddrToInt16(data, 370);
            Heating_Hotwater_TempSet = $"{value * 0.1:F1}{"℃"}";

            value = CalAddress.mGetConverterAddrToInt16(data, 371);
            Heating_Hotwater_Tempdev = $"{value * 0.1:F1}{"℃"}";

            // The heating/hot-water step bits in 372 follow the same bit-per-step rule.
            value = CalAddress.mGetConverterAddrToInt16(data, 372);
            Heating_Hotwater_1Step_Use = (value >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Heating_Hotwater_2Step_Use = (value >> 1 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Heating_Hotwater_3Step_Use = (value >> 2 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Heating_Hotwater_4Step_Use = (value >> 3 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Heating_Hotwater_5Step_Use = (value >> 4 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            Heating_Hotwater_6Step_Use = (value >> 5 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");

            // The heating/hot-water step times use packed hour/minute words in 373 to 384.
            Heating_Hotwater_Start1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 373);
            Heating_Hotwater_Start1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 373);
            Heating_Hotwater_Start1Step = $"{Heating_Hotwater_Start1Stephour}{Res2Str("hour2")} {Heating_Hotwater_Start1Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_End1Stephour = CalAddress.mGetConverterAddrToHighByte(data, 374);
            Heating_Hotwater_End1Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 374);
            Heating_Hotwater_End1Step = $"{Heating_Hotwater_End1Stephour}{Res2Str("hour2")} {Heating_Hotwater_End1Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_Start2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 375);
            Heating_Hotwater_Start2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 375);
            Heating_Hotwater_Start2Step = $"{Heating_Hotwater_Start2Stephour}{Res2Str("hour2")} {Heating_Hotwater_Start2Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_End2Stephour = CalAddress.mGetConverterAddrToHighByte(data, 376);
            Heating_Hotwater_End2Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 376);
            Heating_Hotwater_End2Step = $"{Heating_Hotwater_End2Stephour}{Res2Str("hour2")} {Heating_Hotwater_End2Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_Start3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 377);
            Heating_Hotwater_Start3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 377);
            Heating_Hotwater_Start3Step = $"{Heating_Hotwater_Start3Stephour}{Res2Str("hour2")} {Heating_Hotwater_Start3Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_End3Stephour = CalAddress.mGetConverterAddrToHighByte(data, 378);
            Heating_Hotwater_End3Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 378);
            Heating_Hotwater_End3Step = $"{Heating_Hotwater_End3Stephour}{Res2Str("hour2")} {Heating_Hotwater_End3Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_Start4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 379);
            Heating_Hotwater_Start4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 379);
            Heating_Hotwater_Start4Step = $"{Heating_Hotwater_Start4Stephour}{Res2Str("hour2")} {Heating_Hotwater_Start4Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_End4Stephour = CalAddress.mGetConverterAddrToHighByte(data, 380);
            Heating_Hotwater_End4Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 380);
            Heating_Hotwater_End4Step = $"{Heating_Hotwater_End4Stephour}{Res2Str("hour2")} {Heating_Hotwater_End4Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_Start5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 381);
            Heating_Hotwater_Start5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 381);
            Heating_Hotwater_Start5Step = $"{Heating_Hotwater_Start5Stephour}{Res2Str("hour2")} {Heating_Hotwater_Start5Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_End5Stephour = CalAddress.mGetConverterAddrToHighByte(data, 382);
            Heating_Hotwater_End5Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 382);
            Heating_Hotwater_End5Step = $"{Heating_Hotwater_End5Stephour}{Res2Str("hour2")} {Heating_Hotwater_End5Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_Start6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 383);
            Heating_Hotwater_Start6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 383);
            Heating_Hotwater_Start6Step = $"{Heating_Hotwater_Start6Stephour}{Res2Str("hour2")} {Heating_Hotwater_Start6Stepmin:D2}{Res2Str("minute")}";

            Heating_Hotwater_End6Stephour = CalAddress.mGetConverterAddrToHighByte(data, 384);
            Heating_Hotwater_End6Stepmin = CalAddress.mGetConverterAddrToLowByte(data, 384);
            Heating_Hotwater_End6Step = $"{Heating_Hotwater_End6Stephour}{Res2Str("hour2")} {Heating_Hotwater_End6Stepmin:D2}{Res2Str("minute")}";

            // The heating/hot-water step temperatures are at 385 to 390, scaled by 0.1.
            value = CalAddress.mGetConverterAddrToInt16(data, 385);
            Heating_Hotwater_Temp1Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 386);
            Heating_Hotwater_Temp2Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 387);
            Heating_Hotwater_Temp3Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 388);
            Heating_Hotwater_Temp4Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 389);
            Heating_Hotwater_Temp5Step = $"{value * 0.1:F1}{"℃"}";
            value = CalAddress.mGetConverterAddrToInt16(data, 390);
            Heating_Hotwater_Temp6Step = $"{value * 0.1:F1}{"℃"}";

            // The whole register is compared with zero, not just bit 0: 0 gives "사용안함" and any
            // other value "사용함".
            value = CalAddress.mGetConverterAddrToInt16(data, 391);
            Insulation_Window_use = $"{((value == 0) ? "사용안함": "사용함")}";

            // Hour and minute are separate whole registers here, not the high and low bytes of one
            // word as in the step schedules.
            Insulation_Window_StartTime_Hour = CalAddress.mGetConverterAddrToInt16(data, 392);
            Insulation_Window_StartTime_Min = CalAddress.mGetConverterAddrToInt16(data, 393);
            // Both parts are padded to two digits with literal Korean suffixes, so 8 and 5 give
            // "08시 05분".
            Insulation_Window_StartTime = $"{Insulation_Window_StartTime_Hour:D2}시 {Insulation_Window_StartTime_Min:D2}분";

            // The end time uses registers 394 and 395 and the same format.
            Insulation_Window_EndTime_Hour = CalAddress.mGetConverterAddrToInt16(data, 394);
            Insulation_Window_EndTime_Min = CalAddress.mGetConverterAddrToInt16(data, 395);
            Insulation_Window_EndTime = $"{Insulation_Window_EndTime_Hour:D2}시 {Insulation_Window_EndTime_Min:D2}분";

            // The delays use the literal "초" suffix, unlike the DI times, which use the localized
            // seconds text.
            value = CalAddress.mGetConverterAddrToInt16(data, 396);
            OpenDelay = $"{value}{"초"}";

            value = CalAddress.mGetConverterAddrToInt16(data, 397);
            CloseDelay = $"{value}{"초"}";
            

            // Passes an empty property name to the inherited OnPropertyChanged. Under the
            // INotifyPropertyChanged convention this marks every property as changed. It is the
            // only notification in Update, so each assignment must come before it.
            OnPropertyChanged("");

        }

        /// <summary>
        /// Maps a window status code to Korean text: 0 gives "닫힘" (closed), 1 gives "정지" (stop) and
        /// 2 gives "열림" (open).
        /// </summary>
        private string Window_Satus(int value)
        {
            switch (value)
            {
                case 0:
                    return "닫힘";
                case 1:
                    return "정지";
                case 2:
                    return "열림";
                // Any other code, including negative or out-of-range values, is shown the same as
                // 0, as closed.
                default:
                    return "닫힘";
            }

        }
        /// <summary>
        /// Resets the properties to blank values and notifies once. Strings become empty rather
        /// than the "unused" or "N.O" texts, so the view shows nothing until the next Update.
        /// </summary>
        public void Init()
        {
            this.Oouput_Singleopen = false;
            this.Oouput_Singleclose = false;
            this.Oouput_Doubleopen = false;
            this.Oouput_Doubleclose = false;
            this.Oouput_Rafan = false;
            this.Oouput_Floatingfan = false;
            this.Oouput_Heating_Hotwater = false;
            this.Insulation_Windowopen = false;
            this.Insulation_Windowclose = false;

            // The double readings become NaN rather than 0, so a zero temperature can be told
            // apart from no data.
            this.PT1 = double.NaN;
            this.PT2 = double.NaN;
            this.NTC = double.NaN;
            // The int readings have no NaN, so they go back to 0.
            this.AI1 = 0;
            this.SRQ = 0;
            this.Temp = double.NaN;
            this.Humi = double.NaN;
            this.STHC250_CO2 = 0;
            this.STHC250_Temp = double.NaN;
            this.STHC250_Humi = double.NaN;
            this.Externalinsolation = 0;
            this.Alarm_PT1 = false;
            this.Alarm_PT2 = false;
            this.Alarm_NTC = false;
            this.Alarm_ILL = false;
            this.Alarm_SRQ = false;
            this.Alarm_INT_NTC = false;
            this.Alarm_CP_01_Comm = false;
            this.Alarm_CP_01 = false;
            this.Alarm_Heating_Hotwater = false;
            this.Alarm_Ra_Fan = false;
            this.Alarm_Floating_Fan = false;
            this.Alarm_STHC_250_Comm = false;
            this.Alarm_STHC_250 = false;
            this.Alarm_EI_sensor = false;
            this.System_Run = false;
            this.System_Run_Status = false;
            this.Gamwoo_Detection = false;
            this.Sensor_PT1_Use = false;
            this.Sensor_PT2_Use = false;
            this.Sensor_NTC_Use = false;
            // The sensor texts, including the AI1 label and limits that Update may leave
            // unchanged, are cleared here.
            this.Sensor_AI1 = string.Empty;
            this.Sensor_AI1Text = string.Empty;
            this.Sensor_AI1_Use = false;
            this.Sensor_SRQ_Use = false;
            this.Sensor_PT1_Cal = string.Empty;
            this.Sensor_PT2_Cal = string.Empty;
            this.Sensor_NTC_Cal = string.Empty;
            this.Sensor_AI1_Cal = string.Empty;
            this.Sensor_SRQ_Cal = string.Empty;
            this.Sensor_AI1_Min = string.Empty;
            this.Sensor_AI1_Max = string.Empty;
            this.Sensor_SRQ_Min = string.Empty;
            this.Sensor_SRQ_Max = string.Empty;
            this.Sensor_TH_Use = false;
            this.Sensor_Temp_Cal = string.Empty;
            this.Sensor_Humi_Cal = string.Empty;
            this.DISingle_Window_Reset = string.Empty;
            this.DIDouble_Window_Reset = string.Empty;
            this.DIHeating_Hotwater = string.Empty;
            this.DIRa_Fan = string.Empty;
            this.DIFloating_Fan = string.Empty;
            this.DIGamwoo_Detection = string.Empty;
            this.DITimeSingle_Window_Reset = string.Empty;
            this.DITimeDouble_Window_Reset = string.Empty;
            this.DITimeHeating_Hotwater = string.Empty;
            this.DITimeRa_Fan = string.Empty;
            this.DITimeFloating_Fan = string.Empty;
            this.DITimeGamwoo_Detection = string.Empty;
            this.Manual_Single_Window = string.Empty;
            this.Manual_Double_Window = string.Empty;
            this.Manual_Ra_Fan = string.Empty;
            this.Manual_Floating_Fan = string.Empty;
            this.Manual_Heating_Hotwater = string.Empty;
            this.Controlmode_Single_Window = string.Empty;
            this.Controlmode_Double_Window = string.Empty;
            this.Controlmode_Ra_Fan = string.Empty;
            this.Controlmode_Floating_Fan = string.Empty;
            this.Controlmode_Heating_Hotwater = string.Empty;
            this.Schedule_Single_Window = string.Empty;
            this.Schedule_Double_Window = string.Empty;
            this.Schedule_Heating_Hotwater = string.Empty;
            this.STHC250_USE = false;
            this.Gamwoodetection_USE = string.Empty;
            this.Time_Detect_Gamwoo = string.Empty;
            this.Waiting_Time_Detect_Gamwoo = string.Empty;
            this.Single_Window_Starttime = string.Empty;
            this.Waiting_Time_Singwindow = string.Empty;
            this.Single_Window_Tempset = string.Empty;
            this.Single_WIndow_Tempdev = string.Empty;
            this.Single_1Step_Use = string.Empty;
            this.Single_2Step_Use = string.Empty;
            this.Single_3Step_Use = string.Empty;
            this.Single_4Step_Use = string.Empty;
            this.Single_5Step_Use = string.Empty;
            this.Single_6Step_Use = string.Empty;
            this.Single_Start1Step = string.Empty;
            this.Single_Start2Step = string.Empty;
            this.Single_Start3Step = string.Empty;
            this.Single_Start4Step = string.Empty;
            this.Single_Start5Step = string.Empty;
            this.Single_Start6Step = string.Empty;
            this.Single_End1Step = string.Empty;
            this.Single_End2Step = string.Empty;
            this.Single_End3Step = string.Empty;
            this.Single_End4Step = string.Empty;
            this.Single_End5Step = string.Empty;
            this.Single_End6Step = string.Empty;
            // The hour and minute bytes are zeroed along with their texts, so the raw values and
            // the shown text stay consistent.
            this.Single_Start1Stephour = 0;
            this.Single_Start1Stepmin = 0;
            this.Single_Start2Stephour = 0;
            this.Single_Start2Stepmin = 0;
            this.Single_Start3Stephour = 0;
            this.Single_Start3Stepmin = 0;
            this.Single_Start4Stephour = 0;
            this.Single_Start4Stepmin = 0;
            this.Single_Start5Stephour = 0;
            this.Single_Start5Stepmin = 0;
            this.Single_Start6Stephour = 0;
            this.Single_Start6Stepmin = 0;
            this.Single_End1Stephour = 0;
            this.Single_End1Stepmin = 0;
            this.Single_End2Stephour = 0;
            this.Single_End2Stepmin = 0;
            this.Single_End3Stephour = 0;
            this.Single_End3Stepmin = 0;
            this.Single_End4Stephour = 0;
            this.Single_End4Stepmin = 0;
            this.Single_End5Stephour = 0;
            this.Single_End5Stepmin = 0;
            this.Single_End6Stephour = 0;
            this.Single_End6Stepmin = 0;

            this.Single_Temp1Step = string.Empty;
            this.Single_Temp2Step = string.Empty;
            this.Single_Temp3Step = string.Empty;
            this.Single_Temp4Step = string.Empty;
            this.Single_Temp5Step = string.Empty;
            this.Single_Temp6Step = string.Empty;
            this.Double_Window_Tempset = string.Empty;
            this.Double_WIndow_Tempdev = string.Empty;
            this.Double_1Step_Use = string.Empty;
            this.Double_2Step_Use = string.Empty;
            this.Double_3Step_Use = string.Empty;
            this.Double_4Step_Use = string.Empty;
            this.Double_5Step_Use = string.Empty;
            this.Double_6Step_Use = string.Empty;
            this.Double_Start1Step = string.Empty;
            this.Double_Start2Step = string.Empty;
            this.Double_Start3Step = string.Empty;
            this.Double_Start4Step = string.Empty;
            this.Double_Start5Step = string.Empty;
            this.Double_Start6Step = string.Empty;
            this.Double_End1Step = string.Empty;
            this.Double_End2Step = string.Empty;
            this.Double_End3Step = string.Empty;
            this.Double_End4Step = string.Empty;
            this.Double_End5Step = string.Empty;
            this.Double_End6Step = string.Empty;
            this.Double_Start1Stephour = 0;
            this.Double_Start1Stepmin = 0;
            this.Double_Start2Stephour = 0;
            this.Double_Start2Stepmin = 0;
            this.Double_Start3Stephour = 0;
            this.Double_Start3Stepmin = 0;
            this.Double_Start4Stephour = 0;
            this.Double_Start4Stepmin = 0;
            this.Double_Start5Stephour = 0;
            this.Double_Start5Stepmin = 0;
            this.Double_Start6Stephour = 0;
            this.Double_Start6Stepmin = 0;
            this.Double_End1Stephour = 0;
            this.Double_End1Stepmin = 0;
            this.Double_End2Stephour = 0;
            this.Double_End2Stepmin = 0;
            this.Double_End3Stephour = 0;
            this.Double_End3Stepmin = 0;
            this.Double_End4Stephour = 0;
            this.Double_End4Stepmin = 0;
            this.Double_End5Stephour = 0;
            this.Double_End5Stepmin = 0;
            this.Double_End6Stephour = 0;
            this.Double_End6Stepmin = 0;
            this.Double_Temp1Step = string.Empty;
            this.Double_Temp2Step = string.Empty;
            this.Double_Temp3Step = string.Empty;
            this.Double_Temp4Step = string.Empty;
            this.Double_Temp5Step = string.Empty;
            this.Double_Temp6Step = string.Empty;
            this.Ra_Fan_TempSet = string.Empty;
            this.Ra_Fan_Tempdev = string.Empty;
            this.Floating_Fan_Tempdev = string.Empty;
            this.Floating_Fan_1Step_Use = string.Empty;
            this.Floating_Fan_2Step_Use = string.Empty;
            this.Floating_Fan_3Step_Use = string.Empty;
            this.Floating_Fan_4Step_Use = string.Empty;
            this.Floating_Fan_5Step_Use = string.Empty;
            this.Floating_Fan_6Step_Use = string.Empty;
            this.Floating_Fan_Start1Step = string.Empty;
            this.Floating_Fan_Start2Step = string.Empty;
            this.Floating_Fan_Start3Step = string.Empty;
            this.Floating_Fan_Start4Step = string.Empty;
            this.Floating_Fan_Start5Step = string.Empty;
            this.Floating_Fan_Start6Step = string.Empty;
            this.Floating_Fan_End1Step = string.Empty;
            this.Floating_Fan_End2Step = string.Empty;
            this.Floating_Fan_End3Step = string.Empty;
            this.Floating_Fan_End4Step = string.Empty;
            this.Floating_Fan_End5Step = string.Empty;
            this.Floating_Fan_End6Step = string.Empty;
            this.Floating_Fan_Start1Stephour = 0;
            this.Floating_Fan_Start1Stepmin = 0;
            this.Floating_Fan_Start2Stephour = 0;
            this.Floating_Fan_Start2Stepmin = 0;
            this.Floating_Fan_Start3Stephour = 0;
            this.Floating_Fan_Start3Stepmin = 0;
            this.Floating_Fan_Start4Stephour = 0;
            this.Floating_Fan_Start4Stepmin = 0;
            this.Floating_Fan_Start5Stephour = 0;
            this.Floating_Fan_Start5Stepmin = 0;
            this.Floating_Fan_Start6Stephour = 0;
            this.Floating_Fan_Start6Stepmin = 0;
            this.Floating_Fan_End1Stephour = 0;
            this.Floating_Fan_End1Stepmin = 0;
            this.Floating_Fan_End2Stephour = 0;
            this.Floating_Fan_End2Stepmin = 0;
            this.Floating_Fan_End3Stephour = 0;
            this.Floating_Fan_End3Stepmin = 0;
            this.Floating_Fan_End4Stephour = 0;
            this.Floating_Fan_End4Stepmin = 0;
            this.Floating_Fan_End5Stephour = 0;
            this.Floating_Fan_End5Stepmin = 0;
            this.Floating_Fan_End6Stephour = 0;
            this.Floating_Fan_End6Stepmin = 0;
            this.Floating_Fan_TempLow = string.Empty;
            this.Floating_Fan_TempHigh = string.Empty;
            this.Heating_Hotwater_TempSet = string.Empty;
            this.Heating_Hotwater_Tempdev = string.Empty;
            this.Heating_Hotwater_1Step_Use = string.Empty;
            this.Heating_Hotwater_2Step_Use = string.Empty;
            this.Heating_Hotwater_3Step_Use = string.Empty;
            this.Heating_Hotwater_4Step_Use = string.Empty;
            this.Heating_Hotwater_5Step_Use = string.Empty;
            this.Heating_Hotwater_6Step_Use = string.Empty;
            this.Heating_Hotwater_Start1Step = string.Empty;
            this.Heating_Hotwater_Start2Step = string.Empty;
            this.Heating_Hotwater_Start3Step = string.Empty;
            this.Heating_Hotwater_Start4Step = string.Empty;
            this.Heating_Hotwater_Start5Step = string.Empty;
            this.Heating_Hotwater_Start6Step = string.Empty;
            this.Heating_Hotwater_End1Step = string.Empty;
            this.Heating_Hotwater_End2Step = string.Empty;
            this.Heating_Hotwater_End3Step = string.Empty;
            this.Heating_Hotwater_End4Step = string.Empty;
            this.Heating_Hotwater_End5Step = string.Empty;
            this.Heating_Hotwater_End6Step = string.Empty;
            this.Heating_Hotwater_Start1Stephour = 0;
            this.Heating_Hotwater_Start1Stepmin = 0;
            this.Heating_Hotwater_Start2Stephour = 0;
            this.Heating_Hotwater_Start2Stepmin = 0;
            this.Heating_Hotwater_Start3Stephour = 0;
            this.Heating_Hotwater_Start3Stepmin = 0;
            this.Heating_Hotwater_Start4Stephour = 0;
            this.Heating_Hotwater_Start4Stepmin = 0;
            this.Heating_Hotwater_Start5Stephour = 0;
            this.Heating_Hotwater_Start5Stepmin = 0;
            this.Heating_Hotwater_Start6Stephour = 0;
            this.Heating_Hotwater_Start6Stepmin = 0;
            this.Heating_Hotwater_End1Stephour = 0;
            this.Heating_Hotwater_End1Stepmin = 0;
            this.Heating_Hotwater_End2Stephour = 0;
            this.Heating_Hotwater_End2Stepmin = 0;
            this.Heating_Hotwater_End3Stephour = 0;
            this.Heating_Hotwater_End3Stepmin = 0;
            this.Heating_Hotwater_End4Stephour = 0;
            this.Heating_Hotwater_End4Stepmin = 0;
            this.Heating_Hotwater_End5Stephour = 0;
            this.Heating_Hotwater_End5Stepmin = 0;
            this.Heating_Hotwater_End6Stephour = 0;
            this.Heating_Hotwater_End6Stepmin = 0;
            this.Heating_Hotwater_Temp1Step = string.Empty;
            this.Heating_Hotwater_Temp2Step = string.Empty;
            this.Heating_Hotwater_Temp3Step = string.Empty;
            this.Heating_Hotwater_Temp4Step = string.Empty;
            this.Heating_Hotwater_Temp5Step = string.Empty;
            this.Heating_Hotwater_Temp6Step = string.Empty;
            this.Insulation_Window_use = string.Empty;
            this.Insulation_Window_StartTime = string.Empty;
            this.Insulation_Window_StartTime_Hour = 0;
            this.Insulation_Window_StartTime_Min = 0;
            this.Insulation_Window_EndTime = string.Empty;
            this.Insulation_Window_EndTime_Hour = 0;
            this.Insulation_Window_EndTime_Min = 0;
            this.OpenDelay = string.Empty;
            this.CloseDelay = string.Empty;
            this.CurAI1 = string.Empty;
            this.Gamwoodetection_State = false;
            this.Single_Status = string.Empty;
            this.Double_Status = string.Empty;
            this.Insulation_Status = string.Empty;
            this.CloseDelay_RemainTime = string.Empty;
            this.OpenDelay_RemainTime = string.Empty;
            this.PowerReturn_RemainTime = string.Empty;
            this.StopDelay_RemainTime = string.Empty;
            this.Single_ScheduleStopStatus = string.Empty;
            this.Double_ScheduleStopStatus = string.Empty;
            this.Floating_Fan_ScheduleStopStatus = string.Empty;
            this.Heating_Hotwater_ScheduleStopStatus = string.Empty;
            this.Insulation_ScheduleStopStatus = string.Empty;

            // As in Update, a single empty-name notification refreshes all bound properties after
            // the reset.
            OnPropertyChanged("");
        }
    }
}
