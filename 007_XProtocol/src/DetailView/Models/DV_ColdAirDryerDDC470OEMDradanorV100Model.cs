/*
 * Decodes one register image read from a dryer controller into display-ready fields for a detail
 * view. Update takes the raw byte buffer and finds each numbered register through Util.CalAddress.
 * It turns bit flags into booleans, signed or unsigned words into scaled strings with unit
 * suffixes, and small codes into labels looked up with Res2Str. The public properties only pass
 * values through to the private fields and raise no notifications. Update and Init each raise one
 * OnPropertyChanged, and only after all of their writes are done, so a listener never sees a
 * half-written set.
 */
using System;

namespace XProtocol.DetailView.Models {
    /// <summary>
    /// Keeps every decoded value as private state and never talks to the device, so the caller must
    /// hand each new buffer to Update. Arrays grouped by register block keep their index order the
    /// same as the bit or register order, which keeps the property list and Update in step. For
    /// example, OutputComp1 is _output[4], and Update fills _output[4] from mask 0b00010000 of the
    /// first output register.
    /// </summary>
    class DV_ColdAirDryerDDC470OEMDradanorV100Model : DetailViewModelBase {
        #region  // Field 
        /// <summary>
        /// Index i holds one output bit. Indices 0-7 come from register 207, 8-15 from register 208
        /// and 16-18 from register 209, each read from data[x + 1] in rising bit order. Renumbering
        /// a property without moving its mask in Update would show the wrong output.
        /// </summary>
        bool[] _output = new bool[20];
        /// <summary>
        /// Text for the four AO registers 217-220, each the decoded word followed by a percent
        /// sign, such as "45%". The raw numbers are not kept anywhere, so any arithmetic on AO
        /// values must re-read the buffer.
        /// </summary>
        string[] _ao = new string[4];
        /// <summary>
        /// _realtime and _dRealtime run side by side over the same eleven registers. _realtime gets
        /// the formatted text, while _dRealtime keeps the signed word exactly as read, before any
        /// scaling. A raw 235 therefore stays 235 in D_IndoorTemp but becomes "23.5℃" in
        /// IndoorTemp, so code that reads the D_ properties must apply the 0.1 factor itself.
        /// </summary>
        string[] _realtime = new string[11];
        /// <summary>
        /// Index 8 is the one entry whose text is not scaled: a raw 3 is shown as "3" plus the step
        /// label, and the other ten entries are multiplied by 0.1 before formatting.
        /// </summary>
        double[] _dRealtime = new double[11];
        /// <summary>
        /// Eight status flags from register 255. Indices 0-5 test bits 1 through 6 of data[x + 1]
        /// (bit 0 is not mapped), index 6 tests bit 4 of data[x], and index 7 tests bit 7 of
        /// data[x]. The index is therefore not the bit number, so keep the masks in Update and this
        /// array in step.
        /// </summary>
        bool[] _system = new bool[8];
        /// <summary>
        /// Twenty-seven alarm flags over three registers. Indices 0-15 come from register 256
        /// (first data[x + 1], then data[x]), 16-18 from register 257, and 19-26 from register 258,
        /// whose mapping starts at bit 4 of data[x + 1].
        /// </summary>
        bool[] _alarm = new bool[27];
        /// <summary>
        /// CurrentStep, RunningTime and LeftTime are text only and are rebuilt on every Update,
        /// from registers 232, 235 and 237 and from the completion flag in _system[6].
        /// </summary>
        string _currentStep;
        string _runningTime;
        string _leftTime;

        /// <summary>
        /// Text and visibility flag are set as a pair by Update from register 221. When the
        /// register is zero only the flag is cleared and the text keeps its earlier value, so
        /// consumers should read ShowOutageRecovery before OutageRecovery.
        /// </summary>
        string _outage_recovery;
        bool _show_outage_recovery;

        /// <summary>
        /// Same text-plus-flag pattern as the outage recovery pair, fed from register 222. When the
        /// register is zero the old text stays in place and only _show_stop_delay turns false.
        /// </summary>
        string _stop_delay;
        bool _show_stop_delay;

        /// <summary>
        /// Per-step dry mode settings for steps 1 to 10 at indices 0-9. Step n reads three
        /// registers starting at 379 + 3 × (n − 1): start time, then the ℃ setting, then the %
        /// setting.
        /// </summary>
        string[] _dryModeStepStartTime = new string[10];
        string[] _dryModeStepSettingTemp = new string[10];
        string[] _dryModeStepSettingHumi = new string[10];

        string _isoTHTempSetting;
        string _isoTHHumiSetting;

        /// <summary>
        /// _cp holds eighteen contact labels ("N.C" or "N.O") decoded from the bits of registers
        /// 299 and 300. _ist holds eighteen second counts taken from registers 301-318, one
        /// register per index in the same order as _cp.
        /// </summary>
        string[] _cp = new string[18];
        string[] _ist = new string[18];

        /// <summary>
        /// Each restart countdown is kept twice: the signed number read from register 247 or 248
        /// for logic, and the same number followed by the seconds label for display. Because the
        /// register is read as Int16, a negative value passes straight through to both.
        /// </summary>
        int _comp1_restart_in_sec_numeric;
        string _comp1_restart_in_sec;
        int _comp2_restart_in_sec_numeric;
        string _comp2_restart_in_sec;

        /// <summary>
        /// Nine hour counters from registers 331-339, in the order Comp1, Comp2, CF1, CF2,
        /// Heating1-4 and Airblower, shown as the raw unsigned count plus the hours label.
        /// </summary>
        string[] _runtime = new string[9];

        /// <summary>
        /// Indices 0-3 hold the selection labels decoded from registers 341-344. Indices 4-7 hold
        /// the raw signed words from registers 345-348 followed by "%", with no scaling.
        /// </summary>
        string[] _aoSetting = new string[8];

        string _dryModeRepetition;
        string _dryModeStartStep;
        string _dryModeStopStep;

        string _paramOutageRecovery;
        string _paramStopDelay;
        string _paramCompDelay;
        string _paramHumiDelay;
        string _paramDehumiDelay;
        string _paramCoolingStepDelay;
        string _paramHeatingStepDelay;
        string _paramCompRestart;
        string _paramPumpDown;
        string _paramRestartStep;

        string _osAirblowing;
        bool _osUseComp1;
        string _osComp1;
        bool _osUseComp2;
        string _osComp2;
        string _osCoolingShift;
        string _osHeatingShift;
        string _osHeatingStep;
        /// <summary>
        /// Numeric twin of _osHeatingStep, so callers can compare the count without parsing text.
        /// Zero here is the case that _osHeatingStep shows as the unused label.
        /// </summary>
        int _numericOSHeatingStep;
        string _osModeSwitching;
        string _osOPMode;
        /// <summary>
        /// Typed form of the mode register, set in the same switch as _osOPMode so that the two
        /// always describe the same decoded value.
        /// </summary>
        OPMode _osEnumOPMode;
        string _osCompStopUpperLimit;
        string _osCompStopLowerLimit;
        string _osVaporizationTemp;
        string _osVaporizationHumi;
        string _osUpperLimit;
        string _osLowerLimit;
        string _osVaporizationTempDev;
        string _osVaporizationHumiDev;
        /// <summary>
        /// Raw value of register 409. Only zero is treated specially (it gives the hand push
        /// label); every other value, including unexpected ones, gives the tray label in
        /// _osSystemType.
        /// </summary>
        int _osSystemTypeValue;
        string _osSystemType;

        string _cfDelay;
        string _cf1HP;
        string _cf1HPDev;
        string _cf2HP;
        string _cf2HPDev;
        string _cfUnit1HPAlarm;
        string _cfUnit1HPAlarmDev;
        string _cfUnit2HPAlarm;
        string _cfUnit2HPAlarmDev;

        string _alarmSettingLowTemp;
        string _alarmSettingHighTemp;
        string _alarmSettingLPUnstable;
        string _scIndoorTemp;
        string _scIndoorHumi;
        string _scOATemp;
        string _scOAHumi;

        string _ps1HP;
        string _ps1HPDelay;
        string _ps1LP;
        string _ps1LPDev;
        string _ps1CFHP;
        string _ps1CFHPDev;
        string _ps1HPRecovery;
        string _ps1HPCal;
        string _ps1LPCal;
        string _ps1Use;
        /// <summary>
        /// Boolean sources for IsUsePS1 and IsUsePS2, decoded from bits 0 and 1 of register 349.
        /// Update reads them back through the properties to build the PS1Use and PS2Use text, so
        /// they must be assigned first.
        /// </summary>
        bool _bPS1Use;

        string _ps2HP;
        string _ps2HPDelay;
        string _ps2LP;
        string _ps2LPDev;
        string _ps2CFHP;
        string _ps2CFHPDev;
        string _ps2HPRecovery;
        string _ps2HPCal;
        string _ps2LPCal;
        string _ps2Use;
        bool _bPS2Use;

        string _oaDamperOAEnterMinTemp;
        string _oaDamperOAEnterMaxTemp;
        string _oaDamperOAEnterMinHumi;
        string _oaDamperOAEnterMaxHumi;

        string _oaDamperOATempDev;
        string _oaDamperOAHumiDev;
        string _oaDamperDamperForcedOpen;
        string _oaDamperDamperForcedDev;

        string _devCooling;
        string _devHeating;
        string _devHumidify;
        string _devDehumidify;
        #endregion

        #region // Property
        /// <summary>
        /// Each output property reads and writes one slot of _output directly. A setter changes
        /// only local state: it sends nothing to the device and raises no change notification, and
        /// the next Update overwrites it.
        /// </summary>
        public bool OutputAirBlower { get { return this._output[0]; } set { this._output[0] = value; } }
        public bool OutputHSV1 { get { return this._output[1]; } set { this._output[1] = value; } }
        public bool OutputCSV1 { get { return this._output[2]; } set { this._output[2] = value; } }
        public bool OutputLSV1 { get { return this._output[3]; } set { this._output[3] = value; } }
        public bool OutputComp1 { get { return this._output[4]; } set { this._output[4] = value; } }
        public bool OutputOutdoorUnit1 { get { return this._output[5]; } set { this._output[5] = value; } }
        public bool OutputHSV2 { get { return this._output[6]; } set { this._output[6] = value; } }
        public bool OutputCSV2 { get { return this._output[7]; } set { this._output[7] = value; } }
        public bool OutputLSV2 { get { return this._output[8]; } set { this._output[8] = value; } }
        public bool OutputComp2 { get { return this._output[9]; } set { this._output[9] = value; } }
        public bool OutputOutdoorUnit2 { get { return this._output[10]; } set { this._output[10] = value; } }
        public bool OutputHeating1 { get { return this._output[11]; } set { this._output[11] = value; } }
        public bool OutputHeating2 { get { return this._output[12]; } set { this._output[12] = value; } }
        public bool OutputHeating3 { get { return this._output[13]; } set { this._output[13] = value; } }
        public bool OutputHeating4 { get { return this._output[14]; } set { this._output[14] = value; } }
        public bool OutputAlarm { get { return this._output[15]; } set { this._output[15] = value; } }
        public bool OutputHumi { get { return this._output[16]; } set { this._output[16] = value; } }
        public bool OutputDehumi { get { return this._output[17]; } set { this._output[17] = value; } }
        public bool OutputDamper { get { return this._output[18]; } set { this._output[18] = value; } }

