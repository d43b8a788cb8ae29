/*
 * Shows live status and settings for one controller that drives six cooler units, and lets a user
 * change those settings. UpdateUI receives each raw register packet and stores it in a field. It
 * then queues a dispatcher action that fills every panel from that packet. Last, it pushes ten
 * scaled readings to the realtime chart, where samples older than the configured window are
 * dropped. Every reader turns a register number into a packet offset through
 * CalAddress.mGetConverterAddressPos. The click handlers pick a register from the selected tab or
 * the button Tag, then send the new value through XProtocolManager or SetValueForController. Most
 * of these handlers refuse normal users, and many also refuse while the controller is running.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC4706SV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC4706SV110 : BaseDetailView
    {
        /// <summary>
        /// Sample buffers for the chart, one per line series. Each one is bound to the plotter
        /// through CreateRealtimeGraphDataSource in Init and is trimmed and appended in
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_SettingHumi;
        private ObservableCollection<RealtimeGraphItem> rtgraph_CurrHumi;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temperAvg;
        private ObservableCollection<RealtimeGraphItem> rtgraph_Settingtemper;
        private ObservableCollection<RealtimeGraphItem> rtgraph_Currtemper;

        /// <summary>
        /// The unit cooler view found in the last UpdateUI run: the child named "indi" when
        /// register 390 is 0, otherwise the one named "avg". It stays null until one of them is
        /// found.
        /// </summary>
        UnitCooler_6Step_Base UnitCooler = null;
        /// <summary>
        /// Non-null only while the defrost schedule dialog opened by btnSetupDefrostSchedule_Click
        /// is showing. UpdateUI checks it to refresh the dialog's chart from each new packet.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// The ten chart lines in the same order as their Description tags "0" to "9". The legend
        /// toggle handlers look lines up here by tag.
        /// </summary>
        List<LineGraph> SeriesCollection = new List<LineGraph>();

        /// <summary>
        /// The latest packet given to UpdateUI. Every register reader in this class indexes into
        /// it, so none of them may run before the first packet arrives.
        /// </summary>
        byte[] packet = null;
        /// <summary>
        /// Per-unit enable flags decoded from the low byte of register 357, six entries with index
        /// 0 for unit 1. They are refreshed on every UpdateUI.
        /// </summary>
        List<bool> useYn = new List<bool>();
        /// <summary>
        /// Eighteen N.O/N.C flags: 16 from register 358 (low byte bits first, then high byte bits),
        /// followed by 2 from the low byte of register 359.
        /// </summary>
        List<byte> diNcNo = new List<byte>();

        /// <summary>
        /// One row per unit, with the registers for set temperature, cooling deviation and heating
        /// deviation in columns 0, 1 and 2. Each row is 15 registers after the one before it. The
        /// general-setting tab index picks the row.
        /// </summary>
        ushort[,] CommandAddressMap = new ushort[,] {
            { 251, 252, 253 }, //unit1
            { 266, 267, 268 }, //unit2
            { 281, 282, 283 }, //unit3
            { 296, 297, 298 }, //unit4
            { 311, 312, 313 }, //unit5
            { 326, 327, 328 }  //unit6
        };

        /// <summary>
        /// Per unit: column 0 is the current-temperature register, column 1 the set-temperature
        /// register. Column 1 equals column 0 of CommandAddressMap.
        /// </summary>
        int[,] temperInfo = new int[,] {{ 211, 251 }, { 212, 266 }, { 213, 281 }, { 214, 296 }, { 215, 311 }, { 216, 326 }};
        /// <summary>
        /// Per-unit control-state register, passed unchanged to UnitCooler.SetControlState.
        /// </summary>
        int[] stateInfo = new int[] { 229, 230, 231, 232, 233, 234 };
        /// <summary>
        /// Per-unit defrost registers, indexed by defrost tab. Like CommandAddressMap, each unit's
        /// block is 15 registers after the previous one.
        /// </summary>
        int[] defrostType = new int[] { 254, 269, 284, 299, 314, 329 };
        int[] defrostOpTime = new int[] { 255, 270, 285, 300, 315, 330 };
        int[] defrostOpCount = new int[] { 256, 271, 286, 301, 316, 331 };

        /// <summary>
        /// Nine defrost slot registers per unit. Each holds the hour in its high byte and the
        /// minute in its low byte. Column c holds slot c+1, so the maximum defrost count of 9 fills
        /// a whole row.
        /// </summary>
        int[,] defrostSchedule = new int[,] {
            { 257, 258, 259, 260, 261, 262, 263, 264, 265 },
            { 272, 273, 274, 275, 276, 277, 278, 279, 280 },
            { 287, 288, 289, 290, 291, 292, 293, 294, 295 },
            { 302, 303, 304, 305, 306, 307, 308, 309, 310 },
            { 317, 318, 319, 320, 321, 322, 323, 324, 325 },
            { 332, 333, 334, 335, 336, 337, 338, 339, 340 }
        };

        /// <summary>
        /// Parameterless constructor: only builds the XAML tree. It sets no controller and creates
        /// no chart series, so UpdateUI returns at its controller check.
        /// </summary>
        public DV_UCDDC4706SV110()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the view for a given controller. Init must run after InitializeComponent, because
        /// it adds series to realtimePlotter and maps dates through dateAxis.
        /// </summary>
        public DV_UCDDC4706SV110(Controller controller)
        {
            InitializeComponent();

            this.controller = controller;

            // Creates the chart buffers and series before any packet can reach UpdateUI, which
            // appends to those buffers.
            Init();
            UpdateTextBlock(txtDetailController, controller.Name);
        }

        /// <summary>
        /// Creates ten empty sample buffers, binds each to a coloured line on realtimePlotter with
        /// a localized title, and gives each line a Description tag matching its SeriesCollection
        /// position.
        /// </summary>
        void Init()
        {
            // The plotter's own legend is turned off; visibility is instead switched by
            // ToggleButtons through ToggleButton_Checked and ToggleButton_Unchecked.
            realtimePlotter.NewLegendVisible = false;
            NewLegendItem item = new NewLegendItem();

            // colors[i] is used for the i-th series added below, so reordering this array
            // recolours the lines.
            Color[] colors = new Color[10];
            colors[0] = Color.FromRgb(0xAC, 0x71, 0x47); //	#AC7147 한빛웜 ##
            colors[1] = Color.FromRgb(0xA8, 0x52, 0x3E); //	#A8523E 대호웜 ##
            colors[2] = Color.FromRgb(0xDB, 0x64, 0x52); //	#DB6452 매듭웜 ##
            
            colors[3] = Color.FromRgb(0x50, 0x3F, 0x00); //	#503F00
            colors[4] = Color.FromRgb(0x79, 0x4A, 0x2C); //	#794A2C
            colors[5] = Color.FromRgb(0xDF, 0x8C, 0x29); //	#DF8C29 다은웜 ##
            
            colors[6] = Color.FromRgb(0x00, 0x76, 0x4A); //	#00764A
            colors[7] = Color.FromRgb(0x00, 0x55, 0x5B); //	#00555B
            colors[8] = Color.FromRgb(0x00, 0x95, 0x9F); //	#00959F 하늘웜 ##
            colors[9] = Color.FromRgb(0x33, 0x74, 0xBA); //	#3374BA 바다웜 ##
            
            // Each buffer must exist before CreateRealtimeGraphDataSource wraps it and before
            // UpdateRealtimeGraphCall first touches it.
            rtgraph_temper1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_SettingHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_CurrHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temperAvg = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_Currtemper = new ObservableCollection<RealtimeGraphItem>();

            // Series 0 to 5 are the unit temperatures, 6 the humidity setpoint, 7 the current
            // humidity, 8 the average temperature and 9 the current temperature. This order
            // matches the parameters of UpdateRealtimeGraph.
            LineGraph lg1 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper1), colors[0], 2, string.Format("{0}{1}", Res2Str("unit1"), Res2Str("temper")));
            LineGraph lg2 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper2), colors[1], 2, string.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")));
            LineGraph lg3 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper3), colors[2], 2, string.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")));
            LineGraph lg4 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper4), colors[3], 2, string.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")));
            LineGraph lg5 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper5), colors[4], 2, string.Format("{0}{1}", Res2Str("unit5"), Res2Str("temper")));
            LineGraph lg6 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper6), colors[5], 2, string.Format("{0}{1}", Res2Str("unit6"), Res2Str("temper")));
            LineGraph lg7 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_SettingHumi), colors[6], 2, string.Format("{0}", Res2Str("set_humi")));
            LineGraph lg8 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_CurrHumi), colors[7], 2, string.Format("{0}", Res2Str("current_humi")));
            LineGraph lg9 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temperAvg), colors[8], 2, string.Format("{0}", Res2Str("avg_temp2")));
            LineGraph lg10 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_Currtemper), colors[9], 2, string.Format("{0}", Res2Str("current_temp")));

            // These string tags are the keys that the legend toggle handlers compare with the Tag
            // of the Description bound to each button.
            lg1.Description.Tag = "0";
            lg2.Description.Tag = "1";
            lg3.Description.Tag = "2";
            lg4.Description.Tag = "3";
            lg5.Description.Tag = "4";
            lg6.Description.Tag = "5";
            lg7.Description.Tag = "6";
            lg8.Description.Tag = "7";
            lg9.Description.Tag = "8";
            lg10.Description.Tag = "9";

            // The list order matches the tags "0" to "9" above.
            SeriesCollection.Add(lg1);
            SeriesCollection.Add(lg2);
            SeriesCollection.Add(lg3);
            SeriesCollection.Add(lg4);
            SeriesCollection.Add(lg5);
            SeriesCollection.Add(lg6);
            SeriesCollection.Add(lg7);
            SeriesCollection.Add(lg8);
            SeriesCollection.Add(lg9);
            SeriesCollection.Add(lg10);
        }

        /// <summary>
        /// Sets the power image to its initial state before any packet arrives.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
        }

        /// <summary>
        /// Wraps a sample buffer as a chart source. X comes from the sample time converted through
        /// dateAxis, and Y is the stored value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds2 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Mapping through dateAxis makes X values use the same scale as the date axis ticks.
            ds2.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds2.SetYMapping(ci => ci.Rate);
            return ds2;
        }

        /// <summary>
        /// Delegate matching UpdateRealtimeGraphCall, so that Dispatcher.BeginInvoke can pass the
        /// ten values as arguments.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);

        /// <summary>
        /// Can be called from any thread. It queues the chart update on the plotter's dispatcher
        /// and returns without waiting.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            // The ObservableCollections are bound to the chart, so they are changed only on the UI
            // thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, value9, value10);
        }

        /// <summary>
        /// Runs on the UI thread. For each buffer it removes samples from the front while they are
        /// older than the chart width, then appends one sample per series, all sharing the same
        /// timestamp.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            // One timestamp is taken for all ten new samples, so the series stay aligned on the X
            // axis.
            DateTime now = DateTime.Now;

            try
            {
                // Trimming from index 0 works because samples are appended in time order, so the
                // oldest sample is always first. The loop stops at the first sample that is still
                // recent, or when the buffer is empty.
                while (true)
                {
                    if (rtgraph_temper1.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_temper1[0];
                        // RealtimeGraphWidth is multiplied by 60 and compared with seconds. A
                        // width of 10 keeps samples up to 600 seconds old.
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_temper2.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_temper2[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_temper3.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_temper3[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_temper4.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_temper4[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_temper5.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_temper5[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_temper6.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_temper6[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_SettingHumi.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_SettingHumi[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_SettingHumi.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_CurrHumi.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_CurrHumi[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_CurrHumi.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_temperAvg.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_temperAvg[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temperAvg.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_Currtemper.Count > 0)
                    {
                        RealtimeGraphItem time = rtgraph_Currtemper[0];
                        if ((DateTime.Now - time.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_Currtemper.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                // Appends after trimming, so a sample taken now is never removed in the same pass.
                rtgraph_temper1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_temper2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                rtgraph_temper3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
                rtgraph_temper4.Add(new RealtimeGraphItem { Date = now, Rate = value4 });
                rtgraph_temper5.Add(new RealtimeGraphItem { Date = now, Rate = value5 });
                rtgraph_temper6.Add(new RealtimeGraphItem { Date = now, Rate = value6 });
                rtgraph_SettingHumi.Add(new RealtimeGraphItem { Date = now, Rate = value7 });
                rtgraph_CurrHumi.Add(new RealtimeGraphItem { Date = now, Rate = value8 });
                rtgraph_temperAvg.Add(new RealtimeGraphItem { Date = now, Rate = value9 });
                rtgraph_Currtemper.Add(new RealtimeGraphItem { Date = now, Rate = value10 });

            }
            catch (Exception)
            {
            }
            finally
            {
                Console.WriteLine(realtimePlotter);
            }
        }

        /// <summary>
        /// Entry point for each new packet. It stores the packet, reads the header bits on the
        /// calling thread, queues all UI updates on the dispatcher, and then queues the chart
        /// update.
        /// </summary>
        public override void UpdateUI(byte[] packet)
        {
            // A null or empty packet, or a missing controller, leaves the view unchanged.
            if (packet == null) return;
            if (packet.Length == 0) return;
            if (controller == null) return;

            // Stored in a field because the queued lambda and every Get*Value helper read
            // this.packet when they run, not a copy taken here.
            this.packet = packet;

            // Offset of register 250 in the packet. Its low byte, at offset + 1, sets the power
            // image state.
            int address = CalAddress.mGetConverterAddressPos(250);
            SetImagePowerButton(imgPower, packet[address + 1], 1);

            // Enable flags and DI flags are decoded here, before the lambda runs, so the lambda
            // and the Set* helpers it calls all see the same lists.
            useYn = GetEquipUseYn();
            diNcNo = GetDI1Setting();
            // DI2 flags are appended after the 16 DI1 flags, so DI2 inputs sit at positions 16 and
            // 17.
            diNcNo.AddRange(GetDI2Setting());

            // Everything that touches WPF controls runs inside this lambda on the view's
            // dispatcher.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    // Register 390 chooses the control mode. 0 selects the individual unit view;
                    // any other value selects the average view.
                    int modeValue = GetUnsignedIntValue(390);
                    brMode.Tag = string.Format("{0}", modeValue);
                    if (modeValue == 0)
                    {
                        txtSetupTemper.Text = string.Format("{0}", Res2Str("indivisual"));
                        // Looked up by element Name in the visual tree under bodyContent on every
                        // packet.
                        UnitCooler = FindVisualChildren<UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("indi"));
                    }
                    else
                    {
                        txtSetupTemper.Text = string.Format("{0}", Res2Str("avg"));
                        UnitCooler = FindVisualChildren<UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("avg"));
                    }

                    // If the named unit view is not in the tree, the lambda ends here, so none of
                    // the panels below are refreshed for this packet.
                    if (UnitCooler == null) return;

                    // All six units are labelled with their localized names "unit1" to "unit6".
                    for (int i = 0; i < 6; i++)
                    {
                        UnitCooler.SetUnitName(i, Res2Str(string.Format("unit{0}", i + 1)));
                    }

                    // Registers 224, 225, 226 and 341 are signed tenths. A raw value of -35 shows
                    // as "-3.5℃".
                    txtTemperAll.Text = string.Format("{0:F1}℃", GetSignedIntValue(224) * 0.1);
                    txtCurrTemper.Text = string.Format("{0:F1}℃", GetSignedIntValue(225) * 0.1);
                    txtCurrentHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(226) * 0.1);
                    txtSettingHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(341) * 0.1);

                    // useYn always has six entries, one per unit, so i is both the unit index and
                    // the row index into temperInfo and stateInfo.
                    for (int i = 0; i < useYn.Count; i++)
                    {
                        // SetUseYn is called only when the flag differs from what the unit view
                        // already shows.
                        if (useYn[i] != UnitCooler.IsUnitEnabled(i)) UnitCooler.SetUseYn(i, useYn[i]);

                        if (useYn[i])
                        {
                            // Both temperatures come from the unit's row in temperInfo and are
                            // formatted by GetTemperatureInfo.
                            UnitCooler.SetCurrentTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 0]));
                            UnitCooler.SetSettingTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 1]));
                            // The raw state register value is passed through unchanged.
                            int state = GetUnsignedIntValue(stateInfo[i]);
                            UnitCooler.SetControlState(i, state);

                            // Register 207 holds run flags 3 bits apart: unit 1 at bit 0, unit 2
                            // at bit 3, and so on up to unit 6 at bit 15. A value of 0x8009 marks
                            // units 1, 2 and 6 as running.
                            int runValue = GetUnsignedIntValue(207);
                            ushort runResult = 0;
                            // Bit position is 3 × i for i from 0 to 5, written out case by case.
                            switch (i)
                            {
                                case 0: runResult = ExtractBits((ushort)runValue, 1, 0); break;
                                case 1: runResult = ExtractBits((ushort)runValue, 1, 3); break;
                                case 2: runResult = ExtractBits((ushort)runValue, 1, 6); break;
                                case 3: runResult = ExtractBits((ushort)runValue, 1, 9); break;
                                case 4: runResult = ExtractBits((ushort)runValue, 1, 12); break;
                                case 5: runResult = ExtractBits((ushort)runValue, 1, 15); break;
                            }
                            // Any non-zero extracted bit counts as running.
                            if (runResult == 0)
                                UnitCooler.Run(i, false);
                            else
                                UnitCooler.Run(i, true);
                        }
                        else
                        {
                            // A disabled unit is shown stopped and gets control state -1, whatever
                            // the packet holds for it.
                            UnitCooler.Run(i, false);
                            UnitCooler.SetControlState(i, -1);
                        }
                    }

                    // The settings below read the tab-dependent registers for whichever general or
                    // defrost tab is selected now.
                    SetGeneralSetting();
                    SetGeneralSettingValue("txtSetTemper", Category.SET_TEMPER);
                    SetGeneralSettingValue("txtSetCoolingdev", Category.SET_COOLING_DEV);
                    SetGeneralSettingValue("txtSetHeatingdev", Category.SET_HEATING_DEV);

                    // Each defrost text block shows the value for the unit on the selected defrost
                    // tab.
                    SetDefrostType("txtDefrostType");
                    SetDefrostOperationTime("txtOperationTime");
                    SetDefrostOperationCount("txtDefrostingCount");
                    SetDefrostStatus("txtDefrostStatus");
                    SetForceDefrost("txtForceDefrost");

                    // While the schedule dialog is open, its chart is refreshed from each packet
                    // for the unit on the selected defrost tab.
                    if (defrostScheduleWnd != null)
                    {
                        // The slot count for this unit limits how many schedule slots are filled
                        // in.
                        int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
                        ushort opCount = GetDefrostOpCount(tabIndex);

                        // Low bytes of registers 200 and 201 are passed as the chart's current
                        // time.
                        defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(packet, 200),
                                                                        CalAddress.mGetConverterAddrToLowByte(packet, 201));

                        // Slots 1 to opCount are marked used and given hour (high byte) and minute
                        // (low byte) from defrostSchedule. With opCount 3, slots 1 to 3 are filled
                        // from columns 0 to 2.
                        if (opCount > 0)
                        {
                            for (int i = 0; i < opCount; i++)
                            {
                                defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i + 1, true);
                                // Slot numbers start at 1 while the column index starts at 0,
                                // hence i + 1 here and defrostSchedule[tabIndex, i].
                                defrostScheduleWnd.scheduleChart.SetDefrostTime(i + 1, CalAddress.mGetConverterAddrToHighByte(packet, defrostSchedule[tabIndex, i]),
                                                                                       CalAddress.mGetConverterAddrToLowByte(packet, defrostSchedule[tabIndex, i]),
                                                                                       opCount);
                            }
                        }
                        // Slots after opCount, up to slot 9, are marked unused, so lowering the
                        // count clears slots that were shown before.
                        if (opCount < 9)
                        {
                            for (int i = opCount + 1; i < 10; i++)
                            {
                                defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i, false);
                            }
                        }
                    }

                    // Runs after the basic defrost fields. Besides filling grdDefrost, it shows or
                    // hides the unit tabs based on register 343.
                    SetDefrostAdvanceSetting();

                    SetRunSystemSetting();
                    SetDITypeSetting();
                    SetSensorSetting();
                    SetAOSetting();
                    SetDISetting();
                    SetDISesingSetting();
                    SetParametersSetting();

                    SetAlarmSetting();
                    SetSystemStatus();
                    SetOutputStatus();
                    SetAlarmStatus();

                    SetIntegralStatus();
                }));

            // These ten raw values are read on the calling thread, outside the dispatcher lambda,
            // and feed the chart in series order.
            int address1 = GetSignedIntValue(211); //212, 213, 214, 215, 216, 341, 226(cp01), 224(avg1), 225(avg2)
            int address2 = GetSignedIntValue(212);
            int address3 = GetSignedIntValue(213);
            int address4 = GetSignedIntValue(214);
            int address5 = GetSignedIntValue(215);
            int address6 = GetSignedIntValue(216);
            int address7 = GetSignedIntValue(341);
            int address8 = GetSignedIntValue(226);
            int address9 = GetSignedIntValue(224);
            int address10 = GetSignedIntValue(225);

            // Each raw value is scaled by 0.1 to match the displayed units. A raw value of 215
            // becomes 21.5 on the chart.
            UpdateRealtimeGraph(address1 * 0.1, address2 * 0.1, address3 * 0.1, address4 * 0.1, address5 * 0.1, address6 * 0.1, address7 * 0.1, address8 * 0.1, address9 * 0.1, address10 * 0.1);
        }

        /// <summary>
        /// Reads a 16-bit register as unsigned. The byte at the offset is the high byte and the
        /// next one is the low byte. The bytes are swapped into the buffer because BitConverter
        /// reads in machine order, which is little-endian on usual Windows hardware. Bytes 0x01
        /// 0x2C give 300.
        /// </summary>
        private int GetUnsignedIntValue(int address)
        {
            byte[] buffer = new byte[2];
            // Translates a register number into its byte offset in the packet.
            int index = CalAddress.mGetConverterAddressPos(address);
            // The low byte goes into buffer[0] and the high byte into buffer[1].
            buffer[0] = packet[index + 1];
            buffer[1] = packet[index];
            UInt16 value = BitConverter.ToUInt16(buffer, 0);
            return value;
        }

        /// <summary>
        /// Same byte order as GetUnsignedIntValue, but read as a two's-complement Int16. Bytes 0xFF
        /// 0x38 give -200.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] buffer = new byte[2];
            int index = CalAddress.mGetConverterAddressPos(address);
            buffer[0] = packet[index + 1];
            buffer[1] = packet[index];
            Int16 value = BitConverter.ToInt16(buffer, 0);
            return value;
        }

        /// <summary>
        /// Reads a signed register in tenths of a degree and formats it with one decimal. A raw
        /// value of -200 becomes "-20.0℃".
        /// </summary>
        private string GetTemperatureInfo(int address)
        {
            byte[] buffer = new byte[2];
            int index = CalAddress.mGetConverterAddressPos(address);
            buffer[0] = packet[index + 1];
            buffer[1] = packet[index];
            Int16 value1 = BitConverter.ToInt16(buffer, 0);
            return string.Format("{0:F1}℃", value1 * 0.1);
        }

        /// <summary>
        /// Shifts right by loc and masks with area. With area 0x01 it returns bit loc as 0 or 1.
        /// Shifting 0b0000_0100 by 2 gives 1.
        /// </summary>
        static byte ExtractBits(byte src, byte area, int loc)
        {
            byte b = (byte)((src >> loc) & area);
            return b;
        }

        /// <summary>
        /// The 16-bit form, used for the run flags of register 207, where bit positions reach 15.
        /// </summary>
        public static ushort ExtractBits(ushort src, ushort area, int loc)
        {
            ushort b = (ushort)((src >> loc) & area);
            return b;
        }

        /// <summary>
        /// Decodes bits 0 to 5 of register 357's low byte into six flags, where bit i set means
        /// unit i+1 is enabled.
        /// </summary>
        private List<bool> GetEquipUseYn()
        {
            List<bool> result = new List<bool>();
            int address = CalAddress.mGetConverterAddressPos(357);
            // Only the low byte (offset + 1) is read, so bits 8 to 15 of register 357 are never
            // read here.
            byte value = packet[address + 1];
            for (int i = 0; i < 6; i++)
            {
                byte b = ExtractBits(value, 0x01, i);
                if (b == 1)
                {
                    result.Add(true);
                }
                else
                {
                    result.Add(false);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 16 flags from register 358: positions 0 to 7 are low-byte bits 0 to 7, and
        /// positions 8 to 15 are high-byte bits 0 to 7, so list position equals register bit
        /// number.
        /// </summary>
        private List<byte> GetDI1Setting()
        {
            List<byte> result = new List<byte>();
            int address = CalAddress.mGetConverterAddressPos(358);
            byte value = packet[address + 1];
            for (int i = 0; i < 8; i++)
            {
                byte b = ExtractBits(value, 0x01, i);
                result.Add(b);
            }
            // Offset + 0 is the high byte, which holds register bits 8 to 15.
            value = packet[address];
            for (int i = 0; i < 8; i++)
            {
                byte b = ExtractBits(value, 0x01, i);
                result.Add(b);
            }
            return result;
        }

        /// <summary>
        /// Returns only bits 0 and 1 of register 359's low byte.
        /// </summary>
        private List<byte> GetDI2Setting()
        {
            List<byte> result = new List<byte>();
            int address = CalAddress.mGetConverterAddressPos(359);
            byte value = packet[address + 1];
            for (int i = 0; i < 2; i++)
            {
                byte b = ExtractBits(value, 0x01, i);
                result.Add(b);
            }
            return result;
        }

        /// <summary>
        /// Writes "N.O" for a 0 flag and "N.C" for a 1 flag into the tagged TextBlocks of grdDI.
        /// Flags and blocks are paired by position in visual-tree order, not by the Tag value.
        /// </summary>
        private void SetDISetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdDI).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            // Iterates over the flags, so the grid needs at least as many tagged TextBlocks as
            // there are flags, since ElementAt throws past the end.
            for (int i = 0; i < diNcNo.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                if (diNcNo.ElementAt(i) == 0)
                {
                    control.Text = "N.O";
                }
                else
                {
                    control.Text = "N.C";
                }
            }
        }

        /// <summary>
        /// Each tagged TextBlock's Tag is a register number holding tenths of a second. The value
        /// is shown with no decimals, so a raw 30 shows as "3" followed by the localized seconds
        /// unit.
        /// </summary>
        private void SetDISesingSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdDISensing).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                int value = GetUnsignedIntValue(address);
                // The "F0" format rounds away the tenth digit that the ×0.1 scale produces.
                control.Text = string.Format("{0:F0}{1}", value * 0.1, Res2Str("sec"));
            }
        }

        /// <summary>
        /// Formats each tagged parameter TextBlock according to the register number in its Tag.
        /// Tags not listed in the switch are left as they are.
        /// </summary>
        private void SetParametersSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdParameter).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                switch (address)
                {
                    // 346 is shown as a plain number.
                    case 346:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = string.Format("{0}", value);
                        }
                        break;
                    // 347 to 349 are seconds, with 0 shown as the localized "unused".
                    case 347:
                    case 348:
                    case 349:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = value == 0 ? Res2Str("unused") : string.Format("{0}{1}", value, Res2Str("sec"));
                        }
                        break;
                    // 350 selects between two localized labels, "always" for 0 and "interlock2"
                    // for anything else.
                    case 350:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = value == 0 ? Res2Str("always") : Res2Str("interlock2");
                        }
                        break;
                    case 351:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = value == 0 ? Res2Str("unused") : Res2Str("used");
                        }
                        break;
                    // 352 and 353 are signed tenths shown in ℃ without a fixed decimal format, so
                    // a raw 100 shows as "10℃".
                    case 352:
                    case 353:
                        {
                            int value = GetSignedIntValue(address);
                            control.Text = string.Format("{0}{1}", value * 0.1, "℃");
                        }
                        break;
                    // 354 and 355 are signed tenths shown as a percentage.
                    case 354:
                    case 355:
                        {
                            int value = GetSignedIntValue(address);
                            control.Text = string.Format("{0}{1}", value * 0.1, "%");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only the block tagged 421 in grdRunSystem is handled here, showing "LP" for 0 and "DEF"
        /// otherwise. SetRunSystemSetting fills the other blocks in the same grid.
        /// </summary>
        private void SetDITypeSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdRunSystem).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                switch (address)
                {
                    case 421:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = value == 0 ? "LP" : "DEF";
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Formats alarm settings by register number: 378 and 379 are temperature limits, and 380
        /// is a count.
        /// </summary>
        private void SetAlarmSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdAlarm).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                switch (address)
                {
                    case 378:
                    case 379:
                        {
                            int value = GetSignedIntValue(address);
                            // A raw -401 (that is, -40.1 after scaling, the lower bound offered in
                            // btnAlarm_Click) is shown as "unused" instead of a temperature.
                            if (value == -401)
                            {
                                control.Text = string.Format("{0}", Res2Str("unused"));
                            }
                            else
                            {
                                control.Text = string.Format("{0}{1}", value * 0.1, "℃");
                            }
                        }
                        break;
                    case 380:
                        {
                            int value = GetSignedIntValue(address);
                            // For register 380, a value of 0 is shown as "unused".
                            if (value == 0)
                            {
                                control.Text = string.Format("{0}", Res2Str("unused"));
                            }
                            else
                            {
                                control.Text = string.Format("{0}{1}", value, Res2Str("count"));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sets each tagged status image from one bit. The Tag is register × 10 + bit, so a Tag of
        /// 2293 selects bit 3 of register 229. Only the low byte is read.
        /// </summary>
        private void SetSystemStatus()
        {
            var elements = FindVisualChildren<Image>(grdSystemStatus).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                Image control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);

                // Because the bit is the last decimal digit of the Tag, this encoding can only
                // reach bits 0 to 9.
                int a = address / 10;
                int b = address % 10;

                int index = CalAddress.mGetConverterAddressPos(a);
                // Offset + 1 is the low byte, which holds register bits 0 to 7.
                byte value = packet[index + 1];

                SetLEDForSystem(value, (byte)(1 << b), control);
            }
        }

        /// <summary>
        /// Sets each tagged output image from one bit. The Tag is register × 100 + bit, with bits 0
        /// to 15, so a Tag of 23409 selects bit 9 of register 234.
        /// </summary>
        private void SetOutputStatus()
        {
            var elements = FindVisualChildren<Image>(grdOutput).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                Image control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);

                // Splitting by 100 allows two-digit bit numbers, which the ×10 form in
                // SetSystemStatus cannot hold.
                int a = address / 100;
                int b = address % 100;

                int index = CalAddress.mGetConverterAddressPos(a);
                byte value;
                // Bits 0 to 7 are in the low byte (offset + 1).
                if (b < 8)
                {
                    value = packet[index + 1];
                    SetLEDForSystem(value, (byte)(1 << b), control);
                }
                else
                {
                    // Bits 8 to 15 are in the high byte (offset + 0), rebased to 0 to 7. Bit 9
                    // becomes mask 0x02 on the high byte.
                    b -= 8;
                    value = packet[index];
                    SetLEDForSystem(value, (byte)(1 << b), control);
                }
            }
        }

        /// <summary>
        /// Same Tag decoding and byte selection as SetOutputStatus, but each bit goes to
        /// SetLEDForWarning instead of SetLEDForSystem.
        /// </summary>
        private void SetAlarmStatus()
        {
            var elements = FindVisualChildren<Image>(grdAlarmStatus).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                Image control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);

                // Register × 100 + bit, so bits 8 to 15 can be named.
                int a = address / 100;
                int b = address % 100;

                int index = CalAddress.mGetConverterAddressPos(a);
                byte value;
                if (b < 8)
                {
                    value = packet[index + 1];
                    SetLEDForWarning(value, (byte)(1 << b), control);

                }
                else
                {
                    b -= 8;
                    value = packet[index];
                    SetLEDForWarning(value, (byte)(1 << b), control);
                }
            }
        }

        /// <summary>
        /// Each tagged TextBlock's Tag is a register whose unsigned value is shown as a whole
        /// number of hours.
        /// </summary>
        private void SetIntegralStatus()
        {
            var elements = FindVisualChildren<TextBlock>(grdIntegral).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                int value = GetUnsignedIntValue(address);
                control.Text = string.Format("{0}{1}", value, Res2Str("hours"));
            }
        }

        /// <summary>
        /// Formats sensor settings by Tag. Plain register numbers are read as values. The
        /// four-digit Tags 3810 to 3815 are register 381 × 10 + bit and give per-sensor on/off
        /// flags.
        /// </summary>
        private void SetSensorSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdSensor).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                switch (address)
                {
                    // Register 391 both labels the CP01 setting and hides or shows the three
                    // CP01-related panels.
                    case 391:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = value == 0 ? Res2Str("unused") : Res2Str("used");

                            // The panels are Hidden, not Collapsed, so they keep their layout
                            // space.
                            if (value == 0)
                            {
                                brCurrTemper.Visibility = System.Windows.Visibility.Hidden;
                                brCp01CurrHumi.Visibility = System.Windows.Visibility.Hidden;
                                brCp01SetHumi.Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                brCurrTemper.Visibility = System.Windows.Visibility.Visible;
                                brCp01CurrHumi.Visibility = System.Windows.Visibility.Visible;
                                brCp01SetHumi.Visibility = System.Windows.Visibility.Visible;
                            }
                        }
                        break;
                    case 392:
                    case 393:
                        {
                            int value = GetSignedIntValue(address);
                            // 392 is a temperature offset and 393 a humidity offset, both in
                            // signed tenths.
                            if (address == 392)
                                control.Text = string.Format("{0:F1}℃", value * 0.1);
                            else
                                control.Text = string.Format("{0:F1}%", value * 0.1);
                        }
                        break;
                    // 382 to 387 are six signed sensor temperature registers in tenths, shown with
                    // one decimal.
                    case 382:
                    case 383:
                    case 384:
                    case 385:
                    case 386:
                    case 387:
                        int Sensor_temper = GetSignedIntValue(address);
                        control.Text = string.Format("{0:F1}℃", Sensor_temper * 0.1);

                        break;
                    // 3812, for example, decodes to register 381, bit 2. Only the low byte is
                    // read, so bits 0 to 7 are reachable.
                    case 3810:
                    case 3811:
                    case 3812:
                    case 3813:
                    case 3814:
                    case 3815:
                        // Register number and bit are split from the Tag the same way as in
                        // SetSystemStatus.
                        int tempAddress = address / 10;
                        int pos = address % 10;

                        int index = CalAddress.mGetConverterAddressPos(tempAddress);
                        byte tempSetting = packet[index + 1];
                        byte Sensor_Selection = ExtractBits(tempSetting, 0x01, pos);
                        control.Text = Sensor_Selection == 0 ? Res2Str("unused") : Res2Str("used");
                        break;
                }
            }
        }

        /// <summary>
        /// Formats analog-output settings by Tag. Register 414's bit flags use the four-digit Tags
        /// 4140 and 4141 (register × 10 + bit).
        /// </summary>
        private void SetAOSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdAO).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                switch (address)
                {
                    // 410 and 411 are output types, translated by SetFormatedAOType.
                    case 410:
                    case 411:
                        {
                            int value = GetUnsignedIntValue(address);
                            SetFormatedAOType(control, value);
                        }
                        break;
                    case 412:
                    case 413:
                        {
                            int value = GetSignedIntValue(address);
                            control.Text = string.Format("{0}%", value);
                        }
                        break;
                    // Bits 0 and 1 of register 414's low byte give each output's direction.
                    case 4140:
                    case 4141:
                        {
                            int vaddress = address / 10;
                            int pos = address % 10;

                            int index = CalAddress.mGetConverterAddressPos(vaddress);
                            byte value = packet[index + 1];
                            byte b = ExtractBits(value, 0x01, pos);

                            SetFormatedAODirect(control, b);
                        }
                        break;
                    // 415 and 416 are tenths of a second shown with no decimals.
                    case 415:
                    case 416:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = string.Format("{0:F0}{1}", value * 0.1, Res2Str("sec"));
                        }
                        break;
                    // 417 to 420 are whole signed percentages.
                    case 417:
                    case 418:
                    case 419:
                    case 420:
                        {
                            int value = GetSignedIntValue(address);
                            control.Text = string.Format("{0}%", value);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Maps an output type code to a label: 1 temperature, 2 humidity, and any other value, 0
        /// included, unused. A null target is ignored.
        /// </summary>
        private void SetFormatedAOType(TextBlock target, int value)
        {
            if (target != null)
            {
                switch (value)
                {
                    case 1: target.Text = Res2Str("temper"); break;
                    case 2: target.Text = Res2Str("humi"); break;
                    default: target.Text = Res2Str("unused"); break; // 미사용
                }
            }
        }

        /// <summary>
        /// 0 is shown as "direct" and any other value as "reverse". btnAODirection_Click uses the
        /// same pairing, labelling the set bit "reverse".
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
        /// Shows the used/unused flag of each unit in grdRunSystem, skipping the block tagged 421,
        /// which SetDITypeSetting formats.
        /// </summary>
        private void SetRunSystemSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdRunSystem).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                switch (address)
                {
                    case 421:
                        break;
                    default:
                        // i is the position among all tagged blocks in grdRunSystem, the 421 block
                        // included, so the block at position i shows useYn[i]. useYn holds six
                        // entries.
                        control.Text = useYn[i] ? Res2Str("used") : Res2Str("unused");
                        break;
                }
            }
        }

        /// <summary>
        /// Formats the defrost options in grdDefrost by Tag. Register 343 also switches the defrost
        /// tabs between per-unit and synchronized layout.
        /// </summary>
        private void SetDefrostAdvanceSetting()
        {
            var elements = FindVisualChildren<TextBlock>(grdDefrost).Where(x => x.Tag != null);
            if (elements == null || elements.Count() < 1) return;

            for (int i = 0; i < elements.Count(); i++)
            {
                TextBlock control = elements.ElementAt(i);
                int address = Convert.ToInt32(control.Tag);
                switch (address)
                {
                    // 343 chooses per-unit (0) or synchronized (non-zero) defrost.
                    case 343:
                        {
                            int value = GetUnsignedIntValue(address);
                            // Tab visibility is updated on every packet, so a change made from
                            // another client shows up without any user action.
                            SetVisableForDefrostKind(value);

                            control.Text = value == 0 ? string.Format("{0}", Res2Str("indivisual")) : string.Format("{0}", Res2Str("synchronization"));
                        }
                        break;
                    // 344 and 345 are seconds, with 0 shown as "unused".
                    case 344:
                    case 345:
                        {
                            int value = GetUnsignedIntValue(address);
                            control.Text = value == 0 ? string.Format("{0}", Res2Str("unused")) : string.Format("{0}{1}", value, Res2Str("sec"));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// In per-unit mode all six tabs are shown and the first is labelled unit 1. In
        /// synchronized mode only the first tab stays visible, relabelled "synchronization", and it
        /// is selected.
        /// </summary>
        private void SetVisableForDefrostKind(int value)
        {
            if (value == 0)
            {
                tabUnit1.Header = Res2Str("unit1");

                tabUnit2.Visibility = Visibility.Visible;
                tabUnit3.Visibility = Visibility.Visible;
                tabUnit4.Visibility = Visibility.Visible;
                tabUnit5.Visibility = Visibility.Visible;
                tabUnit6.Visibility = Visibility.Visible;
            }
            else
            {
                // The first tab is selected so the defrost fields keep reading row 0 while the
                // other tabs are hidden.
                tabDefrostSetting.SelectedIndex = 0;
                tabUnit1.Header = Res2Str("synchronization");

                tabUnit2.Visibility = Visibility.Hidden;
                tabUnit3.Visibility = Visibility.Hidden;
                tabUnit4.Visibility = Visibility.Hidden;
                tabUnit5.Visibility = Visibility.Hidden;
                tabUnit6.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Blanks the three general-setting values when the tab changes. They stay empty until the
        /// next UpdateUI fills them for the newly selected unit.
        /// </summary>
        private void tabGeneralSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabCtrl = sender as TabControl;
            TextBlock control = GetVisualTextBlock(tabCtrl, "txtSetTemper");
            if (control != null)
            {
                // Only the first lookup is null-checked; the other two names are expected to exist
                // whenever the first does.
                control.Text = "";
                control = GetVisualTextBlock(tabCtrl, "txtSetCoolingdev");
                control.Text = "";
                control = GetVisualTextBlock(tabCtrl, "txtSetHeatingdev");
                control.Text = "";
            }
        }

        /// <summary>
        /// Blanks the five defrost values on tab change so values from the previous unit are not
        /// shown against the new tab. The next UpdateUI refills them.
        /// </summary>
        private void tabDefrostSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabCtrl = sender as TabControl;
            TextBlock control = GetVisualTextBlock(tabCtrl, "txtDefrostType");
            if (control != null)
            {
                control.Text = "";
                control = GetVisualTextBlock(tabCtrl, "txtOperationTime");
                control.Text = "";
                control = GetVisualTextBlock(tabCtrl, "txtDefrostingCount");
                control.Text = "";
                control = GetVisualTextBlock(tabCtrl, "txtDefrostStatus");
                control.Text = "";
                control = GetVisualTextBlock(tabCtrl, "txtForceDefrost");
                control.Text = "";
            }
        }

        /// <summary>
        /// Depth-first, pre-order walk of the visual tree that yields the start node itself first
        /// if it matches T. It is lazy, so each Count() or ElementAt() on the result walks the tree
        /// again.
        /// </summary>
        internal IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                // The root counts, so asking for TextBlocks under a TextBlock returns that block
                // too.
                if (dependencyObject is T) yield return (T)dependencyObject;
                for (int childI = 0; childI < VisualTreeHelper.GetChildrenCount(dependencyObject); childI++)
                {
                    var visualChild = VisualTreeHelper.GetChild(dependencyObject, childI);
                    // Recursion goes through every subtree, so matches come in visual-tree order,
                    // which the position-based helpers depend on.
                    foreach (T child in FindVisualChildren<T>(visualChild))
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>
        /// Fills each tagged TextBlock in grdGeneral with the signed register in its Tag, scaled by
        /// 0.1 and shown as a percentage with one decimal.
        /// </summary>
        private void SetGeneralSetting()
        {
            var tempElements = FindVisualChildren<TextBlock>(grdGeneral).Where(x => x.Tag != null);
            if (tempElements == null || tempElements.Count() < 1) return;

            for (int i = 0; i < tempElements.Count(); i++)
            {
                TextBlock control = tempElements.ElementAt(i);
                int value = Convert.ToInt32(control.Tag);
                // A raw 655 becomes "65.5%".
                control.Text = string.Format("{0:F1}%", GetSignedIntValue(value) * 0.1);
            }
        }

        /// <summary>
        /// Fills one named TextBlock in the general tab with the signed tenths register for the
        /// selected unit and the given setting kind.
        /// </summary>
        private void SetGeneralSettingValue(string targetName, Category category)
        {
            TextBlock target = GetVisualTextBlock(tabGeneralSetting, targetName);
            if (target != null)
            {
                // The Category value is used as the column of CommandAddressMap, so it must be 0,
                // 1 or 2 or the lookup throws.
                ushort address = CommandAddressMap[GetCurrentTabIndex(tabGeneralSetting), (int)category];

                int value = GetSignedIntValue(address);
                target.Text = string.Format("{0:F1}℃", value * 0.1);
            }
        }

        /// <summary>
        /// Shows the defrost type of the unit on the selected defrost tab.
        /// </summary>
        private void SetDefrostType(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostType[index];
                // 1 and 2 are the two defrost types, and any other value is shown as unused.
                // btnDefrostType_Click offers the same codes 0 to 2.
                switch (GetUnsignedIntValue(address))
                {
                    case 1: target.Text = Res2Str("natural"); break; // 자연제상
                    case 2: target.Text = Res2Str("heater"); break; // 히터제상
                    default: target.Text = Res2Str("unused"); break; //미설정
                }
            }
        }

        /// <summary>
        /// Shows the defrost operation time register of the selected unit, in whole minutes.
        /// </summary>
        private void SetDefrostOperationTime(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostOpTime[index];

                int value = GetUnsignedIntValue(address);
                target.Text = string.Format("{0}{1}", value, Res2Str("minute"));
            }
        }

        /// <summary>
        /// Shows how many defrost slots the selected unit uses. GetDefrostOpCount reads the same
        /// register.
        /// </summary>
        private void SetDefrostOperationCount(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostOpCount[index];

                int value = GetUnsignedIntValue(address);
                target.Text = string.Format("{0}{1}", value, Res2Str("count"));
            }
        }

        /// <summary>
        /// Shows ON or OFF from register 227's low byte, with the bit number equal to the defrost
        /// tab index: tab 0 uses bit 0, tab 5 uses bit 5.
        /// </summary>
        private void SetDefrostStatus(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = CalAddress.mGetConverterAddressPos(227);
                byte value = packet[address + 1];
                // The tab index serves as the unit index, so this reads the selected unit's flag.
                byte b = ExtractBits(value, 0x01, index);

                target.Text = (b == 1) ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Same pattern as SetDefrostStatus, reading register 228. Button_Click and Button_Click_1
        /// toggle this kind of bit with matching ON/OFF labels.
        /// </summary>
        private void SetForceDefrost(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int address = CalAddress.mGetConverterAddressPos(228);
                byte value = packet[address + 1];
                byte b = ExtractBits(value, 0x01, index);

                target.Text = (b == 1) ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Number of defrost slots in use for a unit index from 0 to 5. Both UpdateUI and
        /// ChangeDefrostTime use it to limit slot numbers.
        /// </summary>
        private ushort GetDefrostOpCount(int index)
        {
            int address = defrostOpCount[index];
            return (ushort)GetUnsignedIntValue(address);
        }

        /// <summary>
        /// A tab control with no selection reports -1, which is treated as the first tab so the
        /// per-unit arrays never get index -1.
        /// </summary>
        private int GetCurrentTabIndex(TabControl tab)
        {
            int result = tab.SelectedIndex;
            if (result == -1) result = 0;
            return result;
        }

        /// <summary>
        /// Returns the first TextBlock under the tab control whose Name matches, or null if there
        /// is none.
        /// </summary>
        private TextBlock GetVisualTextBlock(TabControl parents, string txtName)
        {
            TextBlock result = null;
            result = FindVisualChildren<TextBlock>(parents).FirstOrDefault(x => x.Name.Equals(txtName));
            return result;
        }

        /// <summary>
        /// Changes a list-type setting through XProtocolManager and passes Callback so the
        /// resulting args are kept in SetupArgs. Normal users are refused, and so is any call
        /// flagged as not allowed while running when the controller is running.
        /// </summary>
        private bool SetupControllerListValue2(string itemName, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            else if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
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
        /// Changes a numeric setting and registers Callback, so SetupArgs can later feed
        /// PostProcess. Unlike SetupControllerValue, it does no running check and no
        /// null-controller check.
        /// </summary>
        private bool SetupControllerValue3(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment,
                                double lowerRange, double upperRange)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit,
                                                                    address, multiply, comment, lowerRange, upperRange, Callback);
        }

        /// <summary>
        /// Filled by Callback with the args of the last setup change made through the *2 and *3
        /// helpers.
        /// </summary>
        public ControllerSetupArgs SetupArgs { get; set; }
        private void Callback(object sender, ControllerSetupArgs e)
        {
            SetupArgs = e;
        }

        /// <summary>
        /// Copies the last setup value to every address in map except the one at index, and logs
        /// each write that succeeds. It does nothing until Callback has stored SetupArgs.
        /// </summary>
        private void PostProcess(int[] map, int index)
        {
            if (SetupArgs == null) return;

            for (int i = 0; i < map.Length; i++)
            {
                // The entry at index is skipped because it is the address that was just changed
                // through the setup dialog.
                if (i == index) continue;
                if (XProtocolManager.Instance().SetValueForController(controller, (ushort)(map[i]), SetupArgs.Value, SetupArgs.ItemName, "", 1, 0))
                {
                    string msg = string.Format("{0} {1} : {2}", SetupArgs.ItemName, Res2Str("changed"), "");
                    InsertControllingData(controller.ConverterID, controller.ID, (ushort)(map[i]), msg);
                }
            }
        }

        /// <summary>
        /// Handler for the schedule chart's request to change one defrost slot. Changes are refused
        /// while the controller is running.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                ushort converter_id = 0;
                byte controller_id = 0;
                byte eqpNo = 0;
                byte count = 0;
                byte hour = 0;
                byte minute = 0;

                // Buffer layout: bytes 0 and 1 converter id (machine byte order), byte 2
                // controller id, byte 3 equipment number, byte 4 slot number starting at 1, byte 5
                // hour, byte 6 minute.
                converter_id = BitConverter.ToUInt16(buffer, 0);
                controller_id = buffer[2];
                eqpNo = buffer[3];
                count = buffer[4];
                hour = buffer[5];
                minute = buffer[6];

                int index = GetCurrentTabIndex(tabDefrostSetting);
                ushort opCount = GetDefrostOpCount(index);

                // The slot must be 1 or higher and no higher than the selected unit's defrost
                // count. With a count of 3, slot 4 is ignored.
                if (count > 0 && count <= opCount)
                {
                    SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
                }
            }
        }

        /// <summary>
        /// Writes one defrost slot time to the controller as a packed hour/minute word, either for
        /// the selected unit only or for all six units, depending on register 343.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    int index = GetCurrentTabIndex(tabDefrostSetting);
                    // The word is built so that the hour is the high byte and the minute the low
                    // byte, matching how UpdateUI reads the slots.
                    byte[] b = new byte[2];
                    b[1] = hour;
                    b[0] = minute;
                    // On a little-endian machine 06:30 packs to 0x061E, which is 1566.
                    UInt16 value = BitConverter.ToUInt16(b, 0);
                    // The localized format receives the slot number, hour and minute.
                    string msg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // Register 343 decides the target. For 0 (individual), only the selected
                    // unit's slot is written. Otherwise the slot is written to the selected tab's
                    // row and then to each other unit row.
                    int valueDCKind = GetUnsignedIntValue(343);
                    if (valueDCKind == 0)
                    {
                        SetValueForController((ushort)(defrostSchedule[index, count - 1]), value, msg);
                    }
                    else
                    {
                        // count - 1 turns the slot number, which starts at 1, into the column
                        // index.
                        SetValueForController((ushort)(defrostSchedule[index, count - 1]), value, msg);
                        for (int i = 0; i < defrostSchedule.GetLength(0); i++)
                        {
                            if (i == index) continue;
                            SetValueForController((ushort)(defrostSchedule[i, count - 1]), value, msg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the setpoint dialog for the set-temperature register of the unit on the selected
        /// general tab. multiply 10 matches the tenths used when the value is displayed.
        /// </summary>
        private void btnSettingTemper_Click(object sender, RoutedEventArgs e)
        {
            int currentTab = GetCurrentTabIndex(tabGeneralSetting);
            // Column 0 of CommandAddressMap is the set temperature.
            ushort address = CommandAddressMap[currentTab, 0];
            TextBlock txtSetTemper = GetVisualTextBlock(tabGeneralSetting, "txtSetTemper");
            if (txtSetTemper != null)
            {
                string comm = string.Format("{0} : {1}", Res2Str("range"), "-40~40.0℃");
                // The current text, including its "℃" suffix, is passed as the value shown in the
                // dialog. The range is -40 to 40.
                SetupControllerValue(Res2Str("set_temp"), txtSetTemper.Text, "℃", address, 10,
                    comm, -40, 40);
            }
        }

        /// <summary>
        /// Cooling deviation for the selected unit, column 1, in tenths, within 0.1 to 9.9.
        /// </summary>
        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            int currentTab = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = CommandAddressMap[currentTab, 1];
            TextBlock txtSetTemper = GetVisualTextBlock(tabGeneralSetting, "txtSetCoolingdev");
            if (txtSetTemper != null)
            {
                string comm = string.Format("{0} : {1}", Res2Str("range"), "0.1~9.9℃");
                SetupControllerValue(Res2Str("cooling_dev"), txtSetTemper.Text, "℃", address, 10,
                    comm, 0.1, 9.9);
            }
        }

        /// <summary>
        /// Heating deviation for the selected unit, column 2, in tenths, within 0.1 to 9.9.
        /// </summary>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            int currentTab = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = CommandAddressMap[currentTab, 2];
            TextBlock txtSetTemper = GetVisualTextBlock(tabGeneralSetting, "txtSetHeatingdev");
            if (txtSetTemper != null)
            {
                string comm = string.Format("{0} : {1}", Res2Str("range"), "0.1~9.9℃");
                SetupControllerValue(Res2Str("heating_dev"), txtSetTemper.Text, "℃", address, 10,
                    comm, 0.1, 9.9);
            }
        }

        /// <summary>
        /// The Tag is register × 10 + bit. A Tag of 3572 would toggle bit 2 of register 357, which
        /// is unit 3's enable flag as GetEquipUseYn reads it. Blocked while running.
        /// </summary>
        private void btnUnit1UseYn_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);
            int a = addressTag / 10;
            int b = addressTag % 10;
            SettingBitValue3(sender, (ushort)a, (ushort)(1 << b), (ushort)(1 << b), Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Humidity setpoint for the register in the Tag, entered in percent and stored in tenths
        /// (multiply 10).
        /// </summary>
        private void btnHumiset_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            int value = GetSignedIntValue(addressTag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0.1~100");

            SetupControllerValue(Res2Str("set_humi"), (value * 0.1).ToString(), "%", (ushort)addressTag, 10, comm, 0, 100);
        }

        /// <summary>
        /// Humidification deviation in tenths of a percent, within 0.1 to 9.9.
        /// </summary>
        private void btnHumidifidev_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            int value = GetSignedIntValue(addressTag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0.1~9.9%");

            SetupControllerValue(Res2Str("humidifi_dev"), (value * 0.1).ToString(), "%", (ushort)addressTag, 10, comm, 0.1, 9.9);
        }

        /// <summary>
        /// List choice for the selected unit's defrost type. Codes 0 to 2 match the labels
        /// SetDefrostType displays.
        /// </summary>
        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("natural"));
            itemList.Add(2, Res2Str("heater"));

            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtDefrostType");

            // Same -1 fallback as GetCurrentTabIndex, done inline.
            int tabIndex = tabDefrostSetting.SelectedIndex;
            if (tabIndex == -1) tabIndex = 0;

            if (txtTarget != null)
            {
                // The current register value is passed so the dialog can preselect it.
                int value = GetUnsignedIntValue(defrostType[tabIndex]);
                SetupControllerListValue(Res2Str("defrost_type"), value, (ushort)(defrostType[tabIndex]), false, itemList);
            }
        }

        /// <summary>
        /// Defrost operation time for the selected unit, in minutes from 1 to 600, with no scaling.
        /// </summary>
        private void btnOperationTime_Click(object sender, RoutedEventArgs e)
        {
            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            int address = defrostOpTime[tabIndex];

            var txtSetOpTime = GetVisualTextBlock(tabDefrostSetting, "txtOperationTime");

            if (txtSetOpTime != null)
            {
                string comm = string.Format("{0} : {1}", Res2Str("range"), "1~600");

                // The register value, not the displayed text, is used as the starting value.
                SetupControllerValue(Res2Str("operation_time"), GetUnsignedIntValue(address).ToString(), Res2Str("minute"), (ushort)address, 1, comm, 1, 600);
            }
        }

        /// <summary>
        /// Defrost count for the selected unit, from 1 to 9, one for each column of that unit's
        /// defrostSchedule row.
        /// </summary>
        private void btnDefrostingCount_Click(object sender, RoutedEventArgs e)
        {
            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            int address = defrostOpCount[tabIndex];
            var txtDefrostingCount = GetVisualTextBlock(tabDefrostSetting, "txtDefrostingCount");

            if (txtDefrostingCount != null)
            {
                string comm = string.Format("{0} : {1}", Res2Str("range"), "1~9");

                // The displayed text, with its unit suffix, is passed as the current value.
                SetupControllerValue(Res2Str("defrosting_count"), txtDefrostingCount.Text, Res2Str("count"), (ushort)address, 1, comm, 1, 9);
            }
        }

        /// <summary>
        /// Opens the defrost schedule dialog for the controller and the unit on the selected tab.
        /// Slot edits made in the dialog come back through ChangeDefrostTime.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Storing the window in the field lets UpdateUI refresh its chart from packets that
            // arrive while the dialog is open.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;

            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            string resName = string.Format("unit{0}", tabIndex + 1);

            defrostScheduleWnd.scheduleChart.SetControllerName(string.Format("{0} {1}", controller.Name, Res2Str(resName)));
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // A slot edit in the chart calls ChangeDefrostTime, which checks the slot number and
            // writes it through SetDefrostTimeForDWController.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            // ShowDialog blocks this handler until the window closes, while the dispatcher keeps
            // running the UpdateUI lambdas that refresh it.
            defrostScheduleWnd.ShowDialog();

            // Clearing the field stops UpdateUI from updating a window that has closed.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Chooses between per-unit (0) and synchronized (1) defrost for the register in the Tag.
        /// It is allowed while running.
        /// </summary>
        private void btnDefrostKind_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indivisual"));
            items.Add(1, Res2Str("synchronization"));
            SetupControllerListValue(Res2Str("defrost_type"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, false, items);
        }

        /// <summary>
        /// Air-blow delay after defrost in seconds, from 0 to 1500, for the register in the Tag.
        /// </summary>
        private void btnDefrostAirDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0~1500");

            ushort value = 0;
            // When the display shows "unused", the dialog starts at 0 instead of the register
            // value.
            if (!txtDefrostAirDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(addressTag);
            }

            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), value.ToString(), Res2Str("sec"), (ushort)addressTag, 1, comm, 0, 1500);
        }

        /// <summary>
        /// Cooling delay after defrost; the starting value follows the same "unused" rule as the
        /// air-blow delay.
        /// </summary>
        private void btnCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0~1500");

            ushort value = 0;
            if (!txtCoolingDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(addressTag);
            }

            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), value.ToString(), Res2Str("sec"), (ushort)addressTag, 1, comm, 0, 1500);
        }

        /// <summary>
        /// Selects individual or average control sensor. Blocked while running because the flag
        /// passed is true.
        /// </summary>
        private void btnTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indivisual"));
            items.Add(1, Res2Str("avg"));
            SetupControllerListValue(Res2Str("control_sensor"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, true, items);
        }

        /// <summary>
        /// Turns the CP01 sensor on or off. SetSensorSetting uses the same register 391 codes when
        /// showing or hiding the CP01 panels.
        /// </summary>
        private void btnCp01Sensor_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("CP01 " + Res2Str("sensor"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, true, items);
        }

        /// <summary>
        /// The Tag is register × 10 + bit, the same form as the 3810 to 3815 tags read in
        /// SetSensorSetting.
        /// </summary>
        private void btnTemperSensor00_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);
            int a = addressTag / 10;
            int b = addressTag % 10;

            var result = FindVisualChildren<TextBlock>(button);
            // Only buttons whose content holds more than two TextBlocks go on to the toggle.
            if (result != null && result.Count() > 2)
            {
                TextBlock tb = result.ElementAt(2);
                int index = CalAddress.mGetConverterAddressPos(a);
                byte value = packet[index + 1];



                // Set and mask are both the single bit 1 << b, so only that sensor's flag changes.
                SettingBitValue3(sender, (ushort)a, (ushort)(1 << b), (ushort)(1 << b), Res2Str("used"), Res2Str("unused"), true);


            }
        }

        /// <summary>
        /// CP01 temperature calibration in tenths of a degree, from -9.9 to 9.9. Blocked while
        /// running.
        /// </summary>
        private void btnCP01TemperCal_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "-9.9~9.9");

            int value = GetSignedIntValue(addressTag);

            SetupControllerValue("CP01 " + Res2Str("temper_cal"), (value * 0.1).ToString(), "℃", (ushort)addressTag, 10, comm, -9.9, 9.9, true);
        }

        private void btnCP01HumiCal_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "-9.9~9.9");

            int value = GetSignedIntValue(addressTag);

            SetupControllerValue("CP01 " + Res2Str("humi_cal"), (value * 0.1).ToString(), "%", (ushort)addressTag, 10, comm, -9.9, 9.9, true);
        }

        /// <summary>
        /// Calibration for the temperature sensor register in the Tag, with the same scale and
        /// range as the CP01 calibration.
        /// </summary>
        private void btnTemperCal00_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "-9.9~9.9");

            int value = GetSignedIntValue(addressTag);

            SetupControllerValue(Res2Str("temper_cal"), (value * 0.1).ToString(), "℃", (ushort)addressTag, 10, comm, -9.9, 9.9, true);
        }

        /// <summary>
        /// Chooses the output type for AO1 (410) or AO2 (411). Any other Tag does nothing.
        /// </summary>
        private void btnAOType_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused")); //미사용
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            if (addressTag == 410)
            {
                SetupControllerListValue(Res2Str("ao1_type"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, true, items);
            }
            else if (addressTag == 411)
            {
                SetupControllerListValue(Res2Str("ao2_type"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, true, items);
            }
        }

        /// <summary>
        /// Output calibration in whole percent from -10 to 10 for AO1 (412) or AO2 (413).
        /// </summary>
        private void btnAOCal_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "-10~10");

            int value = GetSignedIntValue(addressTag);

            if (addressTag == 412)
            {
                SetupControllerValue(Res2Str("ao1_output_cal"), value.ToString(), "%", (ushort)addressTag, 1, comm, -10, 10, true);
            }
            else if (addressTag == 413)
            {
                SetupControllerValue(Res2Str("ao2_output_cal"), value.ToString(), "%", (ushort)addressTag, 1, comm, -10, 10, true);
            }
        }

        /// <summary>
        /// The Tag here is the bit number itself (0 or 1) in register 414, not the register × 10
        /// form that SetAOSetting reads.
        /// </summary>
        private void btnAODirection_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            int pos = CalAddress.mGetConverterAddressPos(414);
            byte value = packet[pos + 1];

            // The set bit is labelled "reverse" and the clear bit "direct", the same as
            // SetFormatedAODirect.
            SettingBitValue3(sender, 414, (ushort)(1 << addressTag), (ushort)(1 << addressTag), Res2Str("reverse"), Res2Str("direct"), true);
        }

        /// <summary>
        /// Ramp time for AO1 (415) or AO2 (416), entered in seconds from 0 to 20 and stored in
        /// tenths.
        /// </summary>
        private void btnAOAcc_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0~20");

            ushort value = (ushort)GetUnsignedIntValue(addressTag);
            if (addressTag == 415)
            {
                SetupControllerValue(Res2Str("ao1_acc"), (value * 0.1).ToString(), Res2Str("sec"), (ushort)addressTag, 10, comm, 0, 20, true);
            }
            else if (addressTag == 416)
            {
                SetupControllerValue(Res2Str("ao2_acc"), (value * 0.1).ToString(), Res2Str("sec"), (ushort)addressTag, 10, comm, 0, 20, true);
            }
        }

        /// <summary>
        /// Lower output limit in percent, 0 to 100, for AO1 (417) or AO2 (418).
        /// </summary>
        private void btnAOLower_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0~100");

            ushort value = (ushort)GetUnsignedIntValue(addressTag);

            if (addressTag == 417)
            {
                SetupControllerValue(Res2Str("ao1_output_lower"), value.ToString(), "%", (ushort)addressTag, 1, comm, 0, 100, true);
            }
            else if (addressTag == 418)
            {
                SetupControllerValue(Res2Str("ao2_output_lower"), value.ToString(), "%", (ushort)addressTag, 1, comm, 0, 100, true);
            }
        }

        /// <summary>
        /// Upper output limit in percent, 0 to 100, for AO1 (419) or AO2 (420).
        /// </summary>
        private void btnAOUpper_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0~100");

            ushort value = (ushort)GetUnsignedIntValue(addressTag);

            if (addressTag == 419)
            {
                SetupControllerValue(Res2Str("ao1_output_upper"), value.ToString(), "%", (ushort)addressTag, 1, comm, 0, 100, true);
            }
            else if (addressTag == 420)
            {
                SetupControllerValue(Res2Str("ao2_output_upper"), value.ToString(), "%", (ushort)addressTag, 1, comm, 0, 100, true);
            }
        }

        /// <summary>
        /// The Tag is the bit number from 0 to 15 in register 358, the same as the list positions
        /// built by GetDI1Setting.
        /// </summary>
        private void btnDI1_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            int pos = CalAddress.mGetConverterAddressPos(358);
            byte value = 0;
            if (addressTag < 8)
            {
                value = packet[pos + 1];
            }
            else
            {
                value = packet[pos];
            }
            // The set bit is labelled "N.C" and the clear bit "N.O", matching SetDISetting.
            SettingBitValue3(sender, 358, (ushort)(1 << addressTag), (ushort)(1 << addressTag), "N.C", "N.O", true);
        }

        /// <summary>
        /// DI2 buttons carry Tags 16 and 17, their positions in diNcNo.
        /// </summary>
        private void btnDI2_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);
            // Subtracting 16 turns the list position into bit 0 or 1 of register 359.
            addressTag -= 16;
            int pos = CalAddress.mGetConverterAddressPos(359);
            byte value;
            value = packet[pos + 1];
            SettingBitValue3(sender, 359, (ushort)(1 << addressTag), (ushort)(1 << addressTag), "N.C", "N.O", true);
        }

        /// <summary>
        /// Input sensing time, entered in seconds from 0 to 600 and stored in tenths.
        /// </summary>
        private void btnDISensing_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            string comm = string.Format("{0}:{1}", Res2Str("range"), "0~600");

            ushort value = (ushort)GetUnsignedIntValue(addressTag);

            SetupControllerValue(Res2Str("input_sensing_time"), (value * 0.1).ToString(), Res2Str("sec"), (ushort)addressTag, 10, comm, 0, 600, true);
        }

        /// <summary>
        /// Opens the matching editor for the parameter register in the Tag. Every branch passes
        /// true, so none of them run while the controller is running.
        /// </summary>
        private void btnParameter_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);
            string str = "";
            string comm = "";
            ushort value;
            // Unknown Tags fall through and do nothing.
            switch (addressTag)
            {
                case 346:
                    comm = string.Format("{0}:{1}", Res2Str("range"), "1~99");
                    value = (ushort)GetUnsignedIntValue(addressTag);
                    SetupControllerValue(Res2Str("eqp") + Res2Str("number"), value.ToString(), "", (ushort)addressTag, 1, comm, 1, 99, true);
                    break;
                case 347:
                case 348:
                case 349:
                    // Picks the resource key of the dialog title for each of the three delay
                    // registers.
                    switch (addressTag)
                    {
                        case 347: str = "outage_recovery"; break;
                        case 348: str = "stop_delay"; break;
                        case 349: str = "run_delay"; break;
                    }

                    comm = string.Format("{0}:{1}", Res2Str("range"), "0~600");
                    value = (ushort)GetUnsignedIntValue(addressTag);
                    SetupControllerValue(Res2Str(str), value.ToString(), Res2Str("sec"), (ushort)addressTag, 1, comm, 0, 600, true);
                    break;
                case 350:
                case 351:
                    // 350 and 351 are two-choice lists whose codes match the labels
                    // SetParametersSetting displays.
                    str = addressTag == 350 ? "airblow_type" : "heating_run";

                    ListValueItems items = new ListValueItems();
                    if (addressTag == 350)
                    {
                        items.Add(0, Res2Str("always"));
                        items.Add(1, Res2Str("interlock2"));
                        SetupControllerListValue(Res2Str("airblow_type"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, true, items);
                    }
                    else
                    {
                        items.Add(0, Res2Str("unused"));
                        items.Add(1, Res2Str("used"));
                        SetupControllerListValue(Res2Str("heating_run"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, true, items);
                    }
                    break;
                // Lower and upper temperature recording limits in tenths, from -40 to 40.
                case 352:
                case 353:
                    str = addressTag == 352 ? "control_temp_record_lower_limit" : "control_temp_record_upper_limit";
                    comm = string.Format("{0}:{1}", Res2Str("range"), "-40~40");

                    value = (ushort)GetUnsignedIntValue(addressTag);
                    SetupControllerValue(Res2Str(str), (value * 0.1).ToString(), "℃", (ushort)addressTag, 10, comm, -40, 40, true);
                    break;
                case 354:
                case 355:
                    str = addressTag == 354 ? "control_humi_record_lower_limit" : "control_humi_record_upper_limit";
                    comm = string.Format("{0}:{1}", Res2Str("range"), "0~100");

                    value = (ushort)GetUnsignedIntValue(addressTag);
                    SetupControllerValue(Res2Str(str), (value * 0.1).ToString(), "%", (ushort)addressTag, 10, comm, 0, 100, true);
                    break;
                // The DI type list: 0 LP, 1 DEF, the same labels SetDITypeSetting shows for
                // register 421.
                case 421:
                    items = new ListValueItems();
                    items.Add(0, "LP");
                    items.Add(1, "DEF");
                    SetupControllerListValue("DI" + Res2Str("type"), (ushort)GetUnsignedIntValue(addressTag), (ushort)addressTag, true, items);
                    break;
            }
        }

        /// <summary>
        /// Edits the alarm temperature limits (378, 379) in tenths, or the LP unstable count (380)
        /// as a whole number.
        /// </summary>
        private void btnAlarm_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var addressTag = Convert.ToInt32(button.Tag);

            switch (addressTag)
            {
                case 378:
                case 379:
                    {
                        string comm = string.Format("{0}:{1}", Res2Str("range"), "-40.1~40");
                        int value = GetSignedIntValue(addressTag);

                        // 378 is the low limit and 379 the high limit. The range reaches -40.1
                        // because a raw -401 is shown as "unused" in SetAlarmSetting.
                        string msg = addressTag == 378 ? "alarm_low_temper" : "alarm_high_temper";
                        SetupControllerValue(Res2Str(msg), (value * 0.1).ToString(), "℃", (ushort)addressTag, 10, comm, -40.1, 40, true);
                    }
                    break;
                case 380:
                    {
                        string comm = string.Format("{0}:{1}", Res2Str("range"), "0~60");
                        // The signed read is cast to ushort for display as a count from 0 to 60.
                        ushort value = (ushort)GetSignedIntValue(addressTag);
                        SetupControllerValue(Res2Str("lp_unstable"), value.ToString(), Res2Str("count"), (ushort)addressTag, 1, comm, 0, 60, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Toggles power through register 250. recent_data[50] is that register, because
        /// recent_data index 0 holds register 200, as in SettingBitValue3.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(250, (ushort)controller.recent_data[50], 1);
        }

        /// <summary>
        /// Shows the chart line whose Description tag matches the Tag of the Description bound to
        /// the toggle button.
        /// </summary>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            var button = sender as ToggleButton;
            var desc = button.Tag as Description;
            // Tags are compared by value as strings, "0" to "9", as assigned in Init.
            var target = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (target != null)
            {
                target.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides the matching chart line. Hidden lines still receive samples in
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            var button = sender as ToggleButton;
            var desc = button.Tag as Description;
            var target = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (target != null)
            {
                target.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Toggles the bit of the unit on the selected defrost tab in the register given by the
        /// Tag. Tab 2 uses mask 0x0004.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            int address = Convert.ToInt32(button.Tag);
            int index = GetCurrentTabIndex(tabDefrostSetting);
            SettingBitValue3(sender, (ushort)(address), (ushort)(1 << index), (ushort)(1 << index), "ON", "OFF");
        }

        /// <summary>
        /// Same toggle as Button_Click, for a second button whose Tag names a different register.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            int address = Convert.ToInt32(button.Tag);
            int index = GetCurrentTabIndex(tabDefrostSetting);
            SettingBitValue3(sender, (ushort)(address), (ushort)(1 << index), (ushort)(1 << index), "ON", "OFF");
        }

        #region Other

        /// <summary>
        /// Sends a numeric setting change through XProtocolManager after three checks: normal users
        /// are refused, a null controller is reported, and if bUncontrollableOnPower is true a
        /// running controller is refused.
        /// </summary>
        protected void SetupControllerValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment,
                                double lowerRange, double upperRange, bool bUncontrollableOnPower)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            else
            {
                // When the flag is false the change goes through whether or not the controller is
                // running.
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"),
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    }
                    else
                    {
                        XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit,
                                                                address, multiply, comment, lowerRange, upperRange);
                    }
                }
                else
                {
                    XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit,
                                                            address, multiply, comment, lowerRange, upperRange);
                }
            }
        }

        /// <summary>
        /// Flips one bit of a register after asking the user to confirm. It takes the current word
        /// from controller.recent_data, not from the packet, sets or clears the bit, writes the
        /// whole word back and reports the result. The sender must be a Button whose content is a
        /// StackPanel with a label TextBlock first and a value TextBlock last.
        /// </summary>
        protected void SettingBitValue3(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            else
            {
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"),
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        return;
                    }
                }

                // recent_data starts at register 200, so register 358 is index 158.
                int index = address - 200;
                // Any overlap with bit counts as on. bit is always a single bit in the calls in
                // this class.
                bool b = ((controller.recent_data[index] & bit) > 0);

                Button button = sender as Button;
                if (button == null)
                    return;

                // If the button layout is not the expected StackPanel with at least two
                // TextBlocks, the method returns without asking or writing.
                StackPanel sp = button.Content as StackPanel;
                if (sp == null)
                    return;

                if (sp.Children.Count < 2)
                    return;

                // The first child holds the item label used in the prompts, and the last child is
                // the value view.
                TextBlock msgView = sp.Children[0] as TextBlock;
                TextBlock valueView = sp.Children[sp.Children.Count - 1] as TextBlock;
                if (msgView == null || valueView == null)
                    return;

                // Colons are stripped from the label so it can head the confirmation and the log
                // text.
                string item = msgView.Text.Replace(":", "");

                MessageBoxResult result;
                // The prompt names the state the bit will change to: off_value if it is set now,
                // on_value if it is clear.
                if (b)
                    result = MessageBox.Show(string.Format("{0} {1} : {2}", item, Res2Str("changed"), off_value), item, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(string.Format("{0} {1} : {2}", item, Res2Str("changed"), on_value), item, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No)
                    return;

                // b now holds the requested new state.
                b = !b;

                // Only the target bit changes; the other 15 bits are written back as they were.
                // With 0x0005 and bit 0x0004 set, clearing gives 0x0001.
                ushort value = (ushort)controller.recent_data[index];
                // 0xFFFF - bit equals ~bit for a single bit, so the AND clears only that bit.
                if (b)
                    value |= bit;
                else
                    value &= (ushort)(0xFFFF - bit);

                // The message records the new state and goes to SetValueForController along with
                // the write.
                string message = string.Format("{0} {1} : {2}", item, Res2Str("changed"), b ? on_value : off_value);
                // On failure the manager's last error text is shown instead of the "applied"
                // notice.
                if (SetValueForController(address, value, message))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }


        #endregion Other
    }
}
