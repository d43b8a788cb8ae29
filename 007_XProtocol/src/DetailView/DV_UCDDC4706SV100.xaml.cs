/*
 * Shows one controller with six units in a WPF view, keeps a ten-line live chart of its readings,
 * and turns button clicks into register writes. UpdateUI stores each packet in the packet field,
 * then queues a dispatcher delegate that reads 16-bit registers at CalAddress offsets and fills
 * the unit cooler drawing, the setting grids, the defrost tabs and the status LEDs. The same call
 * scales ten readings and sends them to the chart, which keeps only a sliding time window. Many
 * grid TextBlocks, Images and Buttons carry a register address in Tag, sometimes with a bit index
 * packed in, so the Set* methods and click handlers decode Tag instead of using fixed fields.
 * Per-unit registers come from address tables, chosen by the selected general or defrost tab.
 * Click handlers check user authority and, where asked, the controller's run state, then open
 * XProtocolManager setup dialogs or flip one bit of the controller's recent data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC4706SV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC4706SV100 : BaseDetailView
    {
        /// <summary>
        /// Has the same signature as UpdateRealtimeGraphCall, so the ten readings can be passed
        /// through Dispatcher.BeginInvoke as separate arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2,
            double value3, double value4, double value5,
            double value6, double value7, double value8,
            double value9, double value10);

        /// <summary>
        /// Chosen again on every packet from register 390: the element named "indi" when it is 0,
        /// and "avg" otherwise. Every per-unit update in UpdateUI goes through this reference.
        /// </summary>
        Facilities.UnitCooler_6Step_Base UnitCooler = null;

        
        /// <summary>
        /// Non-null only while the schedule dialog from btnSetupDefrostSchedule_Click is open.
        /// UpdateUI checks it and refreshes that dialog's chart with each packet.
        /// </summary>
        SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;


        /// <summary>
        /// Filled by Callback when a setup dialog reports its result. PostProcess reads the value
        /// and item name from it to copy the setting to other addresses.
        /// </summary>
        private ControllerSetupArgs setupArgs;
        public ControllerSetupArgs SetupArgs
        {
            get => this.setupArgs;
            set => this.setupArgs = value;
        }


        /// <summary>
        /// Holds the ten chart lines in the order they were added. The ToggleButton handlers find a
        /// line here by its Description.Tag.
        /// </summary>
        List<LineGraph> SeriesCollection = new List<LineGraph>();

        /// <summary>
        /// Latest packet passed to UpdateUI. Every register reader in this class indexes this
        /// field, so the readers and the click handlers that use them need at least one UpdateUI
        /// call first.
        /// </summary>
        byte[] packet = null;

        /// <summary>
        /// One flag per unit, from bits 0-5 of the low byte of register 357. It is refreshed on
        /// every packet and read by the unit loop and by SetRunSystemSetting.
        /// </summary>
        List<bool> useYn = new List<bool>();
        /// <summary>
        /// Eighteen N.O/N.C flags: bits 0-15 of register 358, then bits 0-1 of register 359. The
        /// order matches the tagged TextBlocks in grdDI.
        /// </summary>
        List<byte> diNcNo = new List<byte>();

        /// <summary>
        /// One time-stamped series per chart line. Init creates them and binds each one to the
        /// plotter through CreateRealtimeGraphDataSource, and UpdateRealtimeGraphCall trims them
        /// and adds to them.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_temper1;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper2;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper3;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper4;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper5;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper6;
        ObservableCollection<RealtimeGraphItem> rtgraph_SettingHumi;
        ObservableCollection<RealtimeGraphItem> rtgraph_CurrHumi;
        ObservableCollection<RealtimeGraphItem> rtgraph_temperAvg;
        ObservableCollection<RealtimeGraphItem> rtgraph_Settingtemper;
        ObservableCollection<RealtimeGraphItem> rtgraph_Currtemper;
        /// <summary>
        /// One row per unit and three setting registers per row, indexed as [tab index,
        /// (int)Category]. Each row starts 15 addresses after the previous one (251, 266, 281 …),
        /// and its first entry equals the second column of the same row in temperInfo.
        /// </summary>
        ushort[,] CommandAddressMap = new ushort[,] 
        { { 251, 252, 253 }, { 266, 267, 268 }, { 281, 282, 283 },
            { 296, 297, 298 }, { 311, 312, 313 }, { 326, 327, 328 } };
        /// <summary>
        /// Per unit: column 0 is the current-temperature register (211-216) and column 1 the
        /// setting-temperature register, which UpdateUI passes to the unit cooler drawing.
        /// </summary>
        int[,] temperInfo = new int[,] { { 211, 251 }, { 212, 266 }, { 213, 281 },
        { 214, 296 }, { 215, 311 }, { 216, 326 } };
        /// <summary>
        /// Control-state register for each unit, in unit order. UpdateUI passes the raw value to
        /// SetControlState.
        /// </summary>
        int[] stateInfo = new int[] { 229, 230, 231, 232, 233, 234 };

        /// <summary>
        /// These per-unit defrost registers use the same 15-address stride as CommandAddressMap.
        /// For example, unit 3 (index 2) uses 284 for its type, 285 for its operation time and 286
        /// for its count.
        /// </summary>
        int[] defrostType = new int[] { 254, 269, 284, 299, 314, 329 };
        int[] defrostOpTime = new int[] { 255, 270, 285, 300, 315, 330 };
        int[] defrostOpCount = new int[] { 256, 271, 286, 301, 316, 331 };
        /// <summary>
        /// Nine schedule-slot registers per unit, row = unit and column = slot - 1. Each slot holds
        /// the hour in its high byte and the minute in its low byte, as
        /// SetDefrostTimeForDWController packs them and UpdateUI unpacks them.
        /// </summary>
        int[,] defrostSchedule = new int[,]
        {{257, 258, 259, 260, 261, 262, 263, 264, 265},
                {272, 273, 274, 275, 276, 277, 278, 279, 280},
                {287, 288, 289, 290, 291, 292, 293, 294, 295},
                {302, 303, 304, 305, 306, 307, 308, 309, 310},
                {317, 318, 319, 320, 321, 322, 323, 324, 325},
                {332, 333, 334, 335, 336, 337, 338, 339, 340}};

        /// <summary>
        /// Builds only the XAML. Init is not run, so the chart lines and the rtgraph collections
        /// are not created by this constructor.
        /// </summary>
        public DV_UCDDC4706SV100()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The controller has to be set before Init, because the later UpdateUI calls return early
        /// while the controller is null.
        /// </summary>
        public DV_UCDDC4706SV100(Common.Controller controller)
        {
            InitializeComponent();

            this.controller = controller;


            Init();
        }

        /// <summary>
        /// Creates the ten chart series, adds each one to realtimePlotter with its own colour and
        /// localized title, and tags them "0"-"9" so the legend toggle buttons can find them. The
        /// index of each series must line up with the argument order of UpdateRealtimeGraph.
        /// </summary>
        private void Init()
        {
            realtimePlotter.NewLegendVisible = false;
            NewLegendItem legend = new NewLegendItem();
            
            #region 차트 Data Color

            // Palette indexed 0-9 in the same order as the series below: colors[k] goes to graph
            // k+1.
            Color[] colors = new Color[] {
                Color.FromRgb(172, 113, 71),
		        Color.FromRgb(168, 82, 62),
		        Color.FromRgb(219, 100, 82),
		        Color.FromRgb(80, 63, 0),
		        Color.FromRgb(121, 74, 44),
		        Color.FromRgb(223, 140, 41),
		        Color.FromRgb(0, 118, 74),
		        Color.FromRgb(0, 85, 91),
		        Color.FromRgb(0, 149, 159),
		        Color.FromRgb(51, 116, 186)
		    };
            #endregion
            #region Data formatter... and refresh...?
            // rtgraph_Settingtemper is not created here. Only the ten collections handed to
            // AddLineGraph below are created.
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

            LineGraph g1 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper1), colors[0], 2,
                 string.Format("{0}{1}", Res2Str("unit1"), Res2Str("temper")));
            LineGraph g2 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper2), colors[1], 2,
                 string.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")));
            LineGraph g3 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper3), colors[2], 2,
                 string.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")));
            LineGraph g4 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper4), colors[3], 2,
                 string.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")));
            LineGraph g5 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper5), colors[4], 2,
                 string.Format("{0}{1}", Res2Str("unit5"), Res2Str("temper")));
            LineGraph g6 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper6), colors[5], 2,
                 string.Format("{0}{1}", Res2Str("unit6"), Res2Str("temper")));
            LineGraph g7 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_SettingHumi), colors[6], 2,
                string.Format("{0}", Res2Str("set_humi")));
            LineGraph g8 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_CurrHumi), colors[7], 2,
                string.Format("{0}", Res2Str("current_humi")));
            LineGraph g9 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temperAvg), colors[8], 2,
                string.Format("{0}", Res2Str("avg_temp2")));
            LineGraph g10 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_Currtemper), colors[9], 2,
                string.Format("{0}", Res2Str("current_temp")));

            // These string tags are what ToggleButton_Checked and ToggleButton_Unchecked compare
            // with the Tag of the Description stored on each checkbox.
            g1.Description.Tag = "0";
            g2.Description.Tag = "1";
            g3.Description.Tag = "2";
            g4.Description.Tag = "3";
            g5.Description.Tag = "4";
            g6.Description.Tag = "5";
            g7.Description.Tag = "6";
            g8.Description.Tag = "7";
            g9.Description.Tag = "8";
            g10.Description.Tag = "9";
            #endregion
            // 차트에 참조되는 Grpah를 저장해준다.
            SeriesCollection.Add(g1);
            SeriesCollection.Add(g2);
            SeriesCollection.Add(g3);
            SeriesCollection.Add(g4);
            SeriesCollection.Add(g5);
            SeriesCollection.Add(g6);
            SeriesCollection.Add(g7);
            SeriesCollection.Add(g8);
            SeriesCollection.Add(g9);
            SeriesCollection.Add(g10);
        }

        /// <summary>
        /// Sets the power image with both state arguments at 0, before any packet has been read.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
        }

        /// <summary>
        /// Maps each item's Date to the X axis through dateAxis.ConvertToDouble and its Rate to Y.
        /// The plotter therefore places points by time, not by their position in the collection.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds =
                       new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci =>
                dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }


        /// <summary>
        /// Hands the ten values to the plotter's dispatcher, so the collections bound to the chart
        /// change only on that thread, whatever thread UpdateUI runs on. The call returns without
        /// waiting.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2,
            double value3, double value4, double value5,
            double value6, double value7, double value8,
            double value9, double value10)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3,
                value4, value5, value6, value7, value8, value9, value10);
        }


        /// <summary>
        /// Runs on the plotter's dispatcher. First it drops expired points from the front of every
        /// series, then it appends one point per series, all with the same timestamp. Any exception
        /// during this step is caught and ignored.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2,
            double value3, double value4, double value5,
            double value6, double value7, double value8,
            double value9, double value10)
        {
            // One timestamp is shared by all ten new points, so the series stay aligned on the X
            // axis.
            DateTime curr_time = DateTime.Now;

            try
            {
                // 최대 보존 시간 계산
                while (rtgraph_temper1.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_temper1[0];

                    // Points are added in time order, so the oldest is at index 0 and the loop can
                    // stop at the first point inside the window. For example, with
                    // RealtimeGraphWidth 10 the window is 600 s: a point 601 s old is removed and
                    // one 599 s old ends the loop.
                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper1.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for each of the other nine series. Each series is checked on
                // its own, so a series that is already empty is skipped.
                while (rtgraph_temper2.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_temper2[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temper3.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_temper3[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temper4.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_temper4[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temper5.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_temper5[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temper6.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_temper6[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_SettingHumi.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_SettingHumi[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_SettingHumi.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_CurrHumi.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_CurrHumi[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_CurrHumi.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temperAvg.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_temperAvg[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temperAvg.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_Currtemper.Count > 0)
                {
                    RealtimeGraphItem previous_date_item = rtgraph_Currtemper[0];

                    if ((DateTime.Now - previous_date_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_Currtemper.RemoveAt(0);
                    else
                        break;
                }
                // value1 to value10 go to the series in the order Init created them, so the
                // argument order of UpdateRealtimeGraph decides which line shows which reading.
                rtgraph_temper1.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value1 });
                rtgraph_temper2.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value2 });
                rtgraph_temper3.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value3 });
                rtgraph_temper4.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value4 });
                rtgraph_temper5.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value5 });
                rtgraph_temper6.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value6 });
                rtgraph_SettingHumi.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value7 });
                rtgraph_CurrHumi.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value8 });
                rtgraph_temperAvg.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value9 });
                rtgraph_Currtemper.Add(new RealtimeGraphItem() { Date = curr_time, Rate = value10 });

            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs after every update, whether or not the update succeeded, and writes the
                // plotter object to the console.
                System.Console.WriteLine(realtimePlotter);
            }
       }

        /// <summary>
        /// Entry point for each new packet. It saves the packet, updates the power image and the
        /// unit and DI flags on the calling thread, queues the rest of the UI refresh on the
        /// dispatcher, and then sends ten scaled readings to the chart.
        /// </summary>
        public override void UpdateUI(byte[] packet)
        {
            // A null packet, an empty packet or a missing controller ends the call before anything
            // is read or stored.
            if (packet == null) return;
            if (packet.Length == 0) return;
            if (controller == null) return;

            // The queued delegate below reads this field when it runs, not the argument. The field
            // has to be assigned before BeginInvoke is queued.
            this.packet = packet;

            int pos = 0;
            int tmp1 = 0, tmp2 = 0, tmp3 = 0, tmp4 = 0, tmp5 = 0, tmp6 = 0,
             tmpSet = 0, tmp7 = 0, tmep8 = 0, tmp9 = 0;

            // The power image state comes from the low byte of register 250.
            pos = CalAddress.mGetConverterAddressPos(250);
            SetImagePowerButton(imgPower, packet[pos + 1], 1);

            // Both lists are rebuilt from the new packet before the delegate is queued, so
            // SetDISetting and the unit loop read flags from the same packet.
            this.useYn = GetEquipUseYn();
            this.diNcNo = GetDI1Setting();
            // DI1 gives 16 flags and DI2 adds 2 more, so diNcNo ends with indices 0-15 for
            // register 358 and 16-17 for register 359.
            this.diNcNo.AddRange(GetDI2Setting());

            // Button에 값반영 작업
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
            {
                int index = 0;

                int protocolPos = 0;
                int extractValue = 0;

                // 냉각 모드
                int modeValue = GetUnsignedIntValue(390);
                // Register 390 chooses both the caption and which cooler drawing receives the unit
                // data. 0 means the individual layout; any other value means the average layout.
                brMode.Tag = string.Format("{0}", modeValue);
                if (modeValue == 0)
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("indivisual"));
                    UnitCooler = FindVisualChildren<Facilities.UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("indi"));
                }
                else
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("avg"));
                    UnitCooler = FindVisualChildren<Facilities.UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("avg"));
                }

                // 유닛 이름 넣어줌
                if (UnitCooler == null) return;
                // If neither cooler element is found, the delegate returns here, and none of the
                // settings, defrost, sensor or status grids are refreshed for this packet.
                for (int ii = 0; ii < 6; ii++)
                {
                   UnitCooler.SetUnitName(ii, Res2Str($"unit{ii + 1}")); 
                }

                // 최근 평균 온도
                txtTemperAll.Text = string.Format("{0:F1}℃", GetSignedIntValue(224) * 0.1);
                // 현재 온도
                txtCurrTemper.Text = string.Format("{0:F1}℃", GetSignedIntValue(225) * 0.1);
                // 현재 습도
                txtCurrentHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(226) * 0.1);
                // 설정 습도
                txtSettingHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(341) * 0.1);

                // Controller에 사용하지 않음을 설정하지 단계에서
                // 실제 온도가 포함되어 있음에도 '---'로 표시되는 문제 때문에..

                for (index = 0; index < useYn.Count; index++)
                {
                    // SetUseYn is called only when the controller's flag differs from what the
                    // drawing shows, so it runs once per change and not on every packet.
                    if (useYn[index] != UnitCooler.IsUnitEnabled(index))
                    {
                        UnitCooler.SetUseYn(index, useYn[index]);
                    }

                    if (useYn[index])
                    {
                        // Temperatures are shown only for enabled units. Disabled units go through
                        // the else branch, which stops them and sets state -1.
                        UnitCooler.SetCurrentTemperOfUnit(index, GetTemperatureInfo(temperInfo[index, 0]));
                        UnitCooler.SetSettingTemperOfUnit(index, GetTemperatureInfo(temperInfo[index, 1]));

                        // 상태값에 대한 처리
                        protocolPos = GetUnsignedIntValue(stateInfo[index]);
                        // The raw control-state register value is passed on without change.
                        UnitCooler.SetControlState(index, protocolPos);

                        // COMP Off 확인
                        protocolPos = GetUnsignedIntValue(207);
                        // Register 207 has one run bit per unit, placed every third bit: unit
                        // index i uses bit 3*i. For example, 0x0009 sets bits 0 and 3, so units 1
                        // and 2 are shown running and the rest stopped.
                        extractValue = 0;

                        switch (index)
                        {
                            case 0:
                                extractValue = ExtractBits(((ushort)protocolPos), (ushort)1, 0);
                                break;
                            case 1:
                                extractValue = ExtractBits(((ushort)protocolPos), (ushort)1, 3);
                                break;
                            case 2:
                                extractValue = ExtractBits(((ushort)protocolPos), (ushort)1, 6);
                                break;
                            case 3:
                                extractValue = ExtractBits(((ushort)protocolPos), (ushort)1, 9);
                                break;
                            case 4:
                                extractValue = ExtractBits(((ushort)protocolPos), (ushort)1, 12);
                                break;
                            case 5:
                                extractValue = ExtractBits(((ushort)protocolPos), (ushort)1, 15);
                                break;
                        }
                        if (extractValue == 0)
                        {
                            UnitCooler.Run(index, false);
                        }
                        else
                        {
                            UnitCooler.Run(index, true);
                        }
                    }
                    else
                    {
                        // A disabled unit is always drawn stopped, with control state -1, whatever
                        // register 207 says.
                        UnitCooler.Run(index, false);
                        UnitCooler.SetControlState(index, -1);
                    }
                }

                // 일반 설정
                SetGeneralSetting();
                // The general setting texts are filled from the CommandAddressMap row of the
                // selected general tab, so they follow the tab the user is viewing.
                SetGeneralSettingValue("txtSetTemper", Category.SET_TEMPER);
                SetGeneralSettingValue("txtSetCoolingdev", Category.SET_COOLING_DEV);
                SetGeneralSettingValue("txtSetHeatingdev", Category.SET_HEATING_DEV);

                // 제상 설정
                SetDefrostType("txtDefrostType");
                // Each defrost text comes from the registers of the unit on the selected defrost
                // tab.
                SetDefrostOperationTime("txtOperationTime");
                SetDefrostOperationCount("txtDefrostingCount");
                SetDefrostStatus("txtDefrostStatus");
                SetForceDefrost("txtForceDefrost");

                // 제상 스케줄 업데이트
                if (defrostScheduleWnd != null)
                {
                    // The open schedule dialog shows the schedule of the unit on the selected
                    // defrost tab. Its clock is set from the low bytes of registers 200 and 201.
                    int opTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                    ushort countValue = GetDefrostOpCount(opTabIndex);

                    // 현재 시간 세팅
                    defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)CalAddress.mGetConverterAddrToLowByte(packet, 200),
                        (byte)CalAddress.mGetConverterAddrToLowByte(packet, 201));

                    // Slots 1 to count are marked used and given their hour (high byte) and minute
                    // (low byte). For example, count 3 fills slots 1-3 from row[0..2] of that
                    // unit's defrostSchedule row.
                    if (countValue > 0)
                    {
                        int defrostScheduleIndex = 0;
                        // 횟수만큼
                        for (defrostScheduleIndex = 0; defrostScheduleIndex < countValue; defrostScheduleIndex ++)
                        {
                            // Chart slot numbers start at 1, while the defrostSchedule columns
                            // start at 0, hence defrostScheduleIndex + 1.
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed((byte)(defrostScheduleIndex + 1), true);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime((byte)(defrostScheduleIndex + 1),
                                (byte)CalAddress.mGetConverterAddrToHighByte(packet, defrostSchedule[opTabIndex, defrostScheduleIndex]), 
                                (byte)CalAddress.mGetConverterAddrToLowByte(packet, defrostSchedule[opTabIndex, defrostScheduleIndex]), countValue);
                        }
                    }

                    // Clears the remaining slots up to 9. Count 3 marks slots 4-9 unused, count 0
                    // marks all nine unused, and count 9 skips this loop.
                    if (countValue < 9)
                    {
                        // 횟수만큼
                        for (int defrostScheduleIndex = (countValue + 1); defrostScheduleIndex < 10; )
                        {
                            // The increment is inside the argument, so each pass marks one slot
                            // and then moves to the next.
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed((byte)defrostScheduleIndex ++, false);
                        }
                    }

                }

                // 제상 고급 설정
                SetDefrostAdvanceSetting();

                // 운전 시스템
                SetRunSystemSetting();
                
                // 센서
                SetSensorSetting();

                // AO
                SetAOSetting();

                // DI
                SetDISetting();

                // DI Sensing
                SetDISesingSetting();


                // Parameters
                SetParametersSetting();

                // Alarm
                SetAlarmSetting();

                // System Status
                SetSystemStatus();

                // Output Status
                SetOutputStatus();

                // Alarm Status
                SetAlarmStatus();

                // Integral Status
                SetIntegralStatus();
            }));

            // 그래프 값 보이기 작업
            // 최근 데이터만 새로 차트에 추가함
            tmp1 = GetSignedIntValue(211);
            tmp2 = GetSignedIntValue(212);
            tmp3 = GetSignedIntValue(213);
            tmp4 = GetSignedIntValue(214);
            tmp5 = GetSignedIntValue(215);
            tmp6 = GetSignedIntValue(216);
            tmpSet = GetSignedIntValue(341);
            tmp7 = GetSignedIntValue(226);
            tmep8 = GetSignedIntValue(224);
            tmp9 = GetSignedIntValue(225);
            // Argument order: unit 1-6 temperatures (211-216), setting humidity (341), current
            // humidity (226), register 224, register 225. Each raw tenth is multiplied by 0.1, so
            // 235 is plotted as 23.5.
            UpdateRealtimeGraph(tmp1 * 0.1, tmp2 * 0.1, tmp3 * 0.1, tmp4 * 0.1, tmp5 * 0.1,
                tmp6 * 0.1, tmpSet * 0.1, tmp7 * 0.1, tmep8 * 0.1, tmp9 * 0.1);
        }
        /// <summary>
        /// Reads register address as an unsigned 16-bit value, with packet[pos] as the high byte
        /// and packet[pos + 1] as the low byte on a little-endian machine. Example: bytes 0x01,
        /// 0x2C give b = {0x2C, 0x01} and the result 300.
        /// </summary>
        private int GetUnsignedIntValue(int address)
        {
            byte[] b = new byte[2];
            int pos = 0;

            pos = CalAddress.mGetConverterAddressPos(address);
            b[0] = packet[pos + 1];
            b[1] = packet[pos];
            return BitConverter.ToUInt16(b, 0);
        }

        /// <summary>
        /// Same byte order as GetUnsignedIntValue, but read as two's complement. Example: bytes
        /// 0xFF, 0x38 give -200, which callers usually scale to -20.0.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] b = new byte[2];
            int pos = 0;

            pos = CalAddress.mGetConverterAddressPos(address);
            b[0] = packet[pos + 1];
            b[1] = packet[pos];
            return BitConverter.ToInt16(b, 0);
        }

        /// <summary>
        /// -500 - 2000 까지의 서명된 정수 범위를 대입시 '99.0' '-19.9'와 같은 형태로 반환됨.
        /// </summary>
        private string GetTemperatureInfo(int address)
        {
            byte[] b = new byte[2];
            int pos = 0;

            pos = CalAddress.mGetConverterAddressPos(address);
            b[0] = packet[pos + 1];
            b[1] = packet[pos];
            // The signed value is in tenths. For example, -199 is formatted as "-19.9℃" and 990 as
            // "99.0℃".
            Int16 res = BitConverter.ToInt16(b, 0);

            return string.Format("{0:F1}℃", res * 0.1);
        }

        /// <summary>
        /// Shifts right by loc and masks with area. With area 1 this returns one bit: src 0x24 with
        /// loc 2 gives (0x24 &gt;&gt; 2) &amp; 1 = 1.
        /// </summary>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            byte res = (byte)((src >> loc) & area);

            return res;
        }

        /// <summary>
        /// 16-bit version used for full registers. For example, 0x0009 with loc 3 gives 1.
        /// </summary>
        public static ushort ExtractBits(ushort src, ushort area, int loc)
        {
            ushort res = (ushort)((src >> loc) & area);

            return res;
        }

        /// <summary>
        /// Returns six flags from the low byte of register 357, where bit k gives unit k+1. For
        /// example, 0x05 enables units 1 and 3.
        /// </summary>
        private List<bool> GetEquipUseYn()
        {
            List<bool> res = new List<bool>();

            int pos = 0;

            pos = CalAddress.mGetConverterAddressPos(357);
            byte rep = packet[pos + 1];
            // Only bits 0-5 are read, one per unit. Bits 6 and 7 of the byte are ignored.
            for (int index = 0; index < 6; index ++)
            {
                byte single = ExtractBits(rep, 0x01, index);
                if (single == 1)
                {
                    res.Add(true);
                }
                else
                {
                    res.Add(false);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns 16 flags for register 358, low byte bits 0-7 first and then high byte bits 0-7,
        /// so list index k equals register bit k.
        /// </summary>
        private List<byte> GetDI1Setting()
        {
            List<byte> res = new List<byte>();

            int pos = 0;

            pos = CalAddress.mGetConverterAddressPos(358);
            byte rep = packet[pos + 1];
            for (int index = 0; index < 8; index++)
            {
                byte single = ExtractBits(rep, 1, index);
                res.Add(single);
            }

            // packet[pos] is the high byte, so this second loop adds bits 8-15.
            rep = packet[pos];
            for (int index = 0; index < 8; index++)
            {
                byte single = ExtractBits(rep, 1, index);
                res.Add(single);
            }

            return res;
        }

        /// <summary>
        /// Returns only bits 0 and 1 of the low byte of register 359. After AddRange they become
        /// indices 16 and 17 of diNcNo.
        /// </summary>
        private List<byte> GetDI2Setting()
        {
            List<byte> res = new List<byte>();

            int pos = 0;

            pos = CalAddress.mGetConverterAddressPos(359);
            byte rep = packet[pos + 1];
            for (int index = 0; index < 2; index++)
            {
                byte single = ExtractBits(rep, 1, index);
                res.Add(single);
            }

            return res;
        }

        /// <summary>
        /// Matches diNcNo to the tagged TextBlocks in grdDI by position in the visual tree, not by
        /// Tag value: the k-th tagged TextBlock shows flag k, with 0 as "N.O" and 1 as "N.C".
        /// </summary>
        private void SetDISetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdDI)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            // The loop runs over diNcNo.Count, which is 18, and indexes targetNames by the same
            // position.
            for (int index = 0; index < diNcNo.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);
                if (diNcNo.ElementAt(index) == 0)
                {
                    txt.Text = "N.O";
                }
                else
                {
                    txt.Text = "N.C";
                }
            }
        }

        /// <summary>
        /// Each tagged TextBlock in grdDISensing names its own register in Tag. The value is stored
        /// in tenths of a second and shown rounded to whole seconds.
        /// </summary>
        private void SetDISesingSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdDISensing)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);
                int data = GetUnsignedIntValue(protocol_addr);

                // F0 format after scaling: for example, 150 is shown as "15" followed by the
                // seconds suffix.
                txt.Text = string.Format("{0:F0}{1}", data*0.1, Res2Str("sec"));
            }
        }

        /// <summary>
        /// Reads each tagged TextBlock's register from its Tag and formats it by address. Addresses
        /// not listed in the switch leave their text unchanged.
        /// </summary>
        private void SetParametersSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdParameter)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);
                int data = 0;

                switch (protocol_addr)
                {
                    case 346:
                        // Set Condencing Unit
                        data = GetUnsignedIntValue(protocol_addr);

                        txt.Text = string.Format("{0}", data);
                        break;
                    case 347:
                    case 348:
                    case 349:
                        // Set Run Delay, Stop Delay, Power off Recovery
                        data = GetUnsignedIntValue(protocol_addr);

                        // A value of 0 is shown as the "unused" text instead of "0 sec".
                        txt.Text = (data == 0) ? Res2Str("unused") : string.Format("{0}{1}", data, Res2Str("sec"));
                        break;
                    case 350:
                        // Set Blower
                        data = GetUnsignedIntValue(protocol_addr);
                        
                        txt.Text = (data == 0) ? Res2Str("always") : Res2Str("interlock2");
                        break;
                    case 351:
                        // Set Heating
                        data = GetUnsignedIntValue(protocol_addr);

                        txt.Text = (data == 0) ? Res2Str("unused") : Res2Str("used");
                        break;
                    case 352:
                    case 353:
                        // Set Comparion Temperature
                        data = GetSignedIntValue(protocol_addr);

                        // Temperature and humidity limits are signed tenths, so -50 is shown as
                        // "-5℃". No fixed decimal format is applied here.
                        txt.Text = string.Format("{0}{1}", data * 0.1, "℃");
                        break;
                    case 354:
                    case 355:
                        // Set Comparion Humidity
                        data = GetSignedIntValue(protocol_addr);
                        
                        txt.Text = string.Format("{0}{1}", data * 0.1, "%");
                        break;
                }

            }
        }

        /// <summary>
        /// Formats the alarm registers named by the tagged TextBlocks in grdAlarm. Other tag values
        /// leave their text unchanged.
        /// </summary>
        private void SetAlarmSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdAlarm)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);
                int data = 0;

                switch (protocol_addr)
                {
                    case 378:
                    case 379:
                        // Set Alarm Temperature
                        data = GetSignedIntValue(protocol_addr);

                        // -401 (that is -40.1, the lower end of the range accepted by
                        // btnAlarm_Click) is shown as "unused". Any other value is shown in
                        // degrees.
                        if(data == -401)
                        {
                            txt.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            txt.Text = string.Format("{0}{1}", data * 0.1, "℃");
                        }
                        
                        break;
                    case 380:
                        data = GetSignedIntValue(protocol_addr);
                        // Set Unstable LP(S) Alarm
                        if (data == 0)
                        {
                            txt.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            txt.Text = string.Format("{0}{1}", data, Res2Str("count"));
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Each tagged Image packs register and bit as address*10 + bit, and only the low byte is
        /// read. For example, Tag 2293 lights from bit 3 of register 229's low byte.
        /// </summary>
        private void SetSystemStatus()
        {
            var targetNames = from x in FindVisualChildren<Image>(grdSystemStatus)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                Image img = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(img.Tag);
                // Because the bit has a single digit, this form can reach only bits 0-9. Since
                // only the low byte is read, bits 0-7 are the ones used here.
                int addr = protocol_addr / 10;
                int bit_value = protocol_addr % 10;
                int pos = 0;

                pos = CalAddress.mGetConverterAddressPos(addr);
                byte single = packet[pos + 1];

                // The mask 1 << bit picks out the single flag that SetLEDForSystem tests in that
                // byte.
                SetLEDForSystem(single, (byte)((1) << bit_value), img);
            }
        }

        /// <summary>
        /// The Tag packs address*100 + bit so bits 0-15 can be named. For example, 20810 is
        /// register 208, bit 10.
        /// </summary>
        private void SetOutputStatus()
        {
            var targetNames = from x in FindVisualChildren<Image>(grdOutput)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                Image img = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(img.Tag);
                // Bits 0-7 come from the low byte at pos + 1. Bits 8-15 come from the high byte at
                // pos after subtracting 8, so bit 10 becomes bit 2 of the high byte.
                int addr = protocol_addr / 100;
                int bit_value = protocol_addr % 100;
                int pos = 0;

                if(bit_value < 8)
                {
                    pos = CalAddress.mGetConverterAddressPos(addr);
                    byte single = packet[pos + 1];

                    SetLEDForSystem(single, (byte)((1) << bit_value), img);
                }
                else
                {
                    // Moves a register bit of 8-15 into the 0-7 range of the high byte before
                    // building the mask.
                    bit_value -= 8;
                    pos = CalAddress.mGetConverterAddressPos(addr);
                    byte single = packet[pos];

                    SetLEDForSystem(single, (byte)((1) << bit_value), img);
                }
            }
        }

        /// <summary>
        /// Same address*100 + bit Tag scheme and low/high byte split as SetOutputStatus, but the
        /// LED is drawn with SetLEDForWarning.
        /// </summary>
        private void SetAlarmStatus()
        {
            var targetNames = from x in FindVisualChildren<Image>(grdAlarmStatus)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                Image img = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(img.Tag);
                int addr = protocol_addr / 100;
                int bit_value = protocol_addr % 100;
                int pos = 0;

                if (bit_value < 8)
                {
                    pos = CalAddress.mGetConverterAddressPos(addr);
                    byte single = packet[pos + 1];

                    SetLEDForWarning(single, (byte)((1) << bit_value), img);
                }
                else
                {
                    bit_value -= 8;
                    pos = CalAddress.mGetConverterAddressPos(addr);
                    byte single = packet[pos];

                    SetLEDForWarning(single, (byte)((1) << bit_value), img);
                }
            }
        }

        /// <summary>
        /// Shows each tagged register as an unsigned count followed by the hours suffix, without
        /// scaling.
        /// </summary>
        private void SetIntegralStatus()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdIntegral)
                                  where x.Tag != null
                                  select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);
                int value = GetUnsignedIntValue(protocol_addr);

                txt.Text = string.Format("{0}{1}", value, Res2Str("hours"));
            }
        }

        /// <summary>
        /// Sensor grid: calibration values (382-387) in tenths of a degree, CP01 use and
        /// calibration (391-393), and per-sensor use bits packed as 381*10 + bit (3810-3815).
        /// </summary>
        private void SetSensorSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdSensor)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);
                int data = 0;

                switch (protocol_addr)
                {
                    case 382:
                    case 383:
                    case 384:
                    case 385:
                    case 386:
                    case 387:
                        data = GetSignedIntValue(protocol_addr);
                        txt.Text = string.Format("{0:F1}℃", data * 0.1);
                        break;
                    // These three addresses are matched but skipped, so their TextBlocks keep
                    // whatever text they already have.
                    case 388:                           // 온도 평균센서 사용유무
                    case 389:                           // 습도 평균센서 사용 유무
                    case 390:                           // 냉각 모드
                        break;
                    case 391:                           // CP01 사용 유무
                        data = GetUnsignedIntValue(protocol_addr);
                        txt.Text = (data == 0) ? Res2Str("unused") : Res2Str("used");

                        // The CP01 use flag also shows or hides the CP01 current temperature and
                        // humidity boxes, so those panels change visibility with every packet.
                        if (data == 0)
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
                    case 392:                           // CP01 온도 캘리브레이션
                    case 393:                           // CP01 습도 캘리브레이션
                        data = GetSignedIntValue(protocol_addr);

                        txt.Text = (protocol_addr == 392) ? string.Format("{0:F1}℃", data * 0.1) : string.Format("{0:F1}%", data * 0.1);
                        break;
                    case 3810:
                    case 3811:
                    case 3812:
                    case 3813:
                    case 3814:
                    case 3815:
                        // 온도 센서 kind
                        int addr = protocol_addr / 10;
                        // For example, Tag 3813 gives register 381 and bit 3 of its low byte, so
                        // each of the six bits gives one sensor's used/unused state.
                        int pos = CalAddress.mGetConverterAddressPos(addr);
                        int loc = protocol_addr % 10;

                        byte s = packet[pos + 1];

                        byte isCP01 = ExtractBits(s, 0x01, loc);
                        txt.Text = (isCP01 == 0) ? Res2Str("unused") : Res2Str("used");
                        break;
                }

            }
        }

        /// <summary>
        /// Formats the AO grid from the register in each TextBlock's Tag: type (410/411), output
        /// calibration (412/413), direction bits of register 414 (Tag 4140/4141), acceleration in
        /// tenths of a second (415/416) and output limits (417-420).
        /// </summary>
        private void SetAOSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdAO)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);
                int data = 0;

                switch (protocol_addr)
                {
                    case 410:
                    case 411:
                        // AO 사용유무
                        data = GetUnsignedIntValue(protocol_addr);
                        SetFormatedAOType(txt, data);
                        break;
                    case 412:
                    case 413:
                        // AO 출력값 cal
                        data = GetSignedIntValue(protocol_addr);
                        // Calibration values are shown as whole percentages, without scaling.
                        txt.Text = string.Format("{0}%", data);
                        break;
                    case 4140:
                    case 4141:
                        // AO 출력 방향
                        int addr = protocol_addr / 10;
                        // Tag 4141 gives register 414 and bit 1 of its low byte. That bit is the
                        // one btnAODirection_Click toggles for a button tagged 1.
                        int pos = CalAddress.mGetConverterAddressPos(addr);
                        int loc = protocol_addr % 10;

                        byte s = packet[pos + 1];

                        byte val = ExtractBits(s, 0x01, loc);
                        SetFormatedAODirect(txt, val);
                        break;
                    case 415:
                    case 416:
                        data = GetUnsignedIntValue(protocol_addr);
                        // Stored in tenths and shown rounded to whole seconds.
                        txt.Text = string.Format("{0:F0}{1}", data * 0.1, Res2Str("sec"));
                        break;
                    case 417:
                    case 418:
                    case 419:
                    case 420:
                        data = GetSignedIntValue(protocol_addr);
                        txt.Text = string.Format("{0}%", data);
                        break;
                    // The register 414 itself has no text. Only its bits, tagged 4140 and 4141,
                    // are shown.
                    case 414:
                        break;
                }

            }
        }

        /// <summary>
        /// 1 is shown as temperature and 2 as humidity. Any other value, including 0, is shown as
        /// "unused", which matches the 0-2 list offered by btnAOType_Click.
        /// </summary>
        private void SetFormatedAOType(TextBlock target, int value)
        {
            if (target != null)
            {
                switch (value)
                {
                    case 1:
                        target.Text = string.Format("{0}", Res2Str("temper"));
                        break;
                    case 2:
                        target.Text = string.Format("{0}", Res2Str("humi"));

                        break;
                    default:
                        target.Text = string.Format("{0}", Res2Str("unused"));
                        break;
                }

            }
        }

        /// <summary>
        /// Bit value 0 means direct and any other value means reverse. btnAODirection_Click uses
        /// the same meaning with reverse as its "on" text.
        /// </summary>
        private void SetFormatedAODirect(TextBlock target, byte value)
        {
            if (value == 0)
                target.Text = string.Format("{0}", Res2Str("direct"));
            else
                target.Text = string.Format("{0}", Res2Str("reverse"));
        }

        /// <summary>
        /// Matches tagged TextBlocks to useYn by position: the k-th tagged TextBlock in
        /// grdRunSystem shows the used/unused state of unit k+1.
        /// </summary>
        private void SetRunSystemSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdRunSystem)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);

                txt.Text = (useYn[index]) ? Res2Str("used") : Res2Str("unused");
            }
        }

        /// <summary>
        /// 343 is the defrost kind (individual or synchronised) and also changes the defrost tabs.
        /// 344 and 345 are times in seconds, with 0 shown as "unused".
        /// </summary>
        private void SetDefrostAdvanceSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdDefrost)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);
                int data = 0;

                switch (protocol_addr)
                {
                    case 343:
                        data = GetUnsignedIntValue(protocol_addr);
                        // Called on every packet, so the tab layout follows the controller's
                        // defrost kind even when it was changed elsewhere.
                        SetVisableForDefrostKind(data);
                        txt.Text = (data == 0) ? string.Format("{0}", Res2Str("indivisual")) : string.Format("{0}", Res2Str("synchronization"));
                        break;
                    case 344:
                    case 345:
                        data = GetUnsignedIntValue(protocol_addr);
                        txt.Text = (data == 0) ? string.Format("{0}", Res2Str("unused")) : string.Format("{0}{1}", data, Res2Str("sec"));
                        break;
                }

            }
        }

        /// <summary>
        /// In individual mode all six unit tabs are shown. In synchronised mode only the first tab
        /// is kept and renamed, because one schedule then applies to every unit.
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
                // Moves the selection to the first tab before hiding the others, so the selected
                // index is never on a collapsed tab. That index is what GetCurrentTabIndex
                // returns.
                tabDefrostSetting.SelectedIndex = 0;
                tabUnit1.Header = Res2Str("synchronization");
                tabUnit2.Visibility = Visibility.Collapsed;
                tabUnit3.Visibility = Visibility.Collapsed;
                tabUnit4.Visibility = Visibility.Collapsed;
                tabUnit5.Visibility = Visibility.Collapsed;
                tabUnit6.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Clears the general setting texts when the tab changes. The next UpdateUI then fills them
        /// from the newly selected tab's CommandAddressMap row, and until then no stale value from
        /// the old tab is left showing.
        /// </summary>
        private void tabGeneralSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var control = sender as TabControl;
            TextBlock txt = GetVisualTextBlock(control, "txtSetTemper");

            if (txt != null)
            {
                txt.Text = "";

                txt = GetVisualTextBlock(control, "txtSetCoolingdev");
                txt.Text = "";

                txt = GetVisualTextBlock(control, "txtSetHeatingdev");
                txt.Text = "";
            }
        }

        /// <summary>
        /// Clears the five defrost texts on a tab change. They stay empty until the next UpdateUI
        /// reads the new tab's registers.
        /// </summary>
        private void tabDefrostSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var control = sender as TabControl;
            TextBlock txt = GetVisualTextBlock(control, "txtDefrostType");

            if (txt != null)
            {
                txt.Text = "";

                txt = GetVisualTextBlock(control, "txtOperationTime");
                txt.Text = "";

                txt = GetVisualTextBlock(control, "txtDefrostingCount");
                txt.Text = "";

                txt = GetVisualTextBlock(control, "txtDefrostStatus");
                txt.Text = "";

                txt = GetVisualTextBlock(control, "txtForceDefrost");
                txt.Text = "";
            }
        }


        #region Basic Code
        /// <summary>
        /// Walks the visual tree depth-first in pre-order and yields the root itself if it matches.
        /// Several Set* methods rely on this order, because they match positions to flag lists.
        /// </summary>
        internal IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject == null)
                yield break;

            if (dependencyObject is T)
            {
                yield return (T)dependencyObject;
            }

            // The search is lazy: every Count() or ElementAt() on the result walks the tree again
            // from the root.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
                foreach (T childOfChild in FindVisualChildren<T>(child))
                {
                    yield return childOfChild;
                }
            }
        }

        /// <summary>
        /// Shows each tagged register in grdGeneral as a signed tenth with a percent sign. For
        /// example, 455 is shown as "45.5%".
        /// </summary>
        private void SetGeneralSetting()
        {
            var targetNames = from x in FindVisualChildren<TextBlock>(grdGeneral)
                              where x.Tag != null
                              select x;

            if (targetNames == null)
                return;
            if (targetNames.Count() < 1) return;

            for (int index = 0; index < targetNames.Count(); index++)
            {
                TextBlock txt = targetNames.ElementAt(index);

                int protocol_addr = Convert.ToInt32(txt.Tag);

                txt.Text = string.Format("{0:F1}%", GetSignedIntValue(protocol_addr) * 0.1);
            }
        }

        /// <summary>
        /// Finds the named TextBlock in the general tab, then reads the register from the selected
        /// tab's CommandAddressMap row and the category's column. If the TextBlock is not found,
        /// nothing is read.
        /// </summary>
        private void SetGeneralSettingValue(string targetName, Category category)
        {
            var ret = GetVisualTextBlock(tabGeneralSetting, targetName);
            var idx = -1;
            
            if (ret != null)
            {
                idx = GetCurrentTabIndex(tabGeneralSetting);
                // Example: tab 1 (unit 2) picks from {266, 267, 268}. A raw value of -185 is shown
                // as "-18.5℃".
                ushort protocol_addr = (ushort)CommandAddressMap[idx, (int)category];

                int commandValue = GetSignedIntValue(protocol_addr);
                
                ret.Text = string.Format("{0:F1}℃", commandValue * 0.1);
            }
        }

        /// <summary>
        /// Shows the defrost type of the selected unit: 1 natural, 2 heater, and any other value
        /// "unused".
        /// </summary>
        private void SetDefrostType(string targetName)
        {
            var ret = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (ret != null)
            {
                int idx = GetCurrentTabIndex(tabDefrostSetting);
                int protocolAddr = defrostType[idx];

                switch (GetUnsignedIntValue(protocolAddr))
                {
                    case 1:
                        ret.Text = string.Format("{0}", Res2Str("natural"));
                        break;
                    case 2:
                        ret.Text = string.Format("{0}", Res2Str("heater"));
                        break;
                    default:
                        ret.Text = string.Format("{0}", Res2Str("unused"));
                        break;
                }
            }
        }

        /// <summary>
        /// Operation time is an unsigned register of the selected unit, shown in minutes without
        /// scaling.
        /// </summary>
        private void SetDefrostOperationTime(string targetName)
        {
            var ret = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (ret != null)
            {
                int idx = GetCurrentTabIndex(tabDefrostSetting);
                int protocolAddr = defrostOpTime[idx];

                int commandValue = GetUnsignedIntValue(protocolAddr);
                
                ret.Text = string.Format("{0}{1}", commandValue.ToString(), Res2Str("minute"));
            }
        }

        /// <summary>
        /// Shows the selected unit's defrost count. The same register limits which schedule slots
        /// UpdateUI fills and which ChangeDefrostTime accepts.
        /// </summary>
        private void SetDefrostOperationCount(string targetName)
        {
            var ret = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (ret != null)
            {
                int idx = GetCurrentTabIndex(tabDefrostSetting);
                int protocolAddr = defrostOpCount[idx];

                int commandValue = GetUnsignedIntValue(protocolAddr);
                
                ret.Text = string.Format("{0}{1}", commandValue.ToString(), Res2Str("count"));
            }
        }

        /// <summary>
        /// Register 227 has one defrost flag per unit in its low byte, and the tab index selects
        /// the bit. For example, tab 2 reads bit 2.
        /// </summary>
        private void SetDefrostStatus(string targetName)
        {
            var ret = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (ret != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int pos = CalAddress.mGetConverterAddressPos(227);
                byte statusByte = packet[pos + 1];

                byte status = ExtractBits(statusByte, 0x01, index);

                ret.Text = status == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Same one-bit-per-unit scheme as SetDefrostStatus, but for register 228.
        /// </summary>
        private void SetForceDefrost(string targetName)
        {
            var ret = GetVisualTextBlock(tabDefrostSetting, targetName);

            if (ret != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int pos = CalAddress.mGetConverterAddressPos(228);
                byte statusByte = packet[pos + 1];

                byte status = ExtractBits(statusByte, 0x01, index);

                ret.Text = status == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Returns the configured defrost count of the unit at index. The value is truncated to
        /// ushort.
        /// </summary>
        private ushort GetDefrostOpCount(int index)
        {
            int protocolAddr = defrostOpCount[index];

            int commandCount = GetUnsignedIntValue(protocolAddr);

           return (ushort)commandCount;
        }

        /// <summary>
        /// When no tab is selected (SelectedIndex -1), unit 0 is used, so the table lookups never
        /// get a negative index.
        /// </summary>
        private int GetCurrentTabIndex(TabControl tab)
        {
            int index = tab.SelectedIndex;
            if (index == -1)
                index = 0;

            return index;
        }

        /// <summary>
        /// Matches by Name in the tab control's visual tree. A TabControl presents the selected
        /// tab's content, so the lookup returns the TextBlock now on screen, or null when none
        /// carries that name.
        /// </summary>
        private TextBlock GetVisualTextBlock(TabControl parents, string txtName)
        {
            // 해당 텝에 상태
            TextBlock txt = FindVisualChildren<TextBlock>(parents)
                .FirstOrDefault(x => x.Name.Equals(txtName));

            return txt;
        }


        /// <summary>
        /// Blocks users with NORMAL authority. When bUncontrollableOnPower is set it also refuses
        /// while the controller is running. Otherwise it opens the list-value setup dialog, with
        /// Callback receiving the result.
        /// </summary>
        private bool SetupControllerListValue2(string itemName, int curValue, UInt16 address, bool bUncontrollableOnPower, SetupWindows.ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // The running check applies only to settings flagged uncontrollable while powered.
            // Both branches then make the same ChangeControllerListValueSetup call.
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                return XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values, bUncontrollableOnPower, Callback);
            }
            else
                return XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values, bUncontrollableOnPower, Callback);
        }

        /// <summary>
        /// Authority check followed by the numeric setup dialog with Callback. This overload has no
        /// running-state check.
        /// </summary>
        private bool SetupControllerValue3(string itemName, string curValue, string itemUnit, UInt16 address,
            double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue,
                itemUnit, address, multiply, comment, lowerRange, upperRange, Callback);
        }
        /// <summary>
        /// Given to the setup dialogs as their result callback. It keeps the latest
        /// ControllerSetupArgs so PostProcess can copy the value to other addresses.
        /// </summary>
        private void Callback(object sender, ControllerSetupArgs e)
        {
            SetupArgs = e;
        }

        /// <summary>
        /// Copies the last reported setup value to every address in map except map[index], which
        /// the dialog has already written. It does nothing until Callback has stored SetupArgs.
        /// </summary>
        private void PostProcess(int[] map, int index)
        {
            if (SetupArgs == null)
                return;

            for (int ii = 0; ii < map.Length; ii++)
            {
                if (ii == index)
                {
                    continue;
                }

                // Each successful write is logged on its own with InsertControllingData. A failed
                // write is skipped without a message.
                if (XProtocolManager.Instance().SetValueForController(controller, (UInt16)map[ii],
                    SetupArgs.Value, SetupArgs.ItemName, "", 1d, 0))
                {
                    string val = string.Format("{0} {1} : {2}", SetupArgs.ItemName, 
                        Res2Str("changed"),"");

                    InsertControllingData(controller.ConverterID, 
                        controller.ID, (UInt16)map[ii], val);
                }
            }
        }

        /// <summary>
        /// Handles a slot change from the schedule dialog. It refuses while the controller is
        /// running and applies only slot numbers within the selected unit's defrost count.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            UInt16 converter = 0;
            byte eqpNo = 0;
            byte controller_id = 0;

            byte cnt = 0;

            byte hour = 0;
            byte minute = 0;

            // Buffer layout: bytes 0-1 converter id (BitConverter byte order), byte 2 controller
            // id, byte 3 equipment number, byte 4 slot number (from 1), byte 5 hour, byte 6
            // minute.
            converter = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];

            cnt = buffer[4];

            hour = buffer[5];
            minute = buffer[6];

            int currentTabIndex = GetCurrentTabIndex(this.tabDefrostSetting);

            ushort opCount = this.GetDefrostOpCount(currentTabIndex);

            // Slot numbers start at 1. With a count of 3, slots 1-3 are written, while 0 or 4 are
            // ignored without a message.
            if(cnt > 0 && cnt <= opCount)
            {
                this.SetDefrostTimeForDWController(converter, controller_id, eqpNo, cnt, hour, minute);
            }

        }

        /// <summary>
        /// Writes one schedule slot for the selected unit. In synchronised mode the same slot is
        /// also written for every other unit, and any exception is logged instead of raised.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, 
            byte count, byte hour, byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    int currentTabIndex = GetCurrentTabIndex(this.tabDefrostSetting);

                    byte[] timeBytes = new byte[2];

                    timeBytes[1] = hour;
                    timeBytes[0] = minute;

                    // On a little-endian machine the value is hour*256 + minute. For example,
                    // 13:30 gives 0x0D1E = 3358, which UpdateUI splits back into hour and minute
                    // through the high and low byte readers.
                    UInt16 times = BitConverter.ToUInt16(timeBytes, 0);

                    string itemName = string.Format(this.Res2Str("change_defrost_time"),
                        count, hour, minute);

                    int defrostSync = this.GetUnsignedIntValue(343);

                    // In individual mode (343 = 0) only the selected unit's slot register is
                    // written. Otherwise the same slot is written for the selected tab's row and
                    // then for every other unit row.
                    if (defrostSync == 0)
                    {
                        // count - 1 changes the 1-based slot number into the column index of
                        // defrostSchedule.
                        this.SetValueForController((ushort)this.defrostSchedule[currentTabIndex, count - 1], 
                            times, itemName);
                    }
                    else
                    {
                        this.SetValueForController((ushort)this.defrostSchedule[currentTabIndex, count - 1],
                                    times, itemName);
                        // GetLength(0) is the number of units, 6, so every row other than the
                        // selected tab's is written with the same slot value.
                        for (int eqpIndex = 0; eqpIndex < defrostSchedule.GetLength(0); eqpIndex++ )
                        {
                            if (eqpIndex != currentTabIndex)
                            {
                                this.SetValueForController((ushort)this.defrostSchedule[eqpIndex, count - 1],
                                            times, itemName);
                            }
                        }
                    }
                   
                }
            }
            catch (System.Exception ex)
            {
                Logging.PrintLog(
                    "DV_UCDDC4706SV110::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 입력창에 숨길 내용 세팅, Detail View의 Setup에 관련된 모든 것들의 시작!
        /// </summary>
        protected void SetupControllerValue(string itemName, string curValue, string itemUnit, UInt16 address,
            double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower)
        {
            // Gate order: authority first, then controller presence, then the running state (only
            // when bUncontrollableOnPower). Each failure shows a message box and returns without
            // opening a dialog.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The flag only adds the running-state check. The ChangeControllerSetup call made
            // afterwards is the same either way.
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue,
                itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
            else
                XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue,
                itemUnit, address, multiply, comment, lowerRange, upperRange);
        }

        /// <summary>
        /// Flips one bit of a register after a Yes/No confirmation and writes the whole 16-bit
        /// value back. The current bit is read from controller.recent_data, not from the packet
        /// field.
        /// </summary>
        protected void SettingBitValue3(object sender, UInt16 address, UInt16 bit, UInt16 mask_bit, string on_value, string off_value,
            bool bUncontrollableOnPower)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            // recent_data index 0 corresponds to register 200, so callers must pass addresses of
            // 200 or more. For example, 358 maps to index 158.
            int index = address - 200;

            // The bit is on when any of its mask bits are set in the recent value.
            bool state = (controller.recent_data[index] & bit) > 0;

            Button btn = sender as Button;
            if (btn == null) return;

            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;

            TextBlock txtTitle = sp.Children[0] as TextBlock;
            TextBlock txt = sp.Children[sp.Children.Count - 1] as TextBlock;

            // The button's StackPanel must hold at least two TextBlocks: the first gives the title
            // (with ':' removed) and the last is the value text.
            if ((txtTitle == null) || (txt == null)) return;

            string title = txtTitle.Text.Replace(":", "");

            MessageBoxResult result;

            // The prompt names the value the bit will change to, so an on bit asks about off_value
            // and an off bit asks about on_value.
            if (state == true) result = MessageBox.Show(string.Format("{0} {1} : {2}", title, Res2Str("changed"), off_value),
                title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show(string.Format("{0} {1} : {2}", title, Res2Str("changed"), on_value),
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No) return;

            state = !state;
            UInt16 value = (UInt16)controller.recent_data[index];

            // Example: bit 0x0004 with a recent value of 0x0005 is on, so it is cleared to 0x0005
            // & 0xFFFB = 0x0001. With a recent value of 0x0001 it would be set to 0x0005.
            if (state == true) value |= (UInt16)bit;
            else value &= (UInt16)(0xFFFF ^ bit);

            string val = string.Format("{0} {1} : {2}", title, Res2Str("changed"), (state == true) ? on_value : off_value);

            // The result message comes from XProtocolManager.DisplayErrMsg when the write fails,
            // or the "applied" text when it succeeds.
            if (SetValueForController(address, (double)value, val))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region viewer_all
        /// <summary>
        /// Uses the SET_TEMPER column of the selected general tab's row, so each tab edits its own
        /// unit. The displayed text is the current value, the range is -40 to 40 and the multiply
        /// factor is 10, matching the tenths display.
        /// </summary>
        private void btnSettingTemper_Click(object sender, RoutedEventArgs e)
        {
            int tabIndex = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = (ushort)CommandAddressMap[tabIndex, (int)Category.SET_TEMPER];

            TextBlock SettingTemper = GetVisualTextBlock(tabGeneralSetting, "txtSetTemper");

            if (SettingTemper != null)
            {
                string comment = string.Format("{0} : -40~40.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("set_temp"), SettingTemper.Text, "℃", address, 10, comment, -40, 40);
            }
        }

        /// <summary>
        /// Same tab-row lookup for the cooling deviation column, with a range of 0.1-9.9 and a
        /// factor of 10.
        /// </summary>
        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            int tabIndex = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = (ushort)CommandAddressMap[tabIndex, (int)Category.SET_COOLING_DEV];

            TextBlock CoolingDev = GetVisualTextBlock(tabGeneralSetting, "txtSetCoolingdev");

            if (CoolingDev != null)
            {
                string comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(Res2Str("cooling_dev"), CoolingDev.Text, "℃", address, 10, comment, 0.1, 9.9);
            }
        }

        /// <summary>
        /// Same tab-row lookup for the heating deviation column, with a range of 0.1-9.9 and a
        /// factor of 10.
        /// </summary>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            int tabIndex = GetCurrentTabIndex(tabGeneralSetting);
            ushort address = (ushort)CommandAddressMap[tabIndex, (int)Category.SET_HEATING_DEV];

            TextBlock HeatingDevTemper = GetVisualTextBlock(tabGeneralSetting, "txtSetHeatingdev");

            if (HeatingDevTemper != null)
            {
                string comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(Res2Str("heating_dev"), HeatingDevTemper.Text, "℃", address, 10, comment, 0.1, 9.9);
            }
        }

        /// <summary>
        /// The button Tag packs register*10 + bit. For example, 3572 toggles bit 2 of register 357.
        /// The change is refused while the controller is running.
        /// </summary>
        private void btnUnit1UseYn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int buttonTag = Convert.ToInt32(btn.Tag);
            int protocol_address = buttonTag / 10;
            int bit_value = buttonTag % 10;

            SettingBitValue3(sender, (UInt16)protocol_address, (UInt16)((1) << bit_value), (UInt16)((1) << bit_value),
            Res2Str("used"), Res2Str("unused"), true);
        }
        #endregion

        #region viewer_humiset
        /// <summary>
        /// The register comes from the button Tag. Its signed tenths value is passed as text, for
        /// example 455 as "45.5", with a factor of 10.
        /// </summary>
        private void btnHumiset_Click(object sender, RoutedEventArgs e)
        {   
            Button btn = sender as Button;
            int protocol_addr = Convert.ToInt32(btn.Tag);

            int value = GetSignedIntValue(protocol_addr);

            string comment = string.Format("{0}:0.1~100", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), (value * 0.1) + "", "%", (UInt16)protocol_addr, 10, comment, 0.0, 100.0);
        }

        /// <summary>
        /// Same Tag-addressed signed tenths value, with a 0.1-9.9 range.
        /// </summary>
        private void btnHumidifidev_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int protocol_addr = Convert.ToInt32(btn.Tag);

            int value = GetSignedIntValue(protocol_addr);

            string comment = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), (value * 0.1) + "", "%", (UInt16)protocol_addr, 10, comment, 0.1, 9.9);
        }
        #endregion

        #region viewer_defrostSetting
        /// <summary>
        /// Edits the selected unit's defrostType register with the choices 0-2, the same values
        /// SetDefrostType shows as unused/natural/heater.
        /// </summary>
        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            TextBlock txtDefrosting = GetVisualTextBlock(tabDefrostSetting, "txtDefrostType");
            int tabIndex = tabDefrostSetting.SelectedIndex;
            if (tabIndex == -1)
                tabIndex = 0;

            if (txtDefrosting != null)
            {
                int extractionData = GetUnsignedIntValue(this.defrostType[tabIndex]);
                // The current value is read from the register, not from the displayed text.
                SetupControllerListValue(Res2Str("defrost_type"), extractionData, (UInt16)this.defrostType[tabIndex], false, items);
            }
        }

        /// <summary>
        /// Operation time of the selected unit, in whole minutes from 1 to 600, with a factor of 1,
        /// so no scaling.
        /// </summary>
        private void btnOperationTime_Click(object sender, RoutedEventArgs e)
        {
            int index = GetCurrentTabIndex(this.tabDefrostSetting);
            int protocolAddr = defrostOpTime[index];

            TextBlock txtOperationTime = GetVisualTextBlock(tabDefrostSetting, "txtOperationTime");

            if (txtOperationTime != null)
            {
                string comment = string.Format("{0} : 1~600", Res2Str("range"));
                SetupControllerValue(Res2Str("operation_time"), GetUnsignedIntValue(protocolAddr).ToString(),
                    Res2Str("minute"), (UInt16)protocolAddr, 1, comment, 1, 600);
            }
        }

        /// <summary>
        /// Edits the selected unit's defrost count, 1-9. That count decides which schedule slots
        /// UpdateUI and ChangeDefrostTime treat as used.
        /// </summary>
        private void btnDefrostingCount_Click(object sender, RoutedEventArgs e)
        {
            int index = GetCurrentTabIndex(this.tabDefrostSetting);
            int protocolAddr = defrostOpCount[index];

            TextBlock txtDefrostingCount = GetVisualTextBlock(tabDefrostSetting, "txtDefrostingCount");

            if (txtDefrostingCount != null)
            {
                string comment = string.Format("{0} : 1~9", Res2Str("range"));
                SetupControllerValue(Res2Str("defrosting_count"), txtDefrostingCount.Text,
                    Res2Str("count"), (UInt16)protocolAddr, 1, comment, 1, 9);
            }
        }

        /// <summary>
        /// Opens the schedule dialog for the selected unit and blocks until it closes.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The field is set before ShowDialog so packets that arrive while the dialog is open
            // refresh its chart in UpdateUI.
            this.defrostScheduleWnd = new ScheduleChartWnd();

            this.defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            this.defrostScheduleWnd.scheduleChart.eqpNo = 0;
            this.defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            this.defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            int eqpIndex = GetCurrentTabIndex(this.tabDefrostSetting);
            string titleKey = string.Format("unit{0}",
                    eqpIndex+1);
            this.defrostScheduleWnd.scheduleChart.SetControllerName(string.Format("{0} {1}",
                    this.controller.Name, Res2Str(titleKey)));
            this.defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Slot edits in the dialog come back through ChangeDefrostTime, which checks the run
            // state and the slot count before writing.
            this.defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler +=
                new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(this.ChangeDefrostTime);
            // ShowDialog blocks until the dialog closes. After that the field is cleared so
            // UpdateUI stops updating the closed dialog.
            this.defrostScheduleWnd.ShowDialog();
            this.defrostScheduleWnd = null;
        }

        
        /// <summary>
        /// The Tag gives the defrost kind register. Its two choices match the
        /// individual/synchronised display and the tab layout of SetVisableForDefrostKind.
        /// </summary>
        private void btnDefrostKind_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int buttonTag = Convert.ToInt32(btn.Tag);

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indivisual"));
            items.Add(1, Res2Str("synchronization"));
            SetupControllerListValue(Res2Str("defrost_type"), (UInt16)this.GetUnsignedIntValue(buttonTag), (UInt16)buttonTag, false, items);
        }

        /// <summary>
        /// The dialog starts at 0 when the field shows the "unused" text, and at the register value
        /// otherwise. Values run from 0 to 1500 seconds with no scaling.
        /// </summary>
        private void btnDefrostAirDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int buttonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            UInt16 value = 0;

            if(!this.txtDefrostAirDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (UInt16)this.GetUnsignedIntValue(buttonTag);
            }
            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), value+"", Res2Str("sec"), 
                (UInt16)buttonTag, 1, comment, 0, 1500);
        }

        /// <summary>
        /// Same as the air-delay handler, but for the cooling delay after defrost.
        /// </summary>
        private void btnCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int buttonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            UInt16 value = 0;

            if (!this.txtCoolingDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (UInt16)this.GetUnsignedIntValue(buttonTag);
            }
            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), value + "", Res2Str("sec"), 
                (UInt16)buttonTag, 1, comment, 0, 1500);
        }
        #endregion

        #region setting_sensor
        /// <summary>
        /// Chooses individual (0) or average (1) sensor control. The UnitCooler choice in UpdateUI
        /// follows the same 0/non-zero split of register 390.
        /// </summary>
        private void btnTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int buttonTag = Convert.ToInt32(btn.Tag);
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indivisual"));
            items.Add(1, Res2Str("avg"));

            SetupControllerListValue(Res2Str("control_sensor"), (UInt16)this.GetUnsignedIntValue(buttonTag), (UInt16)buttonTag, true, items);
        }

        /// <summary>
        /// CP01 use flag. The value set here also decides, on the next packet, whether
        /// SetSensorSetting shows the CP01 panels.
        /// </summary>
        private void btnCp01Sensor_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int buttonTag = Convert.ToInt32(btn.Tag);

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("CP01 " + Res2Str("sensor"), (UInt16)this.GetUnsignedIntValue(buttonTag), (UInt16)buttonTag, true, items);
        }

        /// <summary>
        /// The Tag packs register*10 + bit, the same scheme SetSensorSetting reads for 3810-3815.
        /// The bit is toggled only when the button holds more than two TextBlocks.
        /// </summary>
        private void btnTemperSensor00_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);
            int pos = bintonTag / 10;
            int seq = bintonTag % 10;

            var targets = FindVisualChildren<TextBlock>(btn);
            if(targets != null)
            {
                if(targets.Count() > 2)
                {
                    TextBlock txt = targets.ElementAt(2);
                    int positionIndex = CalAddress.mGetConverterAddressPos(pos);
                    byte single = packet[positionIndex + 1];

                    this.SettingBitValue3(sender, (UInt16)pos, (UInt16)((1) << seq), (UInt16)((1) << seq),
                        Res2Str("used"), Res2Str("unused"), true);
                }
            }
        }

        /// <summary>
        /// CP01 temperature calibration as signed tenths from -9.9 to 9.9, refused while the
        /// controller is running.
        /// </summary>
        private void btnCP01TemperCal_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int value = this.GetSignedIntValue(bintonTag);
            SetupControllerValue(
                "CP01 " + Res2Str("temper_cal"), value * 0.1 + "", "℃", (UInt16)bintonTag, 10, comment, -9.9, 9.9, true);
        }

        private void btnCP01HumiCal_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int value = this.GetSignedIntValue(bintonTag);
            SetupControllerValue(
                "CP01 " + Res2Str("humi_cal"), value * 0.1 + "", "%", (UInt16)bintonTag, 10, comment, -9.9, 9.9, true);
        }

        /// <summary>
        /// Per-sensor temperature calibration from the Tag register, with the same tenths scaling
        /// and ±9.9 range.
        /// </summary>
        private void btnTemperCal00_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int value = this.GetSignedIntValue(bintonTag);
            SetupControllerValue(
                Res2Str("temper_cal"), value * 0.1 + "", "℃", (UInt16)bintonTag, 10, comment, -9.9, 9.9, true);
        }
        #endregion

        #region Setting_AO
        /// <summary>
        /// Only the buttons tagged 410 and 411 open a dialog, each with the 0-2 type list that
        /// SetFormatedAOType displays.
        /// </summary>
        private void btnAOType_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            if (bintonTag == 410)
            {
                SetupControllerListValue(Res2Str("ao1_type"), (UInt16)this.GetUnsignedIntValue(bintonTag), (UInt16)bintonTag, true, items);
            }
            else if (bintonTag == 411)
            {
                SetupControllerListValue(Res2Str("ao2_type"), (UInt16)this.GetUnsignedIntValue(bintonTag), (UInt16)bintonTag, true, items);
            }
        }

        /// <summary>
        /// Output calibration in whole percent from -10 to 10, with a factor of 1. Buttons tagged
        /// 412 and 413 are the only ones handled.
        /// </summary>
        private void btnAOCal_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:-10~10", Res2Str("range"));
            int value = this.GetSignedIntValue(bintonTag);
            if(bintonTag == 412)
            {
                SetupControllerValue(Res2Str("ao1_output_cal"), value + "", "%", (UInt16)bintonTag, 1, comment, -10, 10, true);
            }
            else if (bintonTag == 413)
            {
                SetupControllerValue(Res2Str("ao2_output_cal"), value + "", "%", (UInt16)bintonTag, 1, comment, -10, 10, true);
            }
            
        }

        /// <summary>
        /// The Tag is the bit number within register 414. Setting the bit means reverse and
        /// clearing it means direct, which matches SetFormatedAODirect.
        /// </summary>
        private void btnAODirection_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            int positionIndex = CalAddress.mGetConverterAddressPos(414);
            byte single = packet[positionIndex + 1];

            
            SettingBitValue3(sender, (UInt16)414, (UInt16)((1) << bintonTag), (UInt16)((1) << bintonTag),
                Res2Str("reverse"), Res2Str("direct"), true);
        }

        /// <summary>
        /// Acceleration is stored in tenths of a second. The dialog shows value*0.1 with a factor
        /// of 10 over 0-20 s.
        /// </summary>
        private void btnAOAcc_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:0~20", Res2Str("range"));
            UInt16 value = (UInt16)this.GetUnsignedIntValue(bintonTag);

            if (bintonTag == 415)
            {
                SetupControllerValue(Res2Str("ao1_acc"), value * 0.1 + "", Res2Str("sec"), (UInt16)bintonTag, 10, comment, 0, 20, true);
            }
            else if (bintonTag == 416)
            {
                SetupControllerValue(Res2Str("ao2_acc"), value * 0.1 + "", Res2Str("sec"), (UInt16)bintonTag, 10, comment, 0, 20, true);
            }
        }

        /// <summary>
        /// Lower output limit in whole percent, 0-100, for buttons tagged 417 or 418.
        /// </summary>
        private void btnAOLower_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:0~100", Res2Str("range"));
            UInt16 value = (UInt16)this.GetUnsignedIntValue(bintonTag);

            if (bintonTag == 417)
            {
                SetupControllerValue(Res2Str("ao1_output_lower"), value + "", "%", (UInt16)bintonTag, 1, comment, 0, 100, true);
            }
            else if (bintonTag == 418)
            {
                SetupControllerValue(Res2Str("ao2_output_lower"), value + "", "%", (UInt16)bintonTag, 1, comment, 0, 100, true);
            }
        }

        /// <summary>
        /// Upper output limit in whole percent, 0-100, for buttons tagged 419 or 420.
        /// </summary>
        private void btnAOUpper_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:0~100", Res2Str("range"));
            UInt16 value = (UInt16)this.GetUnsignedIntValue(bintonTag);

            if (bintonTag == 419)
            {
                SetupControllerValue(Res2Str("ao1_output_upper"), value + "", "%", (UInt16)bintonTag, 1, comment, 0, 100, true);
            }
            else if (bintonTag == 420)
            {
                SetupControllerValue(Res2Str("ao2_output_upper"), value + "", "%", (UInt16)bintonTag, 1, comment, 0, 100, true);
            }
        }
        #endregion

        #region setting_dinput
        /// <summary>
        /// The Tag is the DI1 bit number 0-15 in register 358, the same order as diNcNo. Setting
        /// the bit shows N.C and clearing it shows N.O.
        /// </summary>
        private void btnDI1_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            
            int positionIndex = CalAddress.mGetConverterAddressPos(358);
            byte single = 0;

            if(bintonTag < 8)
            {
                single = packet[positionIndex + 1];
            }
            else
                single = packet[positionIndex];

            SettingBitValue3(sender, (UInt16)358, (UInt16)((1) << bintonTag), (UInt16)((1) << bintonTag),
                "N.C", "N.O", true);
        }

        private void btnDI2_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            // 16비트만큼 밀어줌
            bintonTag -= 16;

            // After subtracting 16, tags 16 and 17 become bits 0 and 1 of register 359, matching
            // indices 16-17 of diNcNo.
            int positionIndex = CalAddress.mGetConverterAddressPos(359);
            byte single = 0;
            single = single = packet[positionIndex + 1];

            SettingBitValue3(sender, (UInt16)359, (UInt16)((1) << bintonTag), (UInt16)((1) << bintonTag),
                "N.C", "N.O", true);
        }
        #endregion

        #region setting_dinput_sensing
        /// <summary>
        /// Input sensing time in tenths of a second, shown scaled by 0.1 and written with a factor
        /// of 10 over a 0-600 range.
        /// </summary>
        private void btnDISensing_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int bintonTag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:0~600", Res2Str("range"));
            UInt16 value = (UInt16)this.GetUnsignedIntValue(bintonTag);

            SetupControllerValue(Res2Str("input_sensing_time"), value * 0.1 + "", Res2Str("sec"), (UInt16)bintonTag, 10, comment, 0, 600, true);
        }
        #endregion

        #region setting_Parameters
        /// <summary>
        /// Opens the setup dialog that fits the parameter register in the button Tag. All of these
        /// are refused while the controller is running.
        /// </summary>
        private void btnParameter_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int protocol_addr = Convert.ToInt32(btn.Tag);

            string title = "";
            string comment = "";

            switch (protocol_addr)
            {
                case 346:
                    // Set Condencing Unit
                    comment = string.Format("{0}:1~99", Res2Str("range"));
                    UInt16 cond = (UInt16)this.GetUnsignedIntValue(protocol_addr);

                    // The equipment number is an unscaled value from 1 to 99.
                    SetupControllerValue(Res2Str("eqp") + Res2Str("number"), cond+"", "", (UInt16)protocol_addr, 1, comment, 1, 99, true);
                    break;
                case 347:
                case 348:
                case 349:
                    // Set Run Delay, Stop Delay, Power off Recovery
                    title = (protocol_addr == 347) ? "outage_recovery" : ((protocol_addr == 348) ? "stop_delay" : "run_delay");
                    comment = string.Format("{0}:0~600", Res2Str("range"));
                    UInt16 seconds = (UInt16)this.GetUnsignedIntValue(protocol_addr);

                    // The title depends on the address (347 outage_recovery, 348 stop_delay, 349
                    // run_delay). The value is in whole seconds, 0-600.
                    SetupControllerValue(Res2Str(title), seconds+"", Res2Str("sec"), (UInt16)protocol_addr, 1, comment, 0, 600, true);
                    break;
                case 350:
                case 351:
                    // Set Blower
                    title = (protocol_addr == 350) ? "airblow_type" : "heating_run";

                    ListValueItems items = new ListValueItems();
                    if (protocol_addr == 350)
                    {
                        items.Add(0, Res2Str("always"));
                        items.Add(1, Res2Str("interlock2"));

                        SetupControllerListValue(Res2Str("airblow_type"), (UInt16)this.GetUnsignedIntValue(protocol_addr), (UInt16)protocol_addr, true, items);
                    }
                    else
                    {
                        items.Add(0, Res2Str("unused"));
                        items.Add(1, Res2Str("used"));

                        SetupControllerListValue(Res2Str("heating_run"), (UInt16)this.GetUnsignedIntValue(protocol_addr), (UInt16)protocol_addr, true, items);
                    }
                    break;
                case 352:
                case 353:
                    // Set Comparion Temperature
                    title = (protocol_addr == 352) ? "control_temp_record_lower_limit" : "control_temp_record_upper_limit";
                    comment = string.Format("{0}:-40~40", Res2Str("range"));
                    int temper = this.GetSignedIntValue(protocol_addr);

                    // Comparison temperature limits are signed tenths from -40 to 40, so -150
                    // opens as "-15".
                    SetupControllerValue(Res2Str(title), temper*0.1+"", "℃", (UInt16)protocol_addr, 10, comment, -40, 40, true);
                    break;
                case 354:
                case 355:
                    // Set Comparion Humidity
                    title = (protocol_addr == 354) ? "control_humi_record_lower_limit" : "control_humi_record_upper_limit";
                    comment = string.Format("{0}:0~100", Res2Str("range"));
                    UInt16 humi = (UInt16)this.GetUnsignedIntValue(protocol_addr);

                    SetupControllerValue(Res2Str(title), humi * 0.1 + "", "%", (UInt16)protocol_addr, 10, comment, 0, 100, true);
                    break;
            }
        }


        #endregion

        #region setting_Alarm
        /// <summary>
        /// Handles the alarm temperature limits (378/379) and the unstable-LP count (380). Other
        /// tags are ignored.
        /// </summary>
        private void btnAlarm_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int protocol_addr = Convert.ToInt32(btn.Tag);

            string comment = "";
            int value = 0;

            switch (protocol_addr)
            {
                case 378:
                case 379:
                    // Set Alarm Temperature
                    comment = string.Format("{0}:-40.1~40", Res2Str("range"));
                    value = this.GetSignedIntValue(protocol_addr);

                    string title = (protocol_addr == 378) ? "alarm_low_temper" : "alarm_high_temper";
                    // The range starts at -40.1, and that value, stored as -401, is what
                    // SetAlarmSetting shows as "unused".
                    SetupControllerValue(Res2Str(title), value * 0.1 + "", "℃", (UInt16)protocol_addr, 10, comment, -40.1, 40, true);
                    break;
                case 380:
                    // Set Unstable LP(S) Alarm
                    comment = string.Format("{0}:0~60", Res2Str("range"));
                    value = this.GetSignedIntValue(protocol_addr);

                    // Count from 0 to 60 with no scaling. SetAlarmSetting shows 0 as "unused".
                    SetupControllerValue(Res2Str("lp_unstable"), value + "", Res2Str("count"), (UInt16)protocol_addr, 1, comment, 0, 60, true);
                    break;

            }
        }
        #endregion
        /// <summary>
        /// Power toggle on register 250, using recent_data index 50 (register minus 200, as in
        /// SettingBitValue3) and bit mask 0x01.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else this.SetupChangePowerValue(250, (UInt16)controller.recent_data[50], 0x01);
        }

        /// <summary>
        /// The checkbox Tag holds a legend Description. Its Tag ("0"-"9") is matched against the
        /// chart lines so the right series is shown again.
        /// </summary>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            ToggleButton checkbox = sender as ToggleButton;

            // 체크박스에 등록한 Description Tag를 꺼낸다.
            // 그래프 컬렉션에 보여줌
            Description desc = checkbox.Tag as Description;
            // FirstOrDefault returns null when no line matches, and in that case nothing changes.
            LineGraph currentLine = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (currentLine != null)
            {
                currentLine.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides the matching series. Hidden keeps the line in the plotter, and its collection
        /// keeps receiving points.
        /// </summary>
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            ToggleButton checkbox = sender as ToggleButton;

            // 체크박스에 등록한 Description Tag를 꺼낸다.
            Description desc = checkbox.Tag as Description;
            LineGraph currentLine = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (currentLine != null)
            {
                currentLine.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Toggles the bit of the selected defrost tab (tab 2 gives mask 0x04) in the Tag register.
        /// This is the same per-unit bit that SetDefrostStatus and SetForceDefrost read.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int protocol_addr = Convert.ToInt32(btn.Tag);
            int tabIndex = GetCurrentTabIndex(this.tabDefrostSetting);

            SettingBitValue3(sender, (UInt16)protocol_addr, (UInt16)((1) << tabIndex), (UInt16)((1) << tabIndex),
                "ON", "OFF");
        }

        /// <summary>
        /// Same per-tab bit toggle as Button_Click, applied to the register named by this button's
        /// Tag.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int protocol_addr = Convert.ToInt32(btn.Tag);
            int tabIndex = GetCurrentTabIndex(this.tabDefrostSetting);

            SettingBitValue3(sender, (UInt16)protocol_addr, (UInt16)((1) << tabIndex), (UInt16)((1) << tabIndex),
                "ON", "OFF");
        }
    }
}
