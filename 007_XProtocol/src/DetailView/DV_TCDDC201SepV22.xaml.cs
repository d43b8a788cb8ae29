/*
 * Shows a WPF detail panel for one controller. UpdateUI decodes a raw status frame into text
 * fields, indicator images, animation states and one temperature point on a realtime chart, and
 * the click handlers open setup dialogs for single settings. Multi-byte values in the frame are
 * big-endian pairs rebuilt through a two-byte buffer, and most temperatures are carried in tenths
 * of a degree. The chart point is handed to the plotter's dispatcher, which appends it to
 * rtgraph_col1 and drops points older than the configured window. The setup handlers read current
 * values from controller.recent_data rather than from the last frame, and InitializeUI blanks the
 * fields and indicators again.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using XControls;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    public partial class DV_TCDDC201SepV22 : BaseDetailView
    {
        /// <summary>
        /// Points for the single temperature line. Init creates it and wraps it as the plot's data
        /// source; UpdateRealtimeGraphCall appends to its end and trims from its front, so items
        /// stay in ascending Date order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Builds the view and chart but does not assign controller; UpdateUI returns early
        /// whenever controller is null.
        /// </summary>
        public DV_TCDDC201SepV22()
        {
            InitializeComponent();
            Init();
        }

        public DV_TCDDC201SepV22(Controller ctrl, string controllerName)
        {
            // InitializeComponent has to run first, because UpdateTextBlock and Init use the
            // XAML-created elements txtDetailController, realtimePlotter and dateAxis.
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Creates the point collection and adds one orange line of width 2, labelled with the
        /// "temper" resource text, with the legend aligned right. It needs realtimePlotter and
        /// dateAxis, so both constructors call it after InitializeComponent.
        /// </summary>
        void Init()
        {
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            Color[] color = new Color[] {
                Color.FromRgb(255, 161, 0),
            };

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// X of each point is its Date converted through dateAxis, so points line up with that
        /// axis, and Y is its Rate. The source wraps the same collection instance it is given, so
        /// later Add and RemoveAt calls on rtgraph_col1 act on the plotted data.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// The highest index read is 72, so callers must pass at least 73 bytes; the guards reject
        /// only null, an empty array or a missing controller. Fields sit in two-byte slots starting
        /// at odd indexes (3–4, 5–6, …, 71–72). Two-byte values are big-endian, and single-byte
        /// values come from the second byte of their slot.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            if (controller == null)
                return;

            // BitConverter reads in host byte order, so on a little-endian host buffer[0] is the
            // low byte and data[3] ends up high. Example: data[3]=0x01, data[4]=0x2C gives 300,
            // shown as "30.0℃"; 0xFF, 0xF6 gives -10, shown as "-1.0℃".
            byte[] buffer = new byte[2];
            buffer[0] = data[4];
            buffer[1] = data[3];
            short sValue = BitConverter.ToInt16(buffer, 0);
            ushort usValue;
            string str;

            str = string.Format("{0:F1}℃", sValue * 0.1);  //온도
            UpdateTextBlock(txtSetupTemper, str);
            // An unsigned single byte times 0.1, so the shown range is 0.0–25.5; for example 15
            // becomes "1.5℃". The eight stage differences further down use the same scaling.
            str = string.Format("{0:F1}℃", data[6] * 0.1); //냉각허용차
            UpdateTextBlock(txtSetupCoolingTolerance, str);
            str = string.Format("{0:F1}℃", data[8] * 0.1); //가열허용차
            UpdateTextBlock(txtSetupHeatingTolerance, str);
            // Run type 0 shows the two tolerance setup buttons and hides the eight per-stage
            // buttons, and 1 does the reverse. Any other value only writes "Unknown" and leaves
            // the button visibility from the previous frame.
            if (data[10] == 0)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("standard")); //표준
                ShowControl(btnSetupCoolingTolerance, true);
                ShowControl(btnSetupHeatingTolerance, true);
                ShowControl(btnSetupCooling1Run, false);
                ShowControl(btnSetupCooling1Stop, false);
                ShowControl(btnSetupCooling2Run, false);
                ShowControl(btnSetupCooling2Stop, false);
                ShowControl(btnSetupHeating1Run, false);
                ShowControl(btnSetupHeating1Stop, false);
                ShowControl(btnSetupHeating2Run, false);
                ShowControl(btnSetupHeating2Stop, false);
            }
            else if (data[10] == 1)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("customizing"));  //사용자정의
                ShowControl(btnSetupCoolingTolerance, false);
                ShowControl(btnSetupHeatingTolerance, false);
                ShowControl(btnSetupCooling1Run, true);
                ShowControl(btnSetupCooling1Stop, true);
                ShowControl(btnSetupCooling2Run, true);
                ShowControl(btnSetupCooling2Stop, true);
                ShowControl(btnSetupHeating1Run, true);
                ShowControl(btnSetupHeating1Stop, true);
                ShowControl(btnSetupHeating2Run, true);
                ShowControl(btnSetupHeating2Stop, true);
            }
            else
                UpdateTextBlock(txtSetupRunType, "Unknown");
            // Zero shows the "unused" text. Any other value is shown as a count followed by the
            // "sec" resource text, so 30 becomes "30" plus that text.
            if (data[12] == 0) //정전복귀  0:사용안함
                UpdateTextBlock(txtSetupReturnPowerCut, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[12], Res2Str("sec"));
                UpdateTextBlock(txtSetupReturnPowerCut, str);
            }
            if (data[14] == 0) //정지지연  0:사용안함
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[14], Res2Str("sec"));
                UpdateTextBlock(txtSetupStopDelay, str);
            }
            if (data[16] == 0) //컴프알람  0:사용안함
                UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else
            {
                str = (data[16]).ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupCompAlarm, str);
            }
            // Same big-endian signed decode as the set temperature, taken from slot 17–18 and
            // shown in tenths.
            buffer[0] = data[18];
            buffer[1] = data[17];
            sValue = BitConverter.ToInt16(buffer, 0);
            str = string.Format("{0:F1}℃", (sValue) * 0.1); //고온긴급
            UpdateTextBlock(txtSetupHighTemperUrgent, str);  

            // Unlike the delays above, this one has no zero case and always shows a count with the
            // "sec" text.
            str = string.Format("{0}{1}", data[20], Res2Str("sec")); //원격지연
            UpdateTextBlock(txtSetupRemoteDelay, str);

            // 0 shows stop, 1 shows run, and any other byte shows "Unknown"; the second cooling
            // step follows the same rule.
            if (data[22] == 0) //냉각1스탭  0:정지, 1:운전
                UpdateTextBlock(txtSetupCoolingStep1, Res2Str("stop"));
            else if (data[22] == 1)
                UpdateTextBlock(txtSetupCoolingStep1, Res2Str("run"));
            else
                UpdateTextBlock(txtSetupCoolingStep1, "Unknown");
            if (data[24] == 0) //냉각2스탭  0:정지, 1:운전
                UpdateTextBlock(txtSetupCoolingStep2, Res2Str("stop"));
            else if (data[24] == 1)
                UpdateTextBlock(txtSetupCoolingStep2, Res2Str("run"));
            else
                UpdateTextBlock(txtSetupCoolingStep2, "Unknown");
            if (data[26] == 0) //가열스탭  0:사용안함
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
            str = (data[26]).ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, str);

            // The cast to sbyte makes bytes above 127 negative, so 0xF6 becomes -10 and shows
            // "-1.0℃"; the shown range is -12.8 to 12.7.
            sbyte sBValue = (sbyte)data[28];
            str = string.Format("{0:F1}℃", sBValue * 0.1); //온도보정
            UpdateTextBlock(txtSetupTemperCal, str);

            if (data[30] == 0) //냉각지연  0:미지연
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            str = string.Format("{0}{1}", data[30], Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, str);

            if (data[32] == 0) //가열지연   0:미지연
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            str = (data[32]).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, str);

            if (data[34] == 0) //펌프다운시간  0:사용안함
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            str = (data[34]).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, str);

            // 0 and 1 map to the two contact-type resource texts, and anything else shows
            // "Unknown"; the remote contact below follows the same rule.
            if (data[36] == 0) //압축기접점  0:A접점, 1:B접점
                UpdateTextBlock(txtSetupCompContactPoint, Res2Str("a_cp"));
            else if (data[36] == 1)
                UpdateTextBlock(txtSetupCompContactPoint, Res2Str("b_cp"));
            else
                UpdateTextBlock(txtSetupCompContactPoint, "Unknown");

            if (data[38] == 0) //원격접점  0:A접점, 1:B접점
                UpdateTextBlock(txtSetupRMContactPoint, Res2Str("a_cp"));
            else if (data[38] == 1)
                UpdateTextBlock(txtSetupRMContactPoint, Res2Str("b_cp"));
            else
                UpdateTextBlock(txtSetupRMContactPoint, "Unknown");

            // These eight differences are written on every frame, whatever the run type, even
            // while their setup buttons are hidden.
            str = string.Format("{0:F1}℃", data[40] * 0.1);  //냉각1운전차
            UpdateTextBlock(txtSetupCooling1Run, str);
            str = string.Format("{0:F1}℃", data[42] * 0.1);  //냉각1정지차
            UpdateTextBlock(txtSetupCooling1Stop, str);
            str = string.Format("{0:F1}℃", data[44] * 0.1);  //냉각2운전차
            UpdateTextBlock(txtSetupCooling2Run, str);
            str = string.Format("{0:F1}℃", data[46] * 0.1);  //냉각2정지차
            UpdateTextBlock(txtSetupCooling2Stop, str);
            str = string.Format("{0:F1}℃", data[48] * 0.1);  //가열1운전차
            UpdateTextBlock(txtSetupHeating1Run, str);
            str = string.Format("{0:F1}℃", data[50] * 0.1);  //가열1정지차
            UpdateTextBlock(txtSetupHeating1Stop, str);
            str = string.Format("{0:F1}℃", data[52] * 0.1);  //가열2운전차
            UpdateTextBlock(txtSetupHeating2Run, str);
            str = string.Format("{0:F1}℃", data[54] * 0.1);  //가열2정지차
            UpdateTextBlock(txtSetupHeating2Stop, str);
            // 0, 1 and 2 select constant-temperature, cooling and heating mode texts; any other
            // byte shows "Unknown".
            if (data[56] == 0) //동작모드  0:정온, 1:냉각, 2:가열
                UpdateTextBlock(txtSetupRunMode, Res2Str("constant_temp_mode"));
            else if (data[56] == 1)
                UpdateTextBlock(txtSetupRunMode, Res2Str("cooling_mode"));
            else if (data[56] == 2)
                UpdateTextBlock(txtSetupRunMode, Res2Str("heating_mode"));
            else
                UpdateTextBlock(txtSetupRunMode, "Unknown");

            // Accumulated counters are unsigned 16-bit big-endian values in the range 0–65535. For
            // example 0x00, 0x64 gives 100, shown followed by the "time" resource text.
            buffer[0] = data[58];
            buffer[1] = data[57];
            usValue = BitConverter.ToUInt16(buffer, 0);
            str = string.Format("{0}{1}", usValue, Res2Str("time")); //냉각1누적시간
            UpdateTextBlock(txtCooling1AccumTime, str);
            buffer[0] = data[60];
            buffer[1] = data[59];
            usValue = BitConverter.ToUInt16(buffer, 0);
            str = string.Format("{0}{1}", usValue, Res2Str("time")); //냉각2누적시간
            UpdateTextBlock(txtCooling2AccumTime, str);
            buffer[0] = data[62];
            buffer[1] = data[61];
            usValue = BitConverter.ToUInt16(buffer, 0);
            str = string.Format("{0}{1}", usValue, Res2Str("time")); //가열1누적시간
            UpdateTextBlock(txtHeating1AccumTime, str);
            buffer[0] = data[64];
            buffer[1] = data[63];
            usValue = BitConverter.ToUInt16(buffer, 0);
            str = string.Format("{0}{1}", usValue, Res2Str("time")); //가열2누적시간
            UpdateTextBlock(txtHeating2AccumTime, str);

            // data[66] is a bit field of running outputs. The whole byte goes to
            // SetImagePowerButton with 1, and each bit from 0x02 to 0x80 drives one system LED.
            // The animations further down are derived from the same byte.
            SetImagePowerButton(imgPower, data[66], 1);
            SetLEDForSystem(data[66], 0x02, imgSystemFan);
            SetLEDForSystem(data[66], 0x04, imgSystemComp1);
            SetLEDForSystem(data[66], 0x08, imgSystemSV1);
            SetLEDForSystem(data[66], 0x10, imgSystemComp2);
            SetLEDForSystem(data[66], 0x20, imgSystemSV2);
            SetLEDForSystem(data[66], 0x40, imgSystemHeater1);
            SetLEDForSystem(data[66], 0x80, imgSystemHeater2);

            // Eight warning LEDs come from the bits of data[68], and two more from bits 0x01 and
            // 0x02 of data[67]; other bits of data[67] are not read here.
            SetLEDForWarning(data[68], 0x01, imgWarnComp1);
            SetLEDForWarning(data[68], 0x02, imgWarnComp2);
            SetLEDForWarning(data[68], 0x04, imgWarnHeaterOverHeating);
            SetLEDForWarning(data[68], 0x08, imgWarnAirBlower);
            SetLEDForWarning(data[68], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[68], 0x20, imgWarnTemperSensor);
            SetLEDForWarning(data[68], 0x40, imgWarnComp1Gas);
            SetLEDForWarning(data[68], 0x80, imgWarnComp2Gas);
            SetLEDForWarning(data[67], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[67], 0x02, imgWarnReversePhase);

            // Tank temperature is a signed big-endian value in slot 71–72, in tenths. It feeds
            // both txtKeyValue1 and the chart.
            buffer[0] = data[72];
            buffer[1] = data[71];
            sValue = BitConverter.ToInt16(buffer, 0);

            double realtimeValue = (sValue) * 0.1; //탱크온도

            str = string.Format("{0:F1}℃", realtimeValue);  
            UpdateTextBlock(txtKeyValue1, str);

            // The animations have no bytes of their own and are derived from data[66]. Defrost
            // runs while either heater bit, 0x40 or 0x80, is set.
            if ((data[66] & 0x40) > 0 || (data[66] & 0x80) > 0) //제상 가동
                UpdateAnimation(ani, "Defrost", true);
            else 
                UpdateAnimation(ani, "Defrost", false);

            if ((data[66] & 0x08) > 0) //솔선기밸브1 가동
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[66] & 0x20) > 0) //솔선기밸브2 가동
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);


            // Bit 0x04 switches Compressor1 and Condensor1 together, and bit 0x10 does the same
            // for the second pair.
            if ((data[66] & 0x04) > 0) //압축기1, 팬1 가동
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else //압축기1, 팬1 정지
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            if ((data[66] & 0x10) > 0) //압축기2, 팬2 가동
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else //압축기2, 팬2 정지
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // Each pipe animates while its compressor or its solenoid valve bit is set. For
            // example data[66]=0x08 turns on SolenoidValve1 and Pipe1 while Compressor1 stays off.
            if ((data[66] & 0x04) > 0 || (data[66] & 0x08) > 0) //압축기1 or 솔선기밸브1 동작
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if ((data[66] & 0x10) > 0 || (data[66] & 0x20) > 0) //압축기2 or 솔선기밸브2 동작
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // Bit 0x02 is the same bit that lights imgSystemFan.
            if ((data[66] & 0x02) > 0) //송풍
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            
            // Runs last, after every text and indicator is updated, and queues the tank
            // temperature for the chart.
            UpdateRealtimeGraph(realtimeValue);
            
        }

        /// <summary>
        /// Matches UpdateRealtimeGraphCall's signature so that method can be handed to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);

        void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call on the plotter's dispatcher thread and returns without
            // waiting, so rtgraph_col1 is changed only on that thread. The point's timestamp is
            // taken when the queued call runs, not when the frame was decoded.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1});
        }


        /// <summary>
        /// Trims expired points from the front, rejects a point whose time does not advance, then
        /// appends. Any exception is written to the log and not rethrown, so a failed update only
        /// loses that point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime date = DateTime.Now;
            try
            {
                //Remove Old Items...
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col1[0];
                    // The window is RealtimeGraphWidth in minutes times 60; with a width of 5,
                    // items older than 300 seconds are dropped. The loop stops at the first item
                    // still inside the window, which is correct only because items are kept in
                    // time order.
                    if ((DateTime.Now - it.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the point when the clock has not moved past the last item, such as two
                    // calls in the same clock tick or a clock set back. This keeps Date strictly
                    // increasing, which the front trim relies on.
                    if (date <= it.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date, Rate = value1});
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_TCDDC201SepV22::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Passes the title, current text, unit, the number 200, a factor of 10 that pairs with
            // UpdateUI's ×0.1 display, the range text and bounds of 5 to 75 matching it. The setup
            // handlers below pass consecutive numbers from 200 through 226, one per setting.
            string strDesc = string.Format("{0} : 5.0~75.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, strDesc, 5, 75);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, strDesc, 0.5, 5);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, strDesc, 0.5, 5);
        }


        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            // Offers three choices, 0 to 2, and takes the current value from recent_data[3]. It
            // passes false where the other list handlers pass true.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("standard"));
            list.Add(1, Res2Str("customizing"));
            list.Add(2, Res2Str("heating"));

            SetupControllerListValue(Res2Str("operation_type"), controller.recent_data[3], 203, false, list);
        }


        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Range 1 to 250 seconds with factor 1. The trailing arguments pass true, 0, the
            // "unused" label and a flag that is true when recent_data[4] is 0, matching UpdateUI's
            // zero-as-unused display. Handlers 205, 206, 213, 214 and 215 repeat this with
            // recent_data indexes 5, 6, 13, 14 and 15.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 204, 1, strDesc, 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 205, 1, strDesc, 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[5] == 0));        
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 206, 1, strDesc, 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[6] == 0));        
        }



        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1.0~70.0℃", Res2Str("range"));
            // High-temperature alarm, remote delay and temperature correction go through
            // ParameterSetupControllerValue instead of SetupControllerValue. Here the factor is 10
            // for tenths, and the bounds are 1 to 70.
            ParameterSetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃", 207, 10, strDesc, 1, 70);
        }

        private void btnSetupRemoteDelay_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("sec"));
            // Factor 1 because this value is whole seconds; the bounds of 1 to 60 match the range
            // text.
            ParameterSetupControllerValue(Res2Str("remote_delay"), txtSetupRemoteDelay.Text, Res2Str("sec"), 208, 1, strDesc, 1, 60);
        }



        private void btnSetupCoolingStep1_Click(object sender, RoutedEventArgs e)
        {
            // Two choices, stop and run, with the current value from recent_data[9]; the second
            // cooling step uses recent_data[10].
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("stop"));
            list.Add(1, Res2Str("run"));

            SetupControllerListValue(Res2Str("cooling_1"), controller.recent_data[9], 209, true, list);
        }

        private void btnSetupCoolingStep2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("stop"));
            list.Add(1, Res2Str("run"));

            SetupControllerListValue(Res2Str("cooling_2"), controller.recent_data[10], 210, true, list);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Three choices: unused, step 1 and step 2, with the current value from
            // recent_data[11].
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[11], 211, true, list);
        }

        private void btnetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : -9.9.~9.9℃", Res2Str("range"));
            // Bounds from -9.9 to 9.9 with factor 10 match the signed single-byte tenths that
            // UpdateUI shows for this field.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 212, 10, strDesc, -9.9, 9.9);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 213, 1, strDesc, 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[13] == 0));        
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 214, 1, strDesc, 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[14] == 0));            
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 215, 1, strDesc, 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[15] == 0));              
        }

        private void btnSetupCompContactPoint_Click(object sender, RoutedEventArgs e)
        {
            // Two contact types, with the current value from recent_data[16]; the remote contact
            // handler uses recent_data[17] and number 217.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("a_cp"));
            list.Add(1, Res2Str("b_cp"));

            SetupControllerListValue(Res2Str("comp_cp"), controller.recent_data[16], 216, true, list);      
        }

        private void btnSetupRMContactPoint_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("a_cp"));
            list.Add(1, Res2Str("b_cp"));

            SetupControllerListValue(Res2Str("remote_cp"), controller.recent_data[17], 217, true, list);          
        }


        private void btnSetupCooling1Run_Click(object sender, RoutedEventArgs e)
        {
            // The eight stage-difference handlers share the 0.5 to 5.0 range and factor 10,
            // numbered 218 to 225 in cooling-1, cooling-2, heating-1, heating-2 run/stop order.
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling1_run"), txtSetupCooling1Run.Text, "℃", 218, 10, strDesc, 0.5, 5);
        }

        private void btnSetupCooling1Stop_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling1_stop"), txtSetupCooling1Stop.Text, "℃", 219, 10, strDesc, 0.5, 5);
        }

        private void btnSetupCooling2Run_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling2_run"), txtSetupCooling2Run.Text, "℃", 220, 10, strDesc, 0.5, 5);
        }

        private void btnSetupCooling2Stop_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling2_stop"), txtSetupCooling2Stop.Text, "℃", 221, 10, strDesc, 0.5, 5);
        }

        private void btnSetupHeating1Run_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating1_run"), txtSetupHeating1Run.Text, "℃", 222, 10, strDesc, 0.5, 5);
        }

        private void btnSetupHeating1Stop_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating1_stop"), txtSetupHeating1Stop.Text, "℃", 223, 10, strDesc, 0.5, 5);
        }

        private void btnSetupHeating2Run_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating2_run"), txtSetupHeating2Run.Text, "℃", 224, 10, strDesc, 0.5, 5);
        }

        private void btnSetupHeating2Stop_Click(object sender, RoutedEventArgs e)
        {
            string strDesc = string.Format("{0} : 0.5~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating2_stop"), txtSetupHeating2Stop.Text, "℃", 225, 10, strDesc, 0.5, 5);
        }

        private void btnSetupRunMode_Click(object sender, RoutedEventArgs e)
        {
            // Same three modes that UpdateUI maps from data[56], with the current value from
            // recent_data[26].
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("constant_temp_mode"));
            list.Add(1, Res2Str("cooling_mode"));
            list.Add(2, Res2Str("heating_mode"));

            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[26], 226, true, list);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only this handler checks for a missing controller, showing an error box instead of
            // dereferencing it.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Passes 231, the value of recent_data[31] widened to ushort, and the same trailing 1
            // that UpdateUI passes to SetImagePowerButton.
            SetupChangePowerValue(231, (ushort)controller.recent_data[31], 1);
        }

        public override void InitializeUI()
        {
            // Stops all animations and sets the power image with value 0 before blanking each
            // setup and counter text field.
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupHighTemperUrgent, "");
            UpdateTextBlock(txtSetupCoolingStep1, "");
            UpdateTextBlock(txtSetupCoolingStep2, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupRemoteDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupCompContactPoint, "");
            UpdateTextBlock(txtSetupRMContactPoint, "");
            UpdateTextBlock(txtSetupCooling1Run, "");
            UpdateTextBlock(txtSetupCooling1Stop, "");
            UpdateTextBlock(txtSetupCooling2Run, "");
            UpdateTextBlock(txtSetupCooling2Stop, "");
            UpdateTextBlock(txtSetupHeating1Run, "");
            UpdateTextBlock(txtSetupHeating1Stop, "");
            UpdateTextBlock(txtSetupHeating2Run, "");
            UpdateTextBlock(txtSetupHeating2Stop, "");
            UpdateTextBlock(txtSetupRunMode, "");
            UpdateTextBlock(txtSetupRunType, "");
            UpdateTextBlock(txtCooling1AccumTime, "");
            UpdateTextBlock(txtCooling2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");

            // A value of 0 with mask 0 means no tested bit is set, so every system and warning LED
            // is shown in its off state.
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemSV1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemSV2);
            SetLEDForSystem(0, 0, imgSystemHeater1);
            SetLEDForSystem(0, 0, imgSystemHeater2);
            SetLEDForSystem(0, 0, imgSystemFan);

            SetLEDForWarning(0, 0, imgWarnComp1);
            SetLEDForWarning(0, 0, imgWarnComp2);
            SetLEDForWarning(0, 0, imgWarnHeaterOverHeating);
            SetLEDForWarning(0, 0, imgWarnAirBlower);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
            SetLEDForWarning(0, 0, imgWarnTemperSensor);
            SetLEDForWarning(0, 0, imgWarnComp1Gas);
            SetLEDForWarning(0, 0, imgWarnComp2Gas);
            SetLEDForWarning(0, 0, imgWarnWaterLeak);
            SetLEDForWarning(0, 0, imgWarnReversePhase);

        }
    }
}
