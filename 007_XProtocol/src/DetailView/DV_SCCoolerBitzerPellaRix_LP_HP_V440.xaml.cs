/*
 * Shows one refrigeration controller's detail page and keeps it current from the byte buffers the
 * controller sends. UpdateUI reads registers 200 to 267 through CalAddress and writes formatted
 * setup values, contact types, warning and output LEDs and four live readings to the XAML
 * controls. At its end it hands the two pressures, the two temperatures and a mask of enabled
 * sensors to UpdateRealtimeGraph. That method queues UpdateRealtimeGraphCall on the plotter's
 * dispatcher, which trims and appends the four ObservableCollections that Init bound to line
 * graphs. The click handlers open input or list dialogs through base-class helpers, passing a
 * register address, a scale and limits; some limits are read from controller.recent_data, whose
 * index n is used alongside register 200+n.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics;
using System.Windows.Threading;

using Util;
using Common;
using XProtocol.SetupWindows;
using XProtocol;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// BTCNS-24P LP/HP 프로토콜을 표현하는 View의 코드 비하인드
    /// </summary>
    /// <remarks>2014.03.27 - 버튼 입력에 대한 입력값 다이얼로그에 입력 기능을 함수로 분리</remarks>
    public partial class DV_SCCoolerBitzerPellaRix_LP_HP_V440 : BaseDetailView
    {
        /// <summary>Realtime 그래프 컬렉션(LP)</summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>Realtime 그래프 컬렉션(HP)</summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>Realtime 그래프 컬렉션(오일온도)</summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>Realtime 그래프 컬렉션(토출온도)</summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Builds the view without a controller, so the click handlers that read
        /// controller.recent_data or ProtocolKey have nothing to work with until a controller is
        /// assigned elsewhere.
        /// </summary>
        public DV_SCCoolerBitzerPellaRix_LP_HP_V440()
        {
            // Must come first because Init uses realtimePlotter and dateAxis, which exist only
            // after the XAML is loaded.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Builds the view for a given controller and shows its display name in the header text
        /// block.
        /// </summary>
        public DV_SCCoolerBitzerPellaRix_LP_HP_V440(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Stored before anything else reads it; every setup handler reads
            // controller.recent_data, and some also read controller.ProtocolKey, to build their
            // dialog limits.
            this.controller = ctrl;

            UpdateTextBlock(this.txtDetailController, controllerName);

            // Runs after the controller is set, although Init itself touches only the graph.
            Init();
        }

        /// <summary>DetailView 초기화</summary>
        /// <remarks>2013.11.07 - 구현</remarks>
        private void Init()
        {
            // Color index i is used for the i-th line added below, in the order LP, HP, oil
            // temperature and discharge temperature.
            System.Windows.Media.Color[] color = new System.Windows.Media.Color[4];
            color[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            color[1] = System.Windows.Media.Color.FromRgb(0, 255, 54);
            color[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);
            color[3] = System.Windows.Media.Color.FromRgb(167, 150, 255);
            // Each collection stays bound to its line for the life of the view, so every Add or
            // RemoveAt in UpdateRealtimeGraphCall redraws that line; replacing a collection object
            // would detach it from the plotter.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            // Lines are added in a fixed order, which sets their order in the legend, each two
            // pixels wide; the last two captions come from localized resources.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, "LP");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), color[1], 2, "HP");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), color[2], 2, Res2Str("oil_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), color[3], 2, Res2Str("discharge_temper"));
        }

        /// <summary>Realtime Graph의 DataSource 생성</summary>
        /// <remarks>2014.02.10 - 최초 작성</remarks>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Converting through the same dateAxis that shows the time scale keeps the points
            // aligned with the axis labels.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>An interface for updating data to controls
        /// </summary>
        /// <param name="data">Updating Data received from Controller</param>
        /// <remarks>2013.11.07 - 구현</remarks>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 iValue;
            UInt16 djValue;
            string sValue;
            // These four hold the live readings from registers 256 to 259, kept in unscaled units
            // for the graph after they are formatted for display.
            double pressure1 = 0, pressure2 = 0, temper1 = 0, temper2 = 0;
            /// 어떠한 필드가 사용되었는지는 Realtimegraph를 그리는데 영향을 준다.
            /// bit0 : Oil 온도, bit1 : Discharge 온도
            byte usedBit = 0;

            #region 장비설정정보
            // LP
            iValue = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Pressure registers are signed tenths of a bar: raw 35 becomes 3.5 and shows as
            // "3.5bar", raw -12 shows as "-1.2bar".
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(this.txtSetupLP, sValue);
            // 50% Step Run
            iValue = CalAddress.mGetConverterAddrToInt16(data, 201);
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(this.txtSetup50RunPressure, sValue);
            // 75% Step Stop
            iValue = CalAddress.mGetConverterAddrToInt16(data, 202);
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(this.txtSetup75StopPressure, sValue);
            // 75% Step Run
            iValue = CalAddress.mGetConverterAddrToInt16(data, 203);
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(this.txtSetup75RunPressure, sValue);
            // 100% Step Stop
            iValue = CalAddress.mGetConverterAddrToInt16(data, 204);
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(this.txtSetup100StopPressure, sValue);
            // 100% Step Run
            iValue = CalAddress.mGetConverterAddrToInt16(data, 205);
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(this.txtSetup100RunPressure, sValue);
            // Defrost Cycle Time
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 206);
            // Zero means the periodic defrost is off and shows the localized "unused" text; raw 24
            // shows as 24 followed by the localized hours unit.
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtSetupDefrostCycle, sValue);
            // Defrost Time
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 207);
            // Unlike the neighbouring registers, zero has no special text here and shows as 0
            // minutes.
            sValue = djValue.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupDefrostTime, sValue);
            // 누적 가동 시간 - Comp.
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 208);
            // The three run-time counters are unsigned whole hours and have no special case for
            // zero.
            sValue = djValue.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtCompAccumTime, sValue);
            // 누적 가동 시간 - Fan
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 209);
            sValue = djValue.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtFanAccumTime, sValue);
            // 누적 가동 시간 - Defrost Heater.
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 210);
            sValue = djValue.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtDefrostHeaterAccumTime, sValue);
            // 저압 센서 Calibration
            iValue = CalAddress.mGetConverterAddrToInt16(data, 211);
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            // Calibration offsets are signed tenths, so raw -15 shows as "-1.5bar" and a negative
            // offset keeps its sign.
            UpdateTextBlock(this.txtSetupLPCal, sValue);
            // 오일 센서 Calibration
            iValue = CalAddress.mGetConverterAddrToInt16(data, 212);
            // The temperature calibrations use the same signed tenths with a degree unit; raw 7
            // shows as "0.7℃".
            sValue = string.Format("{0:F1}℃", iValue * 0.1);
            UpdateTextBlock(this.txtSetupOilCal, sValue);
            // Discharge 센서 Calibration
            iValue = CalAddress.mGetConverterAddrToInt16(data, 213);
            sValue = string.Format("{0:F1}℃", iValue * 0.1);
            UpdateTextBlock(this.txtSetupDischargeCal, sValue);
            // 고압 센서 Calibration
            iValue = CalAddress.mGetConverterAddrToInt16(data, 214);
            sValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(this.txtSetupHPCal, sValue);
            // 50% 정지/재가동 차압
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // This differential time is in minutes, while the debounce and hold times that follow
            // are in seconds; zero means unused in each case.
            if( djValue == 0 ) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("minute");
            UpdateTextBlock(this.txtSetup50, sValue);
            // 운전 디바운스
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupStartTime, sValue);
            // 재가동 디바운스
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupReStartTime, sValue);
            // Step1 운전유지시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep1RunTime, sValue);
            // Step2 운전유지시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep2RunTime, sValue);
            // Step3 운전유지시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep3RunTime, sValue);
            // Step4 운전유지시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStep4RunTime, sValue);
            // 유면조정유지시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupOilLevel, sValue);
            // 유압유지시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupOilCirculation, sValue);
            // 송풍조절
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 224);
            // The fan control mode has two codes, 0 for automatic and 1 for manual.
            if (djValue == 0) sValue = Res2Str("auto");
            else if (djValue == 1) sValue = Res2Str("manual");
            UpdateTextBlock(this.txtSetupAirblowControl, sValue);
            // 제상구분
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 225);
            // The defrost type codes are 0 for unused, 1 for heater and 2 for natural.
            if (djValue == 0) sValue = Res2Str("unused");
            else if (djValue == 1) sValue = Res2Str("heater");
            else if (djValue == 2) sValue = Res2Str("natural");
            UpdateTextBlock(this.txtSetupDefrostType, sValue);
            // 제상송풍지연
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupDefrostNAirblowDelay, sValue);
            // 단수제어
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 227);
            // Code 0 selects three-step control and code 1 selects one-step control.
            if (djValue == 0) sValue = Res2Str("step3_control");
            else if (djValue == 1) sValue = Res2Str("step1_control");
            UpdateTextBlock(this.txtSetupStepControl, sValue);
            // 제상압축기지연
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 228);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupDefrostNCompDelay, sValue);
            // 냉각탑+Pump 운전형태
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Code 0 shows a literal "OFF" and leaves the three titles below unchanged; codes 1
            // and 2 write the same localized word to the contact, warning and run-time titles, so
            // those labels follow the chosen pump or air-blower mode.
            if (djValue == 0) sValue = "OFF";
            else if( djValue == 1 )
            {
                sValue = Res2Str("pump");
                UpdateTextBlock(this.txtContactPumpOrFanTitle, sValue);
                UpdateTextBlock(this.txtWarnAirblowerOrPumpTitle, sValue);
                UpdateTextBlock(this.txtFanOrPumpAccumTimeTitle, sValue);
            }
            else if( djValue == 2 )
            {
                sValue = Res2Str("air_blower");
                UpdateTextBlock(this.txtContactPumpOrFanTitle, sValue);
                UpdateTextBlock(this.txtWarnAirblowerOrPumpTitle, sValue);
                UpdateTextBlock(this.txtFanOrPumpAccumTimeTitle, sValue);
            }
            // The run-type text is written after the titles so that all four show the same mode
            // from this buffer.
            UpdateTextBlock(this.txtSetupRunType, sValue);
            // 냉각탑+Pump 운전형태
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 230);
            // Codes 0 and 1 select the standard and interlock run modes for the cooling tower and
            // pump.
            if (djValue == 0) sValue = Res2Str("standard");
            else if (djValue == 1) sValue = Res2Str("interlock2");
            UpdateTextBlock(this.txtSetupRunTypeRun, sValue);
            // 냉각탑+Pump 운전형태 정지 지연시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 231);
            // One register holds two units: 0 is unused, 1 to 59 are seconds, and 60 and above are
            // minutes counted from 60. For example, 45 shows 45 seconds, 60 shows 1 minute and 119
            // shows 60 minutes. This matches the range text offered by the stop-delay dialog.
            if( djValue == 0 ) sValue = Res2Str("unused");
            else if (djValue < 60) sValue = djValue.ToString() + Res2Str("sec");
            else sValue = (djValue - 59).ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupRunTypeStopDelay, sValue);
            // Pump 동작중 알람지연
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupRunTypeAlarm, sValue);
            // HS74
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 233);
            // HS74 and CSH are plain on/off flags in which any nonzero value counts as used.
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = Res2Str("used");
            UpdateTextBlock(this.txtSetupHS74, sValue);
            // CSH
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = Res2Str("used");
            UpdateTextBlock(this.txtSetupCSH, sValue);
            // Compressor 기동지연
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupCompDelay, sValue);
            // LP Alarm
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 236);
            // Zero means the low-pressure alarm resets by itself and any other value means it
            // needs a manual reset.
            if (djValue == 0) sValue = Res2Str("auto_recovery");
            else sValue = Res2Str("manual_recovery");
            UpdateTextBlock(this.txtSetupLPAlarm, sValue);
            // 풀 다운 시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 237);
            // Pull-down time is unsigned tenths of a second; raw 25 shows as "2.5초", a unit
            // written literally here instead of coming from resources.
            sValue = string.Format("{0:F1}초", djValue * 0.1);
            UpdateTextBlock(this.txtSetupPW, sValue);
            // 단수 정지 지연시간
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 238);
            if (djValue == 0) sValue = Res2Str("unused");
            else sValue = djValue.ToString()+Res2Str("sec");
            UpdateTextBlock(this.txtSetupStopDelay, sValue);
            // 오일탱크 온도센서
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 239);
            // The oil sensor flag drives three things: the row height of the oil section (0 px
            // hides it, 40 px shows it), the displayed text, and bit 0 of usedBit, which decides
            // whether oil temperature is plotted.
            if (djValue == 0)
            {
                sValue = Res2Str("unused");
                SetRowDefinitionHeight(rdOil, 0, GridUnitType.Pixel);
            }
            else
            {
                sValue = Res2Str("used");
                usedBit |= 1;
                SetRowDefinitionHeight(rdOil, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(this.txtSetupOilSensor, sValue);
            // 오일탱크 온도
            iValue = CalAddress.mGetConverterAddrToInt16(data, 240);
            sValue = string.Format("{0:F1}℃", iValue * 0.1);
            UpdateTextBlock(this.txtSetupOilTemper, sValue);
            // 오일탱크 편차
            iValue = CalAddress.mGetConverterAddrToInt16(data, 241);
            sValue = string.Format("{0:F1}℃", iValue * 0.1);
            UpdateTextBlock(this.txtSetupOilDev, sValue);
            // OBCT L/S 전환온도
            iValue = CalAddress.mGetConverterAddrToInt16(data, 242);
            sValue = string.Format("{0:F1}℃", iValue * 0.1);
            UpdateTextBlock(this.txtSetupOBCTTemper, sValue);
            // OBCT L/S 전환 편차
            iValue = CalAddress.mGetConverterAddrToInt16(data, 243);
            sValue = string.Format("{0:F1}℃", iValue * 0.1);
            UpdateTextBlock(this.txtSetupOBCTDev, sValue);
            // Discharge 센서
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 244);
            // Same scheme as the oil sensor: bit 1 of usedBit and the discharge row height follow
            // this flag.
            if (djValue == 0)
            {
                sValue = Res2Str("unused");
                SetRowDefinitionHeight(rdDischarge, 0, GridUnitType.Pixel);
            }
            else
            {
                sValue = Res2Str("used");
                usedBit |= 2;
                SetRowDefinitionHeight(rdDischarge, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(this.txtSetupDischargeSensor, sValue);
            // Injection 시작온도
            iValue = CalAddress.mGetConverterAddrToInt16(data, 245);
            // Injection start and discharge alarm temperatures are whole degrees with no 0.1
            // scaling, so raw 95 shows as "95℃"; the discharge deviation that follows goes back to
            // tenths.
            sValue = string.Format("{0}℃", iValue);
            UpdateTextBlock(this.txtSetupInjection, sValue);
            // Discharge 온도 설정온도
            iValue = CalAddress.mGetConverterAddrToInt16(data, 246);
            sValue = string.Format("{0}℃", iValue);
            UpdateTextBlock(this.txtSetupDischargeAlarm, sValue);
            // Discharge 온도 편차
            iValue = CalAddress.mGetConverterAddrToInt16(data, 247);
            sValue = string.Format("{0:F1}℃", iValue * 0.1);
            UpdateTextBlock(this.txtSetupDischargeDev, sValue);
            #endregion

            #region 사용중인 기능
            // Register 248 is read as two bytes: pos points one past the register's start
            // position. Each set bit selects "N.C" and each clear bit "N.O". The byte at pos
            // carries eight contacts (bits 0x01 to 0x80) and the byte before it carries the OCR
            // and WFS contacts in its two lowest bits.
            int pos = CalAddress.mGetConverterAddressPos(248) + 1;
            UpdateTextBlock(this.txtContactRemote, ((data[pos] & 1) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactPump, ((data[pos] & 2) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactHPS, ((data[pos] & 4) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactSuperCooling, ((data[pos] & 8) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactReverse, ((data[pos] & 0x10) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactOilCirculation, ((data[pos] & 0x20) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactOilLevel, ((data[pos] & 0x40) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactLPS, ((data[pos] & 0x80) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactOCR, ((data[pos-1] & 0x1) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtContactWFS, ((data[pos - 1] & 0x2) > 0) ? "N.C" : "N.O");

            #endregion

            #region 장비 상태 및 이상 유무에 대한 정보

            // Power and forced-defrost state share one byte of register 249 (bits 0x01 and 0x20);
            // the mouse handlers send the same register and masks back when toggling.
            pos = CalAddress.mGetConverterAddressPos( 249 ) + 1;
            SetImagePowerButton(imgPower, data[pos], 0x01);
            SetImageDefrostButton(imgForcedDefrosting, data[pos], 0x20);

            // Register 250 carries warnings in both bytes: eight flags at pos, then, after pos is
            // stepped back one byte, six more at the register's first byte.
            pos = CalAddress.mGetConverterAddressPos(250) + 1;
            SetLEDForWarning(data[pos], 0x01, imgWarnHP);               // HP
            SetLEDForWarning(data[pos], 0x02, imgWarnDischargeHighTemper);    // Discharge_HT
            SetLEDForWarning(data[pos], 0x04, imgWarnReverse);              // Reverse
            SetLEDForWarning(data[pos], 0x08, imgWarnOilCirculation);              // OIL_CIRCULATION
            SetLEDForWarning(data[pos], 0x10, imgWarnOilLevel);            // OIL_LEVEL
            SetLEDForWarning(data[pos], 0x20, imgWarnLPS);               // LPS
            SetLEDForWarning(data[pos], 0x40, imgWarnOverCurrent);              // OVER_CURRENT
            SetLEDForWarning(data[pos], 0x80, imgWarnLPSensor);              // LP_Sensor

            pos--;
            SetLEDForWarning(data[pos], 0x01, imgWarnAirblower);              // AIRBLOWER
            SetLEDForWarning(data[pos], 0x02, imgWarnSuperCooling);              // SUPER_COOLING
            SetLEDForWarning(data[pos], 0x04, imgWarnOilSensor);              // Oil_Sensor
            SetLEDForWarning(data[pos], 0x10, imgWarnWFS);              // WFS
            SetLEDForWarning(data[pos], 0x20, imgWarnDischargeSensor);              // Discharge_Sensor
            SetLEDForWarning(data[pos], 0x40, imgWarnHPSensor);              // HP_Sensor

            // Registers 252 and 253 give the output relay states, one LED per bit, from the byte
            // one past each register's start.
            pos = CalAddress.mGetConverterAddressPos(252) + 1;
            SetLEDForSystem(data[pos], 0x01, imgOutputCR1);
            SetLEDForSystem(data[pos], 0x02, imgOutputCR2);
            SetLEDForSystem(data[pos], 0x04, imgOutputMC1);
            SetLEDForSystem(data[pos], 0x08, imgOutputMC2);
            SetLEDForSystem(data[pos], 0x10, imgOutputLSV);
            SetLEDForSystem(data[pos], 0x20, imgOutputBypass);
            SetLEDForSystem(data[pos], 0x40, imgOutputAirBlower);
            SetLEDForSystem(data[pos], 0x80, imgOutputDefrostHeater);

            pos = CalAddress.mGetConverterAddressPos(253) + 1;
            SetLEDForSystem(data[pos], 0x01, imgOutputPump);
            SetLEDForSystem(data[pos], 0x02, imgOutputCR3);
            SetLEDForSystem(data[pos], 0x04, imgOutputCR4);
            SetLEDForSystem(data[pos], 0x08, imgOutputInjection);
            SetLEDForSystem(data[pos], 0x10, imgOutputOBCT);
            SetLEDForSystem(data[pos], 0x20, imgOutputOilFan);
            #endregion

            #region 메인화면에 표시되는 컨트롤값
            // Live values are not in on-screen order: register 256 (LP) goes to key value 1, 257
            // and 258 (oil and discharge temperatures) to key values 3 and 4, and 259 (HP) to key
            // value 2.
            iValue = CalAddress.mGetConverterAddrToInt16(data, 256);
            pressure1 = iValue * 0.1;
            sValue = string.Format("{0:F1}bar", pressure1);
            UpdateTextBlock(this.txtKeyValue1, sValue);
            iValue = CalAddress.mGetConverterAddrToInt16(data, 257);
            temper1 = iValue * 0.1;
            sValue = string.Format("{0:F1}℃", temper1);
            UpdateTextBlock(this.txtKeyValue3, sValue);
            iValue = CalAddress.mGetConverterAddrToInt16(data, 258);
            temper2 = iValue * 0.1;
            sValue = string.Format("{0:F1}℃", temper2);
            UpdateTextBlock(this.txtKeyValue4, sValue);
            iValue = CalAddress.mGetConverterAddrToInt16(data, 259);
            pressure2 = iValue * 0.1;
            sValue = string.Format("{0:F1}bar", pressure2);
            UpdateTextBlock(this.txtKeyValue2, sValue);

            // Step codes 0 and 1 are stop and start; codes 2 to 5 are the 25%, 50%, 75% and 100%
            // capacity steps.
            djValue = CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (djValue == 0) sValue = Res2Str("stop2");
            else if (djValue == 1) sValue = Res2Str("start2");
            else if (djValue == 2) sValue = "25%";
            else if (djValue == 3) sValue = "50%";
            else if (djValue == 4) sValue = "75%";
            else if (djValue == 5) sValue = "100%";
            UpdateTextBlock(this.txtStatusCurrentStep, sValue);
            #endregion

            // Called once per buffer, after the setup section has settled usedBit, so the graph
            // matches the sensor rows shown in this same update.
            UpdateRealtimeGraph(pressure1, pressure2, temper1, temper2, usedBit);
        }

        /// <summary>Update Realtime Graph
        /// <remarks>2014.02.11 - Create Codes</remarks></summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte usedBit)
        {
            // The arguments are boxed in the same order as the delegate's parameters; changing one
            // signature without the other fails only when the queued call runs.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, usedBit);
        }
        /// <summary>
        /// Must match UpdateRealtimeGraphCall exactly so BeginInvoke can bind the five queued
        /// arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte UseBit);
        /// <summary>
        /// First drops points older than the configured window from the front of each collection,
        /// then appends one sample stamped with a single DateTime.Now. LP and HP always get a
        /// point, and oil and discharge only when their sensor bit is set. Any exception is logged
        /// and swallowed, so one failed update does not stop later ones.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte usedBit)
        {
            // Taken once so all four lines get the same timestamp for this sample.
            DateTime dt = DateTime.Now;

            try
            {
                RealtimeGraphItem ri;
                //Remove first data
                while (rtgraph_col1.Count > 0)
                {
                    ri = rtgraph_col1[0];
                    if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                // Same trimming for the HP line; each collection is trimmed on its own because the
                // oil and discharge lines can hold fewer points.
                while (rtgraph_col2.Count > 0)
                {
                    ri = rtgraph_col2[0];
                    if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                // Oil temperature line; it stays empty while the oil sensor is unused, so this
                // loop exits at once.
                while (rtgraph_col3.Count > 0)
                {
                    ri = rtgraph_col3[0];
                    if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                // Discharge temperature line, trimmed the same way.
                while (rtgraph_col4.Count > 0)
                {
                    ri = rtgraph_col4[0];
                    if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // 수신 데이터 저장
                if (rtgraph_col1.Count > 0)
                {
                    ri = rtgraph_col1[rtgraph_col1.Count - 1];

                    // If the clock has not moved past the newest point, for example two samples
                    // within the same tick or after the clock was set back, the whole sample is
                    // dropped from all four lines. This keeps timestamps strictly increasing and
                    // the front-trimming valid.
                    if (dt <= ri.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
                // Bit 0x01 is set by the oil sensor flag and bit 0x02 by the discharge sensor flag
                // in UpdateUI.
                if ((usedBit & 0x01) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = dt, Rate = value3 });
                if ((usedBit & 0x02) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = dt, Rate = value4 });

            }
            catch (Exception ex)
            {
                // Logs the message and stack trace with the method name; nothing is rethrown to
                // the dispatcher.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Setup Parameter
        /// <summary>
        /// 저압
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            double l_high = (this.controller.recent_data[1] - 1) * 0.1;
            double l_low = this.controller.ProtocolKey == "SCDDC400RKILPHPV440001" ? -1 : -10;
            this.SetupControllerValue(sender, "bar", 200, 10, Range2Str(l_low.ToString() + " ~ " + l_high.ToString(), "bar"), l_low, l_high);
        }

        /// <summary>
        /// Limits are taken from the neighbouring registers so the step pressures stay ordered: LP
        /// &lt; 50% run ≤ 75% stop &lt; 75% run ≤ 100% stop &lt; 100% run. Here, with LP raw 20 and
        /// 75% stop raw 40, the allowed range is 2.1 to 4.0 bar.
        /// </summary>
        private void btnSetup50RunPressure_Click(object sender, RoutedEventArgs e)
        {
            double l_low = (this.controller.recent_data[0] + 1) * 0.1;
            double l_high = (this.controller.recent_data[2]) * 0.1;
            this.SetupControllerValue(sender, "bar", 201, 10, Range2Str(l_low.ToString() + " ~ " + l_high.ToString(), "bar"), l_low, l_high);
        }

        /// <summary>
        /// The 75% stop may equal the 50% run (recent_data[1]) but must be one step below the 75%
        /// run (recent_data[3]).
        /// </summary>
        private void btnSetup75StopPressure_Click(object sender, RoutedEventArgs e)
        {
            double l_low = (this.controller.recent_data[1]) * 0.1;
            double l_high = (this.controller.recent_data[3] - 1) * 0.1;
            this.SetupControllerValue(sender, "bar", 202, 10, Range2Str(l_low.ToString() + " ~ " + l_high.ToString(), "bar"), l_low, l_high);
        }

        /// <summary>
        /// The 75% run must be one step above the 75% stop and may equal the 100% stop.
        /// </summary>
        private void btnSetup75RunPressure_Click(object sender, RoutedEventArgs e)
        {
            double l_low = (this.controller.recent_data[2] + 1) * 0.1;
            double l_high = (this.controller.recent_data[4]) * 0.1;
            this.SetupControllerValue(sender, "bar", 203, 10, Range2Str(l_low.ToString() + " ~ " + l_high.ToString(), "bar"), l_low, l_high);
        }

        /// <summary>
        /// The 100% stop may equal the 75% run but must stay one step under the 100% run.
        /// </summary>
        private void btnSetup100StopPressure_Click(object sender, RoutedEventArgs e)
        {
            double l_low = (this.controller.recent_data[3]) * 0.1;
            double l_high = (this.controller.recent_data[5] - 1) * 0.1;
            this.SetupControllerValue(sender, "bar", 204, 10, Range2Str(l_low.ToString() + " ~ " + l_high.ToString(), "bar"), l_low, l_high);
        }

        /// <summary>
        /// The top of the chain has only a lower neighbour; its upper limit is 15 bar for protocol
        /// key SCDDC400RKILPHPV440001 and 50 bar otherwise.
        /// </summary>
        private void btnSetup100RunPressure_Click(object sender, RoutedEventArgs e)
        {
            double l_low = (this.controller.recent_data[4] + 1) * 0.1;
            double l_high = this.controller.ProtocolKey == "SCDDC400RKILPHPV440001" ? 15 : 50;
            this.SetupControllerValue(sender, "bar", 205, 10, Range2Str(l_low.ToString() + " ~ " + l_high.ToString(), "bar"), l_low, l_high);
        }

        /// <summary>
        /// Offers 1 to 168 hours plus the special value 0 labelled unused; the last argument tells
        /// the helper whether register 206's last known value is that 0.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~168{1}",
                Res2Str("range"),
                Res2Str("hours"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 206, 1, strSub, 1, 168, true, 0, Res2Str("unused"), (controller.recent_data[6] == 0));
        }

        /// <summary>
        /// Defrost duration in whole minutes at address 207 with scale 1.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("minute"), 207, 1, Range2Str("1~60", Res2Str("minute")), 0, 60);
        }

        /// <summary>
        /// Calibration offsets are signed; scale 10 matches the tenths shown for register 211.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "bar", 211, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// Same signed range and scale for the HP sensor offset at register 214.
        /// </summary>
        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "bar", 214, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// Minutes, not seconds, with 0 as unused; recent_data[15] is the last value of register
        /// 215.
        /// </summary>
        private void btnSetup50_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 215, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[15] == 0));
        }

        /// <summary>
        /// This handler and the similar ones that follow offer 1 to 240 seconds plus 0 labelled
        /// unused, and pass whether the paired recent_data entry is currently 0.
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 216, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }

        /// <summary>
        /// Restart debounce at register 217, same 1 to 240 second scheme.
        /// </summary>
        private void btnSetupReStartTime_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[17] == 0));
        }

        /// <summary>
        /// Step 1 hold time at register 218.
        /// </summary>
        private void btnSetupStep1RunTime_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[18] == 0));
        }

        /// <summary>
        /// Step 2 hold time at register 219.
        /// </summary>
        private void btnSetupStep2RunTime_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        /// <summary>
        /// Step 3 hold time at register 220.
        /// </summary>
        private void btnSetupStep3RunTime_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[20] == 0));
        }

        /// <summary>
        /// Step 4 hold time at register 221.
        /// </summary>
        private void btnSetupStep4RunTime_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[21] == 0));
        }

        /// <summary>
        /// Oil level hold time at register 222.
        /// </summary>
        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
        }

        /// <summary>
        /// Oil pressure hold time at register 223.
        /// </summary>
        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        /// <summary>
        /// The list keys are the same codes UpdateUI decodes for register 224; the current value
        /// from recent_data[24] is passed in.
        /// </summary>
        private void btnSetupAirblowControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("auto"));
            l_item.Add(1, Res2Str("manual"));

            this.SetupControllerListValue(sender, controller.recent_data[24], 224, true, l_item);
        }

        /// <summary>
        /// Keys 0 to 2 match the defrost type codes shown for register 225.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("unused"));
            l_item.Add(1, Res2Str("heater"));
            l_item.Add(2, Res2Str("natural"));

            this.SetupControllerListValue(sender, controller.recent_data[25], 225, true, l_item);
        }

        /// <summary>
        /// Fan delay after defrost, register 226, 0 meaning unused.
        /// </summary>
        private void btnSetupDefrostNAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[26] == 0));
        }

        /// <summary>
        /// Keys 0 and 1 match the step control codes for register 227.
        /// </summary>
        private void btnSetupStepControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("step3_control"));
            l_item.Add(1, Res2Str("step1_control"));

            this.SetupControllerListValue(sender, controller.recent_data[27], 227, true, l_item);
        }

        /// <summary>
        /// Compressor delay after defrost, register 228.
        /// </summary>
        private void btnSetupDefrostNCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 228, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[28] == 0));
        }

        /// <summary>
        /// Choosing key 1 or 2 also changes the pump/air-blower titles the next time UpdateUI
        /// decodes register 229.
        /// </summary>
        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, "OFF");
            l_item.Add(1, Res2Str("pump"));
            l_item.Add(2, Res2Str("air_blower"));

            this.SetupControllerListValue(sender, controller.recent_data[29], 229, true, l_item);
        }

        /// <summary>
        /// Keys match the standard and interlock codes for register 230.
        /// </summary>
        private void btnSetupRunTypeRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("standard"));
            l_item.Add(1, Res2Str("interlock2"));

            this.SetupControllerListValue(sender, controller.recent_data[30], 230, true, l_item);
        }

        /// <summary>
        /// Takes the raw code 0 to 119 directly, with scale 1 and no unit; the range text explains
        /// the encoding. Entering 75, for example, is shown by UpdateUI as 16 minutes (75 - 59).
        /// </summary>
        private void btnSetupRunTypeStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "", 231, 1, 
                string.Format("{0}:0:{1}, 1~59{2}, 60~119:1~60{3}",
                Res2Str("range"),
                Res2Str("unused"), Res2Str("sec"), Res2Str("minute")
                    ), 0, 119);
        }

        /// <summary>
        /// Alarm delay while the pump runs, register 232.
        /// </summary>
        private void btnSetupRunTypeAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 232, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }

        /// <summary>
        /// On/off flag for register 233; any nonzero value later shows as used.
        /// </summary>
        private void btnSetupHS74_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("unused"));
            l_item.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, controller.recent_data[33], 233, true, l_item);
        }

        /// <summary>
        /// On/off flag for register 234.
        /// </summary>
        private void btnSetupCSH_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("unused"));
            l_item.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, controller.recent_data[34], 234, true, l_item);
        }

        /// <summary>
        /// Compressor start delay, register 235.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 235, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[35] == 0));
        }

        /// <summary>
        /// Keys 0 and 1 match the auto and manual recovery codes for register 236.
        /// </summary>
        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("auto_recovery"));
            l_item.Add(1, Res2Str("manual_recovery"));

            this.SetupControllerListValue(sender, controller.recent_data[36], 236, true, l_item);
        }

        /// <summary>
        /// Scale 10 is the inverse of the 0.1 factor UpdateUI applies to register 237.
        /// </summary>
        private void btnSetupPW_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("sec"), 237, 10, 
                Range2Str("0.1~6.0", Res2Str("sec")),
                0.1, 6);
        }

        /// <summary>
        /// Step stop delay, register 238.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strSub = string.Format("{0} : 1~240{1}",
                Res2Str("range"),
                Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 238, 1, strSub, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[38] == 0));
        }

        /// <summary>
        /// Setting this to used makes the next UpdateUI show the oil row and start plotting oil
        /// temperature.
        /// </summary>
        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("unused"));
            l_item.Add(1, Res2Str("used"));
            this.SetupControllerListValue(sender, controller.recent_data[39], 239, true, l_item);
        }

        /// <summary>
        /// Tenths of a degree, 0.1 to 99.9, for the oil tank setpoint at register 240.
        /// </summary>
        private void btnSetupOilTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 240, 10, Range2Str("0.1~99.9", "℃"), 0.1, 99.9);
        }

        /// <summary>
        /// Oil tank deviation in tenths, register 241.
        /// </summary>
        private void btnSetupOilDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 241, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// Oil sensor calibration is stored at register 212, alongside the other calibrations,
        /// although the handler sits here.
        /// </summary>
        private void btnSetupOilCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 212, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        
        /// <summary>
        /// OBCT switch temperature in tenths, register 242.
        /// </summary>
        private void btnSetupOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 242, 10, Range2Str("0.1~99.9", "℃"), 0.1, 99.9);
        }

        /// <summary>
        /// OBCT switch deviation in tenths, register 243.
        /// </summary>
        private void btnSetupOBCTDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 243, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// Controls the discharge row and the discharge graph line through register 244.
        /// </summary>
        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems l_item = new ListValueItems();
            l_item.Add(0, Res2Str("unused"));
            l_item.Add(1, Res2Str("used"));
            this.SetupControllerListValue(sender, controller.recent_data[44], 244, true, l_item);
        }

        /// <summary>
        /// Scale 1 because register 245 holds whole degrees, as UpdateUI shows it unscaled.
        /// </summary>
        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 245, 1, Range2Str("0~150", "℃"), 0, 150);
        }

        /// <summary>
        /// Whole degrees as well, register 246.
        /// </summary>
        private void btnSetupDischargeAlarm_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 246, 1, Range2Str("0~150", "℃"), 0, 150);
        }

        /// <summary>
        /// Back to tenths for register 247, matching its 0.1 display scaling.
        /// </summary>
        private void btnSetupDischargeDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 247, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Discharge sensor calibration at register 213, signed tenths.
        /// </summary>
        private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 213, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        #endregion

        #region Hardware Control
        /// <summary>
        /// Without a controller there is no recent data to toggle from, so a localized error box is
        /// shown and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends register 249 with its last known value and the power bit 0x01, the same bit
            // UpdateUI reads for the power image.
            this.SetupChangePowerValue(249, (ushort)controller.recent_data[49], 0x01);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Uses the same register and last value as the power button but bit 0x20, the
            // forced-defrost bit.
            this.SetupChangeDefrostValue(249, (ushort)controller.recent_data[49], 0x20);
        }
        #endregion

        #region Initialize
        /// <summary>
        /// DetailView의 화면을 초기 상태로 설정한다.
        /// </summary>
        /// <remarks>2014.02.27 - 최초 작성</remarks>
        public override void InitializeUI()
        {
            UpdateTextBlock(this.txtCompAccumTime, "");
            UpdateTextBlock(this.txtContactHPS, "");
            UpdateTextBlock(this.txtContactLPS, "");
            UpdateTextBlock(this.txtContactOCR, "");
            UpdateTextBlock(this.txtContactOilCirculation, "");
            UpdateTextBlock(this.txtContactOilLevel, "");
            UpdateTextBlock(this.txtContactPump, "");
            UpdateTextBlock(this.txtContactPumpOrFanTitle, "");
            UpdateTextBlock(this.txtContactRemote, "");
            UpdateTextBlock(this.txtContactReverse, "");
            UpdateTextBlock(this.txtContactSuperCooling, "");
            UpdateTextBlock(this.txtContactWFS, "");
            UpdateTextBlock(this.txtDefrostHeaterAccumTime, "");
            UpdateTextBlock(this.txtFanAccumTime, "");
            UpdateTextBlock(this.txtFanOrPumpAccumTimeTitle, "");
            UpdateTextBlock(this.txtKeyValue1, "");
            UpdateTextBlock(this.txtKeyValue2, "");
            UpdateTextBlock(this.txtKeyValue3, "");
            UpdateTextBlock(this.txtKeyValue4, "");
            UpdateTextBlock(this.txtSetup100RunPressure, "");
            UpdateTextBlock(this.txtSetup100StopPressure, "");
            UpdateTextBlock(this.txtSetup50, "");
            UpdateTextBlock(this.txtSetup50RunPressure, "");
            UpdateTextBlock(this.txtSetup75RunPressure, "");
            UpdateTextBlock(this.txtSetup75StopPressure, "");
            UpdateTextBlock(this.txtSetupAirblowControl, "");
            UpdateTextBlock(this.txtSetupCompDelay, "");
            UpdateTextBlock(this.txtSetupCSH, "");
            UpdateTextBlock(this.txtSetupDefrostCycle, "");
            UpdateTextBlock(this.txtSetupDefrostNAirblowDelay, "");
            UpdateTextBlock(this.txtSetupDefrostNCompDelay, "");
            UpdateTextBlock(this.txtSetupDefrostTime, "");
            UpdateTextBlock(this.txtSetupDefrostType, "");
            UpdateTextBlock(this.txtSetupDischargeAlarm, "");
            UpdateTextBlock(this.txtSetupDischargeCal, "");
            UpdateTextBlock(this.txtSetupDischargeDev, "");
            UpdateTextBlock(this.txtSetupDischargeSensor, "");
            UpdateTextBlock(this.txtSetupHPCal, "");
            UpdateTextBlock(this.txtSetupHS74, "");
            UpdateTextBlock(this.txtSetupInjection, "");
            UpdateTextBlock(this.txtSetupLP, "");
            UpdateTextBlock(this.txtSetupLPAlarm, "");
            UpdateTextBlock(this.txtSetupLPCal, "");
            UpdateTextBlock(this.txtSetupOBCTTemper, "");
            UpdateTextBlock(this.txtSetupOBCTDev, "");
            UpdateTextBlock(this.txtSetupOilCal, "");
            UpdateTextBlock(this.txtSetupOilCirculation, "");
            UpdateTextBlock(this.txtSetupOilDev, "");
            UpdateTextBlock(this.txtSetupOilLevel, "");
            UpdateTextBlock(this.txtSetupOilSensor, "");
            UpdateTextBlock(this.txtSetupOilTemper, "");
            UpdateTextBlock(this.txtSetupPW, "");
            UpdateTextBlock(this.txtSetupReStartTime, "");
            UpdateTextBlock(this.txtSetupRunType, "");
            UpdateTextBlock(this.txtSetupRunTypeAlarm, "");
            UpdateTextBlock(this.txtSetupRunTypeRun, "");
            UpdateTextBlock(this.txtSetupRunTypeStopDelay, "");
            UpdateTextBlock(this.txtSetupStartTime, "");
            UpdateTextBlock(this.txtSetupStep1RunTime, "");
            UpdateTextBlock(this.txtSetupStep2RunTime, "");
            UpdateTextBlock(this.txtSetupStep3RunTime, "");
            UpdateTextBlock(this.txtSetupStep4RunTime, "");
            UpdateTextBlock(this.txtSetupStepControl, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtWarnAirblowerOrPumpTitle, "");

            // Each image gets value 0 and mask 0, so no bit can be set; warning images go through
            // SetLEDForSystem here, not SetLEDForWarning as in UpdateUI.
            SetLEDForSystem(0, 0, this.imgForcedDefrosting);
            SetLEDForSystem(0, 0, this.imgOutputAirBlower);
            SetLEDForSystem(0, 0, this.imgOutputBypass);
            SetLEDForSystem(0, 0, this.imgOutputCR1);
            SetLEDForSystem(0, 0, this.imgOutputCR2);
            SetLEDForSystem(0, 0, this.imgOutputCR3);
            SetLEDForSystem(0, 0, this.imgOutputCR4);
            SetLEDForSystem(0, 0, this.imgOutputDefrostHeater);
            SetLEDForSystem(0, 0, this.imgOutputInjection);
            SetLEDForSystem(0, 0, this.imgOutputLSV);
            SetLEDForSystem(0, 0, this.imgOutputMC1);
            SetLEDForSystem(0, 0, this.imgOutputMC2);
            SetLEDForSystem(0, 0, this.imgOutputOBCT);
            SetLEDForSystem(0, 0, this.imgOutputOilFan);
            SetLEDForSystem(0, 0, this.imgOutputPump);
            SetLEDForSystem(0, 0, this.imgWarnAirblower);
            SetLEDForSystem(0, 0, this.imgWarnDischargeHighTemper);
            SetLEDForSystem(0, 0, this.imgWarnDischargeSensor);
            SetLEDForSystem(0, 0, this.imgWarnHP);
            SetLEDForSystem(0, 0, this.imgWarnHPSensor);
            SetLEDForSystem(0, 0, this.imgWarnLPS);
            SetLEDForSystem(0, 0, this.imgWarnLPSensor);
            SetLEDForSystem(0, 0, this.imgWarnOilCirculation);
            SetLEDForSystem(0, 0, this.imgWarnOilLevel);
            SetLEDForSystem(0, 0, this.imgWarnOverCurrent);
            SetLEDForSystem(0, 0, this.imgWarnReverse);
            SetLEDForSystem(0, 0, this.imgWarnSuperCooling);
            SetLEDForSystem(0, 0, this.imgWarnWFS);
            // Zero value and zero mask put the defrost and power buttons in their off image.
            SetImageDefrostButton(this.imgForcedDefrosting, (byte)0, (byte)0);
            SetImagePowerButton(this.imgPower, (byte)0, (byte)0);
        }
        #endregion
    }
}
