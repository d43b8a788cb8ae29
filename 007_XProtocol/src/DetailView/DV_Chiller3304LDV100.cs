/*
 * Shows a chiller controller's detail screen and lets the user change its settings. UpdateUI takes
 * each reply from the controller, reads registers 201 to 220 and turns them into temperature and
 * time texts, status and warning LEDs, and equipment animations. It then hands the product and
 * room temperatures to a real-time graph, which the plotter's dispatcher updates later. The
 * graph's two point collections are created in Init and trimmed and filled only in
 * UpdateRealtimeGraphCall. The button handlers send new values for registers 201 to 213 and 215,
 * using the controller's most recent raw readings for their starting state.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller3304LDV100.xaml에 대한 상호 작용 논리
    /// </summary>
    /// 
    public partial class DV_Chiller3304LDV100 : BaseDetailView
    {
        /// <summary>
        /// Product-temperature series for the first graph line. It is trimmed and appended together
        /// with rtgraph_col2, so both series keep the same length and timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Room-temperature series for the second graph line, kept index for index with
        /// rtgraph_col1.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Leaves controller unset, so imgPower_MouseUp shows an error instead of sending a
        /// command.
        /// </summary>
        public DV_Chiller3304LDV100()
        {
            InitializeComponent();

            Init();
        }
        /// <summary>
        /// Sets controller before Init so the button handlers can use it.
        /// </summary>
        public DV_Chiller3304LDV100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }
        
        /// <summary>
        /// Creates both point collections and adds one line graph for each. The order of
        /// AddLineGraph calls pairs rtgraph_col1 with the first color and the temperature label,
        /// and rtgraph_col2 with the second color and the room label.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[2];

            colors[0] = Color.FromRgb(0xff, 0xa1, 0x00);
            colors[1] = Color.FromRgb(0x4b, 0xfa, 0x06);

            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, "실온");
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

        }
        /// <summary>
        /// Real Time Graph 의 DataSource를 생성
        /// </summary>
        /// <param name="rates"></param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> d = new EnumerableDataSource<RealtimeGraphItem>(rates);
            d.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            d.SetYMapping(ci => ci.Rate);

            return d;
        }
        /// <summary>
        /// 컨트롤러로부터 응답받은 데이터로 메시지를 구분하여 화면에 업데이트
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty reply returns before any control is touched, so the screen keeps its
            // previous values.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] bypass = new byte[2];
            double curtemp;
            double roomtemp;
            int value = 0;
            string strBuffer = string.Empty;

            //Temperature Setting 
            //201	Temperature Setting value	Td (D100)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // Signed temperature registers hold tenths of a degree. For example, raw 253 is shown
            // as 25.3℃ and raw -15 as -1.5℃.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", value * 0.1));

            //202	Temperature Setting Tuning value	Th (D102)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            UpdateTextBlock(txtSetupTemperTuning, string.Format("{0:F1}℃", value * 0.1));

            //203	Cooling deviation 	Cooling Dev (D104)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            UpdateTextBlock(txtSetupCoolingDev, string.Format("{0:F1}℃", value * 0.1));

            //204	Sensor Cali value_1	T_OS1 (D100)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            UpdateTextBlock(txtSetupSensor1Dev, string.Format("{0:F1}℃", value * 0.1));

            //205	Temperature Setting value	Top(D12C)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            UpdateTextBlock(txtSetupHighTemp, string.Format("{0:F1}℃", value * 0.1));

            //206	Temperature Setting value	Th(D12E)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            // Raw -1 marks the heater setting as unused and is shown as a text instead of -0.1℃.
            // btnSetupHeater_Click treats the same raw value as its special case.
            if (value == -1)
                UpdateTextBlock(txtSetupHeat, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeat, string.Format("{0:F1}℃", value * 0.1));

            //207	Pump Down Time	PDTime(D138)
            value = (int)Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            // Time registers are read with the IgnoreHighBit converter and shown as whole seconds
            // with no scaling. Raw 30 is shown as 30 followed by the seconds text.
            UpdateTextBlock(txtSetupPumpdown, string.Format("{0}{1}", value, Res2Str("sec")));

            //208	Re-Run Delay Time	RDTime(D13A)
            value = (int)Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 208);
            UpdateTextBlock(txtSetupRestartdelay, string.Format("{0}{1}", value, Res2Str("sec")));

            //209	Fan Cooling Delay Time 	FCDTime(D13C)
            value = (int)Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 209);
            UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            //210	Comp START Delay Time	CSDTime(D13E)
            value = (int)Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 210);
            UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            //211	Temperature Tuning ON/OFF 	DTC(D140)
            value = (int)Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 211);
            // Only 0 and 1 have labels, matching the two choices btnTemperTuning_Click offers. Any
            // other raw value is shown as Unknown rather than rejected.
            if (value == 0)
                UpdateTextBlock(txtTemperTuning, "OFF");
            else if (value == 1)
                UpdateTextBlock(txtTemperTuning, "ON");
            else
                UpdateTextBlock(txtTemperTuning, "Unknown");

            //212	Sensor Cali value_2 	ICE_OS (D142)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(txtSetupSensor2Dev, string.Format("{0:F1}℃", value * 0.1));

            //213	Water Flow ALM Delay	FALATime(D144)
            value = (int)Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 213);
            UpdateTextBlock(txtSetupWaterFlow, string.Format("{0}{1}", value, Res2Str("sec")));


            //214	Device read_Time
            //215	Device Status_1
            int device_status_nPos = Util.CalAddress.mGetConverterAddressPos(215);
            // Every check in this status block reads the single byte at the returned position + 1.
            SetImagePowerButton(imgPower, data[device_status_nPos + 1], 1);
            SetLEDForSystem(data[device_status_nPos + 1], 0x02, imgSystemComp);
            SetLEDForSystem(data[device_status_nPos + 1], 0x40, imgSystemWarnClear);
            SetLEDForSystem(data[device_status_nPos + 1], 0x80, imgSystemRunmode);

            // Some bits drive more than one animation: 0x02 runs the circulating pump and cooling
            // water pipe, 0x04 the compressor and refrigerant pipe, 0x08 the solenoid valve and
            // water, and 0x10 the heater. A status byte of 0x06 animates the pump, both pipes and
            // the compressor.
            if ((data[device_status_nPos + 1] & 2) > 0)
                UpdateAnimation(ani, "CirculatingPump", true);
            else
                UpdateAnimation(ani, "CirculatingPump", false);
            if ((data[device_status_nPos + 1] & 4) > 0)
                UpdateAnimation(ani, "Compressor", true);
            else
                UpdateAnimation(ani, "Compressor", false);
            if ((data[device_status_nPos + 1] & 8) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[device_status_nPos + 1] & 2) > 0)
                UpdateAnimation(ani, "CoolingWaterPipe", true);
            else
                UpdateAnimation(ani, "CoolingWaterPipe", false);
            if ((data[device_status_nPos + 1] & 4) > 0)
                UpdateAnimation(ani, "RefrigerantPipe", true);
            else
                UpdateAnimation(ani, "RefrigerantPipe", false);

            if ((data[device_status_nPos + 1] & 8) > 0)
                UpdateAnimation(ani, "Water", true);
            else
                UpdateAnimation(ani, "Water", false);
            if ((data[device_status_nPos + 1] & 16) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            //216	Device Status_2
            int device_status_warning_nPos = Util.CalAddress.mGetConverterAddressPos(216);
            // Each of the eight bits of register 216 lights exactly one warning LED, from 0x01 up
            // to 0x80.
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x01, imgWarnComp); //Compressor Warning
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x02, imgWarnWaterFlow); // 냉각 우량 경보
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x04, imgWarnSensor); // 온도 센서 경보
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x08, imgWarnLowTemper); // 저온 경보
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x10, imgWarnHighTemper); // 고온 경보
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x20, imgWarnReverseImage); // 역상 경보
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x40, imgWarnLowwater); //수분 미감지 경보
            SetLEDForWarning(data[device_status_warning_nPos + 1], 0x80, imgWarnLowwaterAlarm); // 수분 미감지 경보

            //217	Product Temperature value 	PCT (D202)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            // Kept as a double in degrees, because the graph update at the end of this method uses
            // it as well as the text.
            curtemp = value * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", curtemp));

            //218	Fridge Temperature value 	FCT (D202)
            value = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            // Also kept in degrees for the second graph line.
            roomtemp = value * 0.1;
            UpdateTextBlock(RoomTemper, string.Format("{0:F1}℃", roomtemp));

            //219	Out Load Status
            int outstatus_nPos = Util.CalAddress.mGetConverterAddressPos(219);
            // Output load bits 0x01 to 0x10 map to five output LEDs, and InitializeUI uses the
            // same masks.
            SetLEDForSystem(data[outstatus_nPos + 1], 0x01, imgOutputComp);
            SetLEDForSystem(data[outstatus_nPos + 1], 0x02, imgOutputHeter);
            SetLEDForSystem(data[outstatus_nPos + 1], 0x04, imgOutputSol);
            SetLEDForSystem(data[outstatus_nPos + 1], 0x08, imgOutputPump);
            SetLEDForSystem(data[outstatus_nPos + 1], 0x10, imgOutputAlram);

            //220	Load Status Input
            int instatus_nPos = Util.CalAddress.mGetConverterAddressPos(220);
            // Input bits 0x01 to 0x20 map to the six digital-input LEDs.
            SetLEDForSystem(data[instatus_nPos + 1], 0x01, imgInputDI1);
            SetLEDForSystem(data[instatus_nPos + 1], 0x02, imgInputDI2);
            SetLEDForSystem(data[instatus_nPos + 1], 0x04, imgInputDI3);
            SetLEDForSystem(data[instatus_nPos + 1], 0x08, imgInputDI4);
            SetLEDForSystem(data[instatus_nPos + 1], 0x10, imgInputDI5);
            SetLEDForSystem(data[instatus_nPos + 1], 0x20, imgInputDI6);

            //실시간 그래프 업데이트
            UpdateRealtimeGraph(curtemp, roomtemp);

        }

        /// <summary>
        /// Matches UpdateRealtimeGraphCall's signature, so BeginInvoke can pass the two
        /// temperatures as arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// 실시간 그래프를 갱신
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // Queues the update on the plotter's dispatcher instead of touching the bound
            // collections from the calling thread. Because BeginInvoke does not wait, the new
            // point is added after UpdateUI has already returned.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Timestamps the point when the dispatcher runs it, not when the reply arrived. Any
        /// exception is logged and swallowed, so a failed graph update never reaches UpdateUI's
        /// caller.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime time = DateTime.Now;
            try
            {
                // Drops points from the front while the oldest one is older than the graph width.
                // The width is multiplied by 60, so it is treated as minutes: a width of 5 keeps
                // about the last 300 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem foo = rtgraph_col1[0];
                    if ((DateTime.Now - foo.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth*60)
                    {
                        // Both series lose their first point together, so rtgraph_col2 stays
                        // aligned with rtgraph_col1. Only rtgraph_col1's dates decide what is
                        // removed.
                        if (null != rtgraph_col1 && rtgraph_col1.Count > 0) { rtgraph_col1.RemoveAt(0); };
                        if (null != rtgraph_col2 && rtgraph_col2.Count > 0) { rtgraph_col2.RemoveAt(0); };
                    }
                    else
                    {
                        break;
                    }
                }
                // Skips adding a point whose time is not later than the last point's time, such as
                // two updates in the same clock tick or a clock set back. Both series skip
                // together, so their lengths stay equal.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastPoint = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (time <= lastPoint.Date) { return; }
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = time, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = time, Rate = value2 });

            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_Chiller3304LDV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);

            }
        }

        #region Control UI Event
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Guards the parameterless-constructor case, where no controller was supplied.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // recent_data is indexed by register number minus 200, so index 15 holds register
            // 215's last raw value, just as 6 and 11 are used for 206 and 211 below.
            SetupChangePowerValue((ushort)215, (ushort)controller.recent_data[15], (ushort)0x01); //2진수 0000 0001 값만 변경한다. 
        }
        #endregion

        #region Button 

        /// <summary>
        /// Each Setup button passes its unit, register, scale factor, range message and limits to
        /// SetupControllerValue.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0~130.0℃", Res2Str("range"));
            // Limits are in ℃, and multiply 10 writes them as raw tenths: 0 to 130.0℃ is 0 to
            // 1300.
            SetupControllerValue(sender, "℃", 201, 10, message, 0, 130.0);
        }
        /// <summary>
        /// Negative limits are allowed here because the tuning value is a signed offset shown as
        /// tenths by UpdateUI.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : -15~15.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 202, 10, message, -15.0, 15.0);
        }
        /// <summary>
        /// Cooling deviation has a minimum of 0.3℃, so zero is not accepted.
        /// </summary>
        private void btnSetupDevTemp_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0.3~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 203, 10, message, 0.3, 9.9);
        }
        /// <summary>
        /// Sensor 1 calibration offset is limited to ±10.0℃ and written in tenths.
        /// </summary>
        private void btnSensor1Dev_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 204, 10, message, -10.0, 10.0);
        }
        /// <summary>
        /// High temperature setting for register 205, in tenths, with limits 0 to 50.0℃.
        /// </summary>
        private void btnSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0~50.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 205, 10, message, 0, 50.0);
        }
        /// <summary>
        /// The lower limit of -0.1℃ is the unused value of raw -1 written in degrees.
        /// </summary>
        private void btnSetupHeater_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : -0.1~130.0{1}", Res2Str("range"), "℃");
            // Raw -1 is accepted as a single special value shown as unused. The last raw reading of
            // register 206 (recent_data[6]) decides whether the dialog opens in that state.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, message, -0.1, 130.0, false, -1d, Res2Str("unused"), controller.recent_data[6] == -1);
        }

        /// <summary>
        /// Second-based settings use a scale factor of 1, so the entered number of seconds is
        /// written unchanged.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 207, 1, message, 1, 240);
        }
        /// <summary>
        /// Re-run delay uses the same limits as pump down, 1 to 240 seconds.
        /// </summary>
        private void btnRerunDelay_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 208, 1, message, 1, 240);
        }
        /// <summary>
        /// Fan cooling delay for register 209 uses the same limits, 1 to 240 seconds.
        /// </summary>
        private void btnCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 209, 1, message, 1, 240);
        }

        /// <summary>
        /// The compressor start delay has a much narrower upper limit of 13 seconds.
        /// </summary>
        private void btnCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0~13{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 210, 1, message, 1, 13);
        }

        /// <summary>
        /// Uses a list choice instead of a number. The keys 0 and 1 are the raw values written to
        /// register 211, and recent_data[11] is that register's current raw value, used for the
        /// starting state.
        /// </summary>
        private void btnTemperTuning_Click(object sender, RoutedEventArgs e)
        {
            var itemlist = new SetupWindows.ListValueItems();
            itemlist.Add(0, "OFF");
            itemlist.Add(1, "ON");
            SetupControllerListValue(sender, controller.recent_data[11], 211, false, itemlist);
        }

        /// <summary>
        /// Second sensor calibration uses the same ±10.0℃ limits and tenths scaling as the first.
        /// </summary>
        private void btnSensor2Dev_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 212, 10, message, -10.0, 10.0);
        }

        /// <summary>
        /// Water flow alarm delay is limited to 0 to 60 seconds, written unscaled.
        /// </summary>
        private void btnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0} : 0~60{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 213, 1, message, 0, 60);
        }
        #endregion

        #region Initial Screen UI Update

        /// <summary>
        /// Puts the screen in its idle state: animations stopped, power and LEDs driven with a
        /// status byte of 0, and every value text cleared. The graph collections are left as they
        /// are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            //Device Status
            SetLEDForSystem(0, 0, imgSystemComp); //Compressor
            SetLEDForSystem(0, 0, imgSystemWarnClear);
            SetLEDForSystem(0, 0, imgSystemRunmode);
            //Error Status
            SetLEDForSystem(0, 0, imgWarnComp); //1 Compressor Warning
            SetLEDForSystem(0, 0, imgWarnWaterFlow); //2 냉각 우량 경보
            SetLEDForSystem(0, 0, imgWarnSensor); //4 온도 센서 경보
            SetLEDForSystem(0, 0, imgWarnLowTemper); //8 저온 경보
            SetLEDForSystem(0, 0, imgWarnHighTemper); //16 고온 경보
            SetLEDForSystem(0, 0, imgWarnReverseImage); //32 역상 경보
            SetLEDForSystem(0, 0, imgWarnLowwater); //64 수분 미감지 경보
            SetLEDForSystem(0, 0, imgWarnLowwaterAlarm); //128 수분 미감지 경보
            //Load Status Output
            SetLEDForSystem(0, 0x01, imgOutputComp);
            SetLEDForSystem(0, 0x02, imgOutputHeter);
            SetLEDForSystem(0, 0x04, imgOutputSol);
            SetLEDForSystem(0, 0x08, imgOutputPump);
            SetLEDForSystem(0, 0x10, imgOutputAlram);
            //Load Status Input
            SetLEDForSystem(0, 0x01, imgInputDI1);
            SetLEDForSystem(0, 0x02, imgInputDI2);
            SetLEDForSystem(0, 0x04, imgInputDI3);
            SetLEDForSystem(0, 0x08, imgInputDI4);
            SetLEDForSystem(0, 0x10, imgInputDI5);
            SetLEDForSystem(0, 0x20, imgInputDI6);
            //temperature 
            //217	Product Temperature value 	PCT (D202)
            UpdateTextBlock(curTemper, "");
            //218	Fridge Temperature value 	FCT (D202)
            UpdateTextBlock(RoomTemper, "");

            //201	Temperature Setting value	Td (D100)
            UpdateTextBlock(txtSetupTemper, "");
            //202	Temperature Setting Tuning value	Th (D102)
            UpdateTextBlock(txtSetupTemperTuning, "");
            //203	Cooling deviation 	Cooling Dev (D104)
            UpdateTextBlock(txtSetupCoolingDev, "");
            //204	Sensor Cali value_1	T_OS1 (D100)
            UpdateTextBlock(txtSetupSensor1Dev, "");
            //205	Temperature Setting value	Top(D12C)
            UpdateTextBlock(txtSetupHighTemp, "");
            //206	Temperature Setting value	Th(D12E)
            UpdateTextBlock(txtSetupHeat, "");
            //207	Pump Down Time	PDTime(D138)
            UpdateTextBlock(txtSetupPumpdown, "");
            //208	Re-Run Delay Time	RDTime(D13A)
            UpdateTextBlock(txtSetupRestartdelay, "");
            //209	Fan Cooling Delay Time 	FCDTime(D13C)
            UpdateTextBlock(txtSetupCoolingDelay, "");
            //210	Comp START Delay Time	CSDTime(D13E)
            UpdateTextBlock(txtSetupCompDelay, "");
            //211	Temperature Tuning ON/OFF 	DTC(D140)
            UpdateTextBlock(txtTemperTuning, "");
            //212	Sensor Cali value_2 	ICE_OS (D142)
            UpdateTextBlock(txtSetupSensor2Dev, "");
            //213	Water Flow ALM Delay	FALATime(D144)
            UpdateTextBlock(txtSetupWaterFlow, "");

        }

        #endregion

    }
    
}
