/*
 * Decodes one raw byte-array snapshot from a controller into values a detail view can show: live
 * measurements, output and alarm flags, input contact settings, sensor setup, control modes, and
 * four groups of six-step time schedules. Update reads every value at a fixed index through the
 * Util.CalAddress helpers. It scales tenth-unit numbers, splits flag words bit by bit, and builds
 * display strings from text that Res2Str returns. Init puts the fields back to a blank state of
 * false, zero, NaN or empty. The properties store values without raising change events, so the one
 * OnPropertyChanged call at the end of Update or Init is the only notification this class sends.
 */
namespace XProtocol.DetailView.Models {
    /// <summary>
    /// Holds one controller's decoded state as plain fields behind pass-through properties. Values
    /// change only when Update decodes a snapshot, when Init clears them, or when a caller writes a
    /// property directly. Res2Str supplies display text for keys such as unused, sec, auto and
    /// hour2, and OnPropertyChanged sends the final change notice; both come from
    /// DetailViewModelBase.
    /// </summary>
    public class DV_SRQ_ILL_TRANSMITTER_EVRIZO_V100Model : DetailViewModelBase {
        /// <summary>
        /// The seven output flags map to bits 0 to 6 of the word at index 207, in the order they
        /// are declared. Update sets all seven on each successful call, and Init clears them to
        /// false.
        /// </summary>
        private bool _Oouput_Singleopen;
        private bool _Oouput_Singleclose;
        private bool _Oouput_Doubleopen;
        private bool _Oouput_Doubleclose;
        private bool _Oouput_Rafan;
        private bool _Oouput_Floatingfan;
        private bool _Oouput_Heating_Hotwater;
        /// <summary>
        /// PT1, PT2 and NTC hold readings in tenth units scaled to doubles: raw 215 is stored as
        /// 21.5. Init sets them to NaN, so a value that has not been read yet can be told apart
        /// from a real 0.0.
        /// </summary>
        private double _PT1;
        private double _PT2;
        private double _NTC;
        /// <summary>
        /// AI1 holds the raw analog reading with no scaling applied. The type code at index 278
        /// decides whether it comes from index 217 as a 32-bit read or from index 228 as a 16-bit
        /// read. For type code 0, or for any code other than 1 or 2, the field is not written.
        /// </summary>
        private int _AI1;
        /// <summary>
        /// SRQ is kept exactly as read from index 219, with no 0.1 factor, unlike the
        /// temperature-type doubles declared around it.
        /// </summary>
        private int _SRQ;
        private double _Temp;
        private double _Humi;
        /// <summary>
        /// The CO2 value is the raw integer from index 225. The temperature and humidity fields
        /// right after it come from 226 and 227 and are scaled by 0.1.
        /// </summary>
        private int _STHC250_CO2;
        private double _STHC250_Temp;
        private double _STHC250_Humi;
        private int _Externalinsolation;
        /// <summary>
        /// CurAI1 joins the AI1 number with a unit suffix, lux for type code 1 or W/㎡ for type code
        /// 2. The suffix is chosen by the same code that picks where AI1 is read from.
        /// </summary>
        private string _CurAI1;
        /// <summary>
        /// The fourteen alarm flags take bits 0 to 13 of the word at index 241, in the order they
        /// are declared here: Alarm_PT1 is bit 0 and Alarm_EI_sensor is bit 13.
        /// </summary>
        private bool _Alarm_PT1;
        private bool _Alarm_PT2;
        private bool _Alarm_NTC;
        private bool _Alarm_ILL;
        private bool _Alarm_SRQ;
        private bool _Alarm_INT_NTC;
        private bool _Alarm_CP_01_Comm;
        private bool _Alarm_CP_01;
        private bool _Alarm_Heating_Hotwater;
        private bool _Alarm_Ra_Fan;
        private bool _Alarm_Floating_Fan;
        private bool _Alarm_STHC_250_Comm;
        private bool _Alarm_STHC_250;
        private bool _Alarm_EI_sensor;
        /// <summary>
        /// Run, run status and Gamwoo_Detection come from bits 0, 1 and 2 of the word at index 245.
        /// </summary>
        private bool _System_Run;
        private bool _System_Run_Status;
        private bool _Gamwoo_Detection;
        /// <summary>
        /// After an Update, each of these six strings holds only N.C or N.O, decoded from bits 0 to
        /// 5 of the word at index 249. After Init they are empty.
        /// </summary>
        private string _DISingle_Window_Reset;
        private string _DIDouble_Window_Reset;
        private string _DIHeating_Hotwater;
        private string _DIRa_Fan;
        private string _DIFloating_Fan;
        private string _DIGamwoo_Detection;
        /// <summary>
        /// Each of these six time strings shows the Res2Str unused text when its raw value is 0.
        /// Otherwise it shows the number followed by the sec text. They are read from indices 250
        /// to 255 in the order declared.
        /// </summary>
        private string _DITimeSingle_Window_Reset;
        private string _DITimeDouble_Window_Reset;
        private string _DITimeHeating_Hotwater;
        private string _DITimeRa_Fan;
        private string _DITimeFloating_Fan;
        private string _DITimeGamwoo_Detection;
        /// <summary>
        /// Each sensor enable flag reads bit 0 of its own word: 275 for PT1, 276 for PT2 and 277
        /// for NTC. Higher bits in those words are not looked at.
        /// </summary>
        private bool _Sensor_PT1_Use;
        private bool _Sensor_PT2_Use;
        private bool _Sensor_NTC_Use;
        /// <summary>
        /// For type codes 1 and 2, Sensor_AI1 and Sensor_AI1Text both receive the same Res2Str
        /// text. For code 0 only Sensor_AI1 changes, so Sensor_AI1Text keeps whatever it held
        /// before.
        /// </summary>
        private string _Sensor_AI1;
        private string _Sensor_AI1Text;
        private bool _Sensor_AI1_Use;
        private bool _Sensor_SRQ_Use;
        /// <summary>
        /// These calibration strings are stored already formatted with their units. The PT1, PT2
        /// and NTC offsets are tenths shown with one decimal, while the SRQ and AI1 offsets are
        /// whole numbers.
        /// </summary>
        private string _Sensor_PT1_Cal;
        private string _Sensor_PT2_Cal;
        private string _Sensor_NTC_Cal;
        private string _Sensor_AI1_Cal;
        private string _Sensor_SRQ_Cal;
        /// <summary>
        /// The AI1 limits are 32-bit reads from indices 287 and 289. The SRQ limits are 16-bit
        /// reads from 291 and 292. All four are stored as text that carries a unit.
        /// </summary>
        private string _Sensor_AI1_Min;
        private string _Sensor_AI1_Max;
        private string _Sensor_SRQ_Min;
        private string _Sensor_SRQ_Max;
        private bool _Sensor_TH_Use;
        private string _Sensor_Temp_Cal;
        private string _Sensor_Humi_Cal;
        /// <summary>
        /// The manual states hold the literal strings ON and OFF, taken from bits 0 to 4 of the
        /// word at index 297. Unlike most labels in this class, they do not pass through Res2Str.
        /// </summary>
        private string _Manual_Single_Window;
        private string _Manual_Double_Window;
        private string _Manual_Ra_Fan;
        private string _Manual_Floating_Fan;
        private string _Manual_Heating_Hotwater;
        /// <summary>
        /// Each control mode holds the Res2Str auto text when its bit is set and the manual text
        /// when it is clear. The bits are 0 to 4 of the word at index 298.
        /// </summary>
        private string _Controlmode_Single_Window;
        private string _Controlmode_Double_Window;
        private string _Controlmode_Ra_Fan;
        private string _Controlmode_Floating_Fan;
        private string _Controlmode_Heating_Hotwater;
        /// <summary>
        /// Only three schedule flags exist, all in the word at index 299: single window is bit 0,
        /// double window is bit 1, and heating hot water is bit 4.
        /// </summary>
        private string _Schedule_Single_Window;
        private string _Schedule_Double_Window;
        private string _Schedule_Heating_Hotwater;
        /// <summary>
        /// STHC250_USE is kept as a bool from bit 0 of index 300. The Gamwoo detection use flag
        /// after it is stored as the used or unused text instead.
        /// </summary>
        private bool _STHC250_USE;
        private string _Gamwoodetection_USE;
        private string _Time_Detect_Gamwoo;
        private string _Waiting_Time_Detect_Gamwoo;
        /// <summary>
        /// The start time and the two waiting times are counts of seconds stored as text. Only the
        /// waiting times turn a raw 0 into the unused text.
        /// </summary>
        private string _Single_Window_Starttime;
        private string _Waiting_Time_Singwindow;
        private string _Single_Window_Tempset;
        private string _Single_WIndow_Tempdev;
        private string _Single_1Step_Use;
        private string _Single_2Step_Use;
        private string _Single_3Step_Use;
        private string _Single_4Step_Use;
        private string _Single_5Step_Use;
        private string _Single_6Step_Use;
        /// <summary>
        /// Each step's start and end time is kept twice: once as a display string here and once as
        /// separate hour and minute bytes further down. Update fills both from the same address.
        /// </summary>
        private string _Single_Start1Step;
        private string _Single_Start2Step;
        private string _Single_Start3Step;
        private string _Single_Start4Step;
        private string _Single_Start5Step;
        private string _Single_Start6Step;
        private string _Single_End1Step;
        private string _Single_End2Step;
        private string _Single_End3Step;
        private string _Single_End4Step;
        private string _Single_End5Step;
        private string _Single_End6Step;
        /// <summary>
        /// The hour and minute bytes come from the high-byte and low-byte helpers applied to one
        /// address. For example, index 309 supplies both Single_Start1Stephour and
        /// Single_Start1Stepmin.
        /// </summary>
        private byte _Single_Start1Stephour;
        private byte _Single_Start1Stepmin;
        private byte _Single_Start2Stephour;
        private byte _Single_Start2Stepmin;
        private byte _Single_Start3Stephour;
        private byte _Single_Start3Stepmin;
        private byte _Single_Start4Stephour;
        private byte _Single_Start4Stepmin;
        private byte _Single_Start5Stephour;
        private byte _Single_Start5Stepmin;
        private byte _Single_Start6Stephour;
        private byte _Single_Start6Stepmin;
        private byte _Single_End1Stephour;
        private byte _Single_End1Stepmin;
        private byte _Single_End2Stephour;
        private byte _Single_End2Stepmin;
        private byte _Single_End3Stephour;
        private byte _Single_End3Stepmin;
        private byte _Single_End4Stephour;
        private byte _Single_End4Stepmin;
        private byte _Single_End5Stephour;
        private byte _Single_End5Stepmin;
        private byte _Single_End6Stephour;
        private byte _Single_End6Stepmin;
        /// <summary>
        /// The per-step temperatures are formatted tenths: raw 255 at index 321 becomes 25.5℃ in
        /// Single_Temp1Step.
        /// </summary>
        private string _Single_Temp1Step;
        private string _Single_Temp2Step;
        private string _Single_Temp3Step;
        private string _Single_Temp4Step;
        private string _Single_Temp5Step;
        private string _Single_Temp6Step;
        /// <summary>
        /// The double window fields mirror the single window block one for one, moved to indices
        /// 327 to 347.
        /// </summary>
        private string _Double_Window_Tempset;
        private string _Double_WIndow_Tempdev;
        private string _Double_1Step_Use;
        private string _Double_2Step_Use;
        private string _Double_3Step_Use;
        private string _Double_4Step_Use;
        private string _Double_5Step_Use;
        private string _Double_6Step_Use;
        private string _Double_Start1Step;
        private string _Double_Start2Step;
        private string _Double_Start3Step;
        private string _Double_Start4Step;
        private string _Double_Start5Step;
        private string _Double_Start6Step;
        private string _Double_End1Step;
        private string _Double_End2Step;
        private string _Double_End3Step;
        private string _Double_End4Step;
        private string _Double_End5Step;
        private string _Double_End6Step;
        private byte _Double_Start1Stephour;
        private byte _Double_Start1Stepmin;
        private byte _Double_Start2Stephour;
        private byte _Double_Start2Stepmin;
        private byte _Double_Start3Stephour;
        private byte _Double_Start3Stepmin;
        private byte _Double_Start4Stephour;
        private byte _Double_Start4Stepmin;
        private byte _Double_Start5Stephour;
        private byte _Double_Start5Stepmin;
        private byte _Double_Start6Stephour;
        private byte _Double_Start6Stepmin;
        private byte _Double_End1Stephour;
        private byte _Double_End1Stepmin;
        private byte _Double_End2Stephour;
        private byte _Double_End2Stepmin;
        private byte _Double_End3Stephour;
        private byte _Double_End3Stepmin;
        private byte _Double_End4Stephour;
        private byte _Double_End4Stepmin;
        private byte _Double_End5Stephour;
        private byte _Double_End5Stepmin;
        private byte _Double_End6Stephour;
        private byte _Double_End6Stepmin;
        private string _Double_Temp1Step;
        private string _Double_Temp2Step;
        private string _Double_Temp3Step;
        private string _Double_Temp4Step;
        private string _Double_Temp5Step;
        private string _Double_Temp6Step;
        /// <summary>
        /// Ra_Fan has only a set point at index 348 and a deviation at 349. It has no step-use
        /// word, step times or step temperatures.
        /// </summary>
        private string _Ra_Fan_TempSet;
        private string _Ra_Fan_Tempdev;
        /// <summary>
        /// The floating fan block has a deviation at index 350 but no set point. It then has a
        /// step-use word, twelve time addresses and six temperatures, covering 351 to 369.
        /// </summary>
        private string _Floating_Fan_Tempdev;
        private string _Floating_Fan_1Step_Use;
        private string _Floating_Fan_2Step_Use;
        private string _Floating_Fan_3Step_Use;
        private string _Floating_Fan_4Step_Use;
        private string _Floating_Fan_5Step_Use;
        private string _Floating_Fan_6Step_Use;
        private string _Floating_Fan_Start1Step;
        private string _Floating_Fan_Start2Step;
        private string _Floating_Fan_Start3Step;
        private string _Floating_Fan_Start4Step;
        private string _Floating_Fan_Start5Step;
        private string _Floating_Fan_Start6Step;
        private string _Floating_Fan_End1Step;
        private string _Floating_Fan_End2Step;
        private string _Floating_Fan_End3Step;
        private string _Floating_Fan_End4Step;
        private string _Floating_Fan_End5Step;
        private string _Floating_Fan_End6Step;
        private byte _Floating_Fan_Start1Stephour;
        private byte _Floating_Fan_Start1Stepmin;
        private byte _Floating_Fan_Start2Stephour;
        private byte _Floating_Fan_Start2Stepmin;
        private byte _Floating_Fan_Start3Stephour;
        private byte _Floating_Fan_Start3Stepmin;
        private byte _Floating_Fan_Start4Stephour;
        private byte _Floating_Fan_Start4Stepmin;
        private byte _Floating_Fan_Start5Stephour;
        private byte _Floating_Fan_Start5Stepmin;
        private byte _Floating_Fan_Start6Stephour;
        private byte _Floating_Fan_Start6Stepmin;
        private byte _Floating_Fan_End1Stephour;
        private byte _Floating_Fan_End1Stepmin;
        private byte _Floating_Fan_End2Stephour;
        private byte _Floating_Fan_End2Stepmin;
        private byte _Floating_Fan_End3Stephour;
        private byte _Floating_Fan_End3Stepmin;
        private byte _Floating_Fan_End4Stephour;
        private byte _Floating_Fan_End4Stepmin;
        private byte _Floating_Fan_End5Stephour;
        private byte _Floating_Fan_End5Stepmin;
        private byte _Floating_Fan_End6Stephour;
        private byte _Floating_Fan_End6Stepmin;
        private string _Floating_Fan_Temp1Step;
        private string _Floating_Fan_Temp2Step;
        private string _Floating_Fan_Temp3Step;
        private string _Floating_Fan_Temp4Step;
        private string _Floating_Fan_Temp5Step;
        private string _Floating_Fan_Temp6Step;
        /// <summary>
        /// The heating hot water block covers indices 370 to 390: set point, deviation, step-use
        /// word, twelve time addresses and six step temperatures.
        /// </summary>
        private string _Heating_Hotwater_TempSet;
        private string _Heating_Hotwater_Tempdev;
        private string _Heating_Hotwater_1Step_Use;
        private string _Heating_Hotwater_2Step_Use;
        private string _Heating_Hotwater_3Step_Use;
        private string _Heating_Hotwater_4Step_Use;
        private string _Heating_Hotwater_5Step_Use;
        private string _Heating_Hotwater_6Step_Use;
        private string _Heating_Hotwater_Start1Step;
        private string _Heating_Hotwater_Start2Step;
        private string _Heating_Hotwater_Start3Step;
        private string _Heating_Hotwater_Start4Step;
        private string _Heating_Hotwater_Start5Step;
        private string _Heating_Hotwater_Start6Step;
        private string _Heating_Hotwater_End1Step;
        private string _Heating_Hotwater_End2Step;
        private string _Heating_Hotwater_End3Step;
        private string _Heating_Hotwater_End4Step;
        private string _Heating_Hotwater_End5Step;
        private string _Heating_Hotwater_End6Step;
        private byte _Heating_Hotwater_Start1Stephour;
        private byte _Heating_Hotwater_Start1Stepmin;
        private byte _Heating_Hotwater_Start2Stephour;
        private byte _Heating_Hotwater_Start2Stepmin;
        private byte _Heating_Hotwater_Start3Stephour;
        private byte _Heating_Hotwater_Start3Stepmin;
        private byte _Heating_Hotwater_Start4Stephour;
        private byte _Heating_Hotwater_Start4Stepmin;
        private byte _Heating_Hotwater_Start5Stephour;
        private byte _Heating_Hotwater_Start5Stepmin;
        private byte _Heating_Hotwater_Start6Stephour;
        private byte _Heating_Hotwater_Start6Stepmin;
        private byte _Heating_Hotwater_End1Stephour;
        private byte _Heating_Hotwater_End1Stepmin;
        private byte _Heating_Hotwater_End2Stephour;
        private byte _Heating_Hotwater_End2Stepmin;
        private byte _Heating_Hotwater_End3Stephour;
        private byte _Heating_Hotwater_End3Stepmin;
        private byte _Heating_Hotwater_End4Stephour;
        private byte _Heating_Hotwater_End4Stepmin;
        private byte _Heating_Hotwater_End5Stephour;
        private byte _Heating_Hotwater_End5Stepmin;
        private byte _Heating_Hotwater_End6Stephour;
        private byte _Heating_Hotwater_End6Stepmin;
        private string _Heating_Hotwater_Temp1Step;
        private string _Heating_Hotwater_Temp2Step;
        private string _Heating_Hotwater_Temp3Step;
        private string _Heating_Hotwater_Temp4Step;
        private string _Heating_Hotwater_Temp5Step;
        private string _Heating_Hotwater_Temp6Step;

