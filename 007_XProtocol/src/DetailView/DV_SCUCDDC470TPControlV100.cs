/*
 * Shows one compressor and defrost controller's live state and settings, and sends edits back to
 * it. UpdateUI decodes a raw status frame by fixed byte offsets into text blocks, output and
 * warning LEDs, animations, a defrost countdown and, while it is open, the defrost schedule chart.
 * It then queues five readings to a rolling graph on the plotter's Dispatcher, where the lists
 * built in Init are trimmed and extended. Button handlers read current values from
 * controller.recent_data and send edits through base-class helpers. The weekly schedule handler
 * builds its own CRC-framed register writes and sends only the fields that changed. InitializeUI
 * blanks everything.
 */
using Common;
using Facilities;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// CD-DC470 TP controller detail view
    /// </summary>
    public partial class DV_SCUCDDC470TPControlV100 : BaseDetailView
    {
        /// <summary>
        /// Backing lists for the five graph lines, in the order Init registers them: col1 control
        /// temperature, col2 LP, col3 HP, col4 OP and col5 discharge. UpdateRealtimeGraphCall
        /// appends each point stamped with the current time, so every list stays in ascending time
        /// order with its oldest item at index 0. The pruning loops depend on that order. col1 gets
        /// a point on every accepted update; the other four only when the matching sensor-use bit
        /// is set.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        /// <summary>
        /// Set only inside imgSetupDefrostSchedule_MouseUp, from the window's creation until
        /// ShowDialog returns, and null at all other times. UpdateUI tests it to decide whether to
        /// push schedule data into the open chart.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Builds the view without binding a controller. InitializeComponent has to run before Init
        /// because Init adds series to realtimePlotter, and CreateRealtimeGraphDataSource captures
        /// dateAxis; both come from the markup.
        /// </summary>
        public DV_SCUCDDC470TPControlV100()
        {
            InitializeComponent();
            
            Init();
        }

        /// <summary>
        /// Binds the view to ctrl before Init runs, so handlers that read this.controller see it
        /// from the start, and shows controllerName in txtDetailController.
        /// </summary>
        public DV_SCUCDDC470TPControlV100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;

            UpdateTextBlock(this.txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Creates the five empty point lists and registers one line per list on realtimePlotter.
        /// The plotter keeps data sources that wrap these same list objects. If a field were later
        /// pointed at a new collection, its line would keep reading the old one, so
        /// UpdateRealtimeGraphCall only adds to and removes from the lists.
        /// </summary>
        private void Init()
        {            
            // One colour per series: index i colours the series built from rtgraph_col(i+1). A
            // sixth series would need a sixth entry here, or lineColors[5] would throw
            // IndexOutOfRangeException.
            Color[] lineColors = new Color[] { 
                                               Color.FromRgb(255, 0, 0),
                                               Color.FromRgb(0, 255, 54),
                                               Color.FromRgb(42, 0, 255),
                                               Color.FromRgb(167, 150, 255),
                                               Color.FromRgb(75, 95, 95)
                                             };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            // Each line is drawn with thickness 2 and a legend label. The control-temperature
            // label comes from Res2Str, while the four sensor labels are fixed strings.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColors[0], 2, Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), lineColors[1], 2, "LP압력");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), lineColors[2], 2, "HP압력");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), lineColors[3], 2, "OP압력");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), lineColors[4], 2, "토출센서");
            
            // Moves the plotter legend to the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        
        /// <summary>
        /// Wraps one point list as a plotter data source. The source enumerates the collection it
        /// is given, so the points UpdateRealtimeGraphCall later adds or removes are the ones this
        /// source reads.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {            
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates) { };
            // X is the point's time, converted by dateAxis to the axis's numeric scale, so it must
            // be the same dateAxis the plotter shows. Y is the stored reading as is.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        # region ----- override method from BaseControllerUI -----
        /// <summary>
        /// Decodes one raw status frame into the whole display. Word fields are big-endian and end
        /// at the given offset; they are scaled or mapped to labels. The bit fields in bytes 18,
        /// 20, 74, 75, 76 and 78 drive LEDs and animations. Next come the defrost countdown, device
        /// clock, AO outputs, condenser hours and the open schedule chart. The five plotted
        /// readings are queued last. The highest offset read is 326, so the frame needs at least
        /// 327 bytes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns before anything is touched, leaving the previous
            // display in place.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Two-byte scratch reused for every word field. buf[0] gets the byte at position,
            // buf[1] the byte at position - 1, and BitConverter on a little-endian host reads that
            // as one value with data[position - 1] as the high byte.
            byte[] buf = new byte[2];
            short sint16;
            ushort uint16;
            double dbl;
            string strValue;

            // The five readings that go to the graph. Each is set by its own block below, and all
            // five are passed together to UpdateRealtimeGraph at the end.
            double controlTemper = 0;
            double LPValue = 0;
            double HPValue = 0;
            double OPValue = 0;
            double Discharge = 0;

            ushort position;
            // Collects which optional sensors are enabled in this frame: bit 1 LP, bit 2 HP, bit 3
            // OP, bit 4 discharge. Bit 0 is never set because the control-temperature line is
            // always plotted. It starts at 0, so a sensor whose use byte is neither 0 nor 1 counts
            // as disabled for the graph.
            byte mainValueBit = 0;

            // Control temperature, in signed tenths of a degree. Example: data[39] = 0x00 and
            // data[40] = 0xFB give buf {0xFB, 0x00}, the word 251, and 25.1 ℃. data[39] = 0xFF and
            // data[40] = 0x9C give -100 and -10.0 ℃.
            position = 40;   // 64 제어센서        
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            controlTemper = sint16 * 0.1;
            strValue = controlTemper.ToString() + "℃";
            UpdateTextBlock(this.curControltemp, strValue);

            // LP, HP and OP pressures use the same signed-tenths decoding as the control
            // temperature and are shown in Bar. The discharge reading at 38 uses it too but is
            // shown in ℃.
            position = 30;   // 50 LP 센서
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            LPValue = sint16 * 0.1;
            strValue = LPValue.ToString() + "Bar";
            UpdateTextBlock(this.curLP, strValue);

            position = 32;   // 52 HP 센서
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            HPValue = sint16 * 0.1;
            strValue = HPValue.ToString() + "Bar";
            UpdateTextBlock(this.curHP, strValue);

            position = 34;   // 54 OP 센서
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            OPValue = sint16 * 0.1;
            strValue = OPValue.ToString() + "Bar";
            UpdateTextBlock(this.curOP, strValue);

            position = 38;   // 58 토출센서
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            Discharge = sint16 * 0.1;
            strValue = Discharge.ToString() + "℃";
            UpdateTextBlock(this.curDischarge, strValue);

            // Unsigned seconds, where a raw 0 shows the unused label instead of a number.
            // btnSetupPowerReturn_Click pairs the same 0 with that label when editing, and the
            // next seven fields follow the same rule.
            position = 82;   // 152 정전복귀시지연
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupPowerReturn, strValue);

            position = 84;   // 154 운전강제정지지연시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStopDelay, strValue);

            position = 86;   // 156 재기동 시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupReOperationTime, strValue);

            position = 88;   // 158 PumpDown 시간 설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupPumpDown, strValue);

            // Single-byte code read from position only, the low byte of its word. 0 shows the auto
            // label and 1 the manual label, the same two codes btnSetupFan_Click offers.
            position = 90;   // 160 팬설정
            if (data[position] == 0)
                strValue = Res2Str("auto");
            else if (data[position] == 1)
                strValue = Res2Str("manual");
            UpdateTextBlock(this.txtSetupFan, strValue);

            // Control sensor selection: 0 is temperature and 1 is pressure, matching the list
            // built in btnSetupControl_Click.
            position = 92;   // 162 제어센서설정
            if (data[position] == 0)
                strValue = Res2Str("temper");
            else if (data[position] == 1)
                strValue = "압력";
            UpdateTextBlock(this.txtSetupControl, strValue);

            // Delta run time is counted in milliseconds rather than seconds, and 0 still shows as
            // unused.
            position = 94;   // 164 델타운전시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + "ms";
            UpdateTextBlock(this.txtSetupDeltaRunTime, strValue);

            position = 96;   // 166 스텝1지연시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep1Delay, strValue);

            position = 98;   // 168 스텝2지연시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep2Delay, strValue);

            position = 100;   // 170 스텝3지연시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep3Delay, strValue);

            // The alarm and sensing times from here through position 170 have no unused value: a
            // raw 0 shows as 0 seconds. Their edit handlers accept 0 to 250 at scale 1.
            position = 152;   // 100 콤프경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupCompAlarmTime, strValue);

            position = 154;   // 102 LP경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupLPAlarmTime, strValue);

            position = 156;   // 104 HP경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupHPAlarmTime, strValue);

            position = 158;   // 106 OLS경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupOLSAlarmTime, strValue);

            position = 160;   // 108 WFS경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupWFSAlarmTime, strValue);

            position = 162;   // 110 FAN경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupFANAlarmTime, strValue);

            position = 164;   // 112 역상경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupReserveAlarmTime, strValue);

            position = 166;   // 273 CFO경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupCFOAlarmTime, strValue);

            position = 168;   // 274 DP경보시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupDPAlarmTime, strValue);

            position = 170;   // 275 리모트감지시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupRemoteSensingTime, strValue);

            // AO output mode codes: 0 is unused and 1 the 냉방비례 label, the two codes
            // btnSetupAO1Output_Click and btnSetupAO2Output_Click offer.
            position = 188;   // 282 AO1 출력설정
            if (data[position] == 0)
                strValue = Res2Str("unused");
            else if (data[position] == 1)
                strValue = "냉방비례";
            UpdateTextBlock(this.txtSetupAO1Output, strValue);

            position = 190;   // 284 AO2 출력설정
            if (data[position] == 0)
                strValue = Res2Str("unused");
            else if (data[position] == 1)
                strValue = "냉방비례";
            UpdateTextBlock(this.txtSetupAO2Output, strValue);

            // AO corrections are signed whole percent with no 0.1 scaling, which matches the scale
            // 1.0 their edit handlers pass. A raw word 0xFFFB shows as -5%.
            position = 192;   // 286 AO1 출력보정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            strValue = sint16.ToString() + "%";
            UpdateTextBlock(this.txtSetupAO1Corection, strValue);

            position = 194;   // 288 AO2 출력보정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            strValue = sint16.ToString() + "%";
            UpdateTextBlock(this.txtSetupAO2Corection, strValue);

            // OP sensor use flag: 1 sets bit 3 of mainValueBit and shows the OP row, and 0
            // collapses the row. Any other value changes neither the row nor the bit.
            position = 196;   // 290 OP센서사용유무
            if (data[position] == 0)
            {
                strValue = Res2Str("unused");
                ShowMainValuePanel(false, this.OPSensor);
            }
            else if (data[position] == 1)
            {
                strValue = Res2Str("used");
                mainValueBit |= (byte)(1 << 3);
                ShowMainValuePanel(true, this.OPSensor);
            }
            UpdateTextBlock(this.txtSetupOPSensor, strValue);

            // Differential pressure and the sensor corrections below are signed tenths, which the
            // scale 10 in their handlers maps back to. A correction of -0.5 Bar arrives as the
            // word -5.
            position = 198;   // 292 차압설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupDP, strValue);

            position = 200;   // 294 감지시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupSensingTime, strValue);

            position = 202;   // 296 LP센서보정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupLPSensorCorection, strValue);

            position = 204;   // 298 HP센서보정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupHPSensorCorection, strValue);

            position = 206;   // 300 OP센서보정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupOPSensorCorection, strValue);

            position = 210;   // 303 토출센서보정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "℃";
            UpdateTextBlock(this.txtSetupDischargeTempCorection, strValue);

            position = 212;   // 304 제어센서보정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "℃";
            UpdateTextBlock(this.txtSetupControlTempCorection, strValue);

            // Defrost method code 0 to 3, the same four codes the list in
            // btnSetupDefrostType_Click offers.
            position = 218;   // 307 제상방식설정
            if (data[position] == 0)
                strValue = Res2Str("unused");
            else if (data[position] == 1)
                strValue = "자연제상";
            else if (data[position] == 2)
                strValue = "히터제상";
            else if (data[position] == 3)
                strValue = "전기제상";
            UpdateTextBlock(this.txtSetupDefrostType, strValue);

            // Defrost count is the single byte at 220, shown without scaling.
            position = 220;   // 308 제상횟수설정
            UpdateTextBlock(this.txtSetupDefrostCount, data[position].ToString() + "회");

            // The defrost time and the three post-defrost delays below are unsigned whole minutes;
            // 0 shows as 0 minutes, not as unused.
            position = 222;   // 309 제상시간설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupDefrostTime, strValue);

            position = 224;   // 310 제상후작동지연
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupDFAirBlowDelay, strValue);

            position = 226;   // 311 제상후 콤프지연
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupDFCompDelay, strValue);

            position = 228;   // 312 제상후 고온경보지연
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupDFHighTempAlarm, strValue);

            // Set temperature in signed tenths. From the defrost type at 218 onward, the number in
            // each field's note is the command number its edit handler writes; here 313 is what
            // btnSetupTemper_Click sends.
            position = 230;   // 313 설정온도
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "℃";
            UpdateTextBlock(this.txtSetupTemper, strValue);

            position = 232;   // 314 LP압력
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupLP, strValue);

            position = 234;   // 315 HP압력
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupHP, strValue);

            position = 236;   // 316 온도편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "℃";
            UpdateTextBlock(this.txtSetupDev, strValue);

            position = 238;   // 317 LP70IN 편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupLP70InDev, strValue);

            position = 240;   // 318 LP70OUT 편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupLP70OutDev, strValue);

            position = 242;   // 319 LP100IN 편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupLP100InDev, strValue);

            position = 244;   // 320 LP100OUT 편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupLP100OutDev, strValue);

            position = 246;   // 321 HP 편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "Bar";
            UpdateTextBlock(this.txtSetupHPDev, strValue);

            // Injection set point: raw 0 means unused, otherwise signed tenths of a degree.
            // btnSetupInjection_Click pairs 0.0 with unused and takes 0.1 as its minimum, so 0
            // never matches a real setting.
            position = 248;   // 322 인젝션설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            if (sint16 == 0)
                strValue = Res2Str("unused");
            else
            {
                dbl = sint16 * 0.1;
                strValue = dbl.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupInjection, strValue);

            position = 250;   // 323 인젝션편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "℃";
            UpdateTextBlock(this.txtSetupInjectionDev, strValue);

            position = 252;   // 324 토출 고온경보 설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            if (sint16 == 0)
                strValue = Res2Str("unused");
            else
            {
                dbl = sint16 * 0.1;
                strValue = dbl.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupDischargeAlarm, strValue);

            position = 254;   // 325 토출 고온경보 편차
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            dbl = sint16 * 0.1;
            strValue = dbl.ToString() + "℃";
            UpdateTextBlock(this.txtSetupDischargeAlarmDev, strValue);

            // High temperature alarm: a raw -501 means unused. Scaled, that is -50.1 ℃, one step
            // below the -50.0 ℃ minimum btnSetupHighTempAlarm_Click accepts, so no settable value
            // shows as unused. The low temperature alarm below uses the same value.
            position = 256;   // 326 고온경보설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            if (sint16 == -501)
                strValue = Res2Str("unused");
            else
            {
                dbl = sint16 * 0.1;
                strValue = dbl.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupHighTempAlarm, strValue);
                       
            position = 258;   // 327 저온경보설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            if (sint16 == -501)
                strValue = Res2Str("unused");
            else
            {
                dbl = sint16 * 0.1;
                strValue = dbl.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupLowTempAlarm, strValue);

            // Pressure alarms use a raw -11 as unused, which is -1.1 Bar, one step below the -1.0
            // Bar minimum their edit handlers accept.
            position = 260;   // 328 고압경보설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            if (sint16 == -11)
                strValue = Res2Str("unused");
            else
            {
                dbl = sint16 * 0.1;
                strValue = dbl.ToString() + "Bar";
            }
            UpdateTextBlock(this.txtSetupHPAlarm, strValue);

            position = 262;   // 329 저압경보설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            sint16 = BitConverter.ToInt16(buf, 0);
            if (sint16 == -11)
                strValue = Res2Str("unused");
            else
            {
                dbl = sint16 * 0.1;
                strValue = dbl.ToString() + "Bar";
            }
            UpdateTextBlock(this.txtSetupLPAlarm, strValue);

            // LP count is an unsigned whole number with no unused value.
            position = 264;   // 330 LP횟수설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + "회";
            UpdateTextBlock(this.txtSetupLPCount, strValue);

            position = 266;   // 331 4스텝 지연시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep4Delay, strValue);

            // Compressor step mode: 0 shows the 1단계 label and 1 the 3단계 label, the two codes
            // btnSetupCompStepRun_Click offers.
            position = 268;   // 332 콤프단계운전
            if (data[position] == 0)
                strValue = "1단계";
            else if (data[position] == 1)
                strValue = "3단계";
            UpdateTextBlock(this.txtSetupCompStepRun, strValue);

            // Condenser fan alternation uses codes 0 and 1, the same two codes
            // btnSetupCondenserAC_Click sends.
            position = 270;   // 333 응축기팬교번설정
            if (data[position] == 0)
                strValue = "순차운전";
            else if (data[position] == 1)
                strValue = "적산교번";
            UpdateTextBlock(this.txtSetupCondenserAC, strValue);

            // Condenser fan step count from a single byte: 0 shows unused, and any other value
            // shows the number followed by the step label.
            position = 272;   // 334 응축기팬 스텝
            if (data[position] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[position].ToString() + Res2Str("step");
            UpdateTextBlock(this.txtSetupCondenserStep, strValue);

            position = 274;   // 335 응축기팬 지연시간
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupCondenserFanDelay, strValue);

            // Forced stop time in seconds, with 0 shown as unused; its handler accepts 1 to 360.
            position = 276;   // 336 40% 강제정지시간 설정
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            if (uint16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = uint16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStopTime, strValue);

            // LP sensor use flag: 1 sets bit 1 of mainValueBit and shows the LP row, so the LP
            // line gets points; 0 collapses the row.
            position = 278;   // 337 LP센서사용유무
            if (data[position] == 0)
            {
                strValue = Res2Str("unused");
                ShowMainValuePanel(false, this.LPSensor);
            }
            else if (data[position] == 1)
            {
                strValue = Res2Str("used");
                mainValueBit |= (byte)(1 << 1);
                ShowMainValuePanel(true, this.LPSensor);
            }
            UpdateTextBlock(this.txtSetupLPSensor, strValue);

            // HP sensor use flag drives bit 2 and the HP row the same way.
            position = 280;   // 338 HP센서사용유무
            if (data[position] == 0)
            {
                strValue = Res2Str("unused");
                ShowMainValuePanel(false, this.HPSensor);
            }
            else if (data[position] == 1)
            {
                strValue = Res2Str("used");
                mainValueBit |= (byte)(1 << 2);
                ShowMainValuePanel(true, this.HPSensor);
            }
            UpdateTextBlock(this.txtSetupHPSensor, strValue);

            // Discharge sensor use flag drives bit 4 and the discharge row the same way.
            position = 282;   // 339 토출센서사용유무
            if (data[position] == 0)
            {
                strValue = Res2Str("unused");
                ShowMainValuePanel(false, DischargeSensor);
            }
            else if (data[position] == 1)
            {
                strValue = Res2Str("used");
                mainValueBit |= (byte)(1 << 4);
                ShowMainValuePanel(true, DischargeSensor);
            }
            UpdateTextBlock(this.txtSetupDischargeSensor, strValue);



            // The power and defrost buttons both read status byte 74, with 1 and 2 passed as their
            // masks. Bit 0x02 is also what starts the Defrost animation and the countdown below.
            // imgPower_MouseUp and imgDefrost_MouseUp send the same two masks.
            SetImagePowerButton(this.imgPower, data[74], 1);
            SetImageDefrostButton(this.imgDefrost, data[74], 2);

            #region 출력
            // 압축기(주) 명령 
            SetLEDForSystem(data[18], 1, this.imgOutputCompMain);
            // 압축기(Y) 명령 
            SetLEDForSystem(data[18], 2, this.imgOutputCompY);
            // 압축기(D) 명령 
            SetLEDForSystem(data[18], 4, this.imgOutputCompD);
            // 솔레노이드 밸브1
            SetLEDForSystem(data[18], 8, this.imgOutputSV1);
            // 솔레노이드 밸브2
            SetLEDForSystem(data[18], 16, this.imgOutputSV2);
            // 솔레노이드 밸브3
            SetLEDForSystem(data[18], 32, this.imgOutputSV3);
            // 솔레노이드 밸브(라인)
            SetLEDForSystem(data[18], 64, this.imgOutputLSV);
            // 솔레노이드 밸브5
            SetLEDForSystem(data[18], 128, this.imgOutputSV5);
            // 솔레노이드 밸브6
            SetLEDForSystem(data[20], 0x1, this.imgOutputSV6);
            // 응축기 팬1
            SetLEDForSystem(data[20], 0x2, this.imgOutputCondenser1);
            // 응축기 팬2
            SetLEDForSystem(data[20], 0x4, this.imgOutputCondenser2);
            // 응축기 팬3
            SetLEDForSystem(data[20], 8, this.imgOutputCondenser3);
            // 응축기 팬4
            SetLEDForSystem(data[20], 0x10, this.imgOutputCondenser4);
            // 제상 히터
            SetLEDForSystem(data[20], 0x20, this.imgOutputDefrost);
            // 송풍팬 모터
            SetLEDForSystem(data[20], 0x40, this.imgOutputFan);
            // 인젝션 밸브
            SetLEDForSystem(data[20], 128, this.imgOutputInjection);

            // 제상 스위치
            if ((data[74] & 0x02) > 0) // 제상동작
                UpdateAnimation(this.ani, "Defrost", true);
            else // 제상정지
                UpdateAnimation(this.ani, "Defrost", false);

            // The Evaporator animation follows bit 0x40 of byte 20, the same bit as the fan output
            // LED.
            if ((data[20] & 0x40) > 0) // 증발기 팬 운전
                UpdateAnimation(this.ani, "Evaporator", true);
            else // 증발기 팬 정지
                UpdateAnimation(this.ani, "Evaporator", false);

            // Any one of the six solenoid outputs runs the SolenoidValve animation: bits 0x08 to
            // 0x80 of byte 18 or bit 0x01 of byte 20.
            if ((data[18] & 0x08) > 0 || (data[18] & 0x10) > 0 ||
                (data[18] & 0x20) > 0 || (data[18] & 0x40) > 0 || (data[18] & 0x80) > 0 || (data[20] & 0x01) > 0)
                UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                UpdateAnimation(this.ani, "SolenoidValve", false);

            // Any of the three compressor command bits 0x01, 0x02 and 0x04 of byte 18 runs the
            // Compressor animation.
            if ((data[18] & 0x01) > 0 || (data[18] & 0x02) > 0 || (data[18] & 0x04) > 0)
                UpdateAnimation(this.ani, "Compressor", true);
            else
                UpdateAnimation(this.ani, "Compressor", false);

            // All four condenser fan bits, 0x02 through 0x10 of byte 20, are tested, so any
            // running fan runs the Condensor animation.
            if ((data[20] & 0x02) > 0 || (data[20] & 0x04) > 0 || (data[20] & 0x08) > 0 || (data[20] & 0x10) > 0)// 응축기팬1, 2, 3
                UpdateAnimation(this.ani, "Condensor", true);
            else
                UpdateAnimation(this.ani, "Condensor", false);

            // The Pipe animation uses the same three compressor bits as the Compressor animation,
            // so both start and stop together.
            if ((data[18] & 0x01) > 0 || (data[18] & 0x02) > 0 || (data[18] & 0x04) > 0)// 콤프1, 2, 3
                UpdateAnimation(this.ani, "Pipe", true);
            else
                UpdateAnimation(this.ani, "Pipe", false);
            #endregion

            #region 경보

            // 콤프과전류
            SetLEDForWarning(data[76], 0x01, imgWarnCompOverCurrent);
            // 냉매
            SetLEDForWarning(data[76], 0x02, imgWarnRefrigerants);
            // HP스위치
            SetLEDForWarning(data[76], 0x04, imgWarnHPSwitch);
            // 오일레벨
            SetLEDForWarning(data[76], 0x08, imgWarnOilLevel);
            // 수냉 워터코스 경보
            SetLEDForWarning(data[76], 0x10, imgWarnWaterCourse);
            // 팬
            SetLEDForWarning(data[76], 0x20, imgWarnFan);
            // 역상
            SetLEDForWarning(data[76], 0x40, imgWarnReserve);

            // Warning bits come from bytes 76, 75 and 78, one LED per bit. Byte 78 uses only its
            // low four bits here.
            SetLEDForWarning(data[76], 0x80, imgWarnCondenserFan);
            // 차압
            SetLEDForWarning(data[75], 0x01, imgWarnDP);
            // HP 센서
            SetLEDForWarning(data[75], 0x02, imgWarnHPSensor);
            // LP 센서
            SetLEDForWarning(data[75], 0x04, imgWarnLPSensor);
            // OP 센서
            SetLEDForWarning(data[75], 0x08, imgWarnOPSensor);
            // 제어센서
            SetLEDForWarning(data[75], 0x10, imgWarnControl);
            // 토출센서
            SetLEDForWarning(data[75], 0x20, imgWarnDischarge);
            // 저압
            SetLEDForWarning(data[75], 0x40, imgWarnLP);
            // 고압
            SetLEDForWarning(data[75], 0x80, imgWarnHP);

            // 오일
            SetLEDForWarning(data[78], 0x01, imgWarnOil);
            // 토출고온
            SetLEDForWarning(data[78], 0x02, imgWarnDischargeHighTemper);
            // 저온
            SetLEDForWarning(data[78], 0x04, imgWarnLowTemper);
            // 고온
            SetLEDForWarning(data[78], 0x08, imgWarnHighTemper);

            #endregion

            // Six-slot scratch. Slots 0 and 1 first hold the defrost minutes and seconds; then all
            // six are overwritten with year, month, day, hour, minute and second.
            ushort[] arr_ushort = new ushort[6];

            #region Defrost Status와 Defrost Remain

            // While defrost bit 0x02 of byte 74 is set, the remaining time is built from two
            // big-endian words: minutes at 61..62 and seconds at 63..64. Otherwise the status text
            // is cleared.
            if ((data[74] & 0x02) > 0) // 제상
            {
                // 잔여시간
                buf[0] = data[62];
                buf[1] = data[61];
                arr_ushort[0] = BitConverter.ToUInt16(buf, 0);
                // 잔여초
                buf[0] = data[64];
                buf[1] = data[63];
                arr_ushort[1] = BitConverter.ToUInt16(buf, 0);

                // D2 pads only the seconds, so 5 minutes and 7 seconds shows as 5 분 07 초.
                strValue = String.Format("제상남은시간 {0} 분 {1:D2} 초", arr_ushort[0], arr_ushort[1]);
            }
            else // 일반
                strValue = String.Empty;

            UpdateTextBlock(this.txtDefrostStatus, strValue);

            #endregion

            #region DeviceTime

            // Device clock words, each big-endian like the other word fields: year at 13..14,
            // month at 11..12, day at 9..10, hour at 3..4, minute at 5..6 and second at 7..8.
            buf[0] = data[14];
            buf[1] = data[13];
            uint16 = BitConverter.ToUInt16(buf, 0);
            // The raw year counts from 2000. Convert.ToUInt16 checks the int sum, so a raw year
            // above 63535 raises OverflowException and ends UpdateUI here.
            arr_ushort[0] = Convert.ToUInt16(uint16 + 2000);

            buf[0] = data[12];
            buf[1] = data[11];
            uint16 = BitConverter.ToUInt16(buf, 0);
            arr_ushort[1] = uint16;

            buf[0] = data[10];
            buf[1] = data[9];
            uint16 = BitConverter.ToUInt16(buf, 0);
            arr_ushort[2] = uint16;

            buf[0] = data[4];
            buf[1] = data[3];
            uint16 = BitConverter.ToUInt16(buf, 0);
            arr_ushort[3] = uint16;

            buf[0] = data[6];
            buf[1] = data[5];
            uint16 = BitConverter.ToUInt16(buf, 0);
            arr_ushort[4] = uint16;

            buf[0] = data[8];
            buf[1] = data[7];
            uint16 = BitConverter.ToUInt16(buf, 0);
            arr_ushort[5] = uint16;

            // AO1 and AO2 outputs are single bytes read as whole percent.
            position = 46;
            UpdateTextBlock(this.txtAO1, data[position].ToString() + "%");

            position = 48;
            UpdateTextBlock(this.txtAO2, data[position].ToString() + "%");

            // Accumulated run times for condensers 1 to 4, in unsigned whole hours, at 320, 322,
            // 324 and 326. 326 is the highest offset this method reads.
            position = 320;   // 2027  응축기1 적산시간 
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtCondenser1AccumTime, strValue);

            position = 322;   // 2028  응축기2 적산시간 
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtCondenser2AccumTime, strValue);

            position = 324;   // 2029  응축기3 적산시간 
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtCondenser3AccumTime, strValue);

            position = 326;   // 2030  응축기4 적산시간 
            buf[0] = data[position];
            buf[1] = data[position - 1];
            uint16 = BitConverter.ToUInt16(buf, 0);
            strValue = uint16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtCondenser4AccumTime, strValue);

            #endregion

            #region updateFloatingWindow

            // Runs only while the defrost schedule chart is open; the chart gets the device time
            // and nine defrost slots from this frame.
            if (defrostScheduleWnd != null)
            {
                // Passes only the low bytes of the hour and minute words, data[4] and data[6].
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // Slot n takes its second argument from data[284 + 2(n-1)] and its third from
                // data[302 + 2(n-1)], plus the low byte of the defrost time at 222. Slot 9
                // therefore reads 300 and 318.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[284], data[302], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[286], data[304], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[288], data[306], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[290], data[308], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[292], data[310], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[294], data[312], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[296], data[314], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[298], data[316], (ushort)data[222]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[300], data[318], (ushort)data[222]);
                
            }
            #endregion

            // Formats the clock as year/month/day hour:minute:second, zero-padded to four digits
            // for the year and two for the rest.
            strValue = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", 
                                    arr_ushort[0], arr_ushort[1], arr_ushort[2], 
                                    arr_ushort[3], arr_ushort[4], arr_ushort[5]);

            // The graph update is queued last, after every sensor-use flag has been folded into
            // mainValueBit.
            UpdateRealtimeGraph(controlTemper, LPValue, HPValue, OPValue, Discharge, mainValueBit);
        }
        #endregion

        /// <summary>
        /// Delegate shape used to marshal the five readings and the sensor bits to the plotter's
        /// Dispatcher.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, byte bit);
        /// <summary>
        /// Queues UpdateRealtimeGraphCall on the plotter's Dispatcher with BeginInvoke and returns
        /// without waiting. The point lists the graph reads are changed only through that queued
        /// call, on the plotter's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, byte bit)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, bit);
        }

        /// <summary>
        /// Runs on the plotter's thread. Drops points older than the graph width from the front of
        /// every list, then appends one point stamped with the current time. col1 always gets it;
        /// col2 to col5 get it only when bits 0x02, 0x04, 0x08 and 0x10 of bit are set. Any
        /// exception is logged and swallowed.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, byte bit)
        {
            // One timestamp is shared by every point added in this call, so the lines stay aligned
            // on the time axis.
            DateTime dt = DateTime.Now;
            
            try
            {
                // 시간이 지난 데이터 모두 삭제
                RealtimeGraphItem graphItem;
                // RealtimeGraphWidth is multiplied by 60 to get seconds. With a width of 10 the
                // cutoff is 600 s: a point 601 s old is removed, and the loop stops at the first
                // point no older than 600 s. This relies on ascending time order.
                while (rtgraph_col1.Count > 0)
                {
                    graphItem = rtgraph_col1[0];
                    if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    graphItem = rtgraph_col2[0];
                    if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    graphItem = rtgraph_col3[0];
                    if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    graphItem = rtgraph_col4[0];
                    if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    graphItem = rtgraph_col5[0];
                    if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                // If col1's last point is not older than dt, the call returns before adding to any
                // line. Timestamps therefore keep strictly increasing, even when two calls fall in
                // the same clock tick. col1 is the reference because it gets a point on every
                // accepted call.
                if (rtgraph_col1.Count > 0)
                {
                    graphItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= graphItem.Date)                    
                        return;
                }

                // 추가
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });

                // 0x02
                if ((bit & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });

                // 0x04
                if ((bit & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });

                // 0x08
                if ((bit & 0x08) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });

                // 0x10
                if ((bit & 0x10) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = dt, Rate = value5 });
            }
            catch (Exception e)
            {
                // Logs the message and stack trace; the exception does not escape the Dispatcher
                // callback.
                Util.Logging.PrintLog("DV_UCDWDDC201V310::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        delegate void ResizeMainValuePanelDelegate(bool bShow);
        delegate void ShowDefrostSensorTemperDelegate(bool bShow);

        delegate void ShowRowTemperDelegate(bool bShow, System.Windows.Controls.RowDefinition row);

        /// <summary>
        /// Changes a sensor row's height on the row's own thread: directly when CheckAccess shows
        /// the caller owns the row, otherwise by queuing ShowRowTemperCall through the row's
        /// Dispatcher with BeginInvoke.
        /// </summary>
        private void ShowMainValuePanel(bool bShow, System.Windows.Controls.RowDefinition row)
        {
            if (row.CheckAccess())
                ShowRowTemperCall(bShow, row);
            else
                row.Dispatcher.BeginInvoke(new ShowRowTemperDelegate(ShowRowTemperCall), new object[] { bShow, row });

            if (row.CheckAccess())
                ShowRowTemperCall(bShow, row);
            else
                row.Dispatcher.BeginInvoke(new ShowRowTemperDelegate(ShowRowTemperCall), new object[] { bShow, row }); ;
        }

        /// <summary>
        /// Showing sets the row to 45 pixels. Hiding sets it to 0, which collapses the row while
        /// keeping it in the grid.
        /// </summary>
        private void ShowRowTemperCall(bool bShow, System.Windows.Controls.RowDefinition row)
        {
            if (bShow)
                row.Height = new GridLength(45);
            else
                row.Height = new GridLength(0);
        }

        #region ------- Button Event Handler --------
        #region ImageButtons
        /// <summary>
        /// Opens the defrost schedule chart for this controller with equipment number 0, registers
        /// ChangeDefrostTime for edits made there, and blocks in ShowDialog. While the window is
        /// open, UpdateUI feeds it live data through defrostScheduleWnd. this.controller must be
        /// set.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits made in the chart come back as a byte buffer through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler +=  new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            // Clearing the field after the dialog closes stops UpdateUI from pushing data to the
            // closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks a chart edit: bytes 0..1 converter ID, 2 controller ID, 3 equipment number, 4
        /// defrost slot, 5 hour and 6 minute. The buffer needs at least 7 bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // Unlike the frame words in UpdateUI, bytes 0..1 are read in host order without
            // swapping.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost slot's hour and minute to this view's controller by command number.
        /// Nothing is sent when this.controller is null, and exceptions are logged.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    ushort cmdSchedule = 0;
                    ushort cmdMinute = 0;
                    string msg;

                    // Slot n in 1..9 maps to hour command 339 + n and minute command 348 + n, so
                    // slot 3 gives 342 and 351. Any other count matches no case and leaves both
                    // numbers at 0.
                    switch (count)
                    {
                        case 1: cmdSchedule = 340; cmdMinute = 349; break;
                        case 2: cmdSchedule = 341; cmdMinute = 350; break;
                        case 3: cmdSchedule = 342; cmdMinute = 351; break;
                        case 4: cmdSchedule = 343; cmdMinute = 352; break;
                        case 5: cmdSchedule = 344; cmdMinute = 353; break;
                        case 6: cmdSchedule = 345; cmdMinute = 354; break;
                        case 7: cmdSchedule = 346; cmdMinute = 355; break;
                        case 8: cmdSchedule = 347; cmdMinute = 356; break;
                        case 9: cmdSchedule = 348; cmdMinute = 357; break;

                    }

                    // Hour and minute are padded to two digits, so slot 2 at 7:05 reads 2회 제상시간을
                    // 07시05분으로 변경했습니다.
                    msg = String.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
                    
                    // The hour is sent first, together with the message; the minute follows
                    // without one.
                    SetValueForController(cmdSchedule, hour, msg);
                    SetValueForController(cmdMinute, minute);
                }
            }
            catch (Exception e)
            {
                Util.Logging.PrintLog("DV_SCUCDDC470TPControlV100::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Toggles power through command 235. With no controller bound, it shows the error box and
        /// sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the controller's last value for 235, recent_data[35], and mask 1, the same
            // mask UpdateUI passes with byte 74 to SetImagePowerButton.
            SetupChangePowerValue(235, (ushort)controller.recent_data[35], 1);
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Defrost uses the same command 235 and current value, with mask 2.
            SetupChangeDefrostValue(235, (ushort)controller.recent_data[35], (byte)2);
        }
        #endregion

        /// <summary>
        /// Returns the view to its blank state: animation stopped, buttons and LEDs set with value
        /// and mask 0, and the sensor readings and setting texts emptied.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);

            /// 전원
            SetImagePowerButton(this.imgPower, 0, 0);
            /// 재상
            SetImageDefrostButton(this.imgDefrost, 0, 0);

            #region 출력
            SetLEDForSystem(0, 0, this.imgOutputCompD);
            SetLEDForSystem(0, 0, this.imgOutputCompMain);
            SetLEDForSystem(0, 0, this.imgOutputCompY);
            SetLEDForSystem(0, 0, this.imgOutputCondenser1);
            SetLEDForSystem(0, 0, this.imgOutputCondenser2);
            SetLEDForSystem(0, 0, this.imgOutputCondenser3);
            SetLEDForSystem(0, 0, this.imgOutputCondenser4);
            SetLEDForSystem(0, 0, this.imgOutputDefrost);
            SetLEDForSystem(0, 0, this.imgOutputFan);
            SetLEDForSystem(0, 0, this.imgOutputInjection);
            SetLEDForSystem(0, 0, this.imgOutputLSV);
            SetLEDForSystem(0, 0, this.imgOutputSV1);
            SetLEDForSystem(0, 0, this.imgOutputSV2);
            SetLEDForSystem(0, 0, this.imgOutputSV3);

            SetLEDForSystem(0, 0, this.imgOutputSV5);

            SetLEDForSystem(0, 0, this.imgOutputSV6);
            #endregion

            #region 경보

            // Warning LEDs are reset through SetLEDForSystem with 0 and 0, the same call used for
            // the outputs above.
            SetLEDForSystem(0, 0, this.imgWarnCompOverCurrent);
            SetLEDForSystem(0, 0, this.imgWarnCondenserFan);
            SetLEDForSystem(0, 0, this.imgWarnControl);
            SetLEDForSystem(0, 0, this.imgWarnDischarge);
            SetLEDForSystem(0, 0, this.imgWarnDischargeHighTemper);
            SetLEDForSystem(0, 0, this.imgWarnDP);
            SetLEDForSystem(0, 0, this.imgWarnFan);

            SetLEDForSystem(0, 0, this.imgWarnHighTemper);

            SetLEDForSystem(0, 0, this.imgWarnHP);
            SetLEDForSystem(0, 0, this.imgWarnHPSensor);
            SetLEDForSystem(0, 0, this.imgWarnHPSwitch);
            SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            SetLEDForSystem(0, 0, this.imgWarnLP);
            SetLEDForSystem(0, 0, this.imgWarnLPSensor);
            SetLEDForSystem(0, 0, this.imgWarnOil);
            SetLEDForSystem(0, 0, this.imgWarnOilLevel);
            SetLEDForSystem(0, 0, this.imgWarnOPSensor);
            SetLEDForSystem(0, 0, this.imgWarnRefrigerants);
            SetLEDForSystem(0, 0, this.imgWarnReserve);
            SetLEDForSystem(0, 0, this.imgWarnWaterCourse);
            #endregion

            // Blanks the five live readings before the setting texts.
            UpdateTextBlock(this.curControltemp, "");
            UpdateTextBlock(this.curLP, "");
            UpdateTextBlock(this.curHP, "");
            UpdateTextBlock(this.curOP, "");
            UpdateTextBlock(this.curDischarge, "");

            UpdateTextBlock(this.txtSetupAO1Corection, "");
            UpdateTextBlock(this.txtSetupAO1Output, "");
            UpdateTextBlock(this.txtSetupAO2Corection, "");
            UpdateTextBlock(this.txtSetupAO2Output, "");
            UpdateTextBlock(this.txtSetupCFOAlarmTime, "");
            UpdateTextBlock(this.txtSetupCondenserAC, "");
            UpdateTextBlock(this.txtSetupCompAlarmTime, "");
            UpdateTextBlock(this.txtSetupCondenserFanDelay, "");
            UpdateTextBlock(this.txtSetupCompStepRun, "");
            UpdateTextBlock(this.txtSetupCondenserStep, "");
            UpdateTextBlock(this.txtSetupControl, "");
            UpdateTextBlock(this.txtSetupControlTempCorection, "");
            UpdateTextBlock(this.txtSetupDefrostCount, "");
            UpdateTextBlock(this.txtSetupDefrostTime, "");
            UpdateTextBlock(this.txtSetupDefrostType, "");
            UpdateTextBlock(this.txtSetupDeltaRunTime, "");
            UpdateTextBlock(this.txtSetupDev, "");
            UpdateTextBlock(this.txtSetupDFAirBlowDelay, "");
            UpdateTextBlock(this.txtSetupDFCompDelay, "");
            UpdateTextBlock(this.txtSetupDFHighTempAlarm, "");
            UpdateTextBlock(this.txtSetupDischargeSensor, "");
            UpdateTextBlock(this.txtSetupDischargeTempCorection, "");
            UpdateTextBlock(this.txtSetupDP, "");
            UpdateTextBlock(this.txtSetupDPAlarmTime, "");
            UpdateTextBlock(this.txtSetupFan, "");
            UpdateTextBlock(this.txtSetupFANAlarmTime, "");
            UpdateTextBlock(this.txtSetupHighTempAlarm, "");
            UpdateTextBlock(this.txtSetupHP, "");
            UpdateTextBlock(this.txtSetupHPAlarm, "");
            UpdateTextBlock(this.txtSetupHPAlarmTime, "");
            UpdateTextBlock(this.txtSetupHPDev, "");
            UpdateTextBlock(this.txtSetupHPSensor, "");
            UpdateTextBlock(this.txtSetupHPSensorCorection, "");
            UpdateTextBlock(this.txtSetupLowTempAlarm, "");
            UpdateTextBlock(this.txtSetupLP, "");
            UpdateTextBlock(this.txtSetupLP100InDev, "");
            UpdateTextBlock(this.txtSetupLP100OutDev, "");
            UpdateTextBlock(this.txtSetupLP70InDev, "");
            UpdateTextBlock(this.txtSetupLP70OutDev, "");
            UpdateTextBlock(this.txtSetupLPAlarm, "");
            UpdateTextBlock(this.txtSetupLPAlarmTime, "");
            UpdateTextBlock(this.txtSetupLPCount, "");
            UpdateTextBlock(this.txtSetupLPSensor, "");
            UpdateTextBlock(this.txtSetupLPSensorCorection, "");
            UpdateTextBlock(this.txtSetupOLSAlarmTime, "");
            UpdateTextBlock(this.txtSetupOPSensor, "");
            UpdateTextBlock(this.txtSetupOPSensorCorection, "");
            UpdateTextBlock(this.txtSetupPowerReturn, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupRemoteSensingTime, "");
            UpdateTextBlock(this.txtSetupReOperationTime, "");
            UpdateTextBlock(this.txtSetupReserveAlarmTime, "");
            UpdateTextBlock(this.txtSetupSensingTime, "");
            UpdateTextBlock(this.txtSetupStep1Delay, "");
            UpdateTextBlock(this.txtSetupStep2Delay, "");
            UpdateTextBlock(this.txtSetupStep3Delay, "");
            UpdateTextBlock(this.txtSetupStep4Delay, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupStopTime, "");
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupWFSAlarmTime, "");
        }
        #endregion

        #region 설정
        #region 온도설정
        /// <summary>
        /// SetupControllerValue takes a title, the current text, a unit, a command number, a scale,
        /// a range hint and the numeric minimum and maximum. Scale 10.0 is the inverse of the 0.1
        /// UpdateUI applies to the LP set value, so 12.5 Bar corresponds to the raw word 125.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("LP설정", txtSetupLP.Text, "Bar", 314, 10.0, "범위:-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Set temperature, command 313, in tenths of a degree between -50.0 and 80.0 ℃.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 313, 10.0, "범위:-50.0~80.0℃", -50.0, 80.0);
        }

        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            // HP set value, command 315, with the same -1.0 to 35.0 Bar range and scale as LP.
            SetupControllerValue("HP설정", txtSetupHP.Text, "Bar", 315, 10.0, "범위:-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation settings from here through the HP deviation share the 0.1 to 9.9 range and
            // scale 10.
            SetupControllerValue("온도편차", txtSetupDev.Text, "℃", 316, 10.0, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupLP70InDev_Click(object sender, RoutedEventArgs e)
        {   
            SetupControllerValue("LP70IN편차", txtSetupLP70InDev.Text, "Bar", 317, 10.0, "범위:0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupLP70OutDev_Click(object sender, RoutedEventArgs e)
        {             
            SetupControllerValue("LP70OUT편차", txtSetupLP70OutDev.Text, "Bar", 318, 10.0, "범위:0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupLP100InDev_Click(object sender, RoutedEventArgs e)
        {  
            SetupControllerValue("LP100IN편차", txtSetupLP100InDev.Text, "Bar", 319, 10.0, "범위:0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {   
            // Edits the LP100OUT deviation, command 320, from txtSetupLP100OutDev.
            SetupControllerValue("LP100OUT편차", txtSetupLP100OutDev.Text, "Bar", 320, 10.0, "범위:0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupHPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("HP편차", txtSetupHPDev.Text, "Bar", 321, 10.0, "범위:0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // SetupControllerValue_SingleMatchedValue also takes a matched value, here 0.0, paired
            // with the unused label, and a flag saying whether the current value already equals
            // it. Throughout these handlers, recent_data is indexed by command number minus 200,
            // so command 239 reads recent_data[39].
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 239, 1.0, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 240, 1.0, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[40] == 0);
        }

        private void btnSetupReOperationTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("재기동 시간", txtSetupReOperationTime.Text, Res2Str("sec"), 241, 1.0, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[41] == 0);
        }

        private void btnSetupCompFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Condenser fan delay, command 335, so its current value is recent_data[135].
            SetupControllerValue_SingleMatchedValue("응축기팬 지연시간 설정", txtSetupCondenserFanDelay.Text, Res2Str("sec"), 335, 1.0, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[135] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 242, 1.0, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[42] == 0);
        }

        private void btnSetupFan_Click(object sender, RoutedEventArgs e)
        {
            // List codes 0 and 1 are the same two codes UpdateUI decodes for the fan setting at
            // position 90.
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("auto"));
            listItems.Add(1, Res2Str("manual"));
            
            SetupControllerListValue("팬설정", controller.recent_data[43], 243, true, listItems);
        }

        private void btnSetupControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("temper"));
            listItems.Add(1, "압력");
            SetupControllerListValue("제어센서설정", controller.recent_data[44], 244, true, listItems);
        }

        private void btnSetupCompStepRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, "1단계");
            listItems.Add(1, "3단계");
            // 0x84 is 132, which is command 332 minus 200.
            SetupControllerListValue("콤프단계운전", controller.recent_data[0x84], 332, true, listItems);
        }

        private void btnSetupDeltaRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Delta run time accepts 1 to 300 ms, with 0 as the unused value.
            SetupControllerValue_SingleMatchedValue("델타운전시간", txtSetupDeltaRunTime.Text, "ms", 245, 1.0, "범위:1~300ms", 1, 300, true, 0.0, Res2Str("unused"), controller.recent_data[45] == 0);
        }

        private void btnSetupStep1Delay_Click(object sender, RoutedEventArgs e)
        {
            // Step delays accept 1 to 360 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue("스텝1지연시간", txtSetupStep1Delay.Text, Res2Str("sec"), 246, 1.0, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[46] == 0);
        }

        private void btnSetupStep2Delay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스텝2지연시간", txtSetupStep2Delay.Text, Res2Str("sec"), 247, 1.0, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[47] == 0);
        }

        private void btnSetupStep3Delay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스텝3지연시간", txtSetupStep3Delay.Text, Res2Str("sec"), 248, 1.0, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStep4Delay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스텝4지연시간", txtSetupStep4Delay.Text, Res2Str("sec"), 331, 1.0, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[131] == 0);
        }

        private void btnSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("40% 강제정지시간 설정", txtSetupStopTime.Text, Res2Str("sec"), 336, 1.0, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[136] == 0);
        }

        private void btnSetupCondenserStep_Click(object sender, RoutedEventArgs e)
        {
            // Condenser fan steps accept 1 to 4, with 0 as unused, matching the step label
            // UpdateUI shows.
            SetupControllerValue_SingleMatchedValue("응축기팬 스텝", txtSetupCondenserStep.Text, "스텝", 334, 1.0, "범위:1~4스텝", 1, 4, true, 0.0, Res2Str("unused"), controller.recent_data[134] == 0);
        }

        private void btnSetupCondenserAC_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("sequencial_switching"));
            listItems.Add(1, Res2Str("integral_shift"));
            // 0x85 is 133, which is command 333 minus 200.
            SetupControllerListValue("응축기팬 교번운전", controller.recent_data[0x85], 333, true, listItems);
        }

        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            // Sensor-use lists write 0 or 1. UpdateUI turns a 1 into the row and graph bit for
            // that sensor.
            SetupControllerListValue("LP센서사용유무", controller.recent_data[137], 337, true, listItems);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            SetupControllerListValue("HP센서사용유무", controller.recent_data[138], 338, true, listItems);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            // OP sensor use goes to command 296 and reads recent_data[96].
            SetupControllerListValue("OP센서사용유무", controller.recent_data[96], 296, true, listItems);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            SetupControllerListValue("토출센서 사용유무", controller.recent_data[139], 339, true, listItems);
        }

        private void btnSetupControlTempCorection_Click(object sender, RoutedEventArgs e)
        {
            // Sensor corrections accept -20.0 to 20.0 in tenths.
            ParameterSetupControllerValue("제어센서보정", txtSetupControlTempCorection.Text, "℃", 304, 10.0, "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupDischargeTempCorection_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue("토출센서보정", txtSetupDischargeTempCorection.Text, "℃", 303, 10.0, "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupLPSensorCorection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("LP센서보정", txtSetupLPSensorCorection.Text, "Bar", 299, 10.0, "범위:-20.0~20.0Bar", -20.0, 20.0);
        }

        private void btnSetupHPSensorCorection_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue("HP센서보정", txtSetupHPSensorCorection.Text, "Bar", 300, 10.0, "범위:-20.0~20.0Bar", -20.0, 20.0);
        }

        private void btnSetupOPSensorCorection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OP센서보정", txtSetupOPSensorCorection.Text, "Bar", 301, 10.0, "범위:-20.0~20.0Bar", -20.0, 20.0);
        }
        #endregion

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, "자연제상");
            listItems.Add(2, "히터제상");
            listItems.Add(3, "전기제상");
            // Defrost type list, command 307; its current value is recent_data[107].
            SetupControllerListValue("제상방식설정", controller.recent_data[107], 307, true, listItems);
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            // Defrost count 0 to 9 at scale 1, the plain byte UpdateUI shows at 220.
            ParameterSetupControllerValue("제상횟수설정", txtSetupDefrostCount.Text, "회", 308, 1.0, "범위:0~9회", 0.0, 9.0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상시간설정", txtSetupDefrostTime.Text, Res2Str("minute"), 309, 1.0, "범위:0~60분", 0.0, 60.0);
        }

        private void btnSetupDFAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtSetupDFAirBlowDelay.Text, Res2Str("minute"), 310, 1.0, "범위:0~360분", 0.0, 360.0);
        }

        private void btnSetupDFCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상후 콤프지연", txtSetupDFCompDelay.Text, Res2Str("minute"), 311, 1.0, "범위:0~360분", 0.0, 360.0);
        }

        private void btnSetupDFHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDFHighTempAlarm.Text, Res2Str("minute"), 312, 1.0, "범위:0~360분", 0.0, 360.0);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, "냉방비례");            
            SetupControllerListValue("AO1출력설정", controller.recent_data[92], 292, true, listItems);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, "냉방비례");
            SetupControllerListValue("AO2출력설정", controller.recent_data[93], 293, true, listItems);
        }

        private void btnSetupAO1Corection_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections use scale 1: whole percent from -20 to 20.
            ParameterSetupControllerValue("AO1출력보정", txtSetupAO1Corection.Text, "%", 294, 1.0, "범위:-20~20%", -20.0, 20.0);
        }

        private void btnSetupAO2Corection_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue("AO2출력보정", txtSetupAO2Corection.Text, "%", 295, 1.0, "범위:-20~20%", -20.0, 20.0);
        }

        private void btnSetupDP_Click(object sender, RoutedEventArgs e)
        {            
            // Differential pressure, 1.0 to 20.0 Bar in tenths.
            ParameterSetupControllerValue("차압설정", txtSetupDP.Text, "Bar", 297, 10.0, "범위:1.0~20.0Bar", 1.0, 20.0);
        }

        private void btnSetupSensingTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("감지시간", txtSetupSensingTime.Text, Res2Str("sec"), 298, 1.0, "범위:1~600초", 1.0, 600.0);
        }

        private void btnSetupCompAlarmTime_Click(object sender, RoutedEventArgs e)
        {            
            // Alarm time commands run from 274 to 283, each 0 to 250 seconds at scale 1.
            ParameterSetupControllerValue("콤프경보시간", txtSetupCompAlarmTime.Text, Res2Str("sec"), 274, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupLPAlarmTime_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue(Res2Str("lp_alarm_time"), txtSetupLPAlarmTime.Text, Res2Str("sec"), 275, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupOLSAlarmTime_Click(object sender, RoutedEventArgs e)
        {            
            // Sends command 276 with the HP alarm time title and text.
            ParameterSetupControllerValue("HP경보시간", txtSetupHPAlarmTime.Text, Res2Str("sec"), 276, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupHPAlarmTime_Click(object sender, RoutedEventArgs e)
        {            
            // Sends command 277 with the OLS alarm time title and text.
            ParameterSetupControllerValue("OLS경보시간", txtSetupOLSAlarmTime.Text, Res2Str("sec"), 277, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupWFSAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("WFS경보시간", txtSetupWFSAlarmTime.Text, Res2Str("sec"), 278, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupFANAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("FAN경보시간", txtSetupFANAlarmTime.Text, Res2Str("sec"), 279, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupReserveAlarmTime_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue("역상경보시간", txtSetupReserveAlarmTime.Text, Res2Str("sec"), 280, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupCFOAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("CFO경보시간", txtSetupCFOAlarmTime.Text, Res2Str("sec"), 281, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupDPAlarmTime_Click(object sender, RoutedEventArgs e)
        {                        
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupDPAlarmTime.Text, Res2Str("sec"), 282, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupRemoteSensingTime_Click(object sender, RoutedEventArgs e)
        {                        
            ParameterSetupControllerValue("리모트감지시간", txtSetupRemoteSensingTime.Text, Res2Str("sec"), 283, 1.0, "범위:0~250초", 0.0, 250.0);
        }

        private void btnSetupLPCount_Click(object sender, RoutedEventArgs e)
        {            
            // LP count accepts 0 to 360 at scale 1, with no unused value.
            ParameterSetupControllerValue("LP횟수설정", txtSetupLPCount.Text, "회", 330, 1.0, "범위:0~360회", 0.0, 360.0);
        }

        private void btnSetupHPAlarm_Click(object sender, RoutedEventArgs e)
        {            
            // Pressure alarms pair -11.0 with the unused label. The flag tests recent_data[128]
            // against the raw -11 that UpdateUI also shows as unused.
            SetupControllerValue_SingleMatchedValue("고압경보설정", txtSetupHPAlarm.Text, "Bar", 328, 10.0, "범위:-1.0~35.0Bar", -1.0, 35.0, true, -11.0, Res2Str("unused"), controller.recent_data[128] == -11);
        }

        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압경보설정", txtSetupLPAlarm.Text, "Bar", 329, 10.0, "범위:-1.0~35.0Bar", -1.0, 35.0, true, -11.0, Res2Str("unused"), controller.recent_data[129] == -11);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms pair -501.0 with unused, the raw value UpdateUI also shows as
            // unused.
            SetupControllerValue_SingleMatchedValue("고온경보설정", txtSetupHighTempAlarm.Text, "℃", 326, 10.0, "범위:-50.0~150.0℃", -50.0, 150.0, true, -501.0, Res2Str("unused"), controller.recent_data[126] == -501);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue_SingleMatchedValue("저온경보설정", txtSetupLowTempAlarm.Text, "℃", 327, 10.0, "범위:-50.0~150.0℃", -50.0, 150.0, true, -501.0, Res2Str("unused"), controller.recent_data[127] == -501);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {            
            // Injection and discharge alarm set points pair 0.0 with unused and accept 0.1 to
            // 150.0 ℃.
            SetupControllerValue_SingleMatchedValue("인젝션 설정", txtSetupInjection.Text, "℃", 322, 10.0, "범위:0.1~150.0℃", 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("인젝션 편차", txtSetupInjectionDev.Text, "℃", 323, 10.0, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupDischargeAlarm_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue_SingleMatchedValue("토출 고온경보 설정", txtSetupDischargeAlarm.Text, "℃", 324, 10.0, "범위:0.1~150.0℃", 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        private void btnSetupDischargeAlarmDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출 고온경보 편차", txtSetupDischargeAlarmDev.Text, "℃", 325, 10.0, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        #region Schedule
        /// <summary>
        /// Edits the weekly run schedule. It fills the dialog from recent_data and, after OK and
        /// unless the unit is running, sends one 8-byte register write per changed field. The first
        /// frame sent carries command 0x010F and the changed-schedule message; any later frames are
        /// sent without them.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC frm = new SetupWindows.ScheduleWndForHVAC();
            // Becomes true once any frame has been sent, so only the first changed field gets the
            // command number and message.
            bool bCommanded = false;

            // Saved state to compare against after the dialog. flag[0] is overall schedule use and
            // flag[1..7] is Sunday-to-Saturday use. startHour and endHour are indexed from Sunday
            // = 0 to Saturday = 6.
            bool[] flag = new bool[8];
            int[] startHour = new int[7]; // 일~토
            int[] endHour = new int[7]; // 일~토

            // recent_data offsets equal register number minus 200: overall use at 49, day use at
            // 65 to 71, start at 51 to 57 and end at 58 to 64, each run starting with Sunday.
            if (controller.recent_data[49] > 0)
            {
                frm.chkUseSchedule.IsChecked = true;
                flag[0] = true;
            }

            if (controller.recent_data[65] > 0)
            {
                frm.chkSundayUse.IsChecked = true;
                flag[1] = true;
            }
            // The stored byte is used directly as the combo index, and the index read back later
            // is what gets compared and sent.
            frm.cmbSundayStartTime.SelectedIndex = controller.recent_data[51];
            frm.cmbSundayEndTime.SelectedIndex = controller.recent_data[0x3A];
            startHour[0] = frm.cmbSundayStartTime.SelectedIndex;
            endHour[0] = frm.cmbSundayEndTime.SelectedIndex;

            if (controller.recent_data[0x42] > 0)
            {
                frm.chkMondayUse.IsChecked = true;
                flag[2] = true;
            }
            frm.cmbMondayStartTime.SelectedIndex = controller.recent_data[0x34];
            frm.cmbMondayEndTime.SelectedIndex = controller.recent_data[0x3B];
            startHour[1] = frm.cmbMondayStartTime.SelectedIndex;
            endHour[1] = frm.cmbMondayEndTime.SelectedIndex;

            if (controller.recent_data[0x43] > 0)
            {
                frm.chkTuesdayUse.IsChecked = true;
                flag[3] = true;
            }
            frm.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[0x35];
            frm.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[0x3C];
            startHour[2] = frm.cmbTuesdayStartTime.SelectedIndex;
            endHour[2] = frm.cmbTuesdayEndTime.SelectedIndex;

            if (controller.recent_data[0x44] > 0)
            {
                frm.chkWednsdayUse.IsChecked = true;
                flag[4] = true;
            }
            frm.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[0x36];
            frm.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[0x3d];
            startHour[3] = frm.cmbWednsdayStartTime.SelectedIndex;
            endHour[3] = frm.cmbWednsdayEndTime.SelectedIndex;

            if (controller.recent_data[0x45] > 0)
            {
                frm.chkThursdayUse.IsChecked = true;
                flag[5] = true;
            }
            frm.cmbThursdayStartTime.SelectedIndex = controller.recent_data[0x37];
            frm.cmbThursdayEndTime.SelectedIndex = controller.recent_data[0x3e];
            startHour[4] = frm.cmbThursdayStartTime.SelectedIndex;
            endHour[4] = frm.cmbThursdayEndTime.SelectedIndex;

            if (controller.recent_data[70] > 0)
            {
                frm.chkFridayUse.IsChecked = true;
                flag[6] = true;
            }
            frm.cmbFridayStartTime.SelectedIndex = controller.recent_data[0x38];
            frm.cmbFridayEndTime.SelectedIndex = controller.recent_data[0x3f];
            startHour[5] = frm.cmbFridayStartTime.SelectedIndex;
            endHour[5] = frm.cmbFridayEndTime.SelectedIndex;

            if (controller.recent_data[0x47] > 0)
            {
                frm.chkSaturdayUse.IsChecked = true;
                flag[7] = true;
            }
            frm.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[0x39];
            frm.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[0x40];
            startHour[6] = frm.cmbSaturdayStartTime.SelectedIndex;
            endHour[6] = frm.cmbSaturdayEndTime.SelectedIndex;

            // ShowDialog returns a nullable bool; Value is true only when the dialog was accepted.
            if (frm.ShowDialog().Value)
            {
                // Bit 0 of recent_data[35], the value the power button toggles, blocks schedule
                // changes while it is set.
                int temp = controller.recent_data[0x23];
                bool bRun = (temp & 0x01) > 0;

                if (bRun)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                else
                {
                    // position is reused here as the value word being sent; cmd 0x010F is the
                    // command number passed with the first frame.
                    ushort position = 0;
                    ushort number = 0;
                    byte[] buf = new byte[8];
                    byte[] cBuf;
                    ushort crc16;
                    ushort cmd = 0x010F;
                    string strMsg = Res2Str("changed_schedule");

                    // Overall use, register 0xF9 (249). Every frame has the shape: unit ID, 6,
                    // register high byte, register low byte, value high byte, value low byte, CRC
                    // high byte, CRC low byte.
                    if (flag[0] != frm.chkUseSchedule.IsChecked.Value)
                    {
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0xF9;
                        cBuf = BitConverter.GetBytes(number);
                        // GetBytes gives the low byte first on a little-endian host, so taking
                        // cBuf[1] and then cBuf[0] puts the register's high byte first.
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        buf[4] = 0;
                        buf[5] = (byte)(frm.chkUseSchedule.IsChecked.Value ? 1 : 0);

                        // The CRC-16 covers only the first six bytes and is stored high byte
                        // first.
                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        // When sent, this is always the first frame, so it carries the command
                        // number and message.
                        SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    // Start hours use registers 0xFB (Sunday) to 0x101 (Saturday).
                    if (startHour[0] != frm.cmbSundayStartTime.SelectedIndex)
                    {
                        // A new array per frame means a frame already passed to
                        // SetCommandForController is never modified when the next one is built.
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0xFB;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbSundayStartTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        // Later frames are sent without the command number and message.
                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (startHour[1] != frm.cmbMondayStartTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0xFC;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbMondayStartTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (startHour[2] != frm.cmbTuesdayStartTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0xFD;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbTuesdayStartTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (startHour[3] != frm.cmbWednsdayStartTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0xFE;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbWednsdayStartTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (startHour[4] != frm.cmbThursdayStartTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0xFF;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbThursdayStartTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (startHour[5] != frm.cmbFridayStartTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x100;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbFridayStartTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (startHour[6] != frm.cmbSaturdayStartTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x101;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbSaturdayStartTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    // End hours use registers 0x102 (Sunday) to 0x108 (Saturday).
                    if (endHour[0] != frm.cmbSundayEndTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x102;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbSundayEndTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    // Example: if only Monday's end index changed, to 20, the single frame is ID,
                    // 6, 0x01, 0x03, 0x00, 0x14 and the CRC. Nothing was sent before it, so it
                    // carries 0x010F and the message.
                    if (endHour[1] != frm.cmbMondayEndTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x103;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbMondayEndTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (endHour[2] != frm.cmbTuesdayEndTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x104;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbTuesdayEndTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (endHour[3] != frm.cmbWednsdayEndTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x105;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbWednsdayEndTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (endHour[4] != frm.cmbThursdayEndTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x106;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbThursdayEndTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (endHour[5] != frm.cmbFridayEndTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x107;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbFridayEndTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (endHour[6] != frm.cmbSaturdayEndTime.SelectedIndex)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x108;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)frm.cmbSaturdayEndTime.SelectedIndex;
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    // Day-use flags use registers 0x109 (Sunday) to 0x10F (Saturday), with value 1
                    // when checked and 0 otherwise.
                    if (flag[1] != frm.chkSundayUse.IsChecked.Value)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x109;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)(frm.chkSundayUse.IsChecked.Value ? 1 : 0);
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (flag[2] != frm.chkMondayUse.IsChecked.Value)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x10A;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)(frm.chkMondayUse.IsChecked.Value ? 1 : 0);
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (flag[3] != frm.chkTuesdayUse.IsChecked.Value)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x10B;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)(frm.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (flag[4] != frm.chkWednsdayUse.IsChecked.Value)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x10C;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)(frm.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (flag[5] != frm.chkThursdayUse.IsChecked.Value)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x10D;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)(frm.chkThursdayUse.IsChecked.Value ? 1 : 0);
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    if (flag[6] != frm.chkFridayUse.IsChecked.Value)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x10E;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)(frm.chkFridayUse.IsChecked.Value ? 1 : 0);
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }

                    // Last field compared. If no field changed, no frame is sent.
                    if (flag[7] != frm.chkSaturdayUse.IsChecked.Value)
                    {
                        buf = new byte[8];
                        buf[0] = controller.ID;
                        buf[1] = 6;

                        number = 0x10F;
                        cBuf = BitConverter.GetBytes(number);
                        buf[2] = cBuf[1];
                        buf[3] = cBuf[0];

                        position = (ushort)(frm.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                        cBuf = BitConverter.GetBytes(position);
                        buf[4] = cBuf[1];
                        buf[5] = cBuf[0];

                        crc16 = Util.CRC.GetCRC16(buf, 6);
                        cBuf = BitConverter.GetBytes(crc16);
                        buf[6] = cBuf[1];
                        buf[7] = cBuf[0];

                        if (bCommanded)
                            SetCommandForController(buf, buf.Length);
                        else
                            SetCommandForController(buf, buf.Length, cmd, strMsg);
                        bCommanded = true;
                    }
                }
            }
            
        }
        #endregion
        #endregion
    }
}
