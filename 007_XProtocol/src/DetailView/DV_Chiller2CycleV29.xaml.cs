/*
 * Renders a detail panel for a two-circuit chiller controller and lets the user change its
 * settings. UpdateUI decodes one status frame into setting texts, mode captions, system and
 * warning LEDs, diagram animations and the current temperatures. It then posts those temperatures
 * to a rolling two-series chart on the plotter's dispatcher. Click handlers open setup dialogs
 * through base-class helpers, passing a setting address, a scale and limits, and reading current
 * raw values from controller.recent_data. A one-second timer blinks the remote-stop text while the
 * frame's remote-stop byte is nonzero, and InitializeUI blanks the panel back to a neutral state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller2CycleV29.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller2CycleV29 : BaseDetailView
    {
        /// <summary>
        /// Matches UpdateRealtimeGraphCall's signature so that call can be queued with
        /// Dispatcher.BeginInvoke, with its arguments passed as an object array.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, byte bShowValues);

        /// <summary>
        /// Points for the first chart series (current temperature): each item holds a timestamp and
        /// a value, kept oldest first and trimmed to the configured time window.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points for the second series (room temperature); it only grows when the frame reports
        /// the room sensor in use, so it can hold fewer items than the first series.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Drives the remote-stop blink; UpdateUI starts and stops it, and it is also stopped when
        /// the control unloads.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Line colours for the two series: index 0 goes with the first collection and index 1 with
        /// the second.
        /// </summary>
        private Color[] rt_colors = null;

        public DV_Chiller2CycleV29()
        {
            // InitializeComponent must run before Init, because Init uses the XAML-created plotter
            // and date axis, which are null until then.
            InitializeComponent();
            Init();
        }

        public DV_Chiller2CycleV29(global::Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // Stores the controller whose recent_data the click handlers read; imgPower_MouseUp
            // guards against this being null.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        void Init()
        {
            // A one-second interval with one visibility flip per tick gives a two-second blink
            // cycle: one second shown, one second hidden.
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on unload keeps the timer from ticking against a view that is no longer
            // displayed.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 000);
            rt_colors[1] = Color.FromRgb(075, 250, 006);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is its own data source over its own collection, so adding to or removing
            // from a collection is what moves the chart. The order of these calls fixes which
            // colour and legend label belong to which series.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("indoor_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("room_temp"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Wraps a point collection for the plotter. X comes from converting each item's Date
        /// through dateAxis, which places points on the time axis, and Y is the Rate value
        /// unchanged.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> mydataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            mydataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            mydataSource.SetYMapping(ci => ci.Rate);
            return mydataSource;
        }

        /// <summary>
        /// Decodes one controller frame. Multi-byte values are big-endian pairs with the high byte
        /// first, and most temperatures are in tenths of a degree. Each field is formatted with a
        /// localized unit and written to its text block. The two current temperatures are kept in
        /// locals so they can be sent to the chart at the end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A missing or empty frame leaves the display untouched rather than clearing it;
            // InitializeUI does the clearing.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] bytes2 = new byte[2];
            short val16;
            ushort uval16;
            double dvalue;
            string svalue;
            double cur_intemper = 0;
            double cur_roomtemper = 0;

            // Swapping the pair into bytes2 turns the big-endian frame value into the
            // little-endian order BitConverter uses on Windows hosts. For example, data[3]=0xFF
            // and data[4]=0xCE give 0xFFCE = -50, shown as -5.0℃.
            bytes2[0] = data[4];
            bytes2[1] = data[3];
            val16 = BitConverter.ToInt16(bytes2, 0);
            dvalue = val16 * 0.1;
            svalue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, svalue);

            // A single unsigned byte in tenths, so 25 shows as 2.5℃; this value cannot go
            // negative.
            dvalue = data[6] * 0.1;
            svalue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, svalue);

            // Zero is a sentinel meaning the delay is off, and it shows the localized "unused"
            // instead of 0 seconds; btnSetupCompDelay_Click offers the same sentinel.
            if (data[8] == 0)
                svalue = Res2Str("unused");
            else
                svalue = data[8].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, svalue);

            // Here zero shows the literal "LP" rather than "unused", matching the label passed by
            // btnSetupPumpDownTime_Click.
            if (data[10] == 0)
                svalue = "LP";
            else
                svalue = data[10].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDownTime, svalue);

            // Calibration offsets are signed single bytes: 0xF6 reads as -10 and shows as -1.0℃,
            // while 0x0A shows as 1.0℃.
            sbyte svalue8 = (sbyte)data[12];
            dvalue = svalue8 * 0.1;
            svalue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorCal, svalue);

            svalue8 = (sbyte)data[14];
            dvalue = svalue8 * 0.1;
            svalue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupRoomTemperCal, svalue);

            // These three times have no off state, so zero is shown as "0" with the seconds
            // suffix.
            svalue = data[16].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturnTime, svalue);

            svalue = data[18].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelayTime, svalue);

            svalue = data[20].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelayTime, svalue);

            // Any nonzero value counts as run, not just 1.
            if (data[22] == 0)
                svalue = Res2Str("stop");
            else
                svalue = Res2Str("run");
            UpdateTextBlock(txtSetupCoolingDrive1, svalue);

            if (data[24] == 0)
                svalue = Res2Str("stop");
            else
                svalue = Res2Str("run");
            UpdateTextBlock(txtSetupCoolingDrive2, svalue);

            bytes2[0] = data[26];
            bytes2[1] = data[25];
            val16 = BitConverter.ToInt16(bytes2, 0);
            dvalue = val16 * 0.1;
            svalue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupWarmupTemper, svalue);

            // This byte switches both the value label and the title of the temperature row. The
            // same temperature field is therefore presented either as a warm-up threshold or as a
            // freeze-protection threshold.
            if (data[28] == 0)
            {
                UpdateTextBlock(txtSetupFreezingWarmupRun, Res2Str("warmingup"));
                UpdateTextBlock(txtSetupWarmupTemperTitle, Res2Str("warmingup_temper"));
            }
            else
            {
                UpdateTextBlock(txtSetupFreezingWarmupRun, Res2Str("freeze_protection"));
                UpdateTextBlock(txtSetupWarmupTemperTitle, Res2Str("freeze_protection_temper"));
            }

            // Read unsigned, unlike the set temperatures. Raw values up to 19 mean the warning is
            // off, so 19 shows "unused" and 20 shows 2.0℃, the bottom of the 2.0~80.0 range
            // offered by the setup handler.
            bytes2[0] = data[30];
            bytes2[1] = data[29];
            uval16 = BitConverter.ToUInt16(bytes2, 0);
            if (uval16 <= 19)
                svalue = Res2Str("unused");
            else
            {
                dvalue = uval16 * 0.1;
                svalue = dvalue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemperWarning, svalue);

            bytes2[0] = data[32];
            bytes2[1] = data[31];
            uval16 = BitConverter.ToUInt16(bytes2, 0);
            if (uval16 <= 19)
                svalue = Res2Str("unused");
            else
            {
                dvalue = uval16 * 0.1;
                svalue = dvalue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHighTemperWarning, svalue);

            if (data[34] == 0)
                svalue = Res2Str("unused");
            else
                svalue = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, svalue);

            if (data[36] == 0)
                svalue = Res2Str("unused");
            else
                svalue = data[36].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLPWarning, svalue);

            if (data[38] == 0)
                svalue = Res2Str("unused");
            else
                svalue = data[38].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingWarning, svalue);

            // No off state here; the value always shows with seconds.
            svalue = data[40].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCPWarning, svalue);

            if (data[42] == 0)
                svalue = Res2Str("auto");
            else
                svalue = Res2Str("manual");
            UpdateTextBlock(txtSetupCPDrive, svalue);

            svalue = data[44].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCondensorDriveDelay, svalue);

            svalue = data[46].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCondensorStopDelay, svalue);

            // Bit 0x20 of data[50] chooses the caption for input DI6, and bit 0x80 does the same
            // for DI8.
            if ((data[50] & 0x20) > 0)
                UpdateTextBlock(txtDI6, string.Format("DI6 : {0}", Res2Str("rp")));
            else
                UpdateTextBlock(txtDI6, string.Format("DI6 : {0}", Res2Str("supercooling")));

            if ((data[50] & 0x80) > 0)
                UpdateTextBlock(txtDI8, "DI8 : CP");
            else
                UpdateTextBlock(txtDI8, "DI8 : Remote");

            // Bit 0x01 of data[52] selects oil cooler mode; the same bit relabels the water
            // circulation warning further down.
            if ((data[52] & 0x01) > 0)
                UpdateTextBlock(txtMode, Res2Str("oil_cooler_mode"));
            else
                UpdateTextBlock(txtMode, Res2Str("chiller"));

            // The room temperature setpoint uses the same signed big-endian tenths encoding as the
            // main set temperature.
            bytes2[0] = data[54];
            bytes2[1] = data[53];
            val16 = BitConverter.ToInt16(bytes2, 0);
            dvalue = val16 * 0.1;
            svalue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupRoomTemper, svalue);

            dvalue = data[56] * 0.1;
            svalue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupRoomTemperTolerance, svalue);

            // data[66] is the main output byte, and the whole byte goes to the power button with
            // 1. Bits 0x02, 0x04, 0x08 and 0x20 drive the pump, compressor 1, solenoid 1 and
            // heater LEDs, while data[65] carries the second circuit's compressor and solenoid
            // bits.
            SetImagePowerButton(imgPower, data[66], 1);  

            SetLEDForSystem(data[66], 0x02, imgSystemPump);
            SetLEDForSystem(data[66], 0x04, imgSystemComp1);
            SetLEDForSystem(data[66], 0x08, imgSystemSol1);
            SetLEDForSystem(data[66], 0x20, imgSystemHeater);

            SetLEDForSystem(data[65], 0x01, imgSystemComp2);
            SetLEDForSystem(data[65], 0x02, imgSystemSol2);

            // The diagram animations test the same bytes and bits as the LED calls above, with the
            // heater bit 0x20 also driving the Defrost animation.
            if ((data[66] & 0x02) > 0)
                UpdateAnimation(ani, "Pump", true);
            else
                UpdateAnimation(ani, "Pump", false);

            if ((data[66] & 0x04) > 0)
                UpdateAnimation(ani, "Compressor1", true);
            else
                UpdateAnimation(ani, "Compressor1", false);

            if ((data[65] & 0x01) > 0)
                UpdateAnimation(ani, "Compressor2", true);
            else
                UpdateAnimation(ani, "Compressor2", false);

            if ((data[66] & 0x08) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[65] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // A circuit's pipe animates when either its compressor bit or its solenoid valve bit
            // is set; for example, data[66]=0x08 on its own still animates Pipe1.
            if ((data[66] & 0x04) > 0 || (data[66] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if ((data[65] & 0x01) > 0 || (data[65] & 0x02) > 0)
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            if ((data[66] & 0x20) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // data[68] uses all eight bits for warnings and data[67] uses bits 0x01 through 0x40;
            // each of these bits is passed to exactly one warning LED.
            SetLEDForWarning(data[68], 0x01, imgWarnComp2);
            SetLEDForWarning(data[68], 0x02, imgWarnLP1);
            SetLEDForWarning(data[68], 0x04, imgWarnPump);
            SetLEDForWarning(data[68], 0x08, imgWarnComp1);
            SetLEDForWarning(data[68], 0x10, imgWarnReverse);
            SetLEDForWarning(data[68], 0x20, imgWarnWaterCircular);
            SetLEDForWarning(data[68], 0x40, imgWarnSensor);
            SetLEDForWarning(data[68], 0x80, imgWarnLP2);

            SetLEDForWarning(data[67], 0x01, imgWarnLowTemper);
            SetLEDForWarning(data[67], 0x02, imgWarnLP1Uncomportable);
            SetLEDForWarning(data[67], 0x04, imgWarnLP2Uncomportable);
            SetLEDForWarning(data[67], 0x08, imgWarnSensor2);
            SetLEDForWarning(data[67], 0x10, imgWarnOverCooling);
            SetLEDForWarning(data[67], 0x20, imgWarnCondensor);
            SetLEDForWarning(data[67], 0x40, imgWarnHighTemper);

            if ((data[52] & 0x01) > 0)
                UpdateTextBlock(txtWarningWaterCirculation, Res2Str("oil_cooler_mode"));
            else
                UpdateTextBlock(txtWarningWaterCirculation, Res2Str("chiller_mode"));

            // Current temperature, in signed big-endian tenths, is always formatted to one decimal
            // place; for example, raw 235 gives 23.5℃.
            bytes2[0] = data[70];
            bytes2[1] = data[69];
            val16 = BitConverter.ToInt16(bytes2, 0);
            cur_intemper = val16 * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", cur_intemper));

            // Bit 0x02 of data[52] marks the room sensor as present. When the bit is set, the room
            // temperature is decoded and its row is shown at 40 pixels. When it is clear, the row
            // collapses to zero height and cur_roomtemper stays 0.
            if ((data[52] & 0x02) > 0)
            {
                bytes2[0] = data[72];
                bytes2[1] = data[71];
                val16 = BitConverter.ToInt16(bytes2, 0);
                cur_roomtemper = val16 * 0.1;
                UpdateTextBlock(curRoomTemper, string.Format("{0:F1}℃", cur_roomtemper));
                SetRowDefinitionHeight(RealTemperInCurValuesPanel, 40, GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(curRoomTemper, Res2Str("unused"));
                SetRowDefinitionHeight(RealTemperInCurValuesPanel, 0, GridUnitType.Pixel);
            }

            // While this byte is nonzero the timer keeps running and blinks the text, and the
            // guard only switches the timer on when it is off. When the byte clears, the timer
            // stops and the text is hidden, so it does not stay in whichever blink state it was
            // in.
            if (data[74] > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled )
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // The mask tells the chart which series to extend: 0x3 adds to both and 0x1 only to
            // the first. It is chosen by the same room-sensor bit as above.
            if ((data[52] & 0x02) > 0)
                UpdateRealtimeGraph(cur_intemper, cur_roomtemper, 0x3);
            else
                UpdateRealtimeGraph(cur_intemper, cur_roomtemper, 0x1);
        }

        /// <summary>
        /// Queues the chart update on the plotter's dispatcher instead of running it inline, so the
        /// collections bound to the plotter change on that dispatcher's thread. This call returns
        /// before the update happens.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                    new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                    new object[] { value1, value2, bShowValues });
        }

        /// <summary>
        /// Trims both series to the time window, then appends the new points stamped with one
        /// shared time. Any exception is logged and swallowed, so a failed update drops that sample
        /// without stopping later ones.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, byte bShowValues)
        {
            DateTime curtime = DateTime.Now;
            try
            {
                // 시간경과에 따른 표기 데이터 삭제
                while (true)
                {
                    // Items are appended in time order, so removing from the front until an item
                    // inside the window is found drops every expired point. The window is
                    // RealtimeGraphWidth minutes; with 5, points older than 300 seconds are
                    // removed.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem fi = rtgraph_col1[0];
                        if ((DateTime.Now - fi.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem fi = rtgraph_col2[0];
                        if ((DateTime.Now - fi.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the clock has not moved past the last point's time, the sample is skipped for
                // both series, which keeps X values strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem fi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curtime <= fi.Date)
                        return;
                }

                rtgraph_col1.Add(
                    new RealtimeGraphItem()
                    {
                        Date = curtime,
                        Rate = value1
                    }
                );

                // Only bit 0x2 is checked; the first series is added whether or not bit 0x1 is
                // set.
                if ((bShowValues & 0x2) > 0)
                {
                    rtgraph_col2.Add(
                        new RealtimeGraphItem()
                        {
                            Date = curtime,
                            Rate = value2
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_Chiller2CycleV24::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the set temperature dialog seeded from the current text. The value 200 is the
        /// setting address, and the scale of 10 matches the tenths that UpdateUI displays, with
        /// limits of -45 to 80.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), 
                txtSetupTemper.Text, 
                "℃", 200, 
                10, 
                Range2Str("-45.0~80.0", "℃"), 
                -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), 
                txtSetupCoolingTolerance.Text, 
                "℃", 201, 
                10, 
                Range2Str("0.2~9.9", "℃"), 
                0.2, 9.9);
        }

        /// <summary>
        /// The extra arguments define a sentinel: 0 is shown as "unused", and the last argument
        /// tells the dialog whether the current raw value already equals that sentinel. The
        /// recent_data index follows the same pattern as the other handlers: n = (offset − 4) / 2
        /// for the byte UpdateUI reads, here data[8] giving 2.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240,
                true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 250,
                true, 0, "LP", controller.recent_data[3] == 0);
        }

        /// <summary>
        /// Calibration settings use the same scale of 10 as the other temperatures and may go as
        /// low as -9.9.
        /// </summary>
        private void btnSetupSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 204, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupRoomTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 205, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 206, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 207, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        private void btnSetupCoolingDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 208, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// List dialogs map raw 0 and 1 to the same captions that UpdateUI shows for zero and
        /// nonzero. The current raw value from recent_data is passed as the selection.
        /// </summary>
        private void btnSetupCoolingDrive1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvitems = new XProtocol.SetupWindows.ListValueItems();
            lvitems.Add(0, Res2Str("stop"));
            lvitems.Add(1, Res2Str("run"));

            SetupControllerListValue(sender, controller.recent_data[9], 209, true, lvitems);
        }

        private void btnSetupCoolingDrive2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvitems = new XProtocol.SetupWindows.ListValueItems();
            lvitems.Add(0, Res2Str("stop"));
            lvitems.Add(1, Res2Str("run"));

            SetupControllerListValue(sender, controller.recent_data[10], 210, true, lvitems);
        }

        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 211, 10,
                Range2Str("-45.0~75.0", "℃"), -45.0, 75.0);
        }

        private void btnSetupFreezingWarmupRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvitems = new XProtocol.SetupWindows.ListValueItems();
            lvitems.Add(0, Res2Str("warmingup"));
            lvitems.Add(1, Res2Str("freeze_protection"));

            SetupControllerListValue(sender, controller.recent_data[12], 212, true, lvitems);
        }

        /// <summary>
        /// The sentinel here is 19, not 0, and the "already unused" test is &lt;= 19, which mirrors
        /// UpdateUI showing any raw value up to 19 as "unused".
        /// </summary>
        private void btnSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 213, 10,
                Range2Str("2.0~80.0", "℃"), 2, 80,
                true, 19, Res2Str("unused"), controller.recent_data[13] <= 19);
        }

        private void btnSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 214, 10,
                Range2Str("2.0~80.0", "℃"), 2, 80,
                true, 19, Res2Str("unused"), controller.recent_data[14] <= 19);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 215, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 216, 1,
                Range2Str("1~60", Res2Str("minute")), 1, 60,
                true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupOverCoolingWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240,
                true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupCPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 218, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        private void btnSetupCPDrive_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvitems = new XProtocol.SetupWindows.ListValueItems();
            lvitems.Add(0, Res2Str("auto"));
            lvitems.Add(1, Res2Str("manual"));

            SetupControllerListValue(sender, controller.recent_data[19], 219, true, lvitems);
        }

        private void btnSetupCondensorDriveDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 220, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        private void btnSetupCondensorStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 221, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// Room temperature settings use addresses 225 and 226 and the same tenths scale as the
        /// other temperatures.
        /// </summary>
        private void btnSetupRoomTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃", 225, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }

        private void btnSetupRoomTemperTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, 
                "℃", 226, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        /// <summary>
        /// Without a controller there is nothing to send to, so an error box is shown and the click
        /// ends there.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Requests a power change at address 231, passing recent_data[31], the entry that
            // lines up with data[66] (the output byte whose value UpdateUI passes to the power
            // button).
            SetupChangePowerValue(231, (ushort)controller.recent_data[31], 1);
        }

        /// <summary>
        /// Returns the view to a blank state before any frame arrives: it stops the animation,
        /// resets every LED with a zero value, empties every text block and resets the power button
        /// with zero. It does not clear the chart collections or stop the blink timer.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemManualPump);
            SetLEDForSystem(0, 0, imgSystemCondensorPump);
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemSol1);
            SetLEDForSystem(0, 0, imgSystemSol2);

            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLP1Uncomportable);
            SetLEDForSystem(0, 0, imgWarnLP2Uncomportable);
            SetLEDForSystem(0, 0, imgWarnSensor);
            SetLEDForSystem(0, 0, imgWarnSensor2);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnWaterCircular);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnCondensor);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curRoomTemper, "");

            UpdateTextBlock(txtMode, "");
            UpdateTextBlock(txtDI6, "");
            UpdateTextBlock(txtDI8, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupRoomTemper, "");
            UpdateTextBlock(txtSetupRoomTemperTolerance, "");
            UpdateTextBlock(txtSetupLowTemperWarning, "");
            UpdateTextBlock(txtSetupHighTemperWarning, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupSensorCal, "");
            UpdateTextBlock(txtSetupRoomTemperCal, "");
            UpdateTextBlock(txtSetupPowerCutReturnTime, "");
            UpdateTextBlock(txtSetupStopDelayTime, "");
            UpdateTextBlock(txtSetupCoolingDelayTime, "");
            UpdateTextBlock(txtSetupCoolingDrive1, "");
            UpdateTextBlock(txtSetupCoolingDrive2, "");
            UpdateTextBlock(txtSetupCondensorDriveDelay, "");
            UpdateTextBlock(txtSetupCondensorStopDelay, "");
            UpdateTextBlock(txtSetupCPDrive, "");
            UpdateTextBlock(txtSetupOverCoolingWarning, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupLPWarning, "");
            UpdateTextBlock(txtSetupFreezingWarmupRun, "");
            UpdateTextBlock(txtSetupWarmupTemper, "");
            UpdateTextBlock(txtSetupCPWarning, "");

            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