        /// <summary>
        /// Decodes one snapshot in a fixed order, then raises one change notice. Only null and
        /// empty arrays are turned away. Any other array goes to the Util.CalAddress helpers at
        /// indices up to 390, whatever its length, so handling of short arrays is left to those
        /// helpers. An early return changes no field and sends no notice, so bound views keep
        /// showing the previous values.
        /// </summary>
        public void Update(byte[] data) {
            // 데이터가 null인 경우
            if (data == null) return;
            // 데이터가 들어있지 않을 경우
            if (data.Length == 0) return;
            // num is a scratch value reused by almost every read below. Each block assigns num
            // before it uses it, so blocks can be moved around only if each one still loads num
            // itself first.
            int num = 0;

            // 현재 측정값 읽기 화면 표시
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            // Tenth-unit scaling: raw 215 gives 21.5. The factor is the double 0.1, so some
            // results are binary approximations rather than exact tenths; for example, raw 3
            // yields 0.30000000000000004.
            PT1 = num * 0.1;
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            PT2 = num * 0.1;
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            NTC = num * 0.1;
            // SRQ is assigned straight from the helper without the 0.1 factor, so raw 640 is
            // stored as 640.
            SRQ = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            Temp = num * 0.1;
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            Humi = num * 0.1;
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            // CO2 stays in whole units, so raw 812 is stored as 812. The STHC250 temperature and
            // humidity read next from 226 and 227 are scaled by 0.1.
            STHC250_CO2 = num;
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            STHC250_Temp = num * 0.1;
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            STHC250_Humi = num * 0.1;



            // Output word: bit k is tested by shifting right k places and masking with 1, which
            // works because >> binds tighter than &. Raw 19, binary 10011, sets Singleopen,
            // Singleclose and Rafan and clears the other four. Bits 7 and above are ignored.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            this.Oouput_Singleopen = ((num & 1) > 0);
            this.Oouput_Singleclose = ((num >> 1 & 1) > 0);
            this.Oouput_Doubleopen = ((num >> 2 & 1) > 0);
            this.Oouput_Doubleclose = ((num >> 3 & 1) > 0);
            this.Oouput_Rafan = ((num >> 4 & 1) > 0);
            this.Oouput_Floatingfan = ((num >> 5 & 1) > 0);
            this.Oouput_Heating_Hotwater = ((num >> 6 & 1) > 0);

            // The alarm word is decoded the same way across bits 0 to 13. Raw 8193, binary
            // 10000000000001, raises only Alarm_PT1 and Alarm_EI_sensor. Bits 14 and 15 are not
            // read.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            this.Alarm_PT1 = ((num & 1) > 0);
            this.Alarm_PT2 = ((num >> 1 & 1) > 0);
            this.Alarm_NTC = ((num >> 2 & 1) > 0);
            this.Alarm_ILL = ((num >> 3 & 1) > 0);
            this.Alarm_SRQ = ((num >> 4 & 1) > 0);
            this.Alarm_INT_NTC = ((num >> 5 & 1) > 0);
            this.Alarm_CP_01_Comm = ((num >> 6 & 1) > 0);
            this.Alarm_CP_01 = ((num >> 7 & 1) > 0);
            this.Alarm_Heating_Hotwater = ((num >> 8 & 1) > 0);
            this.Alarm_Ra_Fan = ((num >> 9 & 1) > 0);
            this.Alarm_Floating_Fan = ((num >> 10 & 1) > 0);
            this.Alarm_STHC_250_Comm = ((num >> 11 & 1) > 0);
            this.Alarm_STHC_250 = ((num >> 12 & 1) > 0);
            this.Alarm_EI_sensor = ((num >> 13 & 1) > 0);

            // Only the three lowest bits count. Raw 6, binary 110, leaves System_Run false and
            // makes System_Run_Status and Gamwoo_Detection true.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            this.System_Run = ((num & 1) > 0);
            this.System_Run_Status = ((num >> 1 & 1) > 0);
            this.Gamwoo_Detection = ((num >> 2 & 1) > 0);


            // Each of bits 0 to 5 picks a contact label: a set bit gives N.C and a clear bit gives
            // N.O. Raw 1 labels only the single window reset input N.C and the other five N.O.
            // These labels are fixed literals and do not pass through Res2Str.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            this.DISingle_Window_Reset = (((num & 1) > 0)) ? "N.C" : "N.O";
            this.DIDouble_Window_Reset = (((num >> 1 & 1) > 0)) ? "N.C" : "N.O";
            this.DIHeating_Hotwater = (((num >> 2 & 1) > 0)) ? "N.C" : "N.O";
            this.DIRa_Fan = (((num >> 3 & 1) > 0)) ? "N.C" : "N.O";
            this.DIFloating_Fan = (((num >> 4 & 1) > 0)) ? "N.C" : "N.O";
            this.DIGamwoo_Detection = (((num >> 5 & 1) > 0)) ? "N.C" : "N.O";


            // The six words from 250 to 255 each hold a time in seconds for one input. Zero is
            // shown as the unused text. Any other value is shown as the number with the sec text
            // appended, so raw 30 becomes 30 followed by that text with no space.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            if (num == 0)
                this.DITimeSingle_Window_Reset = base.Res2Str("unused");
            else
                this.DITimeSingle_Window_Reset = string.Format("{0}{1}", num, base.Res2Str("sec"));

            // Same zero test for the double window reset time at 251. Each of the six time blocks
            // checks its own value, so one input can show unused while another shows a time.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            if (num == 0)
                this.DITimeDouble_Window_Reset = base.Res2Str("unused");
            else
                this.DITimeDouble_Window_Reset = string.Format("{0}{1}", num, base.Res2Str("sec"));

            // The heating hot water input time comes from 252 and is decoded in the same way as
            // the two before it.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            if (num == 0)
                this.DITimeHeating_Hotwater = base.Res2Str("unused");
            else
                this.DITimeHeating_Hotwater = string.Format("{0}{1}", num, base.Res2Str("sec"));

            // The Ra_Fan input time comes from 253.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            if (num == 0)
                this.DITimeRa_Fan = base.Res2Str("unused");
            else
                this.DITimeRa_Fan = string.Format("{0}{1}", num, base.Res2Str("sec"));

            // The floating fan input time comes from 254.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (num == 0)
                this.DITimeFloating_Fan = base.Res2Str("unused");
            else
                this.DITimeFloating_Fan = string.Format("{0}{1}", num, base.Res2Str("sec"));

            // The Gamwoo detection input time comes from 255, the last of the six consecutive time
            // words.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (num == 0)
                this.DITimeGamwoo_Detection = base.Res2Str("unused");
            else
                this.DITimeGamwoo_Detection = string.Format("{0}{1}", num, base.Res2Str("sec"));

            // The PT1 enable flag tests only bit 0, so raw 2 at index 275 leaves Sensor_PT1_Use
            // false even though the word is non-zero.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 275);

            this.Sensor_PT1_Use = ((num & 1) > 0);

            // PT2 and NTC enable flags use their own words at 276 and 277, again testing bit 0
            // only.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            this.Sensor_PT2_Use = ((num & 1) > 0);

            num = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            this.Sensor_NTC_Use = ((num & 1) > 0);

            // The type code for the analog input selects one of three branches: 0 for none, 1 for
            // illumination, 2 for external insolation. Any other value matches no branch. In that
            // case Sensor_AI1, Sensor_AI1_Use, AI1, CurAI1 and the AI1 range and calibration
            // strings all keep whatever they held before, whether from the last Update or from
            // Init.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            if (num == 0) //unused
            {
                // This branch changes only the label and the use flag. AI1, CurAI1, Sensor_AI1Text
                // and the AI1 min, max and calibration strings keep the values left by the last
                // Update that took another branch, or by Init.
                this.Sensor_AI1 = base.Res2Str("unused");
                this.Sensor_AI1_Use = false;
            }
            else if (num == 1) //조도센서
            {
                // Illumination branch: the label and Sensor_AI1Text both take the illumination
                // text, and every value string built below ends in lux.
                this.Sensor_AI1 = base.Res2Str("illumination");
                this.Sensor_AI1_Use = true;
                this.Sensor_AI1Text = base.Res2Str("illumination");
                // The reading comes from the Int32CDAB helper at index 217, with 200 passed ahead
                // of the index as in every Int32CDAB call here. CurAI1 is built from the AI1
                // property on the next line, so AI1 must be assigned first or the string would
                // show the previous reading.
                this.AI1 = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 217);
                this.CurAI1 = $"{AI1}{""}lux";

                // The range limits are 32-bit reads at 287 and 289 for both sensor types; only the
                // unit suffix differs. Raw 0 and 100000 give 0lux and 100000lux.
                num = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
                this.Sensor_AI1_Min = string.Format($"{num}lux");
                num = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
                this.Sensor_AI1_Max = string.Format($"{num}lux");

                // The calibration value is a 16-bit read at index 284 and is shown as a whole
                // number with no 0.1 scaling, so raw 50 gives 50lux.
                num = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
                this.Sensor_AI1_Cal = string.Format($"{num}lux");
            }
            else if (num == 2) //일사량
            {
                // Insolation branch: the same layout as the illumination branch, except for where
                // the reading comes from and the W/㎡ suffix.
                this.Sensor_AI1 = base.Res2Str("external_insolation");
                this.Sensor_AI1_Use = true;
                this.Sensor_AI1Text = base.Res2Str("external_insolation");
                // Here the reading is a 16-bit value at index 228 instead of the 32-bit value at
                // 217, so AI1 changes its source along with the type code. Raw 850 gives a CurAI1
                // of 850W/㎡.
                this.AI1 = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
                this.CurAI1 = $"{AI1}{""}W/㎡";

                // Min and max read the same addresses, 287 and 289, as the illumination case.
                // Switching the type code therefore shows the same stored numbers with a different
                // unit.
                num = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
                this.Sensor_AI1_Min = string.Format($"{num}W/㎡");
                num = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
                this.Sensor_AI1_Max = string.Format($"{num}W/㎡");

                // The calibration again comes from index 284 as a whole number, now with W/㎡.
                num = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
                this.Sensor_AI1_Cal = string.Format($"{num}W/㎡");
            }

