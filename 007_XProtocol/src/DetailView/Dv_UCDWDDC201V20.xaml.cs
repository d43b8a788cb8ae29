/*
 * Detail view for a controller with defrost control. UpdateUI decodes a status frame into several
 * things: setup texts, system and warning LEDs, equipment animations, a clock text and two
 * temperature traces. Word n of the frame is big-endian at data[3+2n] and data[4+2n] and is edited
 * through address 200+n. Several click handlers read that word's current value back from
 * controller.recent_data[n]. Temperature samples reach the plot through the dispatcher and two
 * time-windowed collections. While the schedule dialog is open, each frame also refreshes it, and
 * slot edits from it are written to addresses 234 to 242.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XControls;
using Common;
using Facilities;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Microsoft.Research.DynamicDataDisplay.Charts;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWDDC201V20.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWDDC201V20 : BaseDetailView
    {
        /// <summary>
        /// Sample history for the measured-temperature trace. UpdateUI fills it through
        /// UpdateRealtimeGraphCall, which trims and appends it in step with rtgraph_col2. The plot
        /// reads it through the data source built in Init.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Non-null only while the dialog opened by imgSetupDefrostSchedule_MouseUp is showing.
        /// UpdateUI checks it to decide whether to push clock and schedule values into the chart.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        public DV_UCDWDDC201V20()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Stores the controller before Init so later handlers can address it, and writes the given
        /// name into the header text.
        /// </summary>
        public DV_UCDWDDC201V20(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
        /// <summary>
        /// Builds two plot lines, orange for the measured temperature and green for the defrost
        /// sensor. The collections must exist before AddLineGraph because each data source wraps
        /// the collection object, so replacing a field later would leave the plot on the old
        /// collection.
        /// </summary>
        void Init()
        {
            Color[] plotColor = { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), plotColor[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), plotColor[1], 2, Res2Str("defrost_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps the collection itself, not a copy, so the graph is fed by the same collections
        /// UpdateRealtimeGraphCall edits. X comes from each item's Date converted through dateAxis,
        /// and Y from Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(ci => ci.Rate);
            return graph;
        }        

        /// <summary>
        /// Only null and empty input are rejected. The highest byte read is data[70], or data[88]
        /// while the schedule dialog is open. Each word is rebuilt by placing the later frame byte
        /// in buffer[0] and the earlier one in buffer[1]; on a little-endian host, BitConverter
        /// then reads the frame as big-endian.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] buffer = new byte[2];
            // Word 0 is the signed set temperature in tenths. For example, bytes FF 38 give 0xFF38
            // = -200, shown as -20℃ in both the overview and the setup list.
            buffer[0] = data[4]; buffer[1] = data[3];
            Int16 temp16 = BitConverter.ToInt16(buffer, 0);
            double dTemperSetValue = temp16 * 0.1;
            String str = dTemperSetValue.ToString() + "℃";

            UpdateTextBlock(setupTemper, str);
            UpdateTextBlock(txtSetupTemper, str);

            // Words 1 and 2 are unsigned tolerances in tenths, so a raw 15 shows as 1.5℃.
            buffer[0] = data[6]; buffer[1] = data[5];
            UInt16 utemp16 = BitConverter.ToUInt16(buffer, 0);
            dTemperSetValue = utemp16 * 0.1;
            str = dTemperSetValue.ToString() + "℃";

            UpdateTextBlock(txtSetupCoolingTolerance, str);

            buffer[0] = data[8]; buffer[1] = data[7];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            dTemperSetValue = utemp16 * 0.1;
            str = dTemperSetValue.ToString() + "℃";

            UpdateTextBlock(txtSetupHeatingTolerance, str);

            // Words 3 and 4 are a plain count and minutes, with no scaling.
            buffer[0] = data[10]; buffer[1] = data[9];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            str = utemp16.ToString() + Res2Str("times");

            UpdateTextBlock(txtSetupDefrostCount, str);

            buffer[0] = data[12]; buffer[1] = data[11];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            str = utemp16.ToString() + Res2Str("minute");

            UpdateTextBlock(txtSetupDefrostTime, str);

            // Words 5 and 6 show 0 as "unused", the same special value their click handlers offer.
            buffer[0] = data[14]; buffer[1] = data[13];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 == 0) str = Res2Str("unused");
            else str = utemp16.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupAirBlowDelay, str);

            buffer[0] = data[16]; buffer[1] = data[15];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 == 0) str = Res2Str("unused");
            else str = utemp16.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingDelay, str);

            // Words 7 and 8: 19 * 0.1 is slightly above 1.9 as a double, and rounding brings it
            // back so a raw 19 or less reads "unused". A raw 20 shows 2℃. The click handlers use
            // 19 as the matching "unused" value.
            buffer[0] = data[18]; buffer[1] = data[17];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            double dTolerance = utemp16 * 0.1;
            dTolerance = Math.Round(dTolerance, 2);

            if (dTolerance <= 1.9) str = Res2Str("unused");
            else str = dTolerance.ToString() + "℃";

            UpdateTextBlock(txtSetupLowTemper, str);

            buffer[0] = data[20]; buffer[1] = data[19];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            dTolerance = utemp16 * 0.1;
            dTolerance = Math.Round(dTolerance, 2);

            if (dTolerance <= 1.9) str = Res2Str("unused");
            else str = dTolerance.ToString() + "℃";

            UpdateTextBlock(txtSetupHiTemper, str);

            // Word 9 selects the defrost method, and any value outside 0 to 2 shows a fixed
            // "Unknown".
            buffer[0] = data[22]; buffer[1] = data[21];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            switch (utemp16)
            {
                case 0: str = Res2Str("natural"); break;
                case 1: str = Res2Str("heater"); break;
                case 2: str = Res2Str("water_defrosting"); break;
                default: str = "Unknown"; break;
            }

            UpdateTextBlock(txtSetupDefrostType, str);

            // Word 10: 0 is manual and any other value is auto.
            buffer[0] = data[24]; buffer[1] = data[23];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 == 0) str = Res2Str("manual");
            else str = Res2Str("auto");

            UpdateTextBlock(txtSetupAirBlowType, str);

            // Word 11, pump-down: 1 to 59 are seconds and 60 and above are minutes counted from
            // 60, so 60 gives 1 minute and 75 gives 16. For 0 the text is "unused" or "LP",
            // depending on data[30], the low byte of word 13.
            buffer[0] = data[26]; buffer[1] = data[25];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 >= 60)
            {
                utemp16 = Convert.ToUInt16(utemp16 - 59);
                str = utemp16.ToString() + Res2Str("minute");
            }
            else if (utemp16 >= 1)
                str = utemp16.ToString() + Res2Str("sec");
            else
            {
                if (data[30] == 0) str = Res2Str("unused");
                else str = "LP";
            }

            UpdateTextBlock(txtSetupPumpDown, str);

            // Word 12, the inner sensor calibration, uses only its low byte as a signed 8-bit
            // value in tenths. For example, 0xFB is -5, shown as -0.5℃.
            buffer[0] = data[28];
            buffer[1] = data[27];
            sbyte stemp8 = (sbyte)data[28];
            dTemperSetValue = stemp8 * 0.1;
            str = dTemperSetValue.ToString() + "℃";

            UpdateTextBlock(txtSetupInnerSensorTemperCal, str);

            // Word 13 uses the same seconds/minutes split as pump-down but has no zero case. A raw
            // 0 shows 0 seconds and 61 shows 2 minutes.
            buffer[0] = data[30];
            buffer[1] = data[29];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 <= 59) str = utemp16.ToString() + Res2Str("sec");
            else
            {
                utemp16 = Convert.ToUInt16(utemp16 - 59);
                str = utemp16.ToString() + Res2Str("minute");
            }

            UpdateTextBlock(txtSetupLP, str);

            // Words 14 and 15 show 0 as "unused", otherwise seconds.
            buffer[0] = data[32]; buffer[1] = data[31];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 == 0) str = Res2Str("unused");
            else str = utemp16.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupPumpDelay, str);

            buffer[0] = data[34]; buffer[1] = data[33];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 == 0) str = Res2Str("unused");
            else str = utemp16.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupFuzzyDelay, str);

            // Word 16 is an on/off flag. The value left in utemp16 also decides below whether the
            // defrost end rows and their two buttons are shown.
            buffer[0] = data[36]; buffer[1] = data[35];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            if (utemp16 == 0) str = Res2Str("unused");
            else str = Res2Str("used"); 

            UpdateTextBlock(txtSetupDefrostEndingRun, str);

            if (utemp16 > 0)
            {
                ShowMainValuePanel(true);
                ShowControl(btnSetupDefrostSensorTemperCal, true);
                ShowControl(btnSetupDefrostEndingTemper, true);
            }
            else
            {
                ShowMainValuePanel(false);
                ShowControl(btnSetupDefrostSensorTemperCal, false);
                ShowControl(btnSetupDefrostEndingTemper, false);
            }

            // Word 17 is the signed defrost end temperature in tenths, shown both in the setup
            // list and on the main panel.
            buffer[0] = data[38]; buffer[1] = data[37];
            temp16 = BitConverter.ToInt16(buffer, 0);
            dTemperSetValue = temp16 * 0.1;
            str = dTemperSetValue.ToString() + "℃";

            UpdateTextBlock(txtSetupDefrostEndingTemper, str);
            UpdateTextBlock(setupDefrostEndingTemper, str);

            // Word 18, the defrost sensor calibration, is decoded like word 12, from its low byte
            // only.
            buffer[0] = data[40]; buffer[1] = data[39];
            stemp8 = (sbyte)data[40];
            dTemperSetValue = stemp8 * 0.1;
            str = dTemperSetValue.ToString() + "℃";

            UpdateTextBlock(txtSetupDefrostSensorTemperCal, str);

            // data[42], the low byte of word 19, carries run states as bits: 1 power, 2 defrost, 4
            // fan, 8 solenoid, 16 and 32 the two compressors, 64 DH, 128 defrost water pump. In
            // data[41], bit 1 is heater 1. The remote-stop LED uses bit 32 of both data[52] and
            // data[58].
            SetImagePowerButton(imgPower, (byte)data[42], 1);
            SetImageDefrostButton(imgDefrost, (byte)data[42], 2);
            SetLEDForSystem((byte)data[42], 2, imgSystemDefrost);
            SetLEDForSystem((byte)data[42], 4, imgSystemFan);
            SetLEDForSystem((byte)data[42], 8, imgSystemSol);
            SetLEDForSystem((byte)data[42], 16, imgSystemComp1);
            SetLEDForSystem((byte)data[42], 32, imgSystemComp2);
            SetLEDForSystem((byte)data[42], 64, imgSystemDH);
            SetLEDForSystem((byte)data[42], 128, imgSystemDefrostWaterPump);
            SetLEDForSystem((byte)data[41], 1, imgSystemHeater1);
            SetLEDForRemoteStop4((byte)data[52], 32, (byte)data[58], 32, imgSystemRemoteStop);

            // Animations follow the same bits. Compressor and condenser run if either compressor
            // bit is set, and the pipe runs if the solenoid or either compressor is on. For
            // example, data[42] = 0x08 animates only the solenoid valve and the pipe.
            if ((data[42] & 2) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[42] & 4) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[42] & 8) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[42] & 16) > 0 || (data[42] & 32) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if ((data[42] & 8) > 0 || (data[42] & 16) > 0 || (data[42] & 32) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // Warning flags: data[44] holds eight and data[43] holds three in its low bits.
            SetLEDForWarning((byte)data[44], 1, imgWarnTemperSensor);
            SetLEDForWarning((byte)data[44], 2, imgWarnFan);
            SetLEDForWarning((byte)data[44], 4, imgWarnComp);
            SetLEDForWarning((byte)data[44], 8, imgWarnReverse);
            SetLEDForWarning((byte)data[44], 16, imgWarnDefrostWaterPump);
            SetLEDForWarning((byte)data[44], 32, imgWarnLP);
            SetLEDForWarning((byte)data[44], 64, imgWarnLowTemper);
            SetLEDForWarning((byte)data[44], 128, imgWarnHiTemper);
            
            SetLEDForWarning((byte)data[43], 1, imgWarnDefrostSensor);
            SetLEDForWarning((byte)data[43], 2, imgWarnLPUnstabled);
            SetLEDForWarning((byte)data[43], 4, imgWarnHP);

            // The two measured temperatures are kept as doubles for the graph call at the end.
            // Each is signed tenths formatted to one decimal, so a raw 0 shows 0.0℃.
            double dTemper1 = 0, dTemper2 = 0;

            buffer[0] = data[46]; buffer[1] = data[45];
            temp16 = BitConverter.ToInt16(buffer, 0);
            dTemper1 = temp16 * 0.1;
            str =  String.Format("{0:F1}℃", dTemper1);

            UpdateTextBlock(curTemper, str);

            buffer[0] = data[48]; buffer[1] = data[47];
            temp16 = BitConverter.ToInt16(buffer, 0);
            dTemper2 = temp16 * 0.1;
            str = String.Format("{0:F1}℃", dTemper2);

            UpdateTextBlock(curDefrostSensorTemper, str);

            // Word 23, at data[49..50], is shown as seconds with no zero case.
            buffer[0] = data[50]; buffer[1] = data[49];
            utemp16 = BitConverter.ToUInt16(buffer, 0);            
            str = utemp16.ToString() + Res2Str("sec");

            UpdateTextBlock(txtCompWarning, str);

            // Controller clock as year, month, day, hour, minute and second from the words at
            // data[59..70]. The year word is stored as an offset that gets 2000 added.
            ushort[] currentDate = new ushort[6];
            buffer[0] = data[54]; buffer[1] = data[53];
            currentDate[0] = BitConverter.ToUInt16(buffer, 0);
            buffer[0] = data[60]; buffer[1] = data[59];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            currentDate[0] = Convert.ToUInt16(utemp16 + 2000);
            buffer[0] = data[62]; buffer[1] = data[61];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            currentDate[1] = utemp16;
            buffer[0] = data[64]; buffer[1] = data[63];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            currentDate[2] = utemp16;
            buffer[0] = data[66]; buffer[1] = data[65];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            currentDate[3] = utemp16;
            buffer[0] = data[68]; buffer[1] = data[67];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            currentDate[4] = utemp16;
            buffer[0] = data[70]; buffer[1] = data[69];
            utemp16 = BitConverter.ToUInt16(buffer, 0);
            currentDate[5] = utemp16;

            // While the dialog is open, the chart's current time takes the low bytes of the hour
            // and minute words. Slots 1 to 9 take hour and minute byte pairs from data[71..88].
            // Every slot is also passed data[12], the low byte of the defrost time word.
            if(defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[66], data[68]);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[71], data[72], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[73], data[74], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[75], data[76], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[77], data[78], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[79], data[80], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[81], data[82], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[83], data[84], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[85], data[86], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[87], data[88], (ushort)data[12]);
            }

            // Each field is zero-padded, to four digits for the year and two for the rest.
            str = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", currentDate[0], currentDate[1],
                currentDate[2], currentDate[3], currentDate[4], currentDate[5]);

            UpdateTextBlock(txtDefrostExtraCurTime, str);

            // Queued last, so the graph receives the same values just shown in curTemper and
            // curDefrostSensorTemper.
            UpdateRealtimeGraph(dTemper1, dTemper2);
        }
        /// <summary>
        /// Always queued with BeginInvoke, even when already on the UI thread. The collections are
        /// therefore touched only from the plot's dispatcher, and UpdateUI does not wait for the
        /// append.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }
        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Trims both traces to the configured window, then appends one sample with the same
        /// timestamp to each. Any exception is logged rather than thrown to the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dtNow = DateTime.Now;

            try
            {
                // Items are appended in time order, so the oldest is at index 0 and removal stops
                // at the first item inside the window. RealtimeGraphWidth is compared after
                // multiplying by 60, so a width of 10 keeps the last 600 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                // A sample whose time is not later than the last one in rtgraph_col1 is dropped
                // from both traces. This keeps X values rising and the two collections the same
                // length.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem dbitem = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (dtNow <= dbitem.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = dtNow,
                    Rate = value1
                });
                rtgraph_col2.Add(new RealtimeGraphItem
                {
                    Date = dtNow,
                    Rate = value2
                });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UCDWDDC201V20::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }

        }        

        /// <summary>
        /// Shows or hides the defrost end temperature row and the defrost sensor row. Each row is
        /// set directly when the caller is on its dispatcher, otherwise the change is queued.
        /// </summary>
        private void ShowMainValuePanel(bool bShow)
        {
            if (DefrostEndingSetupTemper.CheckAccess())
                ShowDefrostEndingSetupTemperCall(bShow);
            else
                DefrostEndingSetupTemper.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowDefrostEndingSetupTemperCall), bShow);

            if (DefrostSensorTemper.CheckAccess())
                ShowDefrostSensorTemperCall(bShow);
            else
                DefrostSensorTemper.Dispatcher.BeginInvoke(new ShowDefrostSensorTemperDelegate(ShowDefrostSensorTemperCall), bShow);
        }
        /// <summary>
        /// Height 45 shows the row and 0 collapses it while it stays in the grid.
        /// </summary>
        private void ShowDefrostEndingSetupTemperCall(bool bShow)
        {
            if (bShow)
                DefrostEndingSetupTemper.Height = new GridLength(45);
            else
                DefrostEndingSetupTemper.Height = new GridLength(0);
        }
        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }
        delegate void ResizeMainValuePanelDelegate(bool bShow);
        /// <summary>
        /// Delegate types ShowMainValuePanel uses to queue its row updates.
        /// </summary>
        delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        delegate void ShowDefrostSensorTemperDelegate(bool bShow);

        /// <summary>
        /// Each setup handler passes a base helper a title, the current text, a unit, address
        /// 200+n, a scale, a range text and limits. Scale 10 pairs with the tenths UpdateUI uses,
        /// so -45 to 80 here are degrees for the signed word 0.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:-45~80℃", Res2Str("range"));

            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                200, 10, sRange, -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃",
                201, 10, sRange, 0.2, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃",
                202, 10, sRange, 0.2, 9.9);
        }

        /// <summary>
        /// Counts and minutes use scale 1, matching the unscaled words 3 and 4.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:0~9{1}", Res2Str("range"), Res2Str("times"));
            SetupControllerValue(Res2Str("defrost_times"), txtSetupDefrostCount.Text, Res2Str("times"),
                203, 1, sRange, 0, 9);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:0~99{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"),
                204, 1, sRange, 0, 99);
        }

        /// <summary>
        /// The extra arguments name one special value, 0 shown as "unused", and say whether
        /// recent_data[5] currently holds it.
        /// </summary>
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirBlowDelay.Text, Res2Str("sec"),
                205, 1, sRange, 1, 240,
                false, 0, Res2Str("unused"), (controller.recent_data[5] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                206, 1, sRange, 1, 360,
                false, 0, Res2Str("unused"), (controller.recent_data[6] == 0));
        }

        /// <summary>
        /// Here the special value is 19 at scale 10, the raw value UpdateUI shows as "unused" for
        /// words 7 and 8.
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:2.0~30.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃",
                207, 10, sRange, 2, 30, 
                true, 19, Res2Str("unused"), (controller.recent_data[7] == 19));
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:2.0~30.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃",
                208, 10, sRange, 2, 30,
                true, 19, Res2Str("unused"), (controller.recent_data[8] == 19));
        }

        /// <summary>
        /// Keys 0 to 2 match the names UpdateUI gives word 9, and the current value comes from
        /// recent_data[9].
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("water_defrosting"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209, true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 210, true, items);
        }
        /// <summary>
        /// Named values for word 11. Key 0 reads "unused" or "LP" depending on word 13, and keys 60
        /// to 119 read 1 to 60 minutes, the same mapping UpdateUI decodes. Values 1 to 59 stay
        /// numeric seconds within the limits.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

            if (controller.recent_data[13] == 0) items.Add(0, Res2Str("unused"));
            else items.Add(0, "LP");
    
            for(int i=0; i<60; i++)
            {
                items.Add(i + 60, String.Format("{0}{1}", i + 1, Res2Str("minute")));
            }

            String sRange = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 211, 1, sRange, 
                1, 59, 
                true, items, (ushort)controller.recent_data[11]);
        }        

        /// <summary>
        /// Calibration and defrost end temperature go through ParameterSetupControllerValue
        /// instead, with scale 10 and signed limits.
        /// </summary>
        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:-5.0~5.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("indoor_temp_cal"), 
                txtSetupInnerSensorTemperCal.Text, "℃", 212, 10, sRange, -5, 5);
        }
        /// <summary>
        /// Word 13 gets the same minute keys as pump-down but no key 0 entry, and the lower limit
        /// passed is 0 rather than 1.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            for (int i = 0; i < 60; i++)
            {
                items.Add(i + 60, String.Format("{0}{1}", i + 1, Res2Str("minute")));
            }
            String sRange = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec"), 213, 1, sRange, 
                0, 59, 
                true, items, (ushort)controller.recent_data[13]);
        }        
        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupPumpDelay.Text, Res2Str("sec"),
                214, 1, sRange, 1, 999,
                false, 0, Res2Str("unused"), (controller.recent_data[14] == 0));
        }
        private void btnSetupFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), txtSetupFuzzyDelay.Text, Res2Str("sec"),
                215, 1, sRange, 1, 999,
                false, 0, Res2Str("unused"), (controller.recent_data[15] == 0));
        }
        /// <summary>
        /// A 0/1 list for word 16. UpdateUI shows the defrost end rows and buttons only while that
        /// word is nonzero.
        /// </summary>
        private void btnSetupDefrostEndingRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_defrost_end_run"), controller.recent_data[16], 216, true, items);
        }
        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:-45~70℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), 
                txtSetupDefrostEndingTemper.Text, "℃", 217, 10, sRange, -45, 70);
        }
        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            String sRange = String.Format("{0}:-5.0~5.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), 
                txtSetupDefrostSensorTemperCal.Text, "℃", 218, 10, sRange, -5, 5);
        }

        /// <summary>
        /// A new schedule dialog is made per click, tagged with this controller's converter ID, ID
        /// and name, and its slot edits are routed to ChangeDefrostTime. ShowDialog returns only
        /// when the dialog closes, and clearing the field afterwards stops UpdateUI from feeding
        /// the closed chart.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }
        /// <summary>
        /// Unpacks the dialog's message. Bytes 0-1 are the converter ID in host byte order, then
        /// controller ID, equipment number, slot number, hour and minute. Only the last three
        /// change what is written.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule slot, mapping slot 1 to 9 to address 234 to 242; any other count
        /// leaves addr at 0. The value puts the hour in the high byte and the minute in the low
        /// byte, so hour 6, minute 30 gives 0x061E = 1566. The formatted text goes along with the
        /// value, and nothing is sent when controller is null.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 addr = 0;

                    switch (count)
                    {
                        case 1: addr = 234; break;
                        case 2: addr = 235; break;
                        case 3: addr = 236; break;
                        case 4: addr = 237; break;
                        case 5: addr = 238; break;
                        case 6: addr = 239; break;
                        case 7: addr = 240; break;
                        case 8: addr = 241; break;
                        case 9: addr = 242; break;
                    }

                    byte[] buffer = new byte[2];

                    buffer[1] = hour;
                    buffer[0] = minute;

                    UInt16 uInfo = BitConverter.ToUInt16(buffer, 0);

                    String str = String.Format("No.{0} {1} : {2}{3} {4:D2}{5}", count, Res2Str("defrost_time"), 
                        hour, Res2Str("hour2"),
                        minute, Res2Str("minute"));

                    SetValueForController(addr, (double)uInfo, str);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UCDWDDC201V20::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses address 219 with mask 1, the same power bit UpdateUI reads from data[42], plus the
        /// current word from recent_data[19]. Without a controller an error box is shown instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(219, (UInt16)controller.recent_data[19], 1);
        }

        /// <summary>
        /// Defrost uses the same word with mask 2, but only for a controller with this exact
        /// protocol key. For any other key the click does nothing.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller != null)
            {
                if (controller.ProtocolKey == "UCDDC201V200001")
                {
                    SetupChangeDefrostValue(219, (UInt16)controller.recent_data[19], 2);
                }
            }
        }
        
        /// <summary>
        /// Puts the view back to a blank state until the next frame: the animation is stopped,
        /// every button and LED shown here gets state 0, and the value texts are cleared.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemDH);
            SetLEDForSystem(0, 0, imgSystemDefrostWaterPump);
            SetLEDForSystem(0, 0, imgSystemHeater1);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnDefrostWaterPump);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstabled);
            SetLEDForSystem(0, 0, imgWarnHP);

            UpdateTextBlock(txtCompWarning, "");
            UpdateTextBlock(txtDefrostExtraCurTime, "");
            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(setupDefrostEndingTemper, "");
            UpdateTextBlock(curDefrostSensorTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCount, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupInnerSensorTemperCal, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupPumpDelay, "");
            UpdateTextBlock(txtSetupFuzzyDelay, "");
            UpdateTextBlock(txtSetupDefrostEndingRun, "");
            UpdateTextBlock(txtSetupDefrostEndingTemper, "");
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");
        }
    }
}