        /// <summary>
        /// AO1-AO4 map to _ao[0..3], which Update fills from registers 217-220 in that order.
        /// </summary>
        public string AO1 { get { return this._ao[0]; } set { this._ao[0] = value; } }
        public string AO2 { get { return this._ao[1]; } set { this._ao[1] = value; } }
        public string AO3 { get { return this._ao[2]; } set { this._ao[2] = value; } }
        public string AO4 { get { return this._ao[3]; } set { this._ao[3] = value; } }

        /// <summary>
        /// Paired properties: the plain name returns the formatted text and the D_ name returns the
        /// unscaled raw number from the same register. For example, a raw LP1 word of 12 gives LP1
        /// "1.2bar" and D_LP1 12.
        /// </summary>
        public string IndoorTemp { get { return this._realtime[0]; } set { this._realtime[0] = value; } }
        public double D_IndoorTemp { get { return this._dRealtime[0]; } set { this._dRealtime[0] = value; } }
        public string IndoorHumi { get { return this._realtime[1]; } set { this._realtime[1] = value; } }
        public double D_IndoorHumi { get { return this._dRealtime[1]; } set { this._dRealtime[1] = value; } }
        public string OATemp { get { return this._realtime[2]; } set { this._realtime[2] = value; } }
        public double D_OATemp { get { return this._dRealtime[2]; } set { this._dRealtime[2] = value; } }
        public string OAHumi { get { return this._realtime[3]; } set { this._realtime[3] = value; } }
        public double D_OAHumi { get { return this._dRealtime[3]; } set { this._dRealtime[3] = value; } }       
        public string HP1 { get { return this._realtime[4]; } set { this._realtime[4] = value; } }
        public double D_HP1 { get { return this._dRealtime[4]; } set { this._dRealtime[4] = value; } }
        public string LP1 { get { return this._realtime[5]; } set { this._realtime[5] = value; } }
        public double D_LP1 { get { return this._dRealtime[5]; } set { this._dRealtime[5] = value; } }
        public string HP2 { get { return this._realtime[6]; } set { this._realtime[6] = value; } }
        public double D_HP2 { get { return this._dRealtime[6]; } set { this._dRealtime[6] = value; } }
        public string LP2 { get { return this._realtime[7]; } set { this._realtime[7] = value; } }
        public double D_LP2 { get { return this._dRealtime[7]; } set { this._dRealtime[7] = value; } }
        /// <summary>
        /// Unlike its neighbours, SystemHeatingStep is formatted without the 0.1 factor, and
        /// D_SystemHeatingStep equals the shown number.
        /// </summary>
        public string SystemHeatingStep { get { return this._realtime[8]; } set { this._realtime[8] = value; } }
        public double D_SystemHeatingStep { get { return this._dRealtime[8]; } set { this._dRealtime[8] = value; } }
        public string SystemSettingTemp { get { return this._realtime[9]; } set { this._realtime[9] = value; } }
        public double D_SystemSettingTemp { get { return this._dRealtime[9]; } set { this._dRealtime[9] = value; } }
        public string SystemSettingHumi { get { return this._realtime[10]; } set { this._realtime[10] = value; } }
        public double D_SystemSettingHumi { get { return this._dRealtime[10]; } set { this._dRealtime[10] = value; } }

        public string CurrentStep { get { return this._currentStep; } set { this._currentStep = value; } }
        public string RunningTime { get { return this._runningTime; } set { this._runningTime = value; } }
        public string LeftTime { get { return this._leftTime; } set { this._leftTime = value; } }

        /// <summary>
        /// OutageRecovery text is only refreshed when the register is positive, so it should be
        /// displayed only while ShowOutageRecovery is true; the same holds for StopDelay and
        /// ShowStopDelay.
        /// </summary>
        public string OutageRecovery { get { return this._outage_recovery; } set { this._outage_recovery = value; } }
        public bool ShowOutageRecovery { get { return this._show_outage_recovery; } set { this._show_outage_recovery = value; } }

        public string StopDelay { get { return this._stop_delay; } set { this._stop_delay = value; } }
        public bool ShowStopDelay { get { return this._show_stop_delay; } set { this._show_stop_delay = value; } }

        /// <summary>
        /// The numeric form carries the sign exactly as read from the register, while the text form
        /// adds the seconds label after it, such as "30" plus that label.
        /// </summary>
        public int Comp1RestartInSecNumeric { get { return this._comp1_restart_in_sec_numeric; } set { this._comp1_restart_in_sec_numeric = value; } }
        public string Comp1RestartInSec { get { return this._comp1_restart_in_sec; } set { this._comp1_restart_in_sec = value; } }
        public int Comp2RestartInSecNumeric { get { return this._comp2_restart_in_sec_numeric; } set { this._comp2_restart_in_sec_numeric = value; } }
        public string Comp2RestartInSec { get { return this._comp2_restart_in_sec; } set { this._comp2_restart_in_sec = value; } }

        /// <summary>
        /// Run through RemoteStop map to _system[0..7]. DryModeCompletion also decides whether
        /// CurrentStep shows the completion text or a step number.
        /// </summary>
        public bool Run { get { return this._system[0]; } set { this._system[0] = value; } }
        public bool Cooling { get { return this._system[1]; } set { this._system[1] = value; } }
        public bool Heating { get { return this._system[2]; } set { this._system[2] = value; } }
        public bool Humidify { get { return this._system[3]; } set { this._system[3] = value; } }
        public bool Dehumidify { get { return this._system[4]; } set { this._system[4] = value; } }
        public bool DryModeStandby { get { return this._system[5]; } set { this._system[5] = value; } }
        public bool DryModeCompletion { get { return this._system[6]; } set { this._system[6] = value; } }
        public bool RemoteStop { get { return this._system[7]; } set { this._system[7] = value; } }

        /// <summary>
        /// The alarm properties follow _alarm's index order, which follows register order: 256
        /// first, then 257, then 258. Inserting a new alarm means shifting every later index and
        /// mask.
        /// </summary>
        public bool AlarmLP1 { get { return this._alarm[0]; } set { this._alarm[0] = value; } }
        public bool AlarmHP1 { get { return this._alarm[1]; } set { this._alarm[1] = value; } }
        public bool AlarmCompOH1 { get { return this._alarm[2]; } set { this._alarm[2] = value; } }
        public bool AlarmCF1 { get { return this._alarm[3]; } set { this._alarm[3] = value; } }
        public bool AlarmLP2 { get { return this._alarm[4]; } set { this._alarm[4] = value; } }
        public bool AlarmHP2 { get { return this._alarm[5]; } set { this._alarm[5] = value; } }
        public bool AlarmCompOH2 { get { return this._alarm[6]; } set { this._alarm[6] = value; } }
        public bool AlarmCF2 { get { return this._alarm[7]; } set { this._alarm[7] = value; } }
        public bool AlarmLowTemp { get { return this._alarm[8]; } set { this._alarm[8] = value; } }
        public bool AlarmHighTemp { get { return this._alarm[9]; } set { this._alarm[9] = value; } }
        public bool AlarmLP1Unstable { get { return this._alarm[10]; } set { this._alarm[10] = value; } }
        public bool AlarmLP2Unstable { get { return this._alarm[11]; } set { this._alarm[11] = value; } }
        public bool AlarmAirblowing { get { return this._alarm[12]; } set { this._alarm[12] = value; } }
        public bool AlarmComp1 { get { return this._alarm[13]; } set { this._alarm[13] = value; } }
        public bool AlarmComp2 { get { return this._alarm[14]; } set { this._alarm[14] = value; } }
        public bool AlarmHeater { get { return this._alarm[15]; } set { this._alarm[15] = value; } }
        public bool AlarmHumi { get { return this._alarm[16]; } set { this._alarm[16] = value; } }
        public bool AlarmDehumi { get { return this._alarm[17]; } set { this._alarm[17] = value; } }
        public bool AlarmRP { get { return this._alarm[18]; } set { this._alarm[18] = value; } }
        public bool AlarmIndoorSensor { get { return this._alarm[19]; } set { this._alarm[19] = value; } }
        public bool AlarmOASensor { get { return this._alarm[20]; } set { this._alarm[20] = value; } }
        public bool AlarmPressureSensor1Comm { get { return this._alarm[21]; } set { this._alarm[21] = value; } }
        public bool AlarmPressureSensor2Comm { get { return this._alarm[22]; } set { this._alarm[22] = value; } }
        public bool AlarmHP1Sensor { get { return this._alarm[23]; } set { this._alarm[23] = value; } }
        public bool AlarmLP1Sensor { get { return this._alarm[24]; } set { this._alarm[24] = value; } }
        public bool AlarmHP2Sensor { get { return this._alarm[25]; } set { this._alarm[25] = value; } }
        public bool AlarmLP2Sensor { get { return this._alarm[26]; } set { this._alarm[26] = value; } }

        public string IsoTHTempSetting { get { return this._isoTHTempSetting; } set { this._isoTHTempSetting = value; } }
        public string IsoTHHumiSetting { get { return this._isoTHHumiSetting; } set { this._isoTHHumiSetting = value; } }

        public string DryModeRepetition { get { return this._dryModeRepetition; } set { this._dryModeRepetition = value; } }
        public string DryModeStartStep { get { return this._dryModeStartStep; } set { this._dryModeStartStep = value; } }
        public string DryModeStopStep { get { return this._dryModeStopStep; } set { this._dryModeStopStep = value; } }

        /// <summary>
        /// Hour and minute bytes of each step's start time, kept as arrays of ten that the
        /// constructor creates. Update writes into them by index, so replacing either array through
        /// its setter with a shorter one makes the later writes fail.
        /// </summary>
        private byte[] _dryModeStepStartTimeHour;
        public byte[] DryModeStepStartTime_Hour { get => _dryModeStepStartTimeHour; set => _dryModeStepStartTimeHour = value; }
        private byte[] _dryModeStepStartTimeMin;
        public byte[] DryModeStepStartTime_Min { get => _dryModeStepStartTimeMin; set => _dryModeStepStartTimeMin = value; }

