/*
 * Shows and edits the live state of a controller with four per-unit register blocks, treating each
 * received packet as a table of 16-bit registers looked up by address number. UpdateUI stores the
 * packet and decodes the power, unit-use and N.C/N.O bits at once. It then queues the rest of the
 * refresh onto the dispatcher. There the Set... helpers read registers through GetUnsignedIntValue
 * and GetSignedIntValue, and fill TextBlocks and Images whose Tag holds a register address,
 * sometimes with a bit number appended. Per-unit addresses come from the address tables, indexed
 * by the selected tab of tabGeneralSetting or tabDefrostSetting. Click handlers turn the same Tags
 * back into addresses for the base-class setup helpers, and bit toggles read the previous register
 * from controller.recent_data at address minus 200.
 */
namespace XProtocol.DetailView
{
    using Common;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Microsoft.Research.DynamicDataDisplay.DataSources;
    using Microsoft.Research.DynamicDataDisplay.Charts;
    using Microsoft.Research.DynamicDataDisplay;
    using System.Windows.Media.Media3D;
    using System.Windows.Threading;
    using System.Linq.Expressions;
    using Microsoft.Research.DynamicDataDisplay.Common;
    using XProtocol.SetupWindows;
    using XControls;
    using System.Windows.Input;
    using Facilities;

