/*
 * Turns a block of raw 16-bit register values from a device into display-ready properties for a
 * detail view. Update reads words at fixed addresses through Util.CalAddress and splits bit-field
 * words into booleans. It scales a few readings by 0.1 and formats setpoints, delays and limits as
 * text with units, turning zero or another marker value into the "unused" text. Init puts the same
 * properties back to false, zero or empty. Both methods assign through plain auto-properties and
 * then make a single OnPropertyChanged call, so listeners get one notice per call rather than one
 * per property.
 */
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds the decoded state as public auto-properties, which raise no change notice on their
    /// own. Res2Str and OnPropertyChanged are called without qualification and are not declared in
    /// this class.
    /// </summary>
    public class DV_DDC530_ECOENRDIGM_V113Model : DetailViewModelBase
    {

        #region [ property ]
        /// <summary>
        /// Output bits from word 207, bit 0 (OutputRun) through bit 12 (OutputVentilationSignal) in
        /// the order declared; bits 13 to 15 are not read.
        /// </summary>
        public bool OutputRun { get; set; }
        public bool OutputCool { get; set; }
        public bool OutputHeat { get; set; }
        public bool OutputValve { get; set; }	
        public bool OutputPump { get; set; }
        public bool OutputFCU { get; set; }
        public bool OutputDrainWater { get; set; }
        public bool OutputTotalAlarm { get; set; }
        public bool OutputCoolAlarm { get; set; }
        public bool OutputHeatAlarm { get; set; }
        public bool OutputFCUAlarm { get; set; }
        public bool OutputDehumiSignal { get; set; }
        public bool OutputVentilationSignal { get; set; }

        /// <summary>
        /// Numeric readings kept as double beside their display text. Only dCurrentAI1 is scaled
        /// (by 0.1), the others hold the raw word, and dCurrentVOC comes from the Int32CDAB
        /// converter.
        /// </summary>
        public double dCurrentAI1 { get; set; }
        public double dCurrentCO2 { get; set; }
        public double dCurrentHumi { get; set; }
        public double dCurrentTemp { get; set; }
        public double dCurrentPM1_0 { get; set; }
        public double dCurrentPM2_5 { get; set; }
        public double dCurrentPM10 { get; set; }
        public double dCurrentVOC { get; set; }
        /// <summary>
        /// Display text for the readings above: the number followed by its unit, for example
        /// "412ppm" for a raw CO2 word of 412.
        /// </summary>
        public string CurrentAI1 { get; set; }
        public string CurrentCO2 { get; set; }
        public string CurrentHumi { get; set; }
        public string CurrentTemp { get; set; }
        public string CurrentPM1_0 { get; set; }
        public string CurrentPM2_5 { get; set; }
        public string CurrentPM10 { get; set; }
        public string CurrentVOC { get; set; }
        /// <summary>
        /// Raw words 213 to 216, stored as plain integers with no scaling or unit text.
        /// </summary>
        public int CurrentAO1 { get; set; }
        public int CurrentAO2 { get; set; }
        public int CurrentAO3 { get; set; }
        public int CurrentAO4 { get; set; }
        /// <summary>
        /// Countdown text from words 217, 218 and 227: the raw count followed by the Res2Str "sec"
        /// text. Zero is shown as a number, not as unused.
        /// </summary>
        public string OutageRecovery_Remaintime { get; set; }
        public string StopDelay_Remaintime { get; set; }
        public string Condensation_Driving_Remaintime { get; set; }

        /// <summary>
        /// Alarm flags from two words. AlarmAI1 through AlarmIAQ07Sensor come from word 247 (bit 0,
        /// then bits 4 to 15), and the rest come from word 248, bits 0 to 10.
        /// </summary>
        public bool AlarmAI1 { get; set; }
        public bool AlarmPump { get; set; }
        public bool AlarmCool { get; set; }
        public bool AlarmHeat { get; set; }
        public bool AlarmFCU { get; set; }
        public bool AlarmDeHumi { get; set; }
        public bool AlarmHalon { get; set; }
        public bool AlarmLowTemp { get; set; }
        public bool AlarmHighTemp { get; set; }
        public bool AlarmLowHumi { get; set; }
        public bool AlarmHighHumi { get; set; }
        public bool AlarmVentilation { get; set; }
        public bool AlarmIAQ07Sensor { get; set; }
        public bool AlarmIAQ07SensorComm { get; set; }
        public bool AlarmLowVOC { get; set; }
        public bool AlarmHighVOC { get; set; }
        public bool AlarmLowCO2 { get; set; }
        public bool AlarmHighCO2 { get; set; }
        public bool AlarmLowPM1_0 { get; set; }
        public bool AlarmHighPM1_0 { get; set; }
        public bool AlarmLowPM2_5 { get; set; }
        public bool AlarmHighPM2_5 { get; set; }
        public bool AlarmLowPM10 { get; set; }
        public bool AlarmHighPM10 { get; set; }
        
        /// <summary>
        /// State flags from word 251, bits 1 to 7 and bit 15. SystemRun also decides the bManual
        /// flags, so Update must decode this word before them.
        /// </summary>
        public bool SystemRun { get; set; }	
        public bool SystemCool { get; set; }	
        public bool SystemHeat { get; set; }	
        public bool SystemDeHumi { get; set; }	
        public bool SystemVentilation { get; set; }	
        public bool SystemCondensation_Operation { get; set; }
        public bool SystemLowDeHumiStop { get; set; }
        public bool SystemRemoteStop { get; set; }
        
        /// <summary>
        /// ManualTemp, ManualDeHumi and ManualVentilation are the raw bits 0 to 2 of word 252.
        /// </summary>
        public bool ManualTemp { get; set; }
        public bool ManualDeHumi { get; set; }
        public bool ManualVentilation { get; set; }
        /// <summary>
        /// Derived flags, true when SystemRun is false or the matching control code is 0; they do
        /// not look at the Manual bits above.
        /// </summary>
        public bool bManualTemp { get; set; }
        public bool bManualDeHumi { get; set; }
        public bool bManualVentilation { get; set; }
        
        /// <summary>
        /// Setpoint and deviation text from words 253 to 261: the raw integer plus a literal unit,
        /// with no scaling and no unused case.
        /// </summary>
        public string SetTemp { get; set; }
        public string CoolingDev { get; set; }
        public string HeatingDev { get; set; }
        public string SetHumi { get; set; }
        public string DeHumiDev { get; set; }
        public string SetPM { get; set; }
        public string PMDev { get; set; }
        public string SetCO2 { get; set; }
        public string CO2Dev { get; set; }
        /// <summary>
        /// Text for the control codes in words 262 to 264: 0 unused, 1 manual, 2 auto.
        /// </summary>
        public string TempControl { get; set; }
        public string HumiControl { get; set; }
        public string VentilationControl { get; set; }
        /// <summary>
        /// Raw control codes kept beside the text; Update compares these numbers, not the text,
        /// when it sets the bManual flags.
        /// </summary>
        public int iTempControl { get; set; }
        public int iHumiControl { get; set; }
        public int iVentilationControl { get; set; }

        /// <summary>
        /// Configuration text from words 265 and 267 to 272. A code with no branch in Update leaves
        /// the earlier text in place.
        /// </summary>
        public string TempControlType { get; set; }
        public string OutageRecovery { get; set; }
        public string StopDelay { get; set; }
        public string PumpDelay { get; set; }
        public string Condensation_Detection_Operation_time { get; set; }
        public string TempControlMode { get; set; }
        public string TempControlVentilationRun { get; set; }

        /// <summary>
        /// AI1Used is bit 0 of word 273. AI1Cal is word 274 times 0.1 with one decimal, so -15
        /// gives "-1.5℃".
        /// </summary>
        public bool AI1Used { get; set; }
        public string AI1Cal { get; set; }

        /// <summary>
        /// Digital input states from word 278, bit 0 (DIDewCondensation) through bit 8
        /// (DIVentilation) in the order declared.
        /// </summary>
        public bool DIDewCondensation { get; set; }
        public bool DIPump { get; set; }
        public bool DICool { get; set; }
        public bool DIHeat { get; set; }
        public bool DIFCU { get; set; }
        public bool DIDeHumi { get; set; }
        public bool DIHalon { get; set; }
        public bool DIRemoteStop { get; set; }
        public bool DIVentilation { get; set; }

        /// <summary>
        /// Per-input time text from words 279 to 287, counted in tenths of a second; 0 is shown as
        /// unused.
        /// </summary>
        public string DI1Time { get; set; }
        public string DI2Time { get; set; }
        public string DI3Time { get; set; }
        public string DI4Time { get; set; }
        public string DI5Time { get; set; }
        public string DI6Time { get; set; }
        public string DI7Time { get; set; }
        public string DI8Time { get; set; }
        public string DI9Time { get; set; }
        
        /// <summary>
        /// Temperature and humidity alarm limits from words 292 to 295. The temperature limits use
        /// -21 as their unused marker, and the humidity limits use 0.
        /// </summary>
        public string LowTempAlarm { get; set; }
        public string HighTempAlarm { get; set; }
        public string LowHumiAlarm { get; set; }
        public string HighHumiAlarm { get; set; }
        /// <summary>
        /// Hour counts from words 296 to 301, shown as the raw number plus the "hours" text.
        /// </summary>
        public string IntegralTime1 { get; set; }
        public string IntegralTime2 { get; set; }
        public string IntegralTime3 { get; set; }
        public string IntegralTime4 { get; set; }
        public string IntegralTime5 { get; set; }
        public string IntegralTime6 { get; set; }
        /// <summary>
        /// Recorded low and high values from words 310 to 313, shown as the raw number plus a
        /// literal unit.
        /// </summary>
        public string ReCordTempLow { get; set; }
        public string ReCordTempHigh { get; set; }
        public string ReCordHumiLow { get; set; }
        public string ReCordHumiHigh { get; set; }
        
        /// <summary>
        /// Settings for four analog outputs. Type comes from words 314 to 317 through AOSetting,
        /// and Cal from 318 to 321, where 0 shows as unused. Low (322 to 325) and High (326 to 329)
        /// are percentages with no unused case.
        /// </summary>
        public string AO1Type { get; set; }
        public string AO2Type { get; set; }
        public string AO3Type { get; set; }
        public string AO4Type { get; set; }
        public string AO1Cal { get; set; }
        public string AO2Cal { get; set; }
        public string AO3Cal { get; set; }
        public string AO4Cal { get; set; }
        public string AO1Low { get; set; }
        public string AO2Low { get; set; }
        public string AO3Low { get; set; }
        public string AO4Low { get; set; }
        public string AO1High { get; set; }
        public string AO2High { get; set; }
        public string AO3High { get; set; }
        public string AO4High { get; set; }

        /// <summary>
        /// Enable flags for the four analog outputs, bits 0 to 3 of word 330.
        /// </summary>
        public bool AO1Used { get; set; }
        public bool AO2Used { get; set; }
        public bool AO3Used { get; set; }
        public bool AO4Used { get; set; }

        /// <summary>
        /// Air quality alarm limits from words 331 to 340, where 0 shows as unused.
        /// </summary>
        public string VOCLowAlarm { get; set; }
        public string VOCHighAlarm { get; set; }
        public string CO2LowAlarm { get; set; }
        public string CO2HighAlarm { get; set; }
        public string PM1_0LowAlarm { get; set; }
        public string PM1_0HighAlarm { get; set; }
        public string PM2_5LowAlarm { get; set; }
        public string PM2_5HighAlarm { get; set; }
        public string PM10LowAlarm { get; set; }
        public string PM10HighAlarm { get; set; }
        /// <summary>
        /// Settings from words 341 to 346. Every one except FCUProportional_Output shows 0 as
        /// unused.
        /// </summary>
        public string FCUProportional_Output { get; set; }
        public string DeHumiONDelay { get; set; }
        public string VentilationOFFDelay { get; set; }
        public string DeHumiStopTemp { get; set; }
        public string DrainONTime { get; set; }
        public string DrainOFFTime { get; set; }

        #endregion

        #region [ private func ]

        /// <summary>
        /// Maps an analog output type code to display text. Codes 0 to 2 go through Res2Str, 3
        /// returns the fixed text "FCU", and any other value, negative ones included, returns the
        /// fixed text "unknown" with no lookup.
        /// </summary>
        private string AOSetting(int value)
        {
         
            switch (value)	
            {
                case 0:
                    return Res2Str("unused");
                case 1: 
                    return Res2Str("temper_record");
                case 2: 
                    return Res2Str("humi_record");
                case 3: 
                    return "FCU";
                default: 
                    return "unknown";
            }
        
        }
            #endregion

            #region [ public func]

            /// <summary>
            /// Decodes one snapshot. Null or empty input returns at once, before any assignment or
            /// notification, so the view keeps its earlier values. Each field reads its own word
            /// address, so fields are independent of one another except for the bManual flags,
            /// which need SystemRun decoded first.
            /// </summary>
            public void Update(byte[] data)
            { 
            if( data == null) return;
            if (data.Length == 0) return;

            // b is scratch for each word and is assigned before every use, so no value carries
            // over from one field to the next.
            int b = 0;
            // Addresses are passed to the converter as plain numbers; the converter, not this
            // method, locates the matching bytes in data.
            b = Util.CalAddress.mGetConverterAddrToInt16(data, 207);

            // Each flag tests one bit. Shift binds tighter than &, so b >> 3 & 0x0001 means (b >>
            // 3) & 1. For a word of 0x0005, OutputRun and OutputHeat are true and OutputCool is
            // false.
            OutputRun = (b & 0x0001) > 0;
            OutputCool = (b >> 1  & 0x0001) > 0;
            OutputHeat = (b >> 2  & 0x0001) > 0;
            OutputValve = (b >> 3 & 0x0001) > 0;
            OutputPump = (b >> 4  & 0x0001) > 0;
            OutputFCU = (b >> 5 & 0x0001) > 0;
            OutputDrainWater = (b >> 6  & 0x0001) > 0;
            OutputTotalAlarm = (b >> 7 & 0x0001) > 0;
            OutputCoolAlarm = (b >> 8 & 0x0001) > 0;
            OutputHeatAlarm = (b >> 9 & 0x0001) > 0;
            OutputFCUAlarm = (b >> 10 & 0x0001) > 0;
            OutputDehumiSignal = (b >> 11 & 0x0001) > 0;
            OutputVentilationSignal = (b >> 12 & 0x0001) > 0;

            // The raw word is in tenths: 235 becomes 23.5 and shows as "23.5℃". F1 keeps one
            // decimal, so 230 shows as "23.0℃".
            dCurrentAI1 = Util.CalAddress.mGetConverterAddrToInt16(data, 209) * 0.1;
            CurrentAI1 = $"{dCurrentAI1:F1}℃";

            // Analog output values are kept as raw integers, decoded separately from the AO type
            // and limit settings read later.
            CurrentAO1 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            CurrentAO2 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            CurrentAO3 = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            CurrentAO4 = Util.CalAddress.mGetConverterAddrToInt16(data, 216);

            // CO2, humidity, temperature and the PM readings are used unscaled, so a raw 23 shows
            // as "23℃" with no decimal part.
            dCurrentCO2 = Util.CalAddress.mGetConverterAddrToInt16(data,220);
            CurrentCO2 = $"{dCurrentCO2}ppm";

            dCurrentHumi = Util.CalAddress.mGetConverterAddrToInt16(data,222);
            CurrentHumi = $"{dCurrentHumi}%";

            dCurrentTemp = Util.CalAddress.mGetConverterAddrToInt16(data,223);
            CurrentTemp = $"{dCurrentTemp}℃";

            dCurrentPM1_0 = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            CurrentPM1_0 = $"{dCurrentPM1_0}㎍/㎥";

            dCurrentPM2_5 = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            CurrentPM2_5 = $"{dCurrentPM2_5}㎍/㎥";

            dCurrentPM10 = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            CurrentPM10 = $"{dCurrentPM10}㎍/㎥";

            // VOC alone uses the Int32CDAB converter, which takes two numeric arguments where the
            // others take one. The result is shown unscaled with "ppb".
            dCurrentVOC  = Util.CalAddress.mGetConverterAddrToInt32CDAB(data,200,228);
            CurrentVOC = $"{dCurrentVOC}ppb";

            // Remaining times are shown even when zero, unlike the configured delays further down,
            // which turn 0 into the unused text.
            b = Util.CalAddress.mGetConverterAddrToInt16(data,217);
            OutageRecovery_Remaintime = $"{b}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            StopDelay_Remaintime = $"{b}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            Condensation_Driving_Remaintime = $"{b}{Res2Str("sec")}";

            // The alarm flags are replaced on every Update, so a bit that clears on the device
            // clears its flag at the next call.
            b = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            AlarmAI1 = (b & 0x0001) > 0;
            AlarmPump = (b >> 4  & 0x0001) > 0;
            AlarmCool = (b >> 5  & 0x0001) > 0;
            AlarmHeat = (b >> 6 & 0x0001) > 0;
            AlarmFCU = (b >> 7 & 0x0001) > 0;
            AlarmDeHumi = (b >> 8 & 0x0001) > 0;
            AlarmHalon = (b >> 9 & 0x0001) > 0;
            AlarmLowTemp = (b >> 10  & 0x0001) > 0;
            AlarmHighTemp = (b >> 11  & 0x0001) > 0;
            AlarmLowHumi = (b >> 12 & 0x0001) > 0;
            AlarmHighHumi = (b >> 13 & 0x0001) > 0;
            AlarmVentilation = (b >> 14 & 0x0001) > 0;
            // Bit 15 still reads correctly if the word comes back negative: -32768 >> 15 is -1,
            // and -1 & 1 is 1, so AlarmIAQ07Sensor is true.
            AlarmIAQ07Sensor = (b >> 15 & 0x0001) > 0;

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            // Bits 11 to 15 of word 248 are not read.
            AlarmIAQ07SensorComm =  (b & 0x0001) > 0;
            AlarmLowVOC = (b >> 1 & 0x0001) > 0;
            AlarmHighVOC = (b >> 2 & 0x0001) > 0;
            AlarmLowCO2 = (b >> 3  & 0x0001) > 0;
            AlarmHighCO2 = (b >> 4 & 0x0001) > 0;
            AlarmLowPM1_0 = (b >> 5 & 0x0001) > 0;
            AlarmHighPM1_0 = (b >> 6 & 0x0001) > 0;
            AlarmLowPM2_5 = (b >> 7 & 0x0001) > 0;
            AlarmHighPM2_5 = (b >> 8 & 0x0001) > 0;
            AlarmLowPM10 = (b >> 9 & 0x0001) > 0;
            AlarmHighPM10 = (b >> 10  & 0x0001) > 0;

            // SystemRun is bit 1 here, not bit 0 as in the output and alarm words. Bit 0 and bits
            // 8 to 14 are skipped.
            b = Util.CalAddress.mGetConverterAddrToInt16( data, 251 );
            SystemRun = (b >> 1 & 0x0001) > 0;
            SystemCool = (b >> 2  & 0x0001) > 0;
            SystemHeat = (b >> 3  & 0x0001) > 0;
            SystemDeHumi = (b >> 4 & 0x0001) > 0;
            SystemVentilation = (b >> 5 & 0x0001) > 0;
            SystemCondensation_Operation = (b >> 6 & 0x0001) > 0;
            SystemLowDeHumiStop = (b >> 7 & 0x0001) > 0;
            // Bit 15 uses the same sign-independent test as AlarmIAQ07Sensor.
            SystemRemoteStop = (b >> 15 & 0x0001) > 0;

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            // These three bits are stored as read; the bManual flags below are computed separately
            // and do not use them.
            ManualTemp = (b & 0x0001) > 0;
            ManualDeHumi = (b >> 1 & 0x0001) > 0;
            ManualVentilation = (b >> 2 & 0x0001) > 0;

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // The unit strings in the setpoint fields are written in directly rather than looked
            // up through Res2Str.
            SetTemp = $"{b}{"℃"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            CoolingDev = $"{b}{"℃"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,255);
            HeatingDev = $"{b}{"℃"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,256);
            SetHumi = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,257);
            DeHumiDev = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,258);
            SetPM = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,259);
            PMDev = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            SetCO2 = $"{b}{"ppm"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,261);
            CO2Dev = $"{b}{"ppm"}";

            // Only codes 0, 1 and 2 get text. Any other code has no branch, so TempControl keeps
            // the text from the previous Update, or stays empty after Init.
            iTempControl = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if( iTempControl == 0 ) TempControl = Res2Str("unused");
            else if( iTempControl == 1 ) TempControl = Res2Str("manual");
            else if( iTempControl == 2) TempControl = Res2Str("auto");

            // Must follow the SystemRun decode above. SystemRun true with code 1 gives false;
            // SystemRun false gives true whatever the code.
            if( SystemRun == false || iTempControl == 0) bManualTemp = true;
            else bManualTemp = false;

            iHumiControl = Util.CalAddress.mGetConverterAddrToInt16(data,263);
            if( iHumiControl == 0 ) HumiControl = Res2Str("unused");
            else if( iHumiControl == 1) HumiControl = Res2Str("manual");
            else if( iHumiControl == 2) HumiControl = Res2Str("auto");

            // Same rule for humidity: true when the system is not running or the code is 0.
            if( SystemRun == false || iHumiControl == 0) bManualDeHumi = true;
            else bManualDeHumi = false;

            iVentilationControl = Util.CalAddress.mGetConverterAddrToInt16(data,264);
            if( iVentilationControl == 0 ) VentilationControl = Res2Str("unused");
            else if( iVentilationControl == 1) VentilationControl = Res2Str("manual");
            else if( iVentilationControl == 2) VentilationControl = Res2Str("auto");

            // Same rule for ventilation; code 2 with SystemRun true gives false.
            if( SystemRun == false || iVentilationControl == 0) bManualVentilation = true;
            else  bManualVentilation = false;

            // Word 266 is skipped. Codes other than 0 and 1 leave TempControlType as it was.
            b = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            if (b == 0) TempControlType = Res2Str("cooling");
            else if (b == 1) TempControlType = Res2Str("heating");

            // For these three delays, 0 means unused; 30 shows as "30" followed by the "sec" text.
            b = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            if( b == 0 ) OutageRecovery = Res2Str("unused");
            else OutageRecovery = $"{b}{ Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            if( b == 0 ) StopDelay = Res2Str("unused");
            else StopDelay = $"{b}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            if( b == 0) PumpDelay = Res2Str("unused");
            else PumpDelay = $"{b}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,270);
            // No unused case here, so 0 shows as 0 minutes.
            Condensation_Detection_Operation_time = $"{b}{Res2Str("minute")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,271);
            // ECO and FCU are fixed text, and only code 2 goes through Res2Str; other codes keep
            // the earlier text.
            if( b == 0) TempControlMode = "ECO";
            else if( b == 1) TempControlMode = "FCU";
            else if( b == 2) TempControlMode = Res2Str("complexity");

            b = Util.CalAddress.mGetConverterAddrToInt16(data,272);
            // Codes other than 0 and 1 keep the earlier text.
            if( b == 0) TempControlVentilationRun = Res2Str("unused");
            else if( b == 1) TempControlVentilationRun = Res2Str("used");

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            // Only bit 0 of word 273 counts; the other bits do not affect AI1Used.
            AI1Used = (b & 0x0001) > 0;

            b = Util.CalAddress.mGetConverterAddrToInt16(data,274);
            AI1Cal = $"{b * 0.1:F1}℃";

            // Bits 9 to 15 of word 278 are not read.
            b= Util.CalAddress.mGetConverterAddrToInt16(data,278);
            DIDewCondensation = (b & 0x0001)>0;
            DIPump = (b >> 1 & 0x0001)>0;
            DICool = (b >> 2 & 0x0001)>0;
            DIHeat = (b >> 3  & 0x0001)>0;
            DIFCU = (b >> 4 & 0x0001)>0;
            DIDeHumi = (b >> 5 & 0x0001)>0;
            DIHalon = (b >> 6 & 0x0001)>0;
            DIRemoteStop = (b >> 7 & 0x0001)>0;
            DIVentilation = (b >> 8 & 0x0001)>0;

            b = Util.CalAddress.mGetConverterAddrToInt16(data,279);
            // Tenths of a second: 25 becomes "2.5" plus the "sec" text. Since 0 means unused, a
            // zero time always shows as unused.
            if( b== 0) DI1Time = Res2Str("unused");
            else DI1Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,280);
                if( b== 0) DI2Time = Res2Str("unused");
                else DI2Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
                if( b== 0) DI3Time = Res2Str("unused");
                else DI3Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,282);
            if( b== 0) DI4Time = Res2Str("unused");
            else DI4Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,283);
            if( b== 0) DI5Time = Res2Str("unused");
            else DI5Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,284);
            if( b== 0) DI6Time = Res2Str("unused");
            else DI6Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,285);
            if( b== 0) DI7Time = Res2Str("unused");
            else DI7Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            if( b== 0) DI8Time = Res2Str("unused");
            else DI8Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,287);
            if( b== 0) DI9Time = Res2Str("unused");
            else DI9Time = $"{b*0.1:F1}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,292);
            // Here -21, not 0, marks unused, so 0 shows as "0℃". Any other value, negative ones
            // included, is shown as is, so -5 gives "-5℃".
            if( b == -21) LowTempAlarm = Res2Str("unused"); 
            else	LowTempAlarm = $"{b}{"℃"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,293);
            if( b == -21) HighTempAlarm = Res2Str("unused");
            else HighTempAlarm = $"{b}{"℃"}";            

            b = Util.CalAddress.mGetConverterAddrToInt16(data,294);
            // The humidity limits use 0 as the unused marker, as most settings further down do.
            if( b == 0) LowHumiAlarm = Res2Str("unused");
            else LowHumiAlarm = $"{b}{"%"}";         

            b = Util.CalAddress.mGetConverterAddrToInt16(data,295);
            if( b == 0) HighHumiAlarm = Res2Str("unused");
            else HighHumiAlarm = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,296);
            // Hour counts have no unused case.
            IntegralTime1 = $"{b}{Res2Str("hours")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,297);
            IntegralTime2 = $"{b}{Res2Str("hours")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,298);
            IntegralTime3 = $"{b}{Res2Str("hours")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,299);
            IntegralTime4 = $"{b}{Res2Str("hours")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,300);
            IntegralTime5 = $"{b}{Res2Str("hours")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,301);
            IntegralTime6 = $"{b}{Res2Str("hours")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,310);
            // Recorded values have no unused case; 0 shows as "0℃" or "0%".
            ReCordTempLow = $"{b}{"℃"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,311);
            ReCordTempHigh = $"{b}{"℃"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,312);
            ReCordHumiLow = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,313);
            ReCordHumiHigh = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,314);
            // AOSetting returns text for every code, "unknown" included, so the AO type fields are
            // replaced on each call, unlike the control mode texts.
            AO1Type = AOSetting(b);

            b = Util.CalAddress.mGetConverterAddrToInt16(data,315);
            AO2Type = AOSetting(b);

            b = Util.CalAddress.mGetConverterAddrToInt16(data,316);
            AO3Type = AOSetting(b);

            b = Util.CalAddress.mGetConverterAddrToInt16(data,317);
            AO4Type = AOSetting(b);

            b = Util.CalAddress.mGetConverterAddrToInt16(data,318);
            // 0 means unused; 5 shows as "5%".
            if( b == 0 ) AO1Cal = Res2Str("unused");
            else AO1Cal = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,319);
            if( b == 0 ) AO2Cal = Res2Str("unused");
            else AO2Cal = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,320);
            if( b == 0 ) AO3Cal = Res2Str("unused");
            else AO3Cal = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,321);
            if( b == 0 ) AO4Cal = Res2Str("unused");
            else AO4Cal = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,322);
            // The low and high limits always show a number; 0 gives "0%".
            AO1Low = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,323);
	        AO2Low = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,324);
		    AO3Low = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,325);
	        AO4Low = $"{b}{"%"}" ;

            b = Util.CalAddress.mGetConverterAddrToInt16(data,326);
		    AO1High = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,327);
	        AO2High = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,328);
		    AO3High = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,329);
	        AO4High = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            // Bits 0 to 3 in channel order; bits 4 to 15 are ignored.
            AO1Used = (b & 0x0001) > 0;
            AO2Used = (b >> 1 & 0x0001) > 0;
            AO3Used = (b >> 2 & 0x0001) > 0;
            AO4Used = (b >> 3  & 0x0001) > 0;

            b = Util.CalAddress.mGetConverterAddrToInt16(data,331);
            // 0 means unused for each air quality limit; a nonzero word is shown with its literal
            // unit.
            if( b == 0) VOCLowAlarm = Res2Str("unused");
            else VOCLowAlarm = $"{b}{"ppb"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,332);
            if( b == 0) VOCHighAlarm = Res2Str("unused");
            else VOCHighAlarm = $"{b}{"ppb"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,333);
            if( b == 0) CO2LowAlarm = Res2Str("unused");
            else CO2LowAlarm = $"{b}{"ppm"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,334);
            if( b == 0) CO2HighAlarm = Res2Str("unused");
            else CO2HighAlarm = $"{b}{"ppm"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,335);
            if( b == 0) PM1_0LowAlarm = Res2Str("unused");
            else PM1_0LowAlarm = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,336);
            if( b == 0) PM1_0HighAlarm = Res2Str("unused");
            else PM1_0HighAlarm = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,337);
            if( b == 0) PM2_5LowAlarm = Res2Str("unused");
            else PM2_5LowAlarm = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,338);
            if( b == 0) PM2_5HighAlarm = Res2Str("unused");
            else PM2_5HighAlarm = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,339);
            if( b == 0) PM10LowAlarm = Res2Str("unused");
            else PM10LowAlarm = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,340);
            if( b == 0) PM10HighAlarm = Res2Str("unused");
            else PM10HighAlarm = $"{b}{"㎍/㎥"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,341);
            // Shown as a percentage even when 0.
            FCUProportional_Output = $"{b}{"%"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,342);
            // For the last five settings, 0 means unused.
            if( b == 0) DeHumiONDelay = Res2Str("unused");
            else DeHumiONDelay = $"{b}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,343);
            if( b == 0) VentilationOFFDelay = Res2Str("unused");
            else VentilationOFFDelay = $"{b}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,344);
            // DeHumiStopTemp takes a literal ℃, while the delay and drain times use the "sec"
            // text.
            if( b == 0) DeHumiStopTemp = Res2Str("unused");
            else DeHumiStopTemp = $"{b}{"℃"}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,345);
            if( b == 0) DrainONTime = Res2Str("unused");
            else DrainONTime = $"{b}{Res2Str("sec")}";

            b = Util.CalAddress.mGetConverterAddrToInt16(data,346);
            if( b == 0) DrainOFFTime = Res2Str("unused");
            else DrainOFFTime = $"{b}{Res2Str("sec")}";

            // The auto-properties raise no notice themselves, so listeners learn of the new values
            // only through this single call.
            OnPropertyChanged("");
            }

            /// <summary>
            /// Returns the decoded properties to false, 0 or empty text and raises one
            /// notification. After Init, a control code with no branch in Update leaves its text
            /// empty instead of holding a value from before the reset.
            /// </summary>
            public void Init()
            { 
                OutputRun = false;
                OutputCool = false;
                OutputHeat = false;
                OutputValve = false;	
                OutputPump = false;
                OutputFCU = false;
                OutputDrainWater = false;
                OutputTotalAlarm = false;
                OutputCoolAlarm = false;
                OutputHeatAlarm = false;
                OutputFCUAlarm = false;
                OutputDehumiSignal = false;
                OutputVentilationSignal = false;

                dCurrentAI1 = 0 ;
                dCurrentCO2 = 0;
                dCurrentHumi =0;
                dCurrentTemp = 0 ;
                dCurrentPM1_0 = 0;
                dCurrentPM2_5 = 0;
                dCurrentPM10 = 0;
                dCurrentVOC  = 0 ;
                CurrentAI1 = string.Empty;
                CurrentCO2 = string.Empty;
                CurrentHumi = string.Empty;
                CurrentTemp = string.Empty;
                CurrentPM1_0 = string.Empty;
                CurrentPM2_5 = string.Empty;
                CurrentPM10 = string.Empty;
                CurrentVOC = string.Empty;
                CurrentAO1 = 0;
                CurrentAO2 = 0;
                CurrentAO3 = 0;
                CurrentAO4 = 0;
                OutageRecovery_Remaintime = string.Empty;
                StopDelay_Remaintime = string.Empty;
                Condensation_Driving_Remaintime = string.Empty;

                AlarmAI1 = false;
                AlarmPump = false;
                AlarmCool = false;
                AlarmHeat = false;
                AlarmFCU = false;
                AlarmDeHumi = false;
                AlarmHalon = false;
                AlarmLowTemp = false;
                AlarmHighTemp = false;
                AlarmLowHumi = false;
                AlarmHighHumi = false;
                AlarmVentilation = false;
                AlarmIAQ07Sensor = false;
                AlarmIAQ07SensorComm = false;
                AlarmLowVOC = false;
                AlarmHighVOC = false;
                AlarmLowCO2 = false;
                AlarmHighCO2 = false;
                AlarmLowPM1_0 = false;
                AlarmHighPM1_0 = false;
                AlarmLowPM2_5 = false;
                AlarmHighPM2_5 = false;
                AlarmLowPM10 = false;
                AlarmHighPM10 = false;
            
                SystemRun = false;
                SystemCool = false;
                SystemHeat = false;
                SystemDeHumi = false;
                SystemVentilation = false;
                SystemCondensation_Operation = false;
                SystemLowDeHumiStop = false;
                SystemRemoteStop = false;
            
                ManualTemp = false;
                ManualDeHumi = false;
                ManualVentilation = false;

                SetTemp = string.Empty;
                CoolingDev = string.Empty;
                HeatingDev = string.Empty;
                SetHumi = string.Empty;
                DeHumiDev = string.Empty;
                SetPM = string.Empty;
                PMDev = string.Empty;
                SetCO2 = string.Empty;
                CO2Dev = string.Empty;
                TempControl = string.Empty;
                HumiControl = string.Empty;
                VentilationControl = string.Empty;

                TempControlType = string.Empty;
                OutageRecovery = string.Empty;
                StopDelay = string.Empty;
                PumpDelay = string.Empty;
                Condensation_Detection_Operation_time = string.Empty;
                TempControlMode = string.Empty;
                TempControlVentilationRun = string.Empty;

                AI1Used = false;
                AI1Cal = string.Empty;

                DIDewCondensation = false;
                DIPump = false;
                DICool = false;
                DIHeat = false;
                DIFCU = false;
                DIDeHumi = false;
                DIHalon = false;
                DIRemoteStop = false;
                DIVentilation = false;

                DI1Time = string.Empty;
                DI2Time = string.Empty;
                DI3Time = string.Empty;
                DI4Time = string.Empty;
                DI5Time = string.Empty;
                DI6Time = string.Empty;
                DI7Time = string.Empty;
                DI8Time = string.Empty;
                DI9Time = string.Empty;

                LowTempAlarm = string.Empty;
                HighTempAlarm = string.Empty;
                LowHumiAlarm = string.Empty;
                HighHumiAlarm = string.Empty;
                IntegralTime1 = string.Empty;
                IntegralTime2 = string.Empty;
                IntegralTime3 = string.Empty;
                IntegralTime4 = string.Empty;
                IntegralTime5 = string.Empty;
                IntegralTime6 = string.Empty;
                ReCordTempLow = string.Empty;
                ReCordTempHigh = string.Empty;
                ReCordHumiLow = string.Empty;
                ReCordHumiHigh = string.Empty;

                AO1Type = string.Empty;
                AO2Type = string.Empty;
                AO3Type = string.Empty;
                AO4Type = string.Empty;
                AO1Cal = string.Empty;
                AO2Cal = string.Empty;
                AO3Cal = string.Empty;
                AO4Cal = string.Empty;
                AO1Low =  string.Empty;
                AO2Low =  string.Empty;
                AO3Low = string.Empty;
                AO4Low =  string.Empty ;
                AO1High = string.Empty;
                AO2High = string.Empty;
                AO3High = string.Empty;
                AO4High =  string.Empty;

                AO1Used = false;
                AO2Used = false;
                AO3Used = false;
                AO4Used = false;
                VOCLowAlarm = string.Empty;
                VOCHighAlarm = string.Empty;
                CO2LowAlarm = string.Empty;
                CO2HighAlarm = string.Empty;
                PM1_0LowAlarm = string.Empty;
                PM1_0HighAlarm = string.Empty;
                PM2_5LowAlarm = string.Empty;
                PM2_5HighAlarm = string.Empty;
                PM10LowAlarm = string.Empty;
                PM10HighAlarm = string.Empty;
                FCUProportional_Output = string.Empty;
                DeHumiONDelay = string.Empty;
                VentilationOFFDelay = string.Empty;
                DeHumiStopTemp = string.Empty;
                DrainONTime = string.Empty;
                DrainOFFTime = string.Empty;
                // The derived flags and raw control codes are reset too, so the bManual flags read
                // false until the next Update sets them.
                bManualTemp = false;
                bManualDeHumi = false;
                bManualVentilation = false;
                iTempControl = 0;
                iHumiControl = 0;
                iVentilationControl = 0;

                // A single notification, as at the end of Update.
                OnPropertyChanged("");
            }
        #endregion
    }
}