        /// <summary>
        /// DryModeStepNStartTime, SettingTemp and SettingHumi read index N − 1 of the three step
        /// arrays; for example, step 10 reads index 9.
        /// </summary>
        public string DryModeStep1StartTime { get { return this._dryModeStepStartTime[0]; } set { this._dryModeStepStartTime[0] = value; } }
        public string DryModeStep1SettingTemp { get { return this._dryModeStepSettingTemp[0]; } set { this._dryModeStepSettingTemp[0] = value; } }        
        public string DryModeStep1SettingHumi { get { return this._dryModeStepSettingHumi[0]; } set { this._dryModeStepSettingHumi[0] = value; } }
        public string DryModeStep2StartTime { get { return this._dryModeStepStartTime[1]; } set { this._dryModeStepStartTime[1] = value; } }
        public string DryModeStep2SettingTemp { get { return this._dryModeStepSettingTemp[1]; } set { this._dryModeStepSettingTemp[1] = value; } }        
        public string DryModeStep2SettingHumi { get { return this._dryModeStepSettingHumi[1]; } set { this._dryModeStepSettingHumi[1] = value; } }
        public string DryModeStep3StartTime { get { return this._dryModeStepStartTime[2]; } set { this._dryModeStepStartTime[2] = value; } }
        public string DryModeStep3SettingTemp { get { return this._dryModeStepSettingTemp[2]; } set { this._dryModeStepSettingTemp[2] = value; } }        
        public string DryModeStep3SettingHumi { get { return this._dryModeStepSettingHumi[2]; } set { this._dryModeStepSettingHumi[2] = value; } }
        public string DryModeStep4StartTime { get { return this._dryModeStepStartTime[3]; } set { this._dryModeStepStartTime[3] = value; } }
        public string DryModeStep4SettingTemp { get { return this._dryModeStepSettingTemp[3]; } set { this._dryModeStepSettingTemp[3] = value; } }
        public string DryModeStep4SettingHumi { get { return this._dryModeStepSettingHumi[3]; } set { this._dryModeStepSettingHumi[3] = value; } }
        public string DryModeStep5StartTime { get { return this._dryModeStepStartTime[4]; } set { this._dryModeStepStartTime[4] = value; } }
        public string DryModeStep5SettingTemp { get { return this._dryModeStepSettingTemp[4]; } set { this._dryModeStepSettingTemp[4] = value; } }        
        public string DryModeStep5SettingHumi { get { return this._dryModeStepSettingHumi[4]; } set { this._dryModeStepSettingHumi[4] = value; } }
        public string DryModeStep6StartTime { get { return this._dryModeStepStartTime[5]; } set { this._dryModeStepStartTime[5] = value; } }
        public string DryModeStep6SettingTemp { get { return this._dryModeStepSettingTemp[5]; } set { this._dryModeStepSettingTemp[5] = value; } }        
        public string DryModeStep6SettingHumi { get { return this._dryModeStepSettingHumi[5]; } set { this._dryModeStepSettingHumi[5] = value; } }
        public string DryModeStep7StartTime { get { return this._dryModeStepStartTime[6]; } set { this._dryModeStepStartTime[6] = value; } }
        public string DryModeStep7SettingTemp { get { return this._dryModeStepSettingTemp[6]; } set { this._dryModeStepSettingTemp[6] = value; } }        
        public string DryModeStep7SettingHumi { get { return this._dryModeStepSettingHumi[6]; } set { this._dryModeStepSettingHumi[6] = value; } }
        public string DryModeStep8StartTime { get { return this._dryModeStepStartTime[7]; } set { this._dryModeStepStartTime[7] = value; } }
        public string DryModeStep8SettingTemp { get { return this._dryModeStepSettingTemp[7]; } set { this._dryModeStepSettingTemp[7] = value; } }        
        public string DryModeStep8SettingHumi { get { return this._dryModeStepSettingHumi[7]; } set { this._dryModeStepSettingHumi[7] = value; } }
        public string DryModeStep9StartTime { get { return this._dryModeStepStartTime[8]; } set { this._dryModeStepStartTime[8] = value; } }
        public string DryModeStep9SettingTemp { get { return this._dryModeStepSettingTemp[8]; } set { this._dryModeStepSettingTemp[8] = value; } }        
        public string DryModeStep9SettingHumi { get { return this._dryModeStepSettingHumi[8]; } set { this._dryModeStepSettingHumi[8] = value; } }
        public string DryModeStep10StartTime { get { return this._dryModeStepStartTime[9]; } set { this._dryModeStepStartTime[9] = value; } }
        public string DryModeStep10SettingTemp { get { return this._dryModeStepSettingTemp[9]; } set { this._dryModeStepSettingTemp[9] = value; } }        
        public string DryModeStep10SettingHumi { get { return this._dryModeStepSettingHumi[9]; } set { this._dryModeStepSettingHumi[9] = value; } }

        /// <summary>
        /// System parameter texts decoded from registers 266-275. Each shows the unused label when
        /// its register is zero, except ParamRestartStep, which shows the continue label for zero.
        /// </summary>
        public string ParamOutageRecovery { get { return this._paramOutageRecovery; } set { this._paramOutageRecovery = value; } }
        public string ParamStopDelay { get { return this._paramStopDelay; } set { this._paramStopDelay = value; } }
        public string ParamCompDelay { get { return this._paramCompDelay; } set { this._paramCompDelay = value; } }
        public string ParamHumiDelay { get { return this._paramHumiDelay; } set { this._paramHumiDelay = value; } }
        public string ParamDehumiDelay { get { return this._paramDehumiDelay; } set { this._paramDehumiDelay = value; } }
        public string ParamCoolingStepDelay { get { return this._paramCoolingStepDelay; } set { this._paramCoolingStepDelay = value; } }
        public string ParamHeatingStepDelay { get { return this._paramHeatingStepDelay; } set { this._paramHeatingStepDelay = value; } }
        public string ParamCompRestart { get { return this._paramCompRestart; } set { this._paramCompRestart = value; } }
        public string ParamPumpDown { get { return this._paramPumpDown; } set { this._paramPumpDown = value; } }
        public string ParamRestartStep { get { return this._paramRestartStep; } set { this._paramRestartStep = value; } }

        /// <summary>
        /// OS group texts from registers 276-289, plus the system type from register 409. The bool
        /// and int properties beside them expose the decoded values those texts were built from.
        /// </summary>
        public string OSAirblowing { get { return this._osAirblowing; } set { this._osAirblowing = value; } }
        public bool OSUseComp1 { get { return this._osUseComp1; } set { this._osUseComp1 = value; } }
        public string OSComp1 { get { return this._osComp1; } set { this._osComp1 = value; } }
        public bool OSUseComp2 { get { return this._osUseComp2; } set { this._osUseComp2 = value; } }
        public string OSComp2 { get { return this._osComp2; } set { this._osComp2 = value; } }
        public string OSCoolingShift { get { return this._osCoolingShift; } set { this._osCoolingShift = value; } }
        public string OSHeatingShift { get { return this._osHeatingShift; } set { this._osHeatingShift = value; } }
        public string OSHeatingStep { get { return this._osHeatingStep; } set { this._osHeatingStep = value; } }
        public int NumericOSHeatingStep { get { return this._numericOSHeatingStep; } set { this._numericOSHeatingStep = value; } }
        public string OSModeSwitching { get { return this._osModeSwitching; } set { this._osModeSwitching = value; } }
        public string OSOPMode { get { return this._osOPMode; } set { this._osOPMode = value; } }
        /// <summary>
        /// Use OSEnumOPMode for decisions and OSOPMode only for display. The enum's numeric values
        /// are not the register codes, because UNKNOWN takes value 0.
        /// </summary>
        public OPMode OSEnumOPMode { get { return this._osEnumOPMode; } set { this._osEnumOPMode = value; } }
        public string OSCompStopUpperLimit { get { return this._osCompStopUpperLimit; } set { this._osCompStopUpperLimit = value; } }
        public string OSCompStopLowerLimit { get { return this._osCompStopLowerLimit; } set { this._osCompStopLowerLimit = value; } }
        public string OSVaporizationTemp { get { return this._osVaporizationTemp; } set { this._osVaporizationTemp = value; } }
        public string OSVaporizationHumi { get { return this._osVaporizationHumi; } set { this._osVaporizationHumi = value; } }
        public string OSUpperLimit { get { return this._osUpperLimit; } set { this._osUpperLimit = value; } }
        public string OSLowerLimit { get { return this._osLowerLimit; } set { this._osLowerLimit = value; } }
        public string OSVaporizationTempDev { get { return this._osVaporizationTempDev; } set { this._osVaporizationTempDev = value; } }
        public string OSVaporizationHumiDev { get { return this._osVaporizationHumiDev; } set { this._osVaporizationHumiDev = value; } }
        public int OSSystemTypeValue { get { return this._osSystemTypeValue; } set { this._osSystemTypeValue = value; } }
        public string OSSystemType { get { return this._osSystemType; } set { this._osSystemType = value; } }

        /// <summary>
        /// CFDelay, CF1HP, CF2HP and the two Dev values are filled by Update from registers
        /// 290-294.
        /// </summary>
        public string CFDelay { get { return this._cfDelay; } set { this._cfDelay = value; } }
        public string CF1HP { get { return this._cf1HP; } set { this._cf1HP = value; } }
        public string CF1HPDev { get { return this._cf1HPDev; } set { this._cf1HPDev = value; } }
        public string CF2HP { get { return this._cf2HP; } set { this._cf2HP = value; } }
        public string CF2HPDev { get { return this._cf2HPDev; } set { this._cf2HPDev = value; } }
        public string CFUnit1HPAlarm { get { return this._cfUnit1HPAlarm; } set { this._cfUnit1HPAlarm = value; } }
        public string CFUnit1HPAlarmDev { get { return this._cfUnit1HPAlarmDev; } set { this._cfUnit1HPAlarmDev = value; } }
        public string CFUnit2HPAlarm { get { return this._cfUnit2HPAlarm; } set { this._cfUnit2HPAlarm = value; } }
        public string CFUnit2HPAlarmDev { get { return this._cfUnit2HPAlarmDev; } set { this._cfUnit2HPAlarmDev = value; } }

