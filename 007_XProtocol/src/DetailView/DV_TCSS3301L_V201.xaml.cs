/*
 * Renders one controller's raw status frame as a WPF detail panel: setting readouts, status and
 * warning LEDs, equipment animations and a rolling temperature graph, plus handlers for changing
 * settings. UpdateUI decodes the byte array at fixed offsets and fills the text blocks, LEDs and
 * animations. It then queues the current temperature onto the plotter's dispatcher, where
 * UpdateRealtimeGraphCall trims old points and appends the new one to the collection Init bound to
 * the chart. Click handlers open setting dialogs through base-class helpers, taking list
 * preselections from controller.recent_data. InitializeUI blanks the display back to an idle
 * state.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Media;
using Util;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TCSS3301L_V201.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TCSS3301L_V201 : BaseDetailView
    {
        /// <summary>
        /// Points of the single realtime temperature series, created in Init and bound to the
        /// plotter through an EnumerableDataSource. Kept in ascending time order because
        /// UpdateRealtimeGraphCall only appends points later than the last one and trims from the
        /// front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Leaves controller unset, so UpdateUI ignores every frame until a controller is assigned.
        /// </summary>
        public DV_TCSS3301L_V201()
        {
            InitializeComponent();

            Init();
        }

        public DV_TCSS3301L_V201(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            // Assigned before Init. UpdateUI returns early while this is null, and the setting
            // handlers read controller.recent_data and ProtocolKey from it.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Creates the graph collection and registers it as one line series with a 2-pixel orange
        /// stroke and the localized "temper" legend label. Must run before any frame arrives so
        /// rtgraph_col1 is non-null when graph points are appended.
        /// </summary>
        void Init()
        {
            Color[] c = new Color[] { Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), c[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Builds the chart source from the collection: X is each item's Date converted by dateAxis
        /// into its numeric scale, so points sit on the time axis, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graphSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            graphSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphSource.SetYMapping(ci => ci.Rate);

            return graphSource;
        }

        /// <summary>
        /// Decodes one status frame by fixed byte offsets. Two-byte fields are stored high byte
        /// first, so each is copied into buff in reversed order before BitConverter reads it, which
        /// gives the right value on a little-endian host. Temperatures are tenths of a degree, and
        /// the other settings are single bytes shown as they are.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Frames that are null or empty, or that arrive before a controller is set, are
            // ignored without touching the display.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // Scratch buffer reused for every two-byte field below; each use overwrites both
            // bytes.
            byte[] buff = new byte[2];
            buff[0] = data[4];
            buff[1] = data[3];

            // 설정온도
            short temperature = BitConverter.ToInt16(buff, 0);
            // Example: data[3]=0x00 and data[4]=0xFA give buff {0xFA,0x00}, which reads as 250 and
            // becomes 25.0. Plain ToString drops the trailing zero, so the panel shows "25℃".
            double szTemper = (double)temperature * 0.1;
            string setupTemper = szTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperMainPanel, setupTemper);
            UpdateTextBlock(txtSetupTemper, setupTemper);

            // 냉각편차
            szTemper = (double)(data[6] * 0.1);
            // The cooling tolerance is one unsigned byte in tenths, so 5 shows as 0.5℃ and the
            // largest possible value is 25.5℃. The heating tolerance below uses the same layout.
            setupTemper = szTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, setupTemper);

            // 난방편차
            szTemper = (double)(data[8] * 0.1);
            setupTemper = szTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, setupTemper);

            // 복전후 운전개시 시간
            string outageRecovery = data[12].ToString() + Res2Str("sec");
            // Delay fields like this one are single unsigned bytes shown as whole seconds with the
            // localized unit, so they range from 0 to 255.
            UpdateTextBlock(txtSetupReturnPowerCut, outageRecovery);

            // 정지지연
            string stopDelay = data[14].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, stopDelay);

            // 압축기 경보 지연 시간
            string alarmComp = data[16].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarm, alarmComp);

            // 고온경보유예 설정온도
            buff[0] = data[18];
            buff[1] = data[17];
            temperature = BitConverter.ToInt16(buff, 0);
            szTemper = (double)temperature * 0.1;
            setupTemper = szTemper.ToString() + "℃";
            // Same signed, high-byte-first tenths layout as the set temperature, here read from
            // bytes 17 and 18.
            UpdateTextBlock(txtSetupHighTemperUrgent, setupTemper);

            // 냉각 STEP 동작
            string coolingStep = data[22].ToString() + Res2Str("step");
            // The step count is shown as the raw byte value, which the step dialogs limit to 1 or
            // 2.
            UpdateTextBlock(txtSetupCoolingStep, coolingStep);

            // 난방 STEP 동작
            string heatingStep = data[24].ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, heatingStep);

            // 온도보정
            sbyte tempBias = (sbyte)data[26];
            // The calibration byte is reinterpreted as signed, so 0xF6 becomes -10 and shows as
            // "-1℃", while 0x0A shows as "1℃".
            szTemper = (double)tempBias * 0.1;
            setupTemper = szTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCal, setupTemper);

            // 냉각우선지연
            string coolingDelay = data[28].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, coolingDelay);

            // 난방우선지연
            string heatingDelay = data[30].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, heatingDelay);

            // 압축기 냉/난방 전환 지연
            string compDelay = data[32].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, compDelay);

            // 난방운전여부 설정
            if (data[34] == 0)
            {
                // When heating is prohibited, the heating-tolerance button is hidden, so that
                // setting can only be changed while heating is enabled. Any nonzero byte counts as
                // enabled.
                UpdateTextBlock(txtSetupHeatingRun, Res2Str("prohibit"));
                ShowControl(btnSetupHeatingTolerance, false);
            }
            else
            {
                UpdateTextBlock(txtSetupHeatingRun, Res2Str("run"));
                ShowControl(btnSetupHeatingTolerance, true);
            }

            // 압축기 a/b접점
            if (data[36] == 0)
                UpdateTextBlock(txtSetupCompContactPoint, Res2Str("a_cp"));
            else
                UpdateTextBlock(txtSetupCompContactPoint, Res2Str("b_cp"));

            //원격 ON/OFF 버튼
            SetImagePowerButton(imgPower, data[54], 1);

            // System
            SetLEDForSystem(data[54], 0x02, imgSystemAirBlower);
            // Byte 54 is a bit field. Bits 1 to 7 light the blower, compressor 1, valve 1,
            // compressor 2, valve 2 and heaters 1 and 2. Bit 0, when set, hides the parameter
            // setup panel further down. The same bits drive the animations, and the power button
            // above receives the whole byte.
            SetLEDForSystem(data[54], 0x04, imgSystemComp1);
            SetLEDForSystem(data[54], 0x08, imgSystemSV1);
            SetLEDForSystem(data[54], 0x10, imgSystemComp2);
            SetLEDForSystem(data[54], 0x20, imgSystemSV2);
            SetLEDForSystem(data[54], 0x40, imgSystemHeater1);
            SetLEDForSystem(data[54], 0x80, imgSystemHeater2);

            // Warning
            SetLEDForWarning(data[56], 0x01, imgWarnComp1);
            // All eight bits of byte 56 map to warnings, and the water-leak warning is the one
            // flag taken from bit 0 of byte 55.
            SetLEDForWarning(data[56], 0x02, imgWarnComp2);
            SetLEDForWarning(data[56], 0x04, imgWarnHeaterOverHeating);
            SetLEDForWarning(data[56], 0x08, imgWarnAirBlower);
            SetLEDForWarning(data[56], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[56], 0x20, imgWarnTemperSensor);
            SetLEDForWarning(data[56], 0x40, imgWarnComp1Gas);
            SetLEDForWarning(data[56], 0x80, imgWarnComp2Gas);
            SetLEDForWarning(data[55], 0x01, imgWarnWaterLeak);

            // 냉각1적산시간
            buff[0] = data[58];
            buff[1] = data[57];
            // Run-hour counters are unsigned, so values up to 65535 hours never display as
            // negative. For example, 0x01 in byte 57 and 0x2C in byte 58 give 300 hours.
            UInt16 accumTime = BitConverter.ToUInt16(buff, 0);
            string accumTimeString = accumTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCooling1AccumTime, accumTimeString);

            // 냉각2적산시간
            buff[0] = data[60];
            buff[1] = data[59];
            accumTime = BitConverter.ToUInt16(buff, 0);
            accumTimeString = accumTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCooling2AccumTime, accumTimeString);

            // 난방1적산시간
            buff[0] = data[62];
            buff[1] = data[61];
            accumTime = BitConverter.ToUInt16(buff, 0);
            accumTimeString = accumTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating1AccumTime, accumTimeString);

            // 난방2적산시간
            buff[0] = data[64];
            buff[1] = data[63];
            accumTime = BitConverter.ToUInt16(buff, 0);
            accumTimeString = accumTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating2AccumTime, accumTimeString);

            // 현재온도
            buff[0] = data[68];
            buff[1] = data[67];
            temperature = BitConverter.ToInt16(buff, 0);
            // Kept as a number because it is both shown on the main panel and pushed to the
            // realtime graph at the end.
            double value1 = (double)temperature * 0.1;
            // F1 always shows one decimal, unlike the ToString used for settings, so 235 reads as
            // "23.5℃" and 250 as "25.0℃".
            string str = string.Format("{0:F1}℃", value1);
            UpdateTextBlock(txtCurTemperMainPanel, str);

            // 원격  제어 판넬에 표시되는 설정온도 메뉴
            if ((data[54] & 0x01) > 0)
                ShowControl(bdParameterSetup, false);
            else
                ShowControl(bdParameterSetup, true);


            // DefrostState
            if ((data[54] & 0x40) > 0 || (data[54] & 0x80) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Solenoid Valve
            if ((data[54] & 0x08) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            // Valve 2 animates from bit 0x20, the same bit as its LED. Defrost above runs when
            // either heater bit, 0x40 or 0x80, is set.
            if ((data[54] & 0x20) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // Compressor1
            if ((data[54] & 0x04) > 0)
            {
                // Compressor and condenser animations switch together from the compressor bit.
                // Each pipe runs when its compressor or its valve bit is set, and the evaporator
                // follows the blower bit 0x02.
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            // Compressor2
            if ((data[54] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // Pipe1
            if ((data[54] & 0x04) > 0 || (data[54] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            // Pipe2
            if ((data[54] & 0x10) > 0 || (data[54] & 0x20) > 0)
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // Evaporator
            if ((data[54] & 0x02) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Hands the decoded current temperature to the graph; the point is added later on the
            // plotter's thread, not before UpdateUI returns.
            UpdateRealtimeGraph(value1);
        }

        /// <summary>
        /// Signature used to marshal the graph update through Dispatcher.BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);
        void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call on the plotter's dispatcher and returns at once, so this
            // code only changes the collection bound to the chart on that thread, even when
            // UpdateUI runs elsewhere.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        /// <summary>
        /// Keeps a sliding window of RealtimeGraphWidth minutes: it drops points from the front
        /// while the oldest is older than the window, then appends the new value. For example, a
        /// width of 10 gives a 600-second window, so a point stamped 601 seconds ago is removed.
        /// Exceptions are logged with their stack trace and not rethrown.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1)
        {
            // Taken once so the duplicate-time check and the new point share one timestamp; the
            // trimming loop reads the clock again on each pass.
            DateTime now = DateTime.Now;
            try
            {
                // 오래된 값은 삭제
                while (true)
                {
                    // Trimming stops at the first point still inside the window, which relies on
                    // the collection being sorted by time.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A value arriving at or before the last point's time is dropped, which keeps
                    // timestamps strictly increasing; the earlier value stays on the chart.
                    if (now <= item.Date)
                        return; // 시간이 동일하므로 앞의 값을 유지한다.
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_TCSS3301L_V201::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Passes the localized title, current display text, unit, the number 200 and a factor of
        /// 10, which matches the tenths encoding of this setting in UpdateUI. The limits 1 and 75
        /// agree with the range text shown to the user.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1.0~75.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, info, 1, 75);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // 모델명에 따른 구분이 필요
            string info;
            // Controllers with exactly this protocol key allow a lower tolerance bound of 0.1℃;
            // all others start at 0.5℃. The string comparison is exact and case-sensitive.
            if (controller.ProtocolKey == "TCSS3301LV300001")
            {
                info = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, info, 0.1, 5.0);
            }
            else
            {
                info = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, info, 0.5, 5.0);
            }
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // 모델명에 따른 구분이 필요
            string info;
            // Same protocol-key split as the cooling tolerance, sent with number 202 instead of
            // 201.
            if (controller.ProtocolKey == "TCSS3301LV300001")
            {
                info = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, info, 0.1, 5);
            }
            else
            {
                info = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, info, 0.5, 5);
            }
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Second-valued settings use a factor of 1 because UpdateUI shows their bytes
            // unscaled. The numbers 204 to 206 and 212 to 214 tell the delay settings apart.
            SetupControllerValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 204, 1, info, 1, 240);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 205, 1, info, 1, 240);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 206, 1, info, 1, 240);
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1.0~70.0℃", Res2Str("range"));
            // Factor 10 again, since this alarm temperature is decoded in tenths; the allowed
            // range is 1.0 to 70.0℃.
            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃", 207, 10, info, 1, 70.0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            // Offers only steps 1 and 2, and preselects from controller.recent_data[9] rather than
            // from the displayed text.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[9], 209, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[10], 210, true, items);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 212, 1, info, 1, 240);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1, info, 1, 240);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 214, 1, info, 1, 240);
        }

        private void btnSetupCompContactPoint_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("a_cp"));
            items.Add(1, Res2Str("b_cp"));

            // Values 0 and 1 map to the a and b contact labels, the same mapping UpdateUI uses
            // when showing byte 36.
            SetupControllerListValue(Res2Str("comp_cp"), controller.recent_data[16], 216, true, items);
        }

        private void btnetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            // The negative lower limit matches the signed decoding of the calibration byte in
            // UpdateUI.
            SetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 211, 10, info, -10, 10);
        }

        private void btnSetupHeatingRun_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("prohibit"));
            items.Add(1, Res2Str("run"));

            // Zero means prohibited and one means run, matching UpdateUI, where zero hides the
            // heating-tolerance button.
            SetupControllerListValue(Res2Str("heating_run"), controller.recent_data[15], 215, true, items);
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Unlike the setting handlers, this one checks for a controller first and shows a
            // localized error instead of proceeding.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The current power value comes from recent_data[25] and is passed with 0x0E1 and 1 to
            // the base-class power helper.
            SetupChangePowerValue(0x0E1, (ushort)controller.recent_data[25], 1);
        }

        /// <summary>
        /// Returns the view to its idle look: animations stop, the power button gets a zero state,
        /// setting and counter texts are emptied, and every LED is given a zero value and zero
        /// mask. The realtime graph collection is left as it is.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // Power state
            SetImagePowerButton(imgPower, 0, 0);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupHighTemperUrgent, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupHeatingRun, "");
            UpdateTextBlock(txtSetupCompContactPoint, "");
            UpdateTextBlock(txtCooling1AccumTime, "");
            UpdateTextBlock(txtCooling2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");

            // System
            SetLEDForSystem(0, 0, imgSystemAirBlower);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemSV1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemSV2);
            SetLEDForSystem(0, 0, imgSystemHeater1);
            SetLEDForSystem(0, 0, imgSystemHeater2);

            // Warning
            SetLEDForWarning(0, 0, imgWarnComp1);
            SetLEDForWarning(0, 0, imgWarnComp2);
            SetLEDForWarning(0, 0, imgWarnHeaterOverHeating);
            SetLEDForWarning(0, 0, imgWarnAirBlower);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
            SetLEDForWarning(0, 0, imgWarnTemperSensor);
            SetLEDForWarning(0, 0, imgWarnComp1Gas);
            SetLEDForWarning(0, 0, imgWarnComp2Gas);
            SetLEDForWarning(0, 0, imgWarnWaterLeak);
        }
    }
}