            // The SRQ enable flag at 279 is decoded after the AI1 branches and is set whatever the
            // type code is.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            this.Sensor_SRQ_Use = ((num & 1) > 0);

            // The temperature-humidity sensor flag is at index 294, out of address order compared
            // with its neighbours. Only bit 0 counts.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            this.Sensor_TH_Use = ((num & 1) > 0);

            // The PT1, PT2 and NTC calibration offsets are tenths shown with one decimal, so raw
            // 12 gives 1.2℃ and raw 0 gives 0.0℃. The F1 format follows the current culture, so
            // the decimal separator can be a comma on some systems.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
            this.Sensor_PT1_Cal = string.Format("{0:F1}℃", num * 0.1);
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            this.Sensor_PT2_Cal = string.Format("{0:F1}℃", num * 0.1);
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            this.Sensor_NTC_Cal = string.Format("{0:F1}℃", num * 0.1);
            // The SRQ calibration at 285 is a whole number with W/㎡ and is not scaled like the
            // offsets before it. Index 284, between them, is the AI1 calibration read inside the
            // branches above.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            this.Sensor_SRQ_Cal = string.Format($"{num}W/㎡");
            // The SRQ limits are 16-bit reads at 291 and 292, unlike the 32-bit AI1 limits. Raw 0
            // and 1200 give 0W/㎡ and 1200W/㎡.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            this.Sensor_SRQ_Min = string.Format($"{num}W/㎡");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            this.Sensor_SRQ_Max = string.Format($"{num}W/㎡");

            // The temperature and humidity calibration offsets at 295 and 296 are tenths with one
            // decimal. Raw 15 gives 1.5℃ for the first and 1.5% for the second.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            this.Sensor_Temp_Cal = string.Format("{0:F1}℃", num * 0.1);
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            this.Sensor_Humi_Cal = string.Format("{0:F1}%", num * 0.1);


            // Manual command word, bits 0 to 4. Raw 10, binary 1010, shows the double window and
            // the floating fan as ON and the other three as OFF.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            this.Manual_Single_Window = (((num & 1) > 0)) ? "ON" : "OFF";
            this.Manual_Double_Window = (((num >> 1 & 1) > 0)) ? "ON" : "OFF";
            this.Manual_Ra_Fan = (((num >> 2 & 1) > 0)) ? "ON" : "OFF";
            this.Manual_Floating_Fan = (((num >> 3 & 1) > 0)) ? "ON" : "OFF";
            this.Manual_Heating_Hotwater = (((num >> 4 & 1) > 0)) ? "ON" : "OFF";

            // The control mode word uses the same bit order as the manual word at 297: bit 0 for
            // the single window through bit 4 for heating hot water. A set bit shows the auto text
            // and a clear bit the manual text, so raw 31 shows all five as auto.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            this.Controlmode_Single_Window = (((num & 1) > 0)) ? base.Res2Str("auto") : base.Res2Str("manual");
            this.Controlmode_Double_Window = (((num >> 1 & 1) > 0)) ? base.Res2Str("auto") : base.Res2Str("manual");
            this.Controlmode_Ra_Fan = (((num >> 2 & 1) > 0)) ? base.Res2Str("auto") : base.Res2Str("manual");
            this.Controlmode_Floating_Fan = (((num >> 3 & 1) > 0)) ? base.Res2Str("auto") : base.Res2Str("manual");
            this.Controlmode_Heating_Hotwater = (((num >> 4 & 1) > 0)) ? base.Res2Str("auto") : base.Res2Str("manual");

            // Only bits 0, 1 and 4 are read, which keeps heating hot water at bit 4 as in the two
            // words above; bits 2 and 3 are not decoded here. Raw 16 shows schedule for heating
            // hot water and continuity for both windows.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 299);
            this.Schedule_Single_Window = (((num & 1) > 0)) ? base.Res2Str("schedule") : base.Res2Str("continuity");
            this.Schedule_Double_Window = (((num >> 1 & 1) > 0)) ? base.Res2Str("schedule") : base.Res2Str("continuity");
            this.Schedule_Heating_Hotwater = (((num >> 4 & 1) > 0)) ? base.Res2Str("schedule") : base.Res2Str("continuity");


