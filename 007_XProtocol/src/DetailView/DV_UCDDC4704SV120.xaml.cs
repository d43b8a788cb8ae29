/*
 * Shows and edits the live state of one controller that drives up to four cooling units, reading
 * its values from the latest received register packet. UpdateUI stores the packet and refreshes
 * several things: the power image, the unit diagram, the tabbed setting panels, the status LEDs,
 * the DI contact labels and eight series of a time-windowed realtime chart. Many panels find their
 * TextBlocks and Images by walking the visual tree and treat each element's numeric Tag as a
 * register address, sometimes with a bit index folded into the last one or two digits. Click
 * handlers first check user authority and, for some items, that the controller is stopped. They
 * then send new values through XProtocolManager or flip single bits of the last known register
 * word.
 */
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Util;

using XProtocol.SetupWindows;
using System.Windows.Media;
using XControls;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Threading;
using Common;
using XLanguage;
using System.Linq;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC4704SV120.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC4704SV120 : BaseDetailView
    {
        /// <summary>
        /// Designer-only constructor: no controller is attached and Init is not run, so the graph
        /// collections stay null and UpdateUI returns at its controller check before touching them.
        /// </summary>
        public DV_UCDDC4704SV120()
        {
            InitializeComponent();
        }

        #region Field, Constructor
        /// <summary>
        /// Working constructor: shows the controller name, keeps the controller that UpdateUI and
        /// every setting handler depend on, and builds the realtime chart series through Init.
        /// </summary>
        public DV_UCDDC4704SV120(Common.Controller controller, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            this.controller = controller;

            Init();
        }

        /// <summary>
        /// Unit diagram picked again on every UpdateUI, from the cooler controls named "indi" and
        /// "avg" under bodyContent, depending on register 357; stays null when neither is found.
        /// </summary>
        Facilities.UnitCooler_6Step_Base UnitCooler = null;

        /// <summary>
        /// Defrost schedule dialog, non-null only while btnSetupDefrostSchedule_Click has it open;
        /// that is also the only time UpdateUI pushes the current time and defrost slots into it.
        /// </summary>
        XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;
        #endregion

        #region Method
        /// <summary>
        /// The eight chart lines, searched by Description.Tag when a legend toggle button is
        /// checked or unchecked.
        /// </summary>
        List<LineGraph> SeriesCollection = new List<LineGraph>();

        /// <summary>
        /// 실시간 그래프의 영역 초기화 및 속성을 정의합니다.
        /// </summary>
        void Init()
        {
            realtimePlotter.NewLegendVisible = false;

            NewLegendItem legendItem = new NewLegendItem();
            // Colors are indexed by the same numbers later written into each graph's
            // Description.Tag, so color[k] belongs to the series tagged "k".
            var color = new Color[10];
            color[0] = Color.FromRgb(172, 113, 71);
            color[1] = Color.FromRgb(168, 82, 62);
            color[2] = Color.FromRgb(219, 100, 82);
            color[3] = Color.FromRgb(80, 63, 0);
            color[6] = Color.FromRgb(0, 118, 74);
            color[7] = Color.FromRgb(0, 85, 91);
            color[8] = Color.FromRgb(0, 149, 159);
            color[9] = Color.FromRgb(51, 116, 186);

            // One point collection per plotted series; UpdateRealtimeGraphCall appends to and
            // trims these on the chart's dispatcher.
            rtgraph_temper1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper2 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper3 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper4 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_SettingHumi = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_CurrHumi = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_temperAvg = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_Currtemper = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();

            // Each AddLineGraph call pairs one collection with a color, a line thickness of 2 and
            // a localized legend name built from resource keys.
            LineGraph GRAPH1 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper1), color[0], 2, string.Format("{0}{1}", Res2Str("unit1"), Res2Str("temper")));
            LineGraph GRAPH2 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper2), color[1], 2, string.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")));
            LineGraph GRAPH3 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper3), color[2], 2, string.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")));
            LineGraph GRAPH4 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper4), color[3], 2, string.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")));
            LineGraph GRAPH5 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_SettingHumi), color[6], 2, string.Format("{0}", Res2Str("set_humi")));
            LineGraph GRAPH6 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_CurrHumi), color[7], 2, string.Format("{0}", Res2Str("current_humi")));
            LineGraph GRAPH7 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temperAvg), color[8], 2, string.Format("{0}", Res2Str("avg_temp2")));
            LineGraph GRAPH8 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_Currtemper), color[9], 2, string.Format("{0}", Res2Str("current_temp")));

            // Tags are strings. ToggleButton_Checked and ToggleButton_Unchecked compare them with
            // Equals against the Tag of the Description held by the button, so a button's
            // Description must carry one of these exact strings or the lookup finds nothing.
            GRAPH1.Description.Tag = "0";
            GRAPH2.Description.Tag = "1";
            GRAPH3.Description.Tag = "2";
            GRAPH4.Description.Tag = "3";
            GRAPH5.Description.Tag = "6";
            GRAPH6.Description.Tag = "7";
            GRAPH7.Description.Tag = "8";
            GRAPH8.Description.Tag = "9";

            // The tags are all different, so each FirstOrDefault lookup in the toggle handlers can
            // match at most one line.
            SeriesCollection.Add(GRAPH1);
            SeriesCollection.Add(GRAPH2);
            SeriesCollection.Add(GRAPH3);
            SeriesCollection.Add(GRAPH4);
            SeriesCollection.Add(GRAPH5);
            SeriesCollection.Add(GRAPH6);
            SeriesCollection.Add(GRAPH7);
            SeriesCollection.Add(GRAPH8);
        }

        public override void InitializeUI()
        {
            // Shows the power image with a value of 0 before any packet arrives; UpdateUI later
            // calls the same method with the packet's power byte and 1.
            SetImagePowerButton(imgPower, 0, 0);
        }

        // 실시간 그래프 데이터 소스를 생성합니다.
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The returned source is handed straight to realtimePlotter.AddLineGraph in Init, one
            // per series.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X축은 DateTime 기반 (수집 시간)
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));

            // Y축은 실시간 수집 값
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// 매개변수로 받은 실시간 수집 값을 사용해 실시간 그래프를 업데이트 합니다.
        /// 3분(타입에 따라 달라짐) 이전에 저장된 내역은 삭제합니다.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4,
            double value7, double value8, double value9, double value10)
        {
            // Queues the work on the plotter's dispatcher instead of running it here, so the
            // collections feeding the chart are only changed on the UI thread; the eight values
            // travel as delegate arguments in parameter order.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value7, value8, value9, value10);
        }

        /// <summary>
        /// UpdateRealtimeGraph(.)에서 호출하는 콜백 메소드입니다.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4,
            double value7, double value8, double value9, double value10)
        {
            // Read once, so all eight new points share the same timestamp and line up on the X
            // axis.
            DateTime timeCurr = DateTime.Now;
            try
            {
                // Drops points from the front while the oldest is older than RealtimeGraphWidth
                // times 60 seconds, so the width is treated as minutes. Points are appended with
                // the current time, so once the head is young enough the rest are too. Example:
                // with a width of 3 the limit is 180 s; a head point 181 s old is removed, and one
                // 179 s old stops the loop.
                while (true)
                {
                    if (rtgraph_temper1.Count > 0)
                    {
                        var ry = rtgraph_temper1[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_temper2.Count > 0)
                    {
                        var ry = rtgraph_temper2[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_temper3.Count > 0)
                    {
                        var ry = rtgraph_temper3[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_temper4.Count > 0)
                    {
                        var ry = rtgraph_temper4[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temper4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // The humidity and average/current temperature series use the same window as the
                // unit temperatures, so every plotted series covers the same time span.
                while (true)
                {
                    if (rtgraph_SettingHumi.Count > 0)
                    {
                        var ry = rtgraph_SettingHumi[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_SettingHumi.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_CurrHumi.Count > 0)
                    {
                        var ry = rtgraph_CurrHumi[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_CurrHumi.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_temperAvg.Count > 0)
                    {
                        var ry = rtgraph_temperAvg[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_temperAvg.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_Currtemper.Count > 0)
                    {
                        var ry = rtgraph_Currtemper[0];
                        if ((DateTime.Now - ry.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_Currtemper.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // New points are added only after all trimming; an exception anywhere in the try
                // block is caught here, and this sample stops without reaching the caller.
                rtgraph_temper1.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value1 });
                rtgraph_temper2.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value2 });
                rtgraph_temper3.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value3 });
                rtgraph_temper4.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value4 });
                rtgraph_SettingHumi.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value7 });
                rtgraph_CurrHumi.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value8 });
                rtgraph_temperAvg.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value9 });
                rtgraph_Currtemper.Add(new RealtimeGraphItem() { Date = timeCurr, Rate = value10 });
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
        /// Point buffers for the chart; those created in Init are trimmed to the RealtimeGraphWidth
        /// window and get one new point per UpdateUI.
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
        /// UI갱신을 위해 최근 수신 패킷을 보관하고 있음.
        /// </summary>
        private byte[] packet = null;

        /// <summary>
        /// Six flags taken from bits 0–5 of packet[pos + 1] for register 324 and rebuilt on each
        /// UpdateUI; index i stands for unit i + 1.
        /// </summary>
        private List<bool> useYn = new List<bool>(); // equip_use_yn

        /// <summary>
        /// Twelve 0/1 values from register 325: eight bits of packet[pos + 1] first, then four bits
        /// of packet[pos].
        /// </summary>
        private List<Byte> diNcNo = new List<Byte>(); // DI N.C, N.O

        /// <summary>
        /// GET할 주소와 타입 설정을 위한 주소를 2차원 배열에 저장함.
        /// </summary>
        private ushort[,] CommandAddressMap = new ushort[,] {
            { 248, 249, 250 }, // unit1
            { 263, 264, 265 }, // unit2
            { 278, 279, 280 }, // unit3 
            { 293, 294, 295 }  // unit4
        };

        /// <summary>
        /// GET 주소와 표기를 위한 주소를 2차원 배열에 저장함.
        /// GET 주소 -> 온도 정보, 표기 주소 -> (실내기, 전소, 실외기)
        /// </summary>
        private int[,] temperInfo = new int[,] {
            { 211, 248 }, // 실내온도 unit1, 설정온도 unit1
            { 212, 263 }, // 실내온도 unit2, 설정온도 unit2
            { 213, 278 }, // 실내온도 unit3, 설정온도 unit3
            { 214, 293 }  // 실내온도 unit4, 설정온도 unit4
        };

        /// <summary>
        /// 제어상태 값 주소를 배열에 저장함.
        /// </summary>
        private int[] stateInfo = new int[] {
            229, 230, 231, 232
        };

        /// <summary>
        /// 제상설정 데이터 주소를 배열에 저장함.
        /// </summary>
        private int[] defrostType = new int[] {
            251, 266, 281, 296
        };
        /// <summary>
        /// Per-unit register of the defrost operation time, shown in minutes and indexed by the
        /// defrost tab index.
        /// </summary>
        private int[] defrostOpTime = new int[] {
            252, 267, 282, 297
        };
        /// <summary>
        /// Per-unit register holding how many defrost slots are in use; btnDefrostingCount_Click
        /// accepts 1–9 for it.
        /// </summary>
        private int[] defrostOpCount = new int[] {
            253, 268, 283, 298
        };
        /// <summary>
        /// Nine defrost time slots per unit: the row is the defrost tab index and the column is the
        /// slot number minus 1. Each register holds the hour in its high byte and the minute in its
        /// low byte, as written by SetDefrostTimeForDWController.
        /// </summary>
        private int[,] defrostSchedule = new int[,] {
            { 254, 255, 256, 257, 258, 259, 260, 261, 262 }, // unit1
            { 269, 270, 271, 272, 273, 274, 275, 276, 277 }, // unit2
            { 284, 285, 286, 287, 288, 289, 290, 291, 292 }, // unit3
            { 299, 300, 301, 302, 303, 304, 305, 306, 307 }  // unit4
        };

        /// <summary>
        /// Detail View 갱신을 위해, controller의 packet 값을 읽어들임.
        /// </summary>
        /// <param name="packet">상위로부터 수신된 데이터</param>
        public override void UpdateUI(byte[] packet)
        {
            // A missing or empty packet, or a view with no controller, leaves the screen unchanged
            // and keeps the previously stored packet for the click handlers.
            if (packet == null)
                return;

            if (packet.Length == 0)
                return;

            if (controller == null)
                return;

            // Stored first because every Get…Value helper and every click handler reads this field
            // rather than a parameter.
            this.packet = packet;

            // Power state is the byte at pos + 1 of register 247, the same register
            // imgPower_MouseUp writes.
            int addr = Util.CalAddress.mGetConverterAddressPos(247);
            byte bPower = packet[addr + 1];
            SetImagePowerButton(imgPower, bPower, 1);

            // Both lists are rebuilt from the new packet before the queued block below reads
            // useYn.
            this.useYn = GetEquipUseYn();

            this.diNcNo = GetDI1Setting();

            //6_Step of AHU UI init
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                #region 운전모드, 자동/수동운전에 따른 6_Step of AHU UI Show/Hide
                // The rest of the refresh is queued on the view's dispatcher. Register 357 chooses
                // the diagram: 0 picks the one named "indi", any other value the one named "avg".
                // The raw value is also copied into brMode.Tag.
                int val = GetUnsignedIntValue(357);

                brMode.Tag = string.Format("{0}", val);

                if (val == 0) // indi
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("indivisual"));
                    UnitCooler = FindVisualChildren<Facilities.UnitCooler_6Step_Base>(bodyContent).
                        FirstOrDefault(x => x.Name.Equals("indi"));
                }
                else // avg
                {
                    txtSetupTemper.Text = string.Format("{0}", Res2Str("avg"));
                    UnitCooler = FindVisualChildren<Facilities.UnitCooler_6Step_Base>(bodyContent).
                        FirstOrDefault(x => x.Name.Equals("avg"));
                }

                // Without a matching diagram the whole queued block ends here, so none of the
                // setting panels below it are refreshed either.
                if (UnitCooler == null)
                    return;

                // Names six unit slots, although only units 1–4 get data in the loop below.
                for (int i = 0; i < 6; i++)
                {
                    UnitCooler.SetUnitName(i, Res2Str("unit" + (i + 1))); // default사용 X
                }
                // Signed tenths: a raw 235 shows as 23.5℃ and a raw -50 as -5.0℃; the humidity
                // lines use the same scaling with a % sign.
                txtTemperAll.Text = string.Format("{0:F1}℃", (GetSignedIntValue(224) * 0.1));
                txtCurrTemper.Text = string.Format("{0:F1}℃", (GetSignedIntValue(225) * 0.1));
                txtCurrentHumidity.Text = string.Format("{0:F1}%", (GetSignedIntValue(226) * 0.1));
                txtSettingHumidity.Text = string.Format("{0:F1}%", (GetSignedIntValue(308) * 0.1));

                // Bounded by both the six use flags and the four rows of temperInfo, so only units
                // 1–4 are updated.
                for (int i = 0; i < useYn.Count && i < temperInfo.GetLength(0); i++)
                {
                    // SetUseYn is only called when the flag differs from what the diagram
                    // currently shows.
                    if (useYn[i] != UnitCooler.IsUnitEnabled(i)) // 유닛 사용 설정 노출 여부
                    {
                        UnitCooler.SetUseYn(i, useYn[i]);
                    }
                    if (useYn[i])
                    {
                        // temperInfo column 0 is the current temperature register and column 1 the
                        // set temperature register of unit i.
                        UnitCooler.SetCurrentTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 0]));
                        UnitCooler.SetSettingTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 1]));
                        // Control state comes from registers 229–232 in stateInfo, one per unit.
                        int stateVal = GetUnsignedIntValue(stateInfo[i]);
                        UnitCooler.SetControlState(i, stateVal);

                        // Register 207 packs one run bit per unit at bits 0, 4, 8 and 12. Example:
                        // 0x0110 sets bits 4 and 8, so units 2 and 3 show running and units 1 and
                        // 4 stopped.
                        int tmpVal = GetUnsignedIntValue(207);
                        ushort runYn = 0;
                        switch (i)
                        {
                            case 0: //unit1
                                runYn = ExtractBits((ushort)tmpVal, 1, 0);
                                break;
                            case 1: //unit2
                                runYn = ExtractBits((ushort)tmpVal, 1, 4);
                                break;
                            case 2: //unit3
                                runYn = ExtractBits((ushort)tmpVal, 1, 8);
                                break;
                            case 3: //unit4
                                runYn = ExtractBits((ushort)tmpVal, 1, 12);
                                break;
                        }
                        if (runYn == 0)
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
                        // A disabled unit is shown stopped with control state -1, whatever its run
                        // bit says.
                        UnitCooler.Run(i, false);
                        UnitCooler.SetControlState(i, -1); //사용안함
                    }
                }
                #endregion

                #region 일반설정
                //운전설정
                SetGeneralSetting();

                //온도설정
                SetGeneralSettingValue("txtSetTemper", Category.SET_TEMPER);

                //냉방불감대
                SetGeneralSettingValue("txtSetCoolingdev", Category.SET_COOLING_DEV);

                //난방불감대
                SetGeneralSettingValue("txtSetHeatingdev", Category.SET_HEATING_DEV);

                #endregion
                #region 제상설정
                //제상종류
                SetDefrostType("txtDefrostType");

                //제상운전시간
                SetDefrostOperationTime("txtOperationTime");

                //제상횟수
                SetDefrostOperationCount("txtDefrostingCount");

                //제상상태
                SetDefrostStatus("txtDefrostStatus");

                //강제제상
                SetForceDefrost("txtForceDefrost");

                //제상설정 ScheduleChart
                if (defrostScheduleWnd != null)
                {
                    // The schedule dialog follows the currently selected defrost tab, using index
                    // 0 when none is selected.
                    int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                    // The dialog's current time comes from the low-order bytes of registers 200
                    // and 201 of the packet passed to UpdateUI.
                    ushort defrostOpCount = GetDefrostOpCount(curTabIndex);

                    //현재시간
                    defrostScheduleWnd.scheduleChart.SetCurrentTime(
                       Util.CalAddress.mGetConverterAddrToLowByte(packet, 200), Util.CalAddress.mGetConverterAddrToLowByte(packet, 201));

                    //제상시간
                    if (defrostOpCount > 0)
                    {
                        // Slots 1..count are enabled and filled. Example: with a count of 3 on
                        // unit 1, slot 2 reads register 255, taking the hour from its high byte
                        // and the minute from its low byte.
                        for (int i = 0; i < defrostOpCount; i++)
                        {
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i + 1, true);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(i + 1,
                                Util.CalAddress.mGetConverterAddrToHighByte(packet, defrostSchedule[curTabIndex, i]),
                                Util.CalAddress.mGetConverterAddrToLowByte(packet, defrostSchedule[curTabIndex, i]), defrostOpCount);
                        }
                    }

                    //그 외 슬롯 숨김
                    if (defrostOpCount < 9)
                    {
                        // Slots after the count, up to 9, are hidden; with a count of 3 that is
                        // slots 4–9.
                        for (int i = defrostOpCount + 1; i < 10; i++)
                        {
                            defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i, false);
                        }
                    }
                }
                #endregion
                #region 부가설정
                //제상 완료후 송풍지연
                SetDefrostAdvanceSetting();
                #endregion
                #region 운전계통선정
                //운유닛없음
                SetRunSystemSetting();
                #endregion
                #region 센싱부/감지부 설정
                //온도센서값
                SetSensorSetting();

                //AO OUTPUT
                SetAOSetting();


                #endregion
                #region 접점입력신호(신호설정)
                //접점입력신호(신호설정)
                SetDISesingSetting();
                #endregion
                #region 기본설정
                //기본설정
                SetParametersSetting();
                #endregion
                #region 알람설정
                //알람설정
                SetAlarmSetting();
                #endregion
                #region Aux. Output/출력관련설정 UI 값 갱신
                //System Status
                SetSystemStatus();

                //Output Status
                SetOutputStatus();

                //Alarm Status
                SetAlarmStatus();

                //누적배출 System, COMP1요약
                SetIntegralStatus();
                #endregion
            }));

            #region DI 접점 N.C/N.O 표시
            // Register 325 holds the N.C/N.O choice of 16 contacts, and a set bit shows N.C. Bits
            // 0–7 in packet[pos + 1] cover the cooler fans and CDUs, and bits 8–15 in packet[pos]
            // cover LP and DEF. These are the same masks, 1 through 32768, that the btnDICP…_Click
            // handlers toggle.
            int diAddr = Util.CalAddress.mGetConverterAddressPos(325);
            UpdateTextBlock(txtDICPCoolerFan1, (packet[diAddr + 1] & 1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan2, (packet[diAddr + 1] & 2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan3, (packet[diAddr + 1] & 4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan4, (packet[diAddr + 1] & 8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU1, (packet[diAddr + 1] & 16) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU2, (packet[diAddr + 1] & 32) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU3, (packet[diAddr + 1] & 64) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU4, (packet[diAddr + 1] & 128) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP1, (packet[diAddr] & 1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP2, (packet[diAddr] & 2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP3, (packet[diAddr] & 4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP4, (packet[diAddr] & 8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF1, (packet[diAddr] & 16) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF2, (packet[diAddr] & 32) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF3, (packet[diAddr] & 64) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPDEF4, (packet[diAddr] & 128) > 0 ? "N.C" : "N.O");

            // The remote contact is bit 1 of register 326, mask 2 in btnDICPRemote_Click.
            diAddr = Util.CalAddress.mGetConverterAddressPos(326);
            UpdateTextBlock(txtDICPRemote, (packet[diAddr + 1] & 2) > 0 ? "N.C" : "N.O");
            #endregion

            #region 실시간 그래프 갱신
            // Chart values are read here on the calling thread, scaled from tenths and passed to
            // UpdateRealtimeGraph in the order Init created the series.
            int temper1 = GetSignedIntValue(211);
            int temper2 = GetSignedIntValue(212);
            int temper3 = GetSignedIntValue(213);
            int temper4 = GetSignedIntValue(214);
            int settingHumi = GetSignedIntValue(308);
            int currHumi = GetSignedIntValue(226);
            int temperAvg = GetSignedIntValue(224);
            int currTemper = GetSignedIntValue(225);

            UpdateRealtimeGraph(temper1 * 0.1, temper2 * 0.1, temper3 * 0.1, temper4 * 0.1,
                settingHumi * 0.1, currHumi * 0.1, temperAvg * 0.1, currTemper * 0.1);
            #endregion
        }

        /// <summary>
        /// 단순히 GET한 데이터가 Unsigned int형인 경우 Value 추출
        /// </summary>
        private int GetUnsignedIntValue(int address)
        {
            // A register is stored with its high byte at pos and its low byte at pos + 1. Swapping
            // them into tmpH lets BitConverter, which is little-endian on usual Windows hosts,
            // build the word. Example: bytes 0x01 and 0x2C give 300. The result lies in 0–65535.
            byte[] tmpH = new byte[2];
            int addr = Util.CalAddress.mGetConverterAddressPos(address);
            tmpH[0] = packet[addr + 1];
            tmpH[1] = packet[addr];
            return BitConverter.ToUInt16(tmpH, 0);
        }

        /// <summary>
        /// 단순히 GET한 데이터가 Signed int형인 경우 Value 추출 
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            // Same byte order as GetUnsignedIntValue, but read as a 16-bit two's-complement value:
            // bytes 0xFF and 0x38 give -200, and 0x7F 0xFF gives the maximum 32767.
            byte[] tmpH = new byte[2];
            int addr = Util.CalAddress.mGetConverterAddressPos(address);
            tmpH[0] = packet[addr + 1];
            tmpH[1] = packet[addr];
            return BitConverter.ToInt16(tmpH, 0);
        }

        /// <summary>
        /// 온도 정보 formatting하여 return함.
        /// </summary>
        private string GetTemperatureInfo(int address)
        {
            // Signed tenths with one decimal place: a raw -200 becomes "-20.0℃" and 235 becomes
            // "23.5℃".
            byte[] tmpH = new byte[2];
            int addr = Util.CalAddress.mGetConverterAddressPos(address);
            tmpH[0] = packet[addr + 1];
            tmpH[1] = packet[addr];
            short shrtValue = BitConverter.ToInt16(tmpH, 0);
            return string.Format("{0:F1}℃", shrtValue * 0.1);
        }

        /// <summary>
        /// src의 입력 값을 loc만큼 shift 연산
        /// </summary>
        /// <param name="src"></param>
        /// <param name="area"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            // area is the mask applied after shifting: src 0x14, area 1, loc 2 gives 1, while area
            // 3 would keep two bits and give 1 as well.
            return (byte)((src >> loc) & area);
        }

        /// <summary>
        /// 16-bit form used for register 207, whose run bits sit at positions up to 12 and so do
        /// not fit a byte.
        /// </summary>
        public static ushort ExtractBits(ushort src, ushort area, int loc)
        {
            return (ushort)((src >> loc) & area);
        }

        /// <summary>
        /// GET EQUIP USE YN
        /// </summary>
        /// <returns></returns>
        private List<bool> GetEquipUseYn()
        {
            // Returns six flags; flag i is bit i of packet[pos + 1] for register 324.
            List<bool> equipYn = new List<bool>();
            int addr = Util.CalAddress.mGetConverterAddressPos(324);
            byte val = packet[addr + 1];

            for (int i = 0; i < 6; i++)
            {
                byte res = ExtractBits(val, 1, i);
                if (res == 1)
                {
                    equipYn.Add(true);
                }
                else
                {
                    equipYn.Add(false);
                }
            }
            return equipYn;
        }

        private List<Byte> GetDI1Setting()
        {
            // Returns twelve 0/1 values kept in diNcNo; the N.C/N.O labels themselves are set
            // straight from the packet in UpdateUI.
            List<byte> diSetting = new List<byte>();

            int addr = Util.CalAddress.mGetConverterAddressPos(325);
            byte val = packet[addr + 1]; //Upper Byte

            for (int i = 0; i < 8; i++)
            {
                byte res = ExtractBits(val, 1, i);
                diSetting.Add(res); //unit1 ~ unit 8
            }
            val = packet[addr];
            for (int i = 0; i < 4; i++)
            {
                byte res = ExtractBits(val, 1, i); //position + 8
                diSetting.Add(res); //unit9 ~ unit12
            }
            return diSetting;
        }

        private List<Byte> GetDI2Setting()
        {
            // Returns bits 0 and 1 of packet[pos + 1] for register 326, the register that also
            // carries the remote contact bit.
            List<byte> diSetting = new List<byte>();

            int addr = Util.CalAddress.mGetConverterAddressPos(326);
            byte val = packet[addr + 1]; //Upper Byte

            for (int i = 0; i < 2; i++)
            {
                byte res = ExtractBits(val, 1, i);
                diSetting.Add(res); //remote
            }
            return diSetting;
        }

        #region SET VISIBLE
        private void SetDISesingSetting()
        {
            // Each tagged TextBlock in grdDISensing names a register, and 0 shows as unused.
            // Register 344 is in whole seconds, the rest in tenths, so a raw 25 shows as 2.5
            // seconds there but as 25 seconds on 344.
            IEnumerable<TextBlock> childrenSensing = FindVisualChildren<TextBlock>(grdDISensing).Where(x => x.Tag != null);

            if (childrenSensing == null
                || childrenSensing.Count() < 1)
                return;
            for (int i = 0; i < childrenSensing.Count(); i++)
            {
                TextBlock txtHeader = childrenSensing.ElementAt(i);

                int addr = System.Convert.ToInt32(txtHeader.Tag);
                int val = GetUnsignedIntValue(addr);
                if (addr == 344)
                {
                    if (val == 0)
                        txtHeader.Text = string.Format("{0}", Res2Str("unused"));
                    else
                        txtHeader.Text = string.Format("{0:F0}{1}", val, Res2Str("sec"));
                }
                else
                {
                    if (val == 0)
                        txtHeader.Text = string.Format("{0}", Res2Str("unused"));
                    else
                        txtHeader.Text = string.Format("{0:F1}{1}", val * 0.1, Res2Str("sec"));
                }
            }
        }
        private void SetParametersSetting()
        {
            // Formats each tagged TextBlock of grdParameter by its register. 313 is a plain number
            // and 314–316 are seconds, with 0 shown as unused. 317 and 318 are two-way choices.
            // 319–322 and 392 are signed tenths in ℃ or %, and 388–389 are seconds. 390 goes
            // through SetFormatedDehumitype. Any other tag keeps its previous text.
            IEnumerable<TextBlock> childrenSensing = FindVisualChildren<TextBlock>(grdParameter).Where(x => x.Tag != null);

            if (childrenSensing == null
                || childrenSensing.Count() < 1)
                return;
            for (int i = 0; i < childrenSensing.Count(); i++)
            {
                TextBlock txtHeader = childrenSensing.ElementAt(i);

                int addr = System.Convert.ToInt32(txtHeader.Tag);
                int val;
                switch (addr)
                {
                    case 313:
                        val = GetUnsignedIntValue(addr);
                        txtHeader.Text = string.Format("{0}", val);
                        break;
                    case 314:
                    case 315:
                    case 316:
                        val = GetUnsignedIntValue(addr);
                        txtHeader.Text = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
                        break;
                    case 317:
                        val = GetUnsignedIntValue(addr);
                        txtHeader.Text = val == 0 ? Res2Str("always") : Res2Str("interlock2");
                        break;
                    case 318:
                        val = GetUnsignedIntValue(addr);
                        txtHeader.Text = val == 0 ? Res2Str("unused") : Res2Str("used");
                        break;
                    case 319:
                    case 320:
                        val = GetSignedIntValue(addr);
                        // No fixed decimal places here: a raw -55 prints as -5.5℃.
                        txtHeader.Text = string.Format("{0}{1}", val * 0.1, "℃");
                        break;
                    case 321:
                    case 322:
                        val = GetSignedIntValue(addr);
                        txtHeader.Text = string.Format("{0}{1}", val * 0.1, "%");
                        break;
                    case 388:
                    case 389:
                        val = GetUnsignedIntValue(addr);
                        txtHeader.Text = string.Format("{0}{1}", val, "초");
                        break;
                    case 390:
                        val = GetUnsignedIntValue(addr);
                        SetFormatedDehumitype(txtHeader, val);
                        break;
                    case 392:
                        val = GetSignedIntValue(addr);
                        txtHeader.Text = string.Format("{0}{1}", val * 0.1, "℃");

                        break;
                }
            }
        }

        private void SetAlarmSetting()
        {
            IEnumerable<TextBlock> childrenSensing = FindVisualChildren<TextBlock>(grdAlarm).Where(x => x.Tag != null);

            if (childrenSensing == null
                || childrenSensing.Count() < 1)
                return;
            for (int i = 0; i < childrenSensing.Count(); i++)
            {
                TextBlock txtHeader = childrenSensing.ElementAt(i);

                int addr = System.Convert.ToInt32(txtHeader.Tag);
                int val;
                switch (addr)
                {
                    case 345:
                    case 346:
                        val = GetSignedIntValue(addr);
                        // -401 marks the limit as unused, one step below the -40.0℃ lower bound
                        // btnAlarm_Click accepts; any other value is signed tenths in ℃.
                        if (val == -401)
                        {
                            txtHeader.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            txtHeader.Text = string.Format("{0}{1}", val * 0.1, "℃");
                        }
                        break;
                    case 347:
                        val = GetSignedIntValue(addr);
                        // For register 347, zero shows as unused and any other value as a plain
                        // count.
                        if (val == 0)
                        {
                            txtHeader.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            txtHeader.Text = string.Format("{0}{1}", val, Res2Str("count"));
                        }
                        break;
                }
            }
        }

        private void SetSystemStatus()
        {
            // Image tags encode a register and a bit. The single tag 24715 means register 247, bit
            // 15, read from packet[pos] with mask 128. Any other tag is register × 10 + bit, read
            // from packet[pos + 1]; for example, 2273 tests bit 3 of register 227.
            IEnumerable<Image> childrenImage = FindVisualChildren<Image>(grdSystemStatus).Where(x => x.Tag != null);

            if (childrenImage == null
                || childrenImage.Count() < 1)
                return;

            for (int i = 0; i < childrenImage.Count(); i++)
            {
                Image thisImage = childrenImage.ElementAt(i);
                var splitAddress = System.Convert.ToInt32(thisImage.Tag);
                int higher;
                int lower;
                int addr;
                byte val;
                if (splitAddress == 24715)
                {
                    higher = splitAddress / 100;
                    lower = splitAddress % 100;
                    addr = Util.CalAddress.mGetConverterAddressPos(higher);
                    val = packet[addr];
                    SetLEDForSystem(val, (byte)128, thisImage);
                }
                else
                {
                    higher = splitAddress / 10;
                    lower = splitAddress % 10;
                    addr = Util.CalAddress.mGetConverterAddressPos(higher);
                    val = packet[addr + 1];
                    SetLEDForSystem(val, (byte)(1 << lower), thisImage);
                }
            }
        }

        private void SetOutputStatus()
        {
            // Tags are register × 100 + bit (0–15). Bits below 8 come from packet[pos + 1]. Bits
            // 8–15 come from packet[pos] after subtracting 8, so a tag of 23010 tests mask 4 in
            // packet[pos] of register 230.
            IEnumerable<Image> childrenImage = FindVisualChildren<Image>(grdOutput).Where(x => x.Tag != null);

            if (childrenImage == null
                || childrenImage.Count() < 1)
                return;

            for (int i = 0; i < childrenImage.Count(); i++)
            {
                Image thisImage = childrenImage.ElementAt(i);
                var splitAddress = System.Convert.ToInt32(thisImage.Tag);
                int higher = splitAddress / 100;
                int lower = splitAddress % 100;
                int addr = Util.CalAddress.mGetConverterAddressPos(higher);

                if (lower < 8) //UpperByte
                {
                    byte val = packet[addr + 1];
                    SetLEDForSystem(val, (byte)(1 << lower), thisImage);
                }
                else //Lower Byte
                {
                    lower = lower - 8;
                    byte val = packet[addr];
                    SetLEDForSystem(val, (byte)(1 << lower), thisImage);
                }
            }
        }

        private void SetAlarmStatus()
        {
            // Same tag encoding as SetOutputStatus, but each LED is set through SetLEDForWarning
            // instead of SetLEDForSystem.
            IEnumerable<Image> childrenImage = FindVisualChildren<Image>(grdAlarmStatus).Where(x => x.Tag != null);

            if (childrenImage == null
                || childrenImage.Count() < 1)
                return;

            for (int i = 0; i < childrenImage.Count(); i++)
            {
                Image thisImage = childrenImage.ElementAt(i);
                var splitAddress = System.Convert.ToInt32(thisImage.Tag);
                int higher = splitAddress / 100;
                int lower = splitAddress % 100;
                int addr = Util.CalAddress.mGetConverterAddressPos(higher);

                if (lower < 8) //UpperByte
                {
                    byte val = packet[addr + 1];
                    SetLEDForWarning(val, (byte)(1 << lower), thisImage);
                }
                else //Lower Byte
                {
                    lower = lower - 8;
                    byte val = packet[addr];
                    SetLEDForWarning(val, (byte)(1 << lower), thisImage);
                }
            }
        }

        private void SetIntegralStatus()
        {
            // Each tagged TextBlock shows its register as an unsigned number of hours, 0–65535.
            IEnumerable<TextBlock> childrenTxtBlock = FindVisualChildren<TextBlock>(grdIntegral).Where(x => x.Tag != null);

            if (childrenTxtBlock == null
                || childrenTxtBlock.Count() < 1)
                return;

            for (int i = 0; i < childrenTxtBlock.Count(); i++)
            {
                TextBlock thisBlock = childrenTxtBlock.ElementAt(i);
                var addr = System.Convert.ToInt32(thisBlock.Tag);
                var val = GetUnsignedIntValue(addr);
                thisBlock.Text = string.Format("{0}{1}", val, Res2Str("hours"));
            }
        }

        private void SetSensorSetting()
        {
            // Dispatches on each tag. 358 is the sensor use flag and also shows or hides the
            // current temperature and two humidity borders. 359–360 are signed tenths in %, and
            // 349–352 signed tenths in ℃. 3480–3483 are bits 0–3 of register 348 in packet[pos +
            // 1]. 353–357 keep their text.
            IEnumerable<TextBlock> childrenSetting = FindVisualChildren<TextBlock>(grdSensor).Where(x => x.Tag != null);

            if (childrenSetting == null
                || childrenSetting.Count() < 1)
                return;

            for (int i = 0; i < childrenSetting.Count(); i++)
            {
                TextBlock setting = childrenSetting.ElementAt(i);
                int addr = System.Convert.ToInt32(setting.Tag);
                if (addr == 358) //사용여부
                {
                    int res = GetUnsignedIntValue(addr);
                    if (res == 0)
                    {
                        setting.Text = Res2Str("unused");
                    }
                    else
                    {
                        setting.Text = Res2Str("used");
                    }

                    if (res == 0)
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
                }
                else if (addr == 359 || addr == 360) //습도보정
                {
                    int val = GetSignedIntValue(addr);
                    setting.Text = addr == 392 ? string.Format("{0:F1}℃", val * 0.1) : string.Format("{0:F1}%", val * 0.1);
                }
                else if (addr >= 349 && addr <= 352) //온도보정값
                {
                    int val = GetSignedIntValue(addr);
                    setting.Text = string.Format("{0:F1}℃", val * 0.1);
                }
                else if (addr >= 3480 && addr <= 3483)//Aux. setting
                {
                    // For example, a tag of 3482 reads bit 2 of register 348 and shows used when
                    // it is set.
                    int higher = addr / 10;
                    int lower = addr % 10;
                    int addrConvert = Util.CalAddress.mGetConverterAddressPos(higher);
                    byte val = packet[addrConvert + 1];
                    byte res = ExtractBits(val, 1, lower);
                    setting.Text = res == 0 ? Res2Str("unused") : Res2Str("used");
                }
                else if (addr == 353) //NONE
                {
                    //no show
                }
                else if (addr == 354) //센서 모드
                {
                    //no show
                }
                else if (addr == 355)//AO1 ACC
                {
                    //no show
                }
                else if (addr == 356)//AO2 ACC
                {
                    //no show
                }
                else if (addr == 357)//운전모드
                {
                    //no show
                }
            }
        }

        private void SetAOSetting()
        {
            // By tag: 377–378 are AO type codes; 379–380 and 384–387 are signed whole percentages;
            // 3810–3811 are direction bits 0–1 of register 381; 382–383 are unsigned tenths of
            // seconds printed with no decimal places. Tag 381 itself is skipped.
            IEnumerable<TextBlock> childrenAO = FindVisualChildren<TextBlock>(grdAO).Where(x => x.Tag != null);

            if (childrenAO == null
                || childrenAO.Count() < 1)
                return;

            for (int i = 0; i < childrenAO.Count(); i++)
            {
                TextBlock aoVal = childrenAO.ElementAt(i);
                int addr = System.Convert.ToInt32(aoVal.Tag);

                switch (addr)
                {
                    case 377:
                    case 378:
                        int val = GetUnsignedIntValue(addr);
                        SetFormatedAOType(aoVal, val);
                        break;
                    case 379:
                    case 380:
                        val = GetSignedIntValue(addr);
                        aoVal.Text = string.Format("{0}%", val);
                        break;
                    // The tag is register × 10 + bit: 3811 reads bit 1 of packet[pos + 1] for
                    // register 381, and 0 shows direct while 1 shows reverse.
                    case 3810:
                    case 3811://Direction
                        int higher = Util.CalAddress.mGetConverterAddressPos(addr / 10);
                        byte resUpper = packet[higher + 1];
                        byte bVal = ExtractBits(resUpper, 1, addr % 10);
                        SetFormatedAODirect(aoVal, bVal);
                        break;
                    case 382:
                    case 383:
                        val = GetUnsignedIntValue(addr);
                        aoVal.Text = string.Format("{0:F0}{1}", val * 0.1, Res2Str("sec"));
                        break;
                    case 384:
                    case 385:
                    case 386:
                    case 387:
                        val = GetSignedIntValue(addr);
                        aoVal.Text = string.Format("{0}%", val);
                        break;
                    case 381:
                        //NONE
                        break;
                }
            }
        }

        /// <summary>
        /// AO Type value format
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        private void SetFormatedAOType(TextBlock target, int value)
        {
            // Codes 1 and 2 match the list offered by btnAOType_Click; 0 and any unknown code show
            // unused.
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
        /// Uses the same codes as the list built in btnDehumiType_Click: 1 dehumidify output, 2
        /// cooling defrost, anything else unused.
        /// </summary>
        private void SetFormatedDehumitype(TextBlock target, int value)
        {
            if (target != null)
            {
                switch (value)
                {
                    case 1:
                        target.Text = Res2Str("dehumi_output");
                        break;
                    case 2:
                        target.Text = Res2Str("cooling_defrost");
                        break;
                    default:
                        target.Text = Res2Str("unused");
                        break;
                }
            }
        }

        /// <summary>
        /// AO Directiona format
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        private void SetFormatedAODirect(TextBlock target, byte value)
        {
            // 0 shows direct and any other byte reverse, matching the reverse/direct labels
            // btnAODirection_Click passes when toggling.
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
        /// RunSystem 쪽 표시부
        /// </summary>
        private void SetRunSystemSetting()
        {
            // The i-th tagged TextBlock in visual order shows useYn[i]. The Tag is parsed, but the
            // element's position decides which unit flag it shows, so the layout order has to
            // follow unit order.
            IEnumerable<TextBlock> childrenRunSystemeRule = FindVisualChildren<TextBlock>(grdRunSystem).Where(x => x.Tag != null);

            if (childrenRunSystemeRule == null
                || childrenRunSystemeRule.Count() < 1)
                return;

            for (int i = 0; i < childrenRunSystemeRule.Count(); i++)
            {
                TextBlock txtUnitUseYn = childrenRunSystemeRule.ElementAt(i);
                var addr = System.Convert.ToInt32(txtUnitUseYn.Tag);
                txtUnitUseYn.Text = useYn[i] ? Res2Str("used") : Res2Str("unused");
            }
        }

        /// <summary>
        /// Defrost 상세 UI 표시부
        /// </summary>
        private void SetDefrostAdvanceSetting()
        {
            // Register 310 is the defrost kind (0 individual, else synchronized) and also switches
            // the defrost tabs. Registers 311–312 are seconds, with 0 shown as unused.
            IEnumerable<TextBlock> childrenDefrostAdvanceSetting = FindVisualChildren<TextBlock>(grdDefrost).Where(x => x.Tag != null);

            if (childrenDefrostAdvanceSetting == null
                || childrenDefrostAdvanceSetting.Count() < 1)
                return;

            for (int i = 0; i < childrenDefrostAdvanceSetting.Count(); i++)
            {
                TextBlock txtDefrostAdvanceSetting = childrenDefrostAdvanceSetting.ElementAt(i);
                var addr = System.Convert.ToInt32(txtDefrostAdvanceSetting.Tag);

                switch (addr)
                {
                    case 310:
                        int val = GetUnsignedIntValue(addr);
                        SetVisableForDefrostKind(val);
                        txtDefrostAdvanceSetting.Text = val == 0 ? string.Format("{0}", Res2Str("indivisual")) : string.Format("{0}", Res2Str("synchronization"));
                        break;
                    case 311:
                    case 312:
                        val = GetUnsignedIntValue(addr);
                        txtDefrostAdvanceSetting.Text = val == 0 ? string.Format("{0}", Res2Str("unused")) : string.Format("{0}{1}", val, Res2Str("sec"));
                        break;
                }
            }
        }

        /// <summary>
        /// In synchronized mode only the first defrost tab remains, renamed and selected. Every
        /// defrost handler therefore reads row 0 of the per-unit tables, and
        /// SetDefrostTimeForDWController writes the same slot for all four units.
        /// </summary>
        private void SetVisableForDefrostKind(int value)
        {
            if (value == 0) // indi
            {
                tabUnit1.Header = Res2Str("unit1");
                tabUnit2.Visibility = Visibility.Visible;
                tabUnit3.Visibility = Visibility.Visible;
                tabUnit4.Visibility = Visibility.Visible;
            }
            else // avg
            {
                tabDefrostSetting.SelectedIndex = 0;
                tabUnit1.Header = Res2Str("synchronization");
                tabUnit2.Visibility = Visibility.Collapsed;
                tabUnit3.Visibility = Visibility.Collapsed;
                tabUnit4.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Clears the three general setting values when the tab changes, so the previous unit's
        /// numbers are not shown until the next UpdateUI fills them from the new tab's row of
        /// CommandAddressMap. The other two blocks are looked up only when the first one is found.
        /// </summary>
        private void tabGeneralSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tab = sender as TabControl;
            TextBlock txt = GetVisualTextBlock(tab, "txtSetTemper");
            if (txt != null)
            {
                txt.Text = "";
                txt = GetVisualTextBlock(tab, "txtSetCoolingdev");
                txt.Text = "";
                txt = GetVisualTextBlock(tab, "txtSetHeatingdev");
                txt.Text = "";
            }
        }

        /// <summary>
        /// Same clearing for the five defrost fields; the next UpdateUI refills them for the newly
        /// selected unit.
        /// </summary>
        private void tabDefrostSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tab = sender as TabControl;
            TextBlock txt = GetVisualTextBlock(tab, "txtDefrostType");
            if (txt != null)
            {
                txt.Text = "";
                txt = GetVisualTextBlock(tab, "txtOperationTime");
                txt.Text = "";
                txt = GetVisualTextBlock(tab, "txtDefrostingCount");
                txt.Text = "";
                txt = GetVisualTextBlock(tab, "txtDefrostStatus");
                txt.Text = "";
                txt = GetVisualTextBlock(tab, "txtForceDefrost");
                txt.Text = "";
            }
        }

        /// <summary>
        /// Depth-first walk that first yields the start object itself if it is a T, then every
        /// matching descendant; a null start yields nothing. The sequence is lazy, so each Count()
        /// or ElementAt() call in the panel methods walks the visual tree again.
        /// </summary>
        internal IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject == null)
                yield break;

            if (dependencyObject is T)
                yield return (T)dependencyObject;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); ++i)
            {
                var child = VisualTreeHelper.GetChild(dependencyObject, i);
                foreach (var childOfChild in FindVisualChildren<T>(child))
                    yield return childOfChild;
            }
        }
        /// <summary>
        /// 일반설정 UI 표시부
        /// </summary>
        private void SetGeneralSetting()
        {
            // Every tagged TextBlock in grdGeneral shows its register as signed tenths followed by
            // a percent sign, so a raw 455 shows 45.5%.
            IEnumerable<TextBlock> childrenGeneraSetting = FindVisualChildren<TextBlock>(grdGeneral).Where(x => x.Tag != null);

            if (childrenGeneraSetting == null
                || childrenGeneraSetting.Count() < 1)
                return;

            for (int i = 0; i < childrenGeneraSetting.Count(); i++)
            {
                TextBlock txtGeneraSetting = childrenGeneraSetting.ElementAt(i);
                var val = System.Convert.ToInt32(txtGeneraSetting.Tag);
                txtGeneraSetting.Text = string.Format("{0:F1}%", (GetSignedIntValue(val) * 0.1));
            }
        }

        private void SetGeneralSettingValue(string targetName, Category category)
        {
            TextBlock txt = GetVisualTextBlock(tabGeneralSetting, targetName);
            if (txt != null)
            {

                // The row is the selected general tab (0 when none) and the column is the Category
                // value, so CommandAddressMap alone decides which register is shown.
                ushort addr = CommandAddressMap[GetCurrentTabIndex(tabGeneralSetting), (int)category];
                int val = GetSignedIntValue(addr);
                txt.Text = string.Format("{0:F1}℃", (val * 0.1));
            }
        }

        private void SetDefrostType(string targetName)
        {
            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txt != null)
            {
                // The selected defrost tab picks the unit; in synchronized mode that is always row
                // 0.
                int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int addr = defrostType[curTabIndex];

                // Codes 1 natural and 2 heater, any other value unused, matching the list in
                // btnDefrostType_Click.
                switch (GetUnsignedIntValue(addr))
                {
                    case 1:
                        txt.Text = Res2Str("natural");
                        break;
                    case 2:
                        txt.Text = Res2Str("heater");
                        break;
                    default:
                        txt.Text = Res2Str("unused");
                        break;
                }
            }
        }

        private void SetDefrostOperationTime(string targetName)
        {
            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txt != null)
            {
                int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int addr = defrostOpTime[curTabIndex];
                int val = GetUnsignedIntValue(addr);
                // Shown as whole minutes, with no scaling.
                txt.Text = string.Format("{0}{1}", val, Res2Str("minute"));
            }
        }

        private void SetDefrostOperationCount(string targetName)
        {
            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txt != null)
            {
                int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int addr = defrostOpCount[curTabIndex];
                int val = GetUnsignedIntValue(addr);
                // Shown as a plain count; GetDefrostOpCount reads the same register to size the
                // schedule dialog.
                txt.Text = string.Format("{0}{1}", val, Res2Str("count"));
            }
        }

        private void SetDefrostStatus(string targetName)
        {
            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txt != null)
            {
                // Status is bit curTabIndex of packet[pos + 1] for register 227, so the third tab
                // (index 2) reads mask 4.
                int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                int addr_H = Util.CalAddress.mGetConverterAddressPos(227);
                byte val = packet[addr_H + 1];
                byte res = ExtractBits(val, 1, curTabIndex);

                txt.Text = res == 1 ? "ON" : "OFF";
            }
        }

        private void SetForceDefrost(string targetName)
        {
            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (txt != null)
            {
                int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                // Same bit-per-unit layout as SetDefrostStatus, but on register 228; Button_Click
                // and Button_Click_1 toggle bits of this kind.
                int addr_H = Util.CalAddress.mGetConverterAddressPos(228);
                byte val = packet[addr_H + 1];
                byte res = ExtractBits(val, 1, curTabIndex);

                txt.Text = res == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Used both to fill the schedule dialog and to bound the slot number ChangeDefrostTime
        /// accepts.
        /// </summary>
        private ushort GetDefrostOpCount(int index)
        {
            int addr = defrostOpCount[index];
            return (ushort)GetUnsignedIntValue(addr);
        }

        private int GetCurrentTabIndex(TabControl tab)
        {
            // SelectedIndex is -1 when nothing is selected; mapping it to 0 keeps the per-unit
            // arrays from being indexed with -1.
            int curTabIndex = tab.SelectedIndex;
            if (curTabIndex == -1)
                curTabIndex = 0;

            return curTabIndex;
        }

        private TextBlock GetVisualTextBlock(TabControl parents, string txtName)
        {
            // Returns the first TextBlock anywhere under the tab control with the given Name, or
            // null.
            TextBlock txt = FindVisualChildren<TextBlock>(parents).
                FirstOrDefault(x => x.Name.Equals(txtName));
            return txt;
        }
        #endregion

        #region Setting

        /// <summary>
        /// List-choice setting that registers Callback, so the ControllerSetupArgs it receives end
        /// up in SetupArgs for PostProcess. Returns false without sending for normal users, and,
        /// when bUncontrollableOnPower is set, while the controller is running.
        /// </summary>
        private bool SetupControllerListValue2(string itemName, int curValue, ushort address, bool bUncontrollableOnPower,
            SetupWindows.ListValueItems values)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }

            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning) // 운전 상태 확인
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"),
                        Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }

            return XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values,
                bUncontrollableOnPower, new XProtocolManager.OnPreControllerSetupDelegate(Callback));
        }

        /// <summary>
        /// Value setting with the same Callback registration and authority check, but no
        /// running-state check.
        /// </summary>
        private bool SetupControllerValue3(string itemName, string curValue, string itemUnit,
                                   ushort address, double multiply,
                                   string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }

            return XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit,
                address, multiply, comment, lowerRange, upperRange, new XProtocolManager.OnPreControllerSetupDelegate(Callback));
        }

        /// <summary>
        /// general, defrost setting시 callback 
        /// (같은 설정 문구 전송 문제로 데드락 걸렸던 현상 방지)
        /// </summary>
        ControllerSetupArgs setupArgs;
        /// <summary>
        /// Holds the last ControllerSetupArgs handed to Callback; PostProcess does nothing while it
        /// is null.
        /// </summary>
        public ControllerSetupArgs SetupArgs
        {
            get
            {
                return setupArgs;
            }
            set
            {
                setupArgs = value;
            }
        }
        /// <summary>
        /// Passed as the OnPreControllerSetupDelegate to XProtocolManager; keeps the arguments so
        /// PostProcess can copy the same value to other registers.
        /// </summary>
        private void Callback(object sender, ControllerSetupArgs e)
        {
            SetupArgs = e;
        }

        /// <summary>
        /// Copies the last setup value to every address in map except map[index], the one already
        /// written through the setup dialog. Each successful write is recorded with
        /// InsertControllingData; a failed one is skipped silently.
        /// </summary>
        private void PostProcess(int[] map, int index)
        {
            if (SetupArgs == null)
                return;
            for (int i = 0; i < map.Length; i++)
            {
                //데드락 방지용
                if (i == index)
                {
                    continue;
                }
                if (XProtocolManager.Instance().SetValueForController(controller,
                    (ushort)map[i], SetupArgs.Value, SetupArgs.ItemName, "", 1, 0))
                {
                    string poststr = string.Format("{0} {1} : {2}", SetupArgs.ItemName, Res2Str("changed"), "");
                    InsertControllingData(controller.ConverterID, controller.ID, (ushort)map[i], poststr);
                }
            }
        }

        /// <summary>
        /// Handler for edits in the schedule chart; nothing is written while the controller runs.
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
                byte eqp_no = 0;
                byte cnt = 0, hour = 0, min = 0;

                // Buffer layout: bytes 0–1 converter id in BitConverter order, byte 2 controller
                // id, 3 equipment number, 4 slot number, 5 hour, 6 minute.
                converter_id = System.BitConverter.ToUInt16(buffer, 0);
                controller_id = buffer[2];
                eqp_no = buffer[3];
                cnt = buffer[4];
                hour = buffer[5];
                min = buffer[6];

                int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
                ushort defrostOpCount = GetDefrostOpCount(curTabIndex);

                // Only slots 1..current count are written; a change to a hidden slot or slot 0 is
                // ignored without a message.
                if (cnt > 0 && cnt <= defrostOpCount) //MAX값 넘어가지 않도록 설정.(그 외의 경우에는 반응 X)
                {
                    SetDefrostTimeForDWController(converter_id, controller_id, eqp_no, cnt, hour, min);
                }
            }
        }
        /// <summary>
        /// ScheduleChart 제상시간 값이 변경된 경우, 이를 DW 장비의 제상시간 주소값에 반영함.
        /// </summary>
        /// <param name="converter_id">설정하려는 컨버터 id</param>
        /// <param name="controller_id">설정하려는 장비 id</param>
        /// <param name="eqpNo">1based. 1 <= eqpNo <= controller.EquipmentCount</param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    // Packs the time with the hour in the high byte: 06:30 becomes 6 × 256 + 30 =
                    // 1566, which UpdateUI splits back through the high- and low-byte readers.
                    int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);

                    byte[] buffer = new byte[2];
                    buffer[1] = hour;
                    buffer[0] = minute;
                    ushort res = BitConverter.ToUInt16(buffer, 0);

                    // The label is the unit number followed by the localized change_defrost_time
                    // format, filled with slot, hour and minute.
                    string postfix = string.Format(string.Format("{0}호기", curTabIndex + 1) + Res2Str("change_defrost_time"),
                        count, hour, minute);

                    //제상시간 설정하려는 탭이 개별/동기화  - 개별: 개별설정, 동기화 : 전체설정
                    int tmpVal = GetUnsignedIntValue(310);
                    // Register 310 chooses the target: 0 writes only the selected unit's slot, any
                    // other value writes the same slot for all four units.
                    if (tmpVal == 0) //개별
                    {
                        SetValueForController((ushort)(defrostSchedule[curTabIndex, count - 1]),
                            (double)res,
                            postfix);
                    }
                    else //동기화
                    {
                        // For example, slot 2 in synchronized mode writes registers 255, 270, 285
                        // and 300 with the same packed time.
                        for (int i = 0; i < 4; i++)
                        {
                            SetValueForController((ushort)(defrostSchedule[i, count - 1]),
                            (double)res,
                            postfix);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and not rethrown, so the chart gets
                // no failure signal.
                Util.Logging.PrintLog("DV_UCDDC4706SV110::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region General Setting
        /// <summary>
        /// 설정온도
        /// </summary>
        private void btnSettingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The row is the general tab, so tab index 1 edits unit 2's set temperature. A factor
            // of 10 matches the tenths used for display, and the accepted range is -40 to 40℃.
            int curTabIndex = GetCurrentTabIndex(tabGeneralSetting);
            ushort addr = CommandAddressMap[curTabIndex, (int)Category.SET_TEMPER];
            TextBlock txt = GetVisualTextBlock(tabGeneralSetting, "txtSetTemper");
            if (txt != null)
            {
                string comment = string.Format("{0} : -40~40.0℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", curTabIndex + 1) + Res2Str("set_temp"), txt.Text, "℃", addr, 10, comment, -40, 40);
            }
        }

        /// <summary>
        /// 냉방불감대
        /// </summary>
        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // A click before the first packet has arrived is ignored.
            if (packet == null) return;

            int curTabIndex = GetCurrentTabIndex(tabGeneralSetting);
            ushort addr = CommandAddressMap[curTabIndex, (int)Category.SET_COOLING_DEV];
            TextBlock txt = GetVisualTextBlock(tabGeneralSetting, "txtSetCoolingdev");
            if (txt != null)
            {
                string comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", curTabIndex + 1) + Res2Str("cooling_dev"), txt.Text, "℃", addr, 10, comment, 0.1, 9.9);
            }
        }

        /// <summary>
        /// 난방불감대
        /// </summary>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int curTabIndex = GetCurrentTabIndex(tabGeneralSetting);
            ushort addr = CommandAddressMap[curTabIndex, (int)Category.SET_HEATING_DEV];
            TextBlock txt = GetVisualTextBlock(tabGeneralSetting, "txtSetHeatingdev");
            if (txt != null)
            {
                string comment = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(string.Format("{0}호기", curTabIndex + 1) + Res2Str("heating_dev"), txt.Text, "℃", addr, 10, comment, 0.1, 9.9);
            }
        }
        #endregion

        #region RUN_SYSTEM_SETTING
        private void btnUnit1UseYn_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            // Tag is register × 10 + bit. For example, 3242 toggles bit 2 of register 324, which
            // GetEquipUseYn reads back as unit 3's use flag; lower + 1 is passed as that unit
            // number.
            int addr = System.Convert.ToInt32(button.Tag);
            int higher = addr / 10;
            int lower = addr % 10;

            SettingBitValue4(sender, (ushort)higher, (ushort)(1 << lower), (ushort)(1 << lower), Res2Str("used"), Res2Str("unused"), true, (lower+1));
        }

        private void btnHumiset_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            // The current value is shown in tenths and written back with a factor of 10; the range
            // is 0–100%.
            int val = GetSignedIntValue(addr);
            string comment = string.Format("{0}:0.1~100", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), (val * 0.1) + "", "%", (ushort)addr, 10, comment, 0, 100);
        }

        private void btnHumidifidev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            int val = GetSignedIntValue(addr);
            string comment = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), (val * 0.1) + "", "%", (ushort)addr, 10, comment, 0.1, 9.9);
        }

        private void btnDehumidev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            int val = GetSignedIntValue(addr);
            string comment = string.Format("{0}:0.1~20.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), (val * 0.1) + "", "%", (ushort)addr, 10, comment, 0.1, 20);
        }
        #endregion

        #region DEFROST_SETTING
        /// <summary>
        /// 제상종류
        /// </summary>
        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            SetupWindows.ListValueItems lvCollection = new SetupWindows.ListValueItems();
            lvCollection.Add(0, Res2Str("unused"));
            lvCollection.Add(1, Res2Str("natural"));
            lvCollection.Add(2, Res2Str("heater"));

            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, "txtDefrostType");

            // Same -1-to-0 rule as GetCurrentTabIndex, so the first unit is edited when no tab is
            // selected.
            int curTabIndex = tabDefrostSetting.SelectedIndex;
            if (curTabIndex == -1)
                curTabIndex = 0;

            if (txt != null)
            {
                int val = GetUnsignedIntValue(defrostType[curTabIndex]);
                // bUncontrollableOnPower is false, so the defrost type can be changed while the
                // controller runs.
                SetupControllerListValue(string.Format("{0}호기", curTabIndex + 1) + Res2Str("defrost_type"), val, (ushort)defrostType[curTabIndex], false, lvCollection);
            }
        }

        /// <summary>
        /// 제상운전시간
        /// </summary>
        private void btnOperationTime_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
            int addr = defrostOpTime[curTabIndex];
            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, "txtOperationTime");
            if (txt != null)
            {
                string comment = string.Format("{0} : 1~600", Res2Str("range"));
                // Starts from the raw register rather than the label text; factor 1, range 1–600
                // minutes.
                SetupControllerValue(string.Format("{0}호기", curTabIndex + 1) + Res2Str("operation_time"), GetUnsignedIntValue(addr) + "", Res2Str("minute"), (ushort)addr, 1, comment, 1, 600);
            }
        }

        /// <summary>
        /// 제상횟수
        /// </summary>
        private void btnDefrostingCount_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
            int addr = defrostOpCount[curTabIndex];
            TextBlock txt = GetVisualTextBlock(tabDefrostSetting, "txtDefrostingCount");
            if (txt != null)
            {
                string comment = string.Format("{0} : 1~9", Res2Str("range"));
                // The 1–9 range matches the nine slot columns of defrostSchedule that the schedule
                // dialog fills.
                SetupControllerValue(string.Format("{0}호기", curTabIndex + 1) + Res2Str("defrosting_count"), txt.Text, Res2Str("count"), (ushort)addr, 1, comment, 1, 9);
            }
        }

        /// <summary>
        /// 제상시간
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            // A new dialog per click, titled with the controller name and the unit of the selected
            // defrost tab. ShowDialog blocks here, and while it is open UpdateUI keeps refreshing
            // it through defrostScheduleWnd; the field is cleared once it closes.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;

            int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
            string unitName = string.Format("unit{0}", curTabIndex + 1);
            defrostScheduleWnd.scheduleChart.SetControllerName(string.Format("{0} {1}", controller.Name, Res2Str(unitName)));

            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            // Edits made in the chart come back through ChangeDefrostTime, which checks the
            // running state and slot bounds.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler +=
                new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }
        #endregion
        #region
        private void btnDehumiType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);

            SetupWindows.ListValueItems lvCollection = new SetupWindows.ListValueItems();
            lvCollection.Add(0, Res2Str("unused"));
            lvCollection.Add(1, Res2Str("dehumi_output"));
            lvCollection.Add(2, Res2Str("cooling_defrost"));
            // Can only be changed while the controller is stopped.
            SetupControllerListValue(Res2Str("dehumi_run"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, true, lvCollection);
        }
        #endregion
        #region
        private void btnDefrostKind_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);

            SetupWindows.ListValueItems lvCollection = new SetupWindows.ListValueItems();
            lvCollection.Add(0, Res2Str("indivisual"));
            lvCollection.Add(1, Res2Str("synchronization"));
            // Choices 0 individual and 1 synchronized, the same split SetDefrostAdvanceSetting
            // uses for register 310; allowed while running.
            SetupControllerListValue(Res2Str("defrost_type"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, false, lvCollection);
        }

        private void btnDefrostAirDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            ushort val = 0;

            // If the label shows unused, the dialog starts from 0 instead of the register value;
            // range 0–1500 seconds.
            if (!txtDefrostAirDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                val = (ushort)GetUnsignedIntValue(addr);
            }

            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), (val) + "", Res2Str("sec"), (ushort)addr, 1, comment, 0, 1500);
        }

        private void btnCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:0~1500", Res2Str("range"));
            ushort val = 0;

            if (!txtCoolingDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                val = (ushort)GetUnsignedIntValue(addr);
            }
            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), (val) + "", Res2Str("sec"), (ushort)addr, 1, comment, 0, 1500);
        }
        #endregion

        #region
        private void btnTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);

            SetupWindows.ListValueItems lvCollection = new SetupWindows.ListValueItems();
            lvCollection.Add(0, Res2Str("indivisual"));
            lvCollection.Add(1, Res2Str("avg"));

            // Choices 0 individual and 1 average; the change is refused while the controller runs.
            SetupControllerListValue(Res2Str("control_sensor"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, true, lvCollection);

        }
        private void btnCp01Sensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);

            SetupWindows.ListValueItems lvCollection = new SetupWindows.ListValueItems();
            lvCollection.Add(0, Res2Str("unused"));
            lvCollection.Add(1, Res2Str("used"));

            // Two-way use choice, refused while the controller runs.
            SetupControllerListValue("CP01 " + Res2Str("sensor"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, true, lvCollection);
        }
        private void btnTemperSensor00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            // Tag is register × 10 + bit. For example, 3481 toggles bit 1 of register 348, the
            // same encoding SetSensorSetting reads for 3480–3483. The button must contain at least
            // three TextBlocks, otherwise nothing happens.
            int higher = addr / 10;
            int lower = addr % 10;
            IEnumerable<TextBlock> lst = FindVisualChildren<TextBlock>(button);
            if (lst != null && lst.Count() > 2)
            {
                TextBlock txt = lst.ElementAt(2);
                int addr_H = Util.CalAddress.mGetConverterAddressPos(higher);
                byte val = packet[addr_H + 1];
                SettingBitValue3(sender, (ushort)higher, (ushort)(1 << lower), (ushort)(1 << lower), Res2Str("used"), Res2Str("unused"), true);
            }
        }

        private void btnCP01TemperCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int val = GetSignedIntValue(addr);
            // Signed tenths with a factor of 10 and a range of -9.9 to 9.9; the final true refuses
            // the change while the controller runs.
            SetupControllerValue("CP01 " + Res2Str("temper_cal"), (val * 0.1) + "", "℃", (ushort)addr, 10, comment, -9.9, 9.9, true);
        }

        private void btnCP01HumiCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int val = GetSignedIntValue(addr);
            SetupControllerValue("CP01 " + Res2Str("humi_cal"), (val * 0.1) + "", "%", (ushort)addr, 10, comment, -9.9, 9.9, true);
        }

        private void btnTemperCal00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int val = GetSignedIntValue(addr);
            SetupControllerValue(Res2Str("temper_cal"), (val * 0.1) + "", "℃", (ushort)addr, 10, comment, -9.9, 9.9, true);
        }
        #endregion

        #region AO SETTING
        private void btnAOType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            SetupWindows.ListValueItems lvCollection = new SetupWindows.ListValueItems();
            lvCollection.Add(0, Res2Str("unused"));
            lvCollection.Add(1, Res2Str("temper"));
            lvCollection.Add(2, Res2Str("humi"));
            // Only tags 377 and 378 open a dialog; any other tag does nothing.
            if (addr == 377)
            {
                SetupControllerListValue(Res2Str("ao1_type"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, true, lvCollection);
            }
            else if (addr == 378)
            {
                SetupControllerListValue(Res2Str("ao2_type"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, true, lvCollection);
            }
        }

        private void btnAOCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:-10~10", Res2Str("range"));
            int val = GetSignedIntValue(addr);
            // Whole percent with a factor of 1, range -10 to 10.
            if (addr == 379)
            {
                SetupControllerValue(Res2Str("ao1_output_cal"), (val) + "", "%", (ushort)addr, 1, comment, -10, 10, true);
            }
            else if (addr == 380)
            {
                SetupControllerValue(Res2Str("ao2_output_cal"), (val) + "", "%", (ushort)addr, 1, comment, -10, 10, true);
            }
        }

        private void btnAODirection_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);

            int addr_H = Util.CalAddress.mGetConverterAddressPos(381);
            byte val = packet[addr_H + 1];

            // The tag is the bit index in register 381, so tag 1 toggles mask 2. A set bit means
            // reverse, matching SetFormatedAODirect.
            SettingBitValue3(sender, 381, (ushort)(1 << addr), (ushort)(1 << addr), Res2Str("reverse"), Res2Str("direct"), true);
        }

        private void btnAOAcc_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:0~20", Res2Str("range"));
            ushort val = (ushort)GetUnsignedIntValue(addr);
            // Tenths of a second with a factor of 10, range 0–20.
            if (addr == 382)
            {
                SetupControllerValue(Res2Str("ao1_acc"), (val * 0.1) + "", Res2Str("sec"), (ushort)addr, 10, comment, 0, 20, true);
            }
            else if (addr == 383)
            {
                SetupControllerValue(Res2Str("ao2_acc"), (val * 0.1) + "", Res2Str("sec"), (ushort)addr, 10, comment, 0, 20, true);
            }
        }

        private void btnAOLower_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:0~100", Res2Str("range"));
            ushort val = (ushort)GetUnsignedIntValue(addr);
            if (addr == 384)
            {
                SetupControllerValue(Res2Str("ao1_output_lower"), (val) + "", "%", (ushort)addr, 1, comment, 0, 100, true);
            }
            else if (addr == 385)
            {
                SetupControllerValue(Res2Str("ao2_output_lower"), (val) + "", "%", (ushort)addr, 1, comment, 0, 100, true);
            }
        }

        private void btnAOUpper_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment = string.Format("{0}:0~100", Res2Str("range"));
            ushort val = (ushort)GetUnsignedIntValue(addr);
            if (addr == 386)
            {
                SetupControllerValue(Res2Str("ao1_output_upper"), (val) + "", "%", (ushort)addr, 1, comment, 0, 100, true);
            }
            else if (addr == 387)
            {
                SetupControllerValue(Res2Str("ao2_output_upper"), (val) + "", "%", (ushort)addr, 1, comment, 0, 100, true);
            }

        }
        #endregion

        #region DI SENSING
        private void btnDISensing_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);

            string comment;
            ushort val;
            // Register 344 is in whole seconds with a factor of 1 and a range of 0–250; the others
            // are tenths with a factor of 10 and a range of 0–600. The value 0 is the single
            // matched value shown as unused. The last argument says whether the last known
            // register (recent_data index address minus 200) is already 0.
            if (addr == 344)
            {
                comment = string.Format("{0}:0~250", Res2Str("range"));
                val = (ushort)GetUnsignedIntValue(addr);
                SetupControllerValue_SingleMatchedValue(Res2Str("input_sensing_time"), val.ToString(), Res2Str("sec"), (ushort)addr, 1, comment, 0, 250, true,
                    0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0) ? true : false);
            }
            else
            {
                comment = string.Format("{0}:0~600", Res2Str("range"));
                val = (ushort)GetUnsignedIntValue(addr);
                SetupControllerValue_SingleMatchedValue(Res2Str("input_sensing_time"), (val * 0.1).ToString(), Res2Str("sec"), (ushort)addr, 10, comment, 0, 600, true,
                    0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0) ? true : false);
            }
        }
        #endregion

        #region PARAMETER
        private void btnParameter_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string str = "";
            switch (addr)
            {
                case 314:
                case 315:
                case 316:
                    // Picks the localized item name from the register before opening the dialog.
                    str = addr == 314 ? "outage_recovery" : addr == 315 ? "run_delay" : "stop_delay";
                    string comment = string.Format("{0}:0~600", Res2Str("range"));
                    ushort val = (ushort)GetUnsignedIntValue(addr);
                    SetupControllerValue(Res2Str(str), (val) + "", Res2Str("sec"), (ushort)addr, 1, comment, 0, 600, true);
                    break;
                case 317:
                case 318:
                    str = addr == 317 ? "airblow_type" : "heating_run";
                    SetupWindows.ListValueItems lvCollection = new SetupWindows.ListValueItems();
                    if (addr == 317)
                    {
                        lvCollection.Add(0, Res2Str("always"));
                        lvCollection.Add(1, Res2Str("interlock2"));
                        SetupControllerListValue(Res2Str("airblow_type"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, true, lvCollection);
                    }
                    else
                    {
                        lvCollection.Add(0, Res2Str("unused"));
                        lvCollection.Add(1, Res2Str("used"));
                        SetupControllerListValue(Res2Str("heating_run"), (ushort)GetUnsignedIntValue(addr), (ushort)addr, true, lvCollection);
                    }
                    break;
                case 319:
                case 320:
                    str = addr == 319 ? "control_temp_record_lower_limit" : "control_temp_record_upper_limit";
                    comment = string.Format("{0}:-40~40", Res2Str("range"));
                    val = (ushort)GetUnsignedIntValue(addr);
                    // The (short) cast turns the unsigned word back into a signed value: 65436
                    // becomes -100, which is shown as -10.
                    SetupControllerValue(Res2Str(str), ((short)val * 0.1) + "", "℃", (ushort)addr, 10, comment, -40, 40, true);
                    break;
                case 321:
                case 322:
                    str = addr == 321 ? "control_humi_record_lower_limit" : "control_humi_record_upper_limit";
                    comment = string.Format("{0}:0~100", Res2Str("range"));
                    val = (ushort)GetUnsignedIntValue(addr);
                    SetupControllerValue(Res2Str(str), (val * 0.1) + "", "%", (ushort)addr, 10, comment, 0, 100, true);
                    break;
                case 388:
                case 389:
                    str = addr == 388 ? "pumpdown" : "comp_delay";
                    comment = string.Format("{0}:0~600", Res2Str("range"));
                    val = (ushort)GetUnsignedIntValue(addr);
                    SetupControllerValue(Res2Str(str), val + "", "초", (ushort)addr, 1, comment, 0, 600, true);
                    break;

                case 392:
                    comment = string.Format("{0}:0.1~20.0℃", Res2Str("range"));
                    val = (ushort)GetUnsignedIntValue(addr);
                    SetupControllerValue(Res2Str("dehumi_stop_temper_dev"), (val * 0.1) + "", "℃", (ushort)addr, 10, comment, 0.1, 20, true);
                    break;

                // Tags 390 and 391 open nothing here.
                case 390:
                    break;
                case 391:
                    break;
            }
        }
        #endregion

        #region ALARM
        private void btnAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            string comment;
            ushort val;
            switch (addr)
            {
                case 345:
                case 346:
                    comment = string.Format("{0}:-40.0~40.0℃", Res2Str("range"));
                    val = (ushort)GetSignedIntValue(addr);
                    string str = addr == 345 ? "alarm_low_temper" : "alarm_high_temper";
                    // The starting text is built from recent_data (index address minus 200) rather
                    // than from the packet; -401 again marks the limit as unused.
                    SetupControllerValue_SingleMatchedValue(Res2Str(str), controller.recent_data[addr - 200] == -401 ? "사용안함" : (controller.recent_data[addr - 200] * 0.1) + "℃",
                            "℃", (ushort)addr, 10, comment, -40, 40, true, -401, Res2Str("unused"), controller.recent_data[addr - 200] == -401);
                    break;
                case 347:
                    comment = string.Format("{0}:0~60", Res2Str("range"));
                    // Plain count from 0 to 60 with a factor of 1.
                    val = (ushort)GetSignedIntValue(addr);
                    SetupControllerValue(Res2Str("lp_unstable"), (val) + "", Res2Str("count"), (ushort)addr, 1, comment, 0, 60, true);
                    break;
            }
        }
        #endregion

        #region Common
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // recent_data is indexed by register minus 200, so index 47 is register 247, the same
            // power register UpdateUI shows.
            SetupChangePowerValue(247, (ushort)(controller.recent_data[47]), 1);
        }

        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            ToggleButton tb = sender as ToggleButton;
            Description desc = tb.Tag as Description;
            // The button's Tag holds a Description whose Tag names the series, matched against the
            // tags set in Init. Unchecking only hides the line, so it keeps collecting points and
            // shows them again when checked.
            LineGraph line = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (line != null)
            {
                line.Visibility = Visibility.Visible;
            }
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            ToggleButton tb = sender as ToggleButton;
            Description desc = tb.Tag as Description;
            LineGraph line = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (line != null)
            {
                line.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Toggles bit curTabIndex of the register in the button's Tag, for example mask 4 on the
        /// third defrost tab, with ON/OFF labels and the unit number passed to SettingBitValue4.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
            SettingBitValue4(sender, (ushort)addr, (ushort)(1 << curTabIndex), (ushort)(1 << curTabIndex), "ON", "OFF", (curTabIndex + 1));
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            int addr = System.Convert.ToInt32(button.Tag);
            int curTabIndex = GetCurrentTabIndex(tabDefrostSetting);
            SettingBitValue4(sender, (ushort)addr, (ushort)(1 << curTabIndex), (ushort)(1 << curTabIndex), "ON", "OFF", (curTabIndex + 1));
        }

        protected void SetupControllerValue(string itemName, string curValue, string itemUnit,
                                   ushort address, double multiply,
                                   string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower)
        {
            // Checks run in this order: authority, controller present, then running state when
            // bUncontrollableOnPower is set; any failure shows a message and sends nothing.
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning) // 운전 상태 확인
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"),
                        Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            // multiply is the factor callers pair with their display scale: 10 for values shown in
            // tenths, 1 for whole units.
            XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit,
                address, multiply, comment, lowerRange, upperRange);
        }
        /// <summary>
        /// Toggles one bit of a register word after a Yes/No prompt. The current word comes from
        /// recent_data (register minus 200), and the label from the first child TextBlock of the
        /// button's StackPanel.
        /// </summary>
        protected void SettingBitValue3(object sender, ushort address, ushort bit, ushort mask_bit,
            string on_value, string off_value, bool bUncontrollableOnPower)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning) // 운전 상태 확인
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"),
                        Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            int recent_data_addr = address - 200;

            // turn_on holds the current state; the prompt offers the opposite value.
            bool turn_on = (controller.recent_data[recent_data_addr] & bit) > 0 ? true : false;
            Button button = sender as Button;
            if (button == null) return;

            StackPanel txt = button.Content as StackPanel;
            if (txt == null) return;
            if (txt.Children.Count < 2) return;

            TextBlock txt1 = txt.Children[0] as TextBlock;
            TextBlock txt2 = txt.Children[txt.Children.Count - 1] as TextBlock;

            if (txt1 == null || txt2 == null) return;

            string strPre = txt1.Text.Replace(":", "");

            var res = MessageBoxResult.Yes;
            if (turn_on)
                res = MessageBox.Show(string.Format("{0} {1} : {2}", strPre, Res2Str("changed"), off_value), strPre,
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show(string.Format("{0} {1} : {2}", strPre, Res2Str("changed"), on_value), strPre,
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (res == MessageBoxResult.No)
                return;

            // Flipped to the requested state before the new word is built.
            turn_on = !turn_on;

            // The other bits are kept: a current 0x0005 with bit 16 becomes 0x0015 when switched
            // on, and with bit 4 becomes 0x0001 when switched off.
            ushort value = (ushort)controller.recent_data[recent_data_addr];
            if (turn_on)
                value |= bit;
            else
                value &= (ushort)(0xffff - bit);

            string strPost = string.Format("{0} {1} : {2}", strPre, Res2Str("changed"), turn_on ? on_value : off_value);

            // The whole word is written; the result decides between the applied message and
            // XProtocolManager's error text.
            if (SetValueForController(address, (double)value, strPost))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        /// <summary>
        /// Same toggle as SettingBitValue3, except that the label comes from the StackPanel's Tag,
        /// which must be set, instead of from its first TextBlock.
        /// </summary>
        protected void SettingBitValue4(object sender, ushort address, ushort bit, ushort mask_bit, string on_value,
            string off_value, bool bUncontrollableOnPower, int unitnum)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning) // 운전 상태 확인
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"),
                        Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            int recent_data_addr = address - 200;

            bool turn_on = (controller.recent_data[recent_data_addr] & bit) > 0 ? true : false;
            Button button = sender as Button;
            if (button == null) return;

            StackPanel txt = button.Content as StackPanel;
            if (txt == null) return;
            if (txt.Children.Count < 2) return;

            TextBlock txt1 = txt.Children[0] as TextBlock;
            TextBlock txt2 = txt.Children[txt.Children.Count - 1] as TextBlock;

            if (txt1 == null || txt2 == null) return;

            string strPre = txt.Tag.ToString().Replace(":", "");

            var res = MessageBoxResult.Yes;
            if (turn_on)
                res = MessageBox.Show(string.Format("{0} {1} : {2}", strPre, Res2Str("changed"), off_value), strPre,
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show(string.Format("{0} {1} : {2}", strPre, Res2Str("changed"), on_value), strPre,
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (res == MessageBoxResult.No)
                return;

            turn_on = !turn_on;

            ushort value = (ushort)controller.recent_data[recent_data_addr];
            if (turn_on)
                value |= bit;
            else
                value &= (ushort)(0xffff - bit);

            string strPost = string.Format("{0} {1} : {2}", strPre, Res2Str("changed"), turn_on ? on_value : off_value);

            if (SetValueForController(address, (double)value, strPost))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        #region DI 접점 설정
        private void btnDICPCoolerFan1_Click(object sender, RoutedEventArgs e)
        {
            // Masks 1–128 cover the cooler fan and CDU contacts in bits 0–7, and the handlers
            // below use 256–32768 for LP and DEF in bits 8–15. These are the same bits UpdateUI
            // reads for the N.C/N.O labels.
            ushort address = 325;
            ushort bit = 1;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPCoolerFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 2;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPCoolerFan3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 4;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPCoolerFan4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 8;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPCDU1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 16;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPCDU2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 32;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPCDU3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 64;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPCDU4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 128;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 256;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 512;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPLP3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 1024;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPLP4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 2048;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPDEF1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 4096;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPDEF2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 8192;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPDEF3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 16384;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPDEF4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            ushort bit = 32768;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        private void btnDICPRemote_Click(object sender, RoutedEventArgs e)
        {
            // The remote contact lives in register 326 rather than 325, at mask 2.
            ushort address = 326;
            ushort bit = 2;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
        #endregion

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// The signature matches UpdateRealtimeGraphCall, so the call can be queued through
        /// Dispatcher.BeginInvoke with the eight values as arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4,
            double value7, double value8, double value9, double value10);
    }
}
