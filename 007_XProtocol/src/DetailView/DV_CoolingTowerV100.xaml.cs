/*
 * Shows and edits the settings and live state of a cooling tower controller in a WPF detail view.
 * UpdateUI decodes one status frame into setup texts, LED images, named animations and two current
 * temperatures, and then hands the temperatures to a two-line realtime graph. The graph is updated
 * on the plotter's dispatcher, which trims points older than the configured width and appends new
 * ones. Each button handler opens a base-class setup dialog with a register address, scale, range
 * and current value taken from controller.recent_data. bControlTemper, set while decoding, limits
 * which choices the two sensor-enable dialogs offer. Init must run after InitializeComponent
 * because it uses the XAML's plotter and date axis.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using XProtocol.SetupWindows;

using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Resources;
using Util;
using XLanguage;
using XProtocol;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_CoolingTowerV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_CoolingTowerV100 : BaseDetailView
    {
        /// <summary>
        /// Inlet temperature points, oldest first. Only UpdateRealtimeGraphCall changes this list,
        /// always on the plotter's dispatcher, and always together with rtgraph_col2, so both lists
        /// hold the same timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Outlet temperature points, kept in step with rtgraph_col1 by the same trim rule and a
        /// paired append.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// True after a frame whose control-sensor code is 0 (inlet) and false after code 1
        /// (outlet). Other codes leave it unchanged, and it is false before the first frame. The
        /// in/out sensor-enable handlers read it.
        /// </summary>
        public bool bControlTemper;

        /// <summary>
        /// Does not assign controller, so the handlers that use controller depend on it being set
        /// elsewhere.
        /// </summary>
        public DV_CoolingTowerV100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// controller is stored before Init so that later click handlers can read its recent_data.
        /// </summary>
        public DV_CoolingTowerV100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;

            // The given name is only displayed. Nothing else in this class reads it.
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Registers the two collections as line graphs of width 2: index 0 is the inlet series and
        /// index 1 is the outlet series. Each graph reads its points straight from the collection
        /// that UpdateRealtimeGraphCall edits, so there is no separate copy to keep in sync.
        /// </summary>
        private void Init()
        {
            // Colour order matches the AddLineGraph calls below: list[0] is inlet, list[1] is
            // outlet.
            System.Windows.Media.Color[] list = {Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6)};
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), list[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), list[1], 2, Res2Str("outlet_temper"));
            // The legend is docked right, which leaves the left side of the plot clear.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Maps each item's Date to X through dateAxis.ConvertToDouble, so points line up with the
        /// date axis scale, and uses Rate as Y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(ci => ci.Rate);

            return graph;
        }
        /// <summary>
        /// Returns early on a null or empty frame. Any other frame is indexed up to data[104], so
        /// it must hold at least 105 bytes. Setup registers are 16-bit pairs from byte 3 onward.
        /// Status bits are read from bytes 80, 81, 82 and 98, and current temperatures from bytes
        /// 101–104. Bytes 15–16, 23–26 and 51–52 are not read.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Reused two-byte buffer. BA[0] gets the second byte of each pair and BA[1] the first,
            // so on the little-endian machines WPF runs on, the first byte in the frame is the
            // high byte.
            byte[] BA = new byte[2];
            short s_temp;
            ushort temp;
            double temp2;
            string txt;
            double val1 = 0;
            double val2 = 0;

            //Pattern Info
            BA[0] = data[4];
            BA[1] = data[3];
            // The set temperature is signed, in tenths of a degree. Example: data[3]=0xFF and
            // data[4]=0xCE give 0xFFCE = -50, shown as -5℃.
            s_temp = BitConverter.ToInt16(BA, 0);
            temp2 = ((double)s_temp) * 0.1;
            txt = temp2.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, txt);

            BA[0] = data[6];
            BA[1] = data[5];
            // The tolerances use ToUInt16, so they are never negative, and they are scaled by 0.1
            // like the set temperature.
            temp = BitConverter.ToUInt16(BA, 0);
            temp2 = ((double)temp) * 0.1;
            txt = temp2.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, txt);

            BA[0] = data[8];
            BA[1] = data[7];
            temp = BitConverter.ToUInt16(BA, 0);
            temp2 = ((double)temp) * 0.1;
            txt = temp2.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, txt);

            BA[0] = data[10];
            BA[1] = data[9];
            // Time fields are whole seconds with no scaling: raw 30 shows as 30 followed by the
            // "sec" label.
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, txt);

            BA[0] = data[12];
            BA[1] = data[11];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, txt);

            BA[0] = data[14];
            BA[1] = data[13];
            temp = BitConverter.ToUInt16(BA, 0);
            // A raw 0 shows the "unused" label instead of "0 sec". This matches the E6 dialog,
            // which pairs 0 with the same label.
            if (temp == 0)
                txt = Res2Str("unused");
            else
                txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay, txt);

            BA[0] = data[18];
            BA[1] = data[17];
            // Bytes 15–16 are skipped. This register at bytes 17–18 selects the control sensor.
            temp = BitConverter.ToUInt16(BA, 0);
            if (temp == 0)
            {
                txt = Res2Str("inlet_temper_sensor");
                // Records that the inlet sensor controls, so E18 will not offer switching it off.
                bControlTemper = true;
            }
            else if (temp == 1)
            {
                bControlTemper = false;
                txt = Res2Str("outlet_temper_sensor");
            }
            UpdateTextBlock(txtSetupControlSensor, txt);

            BA[0] = data[20];
            BA[1] = data[19];
            // Pump choice: 0 shows brine and 1 shows cold water. This is the same mapping the E8
            // list uses.
            temp = BitConverter.ToUInt16(BA, 0);
            if (temp == 0)
                txt = Res2Str("brine");
            else if (temp == 1)
                txt = Res2Str("cold_water");
            UpdateTextBlock(txtSetupControlPemp, txt);

            BA[0] = data[22];
            BA[1] = data[21];
            // Heating step: 0 shows step 1 and 1 shows step 2, as in the E9 list.
            temp = BitConverter.ToUInt16(BA, 0);
            if (temp == 0)
                txt = Res2Str("step1");
            else if (temp == 1)
                txt = Res2Str("step2");
            UpdateTextBlock(txtSetupHeatStep, txt);

            BA[0] = data[28];
            BA[1] = data[27];
            // Bytes 23–26 are skipped. Bytes 27–42 hold eight alarm-sensing times in seconds, in
            // the same order as handlers E10–E17.
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBMPWarnSensing, txt);

            BA[0] = data[30];
            BA[1] = data[29];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBSPWarnSensing, txt);

            BA[0] = data[32];
            BA[1] = data[31];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCMPWarnSensing, txt);

            BA[0] = data[34];
            BA[1] = data[33];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCSPWarnSensing, txt);

            BA[0] = data[36];
            BA[1] = data[35];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowWarnSensing, txt);

            BA[0] = data[38];
            BA[1] = data[37];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterOverWarnSensing, txt);

            BA[0] = data[40];
            BA[1] = data[39];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWatercourseWarnSensing, txt);

            BA[0] = data[42];
            BA[1] = data[41];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteStopSensing, txt);

            BA[0] = data[44];
            BA[1] = data[43];
            // Sensor-enable flags: 0 shows unused and 1 shows used. They are the values the
            // E18/E19 lists write.
            temp = BitConverter.ToUInt16(BA, 0);
            if (temp == 0)
                txt = Res2Str("unused");
            else if (temp == 1)
                txt = Res2Str("used");
            UpdateTextBlock(txtSetupInSensorUse, txt);

            BA[0] = data[46];
            BA[1] = data[45];
            temp = BitConverter.ToUInt16(BA, 0);
            if (temp == 0)
                txt = Res2Str("unused");
            else if (temp == 1)
                txt = Res2Str("used");
            UpdateTextBlock(txtSetupOutSensorUse, txt);

            BA[0] = data[48];
            BA[1] = data[47];
            // Calibration offsets are signed tenths. Raw -99 shows -9.9℃, which is the E20/E21
            // lower limit.
            s_temp = BitConverter.ToInt16(BA, 0);
            temp2 = ((double)s_temp) * 0.1;
            txt = temp2.ToString() + "℃";
            UpdateTextBlock(txtSetupInSensorCorrect, txt);

            BA[0] = data[50];
            BA[1] = data[49];
            s_temp = BitConverter.ToInt16(BA, 0);
            temp2 = ((double)s_temp) * 0.1;
            txt = temp2.ToString() + "℃";
            UpdateTextBlock(txtSetupOutSensorCorrect, txt);

            BA[0] = data[54];
            BA[1] = data[53];
            // Accumulated run hours are unsigned 16-bit values at bytes 53–66, so they show 0 to
            // 65535 hours.
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtBMPAccumTime, txt);

            BA[0] = data[56];
            BA[1] = data[55];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtBSPAccumTime, txt);

            BA[0] = data[58];
            BA[1] = data[57];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCMPAccumTime, txt);

            BA[0] = data[60];
            BA[1] = data[59];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCSPAccumTime, txt);

            BA[0] = data[62];
            BA[1] = data[61];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAirBlowccumTime, txt);

            BA[0] = data[64];
            BA[1] = data[63];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, txt);

            BA[0] = data[66];
            BA[1] = data[65];
            temp = BitConverter.ToUInt16(BA, 0);
            txt = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, txt);

            //Output Value Info
            SetImagePowerButton(imgPower, data[80], 1);
            // Bit 0x01 of byte 80 hides the parameter panel when set and shows it when clear.
            if ((data[80] & 0x01) > 0)
            {
                ShowMainValuePanel(false);
            }
            else
            {
                ShowMainValuePanel(true);
            }

            // Bits 0x02 and 0x04 of the same byte light the cold and heat system LEDs.
            SetLEDForSystem(data[80], 0x02, imgSystemCold);
            SetLEDForSystem(data[80], 0x04, imgSystemHeat);

            // Byte 82 carries eight warning bits. The ninth warning, for the outlet sensor, is bit
            // 0x01 of byte 81.
            SetLEDForWarning(data[82], 0x01, imgWarnBrineMainPump);
            SetLEDForWarning(data[82], 0x02, imgWarnBrineSubPump);
            SetLEDForWarning(data[82], 0x04, imgWarnCoolantMainPump);
            SetLEDForWarning(data[82], 0x08, imgWarnCoolantSubPump);
            SetLEDForWarning(data[82], 0x10, imgWarnAirBlow);
            SetLEDForWarning(data[82], 0x20, imgWarnHeatOver);
            SetLEDForWarning(data[82], 0x40, imgWarnWatercourse);
            SetLEDForWarning(data[82], 0x80, imgWarnInTemperSensor);
            SetLEDForWarning(data[81], 0x01, imgWarnOutTemperSensor);

            // Byte 98 bits 0x01–0x40 drive the seven output LEDs. The same bits below start or
            // stop the matching named animation.
            SetLEDForSystem(data[98], 0x01, imgOutputBrineMainPump);
            SetLEDForSystem(data[98], 0x02, imgOutputBrineSubPump);
            SetLEDForSystem(data[98], 0x04, imgOutputCoolantMainPump);
            SetLEDForSystem(data[98], 0x08, imgOutputCoolantSubPump);
            SetLEDForSystem(data[98], 0x10, imgOutputAirBlow);
            SetLEDForSystem(data[98], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[98], 0x40, imgOutputHeater2);

            // Each animation receives true exactly when its output bit is set, so every frame
            // refreshes every animation's state.
            if ((data[98] & 0x01) > 0)
            {
                UpdateAnimation(ani, "BrineMainPump", true);
            }
            else
                UpdateAnimation(ani, "BrineMainPump", false);
            if ((data[98] & 0x02) > 0)
            {
                UpdateAnimation(ani, "BrineSubPump", true);
            }
            else
                UpdateAnimation(ani, "BrineSubPump", false);
            if ((data[98] & 0x04) > 0)
            {
                UpdateAnimation(ani, "CoolMainPump", true);
            }
            else
                UpdateAnimation(ani, "CoolMainPump", false);
            if ((data[98] & 0x08) > 0)
            {
                UpdateAnimation(ani, "CoolSubPump", true);
            }
            else
                UpdateAnimation(ani, "CoolSubPump", false);
            if ((data[98] & 0x10) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
            }
            else
                UpdateAnimation(ani, "AirBlower", false);
            if ((data[98] & 0x20) > 0)
            {
                UpdateAnimation(ani, "Heater1", true);
            }
            else
                UpdateAnimation(ani, "Heater1", false);
            if ((data[98] & 0x40) > 0)
            {
                UpdateAnimation(ani, "Heater2", true);
            }
            else
                UpdateAnimation(ani, "Heater2", false);
            // The pipes animate when any of bits 0x04, 0x08 or 0x10 is set (the coolant pumps or
            // the air blower). The brine pump and heater bits do not affect them. Example:
            // data[98]=0x21 leaves both pipes off.
            if ((data[98] & 0x04) > 0 || (data[98] & 0x08) > 0 || (data[98] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Pipe1", true);
                UpdateAnimation(ani, "Pipe2", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe1", false);
                UpdateAnimation(ani, "Pipe2", false);
            }


            BA[0] = data[102];
            BA[1] = data[101];
            // Current inlet temperature, signed tenths at bytes 101–102. It is formatted with one
            // fixed decimal, so raw 250 shows 25.0℃.
            s_temp = BitConverter.ToInt16(BA, 0);
            temp2 = ((double)s_temp) * 0.1;
            val1 = temp2;

            txt = String.Format("{0:F1}℃", temp2);
            UpdateTextBlock(inTemper, txt);

            BA[0] = data[104];
            BA[1] = data[103];
            s_temp = BitConverter.ToInt16(BA, 0);
            temp2 = ((double)s_temp) * 0.1;
            val2 = temp2;

            txt = String.Format("{0:F1}℃", temp2);
            UpdateTextBlock(outTemper, txt);

            // Both values come from the same frame, so the two graph lines receive points with one
            // shared timestamp.
            UpdateRealtimeGraph(val1, val2);
        }

        /// <summary>
        /// BeginInvoke queues the work on the plotter's dispatcher and returns at once. Whatever
        /// thread calls UpdateUI, the collections are changed only on the plotter's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Trims expired points from both lines, skips the sample if its time is not later than the
        /// newest inlet point, and otherwise appends one point to each line.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // now is captured once so both appended points share it. The trim checks below read
            // DateTime.Now again on each pass.
            DateTime now = DateTime.Now;
            try
            {
                // Points are appended in time order, so the oldest is at index 0. The loop removes
                // from the front until a point is within RealtimeGraphWidth minutes. Example: a
                // width of 10 gives 600 s, so a point 601 s old is removed.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds >
                            XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds >
                            XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Stops duplicate or backward timestamps, such as two updates in one clock tick.
                // Only col1 is checked, because both lists are appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem prev = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= prev.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });

            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and not rethrown, so a failed
                // update loses only that sample.
                Logging.PrintLog("DV_CoolingTowerV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// On the panel's own thread the change is applied directly. From any other thread it is
        /// queued with BeginInvoke and applied later.
        /// </summary>
        private void ShowMainValuePanel(bool bShow)
        {
            if (bdParameterPanel.CheckAccess())
                ShowbdParameterPanelCall(bShow);
            else
            {
                bdParameterPanel.Dispatcher.BeginInvoke(
                new ShowDefrostEndingSetupTemperDelegate(ShowbdParameterPanelCall), bShow);
            }
        }
        /// <summary>
        /// Hidden keeps the panel's layout space, unlike Collapsed, so the surrounding layout does
        /// not shift while the panel is hidden.
        /// </summary>
        private void ShowbdParameterPanelCall(bool bShow)
        {
            if (bShow)
                bdParameterPanel.Visibility = Visibility.Visible;
            else
                bdParameterPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Each setup handler's register address maps to frame bytes 3 + 2×(address − 0x00C8):
        /// 0x00C8 is data[3..4]. The factor 10 is the inverse of the 0.1 scaling UpdateUI applies
        /// to this field.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e) // E1
        {
            string range = string.Format("{0} : -60~99℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), //temperature set
                                txtSetupTemper.Text, //현재 temperature set text
                                "℃",
                                0x00C8, //slave address 주소
                                10, //통신값을 변화시키는 수치--> 10의 단위로 이동
                                range, //설명
                                -60, //minimum 에러처리 적용
                                99 //maximum 에러처리 적용
                                );

        }

        /// <summary>
        /// The minimum is 0.1, so the cooling tolerance cannot be set to zero, while the heating
        /// tolerance below accepts 0.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e) // E2
        {
            string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"),
                                txtSetupCoolingTolerance.Text,
                                "℃",
                                0x00C9,
                                10,
                                range,
                                0.1,
                                9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e) //E3
        {
            string range = string.Format("{0} : 0~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"),
                                txtSetupHeatingTolerance.Text,
                                "℃",
                                0x00CA,
                                10,
                                range,
                                0,
                                9.9);
        }

        /// <summary>
        /// A scale of 1 means the displayed seconds and the raw value are the same.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)  //E4
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("outage_recovery"),
                                txtSetupPowerCutReturn.Text,
                                Res2Str("sec"),
                                0x00CB,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) //E5
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("stop_delay"),
                                txtSetupStopDelay.Text,
                                Res2Str("sec"),
                                0x00CC,
                                1,
                                range,
                                0,
                                250);
        }

        /// <summary>
        /// The normal range 1–999 leaves out 0. The extra arguments pair value 0 with the "unused"
        /// label, and the last one says whether the current raw value of register 0x00CD
        /// (recent_data[5], offset 5 from 0x00C8) is 0.
        /// </summary>
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e) // E6
        {
            string range = string.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"),
                                                    txtSetupAirBlowDelay.Text,
                                                    Res2Str("sec"),
                                                    0x00CD,
                                                    1,
                                                    range,
                                                    1,
                                                    999,
                                                    true,
                                                    0,
                                                    Res2Str("unused"),
                                                    controller.recent_data[5] == 0);
        }



        /// <summary>
        /// The recent_data index matches the register's offset from 0x00C8: 0x00CF is offset 7, and
        /// UpdateUI reads the same register at bytes 17–18. The list values 0 and 1 match the
        /// labels UpdateUI decodes.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e) // E7
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("inlet_temper_sensor"));
            items.Add(1, Res2Str("outlet_temper_sensor"));

            SetupControllerListValue(Res2Str("control_sensor"),
                                    controller.recent_data[7],
                                    0x00CF,
                                    true,
                                    items
                                    );
        }

        /// <summary>
        /// Register 0x00D0 is offset 8, which is recent_data[8] and bytes 19–20. The choices match
        /// the pump decoding in UpdateUI.
        /// </summary>
        private void btnSetupControlPemp_Click(object sender, RoutedEventArgs e)  //E8
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("brine"));
            items.Add(1, Res2Str("cold_water"));

            SetupControllerListValue(Res2Str("control_pump"),
                                    controller.recent_data[8],
                                    0x00D0,
                                    true,
                                    items
                                    );
        }

        /// <summary>
        /// Register 0x00D1 is offset 9, which is recent_data[9] and bytes 21–22.
        /// </summary>
        private void btnSetupHeatStep_Click(object sender, RoutedEventArgs e) //E9
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step1"));
            items.Add(1, Res2Str("step2"));

            SetupControllerListValue(Res2Str("heating_step"),
                                    controller.recent_data[9],
                                    0x00D1,
                                    true,
                                    items
                                    );
        }

        /// <summary>
        /// Addresses 0x00D4–0x00DB (E10–E17) hold the eight alarm-sensing times at bytes 27–42, all
        /// limited to 0–250 s.
        /// </summary>
        private void btnSetupBMPWarnSensing_Click(object sender, RoutedEventArgs e) //E10
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("bmp_alarm_sensing"),
                                txtSetupBMPWarnSensing.Text,
                                Res2Str("sec"),
                                0x00D4,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupBSPWarnSensing_Click(object sender, RoutedEventArgs e)  //E11
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("bsp_alarm_sensing"),
                                txtSetupBSPWarnSensing.Text,
                                Res2Str("sec"),
                                0x00D5,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupCMPWarnSensing_Click(object sender, RoutedEventArgs e) //E12
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("cmp_alarm_sensing"),
                                txtSetupCMPWarnSensing.Text,
                                Res2Str("sec"),
                                0x00D6,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupCSPWarnSensing_Click(object sender, RoutedEventArgs e)  //E13
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("csp_alarm_sensing"),
                                txtSetupCSPWarnSensing.Text,
                                Res2Str("sec"),
                                0x00D7,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupAirBlowWarnSensing_Click(object sender, RoutedEventArgs e) //E14
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("air_blow_alarm_sensing"),
                                txtSetupAirBlowWarnSensing.Text,
                                Res2Str("sec"),
                                0x00D8,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupHeaterOverWarnSensing_Click(object sender, RoutedEventArgs e) //E15
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("heater_overheat_alarm_sensing"),
                                txtSetupHeaterOverWarnSensing.Text,
                                Res2Str("sec"),
                                0x00D9,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupWatercourseWarnSensing_Click(object sender, RoutedEventArgs e) //E16
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("water_flow_alarm_sensing"),
                                txtSetupWatercourseWarnSensing.Text,
                                Res2Str("sec"),
                                0x00DA,
                                1,
                                range,
                                0,
                                250);
        }

        private void btnSetupRemoteStopSensing_Click(object sender, RoutedEventArgs e) //E17
        {
            string range = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("remote_stop_sensing"),
                                txtSetupRemoteStopSensing.Text,
                                Res2Str("sec"),
                                0x00DB,
                                1,
                                range,
                                0,
                                250);
        }

        /// <summary>
        /// While the inlet sensor is the control sensor, only "used" is offered, so it cannot be
        /// disabled. Otherwise both choices appear. Before the first frame bControlTemper is false,
        /// so both are offered then.
        /// </summary>
        private void btnSetupInSensorUse_Click(object sender, RoutedEventArgs e) //E18
        {
            if (bControlTemper)
            {
                ListValueItems items = new ListValueItems();
                items.Add(1, Res2Str("used"));

                SetupControllerListValue(Res2Str("inlet_temper_sensor_enable"),
                                        controller.recent_data[20],
                                        0x00DC,
                                        true,
                                        items
                                        );
            }
            else
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));

                SetupControllerListValue(Res2Str("inlet_temper_sensor_enable"),
                                        controller.recent_data[20],
                                        0x00DC,
                                        true,
                                        items
                                        );
            }

        }

        /// <summary>
        /// This mirrors E18: while the outlet sensor controls (bControlTemper false, which includes
        /// before any frame), only "used" is offered.
        /// </summary>
        private void btnSetupOutSensorUse_Click(object sender, RoutedEventArgs e) //E19
        {
            if (!bControlTemper)
            {
                ListValueItems items = new ListValueItems();
                items.Add(1, Res2Str("used"));

                SetupControllerListValue(Res2Str("outlet_temper_sensor_enable"),
                                        controller.recent_data[21],
                                        0x00DD,
                                        true,
                                        items
                                        );
            }
            else
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));

                SetupControllerListValue(Res2Str("outlet_temper_sensor_enable"),
                                        controller.recent_data[21],
                                        0x00DD,
                                        true,
                                        items
                                        );
            }
        }

        /// <summary>
        /// The ±9.9 limits with scale 10 span raw -99 to 99, which fits the signed decoding of
        /// bytes 47–48.
        /// </summary>
        private void btnSetupInSensorCorrect_Click(object sender, RoutedEventArgs e) //E20
        {
            string range = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("inlet_temper_cal"),
                                txtSetupInSensorCorrect.Text,
                                "℃",
                                0x00DE,
                                10,
                                range,
                                -9.9,
                                9.9);
        }

        private void btnSetupOutSensorCorrect_Click(object sender, RoutedEventArgs e) //E21
        {
            string range = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("outlet_temper_cal"),
                                txtSetupOutSensorCorrect.Text,
                                "℃",
                                0x00DF,
                                10,
                                range,
                                -9.9,
                                9.9);
        }



        /// <summary>
        /// Passes register 0x00EE and its current raw value. Offset 38 from 0x00C8 gives
        /// recent_data[38], and UpdateUI reads bit 0 of the same register's low byte, data[80].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(0x00EE, (ushort)controller.recent_data[38], 1);
        }

        /// <summary>
        /// Returns every indicator to its idle look: animations are stopped, LEDs are given a zero
        /// byte and mask, and all texts are emptied. The graph collections are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemCold);
            SetLEDForSystem(0, 0, imgSystemHeat);
            SetLEDForWarning(0, 0, imgWarnBrineMainPump);
            SetLEDForWarning(0, 0, imgWarnBrineSubPump);
            SetLEDForWarning(0, 0, imgWarnCoolantMainPump);
            SetLEDForWarning(0, 0, imgWarnCoolantSubPump);
            SetLEDForWarning(0, 0, imgWarnAirBlow);
            SetLEDForWarning(0, 0, imgWarnHeatOver);
            SetLEDForWarning(0, 0, imgWarnWatercourse);
            SetLEDForWarning(0, 0, imgWarnInTemperSensor);
            SetLEDForWarning(0, 0, imgWarnOutTemperSensor);
            SetLEDForSystem(0, 0, imgOutputBrineMainPump);
            SetLEDForSystem(0, 0, imgOutputBrineSubPump);
            SetLEDForSystem(0, 0, imgOutputCoolantMainPump);
            SetLEDForSystem(0, 0, imgOutputCoolantSubPump);
            SetLEDForSystem(0, 0, imgOutputAirBlow);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);

            UpdateTextBlock(inTemper, "");
            UpdateTextBlock(outTemper, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupControlPemp, "");
            UpdateTextBlock(txtSetupHeatStep, "");
            UpdateTextBlock(txtSetupBMPWarnSensing, "");
            UpdateTextBlock(txtSetupBSPWarnSensing, "");
            UpdateTextBlock(txtSetupCMPWarnSensing, "");
            UpdateTextBlock(txtSetupCSPWarnSensing, "");
            UpdateTextBlock(txtSetupAirBlowWarnSensing, "");
            UpdateTextBlock(txtSetupHeaterOverWarnSensing, "");
            UpdateTextBlock(txtSetupWatercourseWarnSensing, "");
            UpdateTextBlock(txtSetupRemoteStopSensing, "");
            UpdateTextBlock(txtSetupInSensorUse, "");
            UpdateTextBlock(txtSetupOutSensorUse, "");
            UpdateTextBlock(txtSetupInSensorCorrect, "");
            UpdateTextBlock(txtSetupOutSensorCorrect, "");
            UpdateTextBlock(txtBMPAccumTime, "");
            UpdateTextBlock(txtBSPAccumTime, "");
            UpdateTextBlock(txtCMPAccumTime, "");
            UpdateTextBlock(txtCSPAccumTime, "");
            UpdateTextBlock(txtAirBlowccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
        }

        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        /// <summary>
        /// Used by ShowMainValuePanel to queue ShowbdParameterPanelCall; only its bool signature
        /// matters.
        /// </summary>
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        /// <summary>
        /// Used by UpdateRealtimeGraph to queue UpdateRealtimeGraphCall with both temperatures.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
    }
}