        /// <summary>
        /// Each CP property is "N.C" when its bit is set and "N.O" when it is clear. These two
        /// literals are not localized, unlike most other labels here.
        /// </summary>
        public string CPAirblower { get { return this._cp[0]; } set { this._cp[0] = value; } }
        public string CPComp1 { get { return this._cp[1]; } set { this._cp[1] = value; } }
        public string CPLP1 { get { return this._cp[2]; } set { this._cp[2] = value; } }
        public string CPHP1 { get { return this._cp[3]; } set { this._cp[3] = value; } }
        public string CPCompOH1 { get { return this._cp[4]; } set { this._cp[4] = value; } }
        public string CPHPEmergency1 { get { return this._cp[5]; } set { this._cp[5] = value; } }
        public string CPOutdoorUnit1Fan { get { return this._cp[6]; } set { this._cp[6] = value; } }
        public string CPComp2 { get { return this._cp[7]; } set { this._cp[7] = value; } }
        public string CPLP2 { get { return this._cp[8]; } set { this._cp[8] = value; } }
        public string CPHP2 { get { return this._cp[9]; } set { this._cp[9] = value; } }
        public string CPCompOH2 { get { return this._cp[10]; } set { this._cp[10] = value; } }
        public string CPHPEmergency2 { get { return this._cp[11]; } set { this._cp[11] = value; } }
        public string CPOutdoorUnit2Fan { get { return this._cp[12]; } set { this._cp[12] = value; } }
        public string CPHeater { get { return this._cp[13]; } set { this._cp[13] = value; } }
        public string CPHumi { get { return this._cp[14]; } set { this._cp[14] = value; } }
        public string CPDehumi { get { return this._cp[15]; } set { this._cp[15] = value; } }
        public string CPRP { get { return this._cp[16]; } set { this._cp[16] = value; } }
        public string CPRemoteStop { get { return this._cp[17]; } set { this._cp[17] = value; } }

        /// <summary>
        /// Each IST value is the register's seconds count with the seconds label, or the unused
        /// label when the count is zero; index order matches the CP list.
        /// </summary>
        public string ISTAirblower { get { return this._ist[0]; } set { this._ist[0] = value; } }
        public string ISTComp1 { get { return this._ist[1]; } set { this._ist[1] = value; } }
        public string ISTLP1 { get { return this._ist[2]; } set { this._ist[2] = value; } }
        public string ISTHP1 { get { return this._ist[3]; } set { this._ist[3] = value; } }
        public string ISTCompOH1 { get { return this._ist[4]; } set { this._ist[4] = value; } }
        public string ISTHPEmergency1 { get { return this._ist[5]; } set { this._ist[5] = value; } }
        public string ISTOutdoorUnit1Fan { get { return this._ist[6]; } set { this._ist[6] = value; } }
        public string ISTComp2 { get { return this._ist[7]; } set { this._ist[7] = value; } }
        public string ISTLP2 { get { return this._ist[8]; } set { this._ist[8] = value; } }
        public string ISTHP2 { get { return this._ist[9]; } set { this._ist[9] = value; } }
        public string ISTCompOH2 { get { return this._ist[10]; } set { this._ist[10] = value; } }
        public string ISTHPEmergency2 { get { return this._ist[11]; } set { this._ist[11] = value; } }
        public string ISTOutdoorUnit2Fan { get { return this._ist[12]; } set { this._ist[12] = value; } }
        public string ISTHeater { get { return this._ist[13]; } set { this._ist[13] = value; } }
        public string ISTHumi { get { return this._ist[14]; } set { this._ist[14] = value; } }
        public string ISTDehumi { get { return this._ist[15]; } set { this._ist[15] = value; } }
        public string ISTRP { get { return this._ist[16]; } set { this._ist[16] = value; } }
        public string ISTRemoteStop { get { return this._ist[17]; } set { this._ist[17] = value; } }

        /// <summary>
        /// AlarmSettingLowTemp and AlarmSettingHighTemp use -201 as their unused marker rather than
        /// zero, so a zero reading shows as "0.0℃". AlarmSettingLPUnstable uses zero.
        /// </summary>
        public string AlarmSettingLowTemp { get { return this._alarmSettingLowTemp; } set { this._alarmSettingLowTemp = value; } }
        public string AlarmSettingHighTemp { get { return this._alarmSettingHighTemp; } set { this._alarmSettingHighTemp = value; } }
        public string AlarmSettingLPUnstable { get { return this._alarmSettingLPUnstable; } set { this._alarmSettingLPUnstable = value; } }
        public string SCIndoorTemp { get { return this._scIndoorTemp; } set { this._scIndoorTemp = value; } }
        public string SCIndoorHumi { get { return this._scIndoorHumi; } set { this._scIndoorHumi = value; } }
        public string SCOATemp { get { return this._scOATemp; } set { this._scOATemp = value; } }
        public string SCOAHumi { get { return this._scOAHumi; } set { this._scOAHumi = value; } }

        /// <summary>
        /// Runtime counters: the unsigned value of registers 331-339 with the hours label and no
        /// scaling.
        /// </summary>
        public string RTComp1 { get { return this._runtime[0]; } set { this._runtime[0] = value; } }
        public string RTComp2 { get { return this._runtime[1]; } set { this._runtime[1] = value; } }
        public string RTCF1 { get { return this._runtime[2]; } set { this._runtime[2] = value; } }
        public string RTCF2 { get { return this._runtime[3]; } set { this._runtime[3] = value; } }
        public string RTHeating1 { get { return this._runtime[4]; } set { this._runtime[4] = value; } }
        public string RTHeating2 { get { return this._runtime[5]; } set { this._runtime[5] = value; } }
        public string RTHeating3 { get { return this._runtime[6]; } set { this._runtime[6] = value; } }
        public string RTHeating4 { get { return this._runtime[7]; } set { this._runtime[7] = value; } }
        public string RTAirblower { get { return this._runtime[8]; } set { this._runtime[8] = value; } }

        /// <summary>
        /// AO1Setting-AO4Setting are selection labels. AO1SettingCal-AO4SettingCal are raw signed
        /// percentages, so a register value of -5 shows as "-5%".
        /// </summary>
        public string AO1Setting { get { return this._aoSetting[0]; } set { this._aoSetting[0] = value; } }
        public string AO2Setting { get { return this._aoSetting[1]; } set { this._aoSetting[1] = value; } }
        public string AO3Setting { get { return this._aoSetting[2]; } set { this._aoSetting[2] = value; } }
        public string AO4Setting { get { return this._aoSetting[3]; } set { this._aoSetting[3] = value; } }
        public string AO1SettingCal { get { return this._aoSetting[4]; } set { this._aoSetting[4] = value; } }
        public string AO2SettingCal { get { return this._aoSetting[5]; } set { this._aoSetting[5] = value; } }
        public string AO3SettingCal { get { return this._aoSetting[6]; } set { this._aoSetting[6] = value; } }
        public string AO4SettingCal { get { return this._aoSetting[7]; } set { this._aoSetting[7] = value; } }

        /// <summary>
        /// PS1 values from registers 350-358: pressures scaled by 0.1, the two Cal values scaled by
        /// 0.01 to two decimals, the delay in seconds with zero meaning unused, and the recovery as
        /// a manual or auto label.
        /// </summary>
        public string PS1HP { get { return this._ps1HP; } set { this._ps1HP = value; } }
        public string PS1HPDelay { get { return this._ps1HPDelay; } set { this._ps1HPDelay = value; } }
        public string PS1LP { get { return this._ps1LP; } set { this._ps1LP = value; } }
        public string PS1LPDev { get { return this._ps1LPDev; } set { this._ps1LPDev = value; } }
        public string PS1CFHP { get { return this._ps1CFHP; } set { this._ps1CFHP = value; } }
        public string PS1CFHPDev { get { return this._ps1CFHPDev; } set { this._ps1CFHPDev = value; } }
        public string PS1HPRecovery { get { return this._ps1HPRecovery; } set { this._ps1HPRecovery = value; } }
        public string PS1HPCal { get { return this._ps1HPCal; } set { this._ps1HPCal = value; } }
        public string PS1LPCal { get { return this._ps1LPCal; } set { this._ps1LPCal = value; } }
        public string PS1Use { get { return this._ps1Use; } set { this._ps1Use = value; } }
        /// <summary>
        /// IsUsePS1 and IsUsePS2 return the bits taken from register 349. PS1Use and PS2Use are the
        /// matching used or unused texts, built from these during Update.
        /// </summary>
        public bool IsUsePS1 { get { return this._bPS1Use; } set { this._bPS1Use = value; } }

        public string PS2HP { get { return this._ps2HP; } set { this._ps2HP = value; } }
        public string PS2HPDelay { get { return this._ps2HPDelay; } set { this._ps2HPDelay = value; } }
        public string PS2LP { get { return this._ps2LP; } set { this._ps2LP = value; } }
        public string PS2LPDev { get { return this._ps2LPDev; } set { this._ps2LPDev = value; } }
        public string PS2CFHP { get { return this._ps2CFHP; } set { this._ps2CFHP = value; } }
        public string PS2CFHPDev { get { return this._ps2CFHPDev; } set { this._ps2CFHPDev = value; } }
        public string PS2HPRecovery { get { return this._ps2HPRecovery; } set { this._ps2HPRecovery = value; } }
        public string PS2HPCal { get { return this._ps2HPCal; } set { this._ps2HPCal = value; } }
        public string PS2LPCal { get { return this._ps2LPCal; } set { this._ps2LPCal = value; } }
        public string PS2Use { get { return this._ps2Use; } set { this._ps2Use = value; } }
        public bool IsUsePS2 { get { return this._bPS2Use; } set { this._bPS2Use = value; } }

        /// <summary>
        /// OA damper limits from registers 369-372 are always formatted, even when zero. The two
        /// Dev values from registers 375 and 376 show the unused label when zero.
        /// </summary>
        public string OADamperOAEnterMinTemp { get { return this._oaDamperOAEnterMinTemp; } set { this._oaDamperOAEnterMinTemp = value; } }
        public string OADamperOAEnterMaxTemp { get { return this._oaDamperOAEnterMaxTemp; } set { this._oaDamperOAEnterMaxTemp = value; } }
        public string OADamperOAEnterMinHumi { get { return this._oaDamperOAEnterMinHumi; } set { this._oaDamperOAEnterMinHumi = value; } }
        public string OADamperOAEnterMaxHumi { get { return this._oaDamperOAEnterMaxHumi; } set { this._oaDamperOAEnterMaxHumi = value; } }
        public string OADamperOATempDev { get { return this._oaDamperOATempDev; } set { this._oaDamperOATempDev = value; } }
        public string OADamperOAHumiDev { get { return this._oaDamperOAHumiDev; } set { this._oaDamperOAHumiDev = value; } }
        public string OADamperDamperForcedOpen { get { return this._oaDamperDamperForcedOpen; } set { this._oaDamperDamperForcedOpen = value; } }
        public string OADamperDamperForcedDev { get { return this._oaDamperDamperForcedDev; } set { this._oaDamperDamperForcedDev = value; } }