            // STHC250_USE keeps a bool, while the flag read next from 301 becomes used or unused
            // text. Both test only bit 0.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 300);
            this.STHC250_USE = ((num & 1) > 0);
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            this.Gamwoodetection_USE = (((num & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            // The detection time at 302 is always shown as a count of seconds, so 0 reads as 0
            // followed by the sec text. The waiting time at 303 instead shows 0 as the unused
            // text.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            this.Time_Detect_Gamwoo = $"{num}{base.Res2Str("sec")}";
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            if (num == 0)
                this.Waiting_Time_Detect_Gamwoo = base.Res2Str("unused");
            else
                this.Waiting_Time_Detect_Gamwoo = $"{num}{base.Res2Str("sec")}";
            // Same split as the detection pair: the start time at 304 always shows its seconds,
            // while the waiting time at 305 turns 0 into the unused text and 45 into 45 plus the
            // sec text.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            this.Single_Window_Starttime = $"{num}{base.Res2Str("sec")}";
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            if (num == 0)
                this.Waiting_Time_Singwindow = base.Res2Str("unused");
            else
                this.Waiting_Time_Singwindow = $"{num}{base.Res2Str("sec")}";
            // The single window set point and deviation are tenths with one decimal and ℃, so raw
            // 250 and 15 give 25.0℃ and 1.5℃.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            this.Single_Window_Tempset = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            this.Single_WIndow_Tempdev = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // Step-use word: bits 0 to 5 enable steps 1 to 6. Raw 33, binary 100001, marks steps 1
            // and 6 as used and steps 2 to 5 as unused.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            this.Single_1Step_Use = (((num & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Single_2Step_Use = (((num >> 1 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Single_3Step_Use = (((num >> 2 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Single_4Step_Use = (((num >> 3 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Single_5Step_Use = (((num >> 4 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Single_6Step_Use = (((num >> 5 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            // Schedule times: step n starts at address 307 + 2n and ends at 308 + 2n, so step 1
            // uses 309 and 310 and step 6 uses 319 and 320. In each address the high byte is the
            // hour and the low byte the minute.
            this.Single_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 309);
            this.Single_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 309);
            // The string reads the hour and minute properties that were just assigned, so both
            // byte reads must come before it. Hour 6 and minute 5 give 6, the hour2 text, a space,
            // 05 and the minute text. D2 pads only the minute; the hour is printed without
            // padding.
            this.Single_Start1Step = string.Format($"{Single_Start1Stephour}{base.Res2Str("hour2")} {Single_Start1Stepmin:D2}{base.Res2Str("minute")}");
            // The end of step 1 at 310 follows the same three-line pattern. Every later start and
            // end repeats it with the next address.
            this.Single_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 310);
            this.Single_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 310);
            this.Single_End1Step = string.Format($"{Single_End1Stephour}{base.Res2Str("hour2")} {Single_End1Stepmin:D2}{base.Res2Str("minute")}");
            // Step 2 starts at 311: high byte 18 and low byte 30 would give 18, the hour2 text, a
            // space, 30 and the minute text.
            this.Single_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 311);
            this.Single_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 311);
            this.Single_Start2Step = string.Format($"{Single_Start2Stephour}{base.Res2Str("hour2")} {Single_Start2Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 312);
            this.Single_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 312);
            this.Single_End2Step = string.Format($"{Single_End2Stephour}{base.Res2Str("hour2")} {Single_End2Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 313);
            this.Single_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 313);
            this.Single_Start3Step = string.Format($"{Single_Start3Stephour}{base.Res2Str("hour2")} {Single_Start3Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 314);
            this.Single_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 314);
            this.Single_End3Step = string.Format($"{Single_End3Stephour}{base.Res2Str("hour2")} {Single_End3Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 315);
            this.Single_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 315);
            this.Single_Start4Step = string.Format($"{Single_Start4Stephour}{base.Res2Str("hour2")} {Single_Start4Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 316);
            this.Single_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 316);
            this.Single_End4Step = string.Format($"{Single_End4Stephour}{base.Res2Str("hour2")} {Single_End4Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 317);
            this.Single_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 317);
            this.Single_Start5Step = string.Format($"{Single_Start5Stephour}{base.Res2Str("hour2")} {Single_Start5Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 318);
            this.Single_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 318);
            this.Single_End5Step = string.Format($"{Single_End5Stephour}{base.Res2Str("hour2")} {Single_End5Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 319);
            this.Single_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 319);
            this.Single_Start6Step = string.Format($"{Single_Start6Stephour}{base.Res2Str("hour2")} {Single_Start6Stepmin:D2}{base.Res2Str("minute")}");
            this.Single_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 320);
            this.Single_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 320);
            this.Single_End6Step = string.Format($"{Single_End6Stephour}{base.Res2Str("hour2")} {Single_End6Stepmin:D2}{base.Res2Str("minute")}");
            // Step temperatures for steps 1 to 6 are at 321 to 326, right after the last end time,
            // and are tenths: raw 235 gives 23.5℃.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            this.Single_Temp1Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            this.Single_Temp2Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            this.Single_Temp3Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            this.Single_Temp4Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            this.Single_Temp5Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            this.Single_Temp6Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // The double window block starts at 327, right after the single window temperatures,
            // and keeps the same order: set point, deviation, step-use word, times, temperatures.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            this.Double_Window_Tempset = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            this.Double_WIndow_Tempdev = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // Step-use bits work as for the single window: bit n-1 enables step n, so raw 3
            // enables steps 1 and 2 only.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            this.Double_1Step_Use = (((num & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Double_2Step_Use = (((num >> 1 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Double_3Step_Use = (((num >> 2 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Double_4Step_Use = (((num >> 3 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Double_5Step_Use = (((num >> 4 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Double_6Step_Use = (((num >> 5 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            // Double window step n starts at 328 + 2n and ends at 329 + 2n. That gives 330 and 331
            // for step 1 and 340 and 341 for step 6.
            this.Double_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 330);
            this.Double_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 330);
            this.Double_Start1Step = string.Format($"{Double_Start1Stephour}{base.Res2Str("hour2")} {Double_Start1Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 331);
            this.Double_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 331);
            this.Double_End1Step = string.Format($"{Double_End1Stephour}{base.Res2Str("hour2")} {Double_End1Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 332);
            this.Double_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 332);
            this.Double_Start2Step = string.Format($"{Double_Start2Stephour}{base.Res2Str("hour2")} {Double_Start2Stepmin:D2}{base.Res2Str("minute")}");
            // Same pattern for the end of step 2 at 333. The hour byte is read before the string
            // is built, as in every pair.
            this.Double_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 333);            
            this.Double_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 333); 
            this.Double_End2Step = string.Format($"{Double_End2Stephour}{base.Res2Str("hour2")} {Double_End2Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 334);            
            this.Double_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 334); 
            this.Double_Start3Step = string.Format($"{Double_Start3Stephour}{base.Res2Str("hour2")} {Double_Start3Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 335);            
            this.Double_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 335); 
            this.Double_End3Step = string.Format($"{Double_End3Stephour}{base.Res2Str("hour2")} {Double_End3Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 336);            
            this.Double_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 336); 
            this.Double_Start4Step = string.Format($"{Double_Start4Stephour}{base.Res2Str("hour2")} {Double_Start4Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 337);            
            this.Double_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 337); 
            this.Double_End4Step = string.Format($"{Double_End4Stephour}{base.Res2Str("hour2")} {Double_End4Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 338);            
            this.Double_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 338); 
            this.Double_Start5Step = string.Format($"{Double_Start5Stephour}{base.Res2Str("hour2")} {Double_Start5Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 339);            
            this.Double_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 339); 
            this.Double_End5Step = string.Format($"{Double_End5Stephour}{base.Res2Str("hour2")} {Double_End5Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 340);            
            this.Double_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 340); 
            this.Double_Start6Step = string.Format($"{Double_Start6Stephour}{base.Res2Str("hour2")} {Double_Start6Stepmin:D2}{base.Res2Str("minute")}");
            this.Double_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 341);            
            this.Double_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 341); 
            this.Double_End6Step = string.Format($"{Double_End6Stephour}{base.Res2Str("hour2")} {Double_End6Stepmin:D2}{base.Res2Str("minute")}");
            // The double window step temperatures are at 342 to 347, one per step, each scaled by
            // 0.1 and shown with one decimal.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            this.Double_Temp1Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            this.Double_Temp2Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            this.Double_Temp3Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            this.Double_Temp4Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            this.Double_Temp5Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            this.Double_Temp6Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // Ra_Fan takes two addresses, 348 and 349, for its set point and deviation. No step
            // data is read for it.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            this.Ra_Fan_TempSet = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            this.Ra_Fan_Tempdev = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // The floating fan block begins with a deviation at 350 and reads no set point, so it
            // is one address shorter than the other schedule blocks.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            this.Floating_Fan_Tempdev = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // Floating fan step-use bits 0 to 5 at 351 use the same mapping as the window blocks:
            // raw 63 marks all six steps as used.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            this.Floating_Fan_1Step_Use = (((num & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Floating_Fan_2Step_Use = (((num >> 1 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Floating_Fan_3Step_Use = (((num >> 2 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Floating_Fan_4Step_Use = (((num >> 3 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Floating_Fan_5Step_Use = (((num >> 4 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Floating_Fan_6Step_Use = (((num >> 5 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            // Floating fan step n starts at 350 + 2n and ends at 351 + 2n: 352 and 353 for step 1,
            // 362 and 363 for step 6.
            this.Floating_Fan_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 352);
            this.Floating_Fan_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            this.Floating_Fan_Start1Step = string.Format($"{Floating_Fan_Start1Stephour}{base.Res2Str("hour2")} {Floating_Fan_Start1Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 353);
            this.Floating_Fan_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            this.Floating_Fan_End1Step = string.Format($"{Floating_Fan_End1Stephour}{base.Res2Str("hour2")} {Floating_Fan_End1Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 354);
            this.Floating_Fan_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            this.Floating_Fan_Start2Step = string.Format($"{Floating_Fan_Start2Stephour}{base.Res2Str("hour2")} {Floating_Fan_Start2Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 355);
            this.Floating_Fan_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            this.Floating_Fan_End2Step = string.Format($"{Floating_Fan_End2Stephour}{base.Res2Str("hour2")} {Floating_Fan_End2Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 356);
            this.Floating_Fan_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 356);
            this.Floating_Fan_Start3Step = string.Format($"{Floating_Fan_Start3Stephour}{base.Res2Str("hour2")} {Floating_Fan_Start3Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 357);
            this.Floating_Fan_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 357);
            this.Floating_Fan_End3Step = string.Format($"{Floating_Fan_End3Stephour}{base.Res2Str("hour2")} {Floating_Fan_End3Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 358);
            this.Floating_Fan_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 358);
            this.Floating_Fan_Start4Step = string.Format($"{Floating_Fan_Start4Stephour}{base.Res2Str("hour2")} {Floating_Fan_Start4Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 359);
            this.Floating_Fan_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 359);
            this.Floating_Fan_End4Step = string.Format($"{Floating_Fan_End4Stephour}{base.Res2Str("hour2")} {Floating_Fan_End4Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 360);
            this.Floating_Fan_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 360);
            this.Floating_Fan_Start5Step = string.Format($"{Floating_Fan_Start5Stephour}{base.Res2Str("hour2")} {Floating_Fan_Start5Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 361);
            this.Floating_Fan_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 361);
            this.Floating_Fan_End5Step = string.Format($"{Floating_Fan_End5Stephour}{base.Res2Str("hour2")} {Floating_Fan_End5Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 362);
            this.Floating_Fan_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 362);
            this.Floating_Fan_Start6Step = string.Format($"{Floating_Fan_Start6Stephour}{base.Res2Str("hour2")} {Floating_Fan_Start6Stepmin:D2}{base.Res2Str("minute")}");
            this.Floating_Fan_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 363);
            this.Floating_Fan_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 363);
            this.Floating_Fan_End6Step = string.Format($"{Floating_Fan_End6Stephour}{base.Res2Str("hour2")} {Floating_Fan_End6Stepmin:D2}{base.Res2Str("minute")}");
            // The floating fan temperatures for steps 1 to 6 are at 364 to 369, tenths with one
            // decimal.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            this.Floating_Fan_Temp1Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            this.Floating_Fan_Temp2Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            this.Floating_Fan_Temp3Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            this.Floating_Fan_Temp4Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            this.Floating_Fan_Temp5Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            this.Floating_Fan_Temp6Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // Heating hot water block: set point at 370 and deviation at 371, both tenths with ℃,
            // then the step-use word at 372.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            this.Heating_Hotwater_TempSet = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            this.Heating_Hotwater_Tempdev = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // Bits 0 to 5 again map to steps 1 to 6, so raw 0 marks all six as unused.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            this.Heating_Hotwater_1Step_Use = (((num & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Heating_Hotwater_2Step_Use = (((num >> 1 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Heating_Hotwater_3Step_Use = (((num >> 2 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Heating_Hotwater_4Step_Use = (((num >> 3 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Heating_Hotwater_5Step_Use = (((num >> 4 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            this.Heating_Hotwater_6Step_Use = (((num >> 5 & 1) > 0)) ? base.Res2Str("used") : base.Res2Str("unused");
            // Heating hot water step n starts at 371 + 2n and ends at 372 + 2n: 373 and 374 for
            // step 1, 383 and 384 for step 6.
            this.Heating_Hotwater_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 373);
            this.Heating_Hotwater_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 373);
            this.Heating_Hotwater_Start1Step = string.Format($"{Heating_Hotwater_Start1Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_Start1Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 374);
            this.Heating_Hotwater_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
            this.Heating_Hotwater_End1Step = string.Format($"{Heating_Hotwater_End1Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_End1Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 375);
            this.Heating_Hotwater_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
            this.Heating_Hotwater_Start2Step = string.Format($"{Heating_Hotwater_Start2Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_Start2Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 376);
            this.Heating_Hotwater_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);
            this.Heating_Hotwater_End2Step = string.Format($"{Heating_Hotwater_End2Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_End2Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 377);
            this.Heating_Hotwater_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
            this.Heating_Hotwater_Start3Step = string.Format($"{Heating_Hotwater_Start3Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_Start3Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 378);
            this.Heating_Hotwater_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 378);
            this.Heating_Hotwater_End3Step = string.Format($"{Heating_Hotwater_End3Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_End3Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 379);            
            this.Heating_Hotwater_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 379); 
            this.Heating_Hotwater_Start4Step = string.Format($"{Heating_Hotwater_Start4Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_Start4Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 380);
            this.Heating_Hotwater_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 380); 
            this.Heating_Hotwater_End4Step = string.Format($"{Heating_Hotwater_End4Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_End4Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 381);
            this.Heating_Hotwater_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 381); 
            this.Heating_Hotwater_Start5Step = string.Format($"{Heating_Hotwater_Start5Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_Start5Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 382);            
            this.Heating_Hotwater_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 382); 
            this.Heating_Hotwater_End5Step = string.Format($"{Heating_Hotwater_End5Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_End5Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 383);            
            this.Heating_Hotwater_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 383); 
            this.Heating_Hotwater_Start6Step = string.Format($"{Heating_Hotwater_Start6Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_Start6Stepmin:D2}{base.Res2Str("minute")}");
            this.Heating_Hotwater_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 384);            
            this.Heating_Hotwater_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 384); 
            this.Heating_Hotwater_End6Step = string.Format($"{Heating_Hotwater_End6Stephour}{base.Res2Str("hour2")} {Heating_Hotwater_End6Stepmin:D2}{base.Res2Str("minute")}");
            // The last six reads, 385 to 390, are the heating hot water step temperatures. Index
            // 390 is the highest one Update reads.
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            this.Heating_Hotwater_Temp1Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            this.Heating_Hotwater_Temp2Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            this.Heating_Hotwater_Temp3Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            this.Heating_Hotwater_Temp4Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            this.Heating_Hotwater_Temp5Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            num = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            this.Heating_Hotwater_Temp6Step = string.Format("{0:F1}{1}", num * 0.1, "℃");
            // A single notice sent after every field holds its new value. The setters raise
            // nothing, so without this call bound views would not learn that anything changed. It
            // runs only when the array passed both checks at the top.
            base.OnPropertyChanged("");
        }

        /// <summary>
        /// Clears the model to a blank state and sends one change notice. Booleans become false,
        /// integers and bytes become 0, measured doubles become NaN, and every display string
        /// becomes empty. It reads no data and calls Res2Str for nothing, so labels such as unused,
        /// N.O or OFF appear only after an Update.
        /// </summary>
        public void Init() {
            this.Oouput_Singleopen = false;
            this.Oouput_Singleclose = false;
            this.Oouput_Doubleopen = false;
            this.Oouput_Doubleclose = false;
            this.Oouput_Rafan = false;
            this.Oouput_Floatingfan = false;
            this.Oouput_Heating_Hotwater = false;
            // NaN, not 0, marks a measured value as not read yet. NaN is not equal to anything,
            // not even itself, so code that checks these values must use double.IsNaN rather than
            // ==.
            this.PT1 = (double.NaN);
            this.PT2 = (double.NaN);
            this.NTC = (double.NaN);
            // Integers have no NaN, so AI1, SRQ, the CO2 value and Externalinsolation reset to 0.
            // After Init they look the same as a real zero reading.
            this.AI1 = 0;
            // CurAI1 is cleared here. Update does not touch it when the AI1 type code is 0, so
            // after Init followed by such an Update it stays empty.
            this.CurAI1 = string.Empty;
            this.SRQ = 0;
            this.Temp = (double.NaN);
            this.Humi = (double.NaN);
            this.STHC250_CO2 = 0;
            this.STHC250_Temp = (double.NaN);
            this.STHC250_Humi = (double.NaN);
            // Reset to 0 along with the other integer readings.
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
            // Both AI1 label strings are emptied. A later Update with type code 0 sets only
            // Sensor_AI1, so Sensor_AI1Text stays empty in that case.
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
            // The contact and time strings become empty rather than N.O or unused, so the view
            // shows blanks until data arrives.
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
            // The manual, control mode and schedule strings are also emptied rather than set to
            // OFF, manual or continuity.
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
            // The hour and minute bytes go to 0. The matching display strings above are set to
            // empty directly and are not rebuilt from these zeros.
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
            this.Floating_Fan_Temp1Step = string.Empty;
            this.Floating_Fan_Temp2Step = string.Empty;
            this.Floating_Fan_Temp3Step = string.Empty;
            this.Floating_Fan_Temp4Step = string.Empty;
            this.Floating_Fan_Temp5Step = string.Empty;
            this.Floating_Fan_Temp6Step = string.Empty;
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
            // The same single notice as at the end of Update, sent once after all the resets.
            base.OnPropertyChanged("");
        }
        // Model's Properties
        public bool Oouput_Singleopen {
            // Every property in this list is a bare pass-through: the getter returns the backing
            // field and the setter stores the value without comparing or notifying. A direct write
            // is seen by later reads but is announced only by the next Update or Init.
            get => this._Oouput_Singleopen;
            set => this._Oouput_Singleopen = value;
        }
        public bool Oouput_Singleclose {
            get => this._Oouput_Singleclose;
            set => this._Oouput_Singleclose = value;
        }
        public bool Oouput_Doubleopen {
            get => this._Oouput_Doubleopen;
            set => this._Oouput_Doubleopen = value;
        }
        public bool Oouput_Doubleclose {
            get => this._Oouput_Doubleclose;
            set => this._Oouput_Doubleclose = value;
        }
        public bool Oouput_Rafan {
            get => this._Oouput_Rafan;
            set => this._Oouput_Rafan = value;
        }
        public bool Oouput_Floatingfan {
            get => this._Oouput_Floatingfan;
            set => this._Oouput_Floatingfan = value;
        }
        public bool Oouput_Heating_Hotwater {
            get => this._Oouput_Heating_Hotwater;
            set => this._Oouput_Heating_Hotwater = value;
        }
        /// <summary>
        /// Scaled value from index 209 after Update, NaN after Init. PT2 and NTC below follow the
        /// same rule, reading 210 and 211.
        /// </summary>
        public double PT1 {
            get => this._PT1;
            set => this._PT1 = value;
        }
        public double PT2 {
            get => this._PT2;
            set => this._PT2 = value;
        }
        public double NTC {
            get => this._NTC;
            set => this._NTC = value;
        }
        /// <summary>
        /// Raw AI1 number: the 32-bit value from 217 for type code 1, or the 16-bit value from 228
        /// for type code 2. It is left unchanged for any other code.
        /// </summary>
        public int AI1 {
            get => this._AI1;
            set => this._AI1 = value;
        }
        /// <summary>
        /// Unscaled value from index 219, and 0 after Init.
        /// </summary>
        public int SRQ {
            get => this._SRQ;
            set => this._SRQ = value;
        }
        /// <summary>
        /// Temp and Humi come from 223 and 224 scaled by 0.1, so a raw humidity of 512 gives 51.2.
        /// </summary>
        public double Temp {
            get => this._Temp;
            set => this._Temp = value;
        }
        public double Humi {
            get => this._Humi;
            set => this._Humi = value;
        }
        /// <summary>
        /// Whole-number value from index 225, and 0 after Init.
        /// </summary>
        public int STHC250_CO2 {
            get => this._STHC250_CO2;
            set => this._STHC250_CO2 = value;
        }
        /// <summary>
        /// STHC250 temperature and humidity come from 226 and 227, scaled by 0.1. They are NaN
        /// until the first Update.
        /// </summary>
        public double STHC250_Temp {
            get => this._STHC250_Temp;
            set => this._STHC250_Temp = value;
        }
        public double STHC250_Humi {
            get => this._STHC250_Humi;
            set => this._STHC250_Humi = value;
        }
        public int Externalinsolation {
            get => this._Externalinsolation;
            set => this._Externalinsolation = value;
        }
        /// <summary>
        /// The AI1 number plus a unit suffix, for example 850W/㎡. It is empty after Init and
        /// untouched by Update when the type code is 0.
        /// </summary>
        public string CurAI1 {
            get => this._CurAI1;
            set => this._CurAI1 = value;
        }
        /// <summary>
        /// Alarm_PT1 is bit 0 of index 241. The alarm properties after it take bits 1 to 13 in the
        /// order listed.
        /// </summary>
        public bool Alarm_PT1 {
            get => this._Alarm_PT1;
            set => this._Alarm_PT1 = value;
        }
        public bool Alarm_PT2 {
            get => this._Alarm_PT2;
            set => this._Alarm_PT2 = value;
        }
        public bool Alarm_NTC {
            get => this._Alarm_NTC;
            set => this._Alarm_NTC = value;
        }
        public bool Alarm_ILL {
            get => this._Alarm_ILL;
            set => this._Alarm_ILL = value;
        }
        public bool Alarm_SRQ {
            get => this._Alarm_SRQ;
            set => this._Alarm_SRQ = value;
        }
        public bool Alarm_INT_NTC {
            get => this._Alarm_INT_NTC;
            set => this._Alarm_INT_NTC = value;
        }
        /// <summary>
        /// Alarm_CP_01_Comm and Alarm_CP_01 are bits 6 and 7 of the alarm word.
        /// </summary>
        public bool Alarm_CP_01_Comm {
            get => this._Alarm_CP_01_Comm;
            set => this._Alarm_CP_01_Comm = value;
        }
        public bool Alarm_CP_01 {
            get => this._Alarm_CP_01;
            set => this._Alarm_CP_01 = value;
        }
        public bool Alarm_Heating_Hotwater {
            get => this._Alarm_Heating_Hotwater;
            set => this._Alarm_Heating_Hotwater = value;
        }
        public bool Alarm_Ra_Fan {
            get => this._Alarm_Ra_Fan;
            set => this._Alarm_Ra_Fan = value;
        }
        public bool Alarm_Floating_Fan {
            get => this._Alarm_Floating_Fan;
            set => this._Alarm_Floating_Fan = value;
        }
        /// <summary>
        /// Bits 11 and 12 of the alarm word. Bit 13 feeds Alarm_EI_sensor below.
        /// </summary>
        public bool Alarm_STHC_250_Comm {
            get => this._Alarm_STHC_250_Comm;
            set => this._Alarm_STHC_250_Comm = value;
        }
        public bool Alarm_STHC_250 {
            get => this._Alarm_STHC_250;
            set => this._Alarm_STHC_250 = value;
        }
        public bool Alarm_EI_sensor {
            get => this._Alarm_EI_sensor;
            set => this._Alarm_EI_sensor = value;
        }
        /// <summary>
        /// Bit 0 of index 245. System_Run_Status and Gamwoo_Detection use bits 1 and 2.
        /// </summary>
        public bool System_Run {
            get => this._System_Run;
            set => this._System_Run = value;
        }
        public bool System_Run_Status {
            get => this._System_Run_Status;
            set => this._System_Run_Status = value;
        }
        public bool Gamwoo_Detection {
            get => this._Gamwoo_Detection;
            set => this._Gamwoo_Detection = value;
        }
        /// <summary>
        /// N.C or N.O from bit 0 of index 249. The next five use bits 1 to 5.
        /// </summary>
        public string DISingle_Window_Reset {
            get => this._DISingle_Window_Reset;
            set => this._DISingle_Window_Reset = value;
        }
        public string DIDouble_Window_Reset {
            get => this._DIDouble_Window_Reset;
            set => this._DIDouble_Window_Reset = value;
        }
        public string DIHeating_Hotwater {
            get => this._DIHeating_Hotwater;
            set => this._DIHeating_Hotwater = value;
        }
        public string DIRa_Fan {
            get => this._DIRa_Fan;
            set => this._DIRa_Fan = value;
        }
        public string DIFloating_Fan {
            get => this._DIFloating_Fan;
            set => this._DIFloating_Fan = value;
        }
        public string DIGamwoo_Detection {
            get => this._DIGamwoo_Detection;
            set => this._DIGamwoo_Detection = value;
        }
        /// <summary>
        /// Seconds text, or the unused text for 0, from index 250. The next five read 251 to 255 in
        /// order.
        /// </summary>
        public string DITimeSingle_Window_Reset {
            get => this._DITimeSingle_Window_Reset;
            set => this._DITimeSingle_Window_Reset = value;
        }
        public string DITimeDouble_Window_Reset {
            get => this._DITimeDouble_Window_Reset;
            set => this._DITimeDouble_Window_Reset = value;
        }
        public string DITimeHeating_Hotwater {
            get => this._DITimeHeating_Hotwater;
            set => this._DITimeHeating_Hotwater = value;
        }
        public string DITimeRa_Fan {
            get => this._DITimeRa_Fan;
            set => this._DITimeRa_Fan = value;
        }
        public string DITimeFloating_Fan {
            get => this._DITimeFloating_Fan;
            set => this._DITimeFloating_Fan = value;
        }
        public string DITimeGamwoo_Detection {
            get => this._DITimeGamwoo_Detection;
            set => this._DITimeGamwoo_Detection = value;
        }
        /// <summary>
        /// Bit 0 of index 275 only; PT2 and NTC below read 276 and 277.
        /// </summary>
        public bool Sensor_PT1_Use {
            get => this._Sensor_PT1_Use;
            set => this._Sensor_PT1_Use = value;
        }
        public bool Sensor_PT2_Use {
            get => this._Sensor_PT2_Use;
            set => this._Sensor_PT2_Use = value;
        }
        public bool Sensor_NTC_Use {
            get => this._Sensor_NTC_Use;
            set => this._Sensor_NTC_Use = value;
        }
        /// <summary>
        /// The Res2Str text for unused, illumination or external_insolation, chosen by the type
        /// code at index 278.
        /// </summary>
        public string Sensor_AI1 {
            get => this._Sensor_AI1;
            set => this._Sensor_AI1 = value;
        }
        /// <summary>
        /// Gets the same text as Sensor_AI1 for codes 1 and 2 but is never set to the unused text.
        /// After a code 0 update it can therefore differ from Sensor_AI1.
        /// </summary>
        public string Sensor_AI1Text {
            get => this._Sensor_AI1Text;
            set => this._Sensor_AI1Text = value;
        }
        /// <summary>
        /// True for codes 1 and 2, false for code 0, and unchanged for any other code.
        /// </summary>
        public bool Sensor_AI1_Use {
            get => this._Sensor_AI1_Use;
            set => this._Sensor_AI1_Use = value;
        }
        /// <summary>
        /// Bit 0 of index 279.
        /// </summary>
        public bool Sensor_SRQ_Use {
            get => this._Sensor_SRQ_Use;
            set => this._Sensor_SRQ_Use = value;
        }
        /// <summary>
        /// One-decimal text with ℃ from the tenths value at 281. PT2 and NTC use 282 and 283.
        /// </summary>
        public string Sensor_PT1_Cal {
            get => this._Sensor_PT1_Cal;
            set => this._Sensor_PT1_Cal = value;
        }
        public string Sensor_PT2_Cal {
            get => this._Sensor_PT2_Cal;
            set => this._Sensor_PT2_Cal = value;
        }
        public string Sensor_NTC_Cal {
            get => this._Sensor_NTC_Cal;
            set => this._Sensor_NTC_Cal = value;
        }
        /// <summary>
        /// Whole number from index 284 with lux or W/㎡. It is set only inside the type code 1 and 2
        /// branches.
        /// </summary>
        public string Sensor_AI1_Cal {
            get => this._Sensor_AI1_Cal;
            set => this._Sensor_AI1_Cal = value;
        }
        /// <summary>
        /// Whole number from index 285 with W/㎡, always set.
        /// </summary>
        public string Sensor_SRQ_Cal {
            get => this._Sensor_SRQ_Cal;
            set => this._Sensor_SRQ_Cal = value;
        }
        /// <summary>
        /// The 32-bit values from 287 and 289, with the unit of the current type code. They are not
        /// refreshed when the code is 0.
        /// </summary>
        public string Sensor_AI1_Min {
            get => this._Sensor_AI1_Min;
            set => this._Sensor_AI1_Min = value;
        }
        public string Sensor_AI1_Max {
            get => this._Sensor_AI1_Max;
            set => this._Sensor_AI1_Max = value;
        }
        /// <summary>
        /// The 16-bit values from 291 and 292, always with W/㎡.
        /// </summary>
        public string Sensor_SRQ_Min {
            get => this._Sensor_SRQ_Min;
            set => this._Sensor_SRQ_Min = value;
        }
        public string Sensor_SRQ_Max {
            get => this._Sensor_SRQ_Max;
            set => this._Sensor_SRQ_Max = value;
        }
        /// <summary>
        /// Bit 0 of index 294.
        /// </summary>
        public bool Sensor_TH_Use {
            get => this._Sensor_TH_Use;
            set => this._Sensor_TH_Use = value;
        }
        public string Sensor_Temp_Cal {
            get => this._Sensor_Temp_Cal;
            set => this._Sensor_Temp_Cal = value;
        }
        /// <summary>
        /// One-decimal text with % from the tenths value at 296. Sensor_Temp_Cal above uses 295
        /// with ℃.
        /// </summary>
        public string Sensor_Humi_Cal {
            get => this._Sensor_Humi_Cal;
            set => this._Sensor_Humi_Cal = value;
        }
        /// <summary>
        /// Literal ON or OFF from bit 0 of index 297. The next four use bits 1 to 4.
        /// </summary>
        public string Manual_Single_Window {
            get => this._Manual_Single_Window;
            set => this._Manual_Single_Window = value;
        }
        public string Manual_Double_Window {
            get => this._Manual_Double_Window;
            set => this._Manual_Double_Window = value;
        }
        public string Manual_Ra_Fan {
            get => this._Manual_Ra_Fan;
            set => this._Manual_Ra_Fan = value;
        }
        public string Manual_Floating_Fan {
            get => this._Manual_Floating_Fan;
            set => this._Manual_Floating_Fan = value;
        }
        public string Manual_Heating_Hotwater {
            get => this._Manual_Heating_Hotwater;
            set => this._Manual_Heating_Hotwater = value;
        }
        /// <summary>
        /// Auto or manual text from bit 0 of index 298. The next four follow bits 1 to 4.
        /// </summary>
        public string Controlmode_Single_Window {
            get => this._Controlmode_Single_Window;
            set => this._Controlmode_Single_Window = value;
        }
        public string Controlmode_Double_Window {
            get => this._Controlmode_Double_Window;
            set => this._Controlmode_Double_Window = value;
        }
        public string Controlmode_Ra_Fan {
            get => this._Controlmode_Ra_Fan;
            set => this._Controlmode_Ra_Fan = value;
        }
        public string Controlmode_Floating_Fan {
            get => this._Controlmode_Floating_Fan;
            set => this._Controlmode_Floating_Fan = value;
        }
        public string Controlmode_Heating_Hotwater {
            get => this._Controlmode_Heating_Hotwater;
            set => this._Controlmode_Heating_Hotwater = value;
        }
        /// <summary>
        /// Schedule or continuity text from bit 0 of index 299; the double window property below
        /// uses bit 1.
        /// </summary>
        public string Schedule_Single_Window {
            get => this._Schedule_Single_Window;
            set => this._Schedule_Single_Window = value;
        }
        public string Schedule_Double_Window {
            get => this._Schedule_Double_Window;
            set => this._Schedule_Double_Window = value;
        }
        /// <summary>
        /// Uses bit 4 of index 299, the same bit position heating hot water has at 297 and 298.
        /// </summary>
        public string Schedule_Heating_Hotwater {
            get => this._Schedule_Heating_Hotwater;
            set => this._Schedule_Heating_Hotwater = value;
        }
        /// <summary>
        /// Bit 0 of index 300, kept as a bool.
        /// </summary>
        public bool STHC250_USE {
            get => this._STHC250_USE;
            set => this._STHC250_USE = value;
        }
        /// <summary>
        /// Used or unused text from bit 0 of index 301.
        /// </summary>
        public string Gamwoodetection_USE {
            get => this._Gamwoodetection_USE;
            set => this._Gamwoodetection_USE = value;
        }
        /// <summary>
        /// Seconds text from index 302, shown even when the value is 0.
        /// </summary>
        public string Time_Detect_Gamwoo {
            get => this._Time_Detect_Gamwoo;
            set => this._Time_Detect_Gamwoo = value;
        }
        /// <summary>
        /// The unused text when index 303 holds 0, otherwise seconds text.
        /// </summary>
        public string Waiting_Time_Detect_Gamwoo {
            get => this._Waiting_Time_Detect_Gamwoo;
            set => this._Waiting_Time_Detect_Gamwoo = value;
        }
        /// <summary>
        /// Seconds text from index 304; 0 is shown as a number.
        /// </summary>
        public string Single_Window_Starttime {
            get => this._Single_Window_Starttime;
            set => this._Single_Window_Starttime = value;
        }
        /// <summary>
        /// The unused text when index 305 holds 0, otherwise seconds text.
        /// </summary>
        public string Waiting_Time_Singwindow {
            get => this._Waiting_Time_Singwindow;
            set => this._Waiting_Time_Singwindow = value;
        }
        /// <summary>
        /// Tenths from index 306 with one decimal and ℃. The deviation below comes from 307 in the
        /// same way.
        /// </summary>
        public string Single_Window_Tempset {
            get => this._Single_Window_Tempset;
            set => this._Single_Window_Tempset = value;
        }
        public string Single_WIndow_Tempdev {
            get => this._Single_WIndow_Tempdev;
            set => this._Single_WIndow_Tempdev = value;
        }
        /// <summary>
        /// Used or unused text from bit 0 of index 308. Steps 2 to 6 follow bits 1 to 5.
        /// </summary>
        public string Single_1Step_Use {
            get => this._Single_1Step_Use;
            set => this._Single_1Step_Use = value;
        }
        public string Single_2Step_Use {
            get => this._Single_2Step_Use;
            set => this._Single_2Step_Use = value;
        }
        public string Single_3Step_Use {
            get => this._Single_3Step_Use;
            set => this._Single_3Step_Use = value;
        }
        public string Single_4Step_Use {
            get => this._Single_4Step_Use;
            set => this._Single_4Step_Use = value;
        }
        public string Single_5Step_Use {
            get => this._Single_5Step_Use;
            set => this._Single_5Step_Use = value;
        }
        public string Single_6Step_Use {
            get => this._Single_6Step_Use;
            set => this._Single_6Step_Use = value;
        }
        /// <summary>
        /// Display text built from Single_Start1Stephour and Single_Start1Stepmin, both read from
        /// 309. The other start strings use 311, 313, 315, 317 and 319.
        /// </summary>
        public string Single_Start1Step {
            get => this._Single_Start1Step;
            set => this._Single_Start1Step = value;
        }
        public string Single_Start2Step {
            get => this._Single_Start2Step;
            set => this._Single_Start2Step = value;
        }
        public string Single_Start3Step {
            get => this._Single_Start3Step;
            set => this._Single_Start3Step = value;
        }
        public string Single_Start4Step {
            get => this._Single_Start4Step;
            set => this._Single_Start4Step = value;
        }
        public string Single_Start5Step {
            get => this._Single_Start5Step;
            set => this._Single_Start5Step = value;
        }
        public string Single_Start6Step {
            get => this._Single_Start6Step;
            set => this._Single_Start6Step = value;
        }
        /// <summary>
        /// Built from the end hour and minute at 310. Later end strings use 312, 314, 316, 318 and
        /// 320.
        /// </summary>
        public string Single_End1Step {
            get => this._Single_End1Step;
            set => this._Single_End1Step = value;
        }
        public string Single_End2Step {
            get => this._Single_End2Step;
            set => this._Single_End2Step = value;
        }
        public string Single_End3Step {
            get => this._Single_End3Step;
            set => this._Single_End3Step = value;
        }
        public string Single_End4Step {
            get => this._Single_End4Step;
            set => this._Single_End4Step = value;
        }
        public string Single_End5Step {
            get => this._Single_End5Step;
            set => this._Single_End5Step = value;
        }
        public string Single_End6Step {
            get => this._Single_End6Step;
            set => this._Single_End6Step = value;
        }
        /// <summary>
        /// High byte of index 309, stored as read, so any value from 0 to 255.
        /// </summary>
        public byte Single_Start1Stephour {
            get => this._Single_Start1Stephour;
            set => this._Single_Start1Stephour = value;
        }
        /// <summary>
        /// Low byte of index 309. It is printed with two digits in the start string, so 5 appears
        /// as 05.
        /// </summary>
        public byte Single_Start1Stepmin {
            get => this._Single_Start1Stepmin;
            set => this._Single_Start1Stepmin = value;
        }
        public byte Single_Start2Stephour {
            get => this._Single_Start2Stephour;
            set => this._Single_Start2Stephour = value;
        }
        public byte Single_Start2Stepmin {
            get => this._Single_Start2Stepmin;
            set => this._Single_Start2Stepmin = value;
        }
        public byte Single_Start3Stephour {
            get => this._Single_Start3Stephour;
            set => this._Single_Start3Stephour = value;
        }
        public byte Single_Start3Stepmin {
            get => this._Single_Start3Stepmin;
            set => this._Single_Start3Stepmin = value;
        }
        public byte Single_Start4Stephour {
            get => this._Single_Start4Stephour;
            set => this._Single_Start4Stephour = value;
        }
        public byte Single_Start4Stepmin {
            get => this._Single_Start4Stepmin;
            set => this._Single_Start4Stepmin = value;
        }
        public byte Single_Start5Stephour {
            get => this._Single_Start5Stephour;
            set => this._Single_Start5Stephour = value;
        }
        public byte Single_Start5Stepmin {
            get => this._Single_Start5Stepmin;
            set => this._Single_Start5Stepmin = value;
        }
        public byte Single_Start6Stephour {
            get => this._Single_Start6Stephour;
            set => this._Single_Start6Stephour = value;
        }
        public byte Single_Start6Stepmin {
            get => this._Single_Start6Stepmin;
            set => this._Single_Start6Stepmin = value;
        }
        /// <summary>
        /// High byte of index 310, the end of step 1.
        /// </summary>
        public byte Single_End1Stephour {
            get => this._Single_End1Stephour;
            set => this._Single_End1Stephour = value;
        }
        public byte Single_End1Stepmin {
            get => this._Single_End1Stepmin;
            set => this._Single_End1Stepmin = value;
        }
        public byte Single_End2Stephour {
            get => this._Single_End2Stephour;
            set => this._Single_End2Stephour = value;
        }
        public byte Single_End2Stepmin {
            get => this._Single_End2Stepmin;
            set => this._Single_End2Stepmin = value;
        }
        public byte Single_End3Stephour {
            get => this._Single_End3Stephour;
            set => this._Single_End3Stephour = value;
        }
        public byte Single_End3Stepmin {
            get => this._Single_End3Stepmin;
            set => this._Single_End3Stepmin = value;
        }
        public byte Single_End4Stephour {
            get => this._Single_End4Stephour;
            set => this._Single_End4Stephour = value;
        }
        public byte Single_End4Stepmin {
            get => this._Single_End4Stepmin;
            set => this._Single_End4Stepmin = value;
        }
        public byte Single_End5Stephour {
            get => this._Single_End5Stephour;
            set => this._Single_End5Stephour = value;
        }
        public byte Single_End5Stepmin {
            get => this._Single_End5Stepmin;
            set => this._Single_End5Stepmin = value;
        }
        public byte Single_End6Stephour {
            get => this._Single_End6Stephour;
            set => this._Single_End6Stephour = value;
        }
        public byte Single_End6Stepmin {
            get => this._Single_End6Stepmin;
            set => this._Single_End6Stepmin = value;
        }
        /// <summary>
        /// Tenths from index 321 with ℃. Steps 2 to 6 read 322 to 326.
        /// </summary>
        public string Single_Temp1Step {
            get => this._Single_Temp1Step;
            set => this._Single_Temp1Step = value;
        }
        public string Single_Temp2Step {
            get => this._Single_Temp2Step;
            set => this._Single_Temp2Step = value;
        }
        public string Single_Temp3Step {
            get => this._Single_Temp3Step;
            set => this._Single_Temp3Step = value;
        }
        public string Single_Temp4Step {
            get => this._Single_Temp4Step;
            set => this._Single_Temp4Step = value;
        }
        public string Single_Temp5Step {
            get => this._Single_Temp5Step;
            set => this._Single_Temp5Step = value;
        }
        public string Single_Temp6Step {
            get => this._Single_Temp6Step;
            set => this._Single_Temp6Step = value;
        }
        /// <summary>
        /// Tenths from index 327 with ℃. The deviation after it comes from 328.
        /// </summary>
        public string Double_Window_Tempset {
            get => this._Double_Window_Tempset;
            set => this._Double_Window_Tempset = value;
        }
        public string Double_WIndow_Tempdev {
            get => this._Double_WIndow_Tempdev;
            set => this._Double_WIndow_Tempdev = value;
        }
        /// <summary>
        /// Bit 0 of index 329 as used or unused text.
        /// </summary>
        public string Double_1Step_Use {
            get => this._Double_1Step_Use;
            set => this._Double_1Step_Use = value;
        }
        public string Double_2Step_Use {
            get => this._Double_2Step_Use;
            set => this._Double_2Step_Use = value;
        }
        public string Double_3Step_Use {
            get => this._Double_3Step_Use;
            set => this._Double_3Step_Use = value;
        }
        public string Double_4Step_Use {
            get => this._Double_4Step_Use;
            set => this._Double_4Step_Use = value;
        }
        public string Double_5Step_Use {
            get => this._Double_5Step_Use;
            set => this._Double_5Step_Use = value;
        }
        public string Double_6Step_Use {
            get => this._Double_6Step_Use;
            set => this._Double_6Step_Use = value;
        }
        /// <summary>
        /// Built from the high and low bytes of index 330. The other start strings use 332 to 340
        /// in steps of two.
        /// </summary>
        public string Double_Start1Step {
            get => this._Double_Start1Step;
            set => this._Double_Start1Step = value;
        }
        public string Double_Start2Step {
            get => this._Double_Start2Step;
            set => this._Double_Start2Step = value;
        }
        public string Double_Start3Step {
            get => this._Double_Start3Step;
            set => this._Double_Start3Step = value;
        }
        public string Double_Start4Step {
            get => this._Double_Start4Step;
            set => this._Double_Start4Step = value;
        }
        public string Double_Start5Step {
            get => this._Double_Start5Step;
            set => this._Double_Start5Step = value;
        }
        public string Double_Start6Step {
            get => this._Double_Start6Step;
            set => this._Double_Start6Step = value;
        }
        public string Double_End1Step {
            get => this._Double_End1Step;
            set => this._Double_End1Step = value;
        }
        public string Double_End2Step {
            get => this._Double_End2Step;
            set => this._Double_End2Step = value;
        }
        public string Double_End3Step {
            get => this._Double_End3Step;
            set => this._Double_End3Step = value;
        }
        public string Double_End4Step {
            get => this._Double_End4Step;
            set => this._Double_End4Step = value;
        }
        public string Double_End5Step {
            get => this._Double_End5Step;
            set => this._Double_End5Step = value;
        }
        public string Double_End6Step {
            get => this._Double_End6Step;
            set => this._Double_End6Step = value;
        }
        /// <summary>
        /// High byte of index 330. Its minute partner is the low byte of the same address.
        /// </summary>
        public byte Double_Start1Stephour {
            get => this._Double_Start1Stephour;
            set => this._Double_Start1Stephour = value;
        }
        public byte Double_Start1Stepmin {
            get => this._Double_Start1Stepmin;
            set => this._Double_Start1Stepmin = value;
        }
        public byte Double_Start2Stephour {
            get => this._Double_Start2Stephour;
            set => this._Double_Start2Stephour = value;
        }
        public byte Double_Start2Stepmin {
            get => this._Double_Start2Stepmin;
            set => this._Double_Start2Stepmin = value;
        }
        public byte Double_Start3Stephour {
            get => this._Double_Start3Stephour;
            set => this._Double_Start3Stephour = value;
        }
        public byte Double_Start3Stepmin {
            get => this._Double_Start3Stepmin;
            set => this._Double_Start3Stepmin = value;
        }
        public byte Double_Start4Stephour {
            get => this._Double_Start4Stephour;
            set => this._Double_Start4Stephour = value;
        }
        public byte Double_Start4Stepmin {
            get => this._Double_Start4Stepmin;
            set => this._Double_Start4Stepmin = value;
        }
        public byte Double_Start5Stephour {
            get => this._Double_Start5Stephour;
            set => this._Double_Start5Stephour = value;
        }
        public byte Double_Start5Stepmin {
            get => this._Double_Start5Stepmin;
            set => this._Double_Start5Stepmin = value;
        }
        public byte Double_Start6Stephour {
            get => this._Double_Start6Stephour;
            set => this._Double_Start6Stephour = value;
        }
        public byte Double_Start6Stepmin {
            get => this._Double_Start6Stepmin;
            set => this._Double_Start6Stepmin = value;
        }
        public byte Double_End1Stephour {
            get => this._Double_End1Stephour;
            set => this._Double_End1Stephour = value;
        }
        public byte Double_End1Stepmin {
            get => this._Double_End1Stepmin;
            set => this._Double_End1Stepmin = value;
        }
        public byte Double_End2Stephour {
            get => this._Double_End2Stephour;
            set => this._Double_End2Stephour = value;
        }
        public byte Double_End2Stepmin {
            get => this._Double_End2Stepmin;
            set => this._Double_End2Stepmin = value;
        }
        public byte Double_End3Stephour {
            get => this._Double_End3Stephour;
            set => this._Double_End3Stephour = value;
        }
        public byte Double_End3Stepmin {
            get => this._Double_End3Stepmin;
            set => this._Double_End3Stepmin = value;
        }
        public byte Double_End4Stephour {
            get => this._Double_End4Stephour;
            set => this._Double_End4Stephour = value;
        }
        public byte Double_End4Stepmin {
            get => this._Double_End4Stepmin;
            set => this._Double_End4Stepmin = value;
        }
        public byte Double_End5Stephour {
            get => this._Double_End5Stephour;
            set => this._Double_End5Stephour = value;
        }
        public byte Double_End5Stepmin {
            get => this._Double_End5Stepmin;
            set => this._Double_End5Stepmin = value;
        }
        public byte Double_End6Stephour {
            get => this._Double_End6Stephour;
            set => this._Double_End6Stephour = value;
        }
        public byte Double_End6Stepmin {
            get => this._Double_End6Stepmin;
            set => this._Double_End6Stepmin = value;
        }
        /// <summary>
        /// Tenths from index 342 with ℃. Steps 2 to 6 read 343 to 347.
        /// </summary>
        public string Double_Temp1Step {
            get => this._Double_Temp1Step;
            set => this._Double_Temp1Step = value;
        }
        public string Double_Temp2Step {
            get => this._Double_Temp2Step;
            set => this._Double_Temp2Step = value;
        }
        public string Double_Temp3Step {
            get => this._Double_Temp3Step;
            set => this._Double_Temp3Step = value;
        }
        public string Double_Temp4Step {
            get => this._Double_Temp4Step;
            set => this._Double_Temp4Step = value;
        }
        public string Double_Temp5Step {
            get => this._Double_Temp5Step;
            set => this._Double_Temp5Step = value;
        }
        public string Double_Temp6Step {
            get => this._Double_Temp6Step;
            set => this._Double_Temp6Step = value;
        }
        /// <summary>
        /// Tenths from index 348 with ℃. Ra_Fan_Tempdev uses 349.
        /// </summary>
        public string Ra_Fan_TempSet {
            get => this._Ra_Fan_TempSet;
            set => this._Ra_Fan_TempSet = value;
        }
        public string Ra_Fan_Tempdev {
            get => this._Ra_Fan_Tempdev;
            set => this._Ra_Fan_Tempdev = value;
        }
        /// <summary>
        /// Tenths from index 350 with ℃. The floating fan has no set point property.
        /// </summary>
        public string Floating_Fan_Tempdev {
            get => this._Floating_Fan_Tempdev;
            set => this._Floating_Fan_Tempdev = value;
        }
        /// <summary>
        /// Bit 0 of index 351 as used or unused text.
        /// </summary>
        public string Floating_Fan_1Step_Use {
            get => this._Floating_Fan_1Step_Use;
            set => this._Floating_Fan_1Step_Use = value;
        }
        public string Floating_Fan_2Step_Use {
            get => this._Floating_Fan_2Step_Use;
            set => this._Floating_Fan_2Step_Use = value;
        }
        public string Floating_Fan_3Step_Use {
            get => this._Floating_Fan_3Step_Use;
            set => this._Floating_Fan_3Step_Use = value;
        }
        public string Floating_Fan_4Step_Use {
            get => this._Floating_Fan_4Step_Use;
            set => this._Floating_Fan_4Step_Use = value;
        }
        public string Floating_Fan_5Step_Use {
            get => this._Floating_Fan_5Step_Use;
            set => this._Floating_Fan_5Step_Use = value;
        }
        public string Floating_Fan_6Step_Use {
            get => this._Floating_Fan_6Step_Use;
            set => this._Floating_Fan_6Step_Use = value;
        }
        /// <summary>
        /// Built from index 352. Later starts use 354 to 362 in steps of two, and ends use 353 to
        /// 363.
        /// </summary>
        public string Floating_Fan_Start1Step {
            get => this._Floating_Fan_Start1Step;
            set => this._Floating_Fan_Start1Step = value;
        }
        public string Floating_Fan_Start2Step {
            get => this._Floating_Fan_Start2Step;
            set => this._Floating_Fan_Start2Step = value;
        }
        public string Floating_Fan_Start3Step {
            get => this._Floating_Fan_Start3Step;
            set => this._Floating_Fan_Start3Step = value;
        }
        public string Floating_Fan_Start4Step {
            get => this._Floating_Fan_Start4Step;
            set => this._Floating_Fan_Start4Step = value;
        }
        public string Floating_Fan_Start5Step {
            get => this._Floating_Fan_Start5Step;
            set => this._Floating_Fan_Start5Step = value;
        }
        public string Floating_Fan_Start6Step {
            get => this._Floating_Fan_Start6Step;
            set => this._Floating_Fan_Start6Step = value;
        }
        public string Floating_Fan_End1Step {
            get => this._Floating_Fan_End1Step;
            set => this._Floating_Fan_End1Step = value;
        }
        public string Floating_Fan_End2Step {
            get => this._Floating_Fan_End2Step;
            set => this._Floating_Fan_End2Step = value;
        }
        public string Floating_Fan_End3Step {
            get => this._Floating_Fan_End3Step;
            set => this._Floating_Fan_End3Step = value;
        }
        public string Floating_Fan_End4Step {
            get => this._Floating_Fan_End4Step;
            set => this._Floating_Fan_End4Step = value;
        }
        public string Floating_Fan_End5Step {
            get => this._Floating_Fan_End5Step;
            set => this._Floating_Fan_End5Step = value;
        }
        public string Floating_Fan_End6Step {
            get => this._Floating_Fan_End6Step;
            set => this._Floating_Fan_End6Step = value;
        }
        /// <summary>
        /// High byte of index 352.
        /// </summary>
        public byte Floating_Fan_Start1Stephour {
            get => this._Floating_Fan_Start1Stephour;
            set => this._Floating_Fan_Start1Stephour = value;
        }
        public byte Floating_Fan_Start1Stepmin {
            get => this._Floating_Fan_Start1Stepmin;
            set => this._Floating_Fan_Start1Stepmin = value;
        }
        public byte Floating_Fan_Start2Stephour {
            get => this._Floating_Fan_Start2Stephour;
            set => this._Floating_Fan_Start2Stephour = value;
        }
        public byte Floating_Fan_Start2Stepmin {
            get => this._Floating_Fan_Start2Stepmin;
            set => this._Floating_Fan_Start2Stepmin = value;
        }
        public byte Floating_Fan_Start3Stephour {
            get => this._Floating_Fan_Start3Stephour;
            set => this._Floating_Fan_Start3Stephour = value;
        }
        public byte Floating_Fan_Start3Stepmin {
            get => this._Floating_Fan_Start3Stepmin;
            set => this._Floating_Fan_Start3Stepmin = value;
        }
        public byte Floating_Fan_Start4Stephour {
            get => this._Floating_Fan_Start4Stephour;
            set => this._Floating_Fan_Start4Stephour = value;
        }
        public byte Floating_Fan_Start4Stepmin {
            get => this._Floating_Fan_Start4Stepmin;
            set => this._Floating_Fan_Start4Stepmin = value;
        }
        public byte Floating_Fan_Start5Stephour {
            get => this._Floating_Fan_Start5Stephour;
            set => this._Floating_Fan_Start5Stephour = value;
        }
        public byte Floating_Fan_Start5Stepmin {
            get => this._Floating_Fan_Start5Stepmin;
            set => this._Floating_Fan_Start5Stepmin = value;
        }
        public byte Floating_Fan_Start6Stephour {
            get => this._Floating_Fan_Start6Stephour;
            set => this._Floating_Fan_Start6Stephour = value;
        }
        public byte Floating_Fan_Start6Stepmin {
            get => this._Floating_Fan_Start6Stepmin;
            set => this._Floating_Fan_Start6Stepmin = value;
        }
        public byte Floating_Fan_End1Stephour {
            get => this._Floating_Fan_End1Stephour;
            set => this._Floating_Fan_End1Stephour = value;
        }
        public byte Floating_Fan_End1Stepmin {
            get => this._Floating_Fan_End1Stepmin;
            set => this._Floating_Fan_End1Stepmin = value;
        }
        public byte Floating_Fan_End2Stephour {
            get => this._Floating_Fan_End2Stephour;
            set => this._Floating_Fan_End2Stephour = value;
        }
        public byte Floating_Fan_End2Stepmin {
            get => this._Floating_Fan_End2Stepmin;
            set => this._Floating_Fan_End2Stepmin = value;
        }
        public byte Floating_Fan_End3Stephour {
            get => this._Floating_Fan_End3Stephour;
            set => this._Floating_Fan_End3Stephour = value;
        }
        public byte Floating_Fan_End3Stepmin {
            get => this._Floating_Fan_End3Stepmin;
            set => this._Floating_Fan_End3Stepmin = value;
        }
        public byte Floating_Fan_End4Stephour {
            get => this._Floating_Fan_End4Stephour;
            set => this._Floating_Fan_End4Stephour = value;
        }
        public byte Floating_Fan_End4Stepmin {
            get => this._Floating_Fan_End4Stepmin;
            set => this._Floating_Fan_End4Stepmin = value;
        }
        public byte Floating_Fan_End5Stephour {
            get => this._Floating_Fan_End5Stephour;
            set => this._Floating_Fan_End5Stephour = value;
        }
        public byte Floating_Fan_End5Stepmin {
            get => this._Floating_Fan_End5Stepmin;
            set => this._Floating_Fan_End5Stepmin = value;
        }
        public byte Floating_Fan_End6Stephour {
            get => this._Floating_Fan_End6Stephour;
            set => this._Floating_Fan_End6Stephour = value;
        }
        public byte Floating_Fan_End6Stepmin {
            get => this._Floating_Fan_End6Stepmin;
            set => this._Floating_Fan_End6Stepmin = value;
        }
        /// <summary>
        /// Tenths from index 364. Steps 2 to 6 read 365 to 369.
        /// </summary>
        public string Floating_Fan_Temp1Step {
            get => this._Floating_Fan_Temp1Step;
            set => this._Floating_Fan_Temp1Step = value;
        }
        public string Floating_Fan_Temp2Step {
            get => this._Floating_Fan_Temp2Step;
            set => this._Floating_Fan_Temp2Step = value;
        }
        public string Floating_Fan_Temp3Step {
            get => this._Floating_Fan_Temp3Step;
            set => this._Floating_Fan_Temp3Step = value;
        }
        public string Floating_Fan_Temp4Step {
            get => this._Floating_Fan_Temp4Step;
            set => this._Floating_Fan_Temp4Step = value;
        }
        public string Floating_Fan_Temp5Step {
            get => this._Floating_Fan_Temp5Step;
            set => this._Floating_Fan_Temp5Step = value;
        }
        public string Floating_Fan_Temp6Step {
            get => this._Floating_Fan_Temp6Step;
            set => this._Floating_Fan_Temp6Step = value;
        }
        /// <summary>
        /// Tenths from index 370 with ℃; the deviation comes from 371.
        /// </summary>
        public string Heating_Hotwater_TempSet {
            get => this._Heating_Hotwater_TempSet;
            set => this._Heating_Hotwater_TempSet = value;
        }
        public string Heating_Hotwater_Tempdev {
            get => this._Heating_Hotwater_Tempdev;
            set => this._Heating_Hotwater_Tempdev = value;
        }
        /// <summary>
        /// Bit 0 of index 372 as used or unused text.
        /// </summary>
        public string Heating_Hotwater_1Step_Use {
            get => this._Heating_Hotwater_1Step_Use;
            set => this._Heating_Hotwater_1Step_Use = value;
        }
        public string Heating_Hotwater_2Step_Use {
            get => this._Heating_Hotwater_2Step_Use;
            set => this._Heating_Hotwater_2Step_Use = value;
        }
        public string Heating_Hotwater_3Step_Use {
            get => this._Heating_Hotwater_3Step_Use;
            set => this._Heating_Hotwater_3Step_Use = value;
        }
        public string Heating_Hotwater_4Step_Use {
            get => this._Heating_Hotwater_4Step_Use;
            set => this._Heating_Hotwater_4Step_Use = value;
        }
        public string Heating_Hotwater_5Step_Use {
            get => this._Heating_Hotwater_5Step_Use;
            set => this._Heating_Hotwater_5Step_Use = value;
        }
        public string Heating_Hotwater_6Step_Use {
            get => this._Heating_Hotwater_6Step_Use;
            set => this._Heating_Hotwater_6Step_Use = value;
        }
        /// <summary>
        /// Built from index 373. Later starts use 375 to 383, and ends use 374 to 384.
        /// </summary>
        public string Heating_Hotwater_Start1Step {
            get => this._Heating_Hotwater_Start1Step;
            set => this._Heating_Hotwater_Start1Step = value;
        }
        public string Heating_Hotwater_Start2Step {
            get => this._Heating_Hotwater_Start2Step;
            set => this._Heating_Hotwater_Start2Step = value;
        }
        public string Heating_Hotwater_Start3Step {
            get => this._Heating_Hotwater_Start3Step;
            set => this._Heating_Hotwater_Start3Step = value;
        }
        public string Heating_Hotwater_Start4Step {
            get => this._Heating_Hotwater_Start4Step;
            set => this._Heating_Hotwater_Start4Step = value;
        }
        public string Heating_Hotwater_Start5Step {
            get => this._Heating_Hotwater_Start5Step;
            set => this._Heating_Hotwater_Start5Step = value;
        }
        public string Heating_Hotwater_Start6Step {
            get => this._Heating_Hotwater_Start6Step;
            set => this._Heating_Hotwater_Start6Step = value;
        }
        public string Heating_Hotwater_End1Step {
            get => this._Heating_Hotwater_End1Step;
            set => this._Heating_Hotwater_End1Step = value;
        }
        public string Heating_Hotwater_End2Step {
            get => this._Heating_Hotwater_End2Step;
            set => this._Heating_Hotwater_End2Step = value;
        }
        public string Heating_Hotwater_End3Step {
            get => this._Heating_Hotwater_End3Step;
            set => this._Heating_Hotwater_End3Step = value;
        }
        public string Heating_Hotwater_End4Step {
            get => this._Heating_Hotwater_End4Step;
            set => this._Heating_Hotwater_End4Step = value;
        }
        public string Heating_Hotwater_End5Step {
            get => this._Heating_Hotwater_End5Step;
            set => this._Heating_Hotwater_End5Step = value;
        }
        public string Heating_Hotwater_End6Step {
            get => this._Heating_Hotwater_End6Step;
            set => this._Heating_Hotwater_End6Step = value;
        }
        /// <summary>
        /// High byte of index 373.
        /// </summary>
        public byte Heating_Hotwater_Start1Stephour {
            get => this._Heating_Hotwater_Start1Stephour;
            set => this._Heating_Hotwater_Start1Stephour = value;
        }
        public byte Heating_Hotwater_Start1Stepmin {
            get => this._Heating_Hotwater_Start1Stepmin;
            set => this._Heating_Hotwater_Start1Stepmin = value;
        }
        public byte Heating_Hotwater_Start2Stephour {
            get => this._Heating_Hotwater_Start2Stephour;
            set => this._Heating_Hotwater_Start2Stephour = value;
        }
        public byte Heating_Hotwater_Start2Stepmin {
            get => this._Heating_Hotwater_Start2Stepmin;
            set => this._Heating_Hotwater_Start2Stepmin = value;
        }
        public byte Heating_Hotwater_Start3Stephour {
            get => this._Heating_Hotwater_Start3Stephour;
            set => this._Heating_Hotwater_Start3Stephour = value;
        }
        public byte Heating_Hotwater_Start3Stepmin {
            get => this._Heating_Hotwater_Start3Stepmin;
            set => this._Heating_Hotwater_Start3Stepmin = value;
        }
        public byte Heating_Hotwater_Start4Stephour {
            get => this._Heating_Hotwater_Start4Stephour;
            set => this._Heating_Hotwater_Start4Stephour = value;
        }
        public byte Heating_Hotwater_Start4Stepmin {
            get => this._Heating_Hotwater_Start4Stepmin;
            set => this._Heating_Hotwater_Start4Stepmin = value;
        }
        public byte Heating_Hotwater_Start5Stephour {
            get => this._Heating_Hotwater_Start5Stephour;
            set => this._Heating_Hotwater_Start5Stephour = value;
        }
        public byte Heating_Hotwater_Start5Stepmin {
            get => this._Heating_Hotwater_Start5Stepmin;
            set => this._Heating_Hotwater_Start5Stepmin = value;
        }
        public byte Heating_Hotwater_Start6Stephour {
            get => this._Heating_Hotwater_Start6Stephour;
            set => this._Heating_Hotwater_Start6Stephour = value;
        }
        public byte Heating_Hotwater_Start6Stepmin {
            get => this._Heating_Hotwater_Start6Stepmin;
            set => this._Heating_Hotwater_Start6Stepmin = value;
        }
        public byte Heating_Hotwater_End1Stephour {
            get => this._Heating_Hotwater_End1Stephour;
            set => this._Heating_Hotwater_End1Stephour = value;
        }
        public byte Heating_Hotwater_End1Stepmin {
            get => this._Heating_Hotwater_End1Stepmin;
            set => this._Heating_Hotwater_End1Stepmin = value;
        }
        public byte Heating_Hotwater_End2Stephour {
            get => this._Heating_Hotwater_End2Stephour;
            set => this._Heating_Hotwater_End2Stephour = value;
        }
        public byte Heating_Hotwater_End2Stepmin {
            get => this._Heating_Hotwater_End2Stepmin;
            set => this._Heating_Hotwater_End2Stepmin = value;
        }
        public byte Heating_Hotwater_End3Stephour {
            get => this._Heating_Hotwater_End3Stephour;
            set => this._Heating_Hotwater_End3Stephour = value;
        }
        public byte Heating_Hotwater_End3Stepmin {
            get => this._Heating_Hotwater_End3Stepmin;
            set => this._Heating_Hotwater_End3Stepmin = value;
        }
        public byte Heating_Hotwater_End4Stephour {
            get => this._Heating_Hotwater_End4Stephour;
            set => this._Heating_Hotwater_End4Stephour = value;
        }
        public byte Heating_Hotwater_End4Stepmin {
            get => this._Heating_Hotwater_End4Stepmin;
            set => this._Heating_Hotwater_End4Stepmin = value;
        }
        public byte Heating_Hotwater_End5Stephour {
            get => this._Heating_Hotwater_End5Stephour;
            set => this._Heating_Hotwater_End5Stephour = value;
        }
        public byte Heating_Hotwater_End5Stepmin {
            get => this._Heating_Hotwater_End5Stepmin;
            set => this._Heating_Hotwater_End5Stepmin = value;
        }
        public byte Heating_Hotwater_End6Stephour {
            get => this._Heating_Hotwater_End6Stephour;
            set => this._Heating_Hotwater_End6Stephour = value;
        }
        public byte Heating_Hotwater_End6Stepmin {
            get => this._Heating_Hotwater_End6Stepmin;
            set => this._Heating_Hotwater_End6Stepmin = value;
        }
        /// <summary>
        /// Tenths from index 385 with ℃.
        /// </summary>
        public string Heating_Hotwater_Temp1Step {
            get => this._Heating_Hotwater_Temp1Step;
            set => this._Heating_Hotwater_Temp1Step = value;
        }
        public string Heating_Hotwater_Temp2Step {
            get => this._Heating_Hotwater_Temp2Step;
            set => this._Heating_Hotwater_Temp2Step = value;
        }
        public string Heating_Hotwater_Temp3Step {
            get => this._Heating_Hotwater_Temp3Step;
            set => this._Heating_Hotwater_Temp3Step = value;
        }
        public string Heating_Hotwater_Temp4Step {
            get => this._Heating_Hotwater_Temp4Step;
            set => this._Heating_Hotwater_Temp4Step = value;
        }
        public string Heating_Hotwater_Temp5Step {
            get => this._Heating_Hotwater_Temp5Step;
            set => this._Heating_Hotwater_Temp5Step = value;
        }
        /// <summary>
        /// Tenths from index 390, the last value Update reads, with ℃.
        /// </summary>
        public string Heating_Hotwater_Temp6Step {
            get => this._Heating_Hotwater_Temp6Step;
            set => this._Heating_Hotwater_Temp6Step = value;
        }
    }
}
