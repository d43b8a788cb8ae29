/*
 * Shows one controller's live state in a detail panel and lets the user change its settings.
 * UpdateUI takes a raw status frame and reads pairs of bytes from fixed offsets, high byte first.
 * It turns them into scaled text, LED and button images, and animation states, and ends by
 * queueing the inner temperature for the realtime graph. The graph is built once in Init over
 * rtgraph_col1, and points are added to it on the plotter's dispatcher. The click handlers open
 * setup dialogs that write back to numbered controller addresses, showing current values read from
 * controller.recent_data. InitializeUI resets the panel to a blank, idle state.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Threading;
using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSepNSHSP2StepV26.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSepNSHSP2StepV26 : BaseDetailView
    {
        /// <summary>
        /// Delegate type for UpdateRealtimeGraphCall, needed because Dispatcher.BeginInvoke takes a
        /// Delegate plus its arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Backing points for the single temperature line. It is wrapped by the data source built
        /// in Init, and it is trimmed and appended only inside UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        #region -- Initailization         ------------------------------------------
        /// <summary>
        /// Used when no controller is given, so controller stays unset and the power and defrost
        /// image handlers show an error instead of sending.
        /// </summary>
        public DV_UC1CycleSepNSHSP2StepV26()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// The controller name is written to the header before Init builds the graph. Init must
        /// follow InitializeComponent because it uses realtimePlotter and dateAxis from the XAML.
        /// </summary>
        public DV_UC1CycleSepNSHSP2StepV26(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }
        /// <summary>
        /// Adds one line graph bound to rtgraph_col1, so later additions to that collection are
        /// what the plotter draws.
        /// </summary>
        private void Init()
        {
            System.Windows.Media.Color[] colors = { Color.FromRgb(255, 161, 0)};

            // Create graph 1
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Line thickness is 2. The existing note says that also passing a marker size stops
            // the thickness from taking effect.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1),
                colors[0],
                2, //타원크기까지넣어주면 굵기조절안됨.
                Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps the collection as a plot source. Each item's Date becomes X through the date
        /// axis's own conversion, and its Rate becomes Y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        #endregion

        #region -- UI Update              ------------------------------------------
        /// <summary>
        /// Decodes one status frame. Only null and empty arrays are turned away; the reads below
        /// reach index 56 and the positions computed from addresses, so a shorter frame throws
        /// here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte scratch buffer reused for every field. Each field copies the frame's second
            // byte into Data[0] and its first into Data[1], so on a little-endian machine
            // BitConverter reads the frame high byte first.
            byte[] Data = new byte[2];
            Int16 temp;
            Int16 d16;
            UInt16 temp_unsigned;
            string strData;

            // Example: data[3]=0x01 and data[4]=0x2C give 0x012C = 300, shown as "30.0℃". If
            // data[3]=0xFF and data[4]=0xCE, the signed read gives -50, shown as "-5.0℃".
            Data[0] = data[4];  Data[1] = data[3];
            d16 = BitConverter.ToInt16(Data, 0);
            strData = string.Format("{0:F1}℃", d16 * 0.1);
            UpdateTextBlock(txtSetupTemper, strData); // 3

            Data[0] = data[6];  Data[1] = data[5];
            d16 = BitConverter.ToInt16(Data, 0);
            strData = string.Format("{0:F1}℃", d16 * 0.1);
            UpdateTextBlock(txtSetupCoolingTolerance, strData); // 5

            Data[0] = data[8];  Data[1] = data[7];
            d16 = BitConverter.ToInt16(Data, 0);
            strData = string.Format("{0:F1}℃", d16 * 0.1);
            UpdateTextBlock(txtSetupHeatingTolerance, strData); // 7

            // A cycle of 0 is shown as the unused text. Any other value is shown as a count of
            // hours.
            Data[0] = data[10]; Data[1] = data[9];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            if (temp_unsigned == 0) strData = Res2Str("unused");
            else strData = temp_unsigned.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, strData); // 9

            Data[0] = data[12]; Data[1] = data[11];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            strData = temp_unsigned.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, strData); // 11

            // strData is built first, but a value of 0 replaces it with the unused text.
            Data[0] = data[14];  Data[1] = data[13];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            strData = temp_unsigned.ToString() + Res2Str("sec");
            if (temp_unsigned == 0)
                UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowDelay, strData);

            Data[0] = data[16];
            Data[1] = data[15];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            strData = temp_unsigned.ToString() + Res2Str("sec");
            if (temp_unsigned == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, strData);


            // The value is read unsigned, so the <= 0 test matches only 0. Other values are scaled
            // by 0.1, for example 255 becomes "25.5℃".
            Data[0] = data[18];
            Data[1] = data[17];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            if (temp_unsigned <= 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", temp_unsigned * 0.1);
            UpdateTextBlock(txtSetupLowTemper, strData); // 19, 20

            Data[0] = data[20];  Data[1] = data[19];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            if (temp_unsigned <= 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", temp_unsigned * 0.1);
            UpdateTextBlock(txtSetupHighTemper, strData); // 21, 22

            // Only values 0, 1 and 2 have a label. Any other value leaves the text block showing
            // what it had before.
            Data[0] = data[22];  Data[1] = data[21];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            if(temp_unsigned == 0) UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));    // 23, 24
            else if(temp_unsigned == 1) UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));   // 23, 24
            else if(temp_unsigned == 2) UpdateTextBlock(txtSetupDefrostType, Res2Str("comp_run_time"));   // 23, 24

            // Only the single byte data[24] is read: 0 means manual, and any nonzero value means
            // auto.
            UpdateTextBlock(txtSetupAirBlowType, data[24] == 0 ? Res2Str("manual") : Res2Str("auto")); // 25

            Data[0] = data[26];  Data[1] = data[25];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            // 0 shows the literal "LP". Other values show the number followed by the used text.
            UpdateTextBlock(txtSetupPumpDown, temp_unsigned == 0 ? "LP" : temp_unsigned.ToString() + Res2Str("used")); // 27, 28

            // Only one byte is read and it is reinterpreted as signed, so 0xF6 becomes -10 and is
            // shown as "-1.0℃".
            sbyte temp_signed = (sbyte)data[28];
            strData = string.Format("{0:F1}℃", temp_signed * 0.1); 
            UpdateTextBlock(txtSetupInnerSensorTemperCal, strData); // 29

            Data[0] = data[30];  Data[1] = data[29];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            if(temp_unsigned == 0) strData = Res2Str("unused");
            else strData = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, strData); // 31, 32

            // Values 1 to 59 are seconds, and 60 and above are minutes counted from 60. For
            // example, 30 gives "30" seconds and 75 gives 75-59 = 16 minutes. This matches the
            // list built in btnSetupLP_Click.
            Data[0] = data[32];  Data[1] = data[31];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            if (temp_unsigned == 0) strData = Res2Str("unused");
            else if (temp_unsigned <= 59) strData = temp_unsigned.ToString() + Res2Str("sec");
            else strData = (temp_unsigned-59).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLP, strData); // 33, 34

            // Zero shows a fixed Korean string rather than a resource lookup.
            Data[0] = data[34];  Data[1] = data[33];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            UpdateTextBlock(txtSetupDefrostEndingUse, temp_unsigned == 0 ? "사용안함" : Res2Str("used")); // 35, 36

            // Read signed so that defrost-ending temperatures below zero show as negative.
            Data[0] = data[36];  Data[1] = data[35];
            temp = BitConverter.ToInt16(Data, 0);
            strData = string.Format("{0:F1}℃", temp * 0.1);
            UpdateTextBlock(txtSetupDefrostEndingTemper, strData); // 37, 38

            // Unlike the other temperatures, this one uses the default double ToString and not the
            // F1 format, so the number of decimals shown can differ.
            temp_signed = (sbyte)data[38];
            double inner = temp_signed * 0.1;
            strData = inner.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, strData); // 39

            #region ------ SetImage Power / Defrost Button ------
            // Both images are driven from status byte data[40], with 1 and 2 passed as their
            // selectors.
            SetImagePowerButton(imgPower, data[40], 1);
            SetImageDefrostButton(imgForcedDefrost, data[40], 2);
            #endregion

            #region ------ SetImage LED for System ------
            // The masks 2, 4, 8, 16, 32 and 64 on data[40] are the same bits that the animation
            // section below tests for defrost, solenoid valve, compressor and evaporator.
            SetLEDForSystem(data[40], 2, imgSystemDefrost);
            SetLEDForSystem(data[40], 4, imgSystemSol);
            SetLEDForSystem(data[40], 8, imgSystemComp);
            SetLEDForSystem(data[40], 16, imgSystemFan);
            SetLEDForSystem(data[40], 32, imgSystemDefrostHeater);
            SetLEDForSystem(data[40], 64, imgSystemHeater1);
            // The second heater's bit comes from data[39], not data[40]. Remote stop reads its own
            // byte, data[54].
            SetLEDForSystem(data[39], 1, imgSystemHeater2);
            SetLEDRemoteStop2(data[54], imgSystemRemoteStop);
            #endregion

            #region ------ SetImage LED for Warning ------
            // Warnings are spread over two bytes: data[42] uses all eight masks from 1 to 128, and
            // data[41] uses masks 1 to 32.
            SetLEDForWarning(data[42], 1, imgWarnInnerSensor);
            SetLEDForWarning(data[42], 2, imgWarnFan);
            SetLEDForWarning(data[42], 4, imgWarnComp);
            SetLEDForWarning(data[42], 8, imgWarnReverse);
            SetLEDForWarning(data[42], 16, imgWarnDefrostHeater);
            SetLEDForWarning(data[42], 32, imgWarnLP);
            SetLEDForWarning(data[42], 64, imgWarnLowTemper);
            SetLEDForWarning(data[42], 128, imgWarnHighTemper);
            SetLEDForWarning(data[41], 1, imgWarnDefrostSensor);
            SetLEDForWarning(data[41], 2, imgWarnLPUnstable);
            SetLEDForWarning(data[41], 4, imgWarnHP);
            SetLEDForWarning(data[41], 8, imgWarnOP);
            SetLEDForWarning(data[41], 16, imgWarnOverCooling);
            SetLEDForWarning(data[41], 32, imgWarnINT);
            // Door open reads its own byte, data[56], which is the highest fixed offset in the
            // frame.
            SetLEDDoorOpen(data[56], imgWarnDoorOpen);
            #endregion

            #region ------ Animation ------
            /// Defrost
            if((data[40] & 0x02) > 0 || (data[40] & 0x20) > 0 || (data[40] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            /// Solenoid Valve
            if ((data[40] & 0x04) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            /// Compressor
            if ((data[40] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            /// Pipe
            if ((data[40] & 0x04) > 0 || (data[40] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            /// Evaporator
            if ((data[40] & 16) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            #endregion

            // The inner temperature is kept in value1 so that the same scaled number is shown here
            // and plotted at the end of this method.
            Data[0] = data[44];  Data[1] = data[43];
            d16 = BitConverter.ToInt16(Data, 0);
            double temper = d16 * 0.1;
            double value1 = temper;
            strData = string.Format("{0:F1}℃", temper);
            UpdateTextBlock(curInnerTemper, strData);

            Data[0] = data[46];  Data[1] = data[45];
            d16 = BitConverter.ToInt16(Data, 0);
            strData = string.Format("{0:F1}℃", d16 * 0.1);
            UpdateTextBlock(curDefrostTemper, strData);

            // Bit 0x02 of data[40] decides which countdown is shown. When it is set, data[52]
            // gives the minutes left until defrost ends. When it is clear, data[48] hours and
            // data[50] minutes give the time until defrost starts.
            if ((data[40] & 0x02) > 0)
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 남음", data[52]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[48], data[50]));
            }

            // For these addresses the byte offset is looked up rather than fixed. The returned pos
            // is used as the high byte and pos+1 as the low byte.
            int pos = Util.CalAddress.mGetConverterAddressPos(227);
            Data[0] = data[pos + 1]; Data[1] = data[pos];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            // A value of 3 shows the Korean word for proportional, matching item 3 of the list in
            // btnSetupHeatingStep_Click. Other nonzero values are shown as a step count.
            if (temp_unsigned == 0) strData = Res2Str("unused");                                  // 227
            else if(temp_unsigned == 3) strData = "비례";
            else strData = temp_unsigned.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, strData); // 227

            pos = Util.CalAddress.mGetConverterAddressPos(228);
            Data[0] = data[pos + 1]; Data[1] = data[pos];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            if (temp_unsigned == 0) strData = Res2Str("unused");                                 // 228
            else strData = string.Format("{0}초", temp_unsigned);
            UpdateTextBlock(txtSetupHeatingDelay, strData);// 228

            // The two calibration values are read signed, so they can show negative percentages,
            // for example 0xFFF6 gives "-10%".
            pos = Util.CalAddress.mGetConverterAddressPos(229);
            Data[0] = data[pos + 1]; Data[1] = data[pos];
            d16 = BitConverter.ToInt16(Data, 0);
            strData = string.Format("{0}%", d16);                                                 // 229
            UpdateTextBlock(txtSetupAO1Cal, strData);// 229

            pos = Util.CalAddress.mGetConverterAddressPos(230);
            Data[0] = data[pos + 1]; Data[1] = data[pos];
            d16 = BitConverter.ToInt16(Data, 0);
            strData = string.Format("{0}%", d16);                                                 // 230
            UpdateTextBlock(txtSetupAO2Cal, strData);// 230

            // The two output levels are read unsigned and shown unscaled as percentages.
            pos = Util.CalAddress.mGetConverterAddressPos(233);
            Data[0] = data[pos + 1]; Data[1] = data[pos];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            strData = string.Format("{0}%", temp_unsigned);
            UpdateTextBlock(txtAO1, strData);// 233

            pos = Util.CalAddress.mGetConverterAddressPos(234);
            Data[0] = data[pos + 1]; Data[1] = data[pos];
            temp_unsigned = BitConverter.ToUInt16(Data, 0);
            strData = string.Format("{0}%", temp_unsigned);
            UpdateTextBlock(txtAO2, strData);//234
            
            // This is queued last, after every text and image has been updated from the same
            // frame.
            UpdateRealtimeGraph(value1);
        }
        /// <summary>
        /// BeginInvoke returns at once. The point is added later on the thread that owns the
        /// plotter, where the bound collection may be changed.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            // Plotter에Update Graph 데이터 추가하기
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        /// <summary>
        /// Keeps the graph a sliding window. It drops points older than the configured width and
        /// then appends the new reading.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken once, before trimming, and it becomes the new point's Date.
            DateTime d = DateTime.Now;
            try
            {
                RealtimeGraphItem item;
                // Stops at the first point that is still inside the window. Points are appended in
                // time order, so every later point is newer too.
                while (true)
                {
                    // 그래프 표시 폭보다 오래된 데이터 지우기
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        // The width is multiplied by 60 to get seconds. For example, a width of 10
                        // keeps points up to 600 seconds old.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // A reading is skipped unless it is strictly later than the last point. This keeps
                // X increasing if the clock has been set back.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (d <= item.Date) return;  // 수신 장비 시간이 꺼꾸로 설정된 상황에 대비
                }

                rtgraph_col1.Add(
                    new RealtimeGraphItem { Date = d, Rate = value1 }
                );
            }
            catch (Exception ex)
            {
                // Failures while changing the collection are logged with the stack trace and not
                // rethrown, so one bad update does not stop the UI.
                Util.Logging.PrintLog("DV_UC1CycleSepV25::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// The 10 passed with the address matches the 0.1 scaling used when this value is
        /// displayed. Handlers whose values are shown unscaled pass 1.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                200, 10, "범위:-45.0~80.0℃", -45.0d, 80.0d);
        }
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃",
                201, 10, "범위:0.2~9.9℃", 0.2d, 9.9d);
        }
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃",
                202, 10, "범위:0.2~9.9℃", 0.2d, 9.9d);
        }
        /// <summary>
        /// The last argument is true when the stored value is 0, which UpdateUI shows as the unused
        /// text.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"),
                203, 1, "범위:1~24시간", 1.0d, 24.0d, false, 0,
                Res2Str("unused"), controller.recent_data[3] == 0);
        }
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"),
                204, 1, "범위:1~59분", 1.0d, 59.0d);
        }
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelay.Text, Res2Str("sec"),
                            205, 1, "범위:1~240초", 1.0d, 240.0d, false, 0,
                            Res2Str("unused"), controller.recent_data[5] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                206, 1, "범위:1~240초", 1.0d, 240.0d, false, 0,
                Res2Str("unused"), controller.recent_data[6] == 0);
        }
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃",
                207, 10, "범위:0.1~80.0℃", 0.1, 80, true, 0,
                Res2Str("unused"), controller.recent_data[7] == 0);
        }
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃",
                208, 10, "범위:0.1~80.0℃", 0.1, 80.0, true, 0,
                Res2Str("unused"), controller.recent_data[8] == 0);
        }
        /// <summary>
        /// The list keys 0, 1 and 2 are the raw values that UpdateUI maps to the same three labels.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("natural"));
            list.Add(1, Res2Str("heater"));
            list.Add(2, Res2Str("comp_run_time"));

            // The current value comes from controller.recent_data at index 9. In each handler
            // here, that index is the address minus 200, for example 227 reads index 27.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9],
                209, true, list);
        }
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10],
                210, true, list);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                211, 1, "범위:1~250초", 1.0d, 250.0d, true, 0,
                "LP", controller.recent_data[11] == 0);
        }
        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("sensor_cal"), txtSetupInnerSensorTemperCal.Text, "℃",
                212, 10, "범위:-9.9~9.9℃", -9.9d, 9.9d);
        }
        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"),
                213, 1, "범위:1~250초", 1.0d, 250.0d, true, 0,
                Res2Str("unused"),   controller.recent_data[13] == 0);
        }
        /// <summary>
        /// Key 0 is unused, and keys 60 to 119 are minute choices. Seconds 1 to 59 are entered
        /// through the numeric range passed below.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            for (int i = 0; i < 60; i++)
            {
                // For example, i=0 adds key 60 labelled as 1 minute, and i=59 adds key 119
                // labelled as 60 minutes. UpdateUI decodes these as value minus 59.
                list.Add(i + 60, string.Format("{0}분", i + 1));
            }

            // The current raw value is passed so the dialog can pick either the matching list
            // entry or the numeric entry.
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec"),
                214, 1, "범위:1~59초", 1.0d, 59.0d, true,
                list, controller.recent_data[14]);
        }
        private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue("제상마감온도 사용", controller.recent_data[15],
                215, true, list);
        }
        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃",
                216, 10, "범위:-45.0~80.0℃", -45, 80);
        }
        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃",
                217, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        /// <summary>
        /// Value 3 is the proportional mode, which UpdateUI shows as a Korean word rather than as a
        /// step count.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[27],
                227, true, list);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                228, 1, "범위:1~250초", 1.0d, 250.0d, true, 0,
                Res2Str("unused"), controller.recent_data[28] == 0);
        }
        /// <summary>
        /// A scale of 1 is used here, matching the unscaled percentages shown for the calibration
        /// values in UpdateUI.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO1 보정", txtSetupAO1Cal.Text, "%",
                229, 1, "범위:-20~20%", -20.0d, 20.0d);
        }
        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO2 보정", txtSetupAO2Cal.Text, "%",
                230, 1, "범위:-20~20%", -20.0d, 20.0d);
        }
        #endregion

        #region -- Controller Control     ------------------------------------------
        /// <summary>
        /// The controller is checked for null first, so a view built without one only shows an
        /// error.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Power and forced defrost both write to address 218 using its current value at
            // recent_data[18]. They differ only in the selector, 1 or 2, which matches the
            // selectors used for the two buttons in UpdateUI.
            SetupChangePowerValue(218, (ushort)controller.recent_data[18], (ushort)1);
        }
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Selector 2 is the same one used for the defrost button image and the defrost status
            // bit 0x02.
            SetupChangeDefrostValue(218, (ushort)controller.recent_data[18], 2);
        }
        #endregion

        #region -- Initialize UI          ------------------------------------------
        /// <summary>
        /// Returns the panel to an idle look: animation off, buttons and LEDs drawn from a zero
        /// status, and readouts emptied.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops all animation parts at once, rather than turning off each named part as
            // UpdateUI does.
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // Passing 0 as both the status byte and the mask draws each LED from a zero status.
            // The warning LEDs below are reset through the same method.
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemHeater1);
            SetLEDForSystem(0, 0, imgSystemHeater2);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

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

            // The countdown and both live temperatures are cleared with empty strings, the same
            // way as the setup values that follow.
            UpdateTextBlock(txtDefrostingTime, "");

            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");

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
        }
        #endregion
    }
}
