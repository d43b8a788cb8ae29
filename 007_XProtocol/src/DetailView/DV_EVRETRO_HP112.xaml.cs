/*
 * Shows and edits the settings of one heating/cooling controller. UpdateUI decodes a received byte
 * buffer by register address (200–243) into text blocks, on/off borders, LED images and the power
 * button. It also passes four temperature readings to a rolling real-time chart built in Init. The
 * click handlers open setup dialogs through base-class helpers, each bound to one register address
 * and an allowed range, and the power image toggles the run bit of register 218 after an authority
 * check and a confirmation. InitializeUI blanks the display when communication stops, and
 * cross-thread UI changes go through each control's Dispatcher.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_EVRETRO_HP112.xaml에 대한 상호 작용 논리 
    /// </summary>
    public partial class DV_EVRETRO_HP112 : BaseDetailView
    {
        #region member variables
        /// <summary>
        /// One series per chart line, in legend order: outdoor, outdoor heat-exchanger, indoor and
        /// indoor heat-exchanger temperature. They are bound to the plotter in Init and changed
        /// only inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// Line colours for the chart. Init fills only the first four slots, one for each series.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Styles applied to the cooling/heating state borders by UpdateStateCall, looked up once
        /// from this control's Resources in Init.
        /// </summary>
        private System.Windows.Style stateOnStyle = null;
        private System.Windows.Style stateOffStyle = null;
        #endregion member variables


        #region constructors
        /// <summary>
        /// Designer constructor. It runs only InitializeComponent, so no controller is set, the
        /// series collections stay null and no graph lines are added.
        /// </summary>
        public DV_EVRETRO_HP112()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="ctrl">콘트롤러 entity</param>
        public DV_EVRETRO_HP112(Controller ctrl, string controllerName)
        {
            // The XAML controls must exist before the controller name is written into
            // txtDetailController and before Init adds lines to realtimePlotter.
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }


        /// <summary>
        /// 초기화
        /// </summary>
        private void Init()
        {
            // The array has 13 slots, but only indices 0–3 are assigned and used below.
            rt_colors = new System.Windows.Media.Color[13];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(247, 219, 2);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(195, 0, 146);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(146, 0, 51);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(47, 79, 126);
            // Each collection starts empty and is wrapped in its own EnumerableDataSource. Points
            // appended later in UpdateRealtimeGraphCall therefore show on the chart without
            // re-adding the line.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            // The series, colour and legend label are paired by position: col1 and colour 0 are
            // outdoor temperature, col2 and colour 1 outdoor heat-exchanger, col3 and colour 2
            // indoor, col4 and colour 3 indoor heat-exchanger. This matches the value1–value4
            // order built in UpdateUI.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "실외온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "실외열교환온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "실내온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "실내열교환온도");
            // Moves the legend created by the AddLineGraph calls to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            // With the "as" cast, a missing or non-Style resource leaves the field null, and
            // UpdateStateCall then assigns a null Style.
            stateOnStyle = this.Resources["StateON"] as System.Windows.Style;
            stateOffStyle = this.Resources["StateOFF"] as System.Windows.Style;
        }

        #endregion constructors


        #region methods

        /// <summary>
        /// 실시간 그래프 데이터 소스 생성
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the live collection, not a copy, so later changes to rates reach the line
            // graph.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's timestamp converted through dateAxis, so points sit on the time
            // axis; Y is the raw Rate value, e.g. 23.0 for a 23℃ reading.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }


        /// <summary>
        /// 동작상태 업데이트
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            // UpdateUI can run off the UI thread. When the caller does not own the border, the
            // style change is queued with BeginInvoke, so it applies after this method returns.
            if (bd.CheckAccess()) UpdateStateCall(bd, bValue);
            else bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
        }
        /// <summary>
        /// Delegate type needed to pass UpdateStateCall and its two arguments to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        private void UpdateStateCall(Border bd, bool bValue)
        {
            // true selects the StateON style, false the StateOFF style; nothing else about the
            // border is touched.
            if (bValue) bd.Style = stateOnStyle;
            else bd.Style = stateOffStyle;
        }

        
        /// <summary>
        /// 설정온도값 보임여부 변경 
        /// </summary>
        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            // Same thread check as UpdateState: direct call on the owning thread, otherwise queued
            // asynchronously on the row's dispatcher.
            if (rdef.CheckAccess()) ShowMainValueCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), rdef, bShow);
        }
        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);
        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            // A row height of 45 shows the set-temperature row and a height of 0 collapses it
            // without removing it from the grid.
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }


        /// <summary>
        /// 데이터 수신 Event - 프로토콜에 따라 UI Control 변경
        /// </summary>
        /// <param name="data">수신된 이벤트 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer leaves every control unchanged, with no partial update.
            if (data == null) return;
            if (data.Length == 0) return;


            byte[] buf = new byte[2];
            ushort us_value = 0;
            short s_value = 0;
            // These four readings are kept as doubles so that, after the text blocks are updated,
            // they can be handed together to UpdateRealtimeGraph as one chart sample.
            double value1 = 0.0;
            double value2 = 0.0;
            double value3 = 0.0;
            double value4 = 0.0;

            //냉방 설정온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // The register value is shown unscaled with a ℃ suffix, e.g. a register value of 24
            // displays as "24℃". The other setpoints and offsets below follow the same pattern.
            UpdateTextBlock(txtSetupCoolingTemper, string.Format("{0}℃", s_value));
            //난방 설정온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHeatingTemper, string.Format("{0}℃", s_value));
            //운전모드
            us_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 202);
            // Mode 1 is dehumidify, 2 is cooling and 3 is heating. Any other value, including 0
            // and the 4 offered by btnSetupOPMode_Click, displays as fan.
            if (us_value == 1) UpdateTextBlock(txtSetupOPMode, "제습");
            else if (us_value == 2) UpdateTextBlock(txtSetupOPMode, "냉방");
            else if (us_value == 3) UpdateTextBlock(txtSetupOPMode, "난방");
            else UpdateTextBlock(txtSetupOPMode, "송풍");
            //실내온도 센서보정
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            UpdateTextBlock(txtSensorSetupCalIndoor, string.Format("{0}℃", s_value));
            //실내열교환온도 센서보정
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            UpdateTextBlock(txtSensorSetupCalIndoorTemp, string.Format("{0}℃", s_value));
            //실외온도 센서보정
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            UpdateTextBlock(txtSensorSetupCalOutdoor, string.Format("{0}℃", s_value));
            //실외열교환온도 센서보정
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSensorSetupCalOutdoorTemp, string.Format("{0}℃", s_value));
            //4단계 온도제어
            us_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            // Only 0 counts as unused; any non-zero value shows as used.
            if (us_value == 0) UpdateTextBlock(txtSetup4TempCotrol, "사용안함");
            else UpdateTextBlock(txtSetup4TempCotrol, "사용함");
            //수동 히터
            us_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 208);
            // Manual heater shows OFF only for 0; any other value shows ON.
            if (us_value == 0) UpdateTextBlock(txtSetupManualHeater, "OFF");
            else UpdateTextBlock(txtSetupManualHeater, "ON");
            //1스텝시간
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            // Step times carry an hour suffix, e.g. 7 shows as "7시". The setup dialogs limit them
            // to 0–24.
            UpdateTextBlock(txtStep1Time, string.Format("{0}시", s_value));
            //1스텝온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            UpdateTextBlock(txtStep1Temp, string.Format("{0}℃", s_value));
            //2스텝시간
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            UpdateTextBlock(txtStep2Time, string.Format("{0}시", s_value));
            //2스텝온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(txtStep2Temp, string.Format("{0}℃", s_value));
            //3스텝시간
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            UpdateTextBlock(txtStep3Time, string.Format("{0}시", s_value));
            //3스텝온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            UpdateTextBlock(txtStep3Temp, string.Format("{0}℃", s_value));
            //4스텝시간
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            UpdateTextBlock(txtStep4Time, string.Format("{0}시", s_value));
            //4스텝온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            UpdateTextBlock(txtStep4Temp, string.Format("{0}℃", s_value));
            //현재 스케줄단계
            us_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 217);
            // 0 means schedule stopped, 1–3 show their stage, and every value of 4 or more shows
            // as stage 4.
            if (us_value == 0) UpdateTextBlock(txtScheduleSet, "스케줄운전정지");
            else if (us_value == 1) UpdateTextBlock(txtScheduleSet, "1단계");
            else if (us_value == 2) UpdateTextBlock(txtScheduleSet, "2단계");
            else if (us_value == 3) UpdateTextBlock(txtScheduleSet, "3단계");
            else UpdateTextBlock(txtScheduleSet, "4단계");

            //제어상태
            int addr = Util.CalAddress.mGetConverterAddressPos(218);
            // Register 218 carries two bytes. The byte at addr+1 drives the power button against
            // the STATUS_RUN bit, and the byte at addr supplies the cooling and heating relay bits
            // below.
            SetImagePowerButton(imgPower, data[addr + 1], CsvConverter.ControlStatusDefine.STATUS_RUN);
            //냉방 운전
            UpdateState(stateCooling, (data[addr] & (byte)RealCtrlState.relayBit1_Fan_Cool_A) > 0);
            //난방 운전
            UpdateState(stateHeating, (data[addr] & (byte)RealCtrlState.relayBit3_Comp_Heat_A) > 0);

            
            //정보상태1 (바이트1)
            int addr2 = Util.CalAddress.mGetConverterAddressPos(218);
            // The same register 218 position is read again as information bits. The byte at
            // addr2+1 holds the InfoState1 flags and the byte at addr2 holds the InfoState2 flags,
            // each mapped to one system LED.
            SetLEDForSystem(data[addr2 + 1], (int)InfoState1.infoBit1_Outdoor_Fan, imgOutdoorFan);
            SetLEDForSystem(data[addr2 + 1], (int)InfoState1.infoBit2_Indoor_Fan, imgIndoorFan);
            SetLEDForSystem(data[addr2 + 1], (int)InfoState1.infoBit3_Comp1, imgComp1);
            SetLEDForSystem(data[addr2 + 1], (int)InfoState1.infoBit4_By_Pass, imgByPass);
            SetLEDForSystem(data[addr2 + 1], (int)InfoState1.infoBit5_4_Way, img4Way);
            SetLEDForSystem(data[addr2 + 1], (int)InfoState1.infoBit7_Alarm_Recovery, imgAlarmclear);
            // From here on, the flags come from the other byte of register 218 (data[addr2]) and
            // are decoded with InfoState2 rather than InfoState1.
            SetLEDForSystem(data[addr2], (int)InfoState2.infoBit2_Forced_Defrosting, imgForcedDefrosting);
            SetLEDForSystem(data[addr2], (int)InfoState2.infoBit4_Heater, imgHeater);
            SetLEDForSystem(data[addr2], (int)InfoState2.infoBit5_Manual_operation, imgManualoperation);
            SetLEDForSystem(data[addr2], (int)InfoState2.infoBit6_Test_Mode, imgTestMode);
            SetLEDForSystem(data[addr2], (int)InfoState2.infoBit7_4way_reservation, img4reservation);
            SetLEDForSystem(data[addr2], (int)InfoState2.infoBit8_Time_Set, imgTimeSet);
            //정보상태1 (바이트2)
            int addr3 = Util.CalAddress.mGetConverterAddressPos(219); // 단계보정을 위하여 219로 변경. 
            // Warning LEDs: InfoState3 flags come from the byte at addr3+1 and the one InfoState4
            // flag from the byte at addr3, both in register 219.
            SetLEDForWarning(data[addr3 + 1], (int)InfoState3.infoBit1_Comp_Alarm, imgWarnComp);
            SetLEDForWarning(data[addr3 + 1], (int)InfoState3.infoBit2_Low_Press_Alarm, imgWarnLP);
            SetLEDForWarning(data[addr3 + 1], (int)InfoState3.infoBit3_High_Press_Alarm, imgWarnHP);
            SetLEDForWarning(data[addr3 + 1], (int)InfoState3.infoBit4_Arrow_Sencer_Alarm, imgWarnArrow);
            SetLEDForWarning(data[addr3 + 1], (int)InfoState3.infoBit6_Indoor_Temper_Sencer_Alarm, imgWarnInTempSensor);
            SetLEDForWarning(data[addr3 + 1], (int)InfoState3.infoBit7_Indoor_Temper_Trade_Alarm, imgWarnInTempTraed);
            SetLEDForWarning(data[addr3 + 1], (int)InfoState3.infoBit8_Ourdoor_Temper_Sencer_Alarm, imgWarnOutTempSensor);
            SetLEDForWarning(data[addr3], (int)InfoState4.infoBit1_Ourdoor_Temper_Trade_Alarm, imgWarnOutTempTraed);
            //정보상태2 (바이트1)
            int addr4 = Util.CalAddress.mGetConverterAddressPos(221);
            // Only the byte at addr4+1 of register 221 is decoded, with four InfoState5 flags for
            // indoor fan, indoor compressor, low pressure and high pressure.
            SetLEDForSystem(data[addr4 + 1], (int)InfoState5.infoBit1_in_Fan, imgInFan);
            SetLEDForSystem(data[addr4 + 1], (int)InfoState5.infoBit2_in_Comp, imgInComp);
            SetLEDForSystem(data[addr4 + 1], (int)InfoState5.infoBit3_Lowpress, imgLowpress);
            SetLEDForSystem(data[addr4 + 1], (int)InfoState5.infoBit4_HighPress, imgHighPress);

            //외기 센서 온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            // Registers 222–225 become value1–value4 in the same order as the chart lines set up
            // in Init.
            value1 = s_value;
            UpdateTextBlock(txtSetupOutTemp, string.Format("{0}℃", value1));
            //외기 열교환 온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            value2 = s_value;
            UpdateTextBlock(txtSetupOutTempTrade, string.Format("{0}℃", value2));
            //실내 센서 온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            value3 = s_value;
            UpdateTextBlock(txtSetupInTemp, string.Format("{0}℃", value3));
            //실내 열교환 온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            value4 = s_value;
            UpdateTextBlock(txtSetupInTempTrade, string.Format("{0}℃", value4));

            //바이패스 제어
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(txtSetupBypassTemp, string.Format("{0}℃", s_value));
            //바이패스 제어 편차
            us_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            // Register 236 is read with mGetConverterAddrToUInt16, not the IgnoreHighBit variant
            // used for the list-type registers. A value of 0 shows the localized "unused" text
            // instead of a temperature.
            if (us_value == 0) UpdateTextBlock(txtSetupBypassTempCal, Res2Str("unused"));
            else UpdateTextBlock(txtSetupBypassTempCal, string.Format("{0}℃", us_value));
            //제상모드
            us_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            // Defrost mode 0 shows A mode and any non-zero value shows B mode.
            if (us_value == 0) UpdateTextBlock(txtDefrostingMode, "A모드");
            else UpdateTextBlock(txtDefrostingMode, "B모드");
            //제습 설정온도
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            UpdateTextBlock(txtSetupDehumidification, string.Format("{0}℃", s_value));
            //실내팬 설정편차
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            UpdateTextBlock(txtSetupInFanCal, string.Format("{0}℃", s_value));
            //냉방 설정편차
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            UpdateTextBlock(txtSetupCoolingCal, string.Format("{0}℃", s_value));
            //난방 설정편차
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            UpdateTextBlock(txtSetupHeatingCal, string.Format("{0}℃", s_value));
            //제상 B조건
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            UpdateTextBlock(txtDefrostingB, string.Format("{0}℃", s_value));
            //제상 F조건
            s_value = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            UpdateTextBlock(txtDefrostingF, string.Format("{0}℃", s_value));
            //실시간 그래프
            UpdateRealtimeGraph(value1, value2, value3, value4);
        }

        /// <summary>
        /// 그래프 데이터 업데이트(데이터 수신 시간마다 호출됨)
        /// </summary>
        /// <param name="value1">그래프 데이터1(라인1)</param>
        /// <param name="value2">그래프 데이터2(라인2)</param>
        /// <param name="value3">그래프 데이터3(라인3)</param>
        /// <param name="value4">그래프 데이터4(라인4)</param>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            // The chart update is queued on the plotter's dispatcher every time, even when already
            // on that thread. This keeps all changes to the bound collections on the UI thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {
            // One timestamp is taken up front so all four new points share exactly the same Date,
            // and the duplicate-time check below compares against it.
            DateTime date_now = DateTime.Now;
            try
            {
                RealtimeGraphItem data;
                // Drops points from the front while they are older than RealtimeGraphWidth minutes
                // (times 60 to get seconds). With a width of 10, a point 601 s old is removed and
                // one 599 s old ends the loop. The front is checked first because points are
                // appended in time order.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        data = rtgraph_col1[0];
                        // DateTime.Now is re-read on each pass, so the age is measured against the
                        // current clock rather than date_now.
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        data = rtgraph_col2[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        data = rtgraph_col3[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        data = rtgraph_col4[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60 ) rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                //너무 빠른 데이터 수신 시 화면 일그러짐을 방지하기 위하여 그래프 데이터 검사
                if (rtgraph_col1.Count > 0)
                {
                    // Only col1's newest point is checked. The four collections receive their
                    // points together, so col1 stands for all of them.
                    data = rtgraph_col1[rtgraph_col1.Count - 1];
                    // If the clock has not moved past the last point, e.g. two samples land in the
                    // same clock tick, the whole sample is skipped. This keeps X values strictly
                    // increasing and all four series the same length.
                    if (date_now <= data.Date) return;
                }

                // Appending to the bound collections is what makes the new sample appear on the
                // plotter.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date_now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = date_now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = date_now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = date_now, Rate = value4 });

                
            }
            catch(Exception err)
            {
                // Any exception during pruning or appending is logged and swallowed, so a failed
                // chart update does not stop later UpdateUI calls.
                Util.Logging.PrintLog("DV_EVRETRO_HP112::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }


        /// <summary>
        /// 전원 버튼 : 값 설정
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // 비정상 컨트롤러 예외처리
            if (controller == null)
            {
                // Without a controller there is no recent_data to read the current state from, so
                // the handler stops before touching it.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Register 218 holds the run bit. In this view, recent_data is indexed by address
            // minus 200, so index 18 is the last received value of that register.
            ushort address = 218;
            ushort value_old = (ushort)controller.recent_data[18];
            byte bit = (byte)CsvConverter.ControlStatusDefine.STATUS_RUN;

            //읽기 전용 계정
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                // Users with NORMAL authority are read-only, so they get a notice and nothing is
                // sent.
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The current run state comes from the last received data, not from the button image.
            bool bValue = ((value_old & bit) > 0);

            MessageBoxResult result;
            if (bValue)
            {
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            else
            {
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }

            if (result == MessageBoxResult.No)
            {
                return;
            }

            // The confirmed action is the opposite of the current state: a running unit is stopped
            // and a stopped unit is started.
            bValue = !bValue;

            ushort value_new = 0;
            // The value written is either the STATUS_RUN bit alone or 0, e.g. stopping writes 0 to
            // register 218.
            if (bValue) value_new = bit;

            string message = string.Format("{0} : {1}", Res2Str("operation"), bValue ? Res2Str("run") : Res2Str("stop"));
            // SetValueForController returns whether the write succeeded. The message string labels
            // the change as run or stop, and the last argument is 1 for run and 0 for stop.
            if (SetValueForController(address, value_new, message, (byte)CsvConverter.ContentsValueType.Byte, bValue ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // On failure, the error text comes from XProtocolManager.DisplayErrMsg.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }



        /// <summary>
        /// 냉방 설정온도 변경
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            // Opens the numeric setup dialog for register 200 with the current text as the
            // starting value. The minimum and maximum (5 and 35) match the range label built by
            // Range2Str. The numeric handlers below follow the same argument layout with their own
            // register and range.
            ParameterSetupControllerValue("냉방설정온도", txtSetupCoolingTemper.Text, "℃", 200, 1, Range2Str("5~35", "℃"), 5, 35);
        }

        /// <summary>
        /// 난방 설정온도
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("난방설정온도", txtSetupHeatingTemper.Text, "℃", 201, 1, Range2Str("5~35", "℃"), 5, 35);
        }

        /// <summary>
        /// 운전모드
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // List values are the raw register values. Here 1–4 are offered, while UpdateUI also
            // maps any value outside 1–3 to fan.
            SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();
            lv.Add(1, "제습");
            lv.Add(2, Res2Str("cooling"));
            lv.Add(3, Res2Str("heating"));
            lv.Add(4, "송풍");
            // The dialog's starting value is the last received value of register 202, read from
            // recent_data[2].
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[2], 202, false, lv);
        }

        /// <summary>
        /// 실내온도 센서보정
        /// </summary>
        private void btnSensorSetupCalIndoor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor offsets for registers 203–206 share the range -10 to 10℃, so negative
            // corrections are allowed.
            ParameterSetupControllerValue("실내온도 센서보정", txtSensorSetupCalIndoor.Text, "℃", 203, 1, Range2Str("-10~10", "℃"), -10, 10);
        }

        /// <summary>
        /// 실내열교환 온도보정
        /// </summary>
        private void btnSensorSetupCalIndoorTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내열교환 온도보정", txtSensorSetupCalIndoorTemp.Text, "℃", 204, 1, Range2Str("-10~10", "℃"), -10, 10);
        }

        /// <summary>
        /// 실외온도 센서보정
        /// </summary>
        private void btnSensorSetupCalOutdoor_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실외온도 센서보정", txtSensorSetupCalOutdoor.Text, "℃", 205, 1, Range2Str("-10~10", "℃"), -10, 10);
        }

        /// <summary>
        /// 실외열교환 온도보정
        /// </summary>
        private void btnSensorSetupCalOutdoorTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실외열교환 센서보정", txtSensorSetupCalOutdoorTemp.Text, "℃", 206, 1, Range2Str("-10~10", "℃"), -10, 10);
        }

        /// <summary>
        /// 4단계 온도제어
        /// </summary>
        private void btnSetup4TempControl_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();
            lv.Add(0, "사용안함");
            lv.Add(1, "사용함");
            // Register 207 is a two-choice list, 0 for unused and 1 for used, and its current
            // value comes from recent_data[7].
            SetupControllerListValue("4단계 온도제어", controller.recent_data[7], 207, false, lv);
        }

        /// <summary>
        /// 수동 히터
        /// </summary>
        private void btnMenualHeater_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();
            lv.Add(0, "OFF");
            lv.Add(1, "ON");
            SetupControllerListValue("수동 히터", controller.recent_data[8], 208, false, lv);
        }

        /// <summary>
        /// 1스텝 시간 설정
        /// </summary>
        private void btnStep1Time_Click(object sender, RoutedEventArgs e)
        {
            // Step times for registers 209, 211, 213 and 215 allow 0–24 with an hour unit. The
            // matching step temperatures allow 5–30℃.
            ParameterSetupControllerValue("1스텝시간설정", txtStep1Time.Text, "시", 209, 1, Range2Str("0~24", "시"), 0, 24);
        }

        /// <summary>
        /// 1스텝 온도 설정
        /// </summary>
        private void btnStep1Temp_Click(object sender, RoutedEventArgs e)
        {
            // Step temperatures allow 5–30℃, a narrower range than the 5–35℃ cooling and heating
            // setpoints.
            ParameterSetupControllerValue("1스텝온도설정", txtStep1Temp.Text, "℃", 210, 1, Range2Str("5~30", "℃"), 5, 30);
        }

        /// <summary>
        /// 2스텝 시간 설정
        /// </summary>
        private void btnStep2Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2스텝시간설정", txtStep2Time.Text, "시", 211, 1, Range2Str("0~24", "시"), 0, 24);
        }

        /// <summary>
        /// 2스텝 온도 설정
        /// </summary>
        private void btnStep2Temp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2스텝온도설정", txtStep2Temp.Text, "℃", 212, 1, Range2Str("5~30", "℃"), 5, 30);
        }

        /// <summary>
        /// 3스텝 시간 설정
        /// </summary>
        private void btnStep3Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3스텝시간설정", txtStep3Time.Text, "시", 213, 1, Range2Str("0~24", "시"), 0, 24);
        }

        /// <summary>
        /// 3스텝 온도 설정
        /// </summary>
        private void btnStep3Temp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3스텝온도설정", txtStep3Temp.Text, "℃", 214, 1, Range2Str("5~30", "℃"), 5, 30);
        }

        /// <summary>
        /// 4스텝 시간 설정
        /// </summary>
        private void btnStep4Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4스텝시간설정", txtStep4Time.Text, "시", 215, 1, Range2Str("0~24", "시"), 0, 24);
        }

        /// <summary>
        /// 4스텝 온도 설정
        /// </summary>
        private void btnStep4Temp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4스텝온도설정", txtStep4Temp.Text, "℃", 216, 1, Range2Str("5~30", "℃"), 5, 30);
        }

        /// <summary>
        /// 현재 스케줄단계 설정
        /// </summary>
        private void btnScheduleSet_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();
            lv.Add(0, "스케줄 운전정지");
            lv.Add(1, "1단계");
            lv.Add(2, "2단계");
            lv.Add(3, "3단계");
            lv.Add(4, "4단계");
            // List values 0–4 cover schedule stop and stages 1–4 of register 217, with the current
            // value taken from recent_data[17].
            SetupControllerListValue("현재스케줄단계", controller.recent_data[17], 217, false, lv);
        }

        /// <summary>
        /// 바이패스 제어 설정온도
        /// </summary>
        private void btnSetupBypassTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("바이패스 설정온도", txtSetupBypassTemp.Text, "℃", 235, 1, Range2Str("-20~30", "℃"), -20, 30);
        }

        /// <summary>
        /// 바이패스 제어 설정편차
        /// </summary>
        private void btnSetupBypassTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Register 236 takes 0–10℃, where 0 is shown with the "unused" label. The last
            // argument tells the dialog whether the current raw value is already 0, matching how
            // UpdateUI displays it.
            SetupControllerValue_SingleMatchedValue("바이패스 설정편차", txtSetupBypassTempCal.Text, "℃",
                236, 1, Range2Str("0~10", "℃"), 0, 10,
                true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        /// <summary>
        /// 제상모드
        /// </summary>
        private void btnDefrostingMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();
            lv.Add(0, "A모드");
            lv.Add(1, "B모드");
            // Register 237 offers 0 for A mode and 1 for B mode, with the current value from
            // recent_data[37].
            SetupControllerListValue("제상모드", controller.recent_data[37], 237, false, lv);
        }

        /// <summary>
        /// 제습 설정온도
        /// </summary>
        private void btnSetupDehumidification_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidify setpoint (register 238) allows 7–45℃. The deviation settings that follow
            // use 0–5℃ (indoor fan) or 1–10℃ (cooling and heating).
            ParameterSetupControllerValue("제습 설정온도", txtSetupDehumidification.Text, "℃", 238, 1, Range2Str("7~45", "℃"), 7, 45);
        }

        /// <summary>
        /// 실내팬 설정편차
        /// </summary>
        private void btnSetupInFanCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내팬 설정편차", txtSetupInFanCal.Text, "℃", 239, 1, Range2Str("0~5", "℃"), 0, 5);
        }

        /// <summary>
        /// 냉방 설정편차
        /// </summary>
        private void btnSetupCoolingCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("냉방 설정편차", txtSetupCoolingCal.Text, "℃", 240, 1, Range2Str("1~10", "℃"), 1, 10);
        }

        /// <summary>
        /// 난방 설정편차
        /// </summary>
        private void btnSetupHeatingCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("난방 설정편차", txtSetupHeatingCal.Text, "℃", 241, 1, Range2Str("1~10", "℃"), 1, 10);
        }

        /// <summary>
        /// 제상 B조건
        /// </summary>
        private void btnDefrostingB_Click(object sender, RoutedEventArgs e)
        {
            // Defrost B and F conditions (registers 242 and 243) accept only negative values, -10
            // to -1℃.
            ParameterSetupControllerValue("제상 B조건", txtDefrostingB.Text, "℃", 242, 1, Range2Str("-10~-1", "℃"), -10, -1);
        }

        /// <summary>
        /// 제상 F조건
        /// </summary>
        private void btnDefrostingF_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 F조건", txtDefrostingF.Text, "℃", 243, 1, Range2Str("-10~-1", "℃"), -10, -1);
        }



        /// <summary>
        /// 디텍트뷰 UI 초기화(통신중지/장치설정 변경 시)
        /// </summary>
        public override void InitializeUI()
        {
            // Passing 0 for both the state byte and the bit puts the power button into its
            // not-running look.
            SetImagePowerButton(imgPower, 0, 0);
            
            UpdateState(stateCooling, false);
            UpdateState(stateHeating, false);
            // Every value text block is blanked. The chart collections are not cleared here, so
            // old points remain until UpdateRealtimeGraphCall ages them out.
            UpdateTextBlock(txtSetupHeatingTemper, "");
            UpdateTextBlock(txtSetupCoolingTemper, "");
            UpdateTextBlock(txtSetupOPMode, "");
            UpdateTextBlock(txtSensorSetupCalIndoor, "");
            UpdateTextBlock(txtSensorSetupCalIndoorTemp, "");
            UpdateTextBlock(txtSensorSetupCalOutdoor, "");
            UpdateTextBlock(txtSensorSetupCalOutdoorTemp, "");
            UpdateTextBlock(txtSetup4TempCotrol, "");
            UpdateTextBlock(txtSetupManualHeater, "");
            UpdateTextBlock(txtStep1Time, "");
            UpdateTextBlock(txtStep1Temp, "");
            UpdateTextBlock(txtStep2Time, "");
            UpdateTextBlock(txtStep2Temp, "");
            UpdateTextBlock(txtStep3Time, "");
            UpdateTextBlock(txtStep3Temp, "");
            UpdateTextBlock(txtStep4Time, "");
            UpdateTextBlock(txtStep4Temp, "");
            UpdateTextBlock(txtScheduleSet, "");
            UpdateTextBlock(txtSetupOutTemp, "");
            UpdateTextBlock(txtSetupOutTempTrade, "");
            UpdateTextBlock(txtSetupInTemp, "");
            UpdateTextBlock(txtSetupInTempTrade, "");
            UpdateTextBlock(txtSetupBypassTemp, "");
            UpdateTextBlock(txtSetupBypassTempCal, "");
            UpdateTextBlock(txtDefrostingMode, "");
            UpdateTextBlock(txtSetupDehumidification, "");
            UpdateTextBlock(txtSetupInFanCal, "");
            UpdateTextBlock(txtSetupCoolingCal, "");
            UpdateTextBlock(txtSetupHeatingCal, "");
            UpdateTextBlock(txtDefrostingB, "");
            UpdateTextBlock(txtDefrostingF, "");

            // A zero byte with bit 0 turns each system LED off, covering every LED that UpdateUI
            // sets from registers 218 and 221.
            SetLEDForSystem(0, 0, imgIndoorFan);
            SetLEDForSystem(0, 0, imgOutdoorFan);
            SetLEDForSystem(0, 0, imgComp1);
            SetLEDForSystem(0, 0, imgByPass);
            SetLEDForSystem(0, 0, img4Way); // by 2011/08/30 - 모델별로 달라서 제거 못함
            SetLEDForSystem(0, 0, imgAlarmclear);
            SetLEDForSystem(0, 0, imgForcedDefrosting);
            SetLEDForSystem(0, 0, imgHeater); // by 2011/08/30 - 모델별로 달라서 제거 못함
            SetLEDForSystem(0, 0, imgManualoperation);
            SetLEDForSystem(0, 0, imgTestMode);
            SetLEDForSystem(0, 0, img4reservation); // by 2011/08/30 - 모델별로 달라서 제거 못함
            SetLEDForSystem(0, 0, imgTimeSet); // by 2011/08/30 - 모델별로 달라서 제거 못함
            SetLEDForSystem(0, 0, imgInFan);
            SetLEDForSystem(0, 0, imgInComp);
            SetLEDForSystem(0, 0, imgLowpress);
            SetLEDForSystem(0, 0, imgHighPress);

            // Warning LEDs are reset the same way as the system LEDs, one for each warning flag
            // that UpdateUI decodes from register 219.
            SetLEDForWarning(0, 0, imgWarnComp);
            SetLEDForWarning(0, 0, imgWarnLP);
            SetLEDForWarning(0, 0, imgWarnHP);
            SetLEDForWarning(0, 0, imgWarnArrow);
            SetLEDForWarning(0, 0, imgWarnInTempSensor);
            SetLEDForWarning(0, 0, imgWarnInTempTraed);
            SetLEDForWarning(0, 0, imgWarnOutTempSensor);
            SetLEDForWarning(0, 0, imgWarnOutTempTraed);
        }

        #endregion methods

    }
}
