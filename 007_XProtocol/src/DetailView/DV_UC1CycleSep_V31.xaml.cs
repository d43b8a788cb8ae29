/*
 * A WPF detail screen for one refrigeration controller that decodes a status frame into setup
 * readouts, run and warning LEDs, a cycle animation and a live temperature graph. UpdateUI reads
 * setup values as two-byte pairs at data[3..36], state bits at data[40..42], temperatures at
 * data[43..46] and countdowns at data[48..52]. The inner temperature is posted to the plotter's
 * dispatcher and appended to an observable collection that Init binds to the graph. The click
 * handlers open setup dialogs using each field's code, scale, range and the raw value held in
 * controller.recent_data. InitializeUI blanks every readout and LED.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Common;
using Facilities;
using XControls;
using Util;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSep.xaml에 대한 상호 작용 논리
    /// 구 프로토콜 CycleSeperate Ver. 3.1 전용
    /// </summary>
    public partial class DV_UC1CycleSep_V31 : BaseDetailView
    {
        #region Delegate Definition
        /// <summary>
        /// Matches UpdateRealtimeGraphCall so that one temperature can be queued on the plotter's
        /// dispatcher.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);
        #endregion

        #region Member Variable Definitions
        /// <summary>
        /// Holds the graph points in time order. Only UpdateRealtimeGraphCall changes it, adding at
        /// the end and trimming from the front.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        #endregion

        #region Constructor
        /// <summary>
        /// Has no controller, so the power and defrost handlers show an error box instead of
        /// sending.
        /// </summary>
        public DV_UC1CycleSep_V31()
        {
            InitializeComponent();

            Init();
        }

        public DV_UC1CycleSep_V31(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();


            // For this one protocol key, the screen is relabeled as an overcurrent alarm, two
            // warning items are hidden and rowOC collapses to zero pixels. Every other key keeps
            // the default layout.
            if (controller.ProtocolKey == "UCDDC2011SV110001KITECDI6")	// 디프로스트 미사용 제상 모델
            {
                UpdateTextBlock(txtAlarmRP, Res2Str("overcurrent_alarm"));

                ShowControl(txtAlarmSC, false);
                ShowControl(imgWarnOverCooling, false);

                SetRowDefinitionHeight(rowOC, 0, System.Windows.GridUnitType.Pixel);
            }
        }
        #endregion

        #region Member Function Definitions
        private void Init()
        {
            #region Realtime Graph
            // Holds a single orange entry, used for the only series.
            Color[] colors = {  Color.FromRgb(255, 161, 0)
                            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            
            // Registers the temperature series once, bound to the collection that later updates
            // fill.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            #endregion
        }

        /// <summary>
        /// Wraps the collection in a data source whose X is the point's date, converted to a double
        /// by dateAxis, and whose Y is Rate. The plotted points therefore come straight from the
        /// items in the collection.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        #endregion

        #region Implement Abstract Function Definitions
        /// <summary>
        /// Expects a frame of at least 57 bytes, because data[56] is read. Null or empty input
        /// returns without touching the UI.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // SetupValues
            if (data == null || data.Length == 0)
                return;

            // Scratch buffer reused for each two-byte field. The second frame byte of each pair
            // goes into slot 0, so on a little-endian host the first frame byte is the high byte.
            // For example, data[3]=0xFF and data[4]=0x38 give 0xFF38, which is -200 and displays
            // as -20℃.
            byte[] _conv = new byte[2];

            _conv[0] = data[4];
            _conv[1] = data[3];
            short _sData = BitConverter.ToInt16(_conv, 0);
            // Signed tenths of a degree, so a negative setpoint survives the conversion.
            double cData = _sData * 0.1;
            string sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, sData);

            _conv[0] = data[6];
            _conv[1] = data[5];
            _sData = BitConverter.ToInt16(_conv, 0);
            cData = _sData * 0.1;
            sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, sData);

            _conv[0] = data[8];
            _conv[1] = data[7];
            _sData = BitConverter.ToInt16(_conv, 0);
            cData = _sData * 0.1;
            sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, sData);

            // A cycle of 0 shows as unused. Any other value is shown as hours.
            _conv[0] = data[10];
            _conv[1] = data[9];
            UInt16 _usData = BitConverter.ToUInt16(_conv, 0);
            switch (_usData)
            {
                case 0:
                    sData = Res2Str("unused");
                    break;
                default:
                    sData = _usData.ToString() + Res2Str("hours");
                    break;
            }
            UpdateTextBlock(txtSetupDefrostCycle, sData);

            _conv[0] = data[12];
            _conv[1] = data[11];
            _usData = BitConverter.ToUInt16(_conv, 0);
            sData = _usData.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, sData);

            // Zero shows unused for both delays. Any other value is shown as seconds.
            _conv[0] = data[14];
            _conv[1] = data[13];
            _usData = BitConverter.ToUInt16(_conv, 0);
            sData = _usData.ToString() + Res2Str("sec");
            if (_usData == 0)
                UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowDelay, sData);

            _conv[0] = data[16];
            _conv[1] = data[15];
            _usData = BitConverter.ToUInt16(_conv, 0);
            sData = _usData.ToString() + Res2Str("sec");
            if (_usData == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, sData);

            // Read unsigned, so this limit is never negative, and zero means unused. Math.Round
            // trims floating noise from the 0.1 scaling, such as 0.30000000000000004 for a raw 3.
            _conv[0] = data[18];
            _conv[1] = data[17];
            _usData = BitConverter.ToUInt16(_conv, 0);
            cData = _usData * 0.1;
            cData = Math.Round(cData, 2);
            if (cData <= 0)
                sData = Res2Str("unused");
            else
                sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper, sData);

            _conv[0] = data[20];
            _conv[1] = data[19];
            _usData = BitConverter.ToUInt16(_conv, 0);
            cData = _usData * 0.1;
            cData = Math.Round(cData, 2);
            if (cData <= 0)
                sData = Res2Str("unused");
            else
                sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemper, sData);

            _conv[0] = data[22];
            _conv[1] = data[21];
            _usData = BitConverter.ToUInt16(_conv, 0);
            // Only codes 0, 1 and 2 are mapped. Any other value leaves the previous text in place.
            if (_usData == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (_usData == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (_usData == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("comp_run_time"));

            // A single byte, not a pair: 0 means manual and any nonzero value means auto.
            UpdateTextBlock(txtSetupAirBlowType, data[24] == 0 ? Res2Str("manual") : Res2Str("auto"));

            // Zero is shown as LP rather than as a number of seconds.
            _conv[0] = data[26];
            _conv[1] = data[25];
            _usData = BitConverter.ToUInt16(_conv, 0);
            UpdateTextBlock(txtSetupPumpDown, _usData == 0 ? "LP"
                : _usData.ToString() + Res2Str("sec"));

            // Calibration is one signed byte in tenths. For example, 0xF6 is -10 and shows as -1℃.
            sbyte _sbyte = (sbyte)data[28];
            cData = _sbyte * 0.1;
            sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupInnerSensorTemperCal, sData);

            _conv[0] = data[30];
            _conv[1] = data[29];
            _usData = BitConverter.ToUInt16(_conv, 0);
            switch (_usData)
            {
                case 0:
                    sData = Res2Str("unused");
                    break;
                default:
                    sData = _usData.ToString() + Res2Str("sec");
                    break;
            }
            UpdateTextBlock(txtSetupCompWarning, sData);

            // One raw value encodes two units. Zero is unused, 1 to 59 are seconds, and from 60 up
            // the value minus 59 is minutes, so 60 shows 1 minute and 61 shows 2. This matches the
            // keys offered by btnSetupLP_Click.
            _conv[0] = data[32];
            _conv[1] = data[31];
            _usData = BitConverter.ToUInt16(_conv, 0);
            if (_usData == 0)
                sData = Res2Str("unused");
            else if (_usData <= 59)
                sData = _usData.ToString() + Res2Str("sec");
            else
                sData = (_usData - 59).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLP, sData);

            _conv[0] = data[34];
            _conv[1] = data[33];
            _usData = BitConverter.ToUInt16(_conv, 0);
            UpdateTextBlock(txtSetupDefrostEndingUse, _usData == 0 ? "사용안함"
                : Res2Str("used"));

            _conv[0] = data[36];
            _conv[1] = data[35];
            _sData = BitConverter.ToInt16(_conv, 0);
            cData = _sData * 0.1;
            sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostEndingTemper, sData);

            _sbyte = (sbyte)data[38];
            cData = _sbyte * 0.1;
            sData = cData.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, sData);

            // RunValues
            SetImagePowerButton(imgPower, data[40], 0x01);
            // Bit 0x01 of data[40] drives the power button and bit 0x02 the forced-defrost button.
            // The imgPower and imgForcedDefrost handlers toggle these same masks.
            SetImageDefrostButton(imgForcedDefrost, data[40], 0x02);

            SetLEDForSystem(data[40], 0x02, imgSystemDefrost);
            SetLEDForSystem(data[40], 0x04, imgSystemSol);
            SetLEDForSystem(data[40], 0x08, imgSystemComp);
            SetLEDForSystem(data[40], 0x10, imgSystemFan);
            SetLEDForSystem(data[40], 0x20, imgSystemDefrostHeater);
            SetLEDForSystem(data[40], 0x40, imgSystemRoomHeater);
            // Remote stop comes from a different byte, bit 0x02 of data[54].
            SetLEDForSystem(data[54], 0x02, imgSystemRemoteStop);

            // run animation
            if ((data[40] & 0x02) > 0 || (data[40] & 0x20) > 0 || (data[40] & 0x40) > 0)	// 제상, 제상히터, 재실히터
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);
            // Each animation part follows one or more bits of data[40]. Defrost lights for any of
            // bits 0x02, 0x20 or 0x40. Compressor and condenser share bit 0x08, and the evaporator
            // follows fan bit 0x10.
            if ((data[40] & 0x04) > 0)						// 솔밸브
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);
            if ((data[40] & 0x08) > 0)						// 컴프레셔
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            // The pipe animates when either the solenoid (0x04) or the compressor (0x08) is on.
            if ((data[40] & 0x04) > 0 || (data[40] & 0x08) > 0)	// 솔밸브 ON, 컴프레셔 ON
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
            if ((data[40] & 0x10) > 0)						// 증발 팬
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // WarningValues
            SetLEDForWarning(data[42], 0x01, imgWarnInnerSensor);
            SetLEDForWarning(data[42], 0x02, imgWarnFan);
            SetLEDForWarning(data[42], 0x04, imgWarnComp);
            SetLEDForWarning(data[42], 0x08, imgWarnReverse);
            SetLEDForWarning(data[42], 0x10, imgWarnDefrostHeater);
            SetLEDForWarning(data[42], 0x20, imgWarnLP);
            SetLEDForWarning(data[42], 0x40, imgWarnLowTemper);
            SetLEDForWarning(data[42], 0x80, imgWarnHighTemper);
            // Warnings span two bytes. data[42] holds eight flags and data[41] the six lower bits.
            // Door-open state is passed whole from data[56].
            SetLEDForWarning(data[41], 0x01, imgWarnDefrostSensor);
            SetLEDForWarning(data[41], 0x02, imgWarnLPUnstable);
            SetLEDForWarning(data[41], 0x04, imgWarnHP);
            SetLEDForWarning(data[41], 0x08, imgWarnOP);
            SetLEDForWarning(data[41], 0x10, imgWarnOverCooling);
            SetLEDForWarning(data[41], 0x20, imgWarnINT);
            SetLEDDoorOpen(data[56], imgWarnDoorOpen);

            _conv[0] = data[44];
            _conv[1] = data[43];
            _sData = BitConverter.ToInt16(_conv, 0);
            cData = _sData * 0.1;
            // Kept apart from cData because cData is reused below. This value is what goes to the
            // graph.
            double inner_temper = cData;
            // F1 always shows one decimal here, unlike the setup readouts, which use the default
            // ToString.
            sData = string.Format("{0:F1}℃", cData);
            UpdateTextBlock(curInnerTemper, sData);

            _conv[0] = data[46];
            _conv[1] = data[45];
            _sData = BitConverter.ToInt16(_conv, 0);
            cData = _sData * 0.1;
            sData = string.Format("{0:F1}℃", cData);
            UpdateTextBlock(curDefrostTemper, sData);

            // While the defrost bit is set, the text shows the minutes left until defrost ends,
            // from data[52]. Otherwise it shows the hours and minutes left until the next defrost,
            // from data[48] and data[50]. Each is a single byte.
            if ((data[40] & 0x02) > 0)
            {
                UpdateTextBlock(txtDefrostingTime, $"제상종료까지 {data[52]}분 남음");
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, $"제상시작까지 {data[48]}시간 {data[50]}분 남음");
            }

            UpdateRealtimeGraph(inner_temper);
        }

        void UpdateRealtimeGraph(double value1)
        {
            // The collection is bound to the plotter, so the add is marshaled onto the plotter's
            // dispatcher. BeginInvoke queues it and returns without waiting.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        void UpdateRealtimeGraphCall(double value1)
        {
            // Taken once, so the timestamp of the added point and the duplicate check use the same
            // instant.
            DateTime now = DateTime.Now;

            try
            {
                // Drops points older than RealtimeGraphWidth minutes from the front, relying on
                // the list being in time order. A width of 10 keeps 600 seconds of data.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem oldest = rtgraph_col1[0];
                    if ((DateTime.Now - oldest.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem latest = rtgraph_col1[rtgraph_col1.Count - 1];

                    // Skips the sample if the clock has not moved past the last point, which keeps
                    // dates strictly increasing on the time axis.
                    if (now <= latest.Date)
                        return;
                }

                // Add new graph data
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
            }
            catch (Exception err)
            {
                // A failed update is logged and swallowed, so one bad sample does not stop later
                // ones.
                Logging.PrintLog("DV_UC1CycleSep_V31::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Each setup button sends a code from 200 upward, and the matching raw value sits at
            // recent_data[code - 200]. The 10 mirrors the 0.1 factor UpdateUI applies to this
            // field.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-45~80℃", -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // The final flag is true when the stored raw value is 0, the value UpdateUI shows as
            // unused. The 0 and the unused label passed before it name that special value.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 203, 1, "범위:1~24시간", 1, 24, false, 0, Res2Str("unused"),
                controller.recent_data[3] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 204, 1, "범위:1~59분", 1, 59);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelay.Text, Res2Str("sec"), 205, 1, "범위:1~240초", 1, 240, false, 0, Res2Str("unused"),
                controller.recent_data[5] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelay.Text, Res2Str("sec"), 206, 1, "범위:1~360초", 1, 360, false, 0, Res2Str("unused"),
                controller.recent_data[6] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The true flag and the scale of 10 differ from the whole-number delay fields above.
            // The range starts at 0.1 because 0 is reserved for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 207, 10, "범위:0.1~80.0℃", 0.1, 80, true, 0, Res2Str("unused"),
                controller.recent_data[7] == 0);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", 208, 10, "범위:0.1~80.0℃", 0.1, 80, true, 0, Res2Str("unused"),
                controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("comp_run_time"));

            // The current selection is the raw code from recent_data[9], using the same 0 to 2
            // mapping that UpdateUI shows.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209, true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 210, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Here the zero value is labeled LP rather than unused, matching the pump-down
            // readout.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 211, 1, "범위:1~250초", 1, 250, true, 0, "LP",
                controller.recent_data[11] == 0);
        }

        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration goes through ParameterSetupControllerValue instead of
            // SetupControllerValue, with a signed range of -9.9 to 9.9.
            ParameterSetupControllerValue(Res2Str("sensor_cal"), txtSetupInnerSensorTemperCal.Text, "℃", 212, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"), 213, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[13] == 0);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            // Builds keys 60 to 119 labeled 1 to 60 minutes, next to 0 for unused. The numeric
            // entry covers 1 to 59 seconds, so one code space holds both units as UpdateUI decodes
            // them.
            for (int i = 0; i < 60; i++)
            {
                items.Add(60 + i, $"{i + 1}분");
            }

            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec"), 214, 1, "범위:1~59초", 1, 59, true, items, controller.recent_data[14]);
        }

        private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Offers only 0 and 1, although UpdateUI treats any nonzero value as used.
            SetupControllerListValue("제상마감온도사용", controller.recent_data[15], 215, true, items);
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃", 216, 10, "범위:-45~80℃", -45, 80);
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃", 217, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupChangePowerValue(218, (ushort)controller.recent_data[18], 0x01);
        }

        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupChangeDefrostValue(218, (ushort)controller.recent_data[18], 0x02);
        }
        #endregion
        #region UI Methods
        /// <summary>
        /// Resets the screen to blank by stopping the animation, clearing every text block and
        /// giving each LED a value of 0 with a mask of 0, so no bit tests as set.
        /// </summary>
        public override void InitializeUI()
        {
            // initialize animation
            RunAnimation(ani, false);

            #region SystemValues
            // initialize SystemValues
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemRoomHeater);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);
            #endregion

            #region WarningValues
            // initialize WarningValues
            SetLEDForSystem(0, 0, imgWarnInnerSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnDefrostHeater);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnDoorOpen);
            #endregion

            #region RunValues
            // initialize RunValues
            UpdateTextBlock(txtDefrostingTime, "");
            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");
            #endregion
            
            #region SetupValues
            // initialize SetupValues
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupInnerSensorTemperCal, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupDefrostEndingUse, "");
            UpdateTextBlock(txtSetupDefrostEndingTemper, "");
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");
            #endregion
        }
        #endregion
    }
}