        /// <summary>
        /// Dev values from registers 295-298. Zero shows the unused label; otherwise the value is
        /// scaled by 0.1 and shown as ℃ for cooling and heating or as % for humidify and
        /// dehumidify.
        /// </summary>
        public string DevCooling { get { return this._devCooling; } set { this._devCooling = value; } }
        public string DevHeating { get { return this._devHeating; } set { this._devHeating = value; } }
        public string DevHumidify { get { return this._devHumidify; } set { this._devHumidify = value; } }
        public string DevDehumidify { get { return this._devDehumidify; } set { this._devDehumidify = value; } }
        #endregion

        #region // Enum
        /// <summary>
        /// Typed operating mode. Update maps register code 0 to DRY, 1 to CONSTANT_TH and 2 to
        /// DRY_CONSTANT_TH, and any other code to UNKNOWN. Casting the raw register to this enum
        /// would shift every mode by one.
        /// </summary>
        public enum OPMode {
            UNKNOWN,

            DRY,
            CONSTANT_TH,
            DRY_CONSTANT_TH
        }
        #endregion


        /// <summary>
        /// Creates the two ten-entry byte arrays that Update later fills by index. Every other
        /// array field already gets its fixed size where it is declared.
        /// </summary>
        public DV_ColdAirDryerDDC470OEMDradanorV100Model() {
            this.DryModeStepStartTime_Hour = new byte[10];
            this.DryModeStepStartTime_Min = new byte[10];
        }

