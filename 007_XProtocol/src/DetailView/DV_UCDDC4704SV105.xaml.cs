/*
 * Drives a WPF detail view for a controller with four cooler units: it decodes each incoming
 * register packet into unit states, setting panels, status LEDs and a rolling realtime chart, and
 * turns button clicks into controller writes. UpdateUI stores the packet in a field and queues
 * most UI work on the dispatcher, where the getters read 16-bit registers from that field at
 * CalAddress offsets, high byte first. Many panels are filled generically: tagged TextBlocks and
 * Images are found by walking the visual tree, and each Tag supplies a register address, sometimes
 * with a bit number appended. Per-unit settings follow the selected tab of the general or defrost
 * tab control, and that tab picks the row of the address tables. Click handlers check user
 * authority, a valid controller and, for some settings, that the controller is not running. They
 * then write through XProtocolManager or SetValueForController, and bit toggles are built from
 * controller.recent_data indexed by address minus 200.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Common;
using Util;
using Facilities;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Media;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC4704SV105.xaml에 대한 상호 작용 논리
    /// </summary>
    /// - DDC 4704 실외기 상세 화면 -
    public partial class DV_UCDDC4704SV105 : BaseDetailView
    {
        /// <summary>
        /// 실시간 그래프 갱신 델리게이트
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value7,
            double value8, double value9, double value10);

        /// <summary>
        /// 유닛 실외기 객체
        /// </summary>
        private UnitCooler_6Step_Base UnitCooler = null;

        /// <summary>
        /// 스케줄 차트 윈도우
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// 실시간 그래프 시리즈 모음
        /// </summary>
        List<LineGraph> SeriesCollection = new List<LineGraph>();

        /// <summary>
        /// 실시간 그래프 수집 데이터
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_temper1;
        /// <summary>
        /// Point buffers for the realtime chart, one per plotted line. Init wraps each one in an
        /// EnumerableDataSource, and UpdateRealtimeGraphCall trims old points and appends new ones
        /// on the dispatcher, so the plotter follows the collections as they change.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_temper2;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper3;
        ObservableCollection<RealtimeGraphItem> rtgraph_temper4;
        ObservableCollection<RealtimeGraphItem> rtgraph_SettingHumi;
        ObservableCollection<RealtimeGraphItem> rtgraph_CurrHumi;
        ObservableCollection<RealtimeGraphItem> rtgraph_temperAvg;
        ObservableCollection<RealtimeGraphItem> rtgraph_Settingtemper;
        ObservableCollection<RealtimeGraphItem> rtgraph_Currtemper;

        /// <summary>
        /// 데이터 패킷
        /// </summary>
        byte[] packet = null;

        /// <summary>
        /// 기기 사용유무 데이터
        /// </summary>
        List<bool> useYn = new List<bool>();

        /// <summary>
        /// 기기 DI1 설정 데이터
        /// </summary>
        List<byte> diNcNo = new List<byte>();

        /// <summary>
        /// 컨트롤러 설정 제어 주소
        /// 기기 설정탭에 맞는 제어 주소 매핑
        /// </summary>
        ushort[,] CommandAddressMap = new ushort[,]
        {
            { 248,    249,    250},
            { 263,    264,    265},
            { 278,    279,    280},
            { 293,    294,    295}
        };

        /// <summary>
        /// 온도값 바인딩
        /// </summary>
        int[,] temperInfo = new int[,]
        {
            { 211,    248 },
            { 212,    263 },
            { 213,    278 },
            { 214,    293 }
        };

        /// <summary>
        /// 운전상태 바인딩
        /// </summary>
        int[] stateInfo = new int[]
        {
            229,
            230,
            231,
            232
        };
        /// <summary>
        /// 제상방식 바인딩
        /// </summary>
        int[] defrostType = new int[]
        {
            251,
            266,
            281,
            296
        };
        /// <summary>
        /// 제상 시간 바인딩
        /// </summary>
        int[] defrostOpTime = new int[]
        {
            252,
            267,
            282,
            297
        };
        /// <summary>
        /// 제상 횟수 바인딩
        /// </summary>
        int[] defrostOpCount = new int[]
        {
            253,
            268,
            283,
            298,
        };
        /// <summary>
        /// 제상 스케줄 바인딩
        /// </summary>
        private int[,] defrostSchedule = new int[,]
        {
            { 254, 255, 256, 257, 258, 259, 260, 261, 262 },
            { 269, 270, 271, 272, 273, 274, 275, 276, 277 },
            { 284, 285, 286, 287, 288, 289, 290, 291, 292 },
            { 299, 300, 301, 302, 303, 304, 305, 306, 307 }
        };

        /// <summary>
        /// 생성자
        /// </summary>
        public DV_UCDDC4704SV105()
        {
            // Designer path: controller stays null and Init is not run, so UpdateUI returns at its
            // null check and the chart has no series.
            InitializeComponent();
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public DV_UCDDC4704SV105(Controller controller, string controllerName)
        {
            // InitializeComponent must run first because UpdateTextBlock and Init use named
            // elements such as txtDetailController and realtimePlotter, which it creates.
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            // UpdateUI and most click handlers check this field and refuse to act while it is
            // null.
            this.controller = controller;
            // Init builds the chart series once for this view; each call adds a full set of lines
            // to realtimePlotter.
            Init();                        
        }

        /// <summary>
        /// 초기화
        /// </summary>
        private void Init()
        {
            // plotter 설정
            realtimePlotter.NewLegendVisible = false;

            // 실시간 그래프 커넥터 초기화
            NewLegendItem item = new NewLegendItem();

            // 라인 그래프 색상
            Color[] defaultLineColors = new Color[]
            {
            ///#AC7147
            Color.FromRgb(172,113,71),
            ///#A8523E
            Color.FromRgb(168,82,62),
            ///#DB6452
            Color.FromRgb(219,100,82),
            ///#503E00
            Color.FromRgb(80,63,0),
            new Color(),
            new Color(),
            ///#00764a
            Color.FromRgb(0,118,74),
            ///#00555b
            Color.FromRgb(0,85,91),
            ///#00959f
            Color.FromRgb(0,149,159),
            ///#3374ba
            Color.FromRgb(51,116,186)
            };

            // Eight buffers are created here, in the same order as the series below. Each one is
            // bound once and later changed in place, so the plotter sees updates through the
            // collection rather than through a new data source.
            rtgraph_temper1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temper4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_SettingHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_CurrHumi = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_temperAvg = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_Currtemper = new ObservableCollection<RealtimeGraphItem>();

            // Each AddLineGraph call pairs a buffer with a colour from defaultLineColors and a
            // legend caption built from localized resources; every series has a line width of 2.
            LineGraph l1 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper1),
                defaultLineColors[0],
                2,
                 string.Format("{0}{1}",Res2Str("unit1"), Res2Str("temper")));

            LineGraph l2 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper2),
                defaultLineColors[1],
                2,
                 string.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")));

            LineGraph l3 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper3),
                defaultLineColors[2],
                2,
                string.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")));

            LineGraph l4 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temper4),
                defaultLineColors[3],
                2,
                string.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")));

            // Colour slots 4 and 5 hold default colours and are skipped, so the humidity, average
            // and current temperature lines take slots 6 to 9. This keeps each colour index equal
            // to the Tag set below.
            LineGraph l7 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_SettingHumi),
                defaultLineColors[6],
                2,
                 string.Format("{0}", Res2Str("set_humi")));

            LineGraph l8 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_CurrHumi),
                defaultLineColors[7],
                2,
                 string.Format("{0}", Res2Str("current_humi")));

            LineGraph l9 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_temperAvg),
                defaultLineColors[8],
                2,
                 string.Format("{0}", Res2Str("avg_temp2")));

            LineGraph l10 = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_Currtemper),
                defaultLineColors[9],
                2,
                 string.Format("{0}", Res2Str("current_temp")));

            // The Tag string is the key the legend toggle handlers compare against to find a
            // series. The values mirror the colour slot numbers, so "4" and "5" are never
            // assigned.
            l1.Description.Tag = "0";
            l2.Description.Tag = "1";
            l3.Description.Tag = "2";
            l4.Description.Tag = "3";
            l7.Description.Tag = "6";
            l8.Description.Tag = "7";
            l9.Description.Tag = "8";
            l10.Description.Tag = "9";

            // SeriesCollection is the lookup list for ToggleButton_Checked and
            // ToggleButton_Unchecked; a series not added here could not be shown or hidden from
            // the legend.
            SeriesCollection.Add(l1);
            SeriesCollection.Add(l2);
            SeriesCollection.Add(l3);
            SeriesCollection.Add(l4);
            SeriesCollection.Add(l7);
            SeriesCollection.Add(l8);
            SeriesCollection.Add(l9);
            SeriesCollection.Add(l10);
        }

        /// <summary>
        /// UI 인터페이스 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Shows the power image with value 0 and mode 0 before any packet has arrived;
            // UpdateUI later passes the live low byte of register 247 with mode 1.
            SetImagePowerButton(imgPower, 0, 0);
        }

        /// <summary>
        /// 실시간 그래프 초기 설정
        /// </summary>
        /// <param name="rates"></param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The data source reads the live collection, so later Add and RemoveAt calls on rates
            // are what move the line.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is the point's timestamp converted through dateAxis, so the horizontal axis is
            // wall-clock time. Y is the stored Rate, which the caller has already scaled to
            // engineering units.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// 실시간 그래프 갱신
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value7,
            double value8, double value9, double value10)
        {
            // The collections are bound to the plotter, so the change is queued on the plotter's
            // dispatcher with BeginInvoke. This method returns before the points are actually
            // added.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1, value2, value3, value4, value7,
                value8, value9, value10);
        }

        /// <summary>
        /// 실시간 그래프 갱신
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value7,
            double value8, double value9, double value10)
        {
            // One timestamp is taken for the whole batch, so every series gets its new point at
            // the same X value.
            DateTime dt = DateTime.Now;

            // Any exception during trimming or appending is swallowed. A failed update leaves the
            // chart as it was, and the next packet tries again.
            try
            {
                // 그래프가 너무 많으면 오래된 것 삭제
                while (rtgraph_temper1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper1[0];
                    // Points are appended with increasing timestamps, so the oldest one sits at
                    // index 0, and the loop drops from the front until it meets a point inside the
                    // window. RealtimeGraphWidth is in minutes: with a width of 10, points older
                    // than 600 seconds are removed.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper1.RemoveAt(0);
                    else
                        break;
                }
                // The same trimming runs for each remaining buffer. All buffers receive points at
                // the same moments, so their lengths normally stay equal.
                while (rtgraph_temper2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temper3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temper4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temper4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temper4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_SettingHumi.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_SettingHumi[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_SettingHumi.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_CurrHumi.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_CurrHumi[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_CurrHumi.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_temperAvg.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_temperAvg[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_temperAvg.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_Currtemper.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_Currtemper[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_Currtemper.RemoveAt(0);
                    else
                        break;
                }

                // 새로운 데이터 추가
                rtgraph_temper1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                // value1 to value4 feed the four unit temperature lines, and value7 to value10
                // feed the lines tagged "6" to "9" in that order.
                rtgraph_temper2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
                rtgraph_temper3.Add(new RealtimeGraphItem { Date = dt, Rate = value3 });
                rtgraph_temper4.Add(new RealtimeGraphItem { Date = dt, Rate = value4 });
                rtgraph_SettingHumi.Add(new RealtimeGraphItem { Date = dt, Rate = value7 });
                rtgraph_CurrHumi.Add(new RealtimeGraphItem { Date = dt, Rate = value8 });
                rtgraph_temperAvg.Add(new RealtimeGraphItem { Date = dt, Rate = value9 });
                rtgraph_Currtemper.Add(new RealtimeGraphItem { Date = dt, Rate = value10 });

            }
            catch (Exception)
            {
            }
            finally
            {
                // Log...
                Console.WriteLine(realtimePlotter);
            }
        }

        /// <summary>
        /// 상세화면 갱신
        /// </summary>
        /// <param name="packet"></param>
        public override void UpdateUI(byte[] packet)
        {
            // An empty packet or a missing controller leaves the whole view untouched, including
            // the chart, and the packet field keeps its previous contents.
            if (packet == null) return;
            if (packet.Length == 0) return;
            if (controller == null) return;

            // The packet is kept in a field because every register getter and every click handler
            // reads from it. The queued dispatcher work reads this field when it runs, so it sees
            // whichever packet was stored last.
            this.packet = packet;

            // 메인화면 그리기
            int index = CalAddress.mGetConverterAddressPos(247);
            // Register 247's low byte drives the power image. Packets place each register's high
            // byte first, which is why the low byte is at index + 1.
            SetImagePowerButton(imgPower, packet[index + 1], 1);

            // 기기 사용 유무
            useYn = GetEquipUseYn();
            // 기기 DI 설정 값
            diNcNo = GetDI1Setting();

            // Everything inside this lambda runs later on the view's dispatcher. The DI captions
            // and the chart values after this call are handled immediately, before the lambda
            // runs.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    // 메인모드 표시
                    int mainMode = GetUnsignedIntValue(357);
                    brMode.Tag = string.Format("{0}",mainMode);

                    // Register 357 selects the cooler diagram: 0 picks the child named "indi", and
                    // any other value picks "avg". The caption in txtSetupTemper changes to match.
                    if (mainMode == 0)
                    {
                        txtSetupTemper.Text = string.Format("{0}", Res2Str("indivisual"));
                        UnitCooler = FindVisualChildren<UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("indi"));
                    }
                    else
                    {
                        txtSetupTemper.Text = string.Format("{0}", Res2Str("avg"));
                        UnitCooler = FindVisualChildren<UnitCooler_6Step_Base>(bodyContent).FirstOrDefault(x => x.Name.Equals("avg"));
                    }
                    // If the chosen diagram is not in the visual tree, the rest of this callback
                    // is skipped. The setting panels, status LEDs and schedule window are then not
                    // refreshed for this packet.
                    if (UnitCooler == null) return;

                    // 유닛 이름 설정
                    for (int i = 0; i < 6; i++)
                    {
                        // The diagram has six unit slots, and all six are renamed on each packet,
                        // even though only the first four receive data below.
                        UnitCooler.SetUnitName(i, Res2Str("unit" + (i + 1)));
                    }

                    // 추가 데이터 표기
                    txtTemperAll.Text = string.Format("{0:F1}℃", GetSignedIntValue(224) * 0.1);
                    // Registers 224 to 226 and 308 are signed tenths shown with one decimal: a raw
                    // -35 shows as -3.5℃, and a raw 655 as 65.5%.
                    txtCurrTemper.Text = string.Format("{0:F1}℃", GetSignedIntValue(225) * 0.1);
                    txtCurrentHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(226) * 0.1);
                    txtSettingHumidity.Text = string.Format("{0:F1}%", GetSignedIntValue(308) * 0.1);

                    // useYn always holds six entries, taken from bits 0-5 of register 324. The
                    // per-unit address tables have only four rows, so only the first four units
                    // are shown.
                    for (int i = 0; i < useYn.Count && i < temperInfo.GetLength(0); i++)
                    {
                        // SetUseYn is called only when the diagram's enabled state differs from
                        // the register 324 flag, so units whose state has not changed are not
                        // reset on every packet.
                        if (useYn[i] != UnitCooler.IsUnitEnabled(i))
                        {
                            UnitCooler.SetUseYn(i, useYn[i]);
                        }
                        if (useYn[i])
                        {
                            // 온도값표시
                            UnitCooler.SetCurrentTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 0]));
                            // In temperInfo, column 0 is the unit's measured temperature register
                            // and column 1 its set temperature register. Column 1 is the same
                            // address as the first column of CommandAddressMap for that unit.
                            UnitCooler.SetSettingTemperOfUnit(i, GetTemperatureInfo(temperInfo[i, 1]));

                            // 운전상태표시
                            int value = GetUnsignedIntValue(stateInfo[i]);
                            // stateInfo holds one operating-state register per unit, and its value
                            // goes to the diagram unchanged; disabled units get -1 instead.
                            UnitCooler.SetControlState(i, value);

                            // Register 207 packs one run flag per unit, four bits apart: unit 1 at
                            // bit 0, unit 2 at bit 4, unit 3 at bit 8 and unit 4 at bit 12. A raw
                            // 0x0110, for example, shows units 2 and 3 running and units 1 and 4
                            // stopped.
                            int agentState = GetUnsignedIntValue(207);
                            ushort extracted = 0;
                            // Only indices 0 to 3 reach this switch, because the loop is bounded
                            // by the four rows of temperInfo.
                            switch (i)
                            {
                                case 0:
                                    extracted = ExtractBits((ushort)agentState, (ushort)1, 0);
                                    break;
                                case 1:
                                    extracted = ExtractBits((ushort)agentState, (ushort)1, 4);
                                    break;
                                case 2:
                                    extracted = ExtractBits((ushort)agentState, (ushort)1, 8);
                                    break;
                                case 3:
                                    extracted = ExtractBits((ushort)agentState, (ushort)1, 12);
                                    break;
                            }

                            if (extracted == 0)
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
                            // A disabled unit is forced to stopped with state -1, whatever
                            // register 207 says.
                            UnitCooler.Run(i, false);
                            UnitCooler.SetControlState(i, -1);
                        }
                    }

                    // All these helpers read the same packet field. The general and defrost values
                    // they show belong to whichever tab is selected when the callback runs.
                    SetGeneralSetting();
                    // Each call finds the named TextBlock inside the general tab control and fills
                    // it from the CommandAddressMap row of the selected tab.
                    SetGeneralSettingValue("txtSetTemper", Category.SET_TEMPER);
                    SetGeneralSettingValue("txtSetCoolingdev", Category.SET_COOLING_DEV);
                    SetGeneralSettingValue("txtSetHeatingdev", Category.SET_HEATING_DEV);

                    // The defrost fields follow the selected tab of tabDefrostSetting. Type,
                    // duration and count come from the per-unit tables, while status and forced
                    // defrost use the tab index as a bit number.
                    SetDefrostType("txtDefrostType");
                    SetDefrostOperationTime("txtOperationTime");
                    SetDefrostOperationCount("txtDefrostingCount");
                    SetDefrostStatus("txtDefrostStatus");
                    SetForceDefrost("txtForceDefrost");

                    // 제상 스케줄 모듈 표시
                    if (defrostScheduleWnd != null)
                    {
                        // defrostScheduleWnd is non-null only while the modal dialog from
                        // btnSetupDefrostSchedule_Click is open, so this block keeps the open
                        // chart in step with incoming packets.
                        int tabIndex = GetCurrentTabIndex(tabDefrostSetting);
                        ushort count = GetDefrostOpCount(tabIndex);
                        // 현재 시간 설정
                        defrostScheduleWnd.scheduleChart.SetCurrentTime(
                            CalAddress.mGetConverterAddrToLowByte(packet, 200),
                            CalAddress.mGetConverterAddrToLowByte(packet, 201)
                            );
                        // The chart's current time comes from the low bytes of registers 200 and
                        // 201. Slots 1 to count are marked used and filled from the unit's
                        // schedule registers, with the high byte as hour and the low byte as
                        // minute; a raw 0x061E, for example, becomes 06:30.
                        if (count > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i + 1, true);
                                defrostScheduleWnd.scheduleChart.SetDefrostTime(i + 1,
                                       CalAddress.mGetConverterAddrToHighByte(packet, defrostSchedule[tabIndex, i]),
                                       CalAddress.mGetConverterAddrToLowByte(packet, defrostSchedule[tabIndex, i]),
                                       count);
                            }
                        }
                        // The remaining slots up to 9 are cleared. With a count of 3, slots 4 to 9
                        // are marked not used, and with a count of 0 all nine are.
                        if (count < 9)
                        {
                            for (int i = count + 1; i < 10; )
                            {
                                defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i++, false);
                            }
                        }
                    }

                    // These fill the advanced setting grids. SetDefrostAdvanceSetting also
                    // switches the defrost tabs between the individual and synchronized layouts,
                    // which changes the tab index the defrost helpers read on the next packet.
                    SetDefrostAdvanceSetting();
                    SetRunSystemSetting();
                    SetSensorSetting();
                    SetAOSetting();
                    SetDISesingSetting();
                    SetParametersSetting();
                    SetAlarmSetting();

                    // Status panels: Image LEDs for system state, outputs and alarms, and text for
                    // accumulated hours.
                    SetSystemStatus();
                    SetOutputStatus();
                    SetAlarmStatus();
                    SetIntegralStatus();
                }
            ));

            // DI 접점 설정 표시
            int diIndex = CalAddress.mGetConverterAddressPos(325);
            // Register 325's low byte carries the cooler-fan contacts in bits 0-3 and the CDU
            // contacts in bits 4-7. A set bit shows N.C and a clear bit shows N.O.
            UpdateTextBlock(txtDICPCoolerFan1, (packet[diIndex + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan2, (packet[diIndex + 1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan3, (packet[diIndex + 1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCoolerFan4, (packet[diIndex + 1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU1, (packet[diIndex + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU2, (packet[diIndex + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU3, (packet[diIndex + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPCDU4, (packet[diIndex + 1] & 0x80) > 0 ? "N.C" : "N.O");
            // The LP contacts are bits 0-3 of the high byte at offset + 0, which are bits 8-11 of
            // the 16-bit register. This is why the LP click handlers toggle masks 0x0100 to
            // 0x0800.
            UpdateTextBlock(txtDICPLP1, (packet[diIndex] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP2, (packet[diIndex] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP3, (packet[diIndex] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtDICPLP4, (packet[diIndex] & 0x08) > 0 ? "N.C" : "N.O");
            diIndex = CalAddress.mGetConverterAddressPos(326);
            // Bit 1 of register 326's low byte is the remote-input contact; btnDICPRemote_Click
            // toggles it with mask 0x0002.
            UpdateTextBlock(txtDICPRemote, (packet[diIndex + 1] & 0x02) > 0 ? "N.C" : "N.O");

            // The chart values are read here straight from the packet argument's stored copy,
            // outside the dispatcher callback.
            int curTemp1 = GetSignedIntValue(211);
            int curTemp2 = GetSignedIntValue(212);
            int curTemp3 = GetSignedIntValue(213);
            int curTemp4 = GetSignedIntValue(214);
            int currSettingHumi = GetSignedIntValue(308);
            int currSetHumi = GetSignedIntValue(226);
            int currWaterSupply = GetSignedIntValue(224);
            int currWaterDrain = GetSignedIntValue(225);

            // All eight values are signed tenths scaled here, so a raw 235 plots as 23.5.
            // Registers 308 and 226 feed the set and current humidity lines, and 224 and 225 feed
            // the average and current temperature lines, matching the text fields above.
            UpdateRealtimeGraph(curTemp1 * 0.1, curTemp2 * 0.1,
                                curTemp3 * 0.1, curTemp4 * 0.1,
                                currSettingHumi * 0.1, currSetHumi * 0.1,
                                currWaterSupply * 0.1, currWaterDrain * 0.1);
            
        }

        /// <summary>
        /// Unsigned Int 형 값 반환
        /// </summary>
        /// <param name="address"></param>
        private int GetUnsignedIntValue(int address)
        {
            // Registers are stored high byte first in packet. Swapping the two bytes into cValue
            // lets BitConverter read the value, since it follows the host byte order, which is
            // little-endian on the usual Windows machines. Bytes 0x01 0x2C at the register offset
            // give 300.
            byte[] cValue = new byte[2];
            int index = CalAddress.mGetConverterAddressPos(address);
            cValue[0] = packet[index + 1];
            cValue[1] = packet[index + 0];

            // Returns 0 to 65535. An address whose offset falls outside the packet throws
            // IndexOutOfRangeException; inside the dispatcher callback, that stops the rest of the
            // refresh.
            return BitConverter.ToUInt16(cValue, 0);
        }
        /// <summary>
        /// Same byte swap as GetUnsignedIntValue, but read as a two's-complement Int16. The bytes
        /// 0xFF 0x9C give -100, which is -10.0 after the usual 0.1 scaling.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] cValue = new byte[2];
            int index = CalAddress.mGetConverterAddressPos(address);
            cValue[0] = packet[index + 1];
            cValue[1] = packet[index + 0];

            return BitConverter.ToInt16(cValue, 0);
        }

        /// <summary>
        /// Formats a signed tenths register as one-decimal Celsius text for the unit diagram: a raw
        /// 215 becomes "21.5℃".
        /// </summary>
        private string GetTemperatureInfo(int address)
        {
            short value;
            byte[] cValue = new byte[2];
            int index = CalAddress.mGetConverterAddressPos(address);
            cValue[0] = packet[index + 1];
            cValue[1] = packet[index + 0];

            value = BitConverter.ToInt16(cValue, 0);

            return string.Format("{0:F1}℃", value * 0.1);
        }

        /// <summary>
        /// Byte에서 지정된 비트만 추출
        /// </summary>
        /// <param name="src"></param>
        /// <param name="area"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            // Shifts the wanted bit down to position 0 and masks it with area, so with area 1 the
            // result is 0 or 1. For src 0x24, loc 2 returns 1 and loc 3 returns 0.
            byte ext = (byte)((src >> loc) & area);

            return ext;
        }

        /// <summary>
        /// ushort(uint16_t)에서 지정된 비트만 추출
        /// </summary>
        /// <param name="src"></param>
        /// <param name="area"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        public static ushort ExtractBits(ushort src, ushort area, int loc)
        {
            // 16-bit variant, used for register 207 so that bits above 7 can be reached: loc 12 on
            // 0x1000 returns 1.
            return (ushort)((src >> loc) & area);
        }

        /// <summary>
        /// 센서 사용 유무 반환
        /// </summary>
        /// <returns></returns>
        private List<bool> GetEquipUseYn()
        {
            List<bool> results = new List<bool>();

            // Only the low byte of register 324 is read, giving six flags from bits 0-5. Entry i
            // of the result belongs to unit i+1, and the high byte is ignored.
            int index = CalAddress.mGetConverterAddressPos(324);
            byte regValue = packet[index + 1];

            for (int i = 0; i < 6; i++)
            {
                byte value = ExtractBits(regValue, 1, i);
                if (value == 1)
                {
                    results.Add(true);
                }
                else
                {
                    results.Add(false);
                }
            }

            return results;
        }

        /// <summary>
        /// DI1 설정 반환
        /// </summary>
        /// <returns></returns>
        private List<byte> GetDI1Setting()
        {
            // Builds twelve flags from register 325. Entries 0-7 are low-byte bits 0-7 and entries
            // 8-11 are high-byte bits 0-3, the same layout the DI captions use in UpdateUI.
            List<byte> results = new List<byte>();

            int index = CalAddress.mGetConverterAddressPos(325);
            byte regValue = packet[index + 1];

            for (int i = 0; i < 8; i++)
            {
                byte value = ExtractBits(regValue, 1, i);
                results.Add(value);
            }

            regValue = packet[index];
            for (int i = 0; i < 4; i++)
            {
                byte value = ExtractBits(regValue, 1, i);
                results.Add(value);
            }

            return results;
        }

        /// <summary>
        /// DI2 설정 반환
        /// </summary>
        /// <returns></returns>
        private List<byte> GetDI2Setting()
        {
            List<byte> results = new List<byte>();

            // Reads two flags, bits 0 and 1 of register 326's low byte.
            int index = CalAddress.mGetConverterAddressPos(326);
            byte regValue = packet[index + 1];

            for (int i = 0; i < 2; i++)
            {
                byte value = ExtractBits(regValue, 1, i);
                results.Add(value);
            }

            return results;
        }

        /// <summary>
        /// DI 센싱 타임 입력
        /// </summary>
        private void SetDISesingSetting()
        {
            // Every TextBlock with a Tag under grdDISensing is treated as a register display, and
            // its Tag is parsed as the address. FindVisualChildren is lazy, so Count() and each
            // ElementAt(i) walk the grid's visual tree again.
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdDISensing).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                int value = GetUnsignedIntValue(addr);

                // Register 344 holds whole seconds, while the other sensing times hold tenths, and
                // 0 means the input is not used. A raw 25 therefore shows as 25 seconds at 344 and
                // as 2.5 seconds elsewhere.
                if (addr == 344)
                {
                    if (value == 0)
                        item.Text = Res2Str("unused");
                    else
                        item.Text = string.Format("{0:F0}{1}", value, Res2Str("sec"));
                }
                else
                {
                    if (value == 0)
                        item.Text = Res2Str("unused");
                    else
                        item.Text = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
                }
            }
        }

        /// <summary>
        /// 파라미터 설정 입력
        /// </summary>
        private void SetParametersSetting()
        {
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdParameter).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                int value;

                // TextBlocks whose Tag is not listed in this switch keep their previous text.
                switch (addr)
                {
                    case 313:   // 설정 온도차 범위
                        value = GetUnsignedIntValue(addr);
                        item.Text = string.Format("{0}", value);
                        break;

                    case 314:   // 운전 딜레이
                    case 315:   // 정지 딜레이
                    case 316:   // 정전 복구 딜레이
                        value = GetUnsignedIntValue(addr);
                        // 0 shows the "unused" text; any other value is shown as whole seconds.
                        item.Text = (value == 0) ?
                            Res2Str("unused") :
                            string.Format("{0}{1}", value, Res2Str("sec"));
                        break;

                    case 317: // 송풍기 운전 방식
                        value = GetUnsignedIntValue(addr);
                        // Only 0 maps to the always-on wording; every non-zero value shows the
                        // interlock wording.
                        item.Text = (value == 0) ? 
                            Res2Str("always") :
                            Res2Str("interlock2");
                        break;

                    case 318: // 난방 방식
                        value = GetUnsignedIntValue(addr);
                        item.Text = (value == 0) ?
                            Res2Str("unused") :
                            Res2Str("used");
                        break;

                    case 319: // 제어온도기록 하한
                    case 320: // 제어온도기록 상한                    
                        // Limits 319 and 320 are signed tenths of a degree, shown with default
                        // number formatting rather than a fixed decimal count.
                        value = GetSignedIntValue(addr);
                        item.Text = string.Format("{0}{1}", value * 0.1, "℃");
                        break;

                    case 321: // 제어습도기록 하한
                    case 322: // 제어습도기록 상한
                        value = GetSignedIntValue(addr);
                        item.Text = string.Format("{0}{1}", value * 0.1, "%");
                        break;

                    case 388: // 펌프다운 시간
                    case 389: // 압축기 딜레이
                        value = GetUnsignedIntValue(addr);
                        // Pump-down time and compressor delay are whole seconds, shown with a
                        // fixed unit literal instead of the localized "sec" resource.
                        item.Text = string.Format("{0}{1}", value, "초");
                        break;
                }
            }
        }

        /// <summary>
        /// 경보 입력
        /// </summary>
        private void SetAlarmSetting()
        {
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdAlarm).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                int value;

                switch (addr)
                {
                    case 345:
                    case 346:
                        value = GetSignedIntValue(addr);
                        // -401 is treated as the disabled marker for the low and high temperature
                        // alarms; any other value is shown as signed tenths of a degree.
                        if (value == -401)
                        {
                            item.Text = string.Format("{0}", Res2Str("unused"));                                
                        }
                        else
                        {
                            item.Text = string.Format("{0}{1}", value * 0.1, "℃");
                        }
                        break;

                    case 347:
                        value = GetSignedIntValue(addr);
                        // For register 347, 0 shows the "unused" text and any other value is shown
                        // as a plain count.
                        if (value == 0)
                        {
                            item.Text = string.Format("{0}", Res2Str("unused"));
                        }
                        else
                        {
                            item.Text = string.Format("{0}{1}", value, Res2Str("count"));
                        }
                        break;
                   
                }
            }
        }
        
        /// <summary>
        /// Lights one system LED per tagged Image. Tags normally encode register * 10 + bit, so a
        /// Tag of 2293 tests bit 3 of register 229's low byte.
        /// </summary>
        private void SetSystemStatus()
        {
            IEnumerable<Image> sensorItems = FindVisualChildren<Image>(grdSystemStatus).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                Image item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);

                int spAddr = 0;
                int spOffset = 0;
                int spRealAddr = 0;
                byte cValue;
                
                // 24715 is the one tag written as register * 100 + bit: register 247, bit 15. That
                // bit is bit 7 of the high byte at offset + 0, hence the 0x80 mask.
                if (addr == 24715)
                {
                    spAddr = addr / 100;
                    spOffset = addr % 100;
                    spRealAddr = CalAddress.mGetConverterAddressPos(spAddr);
                    cValue = packet[spRealAddr];

                    SetLEDForSystem(cValue, 0x0001 << 7, item);
                    continue;
                }

                spAddr = addr / 10;
                spOffset = addr % 10;
                spRealAddr = CalAddress.mGetConverterAddressPos(spAddr);
                // The general case reads only the low byte, so bit digits 0-7 are meaningful. The
                // mask is 1 shifted left by the tag's last digit.
                cValue = packet[spRealAddr + 1];

                SetLEDForSystem(cValue, (byte)(0x0001 << spOffset), item);
            }
        }

        /// <summary>
        /// 출력상태 확인
        /// </summary>
        private void SetOutputStatus()
        {
            IEnumerable<Image> sensorItems = FindVisualChildren<Image>(grdOutput).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                Image item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);

                // Output tags encode register * 100 + bit, with bits 0-15. Bits 0-7 test the low
                // byte at offset + 1; bits 8-15 test the high byte at offset + 0 after 8 is
                // subtracted. Tag 23010, for example, tests bit 2 of register 230's high byte.
                int spAddr = addr / 100;
                int spOffset = addr % 100;

                int spRealAddr = CalAddress.mGetConverterAddressPos(spAddr);
                byte cValue = 0;

                if (spOffset < 8)
                {
                    cValue = packet[spRealAddr + 1];
                    SetLEDForSystem(cValue, (byte)(0x0001 << spOffset), item);
                }
                else
                {
                    spOffset -= 8;
                    cValue = packet[spRealAddr];
                    SetLEDForSystem(cValue, (byte)(0x0001 << spOffset), item);
                }
            }
        }

        /// <summary>
        /// 경보 상태 확인
        /// </summary>
        private void SetAlarmStatus()
        {
            IEnumerable<Image> sensorItems = FindVisualChildren<Image>(grdAlarmStatus).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                Image item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);

                // Uses the same register * 100 + bit decoding as SetOutputStatus, but the LED is
                // drawn in the warning style through SetLEDForWarning.
                int spAddr = addr / 100;
                int spOffset = addr % 100;
                int spRealAddr = CalAddress.mGetConverterAddressPos(spAddr);
                byte cValue = 0;

                if (spOffset < 8)
                {
                    cValue = packet[spRealAddr + 1];
                    SetLEDForWarning(cValue, (byte)(0x0001 << spOffset), item);
                }
                else
                {
                    spOffset -= 8;
                    cValue = packet[spRealAddr];
                    SetLEDForWarning(cValue, (byte)(0x0001 << spOffset), item);
                }
            }
        }

        /// <summary>
        /// 누계시간 확인
        /// </summary>
        private void SetIntegralStatus()
        {
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdIntegral).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                // Accumulated hours are plain unsigned registers from 0 to 65535, shown with the
                // hours suffix.
                int value = GetUnsignedIntValue(addr);

                item.Text = string.Format("{0}{1}", value, Res2Str("hours"));
            }
        }

        /// <summary>
        /// 센서 설정 표시 매서드
        /// </summary>
        private void SetSensorSetting()
        {
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdSensor).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                int value;

                switch (addr)
                {
                    case 358:
                        value = GetUnsignedIntValue(addr);
                        item.Text = (value == 0) ?
                            Res2Str("unused") : Res2Str("used");

                        // When the CP01 sensor register 358 is 0, the CP01 temperature and
                        // humidity borders are collapsed, and any non-zero value shows them again.
                        // The layout therefore follows the register on every packet.
                        if(value == 0)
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

                    case 359: // CP01 온도 보정
                    case 360: // CP01 습도 보정
                        value = GetSignedIntValue(addr);
                        // Calibration offsets are signed tenths; 359 is shown in ℃ and 360 in %.
                        item.Text = (addr == 359) ?
                            string.Format("{0:F1}℃", value * 0.1) :
                            string.Format("{0:F1}%", value * 0.1);
                        break;
                    case 349:
                    case 350:
                    case 351:
                    case 352:
                        // Registers 349 to 352 are signed tenths, shown in ℃ with one decimal.
                        value = GetSignedIntValue(addr);
                        item.Text = string.Format("{0:F1}℃", value * 0.1);
                        break;
                    case 3480:
                    case 3481:
                    case 3482:
                    case 3483:
                        // Tags 3480-3483 are register 348 times 10 plus a bit number, and each of
                        // bits 0-3 in the low byte is a use flag.
                        int spAddr = addr / 10;
                        int spOffset = addr % 10;

                        int spRealAddr = CalAddress.mGetConverterAddressPos(spAddr);
                        byte cValue = packet[spRealAddr + 1];

                        byte extractedValue = ExtractBits(cValue, 1, spOffset);

                        item.Text = (extractedValue == 0) ?
                            Res2Str("unused") :
                            Res2Str("used");
                        break;
                    // Tags 353-357 are matched but produce no text, so those TextBlocks keep
                    // whatever they held before.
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
        /// Fills the analog-output grid from Tag addresses. Each case ends the current iteration
        /// with continue, which here has the same effect as break.
        /// </summary>
        private void SetAOSetting()
        {
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdAO).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                int value;

                switch (addr)
                {
                    case 377:
                    case 378:
                        value = GetUnsignedIntValue(addr);
                        // AO type 1 maps to temperature and 2 to humidity; every other value,
                        // including 0, shows the "unused" text.
                        SetFormatedAOType(item, value);
                        continue;

                    case 379:
                    case 380:
                        value = GetSignedIntValue(addr);
                        item.Text = string.Format("{0}%", value);
                        continue;

                    case 3810:
                    case 3811:
                        // Tags 3810 and 3811 are bits 0 and 1 of register 381, one direction flag
                        // per analog output: 0 is direct and 1 is reverse.
                        int spAddr = addr / 10;
                        int spOffset = addr % 10;
                        int spRealAddr = CalAddress.mGetConverterAddressPos(spAddr);
                        byte cValue = packet[spRealAddr + 1];

                        byte extractedValue = ExtractBits(cValue, 1, spOffset);
                        SetFormatedAODirect(item, extractedValue);
                        continue;

                    case 382:
                    case 383:
                        value = GetUnsignedIntValue(addr);
                        // Acceleration times 382 and 383 are tenths of a second but are formatted
                        // with F0, so the value is shown rounded to whole seconds.
                        item.Text = string.Format("{0:F0}{1}", value * 0.1, Res2Str("sec"));
                        continue;

                    case 384:
                    case 385:
                    case 386:
                    case 387:
                        value = GetSignedIntValue(addr);
                        item.Text = string.Format("{0}%", value);
                        continue;

                    // Register 381 itself is skipped, because its bits are shown through the 3810
                    // and 3811 tags.
                    case 381:
                        continue;
                }
            }
        }

        /// <summary>
        /// Maps an AO type code to text, and a null target is ignored.
        /// </summary>
        private void SetFormatedAOType(TextBlock target, int value)
        {
            if (target == null) return;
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

        private void SetFormatedAODirect(TextBlock target, byte value)
        {
            // A direction flag of 0 shows "direct", and any non-zero byte shows "reverse".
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
        /// 운전 사용 유무
        /// </summary>
        private void SetRunSystemSetting()
        {
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdRunSystem).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);

                // The i-th tagged TextBlock, in visual-tree order, shows unit i's flag from useYn.
                // The Tag is parsed, but the displayed value does not come from that address.
                item.Text = (useYn[i]) ? Res2Str("used") : Res2Str("unused");
            }
        }        

        /// <summary>
        /// 제상 설정 표시 매서드
        /// </summary>
        private void SetDefrostAdvanceSetting()
        {
            IEnumerable<TextBlock> sensorItems = FindVisualChildren<TextBlock>(grdDefrost).Where(x => x.Tag != null);
            if (sensorItems == null || sensorItems.Count() < 1) return;

            for (int i = 0; i < sensorItems.Count(); i++)
            {
                TextBlock item = sensorItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                int value;

                switch (addr)
                {
                    case 310:
                        value = GetUnsignedIntValue(addr);
                        // Register 310 (0 for individual, otherwise synchronized) also reshapes
                        // the defrost tabs through SetVisableForDefrostKind each time this panel
                        // refreshes.
                        SetVisableForDefrostKind(value);
                        item.Text = (value == 0) ? string.Format("{0}", Res2Str("indivisual")) :
                            string.Format("{0}", Res2Str("synchronization"));
                        break;

                    case 311:
                    case 312:
                        value = GetUnsignedIntValue(addr);
                        // Registers 311 and 312 are delays in whole seconds, and 0 shows the
                        // "unused" text.
                        item.Text = (value == 0) ?
                            string.Format("{0}", Res2Str("unused")) :
                            string.Format("{0}{1}", value, Res2Str("sec"));
                        break;
                }
            }
        }

        /// <summary>
        /// 제상 사용 형식별 개별 표시 여부 결정
        /// </summary>
        /// <param name="value"></param>
        private void SetVisableForDefrostKind(int value)
        {
            // In synchronized mode, the selection is reset to tab 0 before the other tabs are
            // hidden. The defrost helpers read the selected index, so they then use unit 1's
            // registers.
            if (value == 0)
            {
                // 개별
                tabUnit1.Header = Res2Str("unit1");
                tabUnit2.Visibility = System.Windows.Visibility.Visible;
                tabUnit3.Visibility = System.Windows.Visibility.Visible;
                tabUnit4.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // 동조
                tabDefrostSetting.SelectedIndex = 0;
                tabUnit1.Header = Res2Str("synchronization");
                tabUnit2.Visibility = System.Windows.Visibility.Collapsed;
                tabUnit3.Visibility = System.Windows.Visibility.Collapsed;
                tabUnit4.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void tabGeneralSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Switching tabs blanks the three general values so the previous unit's numbers do not
            // appear under the new tab; the next UpdateUI fills them from the new
            // CommandAddressMap row. Only the first lookup is null-checked, so the code relies on
            // the other two names being present whenever the first one is.
            TabControl tabCtrl = (sender as TabControl);
            TextBlock txtTarget = GetVisualTextBlock(tabCtrl, "txtSetTemper");
            if(txtTarget != null)
            {
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tabCtrl, "txtSetCoolingdev");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tabCtrl, "txtSetHeatingdev");
                txtTarget.Text = "";
            }

        }

        private void tabDefrostSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Blanks the five defrost fields on a tab change, under the same rules as the general
            // tabs; the next packet refills them for the newly selected unit.
            TabControl tabCtrl = (sender as TabControl);
            TextBlock txtTarget = GetVisualTextBlock(tabCtrl, "txtDefrostType");
            if (txtTarget != null)
            {
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tabCtrl, "txtOperationTime");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tabCtrl, "txtDefrostingCount");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tabCtrl, "txtDefrostStatus");
                txtTarget.Text = "";
                txtTarget = GetVisualTextBlock(tabCtrl, "txtForceDefrost");
                txtTarget.Text = "";
            }
        }        

        /// <summary>
        /// 지정된 부모 객체에서 지정된 형식의 요소를 찾는 메서드
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <returns></returns>
        internal IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            // Performs a depth-first, pre-order walk that yields the starting object itself when
            // it matches, then each descendant. It is a lazy iterator: nothing is walked until
            // enumeration, each new enumeration walks the tree again, and a null start yields
            // nothing.
            if (dependencyObject != null)
            {
                if (dependencyObject is T)
                    yield return dependencyObject as T;

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
                    // Each tree level adds one nested iterator, so elements deep in the tree pass
                    // through every enclosing level before they reach the caller.
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                        yield return childOfChild;
                }
            }
        }

        /// <summary>
        /// Text block 값 갱신
        /// 일반적인 설정값
        /// </summary>
        private void SetGeneralSetting()
        {
            IEnumerable<TextBlock> generalItems = FindVisualChildren<TextBlock>(grdGeneral).Where(x => x.Tag != null);
            if (generalItems == null || generalItems.Count() < 1) return;

            for (int i = 0; i < generalItems.Count(); i++)
            {
                TextBlock item = generalItems.ElementAt(i);
                int addr = Convert.ToInt32(item.Tag);
                // Every tagged TextBlock in grdGeneral is shown as signed tenths with a % suffix;
                // a raw 455, for example, shows as 45.5%.
                item.Text = string.Format("{0:F1}%", GetSignedIntValue(addr) * 0.1);
            }
        }

        /// <summary>
        /// Text block 값 갱신
        /// 일반제어 설정값
        /// </summary>
        private void SetGeneralSettingValue(string targetName, Category category)
        {
            TextBlock target = GetVisualTextBlock(tabGeneralSetting, targetName);
            if (target != null)
            {
                // The row is the selected general tab (units 1-4) and the column is the Category
                // value, so the second tab reads from the row {263, 264, 265}.
                ushort addr = CommandAddressMap[GetCurrentTabIndex(tabGeneralSetting), (int)category];
                int value = GetSignedIntValue(addr);
                // All three general values are signed tenths, shown in ℃ with one decimal.
                target.Text = string.Format("{0:F1}℃", value * 0.1);
            }
        }

        /// <summary>
        /// Text block 값 갱신
        /// 제상방식 설정값
        /// </summary>
        private void SetDefrostType(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int values = defrostType[index];
                // Defrost type 1 is natural and 2 is heater; 0 and any other value show the
                // "unused" text.
                switch (GetUnsignedIntValue(values))
                {
                    case 1:
                        target.Text = Res2Str("natural");
                        break;
                    case 2:
                        target.Text = Res2Str("heater");
                        break;
                    default:
                        target.Text = Res2Str("unused");
                        break;
                }
            }
        }

        /// <summary>
        /// Text block 값 갱신
        /// 제상 운전 시간
        /// </summary>
        private void SetDefrostOperationTime(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int values = defrostOpTime[index];
                int conv = GetUnsignedIntValue(values);
                // Defrost duration is an unsigned register shown in minutes, the same unit that
                // btnOperationTime_Click uses with its 1-600 range.
                target.Text = string.Format("{0}{1}", conv, Res2Str("minute"));
            }
        }

        /// <summary>
        /// Text block 값 갱신
        /// 제상 횟수
        /// </summary>
        private void SetDefrostOperationCount(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int values = defrostOpCount[index];
                int conv = GetUnsignedIntValue(values);

                // The same count register decides how many slots the schedule window marks as
                // used.
                target.Text = string.Format("{0}{1}", conv, Res2Str("count"));
            }
        }

        /// <summary>
        /// Text block 값 갱신
        /// 제상 동작 상태
        /// </summary>
        private void SetDefrostStatus(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                int regIdx = CalAddress.mGetConverterAddressPos(227);
                byte regValue = packet[regIdx + 1];

                // Register 227 holds one defrost-active flag per unit in its low byte, and the tab
                // index is the bit number. On the third tab (index 2), a raw 0x0004 shows ON.
                byte extractValue = ExtractBits(regValue, 1, index);
                target.Text = extractValue == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// Text block 값 갱신
        /// 강제제상
        /// </summary>
        private void SetForceDefrost(string targetName)
        {
            TextBlock target = GetVisualTextBlock(tabDefrostSetting, targetName);
            if (target != null)
            {
                int index = GetCurrentTabIndex(tabDefrostSetting);
                
                int regIdx = CalAddress.mGetConverterAddressPos(228);
                byte regValue = packet[regIdx + 1];

                // Forced defrost uses register 228 with the same per-unit bit layout as register
                // 227.
                byte extractValue = ExtractBits(regValue, 1, index);
                target.Text = extractValue == 1 ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// 제상횟수 반환
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private ushort GetDefrostOpCount(int index)
        {
            // Returns the defrost count register of unit index 0-3 from the current packet. The
            // count is used both to draw schedule slots and to bound schedule edits in
            // ChangeDefrostTime.
            int values = defrostOpCount[index];
            return (ushort)GetUnsignedIntValue(values);
        }

        /// <summary>
        /// 현재 탭의 인덱스 반환
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        private int GetCurrentTabIndex(TabControl tab)
        {
            int index = tab.SelectedIndex;
            // -1 (no selection) is treated as the first tab so that table lookups stay in range.
            if (index == -1) index = 0;

            return index;
        }

        /// <summary>
        /// TextBlock 찾기
        /// </summary>
        /// <param name="parents"></param>
        /// <param name="txtName"></param>
        /// <returns></returns>
        private TextBlock GetVisualTextBlock(TabControl parents, string txtName)
        {
            // Returns the first TextBlock with the given Name anywhere under the tab control, or
            // null. The Name comparison is exact and case-sensitive.
            TextBlock result = FindVisualChildren<TextBlock>(parents).FirstOrDefault(x => x.Name.Equals(txtName));
            return result;
        }

        /// <summary>
        /// 매 값을 확인하면 자동 리프래쉬하는 메서드
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="curValue"></param>
        /// <param name="address"></param>
        /// <param name="bUncontrollableOnPower"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        private bool SetupControllerListValue2(string itemName, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            // Normal users are refused before anything is sent. For settings flagged as locked
            // while running, a running controller is also refused. Otherwise the change goes
            // through ChangeControllerListValueSetup, and Callback stores the resulting
            // ControllerSetupArgs in SetupArgs.
            if (OwnerAuthority == UserAuthority.NORMAL)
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
                    return XProtocolManager.Instance().ChangeControllerListValueSetup(
                        controller, itemName, curValue, address, values, bUncontrollableOnPower,
                        new XProtocolManager.OnPreControllerSetupDelegate(Callback));
                }
            }
            else
            {
                return XProtocolManager.Instance().ChangeControllerListValueSetup(
                        controller, itemName, curValue, address, values, bUncontrollableOnPower,
                        new XProtocolManager.OnPreControllerSetupDelegate(Callback));
            }
        }

        /// <summary>
        /// 매 값을 확인하면 자동 리프래쉬하는 메서드
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="curValue"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="multiply"></param>
        /// <param name="comment"></param>
        /// <param name="lowerRange"></param>
        /// <param name="upperRange"></param>
        /// <returns></returns>
        private bool SetupControllerValue3(string itemName, string curValue, string itemUnit,
            ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            // Applies the same authority check as SetupControllerListValue2 but no running check.
            // Callback records the setup arguments for later replay by PostProcess.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue,
                itemUnit, address, multiply, comment, lowerRange, upperRange,
                new XProtocolManager.OnPreControllerSetupDelegate(Callback));
        }

        /// <summary>
        /// 컨트롤러 설정 제어 콜백 프로퍼티
        /// </summary>
        private ControllerSetupArgs setupArgs;
        /// <summary>
        /// Holds the arguments of the last change reported through Callback; PostProcess returns
        /// early while it is still null.
        /// </summary>
        public ControllerSetupArgs SetupArgs
        {
            get { return setupArgs; }
            set { setupArgs = value; }
        }

        /// <summary>
        /// XProtocolManager calls this through OnPreControllerSetupDelegate. It only records the
        /// arguments, and each call overwrites the previous ones.
        /// </summary>
        private void Callback(object sender, ControllerSetupArgs e)
        {
            SetupArgs = e;
        }

        /// <summary>
        /// 컨트롤러 제어 콜백 매서드
        /// </summary>
        /// <param name="map"></param>
        /// <param name="index"></param>
        private void PostProcess(int[] map, int index)
        {
            // 올바르지 않은 인덱스
            if (SetupArgs == null) return;

            // Copies the last applied value to every address in map except the one at index, which
            // already holds it. Each successful write is logged with InsertControllingData, and a
            // failed write is skipped without a message. With map {251, 266, 281, 296} and index
            // 1, the addresses 251, 281 and 296 are written.
            for (int i = 0; i < map.Length; i++)
            {
                if (i == index) continue;

                // 똑같이 제어해준다.
                if (XProtocolManager.Instance().SetValueForController(controller,
                    (ushort)map[i], SetupArgs.Value, SetupArgs.ItemName, "",
                    1, 0))
                {
                    string msg = string.Format("{0} {1} : {2}", SetupArgs.ItemName, Res2Str("changed"), "");

                    InsertControllingData(controller.ConverterID, controller.ID, (ushort)map[i], msg);
                }
            }
        }

        /// <summary>
        /// 제상 스케줄 변경
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // Schedule edits are refused while the controller is running, before the buffer is
            // decoded.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort addr = 0;
            byte controllerID = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // The buffer from the schedule chart is laid out as follows: bytes 0-1 are an address
            // in host byte order, byte 2 the controller id, byte 3 the equipment number, byte 4
            // the slot number, byte 5 the hour and byte 6 the minute.
            addr = BitConverter.ToUInt16(buffer, 0);
            controllerID = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            int index = GetCurrentTabIndex(tabDefrostSetting);
            ushort count_max = GetDefrostOpCount(index);
            // Only slots from 1 up to the current unit's defrost count are accepted. With a count
            // of 3, an edit to slot 4 is dropped without a message.
            if (count > 0 && count <= count_max)
            {
                SetDefrostTimeForDWController(addr, controllerID, eqpNo, count, hour, minute);
            }
        }

        /// <summary>
        /// DW 컨트롤러 경우 제상 제어
        /// </summary>
        /// <param name="converter_id"></param>
        /// <param name="controller_id"></param>
        /// <param name="eqpNo"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    int index = GetCurrentTabIndex(tabDefrostSetting);

                    // The hour goes into the high byte and the minute into the low byte, the same
                    // layout UpdateUI decodes for the chart: 6:30 becomes 6 * 256 + 30 = 1566.
                    byte[] minSec = new byte[2];
                    minSec[1] = hour;
                    minSec[0] = minute;

                    ushort values = BitConverter.ToUInt16(minSec, 0);

                    string msg = string.Format(
                        (index + 1) + "호기" + Res2Str("change_defrost_time"),
                        count, hour, minute);
                    // Register 310 selects individual (0) or synchronized defrost. In individual
                    // mode only the selected unit's slot is written; otherwise the same slot is
                    // written for all four units, so slot 2 goes to 255, 270, 285 and 300.
                    int unitUse = GetUnsignedIntValue(310);

                    if (unitUse == 0)
                    {
                        // count - 1 turns the 1-based slot number into a column of
                        // defrostSchedule; when called from ChangeDefrostTime, count is already at
                        // least 1.
                        SetValueForController((ushort)defrostSchedule[index, count - 1], values, msg);
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            SetValueForController((ushort)defrostSchedule[i, count - 1], values, msg);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their stack trace and not rethrown, so the caller
                // gets no result from this method.
                Logging.PrintLog("DV_UCDDC4706SV110::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 온도 설정 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSettingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The address comes from the selected tab's row of CommandAddressMap, and the current
            // value is taken from the text on screen. A multiplier of 10 matches the tenths
            // scaling, and the accepted range is -40 to 40.
            int index = GetCurrentTabIndex(tabGeneralSetting);
            ushort addr = CommandAddressMap[index, (int)Category.SET_TEMPER];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetTemper");

            if (txtTarget != null)
            {
                string range = string.Format("{0} : -40~40.0℃", Res2Str("range"));

                SetupControllerValue((index + 1) + "호기" + Res2Str("set_temp"), txtTarget.Text, "℃", addr, 10,
                    range, -40, 40);
            }
        }

        /// <summary>
        /// 냉각 디퍼 설정 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // Handlers that read register data return until the first packet has arrived.
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabGeneralSetting);
            // Cooling deviation is edited in ℃ with a multiplier of 10 and bounds of 0.1 to 9.9,
            // at the address from the selected tab's row.
            ushort addr = CommandAddressMap[index, (int)Category.SET_COOLING_DEV];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetCoolingdev");

            if (txtTarget != null)
            {
                string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));

                SetupControllerValue((index + 1) + "호기" + Res2Str("cooling_dev"), txtTarget.Text, "℃", addr, 10,
                    range, 0.1, 9.9);
            }
        }

        /// <summary>
        /// 가열 디퍼 설정 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabGeneralSetting);
            // Heating deviation uses the same scaling and bounds as cooling deviation, with its
            // own Category column.
            ushort addr = CommandAddressMap[index, (int)Category.SET_HEATING_DEV];
            TextBlock txtTarget = GetVisualTextBlock(tabGeneralSetting, "txtSetHeatingdev");

            if (txtTarget != null)
            {
                string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));

                SetupControllerValue((index + 1) + "호기" + Res2Str("heating_dev"), txtTarget.Text, "℃", addr, 10,
                    range, 0.1, 9.9);
            }
        }

        /// <summary>
        /// 사용 유무 1호기 UI 설정, 컨트롤러 제어 함수 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnit1UseYn_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            // The button Tag is register * 10 + bit. A Tag of 3242 targets bit 2 of register 324
            // (mask 0x0004), and the unit number passed on is bit + 1, here 3.
            int tag = Convert.ToInt32(btn.Tag);
            int topLoc = tag / 10;
            int btmLoc = tag % 10;
            // The change is refused while the controller runs (the true argument), and
            // SettingBitValue4 applies it as a read-modify-write of the cached register.
            SettingBitValue4(sender, (ushort)topLoc, (ushort)(0x0001 << btmLoc), (ushort)(0x0001 << btmLoc), Res2Str("used"), Res2Str("unused"), true, btmLoc +1);
        }

        /// <summary>
        /// 설정 습도 변경 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHumiset_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;


            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);
            // The humidity setpoint is read as signed tenths and offered for editing in %, with a
            // multiplier of 10 and numeric bounds of 0 to 100.
            int curValue = GetSignedIntValue(address);

            string range = string.Format("{0}:0.1~100", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), "" + (curValue * 0.1), "%",
                (ushort)address, 10, range, 0, 100);

        }

        /// <summary>
        /// 가습 디퍼 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHumidifidev_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);
            // Humidifying deviation is a signed tenths value, edited in % within 0.1 to 9.9 with a
            // multiplier of 10.
            int curValue = GetSignedIntValue(address);

            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), "" + (curValue * 0.1), "%",
                (ushort)address, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// 제상 방식 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            // List entries 0-2 match the codes that SetDefrostType decodes.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("natural"));
            values.Add(2, Res2Str("heater"));
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtDefrostType");

            int index = tabDefrostSetting.SelectedIndex;
            if (index == -1) index = 0;
            if (txtTarget != null)
            {
                // addr receives the current value of the type register, which the list dialog uses
                // as its current selection; the register written is defrostType[index].
                int addr = GetUnsignedIntValue(defrostType[index]);

                SetupControllerListValue((index + 1) + "호기" + Res2Str("defrost_type"), addr, 
                    (ushort)defrostType[index], false, values);
            }
        }

        /// <summary>
        /// 제상 시간 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOperationTime_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabDefrostSetting);
            int addr = defrostOpTime[index];
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtOperationTime");

            if (txtTarget != null)
            {
                string range = string.Format("{0} : 1~600", Res2Str("range"));

                // The duration edit starts from the register value rather than the on-screen text,
                // with a multiplier of 1 and a range of 1-600 minutes.
                SetupControllerValue((index + 1) + "호기" + Res2Str("operation_time"), "" + GetUnsignedIntValue(addr),
                    Res2Str("minute"), (ushort)addr, 1, range, 1, 600);
            }
        }

        /// <summary>
        /// 제상 횟수 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostingCount_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            int index = GetCurrentTabIndex(tabDefrostSetting);
            int addr = defrostOpCount[index];
            TextBlock txtTarget = GetVisualTextBlock(tabDefrostSetting, "txtDefrostingCount");

            if (txtTarget != null)
            {
                string range = string.Format("{0} : 1~9", Res2Str("range"));

                // The count edit passes the on-screen text as its current value, within 1-9. That
                // range also matches the nine schedule slots per unit in defrostSchedule.
                SetupControllerValue((index + 1) + "호기" + Res2Str("defrosting_count"), txtTarget.Text,
                    Res2Str("count"), (ushort)addr, 1, range, 1, 9);
            }
        }

        /// <summary>
        /// 제상 스케줄 표시/설정 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            // A new window is built on each click. While the dialog is open, UpdateUI refreshes it
            // through the defrostScheduleWnd field.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;

            int index = GetCurrentTabIndex(tabDefrostSetting);
            string unitName = string.Format("unit{0}", index+1);
            defrostScheduleWnd.scheduleChart.SetControllerName(
                string.Format("{0} {1}", controller.Name, Res2Str(unitName))
                );

            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits made in the chart come back as a byte buffer through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;

            // ShowDialog blocks until the window closes. Clearing the field afterwards stops
            // UpdateUI from updating a closed window.
            defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }

        private void btnDefrostKind_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            // The Tag is the defrost kind register, where 0 is individual and 1 is synchronized,
            // as decoded in SetDefrostAdvanceSetting. This setting is not locked while running.
            int address = Convert.ToInt32(btn.Tag);

            ListValueItems description = new ListValueItems();
            description.Add(0, Res2Str("indivisual"));
            description.Add(1, Res2Str("synchronization"));

            SetupControllerListValue(Res2Str("defrost_type"),
                (ushort)GetUnsignedIntValue(address),
                (ushort)address,
                false, description
                );

        }

        private void btnDefrostAirDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:0~1500", Res2Str("range"));

            ushort value = 0;
            // When the panel shows the "unused" text, 0 is offered as the current value; otherwise
            // the register's whole seconds are offered, within 0-1500.
            if (!txtDefrostAirDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(address);
            }

            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), "" + value,
                Res2Str("sec"), (ushort)address, 1, range, 0, 1500);
        }
        private void btnCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:0~1500", Res2Str("range"));
            ushort value = 0;
            // Uses the same rule as the air-blow delay: "unused" on screen means 0 is offered, and
            // the range is 0-1500 seconds.
            if (!txtCoolingDelayAfterDefrost.Text.Equals(Res2Str("unused")))
            {
                value = (ushort)GetUnsignedIntValue(address);
            }
            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), "" + value,
                Res2Str("sec"), (ushort)address, 1, range, 0, 1500);
        }

        private void btnTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            ListValueItems description = new ListValueItems();
            description.Add(0, Res2Str("indivisual"));
            description.Add(1, Res2Str("avg"));

            // Offers 0 for individual and 1 for average for the control sensor, and is locked
            // while the controller runs.
            SetupControllerListValue(Res2Str("control_sensor"),
                (ushort)GetUnsignedIntValue(address),
                (ushort)address,
                true, description
                );
        }

        private void btnCp01Sensor_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            ListValueItems description = new ListValueItems();
            description.Add(0, Res2Str("unused"));
            description.Add(1, Res2Str("used"));

            // The CP01 sensor choice is 0 or 1 and is locked while running. The value read back
            // through register 358 decides whether the CP01 borders are shown.
            SetupControllerListValue("CP01 " + Res2Str("sensor"),
                (ushort)GetUnsignedIntValue(address),
                (ushort)address,
                true, description
                );
        }
        
        private void btnTemperSensor00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int tag = Convert.ToInt32(btn.Tag);
            // The Tag is register * 10 + bit, as in btnUnit1UseYn_Click. The button must contain
            // more than two TextBlocks or nothing happens, and the toggle is locked while the
            // controller runs.
            int topLoc = tag / 10;
            int btmLoc = tag % 10;

            IEnumerable<TextBlock> tbs = FindVisualChildren<TextBlock>(btn);
            if (tbs != null && tbs.Count() > 2)
            {
                TextBlock tb = tbs.ElementAt(2);


                int index = CalAddress.mGetConverterAddressPos(topLoc);
                byte cValue = packet[index + 1];

                SettingBitValue3(sender, (ushort)topLoc, (ushort)(0x0001 << btmLoc), (ushort)(0x0001 << btmLoc), Res2Str("used"), Res2Str("unused"), true);
            }
        }
        private void btnCP01TemperCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int curValue = GetSignedIntValue(address);

            // Calibration offsets are signed tenths, offered within -9.9 to 9.9 with a multiplier
            // of 10 and locked while running.
            SetupControllerValue("CP01 " + Res2Str("temper_cal"), "" + (curValue * 0.1), "℃",
                    (ushort)address, 10, range, -9.9, 9.9, true);
        }
        private void btnCP01HumiCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int curValue = GetSignedIntValue(address);

            SetupControllerValue("CP01 " + Res2Str("humi_cal"), "" + (curValue * 0.1), "%",
                    (ushort)address, 10, range, -9.9, 9.9, true);
        }

        private void btnTemperCal00_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:-9.9~9.9", Res2Str("range"));
            int curValue = GetSignedIntValue(address);

            SetupControllerValue(Res2Str("temper_cal"), "" + (curValue * 0.1), "℃",
                    (ushort)address, 10, range, -9.9, 9.9, true);
        }

        private void btnAOType_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            ListValueItems description = new ListValueItems();
            description.Add(0, Res2Str("unused"));
            description.Add(1, Res2Str("temper"));
            description.Add(2, Res2Str("humi"));

            // AO1
            if (address == 377)
            {
                // Only tags 377 and 378 are handled, and the list entries match SetFormatedAOType.
                SetupControllerListValue(Res2Str("ao1_type"),
                    (ushort)GetUnsignedIntValue(address),
                    (ushort)address,
                    true, description
                    );
            }
            // AO2
            else if (address == 378)
            {
                SetupControllerListValue(Res2Str("ao2_type"),
                    (ushort)GetUnsignedIntValue(address),
                    (ushort)address,
                    true, description
                    );
            }

        }
        private void btnAOCal_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:-10~10", Res2Str("range"));
            // AO calibration at 379 and 380 is a whole percent, with a multiplier of 1 and a range
            // of -10 to 10.
            int curValue = GetSignedIntValue(address);

            // AO1
            if (address == 379)
            {
                SetupControllerValue(Res2Str("ao1_output_cal"), "" + curValue, "%",
                    (ushort)address, 1, range, -10, 10, true);
            }
            // AO2
            else if (address == 380)
            {
                SetupControllerValue(Res2Str("ao2_output_cal"), "" + curValue, "%",
                    (ushort)address, 1, range, -10, 10, true);
            }
        }

        private void btnAODirection_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);
            

            int index = CalAddress.mGetConverterAddressPos(381);
            byte cValue = packet[index + 1];

            // The Tag is the bit number inside register 381, matching the 3810/3811 display tags.
            // A set bit means reverse, as in SetFormatedAODirect.
            SettingBitValue3(sender, 381, (ushort)(0x0001 << address), (ushort)(0x0001 << address),
                Res2Str("reverse"), Res2Str("direct"), true);
        }

        private void btnAOAcc_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:0~20", Res2Str("range"));
            // Acceleration is in tenths of a second, edited with a multiplier of 10 in the 0-20
            // range.
            ushort curValue = (ushort)GetUnsignedIntValue(address);

            // AO1
            if (address == 382)
            {
                SetupControllerValue(Res2Str("ao1_acc"), "" + (curValue * 0.1), Res2Str("sec"),
                    (ushort)address, 10, range, 0, 20, true);
            }
            // AO2
            else if (address == 383)
            {
                SetupControllerValue(Res2Str("ao2_acc"), "" + (curValue * 0.1), Res2Str("sec"),
                    (ushort)address, 10, range, 0, 20, true);
            }
        }

        private void btnAOLower_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:0~100", Res2Str("range"));
            // Lower output limits are whole percents from 0 to 100, locked while running.
            ushort curValue = (ushort)GetUnsignedIntValue(address);

            // AO1
            if (address == 384)
            {
                SetupControllerValue(Res2Str("ao1_output_lower"), "" + curValue, "%",
                    (ushort)address, 1, range, 0, 100, true);
            }
            // AO2
            else if (address == 385)
            {
                SetupControllerValue(Res2Str("ao2_output_lower"), "" + curValue, "%",
                    (ushort)address, 1, range, 0, 100, true);
            }
        }

        private void btnAOUpper_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string range = string.Format("{0}:0~100", Res2Str("range"));
            // Upper output limits use the same whole-percent 0-100 range as the lower limits.
            ushort curValue = (ushort)GetUnsignedIntValue(address);

            // AO1
            if (address == 386)
            {
                SetupControllerValue(Res2Str("ao1_output_upper"), "" + curValue, "%",
                    (ushort)address, 1, range, 0, 100, true);
            }
            // AO2
            else if (address == 387)
            {
                SetupControllerValue(Res2Str("ao2_output_upper"), "" + curValue, "%",
                    (ushort)address, 1, range, 0, 100, true);
            }
        }

        private void btnDISensing_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);
            string range;
            ushort curValue;

            // Register 344 is edited in whole seconds (0-250, multiplier 1) and the others in
            // tenths (0-600, multiplier 10), matching SetDISesingSetting. The value 0 is presented
            // as "unused", and whether the current value is 0 is read from controller.recent_data
            // at address - 200 rather than from packet.
            if (address == 344)
            {
                range = string.Format("{0}:0~250", Res2Str("range"));
                curValue = (ushort)GetUnsignedIntValue(address);

                SetupControllerValue_SingleMatchedValue(Res2Str("input_sensing_time"), "" + curValue,
                    Res2Str("sec"), (ushort)address, 1, range, 0, 250, true,
                    0, Res2Str("unused"), controller.recent_data[address-200] == 0);
            }
            else
            {
                range = string.Format("{0}:0~600", Res2Str("range"));
                curValue = (ushort)GetUnsignedIntValue(address);

                SetupControllerValue_SingleMatchedValue(Res2Str("input_sensing_time"), "" + (curValue * 0.1),
                    Res2Str("sec"), (ushort)address, 10, range, 0, 600, true,
                    0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
            }
        }


        /// <summary>
        /// 파라미터 설정 입력
        /// </summary>
        private void btnParameter_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);

            string str_prop = "";
            string range;
            ushort curValue;

            switch (address)
            {
                case 314:
                case 315:
                case 316:
                    // The title resource for 314-316 is chosen per address. All three are whole
                    // seconds within 0-600 and locked while running.
                    switch (address)
                    {
                        case 314:
                            str_prop = "outage_recovery";
                            break;
                        case 315:
                            str_prop = "stop_delay";
                            break;
                        case 316:
                            str_prop = "run_delay";
                            break;
                    }

                    range = string.Format("{0}:0~600", Res2Str("range"));
                    curValue = (ushort)GetUnsignedIntValue(address);
                    SetupControllerValue(Res2Str(str_prop), "" + curValue, Res2Str("sec"),
                            (ushort)address, 1, range, 0, 600, true);
                    break;

                case 317: // 송풍기 운전 방식
                case 318: // 난방 실행
                    str_prop = (address == 317) ? "airblow_type" : "heating_run";

                    ListValueItems values = new ListValueItems();
                    if(address == 317)
                    {
                        values.Add(0, Res2Str("always"));
                        values.Add(1, Res2Str("interlock2"));
                        SetupControllerListValue(Res2Str("airblow_type"), (ushort)GetUnsignedIntValue(address),
                            (ushort)address, true, values);

                    }
                    else
                    {
                        values.Add(0, Res2Str("unused"));
                        values.Add(1, Res2Str("used"));
                        SetupControllerListValue(Res2Str("heating_run"), (ushort)GetUnsignedIntValue(address),
                            (ushort)address, true, values);
                    }                    
                    
                    break;

                case 319: // 제어온도기록 하한
                case 320: // 제어온도기록 상한
                    str_prop = (address == 319) ?
                        "control_temp_record_lower_limit" : "control_temp_record_upper_limit";

                    range = string.Format("{0}:-40~40", Res2Str("range"));
                    // The raw register is read as unsigned and cast back to short, so negative
                    // limits survive: 65436 becomes -100, which is -10 after the 0.1 scaling.
                    curValue = (ushort)GetUnsignedIntValue(address);
                    SetupControllerValue(Res2Str(str_prop), "" + ((short)curValue * 0.1), "℃",
                            (ushort)address, 10, range, -40, 40, true);
                    break;

                case 321: // 제어습도기록 하한
                case 322: // 제어습도기록 상한
                    str_prop = (address == 321) ?
                        "control_humi_record_lower_limit" : "control_humi_record_upper_limit";

                    range = string.Format("{0}:0~100", Res2Str("range"));
                    // Humidity limits stay unsigned tenths, edited within 0-100 %.
                    curValue = (ushort)GetUnsignedIntValue(address);
                    SetupControllerValue(Res2Str(str_prop), "" + (curValue * 0.1), "%",
                            (ushort)address, 10, range, 0, 100, true);
                    break;

                case 388:
                case 389:
                    // Pump-down time and compressor delay are whole seconds within 0-600, with the
                    // same fixed unit literal as in SetParametersSetting.
                    str_prop = address == 388 ? "pumpdown" : "comp_delay";

                    range = string.Format("{0}:0~600", Res2Str("range"));
                    curValue = (ushort)GetUnsignedIntValue(address);
                    SetupControllerValue(Res2Str(str_prop), "" + (curValue), "초",
                            (ushort)address, 1, range, 0, 600, true);
                    break;

            }
        }

        /// <summary>
        /// 경보 설정
        /// </summary>
        private void btnAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (packet == null) return;

            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);
            string range;
            ushort curValue;
            switch (address)
            {
                // 저온 경보, 고온 경보
                case 345:
                case 346:
                    // The low and high temperature alarms are signed tenths within -40 to 40, with
                    // a multiplier of 10 and -401 as the value meaning "unused". The current text
                    // and the "unused" flag both come from controller.recent_data at address -
                    // 200.
                    range = string.Format("{0}:-40.0~40.0℃", Res2Str("range"));
                    curValue = (ushort)GetSignedIntValue(address);

                    string propValue =
                        (address == 345) ? "alarm_low_temper" : "alarm_high_temper";

                    SetupControllerValue_SingleMatchedValue(Res2Str(propValue), 
                        (controller.recent_data[address - 200] == -401) ? "사용안함" :  "" + (controller.recent_data[address - 200] * 0.1) + "℃", "℃",
                        (ushort)address, 10, range, -40, 40, true,
                        -401, Res2Str("unused"), controller.recent_data[address - 200] == -401);

                    break;

                case 347:
                    range = string.Format("{0}:0~60", Res2Str("range"));
                    // The LP instability count is a whole number from 0 to 60, locked while
                    // running.
                    curValue = (ushort)GetSignedIntValue(address);

                    SetupControllerValue(Res2Str("lp_unstable"), "" + (curValue),
                        Res2Str("count"), (ushort)address, 1, range, 0, 60, true);

                    break;
            }


        }

        /// <summary>
        /// 운전, 정지 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Register 247's cached value sits at recent_data[47] because recent_data is indexed
            // from address 200. SetupChangePowerValue receives the address, that value and 1.
            SetupChangePowerValue(247, (ushort)controller.recent_data[47], 1);
        }

        /// <summary>
        /// 범례 선택 시 그래프 표시
        /// </summary>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            ToggleButton toggle = sender as ToggleButton;
            // The legend toggle's Tag is the series' Description, and its Tag string ("0" to "9")
            // identifies the line in SeriesCollection.
            Description desc = toggle.Tag as Description;

            LineGraph graph = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (graph != null)
            {
                graph.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 범례 해제 시 그래프 숨김
        /// </summary>
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            ToggleButton toggle = sender as ToggleButton;
            Description desc = toggle.Tag as Description;

            LineGraph graph = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (graph != null)
            {
                // Hidden stops the line from drawing, but its points keep being collected, so
                // showing it again restores the full time window.
                graph.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 제상 상태 / 강제 제상 버튼 클릭
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);
            // The Tag is the register address, and the bit is the selected defrost tab index, the
            // same layout that SetDefrostStatus and SetForceDefrost read. On the second tab the
            // mask is 0x0002 and the unit number is 2.
            int index = GetCurrentTabIndex(tabDefrostSetting);

            SettingBitValue4(sender, (ushort)address, (ushort)(0x0001 << index), (ushort)(0x0001 << index), "ON", "OFF", index + 1);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int address = Convert.ToInt32(btn.Tag);
            int index = GetCurrentTabIndex(tabDefrostSetting);

            // Performs the same per-tab bit toggle as Button_Click, for the other defrost button.
            SettingBitValue4(sender, (ushort)address, (ushort)(0x0001 << index), (ushort)(0x0001 << index), "ON", "OFF", index + 1);
        }

        /// <summary>
        /// 키, 값 제어 통합 함수
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="curValue"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="multiply"></param>
        /// <param name="comment"></param>
        /// <param name="lowerRange"></param>
        /// <param name="upperRange"></param>
        protected void SetupControllerValue(string itemName, string curValue, string itemUnit,
            ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower)
        {
            // Refusals are shown as message boxes and nothing is sent: for normal users, for a
            // missing controller, and, when bUncontrollableOnPower is true, for a running
            // controller. Otherwise the change goes to ChangeControllerSetup without a callback,
            // so SetupArgs is not updated.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else
                {
                    XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue,
                    itemUnit, address, multiply, comment, lowerRange, upperRange);                    
                }
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue,
                itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
            return;
        }

        /// <summary>
        /// Bit값 통합 제어 함수
        /// sender, 주소 번호, 적용 비트, on일 때 표시값, off일 때 표시값, blind on/off 값
        /// </summary>
        protected void SettingBitValue3(object sender,
            ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower)
        {
            // Toggle flow: run the guard checks, read the current bit from the cached register,
            // confirm with the user, then write the whole register with only that bit flipped.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            int addr = address - 200;
            // recent_data is indexed from address 200, so register 325 is entry 125. The bit
            // counts as on when any bit of the mask is set.
            bool on = (controller.recent_data[addr] & bit) > 0;

            Button btn = sender as Button;
            if (btn == null) return;
            // The button's content must be a StackPanel with at least two children, and its first
            // and last children must be TextBlocks; otherwise the click does nothing. The first
            // one supplies the dialog title, with colons removed.
            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;

            TextBlock txtTitle = sp.Children[0] as TextBlock;
            TextBlock txtValue = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (txtTitle == null || txtValue == null) return;

            string title = txtTitle.Text.Replace(":", "");
            MessageBoxResult result;


            // The question names the value the bit would change to: off_value when the bit is set,
            // on_value when it is clear.
            if (on)
                result = MessageBox.Show(
                    string.Format("{0} {1} : {2}", title, Res2Str("changed"), off_value),
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(
                    string.Format("{0} {1} : {2}", title, Res2Str("changed"), on_value),
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves the register untouched.
            if (result == MessageBoxResult.No) return;

            on = !on;
            // The new value is built from the cached register, so other bits keep their last known
            // state. 65535 - bit equals the bitwise complement of a single bit, so with bit 0x0004
            // the register is ANDed with 0xFFFB.
            ushort org = (ushort)controller.recent_data[addr];
            if (on)
                org |= bit;
            else
                org &= (ushort)(65535 - bit);

            string message = string.Format("{0} {1} : {2}", title, Res2Str("changed"), on ? on_value : off_value);

            // SetValueForController sends the register along with the message. On failure,
            // XProtocolManager's DisplayErrMsg is shown.
            if (SetValueForController(address, org, message))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return;
        }

        /// <summary>
        /// Bit값 통합 제어 함수
        /// sender, 주소 번호, 적용 비트, on일 때 표시값, off일 때 표시값, blind on/off 값
        /// btn에 있는 Tag를 이용하여 명칭을 생성
        /// </summary>
        protected void SettingBitValue4(object sender,
            ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower, int unitnum )
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            int addr = address - 200;
            bool on = (controller.recent_data[addr] & bit) > 0;

            Button btn = sender as Button;
            if (btn == null) return;
            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;

            TextBlock txtTitle = sp.Children[0] as TextBlock;
            TextBlock txtValue = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (txtTitle == null || txtValue == null) return;

            // Identical to SettingBitValue3, except that the title comes from the StackPanel's Tag
            // instead of the first TextBlock's text, so that Tag must be set.
            string title = sp.Tag.ToString().Replace(":", "");
            MessageBoxResult result;


            if (on)
                result = MessageBox.Show(
                    string.Format("{0} {1} : {2}", title, Res2Str("changed"), off_value),
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(
                    string.Format("{0} {1} : {2}", title, Res2Str("changed"), on_value),
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No) return;

            on = !on;
            ushort org = (ushort)controller.recent_data[addr];
            if (on)
                org |= bit;
            else
                org &= (ushort)(65535 - bit);

            string message = string.Format("{0} {1} : {2}", title, Res2Str("changed"), on ? on_value : off_value);

            if (SetValueForController(address, org, message))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return;
        }

        /// <summary>
        /// DI1-123 CoolerFan에 따라 사용
        /// </summary>
        private void btnDICPCoolerFan1_Click(object sender, RoutedEventArgs e)
        {
            // Toggles bit 0 of register 325 between N.C (set) and N.O (clear), the state UpdateUI
            // shows in txtDICPCoolerFan1.
            ushort address = 325;
            ushort bit = 0x0001;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI1-123 CoolerFan에 따라 사용
        /// </summary>
        private void btnDICPCoolerFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            // Bit 1 of register 325's low byte, shown in txtDICPCoolerFan2.
            ushort bit = 0x0002;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI1-123 CoolerFan에 따라 사용
        /// </summary>
        private void btnDICPCoolerFan3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            // Bit 2 of register 325's low byte, shown in txtDICPCoolerFan3.
            ushort bit = 0x0004;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI1-123 CoolerFan에 따라 사용
        /// </summary>
        private void btnDICPCoolerFan4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            // Bit 3 of register 325's low byte, shown in txtDICPCoolerFan4.
            ushort bit = 0x0008;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI1-123 CDU에 따라 사용
        /// </summary>
        private void btnDICPCDU1_Click(object sender, RoutedEventArgs e)
        {
            // The CDU contacts use bits 4-7 of the same low byte; this is bit 4, shown in
            // txtDICPCDU1.
            ushort address = 325;
            ushort bit = 0x0010;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI1-123 CDU에 따라 사용
        /// </summary>
        private void btnDICPCDU2_Click(object sender, RoutedEventArgs e)
        {
            // Bit 5 of register 325, shown in txtDICPCDU2.
            ushort address = 325;
            ushort bit = 0x0020;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI1-123 CDU에 따라 사용
        /// </summary>
        private void btnDICPCDU3_Click(object sender, RoutedEventArgs e)
        {
            // Bit 6 of register 325, shown in txtDICPCDU3.
            ushort address = 325;
            ushort bit = 0x0040;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI1-123 CDU에 따라 사용
        /// </summary>
        private void btnDICPCDU4_Click(object sender, RoutedEventArgs e)
        {
            // Bit 7 of register 325, the last bit of its low byte, shown in txtDICPCDU4.
            ushort address = 325;
            ushort bit = 0x0080;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI2-123 LP에 따라 사용
        /// </summary>
        private void btnDICPLP1_Click(object sender, RoutedEventArgs e)
        {
            // 0x0100 is bit 0 of the register's high byte, which UpdateUI reads at offset + 0 for
            // txtDICPLP1.
            ushort address = 325;
            ushort bit = 0x0100;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI2-123 LP에 따라 사용
        /// </summary>
        private void btnDICPLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            // 0x0200 is bit 1 of the high byte, shown in txtDICPLP2.
            ushort bit = 0x0200;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI2-123 LP에 따라 사용
        /// </summary>
        private void btnDICPLP3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            // 0x0400 is bit 2 of the high byte, shown in txtDICPLP3.
            ushort bit = 0x0400;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI2-123 LP에 따라 사용
        /// </summary>
        private void btnDICPLP4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            // 0x0800 is bit 3 of the high byte, shown in txtDICPLP4.
            ushort bit = 0x0800;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Remote에 따라 사용
        /// </summary>
        private void btnDICPRemote_Click(object sender, RoutedEventArgs e)
        {
            // Register 326, bit 1: the remote-input contact shown in txtDICPRemote.
            ushort address = 326;
            ushort bit = 0x0002;

            SettingBitValue3(sender, address, bit, bit, "N.C", "N.O");
        }
    }
}
