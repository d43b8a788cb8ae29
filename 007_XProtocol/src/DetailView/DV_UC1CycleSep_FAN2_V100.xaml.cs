/*
 * Shows one refrigeration controller's settings, outputs and alarms from a raw status frame, and
 * lets the user change its parameters. UpdateUI decodes the frame into text blocks, LED images and
 * named animations. It then passes the inner temperature to UpdateRealtimeGraph, which queues
 * UpdateRealtimeGraphCall on the plotter's dispatcher to append to rtgraph_col1, the collection
 * the chart plots through the data source built in Init. Each setup handler sends one parameter id
 * from 200 to 218 and reads the current raw value from controller.recent_data at index id minus
 * 200. InitializeUI blanks every display back to its zero state.
 */
using Util;
using XControls;
using Facilities;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSep_FAN2_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSep_FAN2_V100 : BaseDetailView
    {
        /// <summary>
        /// Points for the temperature chart, oldest first. They are appended and trimmed only in
        /// UpdateRealtimeGraphCall, so the chart holds a sliding time window.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Leaves controller unset; the power and defrost image handlers check for that and show an
        /// error.
        /// </summary>
        public DV_UC1CycleSep_FAN2_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows controllerName in the header text block and keeps ctrl, whose recent_data array
        /// the setup handlers read.
        /// </summary>
        public DV_UC1CycleSep_FAN2_V100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Creates the single chart series over a new, empty rtgraph_col1: orange, line width 2,
        /// labelled with the temper resource. It then moves the legend to the right.
        /// </summary>
        private void Init()
        {
            Color[] arrTempColor = { Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), arrTempColor[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// X is each item's Date converted through dateAxis, so the axis shows times; Y is its
        /// Rate. The source wraps the collection passed in, so later changes to rtgraph_col1 feed
        /// the plotter.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Only null and empty frames are rejected. The code reads up to data[56], so any shorter
        /// frame throws IndexOutOfRangeException partway through, leaving later fields unchanged.
        /// Most settings are 16-bit values stored high byte first, with the high byte at the odd
        /// index starting from 3.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Reused two-byte buffer. The even index goes into tmpData[0] and the odd index into
            // tmpData[1], so on a little-endian host BitConverter reads the odd byte as the high
            // byte. Example: data[3]=0x00 and data[4]=0xFA give 250, shown as 25℃; data[3]=0xFF
            // and data[4]=0x38 give -200, shown as -20℃.
            byte[] tmpData = new byte[2];
            tmpData[0] = data[4];
            tmpData[1] = data[3];
            short tmpValue = BitConverter.ToInt16(tmpData, 0);
            ushort uValue;
            // Signed and scaled by 0.1 because the set temperature can be negative; the handler
            // for id 200 passes 10.0, the inverse of this factor.
            double rValue = tmpValue * 0.1;
            string rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, rStr);

            tmpData[0] = data[6];
            tmpData[1] = data[5];
            tmpValue = BitConverter.ToInt16(tmpData, 0);
            rValue = tmpValue * 0.1;
            rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, rStr);

            tmpData[0] = data[8];
            tmpData[1] = data[7];
            tmpValue = BitConverter.ToInt16(tmpData, 0);
            rValue = tmpValue * 0.1;
            rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, rStr);

            // Defrost cycle in whole hours; zero is shown as unused, the same case
            // btnSetupDefrostCycle_Click flags with recent_data[3] == 0.
            tmpData[0] = data[10];
            tmpData[1] = data[9];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            if (uValue == 0) rStr = Res2Str("unused");
            else rStr = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, rStr);

            tmpData[0] = data[12];
            tmpData[1] = data[11];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            rStr = uValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, rStr);

            // rStr is built first but shown only when the value is nonzero; zero shows unused
            // instead.
            tmpData[0] = data[14];
            tmpData[1] = data[13];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            rStr = uValue.ToString() + Res2Str("sec");
            if (uValue == 0) UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAirBlowDelay, rStr);

            tmpData[0] = data[16];
            tmpData[1] = data[15];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            rStr = uValue.ToString() + Res2Str("sec");
            if (uValue == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, rStr);

            // Limits are unsigned tenths, so the rValue <= 0 test only catches zero. Rounding to
            // two places removes the extra digits the 0.1 multiply can leave: 3 * 0.1 gives
            // 0.30000000000000004, which rounds to 0.3.
            tmpData[0] = data[18];
            tmpData[1] = data[17];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            rValue = uValue * 0.1;
            rValue = Math.Round(rValue, 2);
            if (rValue <= 0) rStr = Res2Str("unused");
            else rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper, rStr);

            tmpData[0] = data[20];
            tmpData[1] = data[19];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            rValue = uValue * 0.1;
            rValue = Math.Round(rValue, 2);
            if (rValue <= 0) rStr = Res2Str("unused");
            else rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemper, rStr);

            // Only codes 0, 1 and 2 have labels; any other code leaves the text block as it was.
            tmpData[0] = data[22];
            tmpData[1] = data[21];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            if (uValue == 0) UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (uValue == 1) UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if(uValue == 2) UpdateTextBlock(txtSetupDefrostType, Res2Str("comp_run_time"));

            // A single byte rather than a pair: zero is manual and anything else is auto.
            UpdateTextBlock(txtSetupAirBlowType, data[24] == 0 ? Res2Str("manual") : Res2Str("auto"));

            tmpData[0] = data[26];
            tmpData[1] = data[25];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            // Zero is shown as LP rather than as a time, matching the LP label passed in
            // btnSetupPumpDown_Click.
            UpdateTextBlock(txtSetupPumpDown, (uValue == 0 ? "LP" : uValue.ToString() + Res2Str("sec")));

            // Calibration offsets are one signed byte in tenths: 0xF6 casts to -10 and shows as
            // -1℃.
            sbyte stmpValue = (sbyte)data[28];
            rValue = stmpValue * 0.1;
            rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupInnerSensorTemperCal, rStr);

            tmpData[0] = data[30];
            tmpData[1] = data[29];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            if (uValue == 0) rStr = Res2Str("unused");
            else rStr = uValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, rStr);

            // One code covers both seconds and minutes. Values 1 to 59 are seconds; 60 and up are
            // minutes, computed as value minus 59, so 60 is 1 minute and 119 is 60 minutes.
            // btnSetupLP_Click builds its list with the same mapping.
            tmpData[0] = data[32];
            tmpData[1] = data[31];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            if (uValue == 0) rStr = Res2Str("unused");
            else if(uValue <= 59) rStr = (uValue).ToString() + Res2Str("sec");
            else rStr = (uValue - 59).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLP, rStr);

            tmpData[0] = data[34];
            tmpData[1] = data[33];
            uValue = BitConverter.ToUInt16(tmpData, 0);
            // Zero shows a fixed literal rather than the unused resource; nonzero shows the used
            // resource.
            UpdateTextBlock(txtSetupDefrostEndingUse, (uValue == 0 ? @"사용안함" : Res2Str("used")));

            tmpData[0] = data[36];
            tmpData[1] = data[35];
            tmpValue = BitConverter.ToInt16(tmpData, 0);
            rValue = tmpValue * 0.1;
            rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostEndingTemper, rStr);

            stmpValue = (sbyte)data[38];
            rValue = stmpValue * 0.1;
            rStr = rValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, rStr);

            // Both buttons take the whole output byte 40, distinguished by the last argument, 1
            // for power and 2 for forced defrost. The same 1 and 2 are sent for parameter 218 in
            // the image click handlers.
            SetImagePowerButton(imgPower, data[40], 1);
            SetImageDefrostButton(imgForcedDefrost, data[40], 2);

            // System LEDs mix two bytes. Byte 40 carries defrost 0x02, solenoid 0x04, compressor
            // 0x08, defrost heater 0x20 and room heater 0x40. Byte 54 carries remote stop 0x02 and
            // the two fans, 0x04 and 0x08.
            SetLEDForSystem(data[40], 0x02, imgSystemDefrost);
            SetLEDForSystem(data[40], 0x04, imgSystemSol);
            SetLEDForSystem(data[40], 0x08, imgSystemComp);
            SetLEDForSystem(data[54], 0x04, imgSystemFan);
            SetLEDForSystem(data[54], 0x08, imgSystemFan2);
            SetLEDForSystem(data[40], 0x20, imgSystemDefrostHeater);
            SetLEDForSystem(data[40], 0x40, imgSystemRoomHeater);
            SetLEDForSystem(data[54], 0x02, imgSystemRemoteStop);

            // The defrost animation runs while the defrost bit or either heater bit is set, so
            // heater-only operation also animates it.
            if ((data[40] & 0x02) > 0 || (data[40] & 0x20) > 0 || (data[40] & 0x40) > 0) UpdateAnimation(ani, @"Defrost", true);
            else UpdateAnimation(ani, @"Defrost", false);

            if ((data[40] & 0x04) > 0) UpdateAnimation(ani, @"SolenoidValve", true);
            else UpdateAnimation(ani, @"SolenoidValve", false);

            // Compressor and condenser animations both follow the compressor bit 0x08.
            if ((data[40] & 0x08) > 0)
            {
                UpdateAnimation(ani, @"Compressor", true);
                UpdateAnimation(ani, @"Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, @"Compressor", false);
                UpdateAnimation(ani, @"Condensor", false);
            }

            // The pipe animation runs when either the solenoid valve or the compressor is on.
            if ((data[40] & 0x04) > 0 || (data[40] & 0x08) > 0) UpdateAnimation(ani, @"Pipe", true);
            else UpdateAnimation(ani, @"Pipe", false);

            // Evaporator animations follow the fan bits in byte 54, the same bits as imgSystemFan
            // and imgSystemFan2.
            if ((data[54] & 0x04) > 0) UpdateAnimation(ani, @"Evaporator", true);
            else UpdateAnimation(ani, @"Evaporator", false);

            // Alarm animations take their bits from warning byte 42: 0x02 for the first
            // evaporator, matching imgWarnFan, and 0x08 for the second, matching imgWarnFan2.
            if ((data[42] & 0x02) > 0) UpdateAnimation(ani, @"EvaporatorAlarm", true);
            else UpdateAnimation(ani, @"EvaporatorAlarm", false);

            if ((data[54] & 0x08) > 0) UpdateAnimation(ani, @"Evaporator2", true);
            else UpdateAnimation(ani, @"Evaporator2", false);

            if ((data[42] & 0x08) > 0) UpdateAnimation(ani, @"Evaporator2Alarm", true);
            else UpdateAnimation(ani, @"Evaporator2Alarm", false);

            // Byte 42 uses all eight bits; byte 41 uses 0x01 to 0x08 and 0x20. Door open is
            // decided from the whole of byte 56.
            SetLEDForWarning(data[42], 0x01, imgWarnInnerSensor);
            SetLEDForWarning(data[42], 0x02, imgWarnFan);
            SetLEDForWarning(data[42], 0x04, imgWarnComp);
            SetLEDForWarning(data[42], 0x08, imgWarnFan2);
            SetLEDForWarning(data[42], 0x10, imgWarnDefrostHeater);
            SetLEDForWarning(data[42], 0x20, imgWarnLP);
            SetLEDForWarning(data[42], 0x40, imgWarnLowTemper);
            SetLEDForWarning(data[42], 0x80, imgWarnHighTemper);
            SetLEDForWarning(data[41], 0x01, imgWarnDefrostSensor);
            SetLEDForWarning(data[41], 0x02, imgWarnLPUnstable);
            SetLEDForWarning(data[41], 0x04, imgWarnHP);
            SetLEDForWarning(data[41], 0x08, imgWarnOP);
            SetLEDForWarning(data[41], 0x20, imgWarnINT);
            SetLEDDoorOpen(data[56], imgWarnDoorOpen);

            // Current inner temperature in signed tenths, formatted to one decimal. The same value
            // is kept in innerValue, so the chart and the text show one reading.
            tmpData[0] = data[44];
            tmpData[1] = data[43];
            tmpValue = BitConverter.ToInt16(tmpData, 0);
            double innerValue;
            rValue = tmpValue * 0.1;
            innerValue = rValue;
            rStr = String.Format("{0:F1}℃", rValue);
            UpdateTextBlock(curInnerTemper, rStr);

            tmpData[0] = data[46];
            tmpData[1] = data[45];
            tmpValue = BitConverter.ToInt16(tmpData, 0);
            rValue = tmpValue * 0.1;
            rStr = String.Format("{0:F1}℃", rValue);
            UpdateTextBlock(curDefrostTemper, rStr);

            // While defrost bit 0x02 is set, the message shows minutes left until defrost ends,
            // from byte 52. Otherwise it shows hours and minutes until the next defrost, from
            // bytes 48 and 50. Each count is a single unsigned byte.
            if ((data[40] & 0x02) > 0)
            {
                UpdateTextBlock(txtDefrostingTime, String.Format("제상종료까지 {0}분 남음", data[(52)]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, String.Format("제상시작까지 {0}시간 {1}분 남음", data[48], data[50]));
            }

            // This is the last step, so the chart gets a point only when the whole frame decoded
            // without throwing.
            UpdateRealtimeGraph(innerValue);
        }

        /// <summary>
        /// Signature used to pass one double through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Queues the append on the plotter's dispatcher and returns at once. As a result,
        /// rtgraph_col1 is changed only on that dispatcher's thread, whatever thread calls
        /// UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // Taken once when the queued call runs; it is both the new point's time and the value
            // compared with the last point.
            DateTime now = DateTime.Now;

            try
            {
                RealtimeGraphItem data;
                // Drops points from the front while they are older than RealtimeGraphWidth
                // minutes. Points are appended in increasing time, so stopping at the first recent
                // one is enough. Example: a width of 10 keeps 600 seconds, so a point 601 seconds
                // old is removed.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        data = rtgraph_col1[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Skips the sample when its time is not later than the last point's. This keeps
                // Date strictly increasing for the trim loop and the X axis.
                if (rtgraph_col1.Count > 0)
                {
                    data = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= data.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception e)
            {
                // Exceptions are logged with the stack trace and not rethrown, so a failed update
                // loses only that one point.
                Util.Logging.PrintLog("DV_UC1CycleSep_FAN2_V100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Passes the current text, id 200, the factor 10.0 matching UpdateUI's 0.1 scale, and
            // the limits -45 and 80.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10.0, "범위:-45~80℃", -45.0, 80.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", (ushort)201, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The last argument tells whether recent_data[2], the stored raw value for id 202, is
            // zero. Each handler reads recent_data at its id minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", (ushort)202, 10.0, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Whole hours with factor 1.0; the zero flag comes from recent_data[3], matching the
            // unused text UpdateUI shows for zero.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)203, 1.0, "범위:1~24시간", 1.0, 24.0, false, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)204, 1.0, "범위:1~59분", 1.0, 59.0);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Seconds with factor 1.0; recent_data[5] == 0 marks the case UpdateUI shows as
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelay.Text, Res2Str("sec"), (ushort)205, 1.0, "범위:1~240초", 1.0, 240.0, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)206, 1.0, "범위:1~240초", 1.0, 240.0, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The low and high limit handlers pass true where the tolerance, cycle and delay
            // handlers pass false.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)207, 10.0, "범위:0.1~80.0℃", 0.1, 80.0, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", (ushort)208, 10.0, "범위:0.1~80.0℃", 0.1, 80.0, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Offers the same three codes and labels that UpdateUI decodes, starting from the raw
            // value in recent_data[9].
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("comp_run_time"));
            
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], (ushort)209, true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            // Codes 0 and 1 match UpdateUI, which shows any nonzero byte as auto.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], (ushort)210, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Passes LP as the label for 0, matching what UpdateUI shows for a zero pump-down
            // value.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)211, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, "LP", (controller.recent_data[11] == 0));
        }

        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibrations go through ParameterSetupControllerValue rather than
            // SetupControllerValue, with factor 10.0 and limits -9.9 and 9.9.
            ParameterSetupControllerValue(Res2Str("sensor_cal"), txtSetupInnerSensorTemperCal.Text, "℃", (ushort)212, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"), (ushort)213, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), (controller.recent_data[13] == 0));
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // List entries are 0 for unused, then codes 60 to 119 labelled 1 to 60 minutes.
            // Seconds from 1 to 59 are entered numerically within the range passed below.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));

            for (int ix = 0; ix < 60; ix++)
            {
                items.Add(ix + 60, $"{ix + 1}분");
            }

            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec"), (ushort)214, 1, @"범위:1~59초", 1, 59, true, items, controller.recent_data[14]);
        }

        private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Uses a fixed literal title rather than a resource, with codes 0 and 1 and the raw
            // value in recent_data[15].
            SetupControllerListValue(@"제상마감온도사용",controller.recent_data[15], (ushort)215, true, items);
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            // Factor 10.0 matches the signed tenths UpdateUI decodes from bytes 35 and 36.
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃", (ushort)216, 10.0, "범위:-45~80℃", -45.0, 80.0);
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃", (ushort)217, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Guards the recent_data read below.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Power and forced defrost both write parameter 218 from the current raw
            // recent_data[18], with 1 for power.
            SetupChangePowerValue((ushort)218, (ushort)controller.recent_data[18], (ushort)1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same parameter 218 and raw value as the power image, with 2 selecting defrost.
            SetupChangeDefrostValue((ushort)218, (ushort)controller.recent_data[18], (byte)2);
        }

        /// <summary>
        /// Returns the view to a no-data state: animations stop, buttons and LEDs are set to zero,
        /// and all texts are blanked. The warning LEDs are also cleared through SetLEDForSystem
        /// with no bit set.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemFan2);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemRoomHeater);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            SetLEDForSystem(0, 0, imgWarnInnerSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnFan2);
            SetLEDForSystem(0, 0, imgWarnDefrostHeater);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);

            SetLEDForSystem(0, 0, imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnDoorOpen);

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
    }
}