        /// <summary>
        /// Reads every register it needs from data in one pass, overwrites the matching fields, and
        /// then raises a single change notification. It checks only for null and for zero length,
        /// so the buffer must cover every register position it reads. If a read fails partway
        /// through, the fields written earlier keep their new values and no notification is sent.
        /// </summary>
        public void Update(byte[] data) {
            // A null or empty buffer leaves all state and the view untouched: the method returns
            // before any field is written or any notification is raised.
            if(null == data) return;
            if (0 == data.Length) return;

            // 출력 상태
            int x = Util.CalAddress.mGetConverterAddressPos(207);
            // x is the buffer position of register 207, and each mask tests one bit of data[x +
            // 1]. For example, data[x + 1] = 0b00010001 sets OutputAirBlower and OutputComp1 and
            // clears the other six.
            this._output[0] = (0b00000001 & data[x + 1]) > 0;
            this._output[1] = (0b00000010 & data[x + 1]) > 0;
            this._output[2] = (0b00000100 & data[x + 1]) > 0;
            this._output[3] = (0b00001000 & data[x + 1]) > 0;
            this._output[4] = (0b00010000 & data[x + 1]) > 0;
            this._output[5] = (0b00100000 & data[x + 1]) > 0;
            this._output[6] = (0b01000000 & data[x + 1]) > 0;
            this._output[7] = (0b10000000 & data[x + 1]) > 0;

            // x is reassigned for each register, so every mask block must follow the lookup of its
            // own register.
            x = Util.CalAddress.mGetConverterAddressPos(208);
            this._output[8] = (0b00000001 & data[x + 1]) > 0;
            this._output[9] = (0b00000010 & data[x + 1]) > 0;
            this._output[10] = (0b00000100 & data[x + 1]) > 0;
            this._output[11] = (0b00001000 & data[x + 1]) > 0;
            this._output[12] = (0b00010000 & data[x + 1]) > 0;
            this._output[13] = (0b00100000 & data[x + 1]) > 0;
            this._output[14] = (0b01000000 & data[x + 1]) > 0;
            this._output[15] = (0b10000000 & data[x + 1]) > 0;

            // Register 209 uses only its lowest three bits of data[x + 1], for Humi, Dehumi and
            // Damper.
            x = Util.CalAddress.mGetConverterAddressPos(209);
            this._output[16] = (0b00000001 & data[x + 1]) > 0;
            this._output[17] = (0b00000010 & data[x + 1]) > 0;
            this._output[18] = (0b00000100 & data[x + 1]) > 0;

            // Analog Output
            ushort u16Ao = 0;
            // Each AO word is shown as an unscaled integer percent: a decoded value of 75 gives
            // "75%". The same ushort variable is reused for all four registers.
            u16Ao = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 217);
            this._ao[0] = string.Format("{0}%", u16Ao);
            u16Ao = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 218);
            this._ao[1] = string.Format("{0}%", u16Ao);
            u16Ao = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 219);
            this._ao[2] = string.Format("{0}%", u16Ao);
            u16Ao = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 220);
            this._ao[3] = string.Format("{0}%", u16Ao);

            // Outage Recovery
            ushort u16OutageRecovery = 0;
            // A positive count gives text such as "10" plus the seconds label and turns the flag
            // on. Zero only turns the flag off, so the view hides the earlier text instead of
            // showing "0".
            u16OutageRecovery = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (0 < u16OutageRecovery) {
                this._outage_recovery = string.Format("{0}{1}", u16OutageRecovery, Res2Str("sec"));
                this._show_outage_recovery = true;
            }
            else {
                this._show_outage_recovery = false;
            }

            // stop delay
            ushort u16StopDelay = 0;
            // Same rule as the outage recovery block, applied to register 222 and the stop delay
            // pair.
            u16StopDelay = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (0 < u16StopDelay) {
                this._stop_delay = string.Format("{0}{1}", u16StopDelay, Res2Str("sec"));
                this._show_stop_delay = true;
            }
            else {
                this._show_stop_delay = false;
            }

            // Input Real-Time 09~1B
            this._dRealtime[0] = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            // Each value is stored raw in _dRealtime first and then scaled by 0.1 for display. A
            // raw -52 gives "-5.2℃". F1 rounds away the floating-point tail of the product, and
            // string.Format uses the current culture, so the decimal separator can differ between
            // machines.
            this._realtime[0] = string.Format("{0:F1}℃", this._dRealtime[0] * 0.1);            
            this._dRealtime[1] = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            this._realtime[1] = string.Format("{0:F1}%", this._dRealtime[1] * 0.1);            
            this._dRealtime[2] = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            this._realtime[2] = string.Format("{0:F1}℃", this._dRealtime[2] * 0.1);            
            this._dRealtime[3] = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            this._realtime[3] = string.Format("{0:F1}%", this._dRealtime[3] * 0.1);            
            this._dRealtime[4] = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // Registers 228-231 use the same 0.1 scaling as the ℃ and % values but carry a "bar"
            // suffix, such as raw 156 giving "15.6bar".
            this._realtime[4] = string.Format("{0:F1}bar", this._dRealtime[4] * 0.1);            
            this._dRealtime[5] = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            this._realtime[5] = string.Format("{0:F1}bar", this._dRealtime[5] * 0.1);            
            this._dRealtime[6] = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            this._realtime[6] = string.Format("{0:F1}bar", this._dRealtime[6] * 0.1);            
            this._dRealtime[7] = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            this._realtime[7] = string.Format("{0:F1}bar", this._dRealtime[7] * 0.1);
            // The step count is formatted from the double without scaling or a format specifier,
            // so a raw 2 shows as "2" plus the step label.
            this._dRealtime[8] = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            this._realtime[8] = string.Format("{0}{1}", this._dRealtime[8], Res2Str("step"));            
            this._dRealtime[9] = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            this._realtime[9] = string.Format("{0:F1}℃", this._dRealtime[9] * 0.1);            
            this._dRealtime[10] = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            this._realtime[10] = string.Format("{0:F1}%", this._dRealtime[10] * 0.1);

            // system real-time status 1F
            x = Util.CalAddress.mGetConverterAddressPos(255);
            // Bit 0 of data[x + 1] is skipped. Run starts at mask 0b00000010 and the next five
            // flags follow bit by bit.
            this._system[0] = (0b00000010 & data[x + 1]) > 0;
            this._system[1] = (0b00000100 & data[x + 1]) > 0;
            this._system[2] = (0b00001000 & data[x + 1]) > 0;
            this._system[3] = (0b00010000 & data[x + 1]) > 0;
            this._system[4] = (0b00100000 & data[x + 1]) > 0;
            this._system[5] = (0b01000000 & data[x + 1]) > 0;
            // DryModeCompletion and RemoteStop come from the other byte, data[x], at bits 4 and 7.
            this._system[6] = (0b00010000 & data[x]) > 0;
            this._system[7] = (0b10000000 & data[x]) > 0;

            // Depends on _system[6] having been set just above. Once the completion flag is on,
            // the step register 232 is not read and the completion text is shown instead.
            if (this._system[6])
                this._currentStep = Res2Str("completed_to_dry");
            else
                this._currentStep = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232), Res2Str("step_2"));

            // Both times are split into two bytes of one register and zero-padded. A high byte of
            // 3 and a low byte of 7 give "03:07", and values of 100 or more print with three
            // digits.
            this._runningTime = string.Format("{0:D2}:{1:D2}", Util.CalAddress.mGetConverterAddrToHighByte(data, 235), Util.CalAddress.mGetConverterAddrToLowByte(data, 235));
            this._leftTime = string.Format("{0:D2}:{1:D2}", Util.CalAddress.mGetConverterAddrToHighByte(data, 237), Util.CalAddress.mGetConverterAddrToLowByte(data, 237));

            // The signed value is stored in the numeric field before the text is built from it, so
            // the two restart forms always agree.
            this._comp1_restart_in_sec_numeric = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            this._comp1_restart_in_sec = string.Format("{0}{1}", this._comp1_restart_in_sec_numeric, Res2Str("sec"));
            this._comp2_restart_in_sec_numeric = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            this._comp2_restart_in_sec = string.Format("{0}{1}", this._comp2_restart_in_sec_numeric, Res2Str("sec"));

            // OP mode 3B
            ushort u16OP_mode = 0;
            u16OP_mode = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 260);
            // Only codes 0, 1 and 2 are recognized. Any other value, for example 5, sets
            // OPMode.UNKNOWN and the literal text "unknown" rather than a Res2Str label.
            switch (u16OP_mode) {
                case 0:
                    this._osOPMode = Res2Str("dry");
                    this._osEnumOPMode = OPMode.DRY;
                    break;
                case 1:
                    this._osOPMode = Res2Str("isothermal_isohumidity");
                    this._osEnumOPMode = OPMode.CONSTANT_TH;
                    break;
                case 2:
                    this._osOPMode = Res2Str("dry_contant_th");
                    this._osEnumOPMode = OPMode.DRY_CONSTANT_TH;
                    break;
                default:
                    this._osOPMode = "unknown";
                    this._osEnumOPMode = OPMode.UNKNOWN;
                    break;
            }

            // alarm 3D~3E
            x = Util.CalAddress.mGetConverterAddressPos(256);
            // Register 256 fills sixteen alarms: the first eight from data[x + 1] bits 0-7, the
            // next eight from data[x] bits 0-7.
            this._alarm[0] = (0b00000001 & data[x + 1]) > 0;
            this._alarm[1] = (0b00000010 & data[x + 1]) > 0;
            this._alarm[2] = (0b00000100 & data[x + 1]) > 0;
            this._alarm[3] = (0b00001000 & data[x + 1]) > 0;
            this._alarm[4] = (0b00010000 & data[x + 1]) > 0;
            this._alarm[5] = (0b00100000 & data[x + 1]) > 0;
            this._alarm[6] = (0b01000000 & data[x + 1]) > 0;
            this._alarm[7] = (0b10000000 & data[x + 1]) > 0;
            this._alarm[8] = (0b00000001 & data[x]) > 0;
            this._alarm[9] = (0b00000010 & data[x]) > 0;
            this._alarm[10] = (0b00000100 & data[x]) > 0;
            this._alarm[11] = (0b00001000 & data[x]) > 0;
            this._alarm[12] = (0b00010000 & data[x]) > 0;
            this._alarm[13] = (0b00100000 & data[x]) > 0;
            this._alarm[14] = (0b01000000 & data[x]) > 0;
            this._alarm[15] = (0b10000000 & data[x]) > 0;

            x = Util.CalAddress.mGetConverterAddressPos(257);
            this._alarm[16] = (0b00000001 & data[x + 1]) > 0;
            this._alarm[17] = (0b00000010 & data[x + 1]) > 0;
            this._alarm[18] = (0b00000100 & data[x + 1]) > 0;

            x = Util.CalAddress.mGetConverterAddressPos(258);
            // In register 258, bits 0-3 of data[x + 1] are not mapped. The sensor alarms start at
            // bit 4 there and continue in data[x] bits 0-3.
            this._alarm[19] = (0b00010000 & data[x + 1]) > 0;
            this._alarm[20] = (0b00100000 & data[x + 1]) > 0;
            this._alarm[21] = (0b01000000 & data[x + 1]) > 0;
            this._alarm[22] = (0b10000000 & data[x + 1]) > 0;
            this._alarm[23] = (0b00000001 & data[x]) > 0;
            this._alarm[24] = (0b00000010 & data[x]) > 0;
            this._alarm[25] = (0b00000100 & data[x]) > 0;
            this._alarm[26] = (0b00001000 & data[x]) > 0;

            // Iso TH temp Setting 3F
            short s16IsoTHTempSetting = 0;
            // The short variable is a scratch holder reused for many unrelated signed registers
            // after this point. Its name does not limit what it holds, and every use reassigns it
            // before reading.
            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            this._isoTHTempSetting = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            this._isoTHHumiSetting = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            // 40
            // Input Damper Force Open
            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            // The forced-open percentage is not scaled: a raw 30 shows as "30%", and zero shows
            // the unused label. The deviation that follows is always shown as a raw percent, zero
            // included.
            if (0 == s16IsoTHTempSetting)
                this._oaDamperDamperForcedOpen = Res2Str("unused");
            else
                this._oaDamperDamperForcedOpen = string.Format("{0}%", s16IsoTHTempSetting);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            this._oaDamperDamperForcedDev = string.Format("{0}%", s16IsoTHTempSetting);

            // System Param 42
            ushort u16SystemParam = 0;
            // Registers 266-274 share one rule: zero shows the unused label, and any other
            // unsigned count shows the count plus the seconds label, such as 180 giving "180" and
            // that label.
            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (0 == u16SystemParam) this._paramOutageRecovery = Res2Str("unused");
            else this._paramOutageRecovery = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (0 == u16SystemParam) this._paramStopDelay = Res2Str("unused");
            else this._paramStopDelay = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (0 == u16SystemParam) this._paramCompDelay = Res2Str("unused");
            else this._paramCompDelay = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (0 == u16SystemParam) this._paramCompRestart = Res2Str("unused");
            else this._paramCompRestart = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (0 == u16SystemParam) this._paramPumpDown = Res2Str("unused");
            else this._paramPumpDown = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (0 == u16SystemParam) this._paramCoolingStepDelay = Res2Str("unused");
            else this._paramCoolingStepDelay = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (0 == u16SystemParam) this._paramHeatingStepDelay = Res2Str("unused");
            else this._paramHeatingStepDelay = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (0 == u16SystemParam) this._paramHumiDelay = Res2Str("unused");
            else this._paramHumiDelay = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (0 == u16SystemParam) this._paramDehumiDelay = Res2Str("unused");
            else this._paramDehumiDelay = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            // For this register zero shows the continue label instead of the unused label, and a
            // non-zero value is a step number with the step_2 suffix.
            if (0 == u16SystemParam) this._paramRestartStep = Res2Str("continue");
            else this._paramRestartStep = string.Format("{0}{1}", u16SystemParam, Res2Str("step_2"));

            // 표면 건조기 통합형 param
            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            // The three-way pattern here recurs below: 0 and 1 map to localized labels, and any
            // other value falls back to the literal "unknown".
            switch (u16SystemParam) {
                case 0: this._osAirblowing = Res2Str("manual"); break;
                case 1: this._osAirblowing = Res2Str("auto"); break;
                default: this._osAirblowing = "unknown"; break;
            }

            x = Util.CalAddress.mGetConverterAddressPos(277);
            // Bits 0 and 1 of data[x + 1] in register 277 enable Comp1 and Comp2; the text for
            // each is the run label when its bit is set and the stop2 label when it is clear.
            this._osUseComp1 = (0b00000001 & data[x + 1]) > 0;
            this._osUseComp2 = (0b00000010 & data[x + 1]) > 0;
            this._osComp1 = this._osUseComp1 ? Res2Str("run") : Res2Str("stop2");
            this._osComp2 = this._osUseComp2 ? Res2Str("run") : Res2Str("stop2");

            // The unsigned register is widened into the int field first, and the text is then
            // derived from that field, so NumericOSHeatingStep and OSHeatingStep always agree.
            this._numericOSHeatingStep = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (0 == this._numericOSHeatingStep) this._osHeatingStep = Res2Str("unused");
            else this._osHeatingStep = string.Format("{0}{1}", this._numericOSHeatingStep, Res2Str("step_2"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            // The cooling shift accepts three codes (0, 1, 2) while the heating shift below
            // accepts only 0 and 1; code 2 there falls back to "unknown".
            switch (u16SystemParam) {
                case 0: this._osCoolingShift = Res2Str("sequencial"); break;
                case 1: this._osCoolingShift = Res2Str("runtime"); break;
                case 2: this._osCoolingShift = Res2Str("simultaneous"); break;
                default: this._osCoolingShift = "unknown"; break;
            }

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            switch (u16SystemParam) {
                case 0: this._osHeatingShift = Res2Str("sequencial"); break;
                case 1: this._osHeatingShift = Res2Str("runtime"); break;
                default: this._osHeatingShift = "unknown"; break;
            }

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (0 == u16SystemParam) this._osModeSwitching = Res2Str("unused");
            else this._osModeSwitching = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            // The compressor stop limits treat zero as unused, but the plain upper and lower
            // limits from registers 283 and 285 are always formatted, so zero there shows as
            // "0.0℃".
            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            if (0 == s16IsoTHTempSetting) this._osCompStopUpperLimit = Res2Str("unused");
            else this._osCompStopUpperLimit = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            this._osUpperLimit = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);


            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            if (0 == s16IsoTHTempSetting) this._osCompStopLowerLimit = Res2Str("unused");
            else this._osCompStopLowerLimit = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            this._osLowerLimit = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            this._osVaporizationTemp = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            this._osVaporizationTempDev = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            this._osVaporizationHumi = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);
            
            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            this._osVaporizationHumiDev = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            // The CF delay follows the seconds rule, with zero meaning unused.
            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (0 == u16SystemParam) this._cfDelay = Res2Str("unused");
            else this._cfDelay = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            // For the two CF pressure settings the unused marker is -11, not zero. A raw 0 shows
            // "0.0bar" and a raw 25 shows "2.5bar".
            if (-11 == s16IsoTHTempSetting) this._cf1HP = Res2Str("unused");
            else this._cf1HP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            if (-11 == s16IsoTHTempSetting) this._cf2HP = Res2Str("unused");
            else this._cf2HP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 293);

            // The CF Dev values have no unused marker, so any value is scaled by 0.1 and shown in
            // bar.
            this._cf1HPDev = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);
            
            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            this._cf2HPDev = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            // Each of these four values is unused at zero. The cooling and heating ones use a ℃
            // suffix and the humidify and dehumidify ones a % suffix, all scaled by 0.1.
            if (0 == s16IsoTHTempSetting) this._devCooling = Res2Str("unused");
            else this._devCooling = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            if (0 == s16IsoTHTempSetting) this._devHeating = Res2Str("unused");
            else this._devHeating = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            if (0 == s16IsoTHTempSetting) this._devHumidify = Res2Str("unused");
            else this._devHumidify = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            if (0 == s16IsoTHTempSetting) this._devDehumidify = Res2Str("unused");
            else this._devDehumidify = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            x = Util.CalAddress.mGetConverterAddressPos(299);
            // The contact labels use the same bit layout as the alarm registers: eight from data[x
            // + 1] and eight from data[x] of register 299, then two more from the low bits of
            // register 300.
            this._cp[0] = (0b00000001 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[1] = (0b00000010 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[2] = (0b00000100 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[3] = (0b00001000 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[4] = (0b00010000 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[5] = (0b00100000 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[6] = (0b01000000 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[7] = (0b10000000 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[8] = (0b00000001 & data[x]) > 0 ? "N.C" : "N.O";
            this._cp[9] = (0b00000010 & data[x]) > 0 ? "N.C" : "N.O";
            this._cp[10] = (0b00000100 & data[x]) > 0 ? "N.C" : "N.O";
            this._cp[11] = (0b00001000 & data[x]) > 0 ? "N.C" : "N.O";
            this._cp[12] = (0b00010000 & data[x]) > 0 ? "N.C" : "N.O";
            this._cp[13] = (0b00100000 & data[x]) > 0 ? "N.C" : "N.O";
            this._cp[14] = (0b01000000 & data[x]) > 0 ? "N.C" : "N.O";
            this._cp[15] = (0b10000000 & data[x]) > 0 ? "N.C" : "N.O";

            x = Util.CalAddress.mGetConverterAddressPos(300);
            this._cp[16] = (0b00000001 & data[x + 1]) > 0 ? "N.C" : "N.O";
            this._cp[17] = (0b00000010 & data[x + 1]) > 0 ? "N.C" : "N.O";

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            // Eighteen consecutive registers, 301-318, map one-to-one onto _ist[0..17]. Each
            // follows the seconds rule with zero meaning unused.
            if (  0 == u16SystemParam) this._ist[0] = Res2Str("unused");
            else this._ist[0] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (0 == u16SystemParam) this._ist[1] = Res2Str("unused");
            else this._ist[1] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (0 == u16SystemParam) this._ist[2] = Res2Str("unused");
            else this._ist[2] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (0 == u16SystemParam) this._ist[3] = Res2Str("unused");
            else this._ist[3] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (0 == u16SystemParam) this._ist[4] = Res2Str("unused");
            else this._ist[4] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (0 == u16SystemParam) this._ist[5] = Res2Str("unused");
            else this._ist[5] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (0 == u16SystemParam) this._ist[6] = Res2Str("unused");
            else this._ist[6] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (0 == u16SystemParam) this._ist[7] = Res2Str("unused");
            else this._ist[7] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (0 == u16SystemParam) this._ist[8] = Res2Str("unused");
            else this._ist[8] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 310);
            if (0 == u16SystemParam) this._ist[9] = Res2Str("unused");
            else this._ist[9] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 311);
            if (0 == u16SystemParam) this._ist[10] = Res2Str("unused");
            else this._ist[10] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 312);
            if (0 == u16SystemParam) this._ist[11] = Res2Str("unused");
            else this._ist[11] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 313);
            if (0 == u16SystemParam) this._ist[12] = Res2Str("unused");
            else this._ist[12] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            if (0 == u16SystemParam) this._ist[13] = Res2Str("unused");
            else this._ist[13] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            if (0 == u16SystemParam) this._ist[14] = Res2Str("unused");
            else this._ist[14] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            if (0 == u16SystemParam) this._ist[15] = Res2Str("unused");
            else this._ist[15] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            if (0 == u16SystemParam) this._ist[16] = Res2Str("unused");
            else this._ist[16] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            if (0 == u16SystemParam) this._ist[17] = Res2Str("unused");
            else this._ist[17] = string.Format("{0}{1}", u16SystemParam, Res2Str("sec"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            // -201 is the only value treated as unused for these two ℃ limits. Every other value,
            // zero and negatives included, is scaled by 0.1.
            if (-201 == s16IsoTHTempSetting) this._alarmSettingLowTemp = Res2Str("unused");
            else this._alarmSettingLowTemp = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); 

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            if (-201 == s16IsoTHTempSetting) this._alarmSettingHighTemp = Res2Str("unused");
            else this._alarmSettingHighTemp = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);


            // The LP unstable setting is a plain count with the count label, read with the
            // IgnoreHighBit reader and treated as unused at zero.
            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 321);
            if (0 == u16SystemParam) this._alarmSettingLPUnstable = Res2Str("unused");
            else this._alarmSettingLPUnstable = string.Format("{0}{1}", u16SystemParam, Res2Str("count"));


            // The four SC values are always formatted: ℃ for the temperatures and % for the
            // others, scaled by 0.1 with no unused marker.
            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            this._scIndoorTemp = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            this._scIndoorHumi = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            this._scOATemp = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            this._scOAHumi = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            // The runtime hours are unscaled unsigned counts with no unused case, so zero shows as
            // "0" plus the hours label.
            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            this._runtime[0] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            this._runtime[1] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours")); 

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 333);
            this._runtime[2] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            this._runtime[3] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 335);
            this._runtime[4] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            this._runtime[5] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            this._runtime[6] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            this._runtime[7] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            this._runtime[8] = string.Format("{0}{1}", u16SystemParam, Res2Str("hours"));

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 341);
            // The four AO selection registers share one mapping: 0 gives unused, 1 the
            // vaporization_temp label, 2 the vaporization_humi label, and anything else the
            // literal "unknown".
            switch (u16SystemParam) {
                case 0: this._aoSetting[0] = Res2Str("unused"); break;
                case 1: this._aoSetting[0] = Res2Str("vaporization_temp"); break;
                case 2: this._aoSetting[0] = Res2Str("vaporization_humi"); break;
                default: this._aoSetting[0] = "unknown"; break;
            }

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 342);
            switch (u16SystemParam) {
                case 0: this._aoSetting[1] = Res2Str("unused"); break;
                case 1: this._aoSetting[1] = Res2Str("vaporization_temp"); break;
                case 2: this._aoSetting[1] = Res2Str("vaporization_humi"); break;
                default: this._aoSetting[1] = "unknown"; break;
            }

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 343);
            switch (u16SystemParam) {
                case 0: this._aoSetting[2] = Res2Str("unused"); break;
                case 1: this._aoSetting[2] = Res2Str("vaporization_temp"); break;
                case 2: this._aoSetting[2] = Res2Str("vaporization_humi"); break;
                default: this._aoSetting[2] = "unknown"; break;
            }

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 344);
            switch (u16SystemParam) {
                case 0: this._aoSetting[3] = Res2Str("unused"); break;
                case 1: this._aoSetting[3] = Res2Str("vaporization_temp"); break;
                case 2: this._aoSetting[3] = Res2Str("vaporization_humi"); break;
                default: this._aoSetting[3] = "unknown"; break;
            }

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            // The AO Cal values keep the signed raw number with no scaling, so a register holding
            // -3 reads "-3%".
            this._aoSetting[4] = string.Format("{0}%", s16IsoTHTempSetting);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            this._aoSetting[5] = string.Format("{0}%", s16IsoTHTempSetting);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            this._aoSetting[6] = string.Format("{0}%", s16IsoTHTempSetting);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            this._aoSetting[7] = string.Format("{0}%", s16IsoTHTempSetting);

            x = Util.CalAddress.mGetConverterAddressPos(349);
            // Only bits 0 and 1 of data[x + 1] in register 349 are read; the other bits have no
            // effect on PS use.
            this._bPS1Use = (0b00000001 & data[x + 1]) > 0;
            this._bPS2Use = (0b00000010 & data[x + 1]) > 0;
            // The text is derived through IsUsePS1 and IsUsePS2, which read the fields set on the
            // two lines above, so these assignments must come after that bit decoding.
            this._ps1Use = this.IsUsePS1 ? Res2Str("used") : Res2Str("unused");
            this._ps2Use = this.IsUsePS2 ? Res2Str("used") : Res2Str("unused");

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            this._ps1HP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            // The PS1 HP delay is a signed count of seconds; zero gives the unused label, and a
            // negative value would print with its sign.
            if (0 == s16IsoTHTempSetting) this._ps1HPDelay = Res2Str("unused");
            else this._ps1HPDelay = string.Format("{0}{1}", s16IsoTHTempSetting, Res2Str("sec"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            this._ps1LP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            this._ps1LPDev = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            this._ps1CFHP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            this._ps1CFHPDev = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            // The Cal values use a finer scale than the other pressures: ×0.01 with two decimals,
            // so a raw -15 gives "-0.15bar" and a raw 7 gives "0.07bar".
            this._ps1HPCal = string.Format("{0:F2}bar", s16IsoTHTempSetting * 0.01);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            this._ps1LPCal = string.Format("{0:F2}bar", s16IsoTHTempSetting * 0.01);

            // The recovery mode uses the manual and auto mapping, with the literal "unknown" for
            // any other code.
            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            switch (u16SystemParam) {
                case 0: this._ps1HPRecovery = Res2Str("manual"); break;
                case 1: this._ps1HPRecovery = Res2Str("auto"); break;
                default: this._ps1HPRecovery = "unknown"; break;
            }

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            this._ps2HP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            if (0 == s16IsoTHTempSetting) this._ps2HPDelay = Res2Str("unused");
            else this._ps2HPDelay = string.Format("{0}{1}", s16IsoTHTempSetting, Res2Str("sec"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            this._ps2LP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            this._ps2LPDev = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            this._ps2CFHP = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            this._ps2CFHPDev = string.Format("{0:F1}bar", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            this._ps2HPCal = string.Format("{0:F2}bar", s16IsoTHTempSetting * 0.01);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            this._ps2LPCal = string.Format("{0:F2}bar", s16IsoTHTempSetting * 0.01);

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 367);
            switch (u16SystemParam) {
                case 0: this._ps2HPRecovery = Res2Str("manual"); break;
                case 1: this._ps2HPRecovery = Res2Str("auto"); break;
                default: this._ps2HPRecovery = "unknown"; break;
            }

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 368);
            // The dry mode stop step and start step (register 378) are shown as the raw number
            // with the step_2 suffix. Zero is not treated as unused here.
            this._dryModeStopStep = string.Format("{0}{1}", u16SystemParam, Res2Str("step_2"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            // The OA entry limits at registers 369-372 are scaled by 0.1 and always formatted;
            // registers 373 and 374 are not read by this method.
            this._oaDamperOAEnterMinTemp = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            this._oaDamperOAEnterMaxTemp = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            this._oaDamperOAEnterMinHumi = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            this._oaDamperOAEnterMaxHumi = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            // The OA deviations treat zero as unused, unlike the entry limits above them.
            if (0 == s16IsoTHTempSetting) this._oaDamperOATempDev = Res2Str("unused");    
            else this._oaDamperOATempDev = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1);

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            if (0 == s16IsoTHTempSetting) this._oaDamperOAHumiDev = Res2Str("unused");
            else this._oaDamperOAHumiDev = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 377);
            // Repetition maps 0 to the unused label and 1 to the used label, and anything else to
            // the literal "unknown".
            switch (u16SystemParam) {
                case 0: this._dryModeRepetition = Res2Str("unused"); break;
                case 1: this._dryModeRepetition = Res2Str("used"); break;
                default: this._dryModeRepetition = "unknown"; break;
            }

            u16SystemParam = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 378);
            this._dryModeStartStep = string.Format("{0}{1}", u16SystemParam, Res2Str("step_2"));

            // Step 1's start time splits register 379 into hour and minute bytes and keeps both in
            // the byte arrays before building the text. Hour 2 and minute 5 give "2" plus the
            // hours label, a space, then "05" plus the minute label.
            this.DryModeStepStartTime_Hour[0] = Util.CalAddress.mGetConverterAddrToHighByte(data, 379);
            this.DryModeStepStartTime_Min[0] = Util.CalAddress.mGetConverterAddrToLowByte(data, 379);
            this._dryModeStepStartTime[0] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[0], Res2Str("hours"), this.DryModeStepStartTime_Min[0], Res2Str("minute"));

            // Step settings are signed words scaled by 0.1, for example raw 450 giving "45.0℃".
            // The stray extra semicolon after these statements has no effect.
            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 380);
            this._dryModeStepSettingTemp[0] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 381);
            this._dryModeStepSettingHumi[0] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            // Each later step repeats the same triple three registers on: step 2 uses 382, 383 and
            // 384, and so on.
            this.DryModeStepStartTime_Hour[1] = Util.CalAddress.mGetConverterAddrToHighByte(data, 382);
            this.DryModeStepStartTime_Min[1] = Util.CalAddress.mGetConverterAddrToLowByte(data, 382);
            this._dryModeStepStartTime[1] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[1], Res2Str("hours"), this.DryModeStepStartTime_Min[1], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            this._dryModeStepSettingTemp[1] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            this._dryModeStepSettingHumi[1] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            this.DryModeStepStartTime_Hour[2] = Util.CalAddress.mGetConverterAddrToHighByte(data, 385);
            this.DryModeStepStartTime_Min[2] = Util.CalAddress.mGetConverterAddrToLowByte(data, 385);
            this._dryModeStepStartTime[2] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[2], Res2Str("hours"), this.DryModeStepStartTime_Min[2], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            this._dryModeStepSettingTemp[2] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            this._dryModeStepSettingHumi[2] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            this.DryModeStepStartTime_Hour[3] = Util.CalAddress.mGetConverterAddrToHighByte(data, 388);
            this.DryModeStepStartTime_Min[3] = Util.CalAddress.mGetConverterAddrToLowByte(data, 388);
            this._dryModeStepStartTime[3] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[3], Res2Str("hours"), this.DryModeStepStartTime_Min[3], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            this._dryModeStepSettingTemp[3] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            this._dryModeStepSettingHumi[3] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            this.DryModeStepStartTime_Hour[4] = Util.CalAddress.mGetConverterAddrToHighByte(data, 391);
            this.DryModeStepStartTime_Min[4] = Util.CalAddress.mGetConverterAddrToLowByte(data, 391);
            this._dryModeStepStartTime[4] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[4], Res2Str("hours"), this.DryModeStepStartTime_Min[4], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 392);
            this._dryModeStepSettingTemp[4] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 393);
            this._dryModeStepSettingHumi[4] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1);

            this.DryModeStepStartTime_Hour[5] = Util.CalAddress.mGetConverterAddrToHighByte(data, 394);
            this.DryModeStepStartTime_Min[5] = Util.CalAddress.mGetConverterAddrToLowByte(data, 394);
            this._dryModeStepStartTime[5] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[5], Res2Str("hours"), this.DryModeStepStartTime_Min[5], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 395);
            this._dryModeStepSettingTemp[5] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 396);
            this._dryModeStepSettingHumi[5] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            this.DryModeStepStartTime_Hour[6] = Util.CalAddress.mGetConverterAddrToHighByte(data, 397);
            this.DryModeStepStartTime_Min[6] = Util.CalAddress.mGetConverterAddrToLowByte(data, 397);
            this._dryModeStepStartTime[6] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[6], Res2Str("hours"), this.DryModeStepStartTime_Min[6], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 398);
            this._dryModeStepSettingTemp[6] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 399);
            this._dryModeStepSettingHumi[6] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            this.DryModeStepStartTime_Hour[7] = Util.CalAddress.mGetConverterAddrToHighByte(data, 400);
            this.DryModeStepStartTime_Min[7] = Util.CalAddress.mGetConverterAddrToLowByte(data, 400);
            this._dryModeStepStartTime[7] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[7], Res2Str("hours"), this.DryModeStepStartTime_Min[7], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 401);
            this._dryModeStepSettingTemp[7] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 402);
            this._dryModeStepSettingHumi[7] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            this.DryModeStepStartTime_Hour[8] = Util.CalAddress.mGetConverterAddrToHighByte(data, 403);
            this.DryModeStepStartTime_Min[8] = Util.CalAddress.mGetConverterAddrToLowByte(data, 403);
            this._dryModeStepStartTime[8] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[8], Res2Str("hours"), this.DryModeStepStartTime_Min[8], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 404);
            this._dryModeStepSettingTemp[8] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 405);
            this._dryModeStepSettingHumi[8] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            // Step 10 is the last triple, registers 406-408, and it writes index 9, the last slot
            // of each ten-entry array.
            this.DryModeStepStartTime_Hour[9] = Util.CalAddress.mGetConverterAddrToHighByte(data, 406);
            this.DryModeStepStartTime_Min[9] = Util.CalAddress.mGetConverterAddrToLowByte(data, 406);
            this._dryModeStepStartTime[9] = string.Format("{0}{1} {2:D2}{3}", this.DryModeStepStartTime_Hour[9], Res2Str("hours"), this.DryModeStepStartTime_Min[9], Res2Str("minute"));

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 407);
            this._dryModeStepSettingTemp[9] = string.Format("{0:F1}℃", s16IsoTHTempSetting * 0.1); ;

            s16IsoTHTempSetting = Util.CalAddress.mGetConverterAddrToInt16(data, 408);
            this._dryModeStepSettingHumi[9] = string.Format("{0:F1}%", s16IsoTHTempSetting * 0.1); ;

            // The system type is read last of all the registers. Zero selects the hand push label
            // and every other value the tray label.
            this._osSystemTypeValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 409);
            if (0 == this._osSystemTypeValue) this._osSystemType = Res2Str("hand_push_type");
            else this._osSystemType = Res2Str("tray");

            // One notification is raised only after every field above has been written, so a
            // listener reading the properties sees values from a single buffer and not a mix of
            // old and new.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets the flag arrays to false and the text fields it names to empty strings, then
        /// raises one notification so a bound view shows blanks until the next Update supplies
        /// data.
        /// </summary>
        public void Init() {
            for (int i = 0; i < this._output.Length; i++) {
                this._output[i] = false;
            }

            for (int i = 0; i < this._ao.Length; i++) {
                this._ao[i] = string.Empty;
            }

            for (int i = 0; i < this._realtime.Length; i++) {
                this._realtime[i] = string.Empty;
            }

            for (int i = 0; i < this._system.Length; i++) {
                this._system[i] = false;
            }

            for (int i = 0; i < this._alarm.Length; i++) {
                this._alarm[i] = false;
            }

            // The string fields are reset one by one, so a new string field added to the class
            // also needs its own line here to be blanked.
            this._isoTHTempSetting = string.Empty;
            this._isoTHHumiSetting = string.Empty;
            this._oaDamperDamperForcedOpen = string.Empty;
            this._oaDamperDamperForcedDev = string.Empty;

            this._dryModeRepetition = string.Empty;
            this._dryModeStartStep = string.Empty;
            this._dryModeStopStep = string.Empty;

            this._paramOutageRecovery = string.Empty;
            this._paramStopDelay = string.Empty;
            this._paramCompDelay = string.Empty;
            this._paramHumiDelay = string.Empty;
            this._paramDehumiDelay = string.Empty;
            this._paramCoolingStepDelay = string.Empty;
            this._paramHeatingStepDelay = string.Empty;
            this._paramCompRestart = string.Empty;
            this._paramPumpDown = string.Empty;
            this._paramRestartStep = string.Empty;

            this._osAirblowing = string.Empty;
            this._osComp1 = string.Empty;
            this._osComp2 = string.Empty;
            this._osCoolingShift = string.Empty;
            this._osHeatingShift = string.Empty;
            this._osHeatingStep = string.Empty;
            this._osModeSwitching = string.Empty;
            this._osOPMode = string.Empty;
            this._osCompStopUpperLimit = string.Empty;
            this._osCompStopLowerLimit = string.Empty;
            this._osVaporizationTemp = string.Empty;
            this._osVaporizationHumi = string.Empty;
            this._osUpperLimit = string.Empty;
            this._osLowerLimit = string.Empty;
            this._osVaporizationTempDev = string.Empty;
            this._osVaporizationHumiDev = string.Empty;

            this._cfDelay = string.Empty;
            this._cf1HP = string.Empty;
            this._cf1HPDev = string.Empty;
            this._cf2HP = string.Empty;
            this._cf2HPDev = string.Empty;
            this._cfUnit1HPAlarm = string.Empty;
            this._cfUnit1HPAlarmDev = string.Empty;
            this._cfUnit2HPAlarm = string.Empty;
            this._cfUnit2HPAlarmDev = string.Empty;

            // The array fields are cleared element by element rather than replaced, which keeps
            // their fixed sizes for Update's index writes.
            for (int i = 0; i < this._cp.Length; i++) {
                this._cp[i] = string.Empty;
            }

            for (int i = 0; i < this._ist.Length; i++) {
                this._ist[i] = string.Empty;
            }

            this._alarmSettingLowTemp = string.Empty;
            this._alarmSettingHighTemp = string.Empty;
            this._alarmSettingLPUnstable = string.Empty;
            this._scIndoorTemp = string.Empty;
            this._scIndoorHumi = string.Empty;
            this._scOATemp = string.Empty;
            this._scOAHumi = string.Empty;

            for (int i = 0; i < this._runtime.Length; i++) {
                this._runtime[i] = string.Empty;
            }

            for (int i = 0; i < this._aoSetting.Length; i++) {
                this._aoSetting[i] = string.Empty;
            }

            this._ps1HP = string.Empty;
            this._ps1HPDelay = string.Empty;
            this._ps1LP = string.Empty;
            this._ps1LPDev = string.Empty;
            this._ps1CFHP = string.Empty;
            this._ps1CFHPDev = string.Empty;
            this._ps1HPRecovery = string.Empty;
            this._ps1HPCal = string.Empty;
            this._ps1LPCal = string.Empty;
            this._ps1Use = string.Empty;

            this._ps2HP = string.Empty;
            this._ps2HPDelay = string.Empty;
            this._ps2LP = string.Empty;
            this._ps2LPDev = string.Empty;
            this._ps2CFHP = string.Empty;
            this._ps2CFHPDev = string.Empty;
            this._ps2HPRecovery = string.Empty;
            this._ps2HPCal = string.Empty;
            this._ps2LPCal = string.Empty;
            this._ps2Use = string.Empty;

            this._oaDamperOAEnterMinTemp = string.Empty;
            this._oaDamperOAEnterMaxTemp = string.Empty;
            this._oaDamperOAEnterMinHumi = string.Empty;
            this._oaDamperOAEnterMaxHumi = string.Empty;
            this._oaDamperOATempDev = string.Empty;
            this._oaDamperOAHumiDev = string.Empty;

            this._devCooling = string.Empty;
            this._devHeating = string.Empty;
            this._devHumidify = string.Empty;
            this._devDehumidify = string.Empty;

            // As in Update, the single notification comes after all resets, so listeners never
            // read a partly cleared state.
            this.OnPropertyChanged("");
        }
    }
}
