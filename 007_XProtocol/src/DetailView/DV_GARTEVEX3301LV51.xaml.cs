/*
 * Shows the live status and setup values of one refrigeration controller and sends setting changes
 * back to it. UpdateUI receives each raw data frame and decodes its big-endian 16-bit registers
 * into setup text, system and warning LEDs, the equipment animation and a blinking remote-stop
 * label. It also adds the air temperature to a realtime chart through the plotter's dispatcher.
 * Each click handler opens an edit dialog for one controller address, taking its current value or
 * allowed range from controller.recent_data or byte_recent_data. While the defrost schedule window
 * is open, UpdateUI also copies the ten schedule start times into it, and edits made in that
 * window are sent back through ChangeDefrostTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using Common;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Facilities;
using XControls;

namespace XProtocol.DetailView {
    /// <summary>
    /// DV_GARTEVEX3301LV51.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301LV51 : BaseDetailView
    {
        /// <summary>
        /// Points of the single temperature line. Only UpdateRealtimeGraphCall changes it, on the
        /// plotter's dispatcher thread, so the chart bound to it is never changed from another
        /// thread.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Set only while the modal schedule window opened by btnSetupDefrostSchedule_Click is
        /// showing. UpdateUI uses a non-null value as its signal to push the current schedule times
        /// into that window.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Signature for marshalling one temperature sample to the plotter's dispatcher with
        /// BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// The parameterless constructor never assigns controller, so UpdateUI returns at its
        /// controller null check and shows no data.
        /// </summary>
        public DV_GARTEVEX3301LV51()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The name is written to the header text block before the controller is stored. Init runs
        /// last because it needs the components that InitializeComponent creates.
        /// </summary>
        public DV_GARTEVEX3301LV51(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// One-second timer that toggles the remote-stop label while bit 128 of the status byte
        /// data[34] is set. UpdateUI starts and stops it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view leaves the visual tree, so it no longer ticks against
            // controls that are not shown.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
            Color[] colors = {
                                 Color.FromRgb(255,161,0)// dice color
                             };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Creates the only line on the chart, bound to rtgraph_col1. Because the collection is
            // observable, points that UpdateRealtimeGraphCall adds or removes show up without
            // rebuilding the graph.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Flips the label's visibility on each tick, so with a 1 s interval it is shown for one
        /// second and hidden for the next.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);

        }

        /// <summary>
        /// Maps each point's timestamp through dateAxis to a double, so the x-axis matches the date
        /// axis scale, and uses Rate as y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            eds.SetYMapping(ci => ci.Rate);
            return eds;
        }

        /// <summary>
        /// Each register at address 200+N occupies data[3+2N] (high byte) and data[4+2N] (low
        /// byte). For example, address 200 is data[3..4] and address 217 is data[37..38]. The bytes
        /// are copied into arr in reverse order so that BitConverter on a little-endian machine
        /// reads the big-endian word.
        /// </summary>
        public override void UpdateUI(byte[] data) {
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (this.controller == null)
                return;

            // arr is reused for every register below, so each read overwrites both of its bytes
            // before it is converted.
            byte[] arr = new byte[2];
            arr[0] = data[4];
            arr[1] = data[3];
            short s16 = BitConverter.ToInt16(arr, 0);            
            // Temperatures are stored in tenths of a degree. For example, data[3]=0xFF and
            // data[4]=0x38 give 0xFF38 = -200, which is shown as -20℃.
            double v = s16 * 0.1;
            string strTemper = v.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperMainPanel, strTemper);
            UpdateTextBlock(txtSetupTemper, strTemper);
            arr[0] = data[6];
            arr[1] = data[5];
            s16 = BitConverter.ToInt16(arr, 0);
            v = s16 * 0.1;
            strTemper = v.ToString() + "℃";
            UpdateTextBlock(this.txtSetupToleranceTemper, strTemper);
            arr[0] = data[8];
            arr[1] = data[7];
            UInt16 u16 = BitConverter.ToUInt16(arr, 0);
            // A defrost cycle of 0 is shown as the unused label. For example, 6 is shown as 6
            // followed by the hours label.
            if (u16 == 0)
                strTemper = Res2Str("unused");//"미사용";
            else
                strTemper = string.Format("{0}{1}", u16, Res2Str("hours"));//"시간";
            UpdateTextBlock(this.txtSetupDefrostCycle, strTemper);
            arr[0] = data[10];
            arr[1] = data[9];
            u16 = BitConverter.ToUInt16(arr, 0);
            strTemper = u16.ToString() + Res2Str("minute");//"분";
            UpdateTextBlock(this.txtSetupDefrostTime, strTemper);
            arr[0] = data[12];
            arr[1] = data[11];
            // The sensor tolerance uses only the low byte data[12], read as signed. For example,
            // 0xFB is -5, which is shown as -0.5℃.
            sbyte sbyte8 = (sbyte) data[12];
            v = sbyte8 * 0.1;
            strTemper = v.ToString() + "℃";
            UpdateTextBlock(this.txtSetupSensorTolerance, strTemper);
            arr[0] = data[14];
            arr[1] = data[13];
            u16 = BitConverter.ToUInt16(arr, 0);
            // Raw values up to 19 mean the alarm is unused. For example, 20 is shown as 2.0℃ and
            // 19 as the unused label. This matches the 19 passed as the special value in
            // btnSetupLowTemper_Click and btnSetupHiTemper_Click.
            if (u16 > 19)
            {
                v = u16 * 0.1;
                strTemper = v.ToString() + "℃";
            }
            else
                strTemper = Res2Str("unused");//"미사용";
            UpdateTextBlock(this.txtSetupLowTemper, strTemper);
            arr[0] = data[16];
            arr[1] = data[15];
            u16 = BitConverter.ToUInt16(arr, 0);
            if (u16 > 19)
            {
                v = u16 * 0.1;
                strTemper = v.ToString() + "℃";
            }
            else
                strTemper = Res2Str("unused");//"미사용";
            UpdateTextBlock(this.txtSetupHiTemper, strTemper);
            arr[0] = data[20];
            arr[1] = data[19];
            u16 = BitConverter.ToUInt16(arr, 0);
            // 0 is shown as unused, 1 as natural, and any other value as heater.
            if (u16 == 0)
                strTemper = Res2Str("unused");//"미사용";
            else if (u16 == 1)
                strTemper = Res2Str("natural");//"자연";
            else
                strTemper = Res2Str("heater");//"히터";
            UpdateTextBlock(this.txtSetupDefrostType, strTemper);
            arr[0] = data[24];
            arr[1] = data[23];
            u16 = BitConverter.ToUInt16(arr, 0);
            if (u16 == 0)
                strTemper = Res2Str("unused");//"미사용";
            else
                strTemper = u16.ToString() + Res2Str("sec");//"초";
            UpdateTextBlock(this.txtetupAirBlowAfterDefrosting, strTemper);
            arr[0] = data[26];
            arr[1] = data[25];
            u16 = BitConverter.ToUInt16(arr, 0);
            // 0 is shown as manual, 1 as auto, and any other value as mixing.
            if (u16 == 0)
                strTemper = Res2Str("manual");//"수동";
            else if (u16 == 1)
                strTemper = Res2Str("auto");//"자동";
            else
                strTemper = Res2Str("mixing");//"혼합";
            UpdateTextBlock(this.txtSetupAirBlowControl_Cooling, strTemper);
            arr[0] = data[28];
            arr[1] = data[27];
            s16 = BitConverter.ToInt16(arr, 0);
            // A pump-down of 0 means LP control instead of a time, so it is shown as the literal
            // "LP". Any other value is shown in seconds.
            if (s16 == 0)
            {
                strTemper = "LP";
            }
            else
            {
                strTemper = s16.ToString() + Res2Str("sec");//"초";
            }
            UpdateTextBlock(this.txtSetupPumpDown, strTemper);
            arr[0] = data[32];
            arr[1] = data[31];
            u16 = BitConverter.ToUInt16(arr, 0);
            // For the heating tolerance, the raw value 1 means unused. For example, 25 is shown as
            // 2.5℃.
            if (u16 == 1)
                strTemper = Res2Str("unused");//"미사용";
            else
            {
                v = u16 * 0.1;
                strTemper = v.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupHeatingTolerance, strTemper);

            #region Image On/Off Button
            // data[34] is the low byte of register 215. Bit 1 drives the power button and bit 2
            // the forced-defrost button, the same bits that imgPower_MouseUp and
            // imgForcedDefrost_MouseUp send back.
            SetImagePowerButton(imgPower, data[34], 1);
            SetImageDefrostButton(imgForcedDefrost, data[34], 2);
            #endregion

            #region LED Setting
            // Status bits 2 to 64 each light one system LED. Bit 128 is not an LED; it drives the
            // blinking remote-stop label below.
            SetLEDForSystem(data[34], 2, imgSystemDefrost);
            SetLEDForSystem(data[34], 4, imgSystemSol);
            SetLEDForSystem(data[34], 8, imgSystemComp);
            SetLEDForSystem(data[34], 16, imgSystemFan);
            SetLEDForSystem(data[34], 32, imgSystemDefrostHeater);
            SetLEDForSystem(data[34], 64, imgSystemRoomHeater);
            // 8번(데이터는 128)만 LED를 따로 셋팅하며 8번이 꺼질때 REMOTE LED를 끈다.
            if ((data[34] & 128) > 0)
            {
                // The timer is only switched on when it is off, so a stream of frames with the bit
                // set does not restart its interval and break the blink rhythm.
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // When the bit clears, the timer stops and the label is forced hidden, so it never
                // stays visible because it was mid-blink.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Warning flags come from register 216: its low byte data[36] holds the sensor, low,
            // high, compressor and fan bits, and its high byte data[35] holds the LP, door, lock
            // and LP-unstable bits.
            SetLEDForWarning(data[36], 1, imgWarnSensor);
            SetLEDForWarning(data[36], 16, imgWarnLowTemper);
            SetLEDForWarning(data[36], 32, imgWarnHiTemper);
            SetLEDForWarning(data[36], 64, imgWarnComp);
            SetLEDForWarning(data[36], 128, imgWarnFan);
            SetLEDForWarning(data[35], 16, imgWarnLP);
            SetLEDForWarning(data[35], 32, imgWarnDoor);
            SetLEDForWarning(data[35], 64, imgWarnLock);
            SetLEDForWarning(data[35], 128, imgWarnLPUnstabled);
            #endregion

            #region Tair
            arr[0] = data[38];
            arr[1] = data[37];
            s16 = BitConverter.ToInt16(arr, 0);
            v = s16 * 0.1;
            // Kept so the same air temperature can be plotted at the end of UpdateUI.
            double dCurTemper = v;
            strTemper = string.Format("{0:F1}℃", v);
            UpdateTextBlock(txtCurTemperMainPanel, strTemper);
            #endregion

            // The defrost animation runs when any of the defrost, defrost-heater or room-heater
            // bits (2, 32, 64) is set.
            if ((data[34] & 2) > 0 || (data[34] & 32) > 0 || (data[34] & 64) > 0)
                UpdateAnimation(this.ani, "Defrost", true);
            else
                UpdateAnimation(this.ani, "Defrost", false);
            if ((data[34] & 4) > 0)
                UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                UpdateAnimation(this.ani, "SolenoidValve", false);
            if ((data[34] & 8) > 0)
            {
                UpdateAnimation(this.ani, "Compressor", true);
                UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor", false);
                UpdateAnimation(this.ani, "Condensor", false);
            }
            if ((data[34] & 16) > 0)
                UpdateAnimation(this.ani, "Evaporator", true);
            else
                UpdateAnimation(this.ani, "Evaporator", false);
            // The pipe animation runs when either the solenoid bit (4) or the compressor bit (8)
            // is set.
            if ((data[34] & 4) > 0 || (data[34] & 8) > 0)
                UpdateAnimation(this.ani, "Pipe", true);
            else
                UpdateAnimation(this.ani, "Pipe", false);
            if ((data[35] & 32) > 0)
                UpdateAnimation(this.ani, "Door", true);
            else
                UpdateAnimation(this.ani, "Door", false);


            //펌프다운2
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            // 0 is shown as normal and any other value as continuity.
            if (u16 == 0)
                strTemper = Res2Str("normal");
            else
                strTemper = Res2Str("continuity");
            UpdateTextBlock(this.txtSetupPumpDown2, strTemper);

            //제상 시작조건
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (u16 == 0)
                strTemper = Res2Str("cycle");
            else if (u16 == 1)
                strTemper = Res2Str("time");
            UpdateTextBlock(this.txtSetupStartCondition, strTemper);

            //제상 스텝
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            // This u16 is the defrost step count. It is reused below as the last argument of every
            // SetDefrostTime call, so it must be read before the schedule block.
            if (u16 == 0)
                strTemper = Res2Str("unused");//"미사용";
            else
                strTemper = string.Format("{0}{1}", u16, Res2Str("step_2"));
            UpdateTextBlock(this.txtSetupDefrostStep, strTemper);
            //제상 스케줄
            if (this.defrostScheduleWnd != null)
            {
                // Addresses 224 to 233 hold schedule start times 1 to 10. The two bytes at the
                // position returned by mGetConverterAddressPos are passed through unchanged. This
                // block only runs while the schedule window is open.
                int pos = Util.CalAddress.mGetConverterAddressPos(224);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[pos], data[pos + 1], u16); //제상 시작시간1
                pos = Util.CalAddress.mGetConverterAddressPos(225);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[pos], data[pos + 1], u16); //제상 시작시간2
                pos = Util.CalAddress.mGetConverterAddressPos(226);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[pos], data[pos + 1], u16); //제상 시작시간3
                pos = Util.CalAddress.mGetConverterAddressPos(227);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[pos], data[pos + 1], u16); //제상 시작시간4
                pos = Util.CalAddress.mGetConverterAddressPos(228);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[pos], data[pos + 1], u16); //제상 시작시간5
                pos = Util.CalAddress.mGetConverterAddressPos(229);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[pos], data[pos + 1], u16); //제상 시작시간6
                pos = Util.CalAddress.mGetConverterAddressPos(230);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[pos], data[pos + 1], u16); //제상 시작시간7
                pos = Util.CalAddress.mGetConverterAddressPos(231);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[pos], data[pos + 1], u16); //제상 시작시간8
                pos = Util.CalAddress.mGetConverterAddressPos(232);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[pos], data[pos + 1], u16); //제상 시작시간9
                pos = Util.CalAddress.mGetConverterAddressPos(233);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[pos], data[pos + 1], u16); //제상 시작시간10
            }
            //온도 최저값
            s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            // The lower and upper limits are signed tenths, formatted with one decimal. For
            // example, -450 is shown as -45.0℃.
            UpdateTextBlock(this.txtSetupTempLowerLimit, string.Format("{0:F1}℃", s16 * 0.1));
            //온도 최고값
            s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(this.txtSetupTempUpperLimit, string.Format("{0:F1}℃", s16 * 0.1));

            //Air blow 혼합 RUN
            s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            UpdateTextBlock(this.txtSetupAirBlowMixingRun, string.Format("{0}{1}", s16, Res2Str("minute")));
            //Air blow 혼합 OPEN
            s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            UpdateTextBlock(this.txtSetupAirBlowMixingStop, string.Format("{0}{1}", s16, Res2Str("minute")));

            //DI4 제어 설정
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            if (u16 == 0)
                strTemper = Res2Str("unused");
            else if (u16 == 1)
                strTemper = Res2Str("door");
            else if (u16 == 2)
                strTemper = Res2Str("be_confined");
            else if (u16 == 3)
                strTemper = Res2Str("remote");
            UpdateTextBlock(this.txtSetupDI4, strTemper);
            //DI4 감지시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            if (u16 == 0)
                strTemper = Res2Str("unused");//"미사용";
            else
                strTemper = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDI4SensingTime, strTemper);

            // Runs last, after every text and LED has been updated from this frame.
            UpdateRealtimeGraph(dCurTemper);
        }

        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the point on the plotter's dispatcher and returns at once, so
            // UpdateUI can be called from a non-UI thread without blocking.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        private void UpdateRealtimeGraphCall(double value1)
        {
            // now is taken once and used for both the ordering check and the new point's
            // timestamp.
            DateTime now = DateTime.Now;
            try
            {
                RealtimeGraphItem old;
                // Removes expired points from the front, assuming they are in time order.
                // RealtimeGraphWidth is multiplied by 60 to compare against seconds. For example,
                // a width of 10 keeps the last 600 s.
                while (rtgraph_col1.Count > 0)
                {
                    old = rtgraph_col1[0];
                    if ((DateTime.Now - old.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                if (rtgraph_col1.Count > 0)
                {
                    old = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the sample if its timestamp is not later than the last point, so the x
                    // values stay strictly increasing even when two samples arrive within the same
                    // clock tick.
                    if (now <= old.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Any exception is logged and the sample is dropped, so a bad point does not end
                // the dispatcher callback.
                Util.Logging.PrintLog("DV_GARTEVEX3301LV51::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        //설정온도
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.recent_data == null)
                return;
            // The set temperature may only range between the stored limits at addresses 234 and
            // 235, read in tenths. For example, raw values -200 and 300 allow -20.0 to 30.0℃. The
            // factor 10 matches the tenths encoding of address 200.
            var highTemper = (double)Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1; // 온도 상한
            var lowTemper = (double)Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;// 온도 하한
            SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", (ushort)200, 10, string.Format("{0}:{1:F1}~{2:F1}℃", Res2Str("range"), lowTemper, highTemper), lowTemper, highTemper);
        }

        //온도편차
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            // Address 201 is edited in tenths with a fixed range of 0.1 to 9.9℃.
            SetupControllerValue(Res2Str("temper_dev"), this.txtSetupToleranceTemper.Text, "℃", (ushort)201, 10, string.Format("{1}:0.1~9.9{0}", "℃", Res2Str("range")), 0.1, 9.9);
        }

        //제상주기
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, Res2Str("hours")/*"시간"*/, (ushort)202, 1, string.Format("{1}:1~24{0}", Res2Str("hours"), Res2Str("range")), 1, 24);
        }

        //제상시간
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute")/*"분"*/, (ushort)203, 1, string.Format("{1}:1~59{0}", Res2Str("minute"), Res2Str("range")), 1, 59);
        }

        //Sensor 감도(-5~5)
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Address 204 uses ParameterSetupControllerValue with a range of -5 to 5. In the
            // settings shown, recent_data[N] holds the current value of address 200+N.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), this.txtSetupSensorTolerance.Text, "℃", (ushort)204, 10, string.Format("{1}:-5~5{0}", "℃", Res2Str("range")), -5, 5);
        }

        //저온경보
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller == null)
                return;
            // The special value 19 with the unused label matches UpdateUI's rule that raw values
            // up to 19 mean unused. The last argument tells whether the stored value,
            // recent_data[5] for address 205, is currently that 19.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", (ushort)205, 10, string.Format("{1}:2.0~30.0{0}", "℃", Res2Str("range")), 2, 30, true, 19, Res2Str("unused"), controller.recent_data[5] == 19);
        }

        //고온경보
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller == null)
                return;
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃", (ushort)206, 10, string.Format("{1}:2.0~30.0{0}", "℃", Res2Str("range")), 2, 30, true, 19, Res2Str("unused"), controller.recent_data[6] == 19);
        }

        //제상방법
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lists = new SetupWindows.ListValueItems();
            lists.Add(0, Res2Str("unused"));
            lists.Add(1, Res2Str("natural"));
            lists.Add(2, Res2Str("heater"));
            // The list keys 0 to 2 are the raw values UpdateUI decodes for address 208.
            // recent_data[8] supplies the current selection.
            SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[8], (ushort)208, true, lists);
        }

        //Air blow 지연시간(제상 후) (1~250초)
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            // For address 210, the special value 0 stands for unused, and recent_data[10] tells
            // whether that is the current setting.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtetupAirBlowAfterDefrosting.Text, Res2Str("sec"), (ushort)210, 1, string.Format("{1}:1~250{0}", Res2Str("sec"), Res2Str("range")), 1, 250, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        //Air blow 제어(냉각시) - 수동, 자동, 혼합
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lists = new SetupWindows.ListValueItems();
            lists.Add(0, Res2Str("manual"));
            lists.Add(1, Res2Str("auto"));
            lists.Add(2, Res2Str("mixing"));
            SetupControllerListValue(sender, this.controller.recent_data[11], (ushort)211, true, lists);
        }

        //펌프다운 (1~250초/LP적용)
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // For address 212, the special value 0 is labelled "LP", matching how UpdateUI shows a
            // pump-down of 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), (ushort)212, 1, string.Format("{1}:1~250{0}", Res2Str("sec"), Res2Str("range")), 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        //가온운전 실내 온도 편차
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // For address 214, the special value 1 means unused, matching UpdateUI's decoding of
            // this register.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", (ushort)214, 10, string.Format("{1}:0.2~9.9{0}", "℃", Res2Str("range")), 0.2, 9.9, false, 1, Res2Str("unused"), controller.recent_data[14] == 1);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Power and forced defrost both write register 215, starting from its current value
            // recent_data[15]. They differ only in the bit they pass: 1 for power, 2 for defrost.
            SetupChangePowerValue((ushort)215, (ushort)controller.recent_data[15], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue((ushort)215, (ushort)controller.recent_data[15], 2);
        }

        private void btnSetupPumpDown2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lists = new SetupWindows.ListValueItems();
            lists.Add(0, Res2Str("normal"));
            lists.Add(1, Res2Str("continuity"));
            // Address 221 is read back in UpdateUI through mGetConverterAddrToUInt16, where 0 is
            // shown as normal and any other value as continuity.
            SetupControllerListValue(sender, controller.recent_data[21], (ushort)221, true, lists);
        }

        /// <summary>
        /// Stops the animation, turns off the power button, system and warning LEDs, and blanks the
        /// temperature and main setup texts.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);
            SetImagePowerButton(this.imgPower, 0x00, 0);
            SetLEDForSystem(0x00, 0, imgSystemDefrost);
            SetLEDForSystem(0x00, 0, imgSystemSol);
            SetLEDForSystem(0x00, 0, imgSystemComp);
            SetLEDForSystem(0x00, 0, imgSystemFan);
            SetLEDForSystem(0x00, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0x00, 0, imgSystemRoomHeater);
            SetLEDForSystem(0x00, 0, imgWarnSensor);
            SetLEDForSystem(0x00, 0, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0, imgWarnHiTemper);
            SetLEDForSystem(0x00, 0, imgWarnComp);
            SetLEDForSystem(0x00, 0, imgWarnFan);
            SetLEDForSystem(0x00, 0, imgWarnLP);
            SetLEDForSystem(0x00, 0, imgWarnLPUnstabled);
            SetLEDForSystem(0x00, 0, imgWarnDoor);
            SetLEDForSystem(0x00, 0, imgWarnLock);
            UpdateTextBlock(this.txtSetupTemperMainPanel, "");
            UpdateTextBlock(this.txtCurTemperMainPanel, "");
            
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupToleranceTemper, "");
            UpdateTextBlock(this.txtSetupDefrostCycle, "");
            UpdateTextBlock(this.txtSetupDefrostTime, "");
            UpdateTextBlock(this.txtSetupSensorTolerance, "");
            UpdateTextBlock(this.txtSetupLowTemper, "");
            UpdateTextBlock(this.txtSetupHiTemper, "");
            UpdateTextBlock(this.txtSetupDefrostType, "");
            UpdateTextBlock(this.txtetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(this.txtSetupAirBlowControl_Cooling, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupHeatingTolerance, "");
        }


        #region 제상시간 변경(스케줄 입력툴 변경사항이 있으면)
        /// <summary>
        /// The buffer from the schedule chart holds the converter ID in bytes 0 and 1, read
        /// little-endian by BitConverter, followed by the controller ID, equipment number, schedule
        /// index, hour and minute in bytes 2 to 6.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort convertID = 0x0000;
            byte controllerID = 0x00;
            byte eqpNo = 0x00;
            byte count = 0x00;
            byte hour = 0x00;
            byte minute = 0x00;

            convertID = BitConverter.ToUInt16(buffer, 0);
            controllerID = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(convertID, controllerID, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// 제상 시작시간 변경 명령을 컨트롤러로 전송한다.
        /// </summary>
        /// <param name="count"> 제상 시작시간 번호(1~10)</param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    ushort addr = 0x00;
                    // Schedule indexes 1 to 10 map one-to-one onto addresses 224 to 233, the same
                    // addresses UpdateUI reads the times from.
                    switch (count)
                    {
                        case 1: addr = 224; break;
                        case 2: addr = 225; break;
                        case 3: addr = 226; break;
                        case 4: addr = 227; break;
                        case 5: addr = 228; break;
                        case 6: addr = 229; break;
                        case 7: addr = 230; break;
                        case 8: addr = 231; break;
                        case 9: addr = 232; break;
                        case 10: addr = 233; break;
                    }

                    // The minute goes in the low byte and the hour in the high byte. For example,
                    // 06:30 gives data = {30, 6}, and on a little-endian machine sValue = 0x061E =
                    // 1566.
                    byte[] data = new byte[2];
                    data[0] = minute;
                    data[1] = hour;
                    ushort sValue = BitConverter.ToUInt16(data, 0);
                    // The command text is filled from the resource format with the index, hour and
                    // minute, and is passed along with the write.
                    string command = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(addr, sValue, command);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion
        //제상 스케줄
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is created on every click, and ChangeDefrostTime is subscribed to its
            // chart, so edits go back to this controller under its converter and controller IDs.
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = (byte)0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            // ShowDialog blocks until the window closes. Until then the field is non-null and
            // UpdateUI keeps pushing live schedule times into the chart. Clearing the field
            // afterwards stops those updates.
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        //제상 스텝 설정값 1~10
        private void btnSetupDefrostStep_Click(object sender, RoutedEventArgs e)
        {
            string title = Res2Str("step_2");
            string strTemper = string.Format("{1}:1~10{0}", title, Res2Str("range"));
            // For address 222, the special value 0 stands for unused. UpdateUI shows 0 as unused
            // and any other value as the step count.
            SetupControllerValue_SingleMatchedValue(sender, title, (ushort)222, 1, strTemper, 1, 10, false, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        //제상 시작조건
        private void btnSetupStartCondition_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lists = new SetupWindows.ListValueItems();
            lists.Add(0, Res2Str("cycle"));
            lists.Add(1, Res2Str("time"));
            // The list keys 0 and 1 are the values UpdateUI shows as cycle and time for address
            // 223.
            SetupControllerListValue(sender, controller.recent_data[23], (ushort)223, false, lists);
        }

        //온도 최고값
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.recent_data == null)
                return;
            // The upper limit may not go below the current lower limit at address 234. This and
            // the next handler keep the lower limit at or below the upper limit.
            var tempLower = (double)Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;             // 온도 하한
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTempUpperLimit.Text, "℃", (ushort)235, 10, string.Format("{1}:{0:F1}~45.0℃", tempLower, Res2Str("range")), tempLower, 45);
        }

        //온도 최저값
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.recent_data == null)
                return;
            // The lower limit ranges from -45.0℃ up to the current upper limit read from address
            // 235.
            var tempUpper = (double)Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;             // 온도 상한
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTempLowerLimit.Text, "℃", (ushort)234, 10, string.Format("{1}:-45.0~{0:F1}℃", tempUpper, Res2Str("range")), -45, tempUpper);
        }

        //Air blow 혼합 RUN
        private void btnSetupAirBlowMixingRun_Click(object sender, RoutedEventArgs e)
        {
            // Air blow mixing run and stop (addresses 236 and 237) are whole minutes from 1 to 360
            // and are written with factor 1.
            SetupControllerValue(sender, Res2Str("minute"), (ushort)236, 1, string.Format("{1}:1~360{0}", Res2Str("minute"), Res2Str("range")), 1, 360);
        }

        //Air blow 혼합 OPEN
        private void btnSetupAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("minute"), (ushort)237, 1, string.Format("{1}:1~360{0}", Res2Str("minute"), Res2Str("range")), 1, 360);
        }

        //DI4 제어 설정
        private void btnSetupDI4_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lists = new SetupWindows.ListValueItems();
            lists.Add(0, Res2Str("unused"));
            lists.Add(1, Res2Str("door"));
            lists.Add(2, Res2Str("be_confined"));
            lists.Add(3, Res2Str("remote"));
            // The list keys 0 to 3 are the values UpdateUI decodes for address 238.
            // recent_data[38] supplies the current selection.
            SetupControllerListValue(sender, controller.recent_data[38], (ushort)238, true, lists);
        }

        //DI4 감지시간
        private void btnSetupDI4SensingTime_Click(object sender, RoutedEventArgs e)
        {
            // For the DI4 sensing time at address 239, the special value 0 stands for unused, and
            // recent_data[39] tells whether that is the current setting.
            SetupControllerValue_SingleMatchedValue(string.Format("DI4{0}", Res2Str("sensing_time")), this.txtSetupDI4SensingTime.Text, Res2Str("sec"), (ushort)239, 1, string.Format("{1}:1~999{0}", Res2Str("sec"), Res2Str("range")), 0, 999, false, 0, Res2Str("unused"), controller.recent_data[39] == 0);
        }
    }
}
