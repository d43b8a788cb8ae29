/*
 * Shows and edits the live state of a controller that drives up to four unit coolers, with
 * temperature, humidity, defrost, analog-output and alarm settings. UpdateUI stores each raw
 * packet in the packet field. It then queues one dispatcher action that decodes two-byte words at
 * converter addresses and fills the cooler drawing, the tab pages and the status LEDs, and it
 * pushes eight scaled readings into time-windowed chart series. Most grids are driven by XAML Tags
 * holding an address, or an address times 10 or 100 plus a bit number. Click handlers read current
 * values from the packet or from controller.recent_data and pass new values to setup dialogs or
 * bit-toggle helpers.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XControls;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC4704SV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC4704SV100 : BaseDetailView
    {
        /// <summary>
        /// Point lists behind the chart's line series, one per plotted value. Init creates the
        /// plotted ones and binds each through CreateRealtimeGraphDataSource, and
        /// UpdateRealtimeGraphCall trims and appends to them on the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_temper1;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper2;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper3;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper4;
        ObservableCollection<RealtimeGraphItem> rtgraph_SettingHumi;
        ObservableCollection<RealtimeGraphItem> rtgraph_CurrHumi;
        ObservableCollection<RealtimeGraphItem> rtgraph_temperAvg;
        ObservableCollection<RealtimeGraphItem> rtgraph_Settingtemper;
        ObservableCollection<RealtimeGraphItem> rtgraph_Currtemper;
        /// <summary>
        /// The cooler drawing picked from bodyContent on each update by the control-sensor mode:
        /// the element named "indi" for mode 0 and "avg" otherwise. It is null when no such element
        /// exists.
        /// </summary>
        Facilities.UnitCooler_6Step_Base UnitCooler = null;
        /// <summary>
        /// Set only while the defrost schedule dialog is open: btnSetupDefrostSchedule_Click
        /// assigns it before ShowDialog and clears it afterwards, so UpdateUI refreshes the
        /// schedule chart only during that time.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// The chart's line graphs, searched by Description.Tag in the legend toggle handlers to
        /// show or hide one series.
        /// </summary>
        List<LineGraph> SeriesCollection = new List<LineGraph>();
        public ControllerSetupArgs SetupArgs { get; set; }
        /// <summary>
        /// The last packet passed to UpdateUI. Every decoder reads from this field, and most click
        /// handlers return early while it is still null, that is, before the first update.
        /// </summary>
        byte[] packet = null;
        /// <summary>
        /// Per-unit use flags decoded by GetEquipUseYn on every update: six entries taken from bits
        /// 0-5.
        /// </summary>
        List<bool> useYn = new List<bool>();
        /// <summary>
        /// Twelve input flags decoded by GetDI1Setting on every update: bits 0-7 of the low byte,
        /// followed by bits 0-3 of the high byte of the word at address 325.
        /// </summary>
        List<byte> diNcNo = new List<byte>();

        /// <summary>
        /// Per-unit setup addresses, with row = general tab index. The handlers use column 0 for
        /// set temperature, column 1 for cooling deviation and column 2 for heating deviation; for
        /// example, tab 2 and column 1 give address 279.
        /// </summary>
        ushort[,] CommandAddressMap = new ushort[,] { { 248, 249, 250 }, { 263, 264, 265 }, { 278, 279, 280 }, { 293, 294, 295 } };
        /// <summary>
        /// Per-unit pairs of current-temperature address (column 0) and set-temperature address
        /// (column 1). Column 1 equals column 0 of CommandAddressMap, so the set point drawn on the
        /// cooler is the same word that btnSettingTemper_Click edits.
        /// </summary>
        int[,] temperInfo = new int[,] { { 211, 248 }, { 212, 263 }, { 213, 278 }, { 214, 293 } };
        /// <summary>
        /// Control-state address per unit, read in UpdateUI and passed to SetControlState.
        /// </summary>
        int[] stateInfo = new int[] { 229, 230, 231, 232 };
        /// <summary>
        /// Defrost type, operation time and operation count addresses, in this array and the next
        /// two, indexed by the defrost tab index 0-3.
        /// </summary>
        int[] defrostType = new int[] { 251, 266, 281, 296 };
        int[] defrostOpTime = new int[] { 252, 267, 282, 297 };
        int[] defrostOpCount = new int[] { 253, 268, 283, 298 };
        /// <summary>
        /// Nine defrost schedule slots per unit, with row = defrost tab index and column = slot
        /// number minus one. Each word holds the hour in its high byte and the minute in its low
        /// byte; UpdateUI reads it this way and SetDefrostTimeForDWController writes it this way.
        /// </summary>
        int[,] defrostSchedule = new int[,] { { 254, 255, 256, 257, 258, 259, 260, 261, 262 }, { 269, 270, 271, 272, 273, 274, 275, 276, 277 }, { 284, 285, 286, 287, 288, 289, 290, 291, 292 }, { 299, 300, 301, 302, 303, 304, 305, 306, 307 } };


        /// <summary>
        /// Signature of UpdateRealtimeGraphCall for Dispatcher.BeginInvoke. The parameters are
        /// numbered like the graphs and their tags, which skip 5 and 6.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4,
                                                 double value7, double value8, double value9, double value10);

        /// <summary>
        /// Loads only the XAML. Init does not run, so the chart series and point lists stay unset.
        /// </summary>
        public DV_UCDDC4704SV100()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the controller name and keeps the controller for the setup and power handlers,
        /// then builds the chart in Init. UpdateUI returns without doing anything when controller
        /// is null, so this constructor is the one that enables updates.
        /// </summary>
        public DV_UCDDC4704SV100(Controller controller, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            this.controller = controller;

            Init();
        }

        /// <summary>
        /// Creates the eight plotted series with fixed colours and a line width of 2. Each graph's
        /// description is tagged with the same number as its colour slot, and the graphs are kept
        /// in SeriesCollection so the legend toggles can find them by tag.
        /// </summary>
        private void Init()
        {
            realtimePlotter.NewLegendVisible = false;

            var legendItem = new Microsoft.Research.DynamicDataDisplay.Charts.NewLegendItem();

            // Slots 4 and 5 keep the default colour; only the slots matching graph numbers 0-3 and
            // 6-9 are filled.
            Color[] colors = new Color[10];
            colors[0] = Color.FromRgb(172, 113, 71);
            colors[1] = Color.FromRgb(168, 82, 62);
            colors[2] = Color.FromRgb(219, 100, 82);
            colors[3] = Color.FromRgb(80, 63, 0);
            colors[6] = Color.FromRgb(0, 118, 74);
            colors[7] = Color.FromRgb(0, 85, 91);
            colors[8] = Color.FromRgb(0, 149, 159);
            colors[9] = Color.FromRgb(51, 116, 186);

            rtgraph_temper1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_SettingHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_CurrHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temperAvg = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_Currtemper = new ObservableCollection<RealtimeGraphItem>();
            // 유닛#1온도
            var graph1 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper1), colors[0], 2, string.Format("{0}{1}", Res2Str("unit1"), Res2Str("temper")));

            // 유닛#2온도
            var graph2 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper2), colors[1], 2, string.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")));

            // 유닛#3온도
            var graph3 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper3), colors[2], 2, string.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")));

            // 유닛#4온도
            var graph4 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper4), colors[3], 2, string.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")));

            // 설정습도
            var graph7 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_SettingHumi), colors[6], 2, string.Format("{0}", Res2Str("set_humi")));

            // 현재습도
            var graph8 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_CurrHumi), colors[7], 2, string.Format("{0}", Res2Str("current_humi")));

            // 평균온도
            var graph9 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temperAvg), colors[8], 2, string.Format("{0}", Res2Str("avg_temp2")));

            // 현재온도
            var graph10 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_Currtemper), colors[9], 2, string.Format("{0}", Res2Str("current_temp")));

            // The toggle handlers find a series by comparing these strings, with Equals, to the
            // Description.Tag carried in the toggle button's Tag.
            graph1.Description.Tag = "0";
            graph2.Description.Tag = "1";
            graph3.Description.Tag = "2";
            graph4.Description.Tag = "3";

            graph7.Description.Tag = "6";
            graph8.Description.Tag = "7";
            graph9.Description.Tag = "8";
            graph10.Description.Tag = "9";

            // Graphs 5 and 6 do not exist, so SeriesCollection holds eight graphs in the order of
            // their tags.
            SeriesCollection.Add(graph1);
            SeriesCollection.Add(graph2);
            SeriesCollection.Add(graph3);
            SeriesCollection.Add(graph4);
            SeriesCollection.Add(graph7);
            SeriesCollection.Add(graph8);
            SeriesCollection.Add(graph9);
            SeriesCollection.Add(graph10);
        }

        /// <summary>
        /// Puts the power image into its initial state with a zero value before any packet has
        /// arrived.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
        }

        /// <summary>
        /// Wraps a point list as a chart data source. X is the point's Date converted through
        /// dateAxis, so points line up on the time axis, and Y is the raw Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Queues the eight readings onto the plotter's dispatcher without waiting, because the
        /// point lists are bound to the chart and are changed there. UpdateUI calls this after it
        /// has queued its own UI action.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4,
                                         double value7, double value8, double value9, double value10)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                                        value1, value2, value3, value4, value7, value8, value9, value10);
        }

        /// <summary>
        /// Keeps each series inside a sliding time window and appends one point per series. All new
        /// points share one time stamp, so the lines stay aligned on the X axis. Any exception is
        /// swallowed, so a failure drops the rest of that sample without stopping later updates.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4,
                                         double value7, double value8, double value9, double value10)
        {
            DateTime dt = DateTime.Now;

            try
            {
                // Points are added in time order, so the oldest sit at the front. The loop removes
                // index 0 until the first point inside the window is reached. With
                // RealtimeGraphWidth 10 the window is 600 seconds, and a point 601 seconds old is
                // removed.
                while (rtgraph_temper1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_temper1[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_temper2.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_temper2[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_temper3.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_temper3[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_temper4.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_temper4[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_SettingHumi.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_SettingHumi[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_SettingHumi.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_CurrHumi.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_CurrHumi[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_CurrHumi.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_temperAvg.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_temperAvg[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temperAvg.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_Currtemper.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_Currtemper[0];

                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_Currtemper.RemoveAt(0);
                    else
                        break;
                }

                // The new points are appended after trimming, so each list ends with the sample
                // taken at dt.
                rtgraph_temper1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_temper2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                rtgraph_temper3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                rtgraph_temper4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });

                rtgraph_SettingHumi.Add(new RealtimeGraphItem() { Date = dt, Rate = value7 });
                rtgraph_CurrHumi.Add(new RealtimeGraphItem() { Date = dt, Rate = value8 });
                rtgraph_temperAvg.Add(new RealtimeGraphItem() { Date = dt, Rate = value9 });
                rtgraph_Currtemper.Add(new RealtimeGraphItem() { Date = dt, Rate = value10 });
            }
            catch (Exception)
            {
            }
            finally { Console.WriteLine(realtimePlotter); }
        }

        /// <summary>
        /// Entry point for each received packet; null or empty packets and a missing controller are
        /// ignored. The packet is stored in the field before anything is decoded, because every
        /// Get*Value helper reads the field rather than an argument.
        /// </summary>
        public override void UpdateUI(byte[] packet)
        {
            if (packet == null) return;
            if (packet.Length == 0) return;
            if (controller == null) return;

            this.packet = packet;
            int arrayPosition = 0;
            // The power state comes from the low byte (pos + 1) of the word at address 247. It is
            // applied directly on the calling thread, unlike the rest of the display.
            arrayPosition = CalAddress.mGetConverterAddressPos(247);
            SetImagePowerButton(imgPower, packet[arrayPosition + 1], 1);

            // Both lists are rebuilt from the stored packet before the dispatcher action is
            // queued, and the action reads these fields rather than local copies.
            useYn = GetEquipUseYn();
            diNcNo = GetDI1Setting();


            // Everything in this action runs later on the UI thread and reads this.packet at that
            // time. If another UpdateUI stores a newer packet first, the action shows the newer
            // values.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                // Address 357 selects the cooler drawing and the label: 0 means individual sensors
                // and any other value means average. brMode.Tag receives the number as text.
                int mode = GetUnsignedIntValue(357);
                brMode.Tag = string.Format("{0}", mode);

                if (mode == 0)
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("indivisual"));
                    UnitCooler = FindVisualChildren<Facilities.UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("indi"));
                }
                else
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("avg"));
                    UnitCooler = FindVisualChildren<Facilities.UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("avg"));
                }

                // If neither named drawing exists, the whole action returns here, so the
                // indicator, defrost, general and status sections below are not refreshed either.
                if (UnitCooler == null) return;

                // Names six unit slots on the drawing. The loop below drives at most four units,
                // bounded by the rows of temperInfo.
                for (int i = 0; i < 6; i++)
                {
                    UnitCooler.SetUnitName(i, Res2Str("unit" + (i + 1)));
                }

                // Signed words in tenths: a raw -35 shows as -3.5℃ and a raw 456 as 45.6%.
                txtTemperAll.Text = string.Format("{0:F1}℃", GetSignedIntValue(224) * 0.1);
                txtCurrTemper.Text = string.Format("{0:F1}℃", GetSignedIntValue(225) * 0.1);
                txtCurrentHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(226) * 0.1);
                txtSettingHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(308) * 0.1);

                // Bounded by both lists, so with six use flags and four temperInfo rows it handles
                // units 0-3. The enable state is written only when it differs from what the
                // drawing already shows.
                for (int i = 0; i < useYn.Count && i < temperInfo.GetLength(0); i++)
                {
                    if (useYn[i] != UnitCooler.IsUnitEnabled(i))
                    {
                        UnitCooler.SetUseYn(i, useYn[i]);
                    }

                    if (useYn[i])
                    {
                        // Both temperatures are formatted by GetTemperatureInfo as signed tenths
                        // with one decimal.
                        UnitCooler.SetCurrentTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 0]));
                        UnitCooler.SetSettingTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 1]));

                        int state = GetUnsignedIntValue(stateInfo[i]);
                        UnitCooler.SetControlState(i, state);

                        // Address 207 packs one run bit per unit at bit 4*i (bits 0, 4, 8 and 12).
                        // For example, a word of 0x0110 marks units 1 and 2 as running and unit 0
                        // as stopped.
                        int tmp = GetUnsignedIntValue(207);
                        ushort lEquipment_B_Run = 0;
 
                        switch(i)
                        {
                            case 0:
                                lEquipment_B_Run = ExtractBits((ushort)tmp, 1, 0);
                                break;
                            case 1:
                                lEquipment_B_Run = ExtractBits((ushort)tmp, 1, 4);
                                break;
                            case 2:
                                lEquipment_B_Run = ExtractBits((ushort)tmp, 1, 8);
                                break;
                            case 3:
                                lEquipment_B_Run = ExtractBits((ushort)tmp, 1, 12);
                                break;
                        }
                        if (lEquipment_B_Run == 0)
                        {
                            UnitCooler.Run(i, false);
                        }
                        else
                            UnitCooler.Run(i, true);
                    }

                    else
                    {
                        // Units switched off in the use flags are drawn stopped with control state
                        // -1, whatever their run bit says.
                        UnitCooler.Run(i, false);
                        UnitCooler.SetControlState(i, -1);
                    }
                }

                /* Indicator */
                SetGeneralSetting();
                // The three tab setpoints take their addresses from CommandAddressMap for the
                // selected general tab, so switching tabs changes which unit is shown on the next
                // update.
                SetGeneralSettingValue("txtSetTemper", Category.SET_TEMPER);
                SetGeneralSettingValue("txtSetCoolingdev", Category.SET_COOLING_DEV);
                SetGeneralSettingValue("txtSetHeatingdev", Category.SET_HEATING_DEV);

                /* Defrost */
                SetDefrostType("txtDefrostType");
                // These defrost fields, like SetDefrostType above, use the selected defrost tab
                // index to pick the unit's address or bit.
                SetDefrostOperationTime("txtOperationTime");
                SetDefrostOperationCount("txtDefrostingCount");
                SetDefrostStatus("txtDefrostStatus");
                SetForceDefrost("txtForceDefrost");

                // Slots 1 to count get their hour (high byte) and minute (low byte) from
                // defrostSchedule, and slots count+1 to 9 are marked unused. With count 3, slots
                // 1-3 are filled and slots 4-9 are cleared.
                if (defrostScheduleWnd != null)
                {
                    int index = GetCurrentTabIndex(tabDefrostSetting);
                    ushort count = GetDefrostOpCount(index);

                    // The chart clock takes the low bytes of addresses 200 and 201, in that
                    // argument order.
                    defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(packet, 200), CalAddress.mGetConverterAddrToLowByte(packet, 201));

                    if (count > 0)
                    {
                        for (int i = 0; i < count; ++i)
                        {
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i + 1, true);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(i + 1, CalAddress.mGetConverterAddrToHighByte(packet, defrostSchedule[index, i]), CalAddress.mGetConverterAddrToLowByte(packet, defrostSchedule[index, i]), count);
                        }
                    }

                    if (count < 9)
                    {
                        for (int i = count + 1; i < 10; ++i)
                        {
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i, false);
                        }
                    }
                }

                // Address 310 can reset the selected defrost tab and collapse tabs here. This
                // happens after the defrost fields above were filled from the earlier selection,
                // so they catch up on the next update.
                SetDefrostAdvanceSetting();

                /* General */
                SetRunSystemSetting();
                SetSensorSetting();
                SetAOSetting();
                SetDISesingSetting();
                SetParametersSetting();
                SetAlarmSetting();

                /* System Status */
                SetSystemStatus();
                SetOutputStatus();
                SetAlarmStatus();

                /* integral */
                SetIntegralStatus();
            }));

            // The chart values are read on the calling thread from the packet stored above, before
            // the queued UI action runs. They use the same addresses as the text fields and are
            // scaled from tenths.
            int value1 = GetSignedIntValue(211);
            int value2 = GetSignedIntValue(212);
            int value3 = GetSignedIntValue(213);
            int value4 = GetSignedIntValue(214);
            int value7 = GetSignedIntValue(308);
            int value8 = GetSignedIntValue(226);
            int value9 = GetSignedIntValue(224);
            int value10 = GetSignedIntValue(225);

            UpdateRealtimeGraph(value1 * 0.1, value2 * 0.1, value3 * 0.1, value4 * 0.1, value7 * 0.1, value8 * 0.1, value9 * 0.1, value10 * 0.1);
        }

        /// <summary>
        /// Reads the 16-bit word at a converter address as unsigned. The byte at pos is the high
        /// byte and pos + 1 the low byte; swapping them into buffer makes BitConverter yield
        /// packet[pos] * 256 + packet[pos + 1] on a little-endian host. For example, 0x01, 0x2C
        /// gives 300.
        /// </summary>
        private int GetUnsignedIntValue(int address)
        {
            byte[] buffer = new byte[2];

            int pos = CalAddress.mGetConverterAddressPos(address);
            buffer[0] = packet[pos + 1];
            buffer[1] = packet[pos];

            return BitConverter.ToUInt16(buffer, 0);
        }

        /// <summary>
        /// Uses the same byte order as GetUnsignedIntValue but reads a signed 16-bit value, so
        /// 0xFF, 0x38 gives -200, which callers show as -20.0.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] buffer = new byte[2];

            int pos = CalAddress.mGetConverterAddressPos(address);
            buffer[0] = packet[pos + 1];
            buffer[1] = packet[pos];

            return BitConverter.ToInt16(buffer, 0);
        }

        /// <summary>
        /// Combines the signed read with tenths formatting, so a raw 123 becomes 12.3℃.
        /// </summary>
        private string GetTemperatureInfo(int address)
        {
            byte[] buffer = new byte[2];

            int pos = CalAddress.mGetConverterAddressPos(address);
            buffer[0] = packet[pos + 1];
            buffer[1] = packet[pos];

            short temper = BitConverter.ToInt16(buffer, 0);
            return string.Format("{0:F1}℃", temper * 0.1);
        }

        /// <summary>
        /// Shifts src right by loc and masks it with area; with area 1 it returns bit loc as 0 or
        /// 1. For example, src 0x0B with loc 3 gives 1.
        /// </summary>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            var bitsToConvert = (byte)((src >> loc) & area);
            return bitsToConvert;
        }

        /// <summary>
        /// Word-sized overload used for the run bits at address 207, where loc reaches 12, beyond a
        /// single byte.
        /// </summary>
        public static ushort ExtractBits(ushort src, ushort area, int loc)
        {
            return (ushort)((src >> loc) & area);
        }

        /// <summary>
        /// Decodes the unit use flags from bits 0-5 of the low byte (pos + 1) of address 324. A low
        /// byte of 0x0B gives true, true, false, true, false, false.
        /// </summary>
        private List<bool> GetEquipUseYn()
        {
            List<bool> usedList = new List<bool>();

            int loc = CalAddress.mGetConverterAddressPos(324);
            var bitbuf = packet[loc + 1];

            for (int i = 0; i < 6; ++i)
            {
                var bitsToConvert = ExtractBits(bitbuf, 1, i);

                if (bitsToConvert == 1)
                {
                    usedList.Add(true);
                }
                else
                    usedList.Add(false);
            }

            return usedList;
        }

        /// <summary>
        /// Builds twelve 0/1 entries from address 325. Entries 0-7 are bits 0-7 of the low byte,
        /// and entries 8-11 are bits 0-3 of the high byte, that is, word bits 8-11.
        /// </summary>
        private List<byte> GetDI1Setting()
        {
            List<byte> ncnoList = new List<byte>();

            int loc = CalAddress.mGetConverterAddressPos(325);
            var bitbuf = packet[loc + 1];

            for (int i = 0; i < 8; ++i)
            {
                var bitsToConvert = ExtractBits(bitbuf, 1, i);
                ncnoList.Add(bitsToConvert);
            }

            bitbuf = packet[loc];
            for (int i = 0; i < 4; ++i)
            {
                var bitsToConvert = ExtractBits(bitbuf, 1, i);
                ncnoList.Add(bitsToConvert);
            }

            return ncnoList;
        }

        /// <summary>
        /// Returns two 0/1 entries from bits 0 and 1 of the low byte of address 326.
        /// </summary>
        private List<byte> GetDI2Setting()
        {
            List<byte> ncnoList = new List<byte>();

            int loc = CalAddress.mGetConverterAddressPos(326);
            var bitbuf = packet[loc + 1];


            for (int i = 0; i < 2; ++i)
            {
                var bitsToConvert = ExtractBits(bitbuf, 1, i);
                ncnoList.Add(bitsToConvert);
            }

            return ncnoList;
        }

        /// <summary>
        /// Fills every tagged TextBlock in grdDISensing: the Tag is the address and the word is
        /// tenths of a second. {0:F0} rounds to whole seconds, so 27 shows as 3 followed by the
        /// seconds label. The query is lazy, so Count() and ElementAt(i) walk the visual tree again
        /// on each pass, as in the other Set* methods.
        /// </summary>
        private void SetDISesingSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdDISensing).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                // A Tag that is not numeric text makes Convert.ToInt32 throw, which ends the rest
                // of the dispatcher action.
                int address = Convert.ToInt32(t.Tag);

                int value = GetUnsignedIntValue(address);

                t.Text = string.Format("{0:F0}{1}", value * 0.1, Res2Str("sec"));
            }
        }

        /// <summary>
        /// Formats the parameter grid by the address in each Tag. 313 is raw; 314-316 are seconds
        /// with 0 shown as unused; 317 and 318 are two-way choices; 319-320 are signed tenths in ℃;
        /// 321-322 are signed tenths in %; 388-389 are raw seconds with a fixed unit label. Tags
        /// with other addresses are left untouched.
        /// </summary>
        private void SetParametersSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdParameter).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;
            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int value;

                switch (address)
                {
                    case 313:
                        value = GetUnsignedIntValue(address);
                        t.Text = string.Format("{0}", value);

                        break;

                    case 314:
                    case 315:
                    case 316:
                        value = GetUnsignedIntValue(address);
                        // A stored 0 is shown as the unused label rather than 0 seconds. The delay
                        // buttons treat that label as 0 when prefilling.
                        t.Text = value == 0 ? Res2Str("unused") : string.Format("{0}{1}", value, Res2Str("sec"));

                        break;

                    case 317:
                        value = GetUnsignedIntValue(address);
                        t.Text = value == 0 ? Res2Str("always") : Res2Str("interlock2");


                        break;

                    case 318:
                        value = GetUnsignedIntValue(address);
                        t.Text = value == 0 ? Res2Str("unused") : Res2Str("used");

                        break;

                    case 319:
                    case 320:
                        value = GetSignedIntValue(address);
                        t.Text = string.Format("{0}{1}", value * 0.1, "℃");

                        break;

                    case 321:
                    case 322:
                        value = GetSignedIntValue(address);
                        t.Text = string.Format("{0}{1}", value * 0.1, "%");

                        break;

                    case 388:
                    case 389:
                        value = GetUnsignedIntValue(address);
                        t.Text = string.Format("{0}{1}", value, "초");

                        break;
                }
            }
        }

        /// <summary>
        /// The alarm thresholds at 345 and 346 use -401 as the unused marker and are otherwise
        /// signed tenths in ℃, so -150 shows -15℃. 347 is a count where 0 means unused.
        /// btnAlarm_Click offers the same -401 marker when editing.
        /// </summary>
        private void SetAlarmSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdAlarm).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int value;

                switch (address)
                {
                    case 345:
                    case 346:
                        value = GetSignedIntValue(address);
                        if (value == -401)
                        {
                            t.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            t.Text = string.Format("{0}{1}", value * 0.1, "℃");
                        }

                        break;

                    case 347:
                        value = GetSignedIntValue(address);
                        if (value == 0)
                        {
                            t.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            t.Text = string.Format("{0}{1}", value, Res2Str("count"));
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Drives the system-status LEDs. Each Image Tag is address * 10 + bit, read from the low
        /// byte of that word, so a Tag of 2293 would test bit 3 (mask 0x08) of the low byte of
        /// address 229.
        /// </summary>
        private void SetSystemStatus()
        {
            var list = FindVisualChildren<Image>(grdSystemStatus).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                Image t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int maped_address = address / 10;
                int offset = address % 10;

                int pos = CalAddress.mGetConverterAddressPos(maped_address);
                var bitbuf = packet[pos + 1];
                SetLEDForSystem(bitbuf, (byte)(1 << offset), t);
            }
        }

        /// <summary>
        /// Output LEDs use Tag = address * 100 + bit, which allows bits 0-15. Bits below 8 come
        /// from the low byte (pos + 1); bits 8-15 come from the high byte (pos) after subtracting
        /// 8. A Tag of 33012 would therefore test mask 0x10 in the high byte of address 330.
        /// </summary>
        private void SetOutputStatus()
        {
            var list = FindVisualChildren<Image>(grdOutput).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                Image t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int maped_address = address / 100;
                int offset = address % 100;

                int pos = CalAddress.mGetConverterAddressPos(maped_address);
                byte bitbuf;

                if (offset < 8)
                {
                    bitbuf = packet[pos + 1];
                    SetLEDForSystem(bitbuf, (byte)(1 << offset), t);
                }
                else
                {
                    offset -= 8;
                    bitbuf = packet[pos];
                    SetLEDForSystem(bitbuf, (byte)(1 << offset), t);
                }
            }
        }

        /// <summary>
        /// Uses the same address * 100 + bit decoding as SetOutputStatus, but draws the LED with
        /// SetLEDForWarning.
        /// </summary>
        private void SetAlarmStatus()
        {
            var list = FindVisualChildren<Image>(grdAlarmStatus).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                Image t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int maped_address = address / 100;
                int offset = address % 100;

                int pos = CalAddress.mGetConverterAddressPos(maped_address);
                byte bitbuf;

                if (offset < 8)
                {
                    bitbuf = packet[pos + 1];
                    SetLEDForWarning(bitbuf, (byte)(1 << offset), t);
                }
                else
                {
                    offset -= 8;
                    bitbuf = packet[pos];
                    SetLEDForWarning(bitbuf, (byte)(1 << offset), t);
                }
            }
        }

        /// <summary>
        /// Shows each tagged word as an unsigned whole number followed by the hours label, with no
        /// scaling.
        /// </summary>
        private void SetIntegralStatus()
        {
            var list = FindVisualChildren<TextBlock>(grdIntegral).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);

                int value = GetUnsignedIntValue(address);
                t.Text = string.Format("{0}{1}", value, Res2Str("hours"));
            }
        }

        /// <summary>
        /// Formats the sensor grid by Tag address. 358 shows used or unused and also shows or
        /// collapses the current-temperature and CP01 humidity panels. 349-352 are signed tenths in
        /// ℃. Tags 353-357 are accepted and left unchanged.
        /// </summary>
        private void SetSensorSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdSensor).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int value;

                switch (address)
                {
                    case 358:
                        value = GetUnsignedIntValue(address);
                        t.Text = value == 0 ? Res2Str("unused") : Res2Str("used");

                        if (value == 0)
                        {
                            brCurrTemper.Visibility = Visibility.Collapsed;
                            brCp01CurrHumi.Visibility = Visibility.Collapsed;
                            brCp01SetHumi.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            brCurrTemper.Visibility = Visibility.Visible;
                            brCp01CurrHumi.Visibility = Visibility.Visible;
                            brCp01SetHumi.Visibility = Visibility.Visible;
                        }
                        break;

                    case 359:
                    case 360:
                        value = GetSignedIntValue(address);
                        t.Text = address == 392 ? string.Format("{0:F1}℃", value * 0.1) : string.Format("{0:F1}%", value * 0.1);

                        break;

                    case 349:
                    case 350:
                    case 351:
                    case 352:
                        value = GetSignedIntValue(address);
                        t.Text = string.Format("{0:F1}℃", value * 0.1);

                        break;

                    // Tags 3480-3483 encode address 348 and bits 0-3. For example, 3482 reads bit
                    // 2 of the low byte and shows used when it is 1.
                    case 3480:
                    case 3481:
                    case 3482:
                    case 3483:
                        int tmpad = address / 10;
                        int offset = address % 10;
                        int pos = CalAddress.mGetConverterAddressPos(tmpad);
                        byte bitbuf = packet[pos + 1];
                        byte bitsToConvert = ExtractBits(bitbuf, 1, offset);
                        t.Text = bitsToConvert == 0 ? Res2Str("unused") : Res2Str("used");
                        break;

                    case 353:
                        break;

                    case 354:
                        break;

                    case 355:
                        break;

                    case 356:
                        break;

                    case 357:
                        break;
                }
            }
        }

        /// <summary>
        /// Formats the analog-output grid. 377-378 are type names; 379-380 and 384-387 are signed
        /// whole percents; 382-383 are tenths of a second rounded by F0. 3810-3811 are bits 0-1 of
        /// address 381, shown as direct (0) or reverse (1). A bare 381 Tag is ignored.
        /// </summary>
        private void SetAOSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdAO).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int value;

                switch (address)
                {
                    case 377:
                    case 378:
                        value = GetUnsignedIntValue(address);
                        SetFormatedAOType(t, value);
                        break;

                    case 379:
                    case 380:
                        value = GetSignedIntValue(address);
                        t.Text = string.Format("{0}%", value);
                        break;

                    case 3810:
                    case 3811:
                        int pos = CalAddress.mGetConverterAddressPos(address / 10);
                        var bitbuf = packet[pos + 1];
                        var bitsToConvert = ExtractBits(bitbuf, 1, address % 10);
                        SetFormatedAODirect(t, bitsToConvert);
                        break;

                    case 382:
                    case 383:
                        value = GetUnsignedIntValue(address);
                        t.Text = string.Format("{0:F0}{1}", value * 0.1, Res2Str("sec"));
                        break;

                    case 384:
                    case 385:
                    case 386:
                    case 387:
                        value = GetSignedIntValue(address);
                        t.Text = string.Format("{0}%", value);
                        break;

                    case 381:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the AO type word: 1 is temperature, 2 is humidity and anything else is unused,
        /// matching the 0/1/2 choices offered by btnAOType_Click. A null target is ignored.
        /// </summary>
        private void SetFormatedAOType(TextBlock target, int value)
        {
            if (target != null)
            {
                switch (value)
                {
                    case 1:
                        target.Text = Res2Str("temper");
                        break;
                    case 2:
                        target.Text = Res2Str("humi");
                        break;
                    default:
                        target.Text = Res2Str("unused");
                        break;
                }
            }
        }

        /// <summary>
        /// A zero bit means direct and any other value reverse; btnAODirection_Click labels the set
        /// state reverse to match.
        /// </summary>
        private void SetFormatedAODirect(TextBlock target, byte value)
        {
            if (value == 0)
            {
                target.Text = Res2Str("direct");
            }
            else
            {
                target.Text = Res2Str("reverse");
            }
        }

        /// <summary>
        /// Shows the i-th tagged TextBlock as used or unused from useYn[i]. The Tag must be numeric
        /// but does not choose the flag, so block order in grdRunSystem decides which unit each one
        /// shows; useYn holds six entries.
        /// </summary>
        private void SetRunSystemSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdRunSystem).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);

                t.Text = useYn[i] ? Res2Str("used") : Res2Str("unused");
            }
        }

        /// <summary>
        /// Address 310, the defrost kind, also reconfigures the defrost tabs through
        /// SetVisableForDefrostKind. 311 and 312 are seconds with 0 shown as unused.
        /// </summary>
        private void SetDefrostAdvanceSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdDefrost).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);
                int value;

                switch (address)
                {
                    case 310:
                        value = GetUnsignedIntValue(address);
                        // This runs on every update, so in synchronized mode the first defrost tab
                        // is re-selected each time.
                        SetVisableForDefrostKind(value);

                        t.Text = value == 0 ? string.Format("{0}", Res2Str("indivisual")) : string.Format("{0}", Res2Str("synchronization"));
                        break;

                    case 311:
                    case 312:
                        value = GetUnsignedIntValue(address);
                        t.Text = value == 0 ? string.Format("{0}", Res2Str("unused")) : string.Format("{0}{1}", value, Res2Str("sec"));
                        break;
                }
            }
        }

        /// <summary>
        /// For 0 (individual), the four unit tabs are shown with unit 1's header. Otherwise the
        /// first tab is selected and renamed to the synchronization label, and tabs 2-4 are
        /// collapsed, so the defrost fields read unit 1's addresses.
        /// </summary>
        private void SetVisableForDefrostKind(int value)
        {
            if (value == 0)
            {
                tabUnit1.Header = Res2Str("unit1");
                tabUnit2.Visibility = Visibility.Visible;
                tabUnit3.Visibility = Visibility.Visible;
                tabUnit4.Visibility = Visibility.Visible;
            }
            else
            {
                tabDefrostSetting.SelectedIndex = 0;

                tabUnit1.Header = Res2Str("synchronization");
                tabUnit2.Visibility = Visibility.Collapsed;
                tabUnit3.Visibility = Visibility.Collapsed;
                tabUnit4.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Clears the three setpoint texts when the general tab changes, so the previous unit's
        /// values are not shown until the next UpdateUI reads the new tab's addresses. Only the
        /// first name is checked for null; the other two are expected to exist once it is found.
        /// </summary>
        private void tabGeneralSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabItem = sender as TabControl;
            var targetTxt = GetVisualTextBlock(tabItem, "txtSetTemper");

            if (targetTxt != null)
            {
                targetTxt.Text = "";
                targetTxt = GetVisualTextBlock(tabItem, "txtSetCoolingdev");
                targetTxt.Text = "";
                targetTxt = GetVisualTextBlock(tabItem, "txtSetHeatingdev");
                targetTxt.Text = "";
            }
        }

        /// <summary>
        /// Applies the same clearing to the five defrost fields when the defrost tab changes.
        /// </summary>
        private void tabDefrostSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabItem = sender as TabControl;
            var targetTxt = GetVisualTextBlock(tabItem, "txtDefrostType");

            if (targetTxt != null)
            {
                targetTxt.Text = "";
                targetTxt = GetVisualTextBlock(tabItem, "txtOperationTime");
                targetTxt.Text = "";
                targetTxt = GetVisualTextBlock(tabItem, "txtDefrostingCount");
                targetTxt.Text = "";
                targetTxt = GetVisualTextBlock(tabItem, "txtDefrostStatus");
                targetTxt.Text = "";
                targetTxt = GetVisualTextBlock(tabItem, "txtForceDefrost");
                targetTxt.Text = "";
            }
        }

        /// <summary>
        /// A lazy, depth-first walk of the visual tree. It yields the start element itself when it
        /// is a T, then each descendant that is a T, parents before children. A null start yields
        /// nothing, and only elements reachable through VisualTreeHelper are visited.
        /// </summary>
        internal IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                if (dependencyObject is T) yield return (T)dependencyObject;

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
                    foreach (T childOfChild in FindVisualChildren<T>(child)) yield return childOfChild;
                }
            }
        }

        /// <summary>
        /// Writes every tagged TextBlock of grdGeneral as signed tenths with one decimal and a
        /// percent sign, so a raw 655 shows 65.5%.
        /// </summary>
        private void SetGeneralSetting()
        {
            var list = FindVisualChildren<TextBlock>(grdGeneral).Where(x => x.Tag != null);

            if (list == null || list.Count() < 1) return;

            for (int i = 0; i < list.Count(); i++)
            {
                TextBlock t = list.ElementAt(i);
                int address = Convert.ToInt32(t.Tag);

                t.Text = string.Format("{0:F1}%", GetSignedIntValue(address) * 0.1);
            }
        }

        /// <summary>
        /// Finds the named block under the general tab control and fills it from
        /// CommandAddressMap[selected tab, category column] as signed tenths in ℃. When the block
        /// is missing, nothing is read. The category cast is the column index, so its value must
        /// fall within the three columns.
        /// </summary>
        private void SetGeneralSettingValue(string targetName, Category category)
        {
            TextBlock txtBlock = GetVisualTextBlock(tabGeneralSetting, targetName);

            if (txtBlock != null)
            {
                var address = CommandAddressMap[GetCurrentTabIndex(tabGeneralSetting), (int)category];
                int value = GetSignedIntValue(address);
                txtBlock.Text = string.Format("{0:F1}℃", value * 0.1);
            }
        }

        /// <summary>
        /// Shows the selected unit's defrost type: 1 is natural, 2 is heater and anything else is
        /// unused. This is the same 0/1/2 list that btnDefrostType_Click offers.
        /// </summary>
        private void SetDefrostType(string targetName)
        {
            TextBlock txtBlock = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (txtBlock != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostType[index];

                switch (GetUnsignedIntValue(address))
                {
                    case 1:
                        txtBlock.Text = Res2Str("natural");
                        break;
                    case 2:
                        txtBlock.Text = Res2Str("heater");
                        break;
                    default:
                        txtBlock.Text = Res2Str("unused");
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the selected unit's operation time as a raw unsigned number with the minute label,
        /// the same unit btnOperationTime_Click edits in (multiply 1, range 1-600).
        /// </summary>
        private void SetDefrostOperationTime(string targetName)
        {
            TextBlock txtBlock = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (txtBlock != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostOpTime[index];

                int value = GetUnsignedIntValue(address);
                txtBlock.Text = string.Format("{0}{1}", value, Res2Str("minute"));
            }
        }

        /// <summary>
        /// Shows the selected unit's defrost count. UpdateUI and ChangeDefrostTime read the same
        /// word through GetDefrostOpCount to decide how many schedule slots are in use.
        /// </summary>
        private void SetDefrostOperationCount(string targetName)
        {
            TextBlock txtBlock = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (txtBlock != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostOpCount[index];

                int value = GetUnsignedIntValue(address);
                txtBlock.Text = string.Format("{0}{1}", value, Res2Str("count"));
            }
        }

        /// <summary>
        /// Address 227 holds one defrost-status bit per unit in its low byte, picked by the
        /// selected tab index. Tab 2 tests bit 2 (mask 0x04) and shows ON when it is set.
        /// </summary>
        private void SetDefrostStatus(string targetName)
        {
            TextBlock txtBlock = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (txtBlock != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = 227;

                int pos = CalAddress.mGetConverterAddressPos(address);
                var bitbuf = packet[pos + 1];
                var bitsToConvert = ExtractBits(bitbuf, 1, index);

                txtBlock.Text = bitsToConvert == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Uses the same per-unit bit decoding on address 228. The Button_Click handlers toggle the
        /// same 1 &lt;&lt; tab index bit.
        /// </summary>
        private void SetForceDefrost(string targetName)
        {
            TextBlock txtBlock = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (txtBlock != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = 228;

                int pos = CalAddress.mGetConverterAddressPos(address);
                var bitbuf = packet[pos + 1];
                var bitsToConvert = ExtractBits(bitbuf, 1, index);

                txtBlock.Text = bitsToConvert == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Returns the configured number of defrost runs for the unit at index. This count bounds
        /// the schedule slots UpdateUI fills and the slot numbers ChangeDefrostTime accepts.
        /// </summary>
        private ushort GetDefrostOpCount(int index)
        {
            int address = defrostOpCount[index];
            return (ushort)GetUnsignedIntValue(address);
        }

        /// <summary>
        /// Treats no selection (-1) as the first tab, so callers index the address tables with 0
        /// instead of -1.
        /// </summary>
        private int GetCurrentTabIndex(TabControl tab)
        {
            int index = tab.SelectedIndex;
            if (index == -1) index = 0;

            return index;
        }

        /// <summary>
        /// Returns the first TextBlock under the tab control whose Name equals txtName, or null.
        /// </summary>
        private TextBlock GetVisualTextBlock(TabControl parents, string txtName)
        {
            TextBlock txtBlock;
            txtBlock = FindVisualChildren<TextBlock>(parents).FirstOrDefault(x => x.Name.Equals(txtName));

            return txtBlock;
        }

        /// <summary>
        /// List-choice setup that returns the manager's result and registers Callback, so the
        /// chosen value lands in SetupArgs for PostProcess. Normal users are refused, and when
        /// bUncontrollableOnPower is set the change is refused while the controller runs.
        /// </summary>
        private bool SetupControllerListValue2(string itemName, int curValue, ushort address, bool bUncontrollableOnPower, XProtocol.SetupWindows.ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                else
                {
                    return XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values, bUncontrollableOnPower, Callback);
                }
            }
            else
            {
                return XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values, bUncontrollableOnPower, Callback);
            }
        }

        /// <summary>
        /// Numeric-value version of the same flow: normal users are refused, and otherwise the
        /// change is opened through the manager with Callback registered. It does not check the
        /// running state.
        /// </summary>
        private bool SetupControllerValue3(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            else
                return XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, Callback);
        }

        /// <summary>
        /// Keeps the latest setup result until the next callback replaces it.
        /// </summary>
        private void Callback(object sender, ControllerSetupArgs e)
        {
            SetupArgs = e;
        }

        /// <summary>
        /// Copies the last setup value to each address in map except map[index], logging each
        /// successful write through InsertControllingData. Does nothing while no callback has
        /// supplied SetupArgs.
        /// </summary>
        private void PostProcess(int[] map, int index)
        {
            if (SetupArgs == null) return;

            for (int i = 0; i < map.Length; ++i)
            {
                if (i == index)
                    continue;

                if (XProtocolManager.Instance().SetValueForController(controller, (ushort)map[i], SetupArgs.Value, SetupArgs.ItemName, "", 1, 5))
                {
                    string msg = string.Format("{0} {1} : {2}", SetupArgs.ItemName, Res2Str("changed"), "");
                    InsertControllingData(controller.ConverterID, controller.ID, (ushort)map[i], msg);
                }
            }
        }

        /// <summary>
        /// Handles the schedule chart's request. buffer holds the converter id in bytes 0-1 (host
        /// byte order), then the controller id, equipment number, slot number, hour and minute in
        /// bytes 2-6. The write is refused while the controller runs.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                ushort converter_id = 0;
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

                int index = GetCurrentTabIndex(tabDefrostSetting);
                ushort defrostCount = GetDefrostOpCount(index);
                // count is the 1-based slot number. A 0, or a value above the configured defrost
                // count, is dropped without a message.
                if (count > 0 && count <= defrostCount)
                {
                    SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
                }
            }
        }

        /// <summary>
        /// Writes one schedule slot, packing the time as hour * 256 + minute (hour in sourceBuf[1],
        /// the high byte on a little-endian host), so 06:30 becomes 0x061E = 1566. When address 310
        /// is 0, only the selected unit's slot is written; otherwise slot count - 1 is written for
        /// all four units. Exceptions are logged, not rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    int targetDefrost = GetCurrentTabIndex(tabDefrostSetting);

                    byte[] sourceBuf = new byte[2];
                    sourceBuf[1] = hour;
                    sourceBuf[0] = minute;

                    ushort buf = BitConverter.ToUInt16(sourceBuf, 0);
                    string msg = string.Format(string.Format("{0}호기", targetDefrost + 1) + Res2Str("change_defrost_time"), count, hour, minute);

                    int curselectedTab = GetUnsignedIntValue(310);
                    if (curselectedTab == 0)
                    {
                        SetValueForController((ushort)defrostSchedule[targetDefrost, count - 1], buf, msg);
                    }
                    else
                    {
                        for (int i = 0; i < 4; ++i)
                        {
                            SetValueForController((ushort)defrostSchedule[i, count - 1], buf, msg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UCDDC4706SV110::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Edits the selected unit's set temperature at CommandAddressMap[tab, 0], offering the
        /// displayed text as the starting value. Multiply 10 matches the tenths scale used when the
        /// word is displayed.
        /// </summary>
        private void btnSettingTemper_Click(object sender, RoutedEventArgs e)
        {
            int index = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = CommandAddressMap[index, 0];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetTemper");

            if (txtTarget != null)
            {
                string comment = string.Format("{0} : -40~40.0℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("set_temp"), txtTarget.Text, "℃", address, 10, comment, -40, 40);
            }
        }

        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = CommandAddressMap[index, 1];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetCoolingdev");

            if (txtTarget != null)
            {
                string comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("cooling_dev"), txtTarget.Text, "℃", address, 10, comment, 0.1, 9.9);
            }
        }

        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = CommandAddressMap[index, 2];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetHeatingdev");

            if (txtTarget != null)
            {
                string comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("heating_dev"), txtTarget.Text, "℃", address, 10, comment, 0.1, 9.9);
            }
        }

        /// <summary>
        /// Toggles a unit use flag. The Tag is address * 10 + bit, so 3242 gives address 324, mask
        /// 0x0004 and unit number 3. The change is refused while the controller runs.
        /// </summary>
        private void btnUnit1UseYn_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            int addr = id / 10;
            int offset = id % 10;

            SettingBitValue4(sender, (ushort)addr, (ushort)(1 << (offset)), (ushort)(1 << (offset)), Res2Str("used"), Res2Str("unused"), true, offset + 1);
        }

        /// <summary>
        /// Edits the humidity set point at the Tag address, prefilled from the packet as signed
        /// tenths, so 655 is offered as 65.5.
        /// </summary>
        private void btnHumiset_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            int value = GetSignedIntValue(id);
            string comment = string.Format("{0}:0.1~100", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), (value * 0.1).ToString(), "%", (ushort)id, 10, comment, 0, 100);
        }

        /// <summary>
        /// Follows the same pattern as btnHumiset_Click for the humidification deviation, with a
        /// range of 0.1-9.9%.
        /// </summary>
        private void btnHumidifidev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            int value = GetSignedIntValue(id);
            string comment = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), (value * 0.1).ToString(), "%", (ushort)id, 10, comment, 0.1, 9.9);
        }

        /// <summary>
        /// Edits the selected unit's defrost type at defrostType[tab] from the 0/1/2 list (unused,
        /// natural, heater). The running state is not checked.
        /// </summary>
        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("natural"));
            valueItems.Add(2, Res2Str("heater"));
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtDefrostType");

            int index = tabDefrostSetting.SelectedIndex;
            if (index == -1) index = 0;

            if (txtTarget != null)
            {
                int value = GetUnsignedIntValue(defrostType[index]);

                SetupControllerListValue(string.Format("{0}호기", index + 1) + Res2Str("defrost_type"), (int)value, (ushort)defrostType[index], false, valueItems);
            }
        }

        /// <summary>
        /// Prefills with the raw minute value read from defrostOpTime[tab], with multiply 1 and a
        /// range of 1-600.
        /// </summary>
        private void btnOperationTime_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabDefrostSetting);
            int address = defrostOpTime[index];
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtOperationTime");

            if (txtTarget != null)
            {
                string comment = string.Format("{0} : 1~600", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("operation_time"), GetUnsignedIntValue(address).ToString(), Res2Str("minute"), (ushort)address, 1, comment, 1, 600);
            }
        }

        /// <summary>
        /// Edits the selected unit's defrost count, range 1-9, matching the nine schedule columns.
        /// The displayed text, including its count label, is passed as the current value.
        /// </summary>
        private void btnDefrostingCount_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabDefrostSetting);
            int address = defrostOpCount[index];
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtDefrostingCount");

            if (txtTarget != null)
            {
                string comment = string.Format("{0} : 1~9", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("defrosting_count"), txtTarget.Text, Res2Str("count"), (ushort)address, 1, comment, 1, 9);
            }
        }

        /// <summary>
        /// Opens the schedule dialog modally for the selected defrost tab. ShowDialog blocks here,
        /// and while the dialog is open defrostScheduleWnd is non-null, so each UpdateUI refreshes
        /// the chart's slots and clock. Slot edits come back through ChangeDefrostTime.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            // A new window is created on each click. IsUsedSchedule10 is cleared, in line with the
            // nine slots UpdateUI fills, and the chart gets equipment 0 plus the controller's
            // converter and controller ids.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            int index = GetCurrentTabIndex(tabDefrostSetting);
            string tabName = string.Format("unit{0}", index + 1);
            defrostScheduleWnd.scheduleChart.SetControllerName(string.Format("{0} {1}", this.controller.Name, Res2Str(tabName)));
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            // Cleared after the dialog closes, so UpdateUI stops touching the closed window's
            // chart.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Chooses individual (0) or synchronized (1) defrost at the Tag address. The next update
        /// applies the choice to the tab layout through SetVisableForDefrostKind.
        /// </summary>
        private void btnDefrostKind_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("indivisual"));
            valueItems.Add(1, Res2Str("synchronization"));

            SetupControllerListValue(Res2Str("defrost_type"), (int)(ushort)GetUnsignedIntValue(id), (ushort)id, false, valueItems);
        }

        /// <summary>
        /// The displayed unused text stands for a stored 0 (see SetDefrostAdvanceSetting), so 0 is
        /// offered without reading the packet; otherwise the raw seconds are read. Range 0-1500,
        /// multiply 1.
        /// </summary>
        private void btnDefrostAirDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            ushort value = 0;
            if (!txtDefrostAirDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(id);
            }

            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), value.ToString(), Res2Str("sec"), (ushort)id, 1, comment, 0, 1500);
        }

        /// <summary>
        /// Works like btnDefrostAirDelayAfterDefrost_Click, but for the cooling delay after
        /// defrost.
        /// </summary>
        private void btnCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            ushort value = 0;
            if (!txtCoolingDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(id);
            }

            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), value.ToString(), Res2Str("sec"), (ushort)id, 1, comment, 0, 1500);
        }

        /// <summary>
        /// Chooses individual (0) or average (1) at the Tag address; the change is refused while
        /// the controller runs.
        /// </summary>
        private void btnTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("indivisual"));
            valueItems.Add(1, Res2Str("avg"));

            SetupControllerListValue(Res2Str("control_sensor"), (int)(ushort)GetUnsignedIntValue(id), (ushort)id, true, valueItems);
        }

        /// <summary>
        /// Uses the same list pattern for the CP01 sensor, unused (0) or used (1), and is refused
        /// while the controller runs.
        /// </summary>
        private void btnCp01Sensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("used"));

            SetupControllerListValue("CP01 " + Res2Str("sensor"), (int)(ushort)GetUnsignedIntValue(id), (ushort)id, true, valueItems);
        }

        /// <summary>
        /// Toggles bit Tag % 10 of address Tag / 10, but only when the button contains more than
        /// two TextBlocks. The toggle reads the current bit from controller.recent_data, not from
        /// the packet.
        /// </summary>
        private void btnTemperSensor00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            int pos = id / 10;
            int offset = id % 10;

            var itemsOfButton = this.FindVisualChildren<TextBlock>(btn);
            if (itemsOfButton != null)
            {
                if (itemsOfButton.Count() > 2)
                {
                    TextBlock txtblock = itemsOfButton.ElementAt(2);
                    int realPos = CalAddress.mGetConverterAddressPos(pos);
                    var bitbuf = packet[realPos + 1];
                    SettingBitValue3(sender, (ushort)pos, (ushort)(1 << offset), (ushort)(1 << offset), Res2Str("used"), Res2Str("unused"), true);
                }
            }
        }

        /// <summary>
        /// Calibration offsets are signed tenths, so a raw -12 is offered as -1.2. The range is
        /// -9.9 to 9.9, and the change is refused while the controller runs.
        /// </summary>
        private void btnCP01TemperCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            short value = (short)GetSignedIntValue(id);

            SetupControllerValue("CP01 " + Res2Str("temper_cal"), (value * 0.1).ToString(), "℃", (ushort)id, 10, comment, -9.9, 9.9, true);
        }

        private void btnCP01HumiCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            short value = (short)GetSignedIntValue(id);

            SetupControllerValue("CP01 " + Res2Str("humi_cal"), (value * 0.1).ToString(), "%", (ushort)id, 10, comment, -9.9, 9.9, true);
        }

        /// <summary>
        /// Follows the same calibration pattern as the CP01 buttons, for the general temperature
        /// offset.
        /// </summary>
        private void btnTemperCal00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            short value = (short)GetSignedIntValue(id);

            SetupControllerValue(Res2Str("temper_cal") , (value * 0.1).ToString(), "℃", (ushort)id, 10, comment, -9.9, 9.9, true);
        }

        /// <summary>
        /// Only Tags 377 and 378 open the dialog; any other Tag does nothing.
        /// </summary>
        private void btnAOType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("temper"));
            valueItems.Add(2, Res2Str("humi"));

            if (id == 377)
            {
                SetupControllerListValue(Res2Str("ao1_type"), (int)(ushort)GetUnsignedIntValue(id), (ushort)id, true, valueItems);
            }
            else if (id == 378)
            {
                SetupControllerListValue(Res2Str("ao2_type"), (int)(ushort)GetUnsignedIntValue(id), (ushort)id, true, valueItems);
            }
        }

        /// <summary>
        /// AO calibration is a whole signed percent (multiply 1, range -10 to 10). Only Tags 379
        /// and 380 react.
        /// </summary>
        private void btnAOCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-10~10", Res2Str("range"));
            short value = (short)GetSignedIntValue(id);

            if (id == 379)
            {
                SetupControllerValue(Res2Str("ao1_output_cal"), value.ToString(), "%", (ushort)id, 1, comment, -10, 10, true);
            }
            else if (id == 380)
            {
                SetupControllerValue(Res2Str("ao2_output_cal"), value.ToString(), "%", (ushort)id, 1, comment, -10, 10, true);
            }
        }

        /// <summary>
        /// Here the Tag is the bit number itself on address 381, so Tag 1 gives mask 0x0002. A set
        /// bit is labelled reverse, matching SetFormatedAODirect.
        /// </summary>
        private void btnAODirection_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            int addr = CalAddress.mGetConverterAddressPos(381);
            var bitbuf = packet[addr + 1];
            SettingBitValue3(sender, (ushort)381, (ushort)(1 << id), (ushort)(1 << id), Res2Str("reverse"), Res2Str("direct"), true);
        }

        /// <summary>
        /// Acceleration is stored in tenths of a second, so a raw 75 is offered as 7.5 with
        /// multiply 10 and a range of 0-20. Only Tags 382 and 383 react.
        /// </summary>
        private void btnAOAcc_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~20", Res2Str("range"));
            ushort value = (ushort)GetUnsignedIntValue(id);
            if (id == 382)
            {
                SetupControllerValue(Res2Str("ao1_acc"), (value * 0.1).ToString(), Res2Str("sec"), (ushort)id, 10, comment, 0, 20, true);
            }
            else if (id == 383)
            {
                SetupControllerValue(Res2Str("ao2_acc"), (value * 0.1).ToString(), Res2Str("sec"), (ushort)id, 10, comment, 0, 20, true);
            }
        }

        /// <summary>
        /// The lower and upper output limits are raw whole percents from 0 to 100. Each handler
        /// reacts only to its two Tags: 384-385 here and 386-387 in btnAOUpper_Click.
        /// </summary>
        private void btnAOLower_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~100", Res2Str("range"));

            ushort value = (ushort)GetUnsignedIntValue(id);
            if (id == 384)
            {
                SetupControllerValue(Res2Str("ao1_output_lower"), value.ToString(), "%", (ushort)id, 1, comment, 0, 100, true);
            }
            else if (id == 385)
            {
                SetupControllerValue(Res2Str("ao2_output_lower"), value.ToString(), "%", (ushort)id, 1, comment, 0, 100, true);
            }
        }

        private void btnAOUpper_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~100", Res2Str("range"));

            ushort value = (ushort)GetUnsignedIntValue(id);
            if (id == 386)
            {
                SetupControllerValue(Res2Str("ao1_output_upper"), value.ToString(), "%", (ushort)id, 1, comment, 0, 100, true);
            }
            else if (id == 387)
            {
                SetupControllerValue(Res2Str("ao2_output_upper"), value.ToString(), "%", (ushort)id, 1, comment, 0, 100, true);
            }
        }

        /// <summary>
        /// Subtracting 16 from the Tag gives the bit in address 326, so Tag 17 toggles mask 0x0002,
        /// shown as N.C when set and N.O when clear.
        /// </summary>
        private void btnDI2_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            id -= 16;

            int addr = CalAddress.mGetConverterAddressPos(326);
            var bitbuf = packet[addr + 1];
            SettingBitValue3(sender, (ushort)326, (ushort)(1 << (id)), (ushort)(1 << (id)), "N.C", "N.O", true);
        }

        /// <summary>
        /// Sensing time is stored in tenths of a second, so a raw 25 is offered as 2.5, with a
        /// range of 0-600 and multiply 10.
        /// </summary>
        private void btnDISensing_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~600", Res2Str("range"));
            ushort value = (ushort)GetUnsignedIntValue(id);

            SetupControllerValue(Res2Str("input_sensing_time"), (value * 0.1).ToString(), Res2Str("sec"), (ushort)id, 10, comment, 0, 600, true);
        }

        /// <summary>
        /// Dispatches by Tag address, using the same formats SetParametersSetting uses for display.
        /// These are seconds (314-316), list choices (317-318), signed tenths in ℃ (319-320),
        /// tenths in % (321-322) and raw seconds (388-389). Other Tags do nothing.
        /// </summary>
        private void btnParameter_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string title = "";
            string comment;
            ushort value;

            switch (id)
            {
                case 314:
                case 315:
                case 316:
                    title = id == 314 ? "outage_recovery" : (id == 315 ? "stop_delay" : "run_delay");
                    comment = string.Format("{0}:0~600", Res2Str("range"));
                    value = (ushort)GetUnsignedIntValue(id);
                    SetupControllerValue(Res2Str(title), value.ToString(), Res2Str("sec"), (ushort)id, 1, comment, 0, 600, true);

                    break;

                case 317:
                case 318:
                    title = id == 317 ? "airblow_type" : "heating_run";
                    XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();

                    if (id == 317)
                    {
                        valueItems.Add(0, Res2Str("always"));
                        valueItems.Add(1, Res2Str("interlock2"));
                        SetupControllerListValue(Res2Str("airblow_type"), (int)(ushort)GetUnsignedIntValue(id), (ushort)id, true, valueItems);
                    }
                    else
                    {
                        valueItems.Add(0, Res2Str("unused"));
                        valueItems.Add(1, Res2Str("used"));
                        SetupControllerListValue(Res2Str("heating_run"), (int)(ushort)GetUnsignedIntValue(id), (ushort)id, true, valueItems);
                    }

                    break;

                case 319:
                case 320:
                    title = id == 319 ? "control_temp_record_lower_limit" : "control_temp_record_upper_limit";
                    comment = string.Format("{0}:-40~40", Res2Str("range"));
                    value = (ushort)GetUnsignedIntValue(id);
                    // The word is read as unsigned and cast back to short to restore its sign, so
                    // 0xFFCE becomes -50 and is offered as -5.
                    SetupControllerValue(Res2Str(title), ((short)value * 0.1).ToString(), "℃", (ushort)id, 10, comment, -40, 40, true);

                    break;

                case 321:
                case 322:
                    title = id == 321 ? "control_humi_record_lower_limit" : "control_humi_record_upper_limit";
                    comment = string.Format("{0}:0~100", Res2Str("range"));
                    value = (ushort)GetUnsignedIntValue(id);
                    SetupControllerValue(Res2Str(title), (value * 0.1).ToString(), "%", (ushort)id, 10, comment, 0, 100, true);
                    break;

                case 388:
                case 389:
                    title = id == 388 ? "pumpdown" : "comp_delay";
                    comment = string.Format("{0}:0~600", Res2Str("range"));
                    value = (ushort)GetUnsignedIntValue(id);
                    SetupControllerValue(Res2Str(title), (value).ToString(), "초", (ushort)id, 1, comment, 0, 600, true);

                    break;
            }
        }

        /// <summary>
        /// Edits alarm values. For the thresholds, the current value shown in the dialog comes from
        /// controller.recent_data at id - 200 rather than from the packet.
        /// </summary>
        private void btnAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int id = Convert.ToInt32(btn.Tag);
            string comment;
            ushort value;
            string title;

            switch (id)
            {
                case 345:
                case 346:
                    comment = string.Format("{0}:-40.0~40.0℃", Res2Str("range"));
                    value = (ushort)GetSignedIntValue(id);
                    title = id == 378 ? "alarm_low_temper" : "alarm_high_temper";
                    // -401 is passed as the single matched value, together with the unused label.
                    // The current text and the last flag report whether the stored value already
                    // equals it; otherwise a stored -150 is offered as -15℃.
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str(title),
                        controller.recent_data[id - 200] == -401 ? "사용안함" : (controller.recent_data[id - 200] * 0.1) + "℃",
                        "℃",
                        (ushort)id,
                        10,
                        comment,
                        -40,
                        40,
                        true,
                        -401,
                        Res2Str("unused"),
                        controller.recent_data[id - 200] == -401);
                    break;

                case 347:
                    comment = string.Format("{0}:0~60", Res2Str("range"));
                    value = (ushort)GetSignedIntValue(id);
                    SetupControllerValue(Res2Str("lp_unstable"), (value).ToString(), Res2Str("count"), (ushort)id, 1, comment, 0, 60, true);
                    break;
            }
        }

        /// <summary>
        /// Requests a power change for address 247, passing its last reported word recent_data[47]
        /// (recent_data is indexed by address minus 200). With no controller, an error is shown
        /// instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
                SetupChangePowerValue(247, (ushort)controller.recent_data[47], 1);
        }

        /// <summary>
        /// The toggle's Tag carries a Description whose Tag string, set in Init, identifies the
        /// series to show. The Unchecked handler hides the same series with Hidden.
        /// </summary>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            var tb = sender as System.Windows.Controls.Primitives.ToggleButton;
            Description desc = tb.Tag as Description;

            var item = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (item != null)
            {
                item.Visibility = Visibility.Visible;
            }
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            var tb = sender as System.Windows.Controls.Primitives.ToggleButton;
            Description desc = tb.Tag as Description;

            var item = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (item != null)
            {
                item.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Toggles the selected defrost unit's bit in the word at the Tag address (tab 2 gives mask
        /// 0x0004) and passes the 1-based unit number. Button_Click_1 does the same.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            int address = Convert.ToInt32(button.Tag);
            int index = GetCurrentTabIndex(tabDefrostSetting);

            SettingBitValue4(sender, (ushort)address, (ushort)(1 << index), (ushort)(1 << index), "ON", "OFF", index + 1);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            int address = Convert.ToInt32(button.Tag);
            int index = GetCurrentTabIndex(tabDefrostSetting);

            SettingBitValue4(sender, (ushort)address, (ushort)(1 << index), (ushort)(1 << index), "ON", "OFF", index + 1);
        }

        /// <summary>
        /// Checks run in order: normal users, then a missing controller, then a running controller
        /// when bUncontrollableOnPower is set. The change dialog is opened through the manager only
        /// when all pass. Nothing is returned, so callers cannot tell whether the value changed.
        /// </summary>
        protected void SetupControllerValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
            else
                XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
        }

        /// <summary>
        /// Flips one bit of a word after confirmation. The current state comes from
        /// controller.recent_data[address - 200], not from the packet. The prompt shows the state
        /// the bit will take, and only that bit is changed before the whole word is written.
        /// </summary>
        protected void SettingBitValue3(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                }
                // With a recent word of 0x0005 and bit 0x0004, the bit is set, so the prompt
                // offers off_value and the written word is 0x0005 & 0xFFFB = 0x0001.
                int realAddr = address - 200;
                bool updated = (controller.recent_data[realAddr] & bit) > 0;

                var curBtn = sender as Button;
                if (curBtn == null) return;

                var propertyStackPanel = curBtn.Content as StackPanel;
                if (propertyStackPanel == null) return;

                if (propertyStackPanel.Children.Count < 2) return;

                TextBlock numTextBlock = propertyStackPanel.Children[0] as TextBlock;
                TextBlock valueTextBlock = propertyStackPanel.Children[propertyStackPanel.Children.Count - 1] as TextBlock;

                if (numTextBlock == null || valueTextBlock == null) return;

                // The item name is the first TextBlock of the button's StackPanel with colons
                // removed. A button without such a panel of at least two TextBlocks is ignored
                // without a message.
                string itemName = numTextBlock.Text.Replace(":", "");

                MessageBoxResult result;
                if (updated)
                    result = MessageBox.Show($"{itemName} {Res2Str("changed")} : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} {Res2Str("changed")} : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No) return;

                updated = !updated;

                ushort final_value = (ushort)(controller.recent_data[realAddr]);
                if (updated)
                    final_value |= bit;
                else
                    final_value &= (ushort)(0xFFFF - bit);

                string msg = $"{itemName} {Res2Str("changed")} : {(updated ? on_value : off_value)}";

                if (SetValueForController(address, final_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
        }

        /// <summary>
        /// Follows the same confirm-and-flip flow as SettingBitValue3, except that the item name
        /// comes from the StackPanel's Tag text, so that Tag must be set.
        /// </summary>
        protected void SettingBitValue4(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower, int unitnum)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                }
                int realAddr = address - 200;
                bool updated = (controller.recent_data[realAddr] & bit) > 0;

                var curBtn = sender as Button;
                if (curBtn == null) return;

                var propertyStackPanel = curBtn.Content as StackPanel;
                if (propertyStackPanel == null) return;

                if (propertyStackPanel.Children.Count < 2) return;

                TextBlock numTextBlock = propertyStackPanel.Children[0] as TextBlock;
                TextBlock valueTextBlock = propertyStackPanel.Children[propertyStackPanel.Children.Count - 1] as TextBlock;

                if (numTextBlock == null || valueTextBlock == null) return;

                string itemName = propertyStackPanel.Tag.ToString().Replace(":", "");

                MessageBoxResult result;
                if (updated)
                    result = MessageBox.Show($"{itemName} {Res2Str("changed")} : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} {Res2Str("changed")} : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No) return;

                updated = !updated;

                // As in SettingBitValue3, clearing bit 0x0001 in 0x0003 writes 0x0002. The other
                // bits stay as recent_data last reported them.
                ushort final_value = (ushort)(controller.recent_data[realAddr]);
                if (updated)
                    final_value |= bit;
                else
                    final_value &= (ushort)(0xFFFF - bit);

                string msg = $"{itemName} {Res2Str("changed")} : {(updated ? on_value : off_value)}";

                if (SetValueForController(address, final_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
        }
    }
}
