/*
 * Shows the live state and settings of one two-cycle refrigeration controller and lets the user
 * change them. UpdateUI takes a raw status block and decodes fixed offsets into text blocks,
 * warning and output LEDs, the equipment animation and a realtime temperature chart. It reads
 * big-endian 16-bit words and single bytes. New chart points are queued onto the plotter's
 * dispatcher, which trims old points and appends the new one. The click handlers give the base
 * view's setup helpers a controller address, a range and, where one is passed, the cached value
 * from controller.recent_data at the address minus 200. For one protocol key, a modal defrost
 * schedule window reports hour and minute entries that are written back to the controller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using System.Collections.ObjectModel;
using Util;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2CycleSepV312.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2CycleSepV312 : BaseDetailView
    {
        /// <summary>
        /// Signature used to hand one temperature sample to the plotter's dispatcher through
        /// BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Chart points for the single temperature line, kept oldest first: UpdateRealtimeGraphCall
        /// trims from index 0 and only appends samples newer than the last one, and the chart's
        /// data source wraps this same collection.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Blinks the remote-stop label; UpdateUI enables it while data[126] is nonzero and
        /// disables it otherwise.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Constructor without a controller; it only loads the XAML and runs Init.
        /// </summary>
        public DV_UC2CycleSepV312()
        {
            InitializeComponent();
            // Init runs after InitializeComponent because it uses realtimePlotter and other named
            // XAML elements.
            Init();
        }

        public DV_UC2CycleSepV312(Controller ctrl, String controllerName)
        {
            // The XAML must be loaded before txtDetailController can receive the controller name.
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            // controller has to be assigned before Init, since Init reads controller.ProtocolKey
            // to decide whether the defrost schedule controls appear.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Setup shared by both constructors: creates the blink timer, adds the single temperature
        /// line to the realtime plotter bound to rtgraph_col1, and enables the defrost schedule
        /// controls for one protocol key.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // A one-second interval, so the remote-stop label is shown for one second and hidden
            // for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stopping on Unloaded keeps the timer from ticking for a view that is gone; UpdateUI
            // turns it on again on the next block whose data[126] is nonzero.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // One color per plotted line; only one line is added, so only color[0] is used.
            Color[] color = { Color.FromRgb(0xFF, 0xA1, 0x00) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Line width 2, with the legend label from the temper resource; the data source wraps
            // rtgraph_col1, so later edits to that collection are what the chart draws.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // Only this protocol key gets the defrost schedule button and a title that joins the
            // defrost, compressor run time and hours resources; other keys keep the XAML defaults.
            if (controller.ProtocolKey == "UCDDC2012SV312001")
            {
                ShowControl(btnSetupDefrostSchdule, true);
                UpdateTextBlock(txtSetupDefrostCycleTitle, String.Format("{0}{1}{2}", Res2Str("defrost"), Res2Str("comp_run_time"), Res2Str("hours")));
            }
        }

        /// <summary>
        /// Flips txtRemoteStop on each tick; any state other than Visible counts as hidden and
        /// turns it back on.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Wraps the given collection in a DynamicDataDisplay data source: X is each item's Date
        /// converted through dateAxis and Y is its Rate, so the chart plots temperature against
        /// time.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> ds;
            ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Decodes one status block into the whole view. The offsets used line up so that setting
        /// address 200+k has its high byte at data[3+2k] and its low byte at data[4+2k], e.g.
        /// address 244 at data[91], data[92] and address 262 at data[127], data[128]. Single-byte
        /// settings are read from the low byte. Temperatures are scaled by 0.1, and 0 shows as
        /// unused for most delays and alarm times. The block must hold at least 131 bytes for the
        /// direct indexing here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty block leaves every control as it was.
            if (data == null) return;
            if (data.Length == 0) return;

            // controller is needed further down for recent_data, so without it nothing is updated.
            if (controller == null) return;

            // A two-byte scratch buffer reused for every word; the bytes are swapped into it
            // because BitConverter reads temp[0] as the low byte on little-endian hosts.
            byte[] temp = new byte[2];
            temp[0] = data[4];
            temp[1] = data[3];
            // Example: data[3]=0xFF and data[4]=0x38 give temp {0x38, 0xFF}, which is 0xFF38 =
            // -200 as Int16 and shows as -20.0℃.
            Int16 val = BitConverter.ToInt16(temp, 0);
            this.UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", val * 0.1));
            // The same set temperature goes to both the setup panel and the summary label.
            UpdateTextBlock(setupTemper, String.Format("{0:F1}℃", val * 0.1));
               
            temp[0] = data[6];
            temp[1] = data[5];
            val = BitConverter.ToInt16(temp, 0);
            // The cooling tolerance (address 201) is scaled by 0.1 but formatted with plain
            // ToString instead of F1, so a raw 5 shows as the default text of 0.5 with ℃ appended.
            Double db = val * 0.1;
            string str = db.ToString() + "℃";
            this.UpdateTextBlock(txtSetupCoolingTolerance, str);

            temp[0] = data[8];
            temp[1] = data[7];
            val = BitConverter.ToInt16(temp, 0);
            // A heating tolerance of 0 shows the unused text; any other value is scaled by 0.1
            // like the cooling tolerance.
            if (val == 0)
                this.UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
            {
                db = val * 0.1;
                str = db.ToString() + "℃";
                this.UpdateTextBlock(txtSetupHeatingTolerance, str);
            }

            // The power-cut return delay is the low byte of address 203; 0 shows unused, otherwise
            // the count is followed by the sec resource, e.g. 30 shows as 30 plus that unit.
            this.UpdateTextBlock(txtSetupPowerCutReturn, data[10] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[10], Res2Str("sec")));

            this.UpdateTextBlock(txtSetupStopDelay, data[12] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[12], Res2Str("sec")));

            // Air blow type: 0 is manual and any nonzero byte is auto.
            this.UpdateTextBlock(txtSetupAirBlowType, data[14] == 0 ? Res2Str("manual") : Res2Str("auto"));

            temp[0] = data[20];
            temp[1] = data[19];
            // The cooling delay (address 208) is read as a full unsigned word because its setting
            // range goes up to 900 seconds, beyond one byte.
            UInt16 uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtSetupCoolingDelay, uval == 0 ? Res2Str("unused") : String.Format("{0}{1}", uval, Res2Str("sec")));

            this.UpdateTextBlock(txtSetupCompDelay, data[22] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[22], Res2Str("sec")));

            temp[0] = data[24];
            temp[1] = data[23];
            val = BitConverter.ToInt16(temp, 0);
            // Pump-down (address 210) is signed: 0xFFFF reads as -1 and shows LP, 0 shows unused,
            // and any other value is a number of seconds, matching the list in
            // btnSetupPumpDown_Click.
            if (val == -1)
                this.UpdateTextBlock(txtSetupPumpDown, "LP");
            else
                this.UpdateTextBlock(txtSetupPumpDown, val == 0 ? Res2Str("unused") : String.Format("{0}{1}", val, Res2Str("sec")));

            // Run flags for unit 1 and unit 2 (addresses 211 and 212): 0 shows stop and nonzero
            // shows run.
            this.UpdateTextBlock(txtSetupNo1Run, data[26] == 0 ? Res2Str("stop") : Res2Str("run"));
            this.UpdateTextBlock(txtSetupNo2Run, data[28] == 0 ? Res2Str("stop") : Res2Str("run"));
            // Run mode byte of address 213: 0 maps to the deviation resource and nonzero to dual.
            this.UpdateTextBlock(txtSetupRunDeviation, data[30] == 0 ? Res2Str("deviation") : Res2Str("dual"));
            
            // Cooling switching (address 214) is read through CalAddress by its address instead of
            // a hand-computed offset; 0, 1 and 2 map to the three resources that
            // btnSetupCoolingSwitching_Click offers.
            val = CalAddress.mGetConverterAddrToInt16(data, (ushort)214);
            if (val == 0) str = Res2Str("integral_shift");
            else if (val == 1) str = Res2Str("sequencial_switching");
            else if (val == 2) str = Res2Str("simultaneous_start");
            this.UpdateTextBlock(txtSetupCoolingSwitching, str);

            // Alarm times for the air blower, the compressors, reverse phase, defrost and remote
            // are single bytes where 0 means unused.
            this.UpdateTextBlock(txtSetupAlarmTimeAirBlower, data[36] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[36], Res2Str("sec")));

            this.UpdateTextBlock(txtSetupAlarmTimeComp1, data[38] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[38], Res2Str("sec")));

            temp[0] = data[40];
            temp[1] = data[39];
            // The LP1 and LP2 alarm times are full unsigned words because their ranges reach 600
            // seconds.
            uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtSetupAlarmTimeLP1, uval == 0 ? Res2Str("unused") : String.Format("{0}{1}", uval, Res2Str("sec")));

            this.UpdateTextBlock(txtSetupAlarmTimeComp2, data[42] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[42], Res2Str("sec")));

            temp[0] = data[44];
            temp[1] = data[43];
            uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtSetupAlarmTimeLP2, uval == 0 ? Res2Str("unused") : String.Format("{0}{1}", uval, Res2Str("sec")));

            this.UpdateTextBlock(txtSetupAlarmTimeReverse, data[46] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[46], Res2Str("sec")));

            this.UpdateTextBlock(txtSetupAlarmTimeDefrost, data[48] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[48], Res2Str("sec")));

            this.UpdateTextBlock(txtSetupAlarmTimeRemote, data[50] == 0 ? Res2Str("unused") : String.Format("{0}{1}", data[50], Res2Str("sec")));

            // Defrost type 0 to 3 maps to unused, heater, natural and hot gas; other values show a
            // literal unknown that is not taken from the resources.
            if (data[52] == 0) this.UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (data[52] == 1) this.UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (data[52] == 2) this.UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (data[52] == 3) this.UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else this.UpdateTextBlock(txtSetupDefrostType, "unknown");

            // Defrost start condition 0 to 4 follows the order of the list in
            // btnSetupDefrostRun_Click.
            if (data[54] == 0) this.UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (data[54] == 1) this.UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (data[54] == 2) this.UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (data[54] == 3) this.UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (data[54] == 4) this.UpdateTextBlock(txtSetupDefrostRun, Res2Str("input"));
            else this.UpdateTextBlock(txtSetupDefrostRun, "unknown");

            // Defrost stop condition: 0 is time, 1 is temperature and 2 is both.
            if (data[56] == 0) this.UpdateTextBlock(txtSetupDefrostStop, Res2Str("time"));
            else if (data[56] == 1) this.UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (data[56] == 2) this.UpdateTextBlock(txtSetupDefrostStop, Res2Str("time_temp"));
            else this.UpdateTextBlock(txtSetupDefrostStop, "unknown");

            // Defrost cycle hours and defrost time minutes are shown raw, with no unused case for
            // 0.
            this.UpdateTextBlock(txtSetupDefrostCycle, String.Format("{0}{1}", data[58], Res2Str("hours")));

            this.UpdateTextBlock(txtSetupDefrostTime, String.Format("{0}{1}", data[60], Res2Str("minute")));

            // The defrost sensor on/off byte of address 229; the cached copy of the same setting,
            // recent_data[29], later decides whether the defrost sensor temperature is shown.
            this.UpdateTextBlock(txtSetupDefrostSensor, data[62] == 0 ? Res2Str("unused") : Res2Str("used"));

            // Defrost start and stop temperatures (230 and 231) are signed words scaled by 0.1,
            // like the set temperature.
            temp[0] = data[64];
            temp[1] = data[63];
            val = BitConverter.ToInt16(temp, 0);
            db = val * 0.1;
            this.UpdateTextBlock(txtSetupDefrostStartTemper, String.Format("{0:F1}℃", db));

            temp[0] = data[66];
            temp[1] = data[65];
            val = BitConverter.ToInt16(temp, 0);
            db = val * 0.1;
            this.UpdateTextBlock(txtSetupDefrostStopTemper, String.Format("{0:F1}℃", db));

            temp[0] = data[68];
            temp[1] = data[67];
            uval = BitConverter.ToUInt16(temp, 0);
            // The delays after defrost are unsigned words in seconds; the high-temperature alarm
            // delay after defrost below is counted in minutes.
            this.UpdateTextBlock(txtSetupDefrostNAirBlowDelay, uval == 0 ? Res2Str("unused") : String.Format("{0}{1}", uval, Res2Str("sec")));

            temp[0] = data[70];
            temp[1] = data[69];
            uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtSetupDefrostNCoolingDelay, uval == 0 ? Res2Str("unused") : String.Format("{0}{1}", uval, Res2Str("sec")));

            temp[0] = data[72];
            temp[1] = data[71];
            uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtSetupDefrostNHighTemperUrgentDelay, uval == 0 ? Res2Str("unused") : String.Format("{0}{1}", uval, Res2Str("minute")));

            // The calibration values are single signed bytes; the cast reinterprets the byte, so
            // 0xF6 becomes -10 and shows as -1.0℃.
            sbyte sbval;
            //sbyte = -99 ~ 99 = -9.9~9.9℃
            sbval = (sbyte)data[74];
            this.UpdateTextBlock(txtSetupSensorCalIndoorTemper, String.Format("{0:F1}℃", sbval * 0.1));

            // Defrost sensor calibration uses the same one-byte signed encoding.
            sbval = (sbyte)data[76];
            this.UpdateTextBlock(txtSetupSensorCalDefrostTemper, String.Format("{0:F1}℃", sbval * 0.1));

            temp[0] = data[78];
            temp[1] = data[77];
            //Int16 = -75 ~ 150 = -75.0 ~ 150.0℃
            val = BitConverter.ToInt16(temp, 0);
            // A value of -760 (-76.0℃, just below the -75.0 range) or less is the off marker; the
            // setup handlers pass -760 as their matched unused value.
            this.UpdateTextBlock(txtSetupUrgentLowTemper, val <= -760 ? Res2Str("unused") : String.Format("{0:F1}℃", val * 0.1));

            temp[0] = data[80];
            temp[1] = data[79];
            val = BitConverter.ToInt16(temp, 0);
            this.UpdateTextBlock(txtSetupUrgentHighTemper, val <= -760 ? Res2Str("unused") : String.Format("{0:F1}℃", val * 0.1));

            // LP instability limit: 0 is unused, otherwise a count per hour.
            this.UpdateTextBlock(txtSetupLPUnstable, data[82] == 0 ? Res2Str("unused") : String.Format("{0}{1}/h", data[82], Res2Str("count")));

            temp[0] = data[84];
            temp[1] = data[83];
            uval = BitConverter.ToUInt16(temp, 0);
            // Accumulated run hours for the air blower, the compressors and defrost are unsigned
            // words shown without scaling, so they reach at most 65535 hours.
            this.UpdateTextBlock(txtAirBlowerAccumTime, String.Format("{0}{1}", uval, Res2Str("hours")));

            temp[0] = data[86];
            temp[1] = data[85];
            uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtComp1AccumTime, String.Format("{0}{1}", uval, Res2Str("hours")));

            temp[0] = data[88];
            temp[1] = data[87];
            uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtComp2AccumTime, String.Format("{0}{1}", uval, Res2Str("hours")));

            temp[0] = data[90];
            temp[1] = data[89];
            uval = BitConverter.ToUInt16(temp, 0);
            this.UpdateTextBlock(txtDefrostAccumTime, String.Format("{0}{1}", uval, Res2Str("hours")));

            // Address 244's low byte goes to both the power and the forced defrost images, with 1
            // and 2 as the last argument. These are the same values the MouseUp handlers pass when
            // they write address 244.
            SetImagePowerButton(imgPower, data[92], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[92], 2);

            // 경보 on/off 설정을 위한 변수 할당            
            SetLEDForWarning(data[94], 0x01, imgWarnAirBlow);
            // Warning word at address 245: its low byte data[94] holds eight alarm bits, one LED
            // per bit from 0x01 to 0x80.
            SetLEDForWarning(data[94], 0x02, imgWarnComp1);
            SetLEDForWarning(data[94], 0x04, imgWarnComp2);
            SetLEDForWarning(data[94], 0x08, imgWarnLP1);
            SetLEDForWarning(data[94], 0x10, imgWarnLP2);
            SetLEDForWarning(data[94], 0x20, imgWarnReverse);
            SetLEDForWarning(data[94], 0x40, imgWarnDefrost);
            SetLEDForWarning(data[94], 0x80, imgWarnIndoorTemperSensor);
            // The high byte data[93] holds five more alarm bits, 0x01 to 0x10; its upper three
            // bits are not shown.
            SetLEDForWarning(data[93], 0x01, imgWarnDefrostTemperSensor);
            SetLEDForWarning(data[93], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[93], 0x04, imgWarnLowTemper);
            SetLEDForWarning(data[93], 0x08, imgWarnLP1Unstable);
            SetLEDForWarning(data[93], 0x10, imgWarnLP2Unstable);

            // Output byte data[110]: 0x01 air blower, 0x02 solenoid valve 1, 0x04 compressor 1,
            // 0x08 solenoid valve 2, 0x10 compressor 2, 0x20 heater, 0x40 defrost; the animation
            // section below tests the same bits by their decimal values.
            SetLEDForSystem(data[110], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[110], 0x02, imgOutputSV1);
            SetLEDForSystem(data[110], 0x04, imgOutputComp1);
            SetLEDForSystem(data[110], 0x08, imgOutputSV2);
            SetLEDForSystem(data[110], 0x10, imgOutputComp2);
            SetLEDForSystem(data[110], 0x20, imgOutputHeater);
            SetLEDForSystem(data[110], 0x40, imgOutputDefrost);

            temp[0] = data[114];
            temp[1] = data[113];
            val = BitConverter.ToInt16(temp, 0);
            // db now holds the current room temperature and is not reassigned afterwards, so this
            // is the value plotted by UpdateRealtimeGraph at the end of the method.
            db = val * 0.1;
            this.UpdateTextBlock(curTemper, String.Format("{0:F1}℃", db));

            temp[0] = data[116];
            temp[1] = data[115];
            val = BitConverter.ToInt16(temp, 0);
            // The defrost sensor temperature shows a dash when the cached defrost sensor setting
            // (recent_data[29], address 229) is 0; that cache is checked, not this block's
            // data[62].
            if (controller.recent_data[29] == 0)
                this.UpdateTextBlock(txtDefrostSensorTemper, "-");
            else
                this.UpdateTextBlock(txtDefrostSensorTemper, String.Format("{0:F1}℃", val * 0.1));

            // Bit 0x02 of the power/defrost byte picks the countdown. While it is set, the
            // countdown is built from data[118] and data[120]. While it is clear, it is built from
            // data[122] and data[124], with the second part padded to two digits.
            if ((data[92] & 0x02) > 0)
            {
                UpdateTextBlock(txtDefrostingTime, String.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, String.Format("제상시작까지 {0}시간 {1:D2}분 남음", data[122], data[124]));
            }


            // A nonzero data[126] starts the blink timer only if it is not already running, so
            // repeated blocks leave its one-second rhythm alone.
            if (data[126] > 0)
            {
                // 리모트 강제정지일 때
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // When remote stop clears, the timer stops and the label is hidden, because the
                // timer may have stopped in its visible phase.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Alarm action byte of address 262: 0 shows a fixed label and any other value the
            // individual-stop resource, matching the list in btnSetupAlarm_Click.
            this.UpdateTextBlock(txtSetupAlarm, data[128] == 0 ? "전체정지" : Res2Str("indivisual_stop"));

            // Sensor sensitivity 0, 1 and 2 stand for counts of 32, 64 and 128; anything else
            // shows unknown.
            if (data[130] == 0)
                this.UpdateTextBlock(txtSetupSensorCalSensitivity, "32회");
            else if (data[130] == 1)
                this.UpdateTextBlock(txtSetupSensorCalSensitivity, "64회");
            else if (data[130] == 2)
                this.UpdateTextBlock(txtSetupSensorCalSensitivity, "128회");
            else
                this.UpdateTextBlock(txtSetupSensorCalSensitivity, "unknown");

            // The analog output settings at addresses 264 to 273 are read through CalAddress
            // helpers by setting address rather than by byte offset.
            int uival;

            uival = CalAddress.mGetConverterAddrToInt16(data, 264);
            // Output quantities are shown as whole percent numbers.
            this.UpdateTextBlock(txtAO1Quantity, String.Format("{0}{1}", uival, "%"));

            uival = CalAddress.mGetConverterAddrToInt16(data, 265);
            this.UpdateTextBlock(txtAO2Quantity, String.Format("{0}{1}", uival, "%"));

            uival = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            // AO type 0 to 3 follows the list in btnSetupAO1Type_Click; other values show Unknown.
            if (uival == 0) this.UpdateTextBlock(txtAO1Type, Res2Str("unused"));
            else if (uival == 1) this.UpdateTextBlock(txtAO1Type, Res2Str("cooling"));
            else if (uival == 2) this.UpdateTextBlock(txtAO1Type, Res2Str("heating"));
            else if (uival == 3) this.UpdateTextBlock(txtAO1Type, Res2Str("temper"));
            else this.UpdateTextBlock(txtAO1Type, "Unknown");

            uival = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 267);
            if (uival == 0) this.UpdateTextBlock(txtAO2Type, Res2Str("unused"));
            else if (uival == 1) this.UpdateTextBlock(txtAO2Type, Res2Str("cooling"));
            else if (uival == 2) this.UpdateTextBlock(txtAO2Type, Res2Str("heating"));
            else if (uival == 3) this.UpdateTextBlock(txtAO2Type, Res2Str("temper"));
            else this.UpdateTextBlock(txtAO2Type, "Unknown");

            uival = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 268);
            this.UpdateTextBlock(txtAO1Dev, String.Format("{0}{1}", uival, "%"));

            uival = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 269);
            this.UpdateTextBlock(txtAO2Dev, String.Format("{0}{1}", uival, "%"));

            uival = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 270);
            this.UpdateTextBlock(txtAO1LowLimit, String.Format("{0}{1}", uival, "%"));

            uival = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 271);
            this.UpdateTextBlock(txtAO2LowLimit, String.Format("{0}{1}", uival, "%"));

            uival = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 272);
            // F1 on the integer always gives one decimal place of .0, e.g. 25 becomes 25.0℃; these
            // limits are written with scale 1, so no 0.1 factor applies.
            this.UpdateTextBlock(txtTempRecordLowLimit, String.Format("{0:F1}℃", uival));

            uival = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 273);
            this.UpdateTextBlock(txtTempRecordUpperLimit, String.Format("{0:F1}℃", uival));

            // 제상표시
            if (((data[110] & 64) > 0) || ((data[110] & 32) > 0))
                this.UpdateAnimation(ani, "Defrost", true);
            else
                this.UpdateAnimation(ani, "Defrost", false);
            
            // 전자밸브1
            if ((data[110] & 2) > 0)
                this.UpdateAnimation(ani, "SolenoidValve1", true);
            else
                this.UpdateAnimation(ani, "SolenoidValve1", false);

            // 전자밸브2
            if ((data[110] & 8) > 0)
                this.UpdateAnimation(ani, "SolenoidValve2", true);
            else
                this.UpdateAnimation(ani, "SolenoidValve2", false);

            // 콤프1+응축기1
            if ((data[110] & 4) > 0)
            {
                // Compressor 1 and condenser 1 animate together from bit 0x04, since both belong
                // to the first cycle.
                this.UpdateAnimation(ani, "Compressor1", true);
                this.UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Compressor1", false);
                this.UpdateAnimation(ani, "Condensor1", false);
            }

            // 콤프2+응축기2
            if ((data[110] & 16) > 0)
            {
                // Compressor 2 mirrors compressor 1 on bit 0x10. The pipe checks below light Pipe1
                // when valve 1 (0x02) or compressor 1 (0x04) is on, and Pipe2 when valve 2 (0x08)
                // or compressor 2 (0x10) is on.
                this.UpdateAnimation(ani, "Compressor2", true);
                this.UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Compressor2", false);
                this.UpdateAnimation(ani, "Condensor2", false);
            }

            // Pipe1
            if (((data[110] & 2) > 0) || ((data[110] & 4) > 0))
                this.UpdateAnimation(ani, "Pipe1", true);
            else
                this.UpdateAnimation(ani, "Pipe1", false);

            // Pipe2
            if (((data[110] & 8) > 0) || ((data[110] & 16) > 0))
                this.UpdateAnimation(ani, "Pipe2", true);
            else
                this.UpdateAnimation(ani, "Pipe2", false);

            // 증발기
            if ((data[110] & 1) > 0)
                this.UpdateAnimation(ani, "Evaporator", true);
            else
                this.UpdateAnimation(ani, "Evaporator", false);
                        
            // Plots db, the room temperature decoded from data[113] and data[114]; the chart
            // update is queued, not run inline.
            UpdateRealtimeGraph(db);
        }

        /// <summary>
        /// Queues the sample on the plotter's dispatcher with BeginInvoke, so the caller does not
        /// wait and rtgraph_col1 is changed only on the thread that owns the chart.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// Trims points older than the configured graph width, then appends the new sample if it is
        /// newer than the last point. Example: with RealtimeGraphWidth 10 the window is 600
        /// seconds, so a point taken 601 seconds ago is removed.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken once, so the newer-than-last check and the stored Date use
            // the same value.
            DateTime d = DateTime.Now;

            // 설정된 분(min) 이상의 데이타는 화면 표시에서 삭제
            try
            {
                // Removes from the front until the first point is inside the window or the list is
                // empty; this only trims correctly because the list is kept oldest first.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col1[0];
                        // RealtimeGraphWidth is in minutes, hence the factor of 60 against
                        // TotalSeconds.
                        if ((DateTime.Now - rgi.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // 새로 추가되는 데이타가 기존 데이타보다 날자가 늦어야만 추가되도록
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A sample whose time is the same as or earlier than the last point is
                    // dropped, e.g. two calls within the clock's resolution. This keeps the list
                    // strictly increasing in time, which the trimming loop relies on.
                    if (d <= rgi.Date)
                        return;
                }
                RealtimeGraphItem rrgi1 = new RealtimeGraphItem();
                rrgi1.Date = d;
                rrgi1.Rate = value1;
                rtgraph_col1.Add(rrgi1);
            }
            catch (Exception exp)
            {
                // Failures are only logged; the view keeps running and this sample is lost.
                Logging.PrintLog("DV_UC2CycleSepV22::UpdateRealtimeGraphCall() : " + exp.Message + "\n" + exp.StackTrace);
            }
        }
        
        #region Button Click

        /// <summary>
        /// Set temperature, address 200: scale 10 matches the 0.1 factor UpdateUI applies when
        /// reading it, within -75 to 150.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-75.0~150.0℃", -75, 150);
        }

        /// <summary>
        /// Cooling tolerance, address 201, with the same scale of 10 and a range of 0.1 to 9.9.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Heating tolerance offers 0 as the unused choice; the last argument says whether the
        /// cached value recent_data[2] is currently 0.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10,
                "범위:0.1~9.9℃", 0.1, 9.9, false, 0.0, Res2Str("unused"), controller.recent_data[2] == 0x00);

        }

        /// <summary>
        /// The single-matched settings follow one pattern. Each passes address 200+k, the current
        /// text, a scale, a range, 0 offered under the unused label, and whether recent_data[k] is
        /// 0. This mirrors how UpdateUI shows 0 as unused.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 203, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[3] == 0x00);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 204, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[4] == 0x00);
        }

        /// <summary>
        /// List settings pass the cached raw value and a key-to-label list; keys 0 and 1 here match
        /// UpdateUI's manual and auto display of data[14].
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, list);
        }

        /// <summary>
        /// The cooling delay allows up to 900 seconds, which is why UpdateUI reads address 208 as a
        /// full word.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 208, 1,
                "범위:1~900초", 1, 900, true, 0.0, Res2Str("unused"), controller.recent_data[8] == 0x00);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 209, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[9] == 0x00);
        }

        /// <summary>
        /// Pump-down lists two special values, 0 for unused and -1 for LP, beside the 1 to 250
        /// second range; -1 is the 0xFFFF word that UpdateUI shows as LP.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(-1, "LP");
            this.SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1,
                "범위:1~250초", 1, 250, true, list, controller.recent_data[10]);
        }

        /// <summary>
        /// Run flags for units 1 and 2 at addresses 211 and 212, both with stop as 0 and run as 1.
        /// </summary>
        private void btnSetupNo1Run_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("stop"));
            list.Add(1, Res2Str("run"));
            this.SetupControllerListValue("냉방1호기", controller.recent_data[11], 211, true, list);
        }

        private void btnSetupNo2Run_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("stop"));
            list.Add(1, Res2Str("run"));
            this.SetupControllerListValue("냉방2호기", controller.recent_data[12], 212, true, list);
        }

        /// <summary>
        /// Run mode at address 213 has two choices whose keys match the zero/nonzero split in
        /// UpdateUI.
        /// </summary>
        private void btnSetupRunDeviation_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, "편차");
            list.Add(1, "듀얼");
            this.SetupControllerListValue("냉방정지", controller.recent_data[13], 213, true, list);
        }

        /// <summary>
        /// Cooling switching at address 214 lists three modes in the order UpdateUI decodes them.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("integral_shift"));
            list.Add(1, Res2Str("sequencial_switching"));
            list.Add(2, Res2Str("simultaneous_start"));
            this.SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[14], 214, true, list);
        }

        /// <summary>
        /// Alarm times at 216 to 223 use the single-matched pattern; LP1 and LP2 at 218 and 220
        /// allow up to 600 seconds.
        /// </summary>
        private void btnSetupAlarmTimeAirBlower_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("송풍 알람시간", txtSetupAlarmTimeAirBlower.Text, Res2Str("sec"), 216, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[16] == 0x00);
        }

        private void btnSetupAlarmTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프1 알람시간", txtSetupAlarmTimeComp1.Text, Res2Str("sec"), 217, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[17] == 0x00);
        }

        private void btnSetupAlarmTimeLP1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("LP1 알람시간", txtSetupAlarmTimeLP1.Text, Res2Str("sec"), 218, 1,
                "범위:1~600초", 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[18] == 0x00);
        }

        private void btnSetupAlarmTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프2 알람시간", txtSetupAlarmTimeComp2.Text, Res2Str("sec"), 219, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[19] == 0x00);
        }

        private void btnSetupAlarmTimeLP2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("LP2 알람시간", txtSetupAlarmTimeLP2.Text, Res2Str("sec"), 220, 1,
                "범위:1~600초", 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[20] == 0x00);
        }

        private void btnSetupAlarmTimeReverse_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("역상 알람시간", txtSetupAlarmTimeReverse.Text, Res2Str("sec"), 221, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[21] == 0x00);
        }

        private void btnSetupAlarmTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("제상 알람시간", txtSetupAlarmTimeDefrost.Text, Res2Str("sec"), 222, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[22] == 0x00);
        }

        private void btnSetupAlarmTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("리모트 알람시간", txtSetupAlarmTimeRemote.Text, Res2Str("sec"), 223, 1,
                "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[23] == 0x00);
        }

        /// <summary>
        /// Defrost type, start condition and stop condition (224 to 226) are list settings whose
        /// keys follow UpdateUI's decoding order.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("heater"));
            list.Add(2, Res2Str("natural"));
            list.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, list);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("cycle"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("cycle_temp"));
            list.Add(3, Res2Str("comp_run_time"));
            list.Add(4, Res2Str("input"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, list);
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("time"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("time_temp"));
            SetupControllerListValue("제상정지", controller.recent_data[26], 226, true, list);
        }

        /// <summary>
        /// Defrost cycle passes the sender itself instead of a title and allows 1 to 24 hours with
        /// no unused option, in line with UpdateUI showing 0 as a plain number.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "범위:1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "범위:1~60분", 1, 60);
        }

        /// <summary>
        /// Defrost sensor use flag at address 229; its cached value also decides whether UpdateUI
        /// shows the defrost sensor temperature.
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue("제상센서", controller.recent_data[29], 229, true, list);
        }

        /// <summary>
        /// Defrost start and stop temperatures at 230 and 231 use scale 10 like the set
        /// temperature.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 230, 10, "범위:-75.0~150.0℃", -75, 150);
        }

        private void btnSetupDefrostStopTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상마감온도", txtSetupDefrostStopTemper.Text, "℃", 231, 10, "범위:-75.0~150.0℃", -75, 150);
        }

        /// <summary>
        /// The delays after defrost at 232 and 233 allow up to 360 seconds, with 0 offered as
        /// unused.
        /// </summary>
        private void btnSetupDefrostNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostNAirBlowDelay.Text, Res2Str("sec"), 232, 1,
                "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[32] == 0x00);
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostNCoolingDelay.Text, Res2Str("sec"), 233, 1,
                "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[33] == 0x00);
        }

        /// <summary>
        /// The high-temperature alarm delay after defrost is in minutes, 1 to 240, with no unused
        /// choice.
        /// </summary>
        private void btnSetupDefrostNHighTemperUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDefrostNHighTemperUrgentDelay.Text, Res2Str("minute"), 234, 1, "범위:1~240분", 1, 240);
        }

        /// <summary>
        /// Calibration offsets at 235 and 236 use scale 10 over -9.9 to 9.9, which fits the signed
        /// byte range -99 to 99 that UpdateUI decodes.
        /// </summary>
        private void btnSetupSensorCalIndoorTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내온도보정", txtSetupSensorCalIndoorTemper.Text, "℃", 235, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorCalDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상온도보정", txtSetupSensorCalDefrostTemper.Text, "℃", 236, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Low and high alarm temperatures at 237 and 238 use -760 as the matched unused value. The
        /// minimum of -76 is that value at scale 10, while the range text still reads -75.0.
        /// </summary>
        private void btnSetupUrgentLowTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupUrgentLowTemper.Text, "℃", 237, 10,
                "범위:-75.0~150.0℃", -76, 150, true, -760, Res2Str("unused"), controller.recent_data[37] <= -760);
        }

        private void btnSetupUrgentHighTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupUrgentHighTemper.Text, "℃", 238, 10,
                "범위:-75.0~150.0℃", -76, 150, true, -760, Res2Str("unused"), controller.recent_data[38] <= -760);
        }

        /// <summary>
        /// LP instability count at address 239, from 1 to 20 per hour, with 0 as unused.
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPUnstable.Text, Res2Str("count_per_hour"), 239, 1,
                "범위:1~20회/h", 1, 20, true, 0.0, Res2Str("unused"), controller.recent_data[39] == 0x00);
        }

        /// <summary>
        /// Alarm action at address 262: key 0 is labelled stop whole system and key 1 individual
        /// stop.
        /// </summary>
        private void btnSetupAlarm_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("stop_whole_system"));
            list.Add(1, Res2Str("indivisual_stop"));

            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[62], 262, true, list);
        }

        /// <summary>
        /// Sensor sensitivity at address 263, with keys 0 to 2 labelled with the same counts
        /// UpdateUI shows.
        /// </summary>
        private void btnSetupSensorCalSensitivity_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, "32회");
            list.Add(1, "64회");
            list.Add(2, "128회");
            SetupControllerListValue("센서감도", controller.recent_data[63], 263, true, list);
        }

        /// <summary>
        /// Power toggle: without a controller it shows an error and stops. Otherwise it passes
        /// address 244, its cached value and 1 to the base helper; 1 is the value UpdateUI gives
        /// SetImagePowerButton.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Forced defrost writes the same address 244 and cached value with 2, so power and defrost
        /// share one word on the controller.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            this.SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        /// <summary>
        /// AO type settings at 266 and 267 pass the sender, the cached value and a four-item list
        /// matching UpdateUI's decoding.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));
            list.Add(3, Res2Str("temper"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, list);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));
            list.Add(3, Res2Str("temper"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, list);
        }

        /// <summary>
        /// AO deviations at 268 and 269 accept -20 to 20 with scale 1, so values go out as whole
        /// percent.
        /// </summary>
        private void btnSetupAO1Dev_Click(object sender, RoutedEventArgs e)
        {
            string valid_range = String.Format("{0} : -20.0~20.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 268, 1, valid_range, -20, 20);
        }


        private void btnSetupAO2Dev_Click(object sender, RoutedEventArgs e)
        {
            string valid_range = String.Format("{0} : -20.0~20.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 269, 1, valid_range, -20, 20);
        }

        /// <summary>
        /// AO low limits at 270 and 271 range over 0 to 100 percent.
        /// </summary>
        private void btnSetupAO1LowLimit_Click(object sender, RoutedEventArgs e)
        {
            string valid_range = String.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 270, 1, valid_range, 0, 100);
        }

        private void btnSetupAO2LowLimit_Click(object sender, RoutedEventArgs e)
        {
            string valid_range = String.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 271, 1, valid_range, 0, 100);
        }

        /// <summary>
        /// Temperature record limits at 272 and 273 use scale 1, unlike the other temperatures,
        /// which is why UpdateUI shows them without the 0.1 factor.
        /// </summary>
        private void btnSetupTempRecordLowLimit_Click(object sender, RoutedEventArgs e)
        {
            string valid_range = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 272, 1, valid_range, -50, 100);
        }

        private void btnSetupTempRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string valid_range = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 273, 1, valid_range, -50, 100);
        }

        #endregion

        /// <summary>
        /// Returns the view to a blank state: stops the animation, switches the output and warning
        /// LEDs off with value 0 and mask 0, clears the setup and runtime text, and resets the
        /// power and defrost images.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);    //애니메이션 중지

            SetLEDForSystem(0, 0x00, imgOutputAirBlower);
            SetLEDForSystem(0, 0x00, imgOutputDefrost);
            SetLEDForSystem(0, 0x00, imgOutputSV1);
            SetLEDForSystem(0, 0x00, imgOutputSV2);
            SetLEDForSystem(0, 0x00, imgOutputComp1);
            SetLEDForSystem(0, 0x00, imgOutputComp2);
            SetLEDForSystem(0, 0x00, imgOutputHeater);

            SetLEDForSystem(0, 0x00, imgWarnComp1);
            SetLEDForSystem(0, 0x00, imgWarnComp2);
            SetLEDForSystem(0, 0x00, imgWarnLP1);
            SetLEDForSystem(0, 0x00, imgWarnLP2);
            SetLEDForSystem(0, 0x00, imgWarnReverse);
            SetLEDForSystem(0, 0x00, imgWarnDefrost);
            SetLEDForSystem(0, 0x00, imgWarnIndoorTemperSensor);
            SetLEDForSystem(0, 0x00, imgWarnDefrostTemperSensor);
            SetLEDForSystem(0, 0x00, imgWarnHighTemper);
            SetLEDForSystem(0, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0, 0x00, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0x00, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0x00, imgWarnAirBlow);

            // Only the fields named here are cleared; the analog output fields, the defrost
            // countdown and the remote-stop label keep their last content.
            this.UpdateTextBlock(txtComp1AccumTime, "");
            this.UpdateTextBlock(txtComp2AccumTime, "");
            this.UpdateTextBlock(txtAirBlowerAccumTime, "");
            this.UpdateTextBlock(txtDefrostAccumTime, "");
            this.UpdateTextBlock(txtDefrostSensorTemper, "");
            this.UpdateTextBlock(txtSetupDefrostType, "");
            this.UpdateTextBlock(txtSetupDefrostRun, "");
            this.UpdateTextBlock(txtSetupDefrostStop, "");
            this.UpdateTextBlock(txtSetupDefrostCycle, "");
            this.UpdateTextBlock(txtSetupDefrostTime, "");
            this.UpdateTextBlock(txtSetupDefrostSensor, "");
            this.UpdateTextBlock(txtSetupDefrostStartTemper, "");
            this.UpdateTextBlock(txtSetupDefrostStopTemper, "");
            this.UpdateTextBlock(txtSetupDefrostNAirBlowDelay, "");
            this.UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            this.UpdateTextBlock(txtSetupDefrostNHighTemperUrgentDelay, "");

            this.UpdateTextBlock(txtSetupUrgentLowTemper, "");
            this.UpdateTextBlock(txtSetupUrgentHighTemper, "");
            this.UpdateTextBlock(txtSetupLPUnstable, "");

            this.UpdateTextBlock(txtSetupTemper, "");
            this.UpdateTextBlock(txtSetupCoolingTolerance, "");
            this.UpdateTextBlock(txtSetupHeatingTolerance, "");
            this.UpdateTextBlock(txtSetupPowerCutReturn, "");
            this.UpdateTextBlock(txtSetupStopDelay, "");
            this.UpdateTextBlock(txtSetupAirBlowType, "");
            this.UpdateTextBlock(txtSetupAlarm, "");
            this.UpdateTextBlock(txtSetupCoolingDelay, "");
            this.UpdateTextBlock(txtSetupCompDelay, "");
            this.UpdateTextBlock(txtSetupPumpDown, "");
            this.UpdateTextBlock(txtSetupNo1Run, "");
            this.UpdateTextBlock(txtSetupNo2Run, "");
            this.UpdateTextBlock(txtSetupRunDeviation, "");
            this.UpdateTextBlock(txtSetupCoolingSwitching, "");
            this.UpdateTextBlock(txtSetupAlarmTimeAirBlower, "");
            this.UpdateTextBlock(txtSetupAlarmTimeComp1, "");
            this.UpdateTextBlock(txtSetupAlarmTimeLP1, "");
            this.UpdateTextBlock(txtSetupAlarmTimeComp2, "");
            this.UpdateTextBlock(txtSetupAlarmTimeLP2, "");
            this.UpdateTextBlock(txtSetupAlarmTimeReverse, "");
            this.UpdateTextBlock(txtSetupAlarmTimeDefrost, "");
            this.UpdateTextBlock(txtSetupAlarmTimeRemote, "");
            this.UpdateTextBlock(txtSetupSensorCalIndoorTemper, "");
            this.UpdateTextBlock(txtSetupSensorCalDefrostTemper, "");
            this.UpdateTextBlock(txtSetupAlarmTimeRemote, "");
            this.UpdateTextBlock(setupTemper, "");
            this.UpdateTextBlock(curTemper, "");
            // Passing 0 for both value and flag resets the power and defrost images.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }

        //스케줄 윈도우
        private XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// 제상 스케줄 설정창
        /// </summary>
        private void btnSetupDefrostSchdule_Click(object sender, RoutedEventArgs e)
        {
            // The schedule cannot be changed while the controller is running; the user gets an
            // error box and no window opens.
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            
            // A new window for each click, set to equipment 0 and this controller's converter and
            // controller IDs, with IsUsedSchedule10 turned off.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // ChangeDefrostTime receives each schedule entry the chart reports and forwards it to
            // the controller.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the window closes, so the field is non-null only while the
            // dialog is open.
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks one entry from the schedule chart: bytes 0-1 are the converter ID read in host
        /// byte order, byte 2 the controller ID, byte 3 the equipment number, byte 4 the entry
        /// number, and bytes 5 and 6 hour and minute. The buffer must hold at least seven bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort convert_id = 0;
            byte controller_id = 0;
            byte eqpno = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            convert_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpno = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            this.SetDefrostTimeForDWController(convert_id, controller_id, eqpno, count, hour, minute);
        }

        /// <summary>
        /// 제상 스케줄 설정값 보내기
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, Byte controller_id, Byte eqpNo, Byte count, Byte hour, Byte minute)
        {
            // Any exception from the writes is logged and not passed back to the schedule chart.
            try
            {
                if (controller != null)
                {
                    ushort addr_h = 0;
                    ushort addr_m = 0;

                    // Entry n maps to hour address 263+2n and minute address 264+2n, e.g. entry 3
                    // goes to 269 and 270; counts outside 1 to 10 leave both addresses at 0.
                    switch (count)
                    {
                        case 1:
                            addr_h = 265;
                            addr_m = 266;
                            break;
                        case 2:
                            addr_h = 267;
                            addr_m = 268;
                            break;
                        case 3:
                            addr_h = 269;
                            addr_m = 270;
                            break;
                        case 4:
                            addr_h = 271;
                            addr_m = 272;
                            break;
                        case 5:
                            addr_h = 273;
                            addr_m = 274;
                            break;
                        case 6:
                            addr_h = 275;
                            addr_m = 276;
                            break;
                        case 7:
                            addr_h = 277;
                            addr_m = 278;
                            break;
                        case 8:
                            addr_h = 279;
                            addr_m = 280;
                            break;
                        case 9:
                            addr_h = 281;
                            addr_m = 282;
                            break;
                        case 10:
                            addr_h = 283;
                            addr_m = 284;
                            break;
                    }

                    // The change_defrost_time resource is filled with the entry number, hour and
                    // minute and passed only with the minute write, which comes after the hour
                    // write, so one message covers the pair.
                    string str = string.Format(Res2Str("change_defrost_time"),count, hour, minute);
                    SetValueForController(addr_h, hour);
                    SetValueForController(addr_m, minute, str);
                }
            }
            catch(Exception exep)
            {
                // The method name in the log line identifies where the failure happened; the entry
                // is not retried.
                Logging.PrintLog("DV_UC2CycleSepV312::SetDefrostTimeForDWController() : " + exep.Message + "\n" + exep.StackTrace);
            }
        }

    }
}