    /// <summary>
    /// DV_UCDDC4704SV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC4704SV110 : BaseDetailView
    {
        /// <summary>
        /// One time-ordered point series per plotted value. UpdateRealtimeGraphCall trims old
        /// points from the front and appends new ones at the end, so the oldest point sits at index
        /// 0.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temper4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_SettingHumi;
        private ObservableCollection<RealtimeGraphItem> rtgraph_CurrHumi;
        private ObservableCollection<RealtimeGraphItem> rtgraph_temperAvg;
        private ObservableCollection<RealtimeGraphItem> rtgraph_Settingtemper;
        private ObservableCollection<RealtimeGraphItem> rtgraph_Currtemper;

        /// <summary>
        /// The UnitCooler_6Step_Base child that matches the sensor mode in register 357. It is
        /// looked up again on every packet inside the dispatched refresh, and that refresh stops
        /// early when no match is found.
        /// </summary>
        private UnitCooler_6Step_Base UnitCooler = null;
        /// <summary>
        /// Non-null only while the defrost schedule dialog is open. While it is set, UpdateUI
        /// pushes the clock and schedule slots of each packet into its chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Line graphs in the order Init adds them; the legend toggle handlers find a graph here by
        /// comparing its Description.Tag.
        /// </summary>
        private List<LineGraph> SeriesCollection = new List<LineGraph>();
        /// <summary>
        /// The latest packet accepted by UpdateUI. Every register reader indexes into it, which is
        /// why the click handlers return early while it is still null.
        /// </summary>
        private byte[] packet = null;
        /// <summary>
        /// Six flags taken from bits 0-5 of the low byte of register 324. They are rebuilt on every
        /// packet and read both by the unit loop in UpdateUI and by SetRunSystemSetting.
        /// </summary>
        private List<bool> useYn = new List<bool>();
        /// <summary>
        /// Twelve 0/1 entries from register 325: eight from its low byte, then four from its high
        /// byte.
        /// </summary>
        private List<byte> diNcNo = new List<byte>();

        /// <summary>
        /// Per-unit register addresses, with one row per tab of tabGeneralSetting and the column
        /// chosen by casting a Category value to int. Rows start 15 registers apart (248, 263, 278,
        /// 293), the same stride every per-unit table below follows.
        /// </summary>
        private ushort[,] CommandAddressMap = new ushort[,] { { 248, 249, 250 }, { 263, 264, 265 }, { 278, 279, 280 }, { 293, 294, 295 } };
        /// <summary>
        /// Per unit, column 0 is the current-temperature register and column 1 the
        /// setting-temperature register. Column 1 equals the first column of the same row in
        /// CommandAddressMap.
        /// </summary>
        private int[,] temperInfo = new int[,] { { 211, 248 }, { 212, 263 }, { 213, 278 }, { 214, 293 } };
        /// <summary>
        /// Per-unit operating-state registers, read unsigned and passed to
        /// UnitCooler.SetControlState.
        /// </summary>
        private int[] stateInfo = new int[] { 229, 230, 231, 232 };
        /// <summary>
        /// Per-unit defrost-type registers at offset +3 inside each unit's 15-register block, e.g.
        /// 248 + 3 = 251 for the first unit.
        /// </summary>
        private int[] defrostType = new int[] { 251, 266, 281, 296 };
        /// <summary>
        /// Per-unit defrost operating-time registers at offset +4, shown and edited as whole
        /// minutes.
        /// </summary>
        private int[] defrostOpTime = new int[] { 252, 267, 282, 297 };
        /// <summary>
        /// Per-unit defrost-count registers at offset +5; the value decides how many of the unit's
        /// nine schedule slots count as used.
        /// </summary>
        private int[] defrostOpCount = new int[] { 253, 268, 283, 298 };
        /// <summary>
        /// Nine defrost time slots per unit at offsets +6 to +14 of its block. Slot k (1-based) of
        /// unit u is defrostSchedule[u, k - 1]. The write path packs the hour into the high byte
        /// and the minute into the low byte of that register.
        /// </summary>
        private int[,] defrostSchedule = new int[,]
        {
            { 254, 255, 256, 257, 258, 259, 260, 261, 262 },
            { 269, 270, 271, 272, 273, 274, 275, 276, 277 },
            { 284, 285, 286, 287, 288, 289, 290, 291, 292 },
            { 299, 300, 301, 302, 303, 304, 305, 306, 307 }
        };

        /// <summary>
        /// Builds only the XAML tree. Init does not run and controller stays null, so UpdateUI
        /// returns at its null check and the graph series are never created.
        /// </summary>
        public DV_UCDDC4704SV110()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 생성자(파라미터: 컨트롤러 객체, 컨트롤러명)
        /// </summary>
        /// <param name="controller">컨트롤러 객체</param>
        /// <param name="controllerName">컨트롤러명</param>
        public DV_UCDDC4704SV110(Common.Controller controller, string controllerName)
        {
            InitializeComponent();

            // The controller name goes to the header text through the base-class helper before any
            // packet is shown.
            base.UpdateTextBlock(txtDetailController, controllerName);
            // UpdateUI and every setup helper read this field; packets are ignored until it is
            // set.
            this.controller = controller;
            // Init creates the graph collections that UpdateRealtimeGraphCall trims and appends
            // to, so that method depends on this constructor having run.
            Init();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        private void Init()
        {
            // The plotter's own legend is hidden. Series visibility is switched instead by
            // ToggleButton_Checked and ToggleButton_Unchecked through SeriesCollection.
            realtimePlotter.NewLegendVisible = false;

            NewLegendItem legendItem = new NewLegendItem();

            // Only slots 0-3 and 6-9 are filled. The same numbers become each series'
            // Description.Tag below, which keeps a color slot and its series paired.
            Color[] lineColor = new Color[10];
            lineColor[0] = Color.FromRgb(172, 113, 71);
            lineColor[1] = Color.FromRgb(168, 82, 62);
            lineColor[2] = Color.FromRgb(219, 100, 82);
            lineColor[3] = Color.FromRgb(80, 63, 0);
            lineColor[6] = Color.FromRgb(0, 118, 74);
            lineColor[7] = Color.FromRgb(0, 85, 91);
            lineColor[8] = Color.FromRgb(0, 149, 159);
            lineColor[9] = Color.FromRgb(51, 116, 186);

            // Each collection is wrapped by CreateRealtimeGraphDataSource below; the plotter reads
            // the points through that wrapper, while this class only adds and removes items.
            rtgraph_temper1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_SettingHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_CurrHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temperAvg = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_Currtemper = new ObservableCollection<RealtimeGraphItem>();

            // Each AddLineGraph call takes a data source, a color, a line width of 2 and a legend
            // text built from resource keys, here the unit name followed by the temperature label.
            LineGraph lineGraphTemper1 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper1), lineColor[0], 2, string.Format("{0}{1}", Res2Str("unit1"), Res2Str("temper")));
            LineGraph lineGraphTemper2 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper2), lineColor[1], 2, string.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")));
            LineGraph lineGraphTemper3 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper3), lineColor[2], 2, string.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")));
            LineGraph lineGraphTemper4 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper4), lineColor[3], 2, string.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")));
            LineGraph lineGraphSettingHumi = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_SettingHumi), lineColor[6], 2, string.Format("{0}", Res2Str("set_humi")));
            LineGraph lineGraphCurrHumi = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_CurrHumi), lineColor[7], 2, string.Format("{0}", Res2Str("current_humi")));
            LineGraph lineGraphTemperAvg = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temperAvg), lineColor[8], 2, string.Format("{0}", Res2Str("avg_temp2")));
            LineGraph lineGraphCurrTemper = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_Currtemper), lineColor[9], 2, string.Format("{0}", Res2Str("current_temp")));

            // These tag strings are the keys the toggle handlers compare against, so a legend
            // toggle must carry a Description with the same Tag value.
            lineGraphTemper1.Description.Tag = "0";
            lineGraphTemper2.Description.Tag = "1";
            lineGraphTemper3.Description.Tag = "2";
            lineGraphTemper4.Description.Tag = "3";
            lineGraphSettingHumi.Description.Tag = "6";
            lineGraphCurrHumi.Description.Tag = "7";
            lineGraphTemperAvg.Description.Tag = "8";
            lineGraphCurrTemper.Description.Tag = "9";

            // Only these eight series are registered; a toggle whose tag matches none of them
            // makes the handlers do nothing.
            SeriesCollection.Add(lineGraphTemper1);
            SeriesCollection.Add(lineGraphTemper2);
            SeriesCollection.Add(lineGraphTemper3);
            SeriesCollection.Add(lineGraphTemper4);
            SeriesCollection.Add(lineGraphSettingHumi);
            SeriesCollection.Add(lineGraphCurrHumi);
            SeriesCollection.Add(lineGraphTemperAvg);
            SeriesCollection.Add(lineGraphCurrTemper);
        }

        /// <summary>
        /// UI 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Draws the power image with a value of 0 before any packet has arrived; UpdateUI
            // redraws it later from the low byte of register 247.
            base.SetImagePowerButton(imgPower, (byte)0, (byte)0);
        }

        /// <summary>
        /// 실시간 그래프 데이터 소스 생성
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The source reads the collection passed in, so later Add and RemoveAt calls on that
            // collection are what the plotted line draws from.
            EnumerableDataSource<RealtimeGraphItem> realtimeGraph = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is the point's timestamp converted through dateAxis, so the horizontal axis runs
            // in wall-clock time. Y is the stored value unchanged, already scaled by 0.1 in
            // UpdateUI.
            realtimeGraph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            realtimeGraph.SetYMapping(ci => ci.Rate);

            return realtimeGraph;
        }

        /// <summary>
        /// 실시간 그래프 업데이트
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value7, double value8, double value9, double value10)
        {
            // Queues the update on the plotter's dispatcher and returns at once, so the
            // collections behind the chart change only on that dispatcher's thread. The eight
            // values keep the order of the delegate's parameters.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value7, value8, value9, value10);
        }
        /// <summary>
        /// The parameter numbering skips 5 and 6 to follow the color and Tag numbering used in
        /// Init.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value7, double value8, double value9, double value10);

        /// <summary>
        /// 실시간 그래프 업데이트 호출
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value7, double value8, double value9, double value10)
        {
            // One timestamp is taken for the whole call, so the eight new points share the same X
            // value.
            DateTime curTime = DateTime.Now;
            try
            {
                // Trimming starts at the front because points are appended in time order. The loop
                // stops at the first point still within RealtimeGraphWidth minutes; with a width
                // of 10, any point more than 600 seconds old is removed.
                while (rtgraph_temper1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_temper2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper2.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_temper3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper3.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_temper4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper4.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_SettingHumi.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_SettingHumi[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_SettingHumi.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_CurrHumi.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_CurrHumi[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_CurrHumi.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_temperAvg.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temperAvg[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temperAvg.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                // Each series is trimmed on its own. Their lengths stay equal only because every
                // call appends exactly one point to all eight.
                while (rtgraph_Currtemper.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_Currtemper[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_Currtemper.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                // Appended after trimming, so each series holds the points of the last
                // RealtimeGraphWidth minutes plus this new one.
                rtgraph_temper1.Add(new RealtimeGraphItem() { Date = curTime, Rate = value1 });
                rtgraph_temper2.Add(new RealtimeGraphItem() { Date = curTime, Rate = value2 });
                rtgraph_temper3.Add(new RealtimeGraphItem() { Date = curTime, Rate = value3 });
                rtgraph_temper4.Add(new RealtimeGraphItem() { Date = curTime, Rate = value4 });
                rtgraph_SettingHumi.Add(new RealtimeGraphItem() { Date = curTime, Rate = value7 });
                rtgraph_CurrHumi.Add(new RealtimeGraphItem() { Date = curTime, Rate = value8 });
                rtgraph_temperAvg.Add(new RealtimeGraphItem() { Date = curTime, Rate = value9 });
                rtgraph_Currtemper.Add(new RealtimeGraphItem() { Date = curTime, Rate = value10 });
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether or not the update threw. Any exception from trimming or adding ends
                // the rest of this call without being reported, and the next packet simply tries
                // again.
                Console.WriteLine(realtimePlotter);
            }
        }

        /// <summary>
        /// UI 업데이트
        /// </summary>
        /// <param name="packet">수신 패킷</param>
        public override void UpdateUI(byte[] packet)
        {
            // A null or empty packet, or a view without a controller, leaves the screen unchanged
            // and keeps the previous packet in the field.
            if (packet == null) return;
            if (packet.Length == 0) return;
            if (controller == null) return;

            // Stored before anything is queued. The dispatched refresh reads this field when it
            // runs, so it decodes whichever packet is the latest at that moment.
            this.packet = packet;

            ushort addr = 0;
            int loc = 0;

            addr = 247;
            // Across this class, the position returned here indexes a two-byte register:
            // packet[loc] is treated as the high byte and packet[loc + 1] as the low byte.
            loc = Util.CalAddress.mGetConverterAddressPos(addr);
            // Only the low byte of register 247 is passed on to draw the power image.
            SetImagePowerButton(imgPower, packet[loc + 1], 1);

            // Both lists are rebuilt from this packet before the refresh is queued, so the queued
            // unit loop and SetRunSystemSetting read flags from a single packet.
            useYn = GetEquipUseYn();
            diNcNo = GetDI1Setting();

            // Everything that touches the cooler control, the tabs or the settings grids runs on
            // the view's dispatcher. The DI texts and the graph update after this block run
            // without waiting for the queued work.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                // Register 357 picks the cooler control: 0 selects the child named "indi" and any
                // other value the one named "avg". The raw value is also written to brMode.Tag as
                // text.
                int modeFlag = GetUnsignedIntValue(357);
                brMode.Tag = string.Format("{0}", modeFlag);
                if (modeFlag == 0)
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("indivisual"));
                    UnitCooler = FindVisualChildren<UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("indi"));
                }
                else
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("avg"));
                    UnitCooler = FindVisualChildren<UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("avg"));
                }
                // Without a matching control, the rest of the queued refresh is skipped, including
                // every settings and status grid.
                if (UnitCooler == null) return;

                // Six unit names are set, although only four units have register rows in
                // temperInfo.
                for (int unitNo = 0; unitNo < 6; unitNo++)
                {
                    UnitCooler.SetUnitName(unitNo, Res2Str("unit" + (unitNo + 1)));
                }

                // Header values are signed tenths; a raw 0xFF38 is -200 and shows as "-20.0℃".
                txtTemperAll.Text = string.Format("{0:F1}℃", GetSignedIntValue(224) * 0.1);
                txtCurrTemper.Text = string.Format("{0:F1}℃", GetSignedIntValue(225) * 0.1);
                txtCurrentHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(226) * 0.1);
                txtSettingHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(308) * 0.1);

                //1. 유닛 사용여부 처리
                //   - 사용하지 않으면 가동상태 표시를 OFF, 운전상태도 없음-1로 처리.
                for (int i = 0; i < useYn.Count && i < temperInfo.GetLength(0); i++)
                {
                    // The loop runs up to the shorter of the six use flags and the four temperInfo
                    // rows, so only units 0-3 are handled here. SetUseYn is called only when the
                    // flag differs from what the control already reports.
                    if (useYn[i] != UnitCooler.IsUnitEnabled(i))
                    {
                        UnitCooler.SetUseYn(i, useYn[i]);
                    }

                    if (useYn[i])
                    {
                        //온도 처리 (현재 온도, 설정 온도)
                        UnitCooler.SetCurrentTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 0]));
                        // Both temperatures reach the control as formatted strings, e.g. a raw 35
                        // becomes "3.5℃".
                        UnitCooler.SetSettingTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 1]));

                        //운전 상태 처리
                        //   ( 정지 0, 예냉전 1, 예냉중 2, 냉각중 3, 제습 4, 제상전 5, 제상중 6, 알람 7 )
                        int state = GetUnsignedIntValue(stateInfo[i]);
                        // The state is read unsigned, so a register holding 0xFFFF gives 65535,
                        // not -1; -1 is passed only for units whose use flag is off.
                        UnitCooler.SetControlState(i, state);

                        // Register 207 packs one run bit per unit at bits 0, 4, 8 and 12. For
                        // 0x0110, unit 0 is stopped, units 1 and 2 are running and unit 3 is
                        // stopped.
                        int startOrStop = GetUnsignedIntValue(207);
                        ushort runStops = 0;
                        switch (i)
                        {
                            case 0: runStops = ExtractBits((ushort)startOrStop, 1, 0); break;
                            case 1: runStops = ExtractBits((ushort)startOrStop, 1, 4); break;
                            case 2: runStops = ExtractBits((ushort)startOrStop, 1, 8); break;
                            case 3: runStops = ExtractBits((ushort)startOrStop, 1, 12); break;
                        }
                        if (runStops == 0)
                        {
                            UnitCooler.Run(i, false);
                        }
                        else
                        {
                            UnitCooler.Run(i, true);
                        }
                    }
                    else
                    {
                        // A disabled unit is always shown stopped with state -1, whatever register
                        // 207 and its state register hold.
                        UnitCooler.Run(i, false);
                        UnitCooler.SetControlState(i, -1);
                    }
                }
                // The general grid is filled from each TextBlock's Tag register as signed tenths
                // with a percent sign.
                SetGeneralSetting();
                // These three values show the unit of the selected general tab only; switching
                // tabs blanks them until the next packet fills them again.
                SetGeneralSettingValue("txtSetTemper", Category.SET_TEMPER);
                SetGeneralSettingValue("txtSetCoolingdev", Category.SET_COOLING_DEV);
                SetGeneralSettingValue("txtSetHeatingdev", Category.SET_HEATING_DEV);

                /***********************
				* 제상 설정
				***********************/
                SetDefrostType("txtDefrostType");
                // All defrost texts follow the selected tab of tabDefrostSetting. Type, time and
                // count come from the per-unit tables, and the two ON/OFF flags from bit tabIndex
                // of registers 227 and 228.
                SetDefrostOperationTime("txtOperationTime");
                SetDefrostOperationCount("txtDefrostingCount");
                SetDefrostStatus("txtDefrostStatus");
                SetForceDefrost("txtForceDefrost");

                // The schedule chart is updated only while its dialog is open, and it always shows
                // the slots of the selected defrost tab.
                if (defrostScheduleWnd != null)
                {
                    int index = GetCurrentTabIndex(tabDefrostSetting);
                    ushort defrost_op_count = GetDefrostOpCount(index);
                    // The chart clock is fed from registers 200 and 201 through the low-byte
                    // helper.
                    defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(packet, 200), Util.CalAddress.mGetConverterAddrToLowByte(packet, 201));
                    //사용된 값이 있을때만 설정합니다.
                    if (defrost_op_count > 0)
                    {
                        // Chart slots are numbered from 1: slot n is filled from
                        // defrostSchedule[index, n - 1], and the count is passed along. A count of
                        // 3 fills slots 1-3 from the unit's first three schedule registers.
                        for (int defrostIndex = 0; defrostIndex < defrost_op_count; defrostIndex++)
                        {
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(defrostIndex + 1, true);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(defrostIndex + 1, Util.CalAddress.mGetConverterAddrToHighByte(packet, defrostSchedule[index, defrostIndex]), Util.CalAddress.mGetConverterAddrToLowByte(packet, defrostSchedule[index, defrostIndex]), defrost_op_count);
                        }
                    }

                    // Slots above the count, up to 9, are marked unused: with a count of 3 that is
                    // slots 4-9, with 0 all nine, and with 9 none.
                    if (defrost_op_count < 9)
                    {
                        for (int defrostIndex = defrost_op_count + 1; defrostIndex < 10; defrostIndex++)
                        {
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(defrostIndex, false);
                        }
                    }
                }

                /***********************
				* 제상 고급 설정
				***********************/
                SetDefrostAdvanceSetting();

                /***********************
				* 가동 시스템 설정
				***********************/
                SetRunSystemSetting();

                /***********************
				* 센서 설정
				***********************/
                SetSensorSetting();

                /***********************
				* AO 설정
				***********************/
                SetAOSetting();

                /***********************
				* DI 감지 설정
				***********************/
                SetDISesingSetting();

                /***********************
				* 설정 파라미터
				***********************/
                SetParametersSetting();

                /***********************
				* 알람 설정
				***********************/
                SetAlarmSetting();

                /***********************
				* 시스템 상태
				***********************/
                SetSystemStatus();

                /***********************
				* 출력 상태
				***********************/
                SetOutputStatus();

                /***********************
				* 경고 상태
				***********************/
                SetAlarmStatus();

                /***********************
				* 적산
				***********************/
                SetIntegralStatus();
            }));

            /***********************
             * DI N.C / N.O 표시
             ***********************/
            addr = 325;
            // Register 325 holds one N.C/N.O bit per input. The low byte covers the four cooler
            // fans and four CDUs, the high byte the four LP and four DEF inputs, and a set bit
            // reads "N.C". These texts go through UpdateTextBlock instead of the dispatched block.
            loc = Util.CalAddress.mGetConverterAddressPos(addr);
            UpdateTextBlock(txtDICPCoolerFan1, (packet[loc + 1] & 1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan2, (packet[loc + 1] & 2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan3, (packet[loc + 1] & 4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan4, (packet[loc + 1] & 8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU1, (packet[loc + 1] & 16) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU2, (packet[loc + 1] & 32) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU3, (packet[loc + 1] & 64) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU4, (packet[loc + 1] & 128) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP1, (packet[loc] & 1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP2, (packet[loc] & 2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP3, (packet[loc] & 4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP4, (packet[loc] & 8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF1, (packet[loc] & 16) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF2, (packet[loc] & 32) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF3, (packet[loc] & 64) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF4, (packet[loc] & 128) > 0 ? "N.C" : "N.O");

            addr = 326;
            loc = Util.CalAddress.mGetConverterAddressPos(addr);
            // Only bit 1 of register 326's low byte is shown, for the remote input.
            UpdateTextBlock(txtDICPRemote, (packet[loc + 1] & 2) > 0 ? "N.C" : "N.O");

            // 실시간 그래프 업데이트
            int temper1 = GetSignedIntValue(211);
            // The four unit temperatures are raw signed tenths, scaled by 0.1 when passed to the
            // graph; a raw 52 plots as 5.2.
            int temper2 = GetSignedIntValue(212);
            int temper3 = GetSignedIntValue(213);
            int temper4 = GetSignedIntValue(214);
            // The "setting humidity" series reads register 308, the humidity setpoint shown in
            // the header.
            int humi7 = GetSignedIntValue(308);
            int humi8 = GetSignedIntValue(226);
            // Register 224 is the value shown as txtTemperAll in the header and feeds the
            // avg_temp2 series; register 225 feeds the current-temperature series.
            int homi9 = GetSignedIntValue(224);
            int tempercur10 = GetSignedIntValue(225);

            // Goes through the plotter dispatcher, so the points are timestamped when that queued
            // call runs, not when the packet arrived.
            UpdateRealtimeGraph(temper1 * 0.1, temper2 * 0.1, temper3 * 0.1, temper4 * 0.1, humi7 * 0.1, humi8 * 0.1, homi9 * 0.1, tempercur10 * 0.1);
        }

        /// <summary>
        /// Reads the 16-bit register at address from the stored packet. The low byte packet[loc +
        /// 1] goes first and the high byte packet[loc] second, the little-endian order BitConverter
        /// expects. Bytes 0x01, 0x2C give 300; the result lies in 0-65535, and packet must already
        /// be set.
        /// </summary>
        private int GetUnsignedIntValue(int address)
        {
            byte[] bytes = new byte[2];
            int loc = Util.CalAddress.mGetConverterAddressPos(address);
            bytes[0] = packet[loc + 1];
            bytes[1] = packet[loc];
            return BitConverter.ToUInt16(bytes, 0);
        }

        /// <summary>
        /// Same byte order as GetUnsignedIntValue, but read as two's complement, giving -32768 to
        /// 32767; bytes 0xFF, 0x38 give -200.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] bytes = new byte[2];
            int loc = Util.CalAddress.mGetConverterAddressPos(address);
            bytes[0] = packet[loc + 1];
            bytes[1] = packet[loc];
            return BitConverter.ToInt16(bytes, 0);
        }

        /// <summary>
        /// Reads the register as signed tenths and formats it with one decimal and ℃; a raw -15
        /// becomes "-1.5℃".
        /// </summary>
        private string GetTemperatureInfo(int address)
        {
            short value;
            byte[] bytes = new byte[2];
            int loc = Util.CalAddress.mGetConverterAddressPos(address);
            bytes[0] = packet[loc + 1];
            bytes[1] = packet[loc];
            value = BitConverter.ToInt16(bytes, 0);

            return string.Format("{0:F1}℃", (value * 0.1));
        }

        /// <summary>
        /// Shifts src right by loc and masks the result with area. With area 1 this returns bit loc
        /// as 0 or 1; src 0x24 with loc 2 gives 1.
        /// </summary>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            byte value = (byte)((src >> loc) & area);
            return value;
        }

        /// <summary>
        /// The 16-bit form is used for register 207, where the unit bits reach position 12, beyond
        /// the byte version's eight bits.
        /// </summary>
        public static ushort ExtractBits(ushort src, ushort area, int loc)
        {
            ushort value = (ushort)((src >> loc) & area);
            return value;
        }

        /// <summary>
        /// 장비 사용 여부
        /// </summary>
        private List<bool> GetEquipUseYn()
        {
            // Builds six flags in bit order from the low byte of register 324, ignoring bits 6 and
            // 7 and the high byte. A low byte of 0x05 gives true, false, true, false, false,
            // false.
            List<bool> yn = new List<bool>();

            int addr = 324;
            int loc = Util.CalAddress.mGetConverterAddressPos(addr);
            byte bitField = packet[loc + 1];
            for (int i = 0; i < 6; i++)
            {
                byte flagBit = ExtractBits(bitField, 1, i);
                if (flagBit == 1)
                {
                    yn.Add(true);
                }
                else
                {
                    yn.Add(false);
                }
            }
            return yn;
        }

        /// <summary>
        /// 장비 DO 출력 NC점 설정
        /// </summary>
        private List<byte> GetDI1Setting()
        {
            // Collects twelve entries: bits 0-7 of register 325's low byte first, then bits 0-3 of
            // its high byte. Entry 8 therefore corresponds to bit 8 of the register.
            List<byte> ncNo = new List<byte>();

            int addr = 325;
            int loc = Util.CalAddress.mGetConverterAddressPos(addr);
            byte bitField = packet[loc + 1];
            for (int i = 0; i < 8; i++)
            {
                byte flagBit = ExtractBits(bitField, 1, i);
                ncNo.Add(flagBit);
            }

            bitField = packet[loc];
            for (int i = 0; i < 4; i++)
            {
                byte flagBit = ExtractBits(bitField, 1, i);
                ncNo.Add(flagBit);
            }
            return ncNo;
        }

        /// <summary>
        /// 장비 DO 출력 NC점 설정
        /// </summary>
        private List<byte> GetDI2Setting()
        {
            // Returns bits 0 and 1 of register 326's low byte as two 0/1 entries.
            List<byte> ncNo = new List<byte>();

            int addr = 326;
            int loc = Util.CalAddress.mGetConverterAddressPos(addr);
            byte bitField = packet[loc + 1];

            for (int i = 0; i < 2; i++)
            {
                byte flagBit = ExtractBits(bitField, 1, i);
                ncNo.Add(flagBit);
            }
            return ncNo;
        }

        /// <summary>
        /// DI 감지 설정 값 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetDISesingSetting()
        {
            // Every TextBlock with a Tag inside grdDISensing is filled from the register its Tag
            // names, and a value of 0 always reads as "unused".
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdDISensing).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;

            // txtList is a lazy query over FindVisualChildren, so Count() and each ElementAt(i)
            // walk the visual tree again. Items come in the tree's depth-first order.
            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                int value = GetUnsignedIntValue(tag);
                // Register 344 is whole seconds. All other DI registers are tenths of a second: a
                // raw 25 shows as 2.5 followed by the seconds label.
                if (tag == 344)
                {
                    if (value == 0) txtBlock.Text = Res2Str("unused");
                    else
                        txtBlock.Text = string.Format("{0:F0}{1}", value, Res2Str("sec"));
                }
                else
                {
                    if (value == 0) txtBlock.Text = Res2Str("unused");
                    else
                        txtBlock.Text = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
                }
            }
        }

        /// <summary>
        /// 설정 파라미터 값 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetParametersSetting()
        {
            // Each tagged TextBlock in grdParameter is formatted by its register. Delays are shown
            // in seconds with 0 as unused, 317 and 318 as two-way choices, 319-322 as signed
            // tenths, and 388-389 as plain seconds. A tag not listed leaves its text untouched.
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdParameter).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;

            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                int value;
                switch (tag)
                {
                    case 313://주전원 복구시 운전 지연 시간
                        // Register 313 is shown as a bare number with no unit.
                        value = GetUnsignedIntValue(tag);
                        txtBlock.Text = string.Format("{0}", value);
                        break;
                    case 314:
                    case 315:
                    case 316:
                        value = GetUnsignedIntValue(tag);
                        txtBlock.Text = value == 0 ? Res2Str("unused") : string.Format("{0}{1}", value, Res2Str("sec"));
                        break;
                    case 317:
                        value = GetUnsignedIntValue(tag);
                        // Any non-zero value of 317 reads as interlock2, so only zero and non-zero
                        // are told apart.
                        txtBlock.Text = value == 0 ? Res2Str("always") : Res2Str("interlock2");
                        break;
                    case 318:
                        value = GetUnsignedIntValue(tag);
                        txtBlock.Text = value == 0 ? Res2Str("unused") : Res2Str("used");
                        break;
                    case 319:
                    case 320:
                        value = GetSignedIntValue(tag);
                        // Signed tenths without fixed decimals; a raw -255 gives "-25.5℃".
                        txtBlock.Text = string.Format("{0}{1}", value * 0.1, "℃");
                        break;
                    case 321:
                    case 322:
                        value = GetSignedIntValue(tag);
                        txtBlock.Text = string.Format("{0}{1}", value * 0.1, "%");
                        break;
                    case 388:
                    case 389:
                        value = GetUnsignedIntValue(tag);
                        // The seconds unit here is a fixed literal rather than a Res2Str lookup.
                        txtBlock.Text = string.Format("{0}{1}", value, "초");
                        break;

                }
            }
        }

        /// <summary>
        /// 알람 설정값 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetAlarmSetting()
        {
            // Fills the alarm grid's tagged TextBlocks: 345 and 346 as temperature limits, 347 as
            // a count; other tags are left untouched.
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdAlarm).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;
            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                int value;
                switch (tag)
                {
                    case 345:
                    case 346:
                        value = GetSignedIntValue(tag);
                        // -401 is the stored marker for an unused alarm limit, and btnAlarm_Click
                        // uses the same marker when editing. Any other value is signed tenths, so
                        // -250 shows as -25℃.
                        if (value == -401)
                        {
                            txtBlock.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            txtBlock.Text = string.Format("{0}{1}", value * 0.1, "℃");
                        }
                        break;
                    case 347:
                        value = GetSignedIntValue(tag);
                        // Register 347 is a plain count, with 0 meaning unused.
                        if (value == 0)
                        {
                            txtBlock.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            txtBlock.Text = string.Format("{0}{1}", value, Res2Str("count"));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 시스템 상태 설정값 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetSystemStatus()
        {
            // Image tags here are a register address followed by one bit digit: 2473 means
            // register 247, bit 3 of its low byte. The five-digit tag 24715 is decoded separately
            // below.
            IEnumerable<Image> imgList = this.FindVisualChildren<Image>(grdSystemStatus).Where(x => x.Tag != null);
            if (imgList == null || imgList.Count() < 1) return;

            for (int i = 0; i < imgList.Count(); i++)
            {
                Image img = imgList.ElementAt(i);
                int tag = Convert.ToInt32(img.Tag);
                if (tag == 24715)
                {
                    // 24715 / 100 = 247 and 24715 % 100 = 15. The mask 1 << 7 tested on the high
                    // byte is bit 15 of register 247.
                    int addr = tag / 100;
                    int digit = tag % 100;
                    int loc = Util.CalAddress.mGetConverterAddressPos(addr);
                    byte fieldBit = packet[loc];
                    SetLEDForSystem(fieldBit, 1 << 7, img);
                }
                else
                {
                    // The single digit selects a bit of the low byte, so only digits 0-7 address a
                    // real bit here.
                    int addr = tag / 10;
                    int digit = tag % 10;
                    int loc = Util.CalAddress.mGetConverterAddressPos(addr);
                    byte fieldBit = packet[loc + 1];
                    SetLEDForSystem(fieldBit, (byte)(1 << (digit)), img);
                }
            }
        }

        /// <summary>
        /// 출력 상태값 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetOutputStatus()
        {
            // Tags are register * 100 + bit number (0-15). Bits below 8 come from the low byte;
            // the others come from the high byte after subtracting 8. A tag of 40010 means
            // register 400, bit 10, tested as bit 2 of packet[loc].
            IEnumerable<Image> imgList = this.FindVisualChildren<Image>(grdOutput).Where(x => x.Tag != null);
            if (imgList == null || imgList.Count() < 1) return;

            for (int i = 0; i < imgList.Count(); i++)
            {
                Image img = imgList.ElementAt(i);
                int tag = Convert.ToInt32(img.Tag);
                int addr = tag / 100;
                int digit = tag % 100;
                int loc = Util.CalAddress.mGetConverterAddressPos(addr);
                if (digit < 8)
                {
                    byte fieldBit = packet[loc + 1];
                    SetLEDForSystem(fieldBit, (byte)(1 << (digit)), img);
                }
                else
                {
                    digit -= 8;
                    byte fieldBit = packet[loc];
                    SetLEDForSystem(fieldBit, (byte)(1 << (digit)), img);
                }
            }
        }

        /// <summary>
        /// 경고 상태 값 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetAlarmStatus()
        {
            // Same tag scheme as SetOutputStatus; only the painter differs, SetLEDForWarning
            // instead of SetLEDForSystem.
            IEnumerable<Image> imgList = this.FindVisualChildren<Image>(grdAlarmStatus).Where(x => x.Tag != null);
            if (imgList == null || imgList.Count() < 1) return;

            for (int i = 0; i < imgList.Count(); i++)
            {
                Image img = imgList.ElementAt(i);
                int tag = Convert.ToInt32(img.Tag);
                int addr = tag / 100;
                int digit = tag % 100;
                int loc = Util.CalAddress.mGetConverterAddressPos(addr);
                if (digit < 8)
                {
                    byte fieldBit = packet[loc + 1];
                    SetLEDForWarning(fieldBit, (byte)(1 << (digit)), img);
                }
                else
                {
                    digit -= 8;
                    byte fieldBit = packet[loc];
                    SetLEDForWarning(fieldBit, (byte)(1 << (digit)), img);
                }
            }
        }

        /// <summary>
        /// 적산값 설정값(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetIntegralStatus()
        {
            // Each tagged TextBlock in grdIntegral shows its register unsigned and unscaled with
            // the hours label; 1234 shows as 1234 hours.
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdIntegral).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;

            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                int value;
                value = GetUnsignedIntValue(tag);
                txtBlock.Text = string.Format("{0}{1}", value, Res2Str("hours"));
            }
        }

        /// <summary>
        /// 센서 설정값 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetSensorSetting()
        {
            // Fills the sensor grid by Tag. Some tags are plain registers, and 3480-3483 are
            // register 348 with a bit digit appended; tags with empty cases leave their text as it
            // was.
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdSensor).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;

            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                int value;
                switch (tag)
                {
                    case 358://온도센서 사용 /CP01 온습도 변환 보드 사용
                        value = GetUnsignedIntValue(tag);
                        txtBlock.Text = value == 0 ? Res2Str("unused") : Res2Str("used");
                        // Register 358 both labels itself and shows or hides the three header
                        // borders for the CP01 temperature and humidity; 0 collapses them.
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
                    case 360://온습도 변환 보드 온도, 습도
                        value = GetSignedIntValue(tag);
                        // 359 is a temperature and 360 a humidity, both signed tenths with one
                        // decimal.
                        txtBlock.Text = tag == 359 ? string.Format("{0:F1}℃", value * 0.1) : string.Format("{0:F1}%", value * 0.1);
                        break;

                    case 349:  //온도 센서 1
                    case 350:  //온도 센서 2
                    case 351:  //온도 센서 3
                    case 352:  //온도 센서 4
                        value = GetSignedIntValue(tag);
                        txtBlock.Text = string.Format("{0:F1}℃", value * 0.1);
                        break;

                    case 3480:  //온도 센서 1
                    case 3481:  //온도 센서 2
                    case 3482:  //온도 센서 3
                    case 3483:  //온도 센서 4
                        // Tags 3480-3483 mean register 348, bits 0-3 of its low byte, with a set
                        // bit reading "used". btnTemperSensor00_Click decodes its Tag with the
                        // same / 10 and % 10 split.
                        int addr = tag / 10;
                        int digit = tag % 10;
                        int loc = Util.CalAddress.mGetConverterAddressPos(addr);
                        //해당 비트 추출.
                        byte field = packet[loc + 1];
                        byte bitFlag = ExtractBits(field, 1, digit);
                        txtBlock.Text = (bitFlag == 0) ? Res2Str("unused") : Res2Str("used");
                        break;

                    case 353:  //온도 보정치 1
                        {

                        }
                        break;

                    case 354:  //온도 보정치 2
                        {

                        }
                        break;

                    case 355:  //온도 보정치 3
                        {

                        }
                        break;

                    case 356:  //온도 보정치 4
                        {


                        }
                        break;

                    case 357:  //冷却 지연 시간
                        {            

                        }
                        break;
                }
            }
        }

        /// <summary>
        /// AO 설정 (그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetAOSetting()
        {
            // Fills the AO grid by Tag: types, signed percent corrections, direction bits from
            // register 381, acceleration times in tenths, and percent limits.
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdAO).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;
            
            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                int value;
                switch (tag)
                {
                    case 377:  //AO1 출력유형
                    case 378:  //AO2 출력유형
                        // Types 1 and 2 read as temperature and humidity; any other value reads as
                        // unused.
                        value = GetUnsignedIntValue(tag);
                        SetFormatedAOType(txtBlock, value);
                        break;

                    case 379:  //AO1 출력보정치
                    case 380:  //AO2 출력보정치
                        value = GetSignedIntValue(tag);
                        // Signed whole percent, with no scaling.
                        txtBlock.Text = string.Format("{0}%", value);
                        break;

                    case 3810:  //AO1 출력방향
                    case 3811:  //AO2 출력방향
                        // Tags 3810 and 3811 mean register 381, bits 0 and 1 of its low byte. Bit
                        // value 0 shows as direct and 1 as reverse.
                        int addr = Util.CalAddress.mGetConverterAddressPos(tag / 10);
                        byte field = packet[addr + 1];
                        byte bitFlag = ExtractBits(field, 1, tag % 10);
                        SetFormatedAODirect(txtBlock, bitFlag);
                        break;

                    case 382:  //AO1 출력가속시간
                    case 383:  //AO2 출력가속시간
                        value = GetUnsignedIntValue(tag);
                        // Stored in tenths of a second but formatted with F0, so a raw 12 (1.2 s)
                        // is shown as 1.
                        txtBlock.Text = string.Format("{0:F0}{1}", value * 0.1, Res2Str("sec"));
                        break;

                    case 384:   //AO1 출력온도표시 하한값
                    case 385:   //AO2 출력온도표시 하한값
                    case 386:   //AO1 출력온도표시 상한값
                    case 387:   //AO2 출력온도표시 상한값
                        value = GetSignedIntValue(tag);
                        // Limits are shown as signed whole percent.
                        txtBlock.Text = string.Format("{0}%", value);
                        break;

                    case 381:   //AO1 출력기준설정값
                        break;
                }
            }
        }

        /// <summary>
        /// AO 형식 설정
        /// </summary>
        private void SetFormatedAOType(TextBlock target, int value)
        {
            // A null target is ignored. 0, 1 and 2 mirror the list offered by btnAOType_Click, and
            // any other value is also shown as unused.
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
        /// AO 출력 방향 설정
        /// </summary>
        private void SetFormatedAODirect(TextBlock target, byte value)
        {
            // 0 is shown as direct and any other value as reverse, the same labels
            // btnAODirection_Click uses for a cleared and a set bit.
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
        /// 가동 시스템 설정(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetRunSystemSetting()
        {
            // The i-th tagged TextBlock, in visual-tree order, is paired with the i-th use flag
            // from register 324. Pairing is by position rather than by Tag, so the grid may hold
            // no more tagged TextBlocks than the six flags.
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdRunSystem).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;
            
            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                txtBlock.Text = useYn[i] ? Res2Str("used") : Res2Str("unused");
            }
        }

        /// <summary>
        /// 제상 고급 설정 표시(그리드Tag에 설정된 컨트롤러 주소범위내에 설정값들 출력)
        /// </summary>
        private void SetDefrostAdvanceSetting()
        {
            // Register 310 sets both this text and the tab layout through
            // SetVisableForDefrostKind. 311 and 312 are seconds, with 0 shown as unused.
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdDefrost).Where(x => x.Tag != null);
            if (txtList == null || txtList.Count() < 1) return;

            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                int value;
                switch (tag)
                {
                    case 310:  //제상 종류
                        value = GetUnsignedIntValue(tag);
                        // Runs after the per-tab defrost texts were written in the same refresh.
                        // When it forces the first tab, those texts catch up on the next packet.
                        SetVisableForDefrostKind(value);
                        txtBlock.Text = value == 0 ? string.Format("{0}", Res2Str("indivisual")) : string.Format("{0}", Res2Str("synchronization"));
                        break;

                    case 311:  //강제 제상 설정 제상운전 지연시간
                    case 312:  //강제 제상 설정 제상운전 시간
                        value = GetUnsignedIntValue(tag);
                        txtBlock.Text = value == 0 ? string.Format("{0}", Res2Str("unused")) : string.Format("{0}{1}", value, Res2Str("sec"));
                        break;
                }
            }
        }

        /// <summary>
        /// 제상 종류 값에 따른 화면 표시 변경
        /// </summary>
        private void SetVisableForDefrostKind(int value)
        {
            // 0 (individual) shows four unit tabs. Any other value collapses tabs 2-4, renames the
            // first tab and selects it, so every per-tab lookup then uses the first unit's
            // registers.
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

        private void tabGeneralSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Blanks the three general values so the previous unit's numbers are not shown under
            // the new tab until the next packet. Only the first lookup is null-checked, so all
            // three named TextBlocks must exist inside the TabControl.
            var tab = sender as TabControl;
            TextBlock txtTarget = GetVisualTextBlock(tab, "txtSetTemper");
            if (txtTarget != null)
            {
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tab, "txtSetCoolingdev");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tab, "txtSetHeatingdev");
                txtTarget.Text = "";
            }
        }

        private void tabDefrostSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same clearing for the five defrost texts when the defrost tab changes, again with
            // only the first lookup null-checked.
            var tab = sender as TabControl;
            TextBlock txtTarget = GetVisualTextBlock(tab, "txtDefrostType");
            if (txtTarget != null)
            {
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tab, "txtOperationTime");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tab, "txtDefrostingCount");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tab, "txtDefrostStatus");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tab, "txtForceDefrost");
                txtTarget.Text = "";
            }
        }

        /// <summary>
        /// Lazy depth-first walk that first yields the start object itself when it is a T, then
        /// every descendant in child order. Nothing is cached, so each enumeration walks the tree
        /// again, and a null start yields nothing.
        /// </summary>
        internal IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                if (dependencyObject is T)
                    yield return (T)dependencyObject;

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    var child = VisualTreeHelper.GetChild(dependencyObject, i);
                    foreach (var childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        private void SetGeneralSetting()
        {
            // Fills every tagged TextBlock in grdGeneral from its Tag register as signed tenths
            // with a percent sign; a raw 655 shows as "65.5%".
            IEnumerable<TextBlock> txtList = this.FindVisualChildren<TextBlock>(grdGeneral).Where(x => x.Tag != null);

            if (txtList == null || txtList.Count() < 1) return;

            for (int i = 0; i < txtList.Count(); i++)
            {
                TextBlock txtBlock = txtList.ElementAt(i);
                int tag = Convert.ToInt32(txtBlock.Tag);
                txtBlock.Text = string.Format("{0:F1}%", GetSignedIntValue(tag) * 0.1);
            }
        }

        private void SetGeneralSettingValue(string targetName, Category category)
        {
            // Finds the named TextBlock inside tabGeneralSetting, takes the address from the
            // selected tab's row and the category's column, and shows signed tenths in ℃. On the
            // second tab the row starts at 263.
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, targetName);
            if (txtTarget != null)
            {
                var index = CommandAddressMap[GetCurrentTabIndex(tabGeneralSetting), (int)category];
                int value = GetSignedIntValue(index);
                txtTarget.Text = string.Format("{0:F1}℃", value * 0.1);
            }
        }

        private void SetDefrostType(string targetName)
        {
            // 1 shows natural, 2 heater, and anything else unused, matching the list
            // btnDefrostType_Click offers.
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txtTarget != null)
            {
                int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostType[tabIndex];
                int value = GetUnsignedIntValue(address);
                switch (value)
                {
                    case 1:
                        txtTarget.Text = Res2Str("natural");
                        break;
                    case 2:
                        txtTarget.Text = Res2Str("heater");
                        break;
                    default:
                        txtTarget.Text = Res2Str("unused");
                        break;
                }
            }
        }

        private void SetDefrostOperationTime(string targetName)
        {
            // Shows the register as whole minutes, unscaled.
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txtTarget != null)
            {
                int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostOpTime[tabIndex];
                int value = GetUnsignedIntValue(address);
                txtTarget.Text = string.Format("{0}{1}", value, Res2Str("minute"));
            }
        }

        /// <summary>
        /// Shows a whole count; the same register is what GetDefrostOpCount returns to drive the
        /// schedule slots.
        /// </summary>
        private void SetDefrostOperationCount(string targetName)
        {
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txtTarget != null)
            {
                int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int address = defrostOpCount[tabIndex];
                int value = GetUnsignedIntValue(address);
                txtTarget.Text = string.Format("{0}{1}", value, Res2Str("count"));
            }
        }

        private void SetDefrostStatus(string targetName)
        {
            // Reads bit tabIndex of register 227's low byte; on tab 2, a low byte of 0x04 shows
            // ON.
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txtTarget != null)
            {
                int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int loc = Util.CalAddress.mGetConverterAddressPos(227);
                byte bitField = packet[loc + 1];
                byte bitFlag = ExtractBits(bitField, 1, tabIndex);
                txtTarget.Text = bitFlag == 1 ? "ON" : "OFF";
            }
        }

        private void SetForceDefrost(string targetName)
        {
            // Same as SetDefrostStatus, but from register 228.
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txtTarget != null)
            {
                int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int loc = Util.CalAddress.mGetConverterAddressPos(228);
                byte bitField = packet[loc + 1];
                byte bitFlag = ExtractBits(bitField, 1, tabIndex);
                txtTarget.Text = bitFlag == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Reads the unit's count register unsigned. Callers treat it as the number of schedule
        /// slots in use, from 0 to 9.
        /// </summary>
        private ushort GetDefrostOpCount(int index)
        {
            int address = defrostOpCount[index];
            return (ushort)GetUnsignedIntValue(address);
        }

        /// <summary>
        /// A TabControl with nothing selected reports -1; mapping that to 0 keeps the per-unit
        /// table lookups inside their first row.
        /// </summary>
        private int GetCurrentTabIndex(TabControl tab)
        {
            int index = tab.SelectedIndex;
            if (index == -1) index = 0;

            return index;
        }

        /// <summary>
        /// Returns the first TextBlock named txtName inside the tab control, or null. A TabControl
        /// places only the selected tab's content in its visual tree, so the search finds the copy
        /// on the visible tab.
        /// </summary>
        private TextBlock GetVisualTextBlock(TabControl parents, string txtName)
        {
            var txtTarget = this.FindVisualChildren<TextBlock>(parents).FirstOrDefault(x => x.Name.Equals(txtName));
            return txtTarget;
        }

        /// <summary>
        /// Refuses users with NORMAL authority, and also refuses while the controller is running
        /// when bUncontrollableOnPower is set. Otherwise it hands the list choice to
        /// XProtocolManager with Callback, so the resulting setup arguments land in SetupArgs.
        /// Returns that call's result, or false when refused.
        /// </summary>
        private bool SetupControllerListValue2(string itemName, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }
            else
            {
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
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
        }

        /// <summary>
        /// Like SetupControllerListValue2 but for a numeric value with range limits and without the
        /// running check; Callback again records the result in SetupArgs.
        /// </summary>
        private bool SetupControllerValue3(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }
            else
            {
                return XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, Callback);
            }
        }

        /// <summary>
        /// Holds the ControllerSetupArgs from the most recent Callback. PostProcess reads it and
        /// does nothing while it is null.
        /// </summary>
        public ControllerSetupArgs SetupArgs { get; set; }

        private void Callback(object sender, ControllerSetupArgs e)
        {
            SetupArgs = e;
        }

        /// <summary>
        /// Copies the last recorded setup value to every address in map except the one at position
        /// index. Each successful write is logged with the changed-item text. SetupArgs is not
        /// cleared, so a second call repeats the same value.
        /// </summary>
        private void PostProcess(int[] map, int index)
        {
            if (SetupArgs == null) return;

            for (int i = 0; i < map.Length; i++)
            {
                if (i == index) continue;
                // Uses the value, unit and multiply recorded by the setup dialog, so the copies
                // are scaled the same way as the first write.
                if (XProtocolManager.Instance().SetValueForController(controller, (ushort)map[i], SetupArgs.Value, SetupArgs.ItemName, SetupArgs.Unit, SetupArgs.Multiply, 0))
                {
                    string log = string.Format("{0} {1} : {2}", SetupArgs.ItemName, Res2Str("changed"), "");
                    InsertControllingData(controller.ConverterID, controller.ID, (ushort)map[i], log);
                }
            }
        }

        /// <summary>
        /// Handles a slot change from the schedule chart. It refuses while the controller runs;
        /// otherwise it unpacks a buffer of at least seven bytes: converter id (two bytes,
        /// BitConverter order), controller id, equipment number, 1-based slot, hour and minute.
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

                converter_id = BitConverter.ToUInt16(buffer, 0);
                controller_id = buffer[2];
                eqpNo = buffer[3];
                count = buffer[4];
                hour = buffer[5];
                minute = buffer[6];

                int index = GetCurrentTabIndex(tabDefrostSetting);
                ushort defrost_op_count = GetDefrostOpCount(index);
                // Only slots from 1 up to the selected tab's defrost count are forwarded; with a
                // count of 3, slots 0 and 4 are dropped without a message.
                if (count > 0 && count <= defrost_op_count)
                {
                    SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
                }
            }
        }

        /// <summary>
        /// Writes one schedule slot, addressed by count as a 1-based slot number, either for the
        /// selected unit or for all four units, depending on register 310. The converter,
        /// controller and equipment ids are not used for addressing here.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    int index = GetCurrentTabIndex(tabDefrostSetting);
                    // The hour goes into the high byte and the minute into the low byte: 6:30
                    // gives 6 * 256 + 30 = 1566.
                    byte[] timeArr = new byte[2];
                    timeArr[1] = (byte)hour;
                    timeArr[0] = (byte)minute;
                    ushort time_value = BitConverter.ToUInt16(timeArr, 0);

                    // The localized text is a format string that receives count, hour and minute
                    // after the unit prefix is put in front of it.
                    string log = string.Format(string.Format("{0}호기", index + 1) + Res2Str("change_defrost_time"), count, hour, minute);
                    var useMultipleDefrost = GetUnsignedIntValue(310);
                    // Register 310 at 0 (individual) writes only the selected unit's slot; any
                    // other value writes the same slot for all four units.
                    if (useMultipleDefrost == 0)
                    {
                        SetValueForController((ushort)defrostSchedule[index, count - 1], time_value, log);
                    }
                    else
                    {
                        for (int no = 0; no < 4; no++)
                        {
                            SetValueForController((ushort)defrostSchedule[no, count - 1], time_value, log);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their stack trace and are not shown to the user.
                Util.Logging.PrintLog("DV_UCDDC4706SV110::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSettingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The address comes from the selected general tab's row. The dialog gets the displayed
            // text as the current value, a multiply of 10 for tenths, and a range of -40 to 40.
            var index = GetCurrentTabIndex(tabGeneralSetting);
            var address = CommandAddressMap[index, (int)Category.SET_TEMPER];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetTemper");
            if(txtTarget != null)
            {
                var comment = string.Format("{0} : -40~40.0℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("set_temp"), txtTarget.Text, "℃", address, 10, comment, -40, 40);
            }
        }

        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as btnSettingTemper_Click, but with the cooling-deviation column and a
            // range of 0.1 to 9.9.
            if (packet == null) return;

            var index = GetCurrentTabIndex(tabGeneralSetting);
            var address = CommandAddressMap[index, (int)Category.SET_COOLING_DEV];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetCoolingdev");
            if (txtTarget != null)
            {
                var comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("cooling_dev"), txtTarget.Text, "℃", address, 10, comment, 0.1, 9.9);
            }
        }

        /// <summary>
        /// Same flow again, for the heating-deviation column with a range of 0.1 to 9.9.
        /// </summary>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            var index = GetCurrentTabIndex(tabGeneralSetting);
            var address = CommandAddressMap[index, (int)Category.SET_HEATING_DEV];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetHeatingdev");
            if (txtTarget != null)
            {
                var comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", index + 1) + Res2Str("heating_dev"), txtTarget.Text, "℃", address, 10, comment, 0.1, 9.9);
            }
        }

        private void btnUnit1UseYn_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            // The Tag encodes address * 10 + bit: 3242 means register 324, bit 2. The bit is
            // toggled through SettingBitValue4, with the change refused while the controller is
            // running.
            int tag = Convert.ToInt32(btn.Tag);
            int addr = tag / 10;
            int digit = tag % 10;

            SettingBitValue4(sender, (ushort)addr, (ushort)(1 << digit), (ushort)(1 << digit), Res2Str("used"), Res2Str("unused"), true, digit + 1);
        }

        private void btnHumiset_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            // The current value is passed as scaled text (a raw 655 becomes "65.5"), and a
            // multiply of 10 turns the entered percent back into tenths.
            int value = GetSignedIntValue(tag);
            string comment = string.Format("{0}:0.1~100", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), (value * 0.1) + string.Empty, "%", (ushort)tag, 10, comment, 0, 100);
        }

        private void btnHumidifidev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            // Same scaling as btnHumiset_Click, with a range of 0.1 to 9.9 percent.
            int value = GetSignedIntValue(tag);
            string comment = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), (value * 0.1) + string.Empty, "%", (ushort)tag, 10, comment, 0.1, 9.9);
        }

        /// <summary>
        /// 제상 종류 설정
        /// </summary>
        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtDefrostType");
            // Same -1 to 0 rule as GetCurrentTabIndex. Values 0, 1 and 2 match how SetDefrostType
            // shows them, and the edit is allowed while the controller runs.
            int index = tabDefrostSetting.SelectedIndex == -1 ? 0 : tabDefrostSetting.SelectedIndex;
            if (txtTarget != null)
            {
                var value = GetUnsignedIntValue(defrostType[index]);
                SetupControllerListValue(string.Format("{0}호기", index + 1) + Res2Str("defrost_type"), value, (ushort)defrostType[index], false, items);
            }
        }

        /// <summary>
        /// 제상 운전 시간 설정
        /// </summary>
        private void btnOperationTime_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            int address = defrostOpTime[tabIndex];
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtOperationTime");
            if (txtTarget != null)
            {
                var comment = string.Format("{0} : 1~600", Res2Str("range"));
                // The raw register value, not the displayed text, is passed as the current value;
                // a multiply of 1 writes the minutes as entered.
                SetupControllerValue(string.Format("{0}호기", tabIndex + 1) + Res2Str("operation_time"), GetUnsignedIntValue(address) + string.Empty, Res2Str("minute"), (ushort)address, 1, comment, 1, 600);
            }
        }

        /// <summary>
        /// 제상 횟수 설정
        /// </summary>
        private void btnDefrostingCount_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            int address = defrostOpCount[tabIndex];
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtDefrostingCount");
            if (txtTarget != null)
            {
                var comment = string.Format("{0} : 1~9", Res2Str("range"));
                // The range of 1 to 9 matches the nine schedule slots each unit has in
                // defrostSchedule.
                SetupControllerValue(string.Format("{0}호기", tabIndex + 1) + Res2Str("defrosting_count"), txtTarget.Text, Res2Str("count"), (ushort)address, 1, comment, 1, 9);
            }
        }

        /// <summary>
        /// 제상 스케줄 설정
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            // A new window is built on each click. While it is stored in defrostScheduleWnd,
            // UpdateUI's queued refresh keeps its clock and slots current, and that refresh can
            // run because ShowDialog keeps the dispatcher pumping.
            defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            string name = string.Format("unit{0}", tabIndex + 1);
            defrostScheduleWnd.scheduleChart.SetControllerName(string.Format("{0} {1}", controller.Name, Res2Str(name)));
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Slot edits made in the chart come back through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            // Cleared after the modal dialog closes, so later packets no longer touch the closed
            // window.
            defrostScheduleWnd = null;
        }

        private void btnDefrostKind_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indivisual"));
            items.Add(1, Res2Str("synchronization"));
            // The two choices match the texts SetDefrostAdvanceSetting shows for register 310, and
            // the edit is allowed while the controller runs.
            SetupControllerListValue(Res2Str("defrost_type"), (ushort)GetUnsignedIntValue(tag), (ushort)tag, false, items);
        }

        private void btnDefrostAirDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);

            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            ushort value = 0;
            // When the text shows unused, 0 is offered as the current value instead of the
            // register value.
            if (!txtDefrostAirDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(tag);
            }
            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), value + string.Empty, Res2Str("sec"), (ushort)tag, 1, comment, 0, 1500);
        }

        private void btnCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            ushort value = 0;
            // Same unused-to-0 rule as the air-blow delay.
            if (!txtCoolingDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(tag);
            }
            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), value + string.Empty, Res2Str("sec"), (ushort)tag, 1, comment, 0, 1500);
        }

        private void btnTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indivisual"));
            items.Add(1, Res2Str("avg"));
            // Passing true makes SetupControllerListValue refuse the change while the controller
            // is running.
            SetupControllerListValue(Res2Str("control_sensor"), (ushort)GetUnsignedIntValue(tag), (ushort)tag, true, items);
        }

        private void btnCp01Sensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Same two-way list as the other on/off settings, also refused while running.
            SetupControllerListValue("CP01 " + Res2Str("sensor"), (ushort)GetUnsignedIntValue(tag), (ushort)tag, true, items);
        }

        private void btnTemperSensor00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            // The Tag is register * 10 + bit, the split SetSensorSetting uses for 3480-3483.
            int addr = tag / 10;
            int digit = tag % 10;

            var childs = FindVisualChildren<TextBlock>(btn);
            if(childs != null && childs.Count() > 2)
            {
                var checkTarget = childs.ElementAt(2);
                int loc = Util.CalAddress.mGetConverterAddressPos(addr);
                byte fieldBit = packet[loc + 1];
                // Requires at least three TextBlocks inside the button, or nothing happens. The
                // bit is toggled with used/unused labels through SettingBitValue3, which reads the
                // current register from controller.recent_data, not from packet.
                SettingBitValue3(sender, (ushort)addr, (ushort)(1 << digit), (ushort)(1 << digit), Res2Str("used"), Res2Str("unused"), true);
            }            
        }

        private void btnCP01TemperCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            // Signed tenths are offered as text (a raw -15 becomes -1.5), with a range of -9.9 to
            // 9.9 and a multiply of 10.
            int value = GetSignedIntValue(tag);
            SetupControllerValue("CP01 " + Res2Str("temper_cal"), value * 0.1 + string.Empty, "℃", (ushort)tag, 10, comment, -9.9, 9.9, true);
        }

        private void btnCP01HumiCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int value = GetSignedIntValue(tag);
            // Same scaling and range as the CP01 temperature calibration, with a percent unit.
            SetupControllerValue("CP01 " + Res2Str("humi_cal"), value * 0.1 + string.Empty, "%", (ushort)tag, 10, comment, -9.9, 9.9, true);
        }

        private void btnTemperCal00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int value = GetSignedIntValue(tag);
            // Same signed-tenths calibration flow, for the Tag's own register in ℃.
            SetupControllerValue(Res2Str("temper_cal"), value * 0.1 + string.Empty, "℃", (ushort)tag, 10, comment, -9.9, 9.9, true);
        }

        private void btnAOType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));
            // Only tags 377 and 378 open a dialog; any other tag does nothing.
            if (tag == 377)
            {
                SetupControllerListValue(Res2Str("ao1_type"), (ushort)GetUnsignedIntValue(tag), (ushort)tag, true, items);
            }
            else if (tag == 378)
            {
                SetupControllerListValue(Res2Str("ao2_type"), (ushort)GetUnsignedIntValue(tag), (ushort)tag, true, items);
            }
        }

        private void btnAOCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:-10~10", Res2Str("range"));
            int value = GetSignedIntValue(tag);
            // Whole percent, multiply 1, range -10 to 10; only tags 379 and 380 are handled.
            if (tag == 379)
            {
                SetupControllerValue(Res2Str("ao1_output_cal"), value + string.Empty, "%", (ushort)tag, 1, comment, -10, 10, true);
            }
            else if (tag == 380)
            {
                SetupControllerValue(Res2Str("ao2_output_cal"), value + string.Empty, "%", (ushort)tag, 1, comment, -10, 10, true);
            }
        }

        private void btnAODirection_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            int loc = Util.CalAddress.mGetConverterAddressPos(381);
            byte bitField = packet[loc + 1];
            // Here the Tag is used directly as the bit number of register 381, and a set bit is
            // labeled reverse.
            SettingBitValue3(sender, 381, (ushort)(1 << tag), (ushort)(1 << tag), Res2Str("reverse"), Res2Str("direct"), true);
        }

        private void btnAOAcc_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~20", Res2Str("range"));
            ushort value = (ushort)GetUnsignedIntValue(tag);
            // Raw tenths are offered scaled (15 becomes 1.5), with a range of 0 to 20 seconds and
            // a multiply of 10.
            if (tag == 382)
            {
                SetupControllerValue(Res2Str("ao1_acc"), (value * 0.1) + string.Empty, Res2Str("sec"), (ushort)tag, 10, comment, 0, 20, true);
            }
            else if (tag == 383)
            {
                SetupControllerValue(Res2Str("ao2_acc"), (value * 0.1) + string.Empty, Res2Str("sec"), (ushort)tag, 10, comment, 0, 20, true);
            }
        }

        private void btnAOLower_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~100", Res2Str("range"));
            ushort value = (ushort)GetUnsignedIntValue(tag);
            // Whole percent 0-100 with a multiply of 1; only tags 384 and 385 are handled.
            if (tag == 384)
            {
                SetupControllerValue(Res2Str("ao1_output_lower"), value + string.Empty, "%", (ushort)tag, 1, comment, 0, 100, true);
            }
            else if(tag == 385)
            {
                SetupControllerValue(Res2Str("ao2_output_lower"), value + string.Empty, "%", (ushort)tag, 1, comment, 0, 100, true);
            }
        }

        private void btnAOUpper_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment = string.Format("{0}:0~100", Res2Str("range"));
            ushort value = (ushort)GetUnsignedIntValue(tag);
            // Same as the lower limits, for tags 386 and 387.
            if (tag == 386)
            {
                SetupControllerValue(Res2Str("ao1_output_upper"), value + string.Empty, "%", (ushort)tag, 1, comment, 0, 100, true);
            }
            else if(tag == 387)
            {
                SetupControllerValue(Res2Str("ao2_output_upper"), value + string.Empty, "%", (ushort)tag, 1, comment, 0, 100, true);
            }
        }

        private void btnDISensing_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;
            
            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            // 344 is edited in whole seconds from 0 to 250. Registers 327-338 use tenths with 0 to
            // 1800 for one ProtocolKey, and every other tag uses tenths with 0 to 600. In each
            // case, 0 is the unused choice, checked against controller.recent_data at tag - 200.
            if (tag == 344)
            {
                string comment = string.Format("{0}:0~250", Res2Str("range"));
                ushort value = (ushort)GetUnsignedIntValue(tag);
                SetupControllerValue_SingleMatchedValue(Res2Str("input_sensing_time"), value + string.Empty, Res2Str("sec"), (ushort)tag, 1, comment, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[tag - 200] == 0);
            }
            else if (this.controller.ProtocolKey == "UCDDC4704SV115001" && tag >= 327 && tag <= 338)
            {
                string comment = string.Format("{0}:0~1800", Res2Str("range"));
                ushort value = (ushort)GetUnsignedIntValue(tag);
                SetupControllerValue_SingleMatchedValue(Res2Str("input_sensing_time"), (value * 0.1) + string.Empty, Res2Str("sec"), (ushort)tag, 10, comment, 0, 1800, true, 0, Res2Str("unused"), controller.recent_data[tag - 200] == 0);
            }
            else
            {
                string comment = string.Format("{0}:0~600", Res2Str("range"));
                ushort value = (ushort)GetUnsignedIntValue(tag);
                SetupControllerValue_SingleMatchedValue(Res2Str("input_sensing_time"), (value * 0.1) + string.Empty, Res2Str("sec"), (ushort)tag, 10, comment, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[tag - 200] == 0);
            }
        }
        
        private void btnParameter_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string itemname = "";
            string comment;
            ushort value;
            switch (tag)
            {
                case 314:  //복전 설정: 운전 지연시간
                case 315:  //정지 지연시간
                case 316:  //운전 지연시간
                    // Picks the resource key for the item name; all three share a 0-600 second
                    // range with a multiply of 1.
                    switch (tag)
                    {
                        case 314: itemname = "outage_recovery";  break;
                        case 315: itemname = "stop_delay";  break;
                        case 316: itemname = "run_delay";  break;
                    }

                    comment = string.Format("{0}:0~600", Res2Str("range"));
                    value = (ushort)GetUnsignedIntValue(tag);
                    SetupControllerValue(Res2Str(itemname), value + string.Empty, Res2Str("sec"), (ushort)tag, 1, comment, 0, 600, true);
                    break;

                case 317:  //送風 종류
                case 318:  //加熱 운전
                    // Both are two-way list choices, refused while the controller is running.
                    itemname = tag == 317 ? "airblow_type" : "heating_run";                    
                    ListValueItems items = new ListValueItems();
                    if (tag == 317)
                    {
                        items.Add(0, Res2Str("always"));
                        items.Add(1, Res2Str("interlock2"));
                        SetupControllerListValue(Res2Str("airblow_type"), (ushort)GetUnsignedIntValue(tag), (ushort)tag, true, items);
                    }
                    else
                    {
                        items.Add(0, Res2Str("unused"));
                        items.Add(1, Res2Str("used"));
                        SetupControllerListValue(Res2Str("heating_run"), (ushort)GetUnsignedIntValue(tag), (ushort)tag, true, items);
                    }
                    break;

                case 319:  //制御温度
                case 320:  //制御温度
                    itemname = tag == 319 ? "control_temp_record_lower_limit" : "control_temp_record_upper_limit";
               
                    comment = string.Format("{0}:-40~40", Res2Str("range"));
                    // The value is read signed, stored in a ushort, then cast back to short before
                    // scaling, which restores the sign: raw -250 becomes 65286, then -250, then
                    // -25.
                    value = (ushort)GetSignedIntValue(tag);
                    SetupControllerValue(Res2Str(itemname), ((short)value * 0.1) + string.Empty, "℃", (ushort)tag, 10, comment, -40, 40, true);
                    break;

                case 321:  //制御湿度
                case 322:  //制御湿度
                    itemname = tag == 321 ? "control_humi_record_lower_limit" : "control_humi_record_upper_limit";
                    
                    comment = string.Format("{0}:0~100", Res2Str("range"));
                    // Read unsigned and scaled by 0.1, with a range of 0 to 100 percent.
                    value = (ushort)GetUnsignedIntValue(tag);
                    SetupControllerValue(Res2Str(itemname), (value * 0.1) + string.Empty, "%", (ushort)tag, 10, comment, 0, 100, true);
                    break;

                case 388:  //펌프다운시간
                case 389:  //콤프지연시간
                    itemname = tag == 388 ? "pumpdown" : "comp_delay";

                    comment = string.Format("{0}:0~600", Res2Str("range"));
                    value = (ushort)GetUnsignedIntValue(tag);
                    // Whole seconds 0-600, with the same fixed unit literal SetParametersSetting
                    // shows.
                    SetupControllerValue(Res2Str(itemname), value + string.Empty, "초", (ushort)tag, 1, comment, 0, 600, true);
                    break;
            }
        }

        private void btnAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            string comment;
            ushort value;
            switch (tag)
            {
                case 345:  //警報温度 下限
                case 346:  //警報温度 上限
                    comment = string.Format("{0}:-40.0~40.0℃", Res2Str("range"));
                    value = (ushort)GetSignedIntValue(tag);
                    string itemname = tag == 345 ? "alarm_low_temper" : "alarm_high_temper";
                    // -401 marks an unused limit. The offered current value is a fixed unused text
                    // when recent_data holds -401, otherwise recent_data scaled to ℃. -401 is also
                    // passed as the value the dialog writes for unused.
                    SetupControllerValue_SingleMatchedValue(Res2Str(itemname), controller.recent_data[tag - 200] == -401 ? "사용안함" : (controller.recent_data[tag - 200]* 0.1) + "℃", "℃", (ushort)tag, 10, comment, -40, 40, true, -401, Res2Str("unused"), controller.recent_data[tag - 200] == -401);
                    break;
                case 347:  //吸引圧力変動数
                    comment = string.Format("{0}:0~60", Res2Str("range"));
                    value = (ushort)GetSignedIntValue(tag);
                    // The lp_unstable count is a whole number from 0 to 60.
                    SetupControllerValue(Res2Str("lp_unstable"), value + string.Empty, Res2Str("count"), (ushort)tag, 1, comment, 0, 60, true);
                    break;
            }
        }

        /// <summary>
        /// 전원 설정
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            // recent_data is indexed by address minus 200, so index 47 is register 247, the
            // register UpdateUI reads for the power image.
            SetupChangePowerValue(247, (ushort)controller.recent_data[47], 1);
        }

        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            // The toggle's Tag must be a Description. Its Tag is matched against the
            // Description.Tag values set in Init to find the series to show.
            var btn = sender as System.Windows.Controls.Primitives.ToggleButton;
            Description desc = btn.Tag as Description;
            LineGraph lineGraph = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (lineGraph != null)
            {
                lineGraph.Visibility = Visibility.Visible;
            }
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            var btn = sender as System.Windows.Controls.Primitives.ToggleButton;
            Description desc = btn.Tag as Description;
            LineGraph lineGraph = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (lineGraph != null)
            {
                // Hidden rather than Collapsed; the series keeps receiving points while it is
                // hidden.
                lineGraph.Visibility = Visibility.Hidden;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int addr = Convert.ToInt32(btn.Tag);
            // Toggles bit tabIndex of the register named by the button's Tag (tab 2 gives mask
            // 0x0004), with ON/OFF labels. This is the bit-per-tab layout that SetDefrostStatus
            // and SetForceDefrost read.
            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            SettingBitValue4(sender, (ushort)addr, (ushort)(1 << tabIndex), (ushort)(1 << tabIndex), "ON", "OFF", tabIndex + 1);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int addr = Convert.ToInt32(btn.Tag);
            // Same toggle as Button_Click, for a second button carrying its own register Tag.
            int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
            SettingBitValue4(sender, (ushort)addr, (ushort)(1 << tabIndex), (ushort)(1 << tabIndex), "ON", "OFF", tabIndex + 1);
        }

        /// <summary>
        /// Checks the user's authority first, then that a controller is attached, then, when
        /// bUncontrollableOnPower is true, that the controller is not running. Only after that does
        /// XProtocolManager open the value dialog; each refusal just shows a message.
        /// </summary>
        protected void SetupControllerValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    }
                    else
                    {
                        XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
                    }
                }
                else
                {
                    XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
                }
            }
        }

        /// <summary>
        /// Toggles one bit of a register after asking the user. Authority, controller and running
        /// checks come first, then the item name is taken from the button content. The new register
        /// value is written through SetValueForController.
        /// </summary>
        protected void SettingBitValue3(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                // recent_data is indexed from address 200, so register 325 is index 125. The
                // previous state is true when any bit of bit is set there.
                int addr = address - 200;
                bool bPreValue = ((controller.recent_data[addr] & bit) > 0);
                Button btn = sender as Button;
                if (btn == null) return;
                // The button content must be a StackPanel with at least two children. Its first
                // TextBlock supplies the item name used in the prompt and the log, with colons
                // removed.
                StackPanel content = btn.Content as StackPanel;
                if (content == null) return;
                if (content.Children.Count < 2) return;
                TextBlock itemNameTxtBlock = content.Children[0] as TextBlock;
                TextBlock itemBitTxtBlock = content.Children[content.Children.Count - 1] as TextBlock;
                if (itemNameTxtBlock == null || itemBitTxtBlock == null) return;

                string logName = itemNameTxtBlock.Text.Replace(":", "");
                MessageBoxResult result;

                // The prompt names the value the bit will change to, not the current one.
                if (bPreValue)
                    result = MessageBox.Show(string.Format("{0} {1} : {2}", logName, Res2Str("changed"), off_value), logName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(string.Format("{0} {1} : {2}", logName, Res2Str("changed"), on_value), logName, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No) return;

                bPreValue = !bPreValue;

                // Starts from the controller's last known register so only this bit changes.
                // Clearing uses 0xffff - bit: 0x0035 with bit 0x0010 becomes 0x0025.
                ushort curAddrValue = (ushort)controller.recent_data[addr];
                if (bPreValue)
                    curAddrValue |= bit;
                else
                    curAddrValue &= (ushort)(0xffff - bit);

                string logMessage = string.Format("{0} {1} : {2}", logName, Res2Str("changed"), bPreValue ? on_value : off_value);
                // The whole register is written. On failure, XProtocolManager's DisplayErrMsg text
                // is shown.
                if (SetValueForController(address, curAddrValue, logMessage))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }

        }

        /// <summary>
        /// Same as SettingBitValue3, except that the item name comes from the StackPanel's Tag,
        /// which must be set, instead of from its first TextBlock.
        /// </summary>
        protected void SettingBitValue4(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower, int unitnum)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                    {
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                int addr = address - 200;
                bool bPreValue = ((controller.recent_data[addr] & bit) > 0);
                Button btn = sender as Button;
                if (btn == null) return;
                StackPanel content = btn.Content as StackPanel;
                if (content == null) return;
                if (content.Children.Count < 2) return;
                TextBlock itemNameTxtBlock = content.Children[0] as TextBlock;
                TextBlock itemBitTxtBlock = content.Children[content.Children.Count - 1] as TextBlock;
                if (itemNameTxtBlock == null || itemBitTxtBlock == null) return;

                string logName = content.Tag.ToString().Replace(":", "");
                MessageBoxResult result;

                if (bPreValue)
                    result = MessageBox.Show(string.Format("{0} {1} : {2}", logName, Res2Str("changed"), off_value), logName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(string.Format("{0} {1} : {2}", logName, Res2Str("changed"), on_value), logName, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No) return;

                bPreValue = !bPreValue;

                ushort curAddrValue = (ushort)controller.recent_data[addr];
                if (bPreValue)
                    curAddrValue |= bit;
                else
                    curAddrValue &= (ushort)(0xffff - bit);

                string logMessage = string.Format("{0} {1} : {2}", logName, Res2Str("changed"), bPreValue ? on_value : off_value);
                if (SetValueForController(address, curAddrValue, logMessage))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }

        }

        private void btnDICPCoolerFan1_Click(object sender, RoutedEventArgs e)
        {
            // Each DI button toggles one bit of register 325, with N.C as the set state, the same
            // bits UpdateUI shows. The four cooler fans use masks 1-8, the low byte's bits 0-3.
            ushort addr = 325;
            ushort bit = 1;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPCoolerFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 2;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPCoolerFan3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 4;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPCoolerFan4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 8;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPCDU1_Click(object sender, RoutedEventArgs e)
        {
            // The CDU inputs use masks 16-128, bits 4-7 of the low byte.
            ushort addr = 325;
            ushort bit = 16;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPCDU2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 32;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPCDU3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 64;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPCDU4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 128;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            // Masks 256-2048 are register bits 8-11, i.e. bits 0-3 of packet[loc], which UpdateUI
            // shows for LP1-LP4.
            ushort bit = 256;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 512;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPLP3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 1024;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPLP4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 2048;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPDEF1_Click(object sender, RoutedEventArgs e)
        {
            // Masks 4096-32768 are register bits 12-15, the high byte's bits 4-7, shown for
            // DEF1-DEF4.
            ushort addr = 325;
            ushort bit = 4096;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPDEF2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 8192;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPDEF3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 16384;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPDEF4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            ushort bit = 32768;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        private void btnDICPRemote_Click(object sender, RoutedEventArgs e)
        {
            // Register 326 bit 1 (mask 2), the bit UpdateUI shows as the remote input.
            ushort addr = 326;
            ushort bit = 2;
            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }
    }
}
