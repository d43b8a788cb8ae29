/*
 * Shows one controller's live state and settings in a WPF detail view, and lets the user change
 * those settings. UpdateUI takes a raw data buffer and reads registers from it by number through
 * CalAddress. It fills LEDs and text blocks, adds a point to a two-line realtime graph of tank
 * temperature and water level, and drives a one-second timer that blinks the stop indicators. The
 * click handlers read the controller's cached recent_data, which is indexed by register number
 * minus 200, to find current values and allowed ranges. They then pass the writes to helpers
 * inherited from BaseDetailView. InitializeUI resets the indicators and clears the text fields.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using System.Windows.Threading;

using Util;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SHDDC470RepeaterV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SHDDC470RepeaterV110 : BaseDetailView
    {
        /// <summary>
        /// Points for the temperature line. UpdateRealtimeGraphCall adds to and removes from this
        /// list and rtgraph_col2 together, so both hold the same timestamps in the same order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;  // 해수탱크온도
        /// <summary>
        /// Points for the water level line, paired index for index with rtgraph_col1.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;  // 수위레벨
        /// <summary>
        /// Blinks the stop indicators once per second. UpdateUI enables it only while a stop flag
        /// is set, and the Unloaded handler stops it.
        /// </summary>
        private DispatcherTimer tFlicker;
        /// <summary>
        /// Set by UpdateUI when register 231 is nonzero. The tick handler reads it to decide
        /// whether txtRemoteStop appears in the visible phase.
        /// </summary>
        private bool bFlickerRemoteStop = false;
        /// <summary>
        /// Works like bFlickerRemoteStop, but is set from register 234 and controls txtInputStop.
        /// </summary>
        private bool bFlickerInputStop = false;

        /// <summary>
        /// Blink phase, inverted at the end of every tick. True means the flagged indicators are
        /// shown on this tick; false means both are hidden.
        /// </summary>
        Boolean bFlicker = false;


        /// <summary>
        /// Builds the view without a controller. The power and alarm-recovery handlers then show an
        /// invalid-controller error instead of writing.
        /// </summary>
        public DV_SHDDC470RepeaterV110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for a given controller and shows controllerName in the header text. The
        /// setup handlers read recent_data from ctrl and write through it.
        /// </summary>
        public DV_SHDDC470RepeaterV110(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Creates the blink timer and the two graph series. It must run after InitializeComponent,
        /// because it uses realtimePlotter and, through the data sources, dateAxis.
        /// </summary>
        private void Init()
        {
            tFlicker = new DispatcherTimer();
            tFlicker.Interval = new TimeSpan(0, 0, 1);
            tFlicker.Tick += new System.EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view is unloaded, so ticks no longer toggle the controls of
            // a view that is gone.
            Unloaded += (s, e) => tFlicker.Stop();

            Color[] rGraphColor = new Color[2];
            rGraphColor[0] = Color.FromRgb(255, 161, 0);
            rGraphColor[1] = Color.FromRgb(75, 250, 6);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets its own data source over its own collection. The plotter draws
            // whatever each collection holds, which is how UpdateRealtimeGraphCall extends or
            // trims the lines.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rGraphColor[0], 2, "해수탱크온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rGraphColor[1], 2, "수위레벨");

            // Places the legend naming the two series at the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection as a plotter data source. X is the point's Date converted to
        /// the date axis's numeric scale, and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds =
                new EnumerableDataSource<RealtimeGraphItem>(rates);

            // The mapping runs per point when the plotter reads data, so dateAxis must exist by
            // then, not just when this source is created.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Runs every second while the timer is enabled. In the visible phase it shows each
        /// indicator whose flag is set and hides the other; in the hidden phase it hides both.
        /// Example: with only bFlickerRemoteStop set, txtRemoteStop shows on one tick and hides on
        /// the next, while txtInputStop stays hidden.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (bFlicker)
            {
                if (bFlickerInputStop)
                    ShowControl(txtInputStop, true);
                else
                    ShowControl(txtInputStop, false);

                if (bFlickerRemoteStop)
                    ShowControl(txtRemoteStop, true);
                else
                    ShowControl(txtRemoteStop, false);
            }
            else
            {
                ShowControl(txtInputStop, false);
                ShowControl(txtRemoteStop, false);
            }

            bFlicker = !bFlicker;
        }


        /// <summary>
        /// Decodes one data buffer into the whole view. Signed values such as temperatures are read
        /// with mGetConverterAddrToInt16; counts, times and percentages with
        /// mGetConverterAddrToUInt16. Bit fields are read as single bytes at one past the position
        /// mGetConverterAddressPos returns. A null or empty buffer is ignored, so the previous
        /// display stays. The tank temperature and water level are kept in dData and rData for the
        /// graph point added at the end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] b = new byte[2];

            short shortData;

            String strText = "";
            UInt16 bData;

            // Both are set unconditionally below, so the graph point always comes from this same
            // buffer.
            Double dData = 0.0;
            Double rData = 0.0;

            int addressPos;

            //실외기 출력상태
            addressPos = CalAddress.mGetConverterAddressPos(207) + 1;
            // Each output LED follows one bit of this byte, 0x01 through 0x80, in the order
            // listed. The byte for register 208 below supplies only bits 0x01 and 0x80.
            SetLEDForSystem(data[addressPos], 0x01, imgOutputCirculationPump);
            SetLEDForSystem(data[addressPos], 0x02, imgOutputSupplyPump);
            SetLEDForSystem(data[addressPos], 0x04, imgOutputRun1);
            SetLEDForSystem(data[addressPos], 0x08, imgOutputRun2);
            SetLEDForSystem(data[addressPos], 0x10, imgOutputRun3);
            SetLEDForSystem(data[addressPos], 0x20, imgOutputCooling);
            SetLEDForSystem(data[addressPos], 0x40, imgOutputHeating);
            SetLEDForSystem(data[addressPos], 0x80, imgOutputWaterLevelLower);
            addressPos = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[addressPos], 0x01, imgOutputWaterLevelUpper);
            SetLEDForSystem(data[addressPos], 0x80, imgOutputAlarm);

            //현재 해수탱크온도
            shortData = CalAddress.mGetConverterAddrToInt16(data, 213);
            // Temperatures are signed tenths of a degree. A raw 253 shows as 25.3℃, and a raw -15
            // shows as -1.5℃.
            dData = (Double)shortData * 0.1;
            UpdateTextBlock(txtSeaWaterTankTemper, string.Format("{0:F1}℃", dData));

            //현재 수위레벨
            shortData = CalAddress.mGetConverterAddrToInt16(data, 214);
            // Water level is a whole percentage with no scaling. It is also the second value
            // plotted on the graph.
            rData = (Double)shortData;
            UpdateTextBlock(txtWaterLevel, string.Format("{0}%", rData));

            //현재 O2-Solubility
            shortData = CalAddress.mGetConverterAddrToInt16(data, 218);
            // Uses the same tenths scaling as the temperatures, so a raw 45 shows as 4.5ppm.
            UpdateTextBlock(txtO2Solubility, string.Format("{0:F1}ppm", (Double)shortData * 0.1));

            //AO출력상태
            bData = CalAddress.mGetConverterAddrToUInt16(data, 221);
            // The analog output levels are unsigned whole percentages. Their captions come from
            // registers 321 and 322 further down.
            UpdateTextBlock(txtAO1, string.Format("{0}%", bData));
            bData = CalAddress.mGetConverterAddrToUInt16(data, 222);
            UpdateTextBlock(txtAO2, string.Format("{0}%", bData));

            //현재스크류단수
            bData = CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtCurScrewStep, string.Format("{0}{1}", bData, Res2Str("step")));

            //현재스텝번호
            bData = CalAddress.mGetConverterAddrToUInt16(data, 232);
            // Zero means no step is active, so the unused label is shown instead of a zero step.
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("step"));
            UpdateTextBlock(txtCurStep, strText);

            //현재운전모드
            bData = CalAddress.mGetConverterAddrToUInt16(data, 235);
            // Maps the run mode code to stop, cooling or heating text.
            if (bData == 0)
                strText = "정지모드";
            else if (bData == 1)
                strText = "냉방모드";
            else if (bData == 2)
                strText = "난방모드";
            UpdateTextBlock(txtRunMode, strText);

            //현재 운전입력상태
            bData = CalAddress.mGetConverterAddrToUInt16(data, 236);
            // Any input code other than 1 or 2 clears this text.
            if (bData == 1)
                strText = "냉방입력상태";
            else if (bData == 2)
                strText = "난방입력상태";
            else
                strText = "";
            UpdateTextBlock(txtInputMode, strText);


            //외부입력정지(리모컨정지) 표시
            bData = CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Both stop indicators share one timer. It starts if either flag is set and is left
            // alone if already running, so a new buffer does not reset the blink phase.
            bFlickerRemoteStop = (bData > 0);
            bData = CalAddress.mGetConverterAddrToUInt16(data, 234);
            bFlickerInputStop = (bData > 0);
            if (bFlickerInputStop || bFlickerRemoteStop)
            {
                if (!tFlicker.IsEnabled)
                    tFlicker.IsEnabled = true;
            }
            else
            {
                // With neither flag set, the timer is stopped and both indicators are hidden here,
                // because a stopped timer can no longer hide them itself.
                tFlicker.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
                ShowControl(txtInputStop, false);
            }


            //입력상태1
            addressPos = CalAddress.mGetConverterAddressPos(244) + 1;
            // The byte from register 244 drives the power button image. imgPower_MouseUp writes
            // the same register with bit 0x01.
            SetImagePowerButton(imgPower, data[addressPos], 1);


            //입력상태2
            addressPos = CalAddress.mGetConverterAddressPos(245) + 1;
            // The warning LEDs for register 245 come from two bytes. This byte gives bits 0x01,
            // 0x02 and 0x20. After the decrement, the byte just before it gives the pump, flow and
            // run-state warnings.
            SetLEDForWarning(data[addressPos], 0x01, imgWarnSeaWaterTemperSensor);
            SetLEDForWarning(data[addressPos], 0x02, imgWarnWaterLevel);
            SetLEDForWarning(data[addressPos], 0x20, imgWarnO2Solubility);

            addressPos--;
            SetLEDForWarning(data[addressPos], 0x01, imgWarnCirculationPump);
            SetLEDForWarning(data[addressPos], 0x02, imgWarnSupplyPump);
            SetLEDForWarning(data[addressPos], 0x04, imgWarnWaterFlow);
            SetLEDForWarning(data[addressPos], 0x10, imgWarnRunState1);
            SetLEDForWarning(data[addressPos], 0x20, imgWarnRunState2);
            SetLEDForWarning(data[addressPos], 0x40, imgWarnRunState3);

            // Register 246 supplies three general warning bits, 0x01 to 0x04.
            addressPos = CalAddress.mGetConverterAddressPos(246) + 1;
            SetLEDForWarning(data[addressPos], 0x01, imgWarnWarning1);
            SetLEDForWarning(data[addressPos], 0x02, imgWarnWarning2);
            SetLEDForWarning(data[addressPos], 0x04, imgWarnWarning3);

            //정전복전딜레이설정값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // Delay settings use 0 to mean off. Zero shows the unused label; any other value shows
            // with the seconds label, so 30 appears as 30 followed by that label.
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, strText);

            //정지시출력지연시간설정값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, strText);

            //스텝전환시출력지연시간설정값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStepDelay, strText);

            //냉방설정온도
            shortData = CalAddress.mGetConverterAddrToInt16(data, 251);
            // The cooling setpoint and deviation are shown first. If register 253 below reports
            // heating, these two fields are overwritten with registers 309 and 310.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (Double)shortData * 0.1));

            //냉방설정온도편차
            shortData = CalAddress.mGetConverterAddrToInt16(data, 252);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", (Double)shortData * 0.1));

            //운전모드
            bData = CalAddress.mGetConverterAddrToUInt16(data, 253);
            // Mode 1 only sets the label. Mode 2 also replaces the setpoint and deviation text.
            // btnSetupTemper_Click and btnSetupTemperDeviation_Click choose between 251/252 and
            // 309/310 using this same mode code.
            if (bData == 1)
                strText = "냉방모드";
            else if (bData == 2) 
            {
                //난방설정온도
                shortData = CalAddress.mGetConverterAddrToInt16(data, 309);
                UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (Double)shortData * 0.1));

                //난방설정온도편차
                shortData = CalAddress.mGetConverterAddrToInt16(data, 310);
                UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", (Double)shortData * 0.1));

                strText = "난방모드";
            }
            UpdateTextBlock(txtSetupMode, strText);

            //스크류스텝
            bData = CalAddress.mGetConverterAddrToUInt16(data, 254);
            strText = string.Format("{0}{1}", bData, Res2Str("step")); 
            UpdateTextBlock(txtSetupStep, strText);

            //스텝교번방식
            bData = CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (bData == 0)
                strText = "순차교번";
            else if (bData == 1)
                strText = "적산교번";
            UpdateTextBlock(txtSetupStepSwitching, strText);

            //해수온도입력설정
            bData = CalAddress.mGetConverterAddrToUInt16(data, 256);
            // Maps the sensor selection code to an analog input name.
            // btnSetupSeaWaterTemperSensor_Click offers the same two codes.
            if (bData == 0)
                strText = "AI1";
            else if (bData == 1)
                strText = "AI3";
            UpdateTextBlock(txtSetupSeaWaterTemperSensor, strText);

            //수위입력설정
            bData = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (bData == 0)
                strText = "AI2";
            else if (bData == 1)
                strText = "AI4";
            UpdateTextBlock(txtSetupWaterLevelSensor, strText);

            //해수온도보정값
            shortData = CalAddress.mGetConverterAddrToInt16(data, 258);
            // The calibration offset is in signed tenths, so a raw -12 shows as -1.2℃.
            UpdateTextBlock(txtSetupSeaWaterTemperCal, string.Format("{0:F1}℃", (Double)shortData * 0.1));

            //수위레벨보정값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 259);
            UpdateTextBlock(txtSetupWaterLevelCal, string.Format("{0}%", bData));

            //O2-Solubility보정값
            shortData = CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupO2SolubilityCal, string.Format("{0:F1}ppm", (Double)shortData * 0.1));

            //순환펌프출력지연시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmCirculationPump, strText);

            //공급펌프출력지연시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmSupplyPump, strText);

            //1호기운전간격경보시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 270);
            // The run-interval alarms follow the same rule that 0 means unused, but are shown in
            // minutes.
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("minute"));
            UpdateTextBlock(txtSetupAlarmRun1, strText);

            //2호기운전간격경보시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("minute"));
            UpdateTextBlock(txtSetupAlarmRun2, strText);

            //3호기운전간격경보시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("minute"));
            UpdateTextBlock(txtSetupAlarmRun3, strText);

            //운전상태이상입력1경보시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarm1, strText);

            //운전상태이상입력2경보시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarm2, strText);

            //운전상태이상입력3경보시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarm3, strText);

            //유수감지입력경보시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmWaterFlow, strText);

            //냉방출력지연시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmCooling, strText);

            //난방출력지연시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHeating, strText);

            //원격정지출력지연시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (bData == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", bData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmRemote, strText);

            //순환펌프적산시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 280);
            // Accumulated hours are shown as stored. The btnInit...AccumTime handlers reset each
            // counter to 0.
            strText = string.Format("{0}{1}", bData, Res2Str("hours"));
            UpdateTextBlock(txtCirculationAccumTime, strText);

            //공급펌프적산시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 281);
            strText = string.Format("{0}{1}", bData, Res2Str("hours"));
            UpdateTextBlock(txtSupplyPumpAccumTime, strText);

            //1호기운전적산시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 282);
            strText = string.Format("{0}{1}", bData, Res2Str("hours"));
            UpdateTextBlock(txtRun1AccumTime, strText);

            //2호기운전적산시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 283);
            strText = string.Format("{0}{1}", bData, Res2Str("hours"));
            UpdateTextBlock(txtRun2AccumTime, strText);

            //3호기운전적산시간
            bData = CalAddress.mGetConverterAddrToUInt16(data, 284);
            strText = string.Format("{0}{1}", bData, Res2Str("hours"));
            UpdateTextBlock(txtRun3AccumTime, strText);


            //순환펌프/공급펌프 경보복귀방식
            addressPos = CalAddress.mGetConverterAddressPos(290) + 1;
            // Bit 0x1 of register 290 is the circulation pump's recovery mode and bit 0x2 is the
            // supply pump's; a set bit means automatic. UpdateControllerBit toggles these same
            // bits.
            UpdateTextBlock(txtSetupAlarmCirculationPumpRecovery, (data[addressPos] & 0x1) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupAlarmSupplyPumpRecovery, (data[addressPos] & 0x2) > 0 ? Res2Str("auto") : Res2Str("manual"));

            //AO출력1보정값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 291);
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}%", bData));

            //AO출력2보정값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 292);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}%", bData));

            //해수탱크온도레코드하한값
            shortData = CalAddress.mGetConverterAddrToInt16(data, 299);
            // The record limits are signed tenths, like the other temperatures.
            UpdateTextBlock(txtSetupTemperRecordLower, string.Format("{0:F1}℃", (Double)shortData * 0.1));
            //해수온도레코드상한값
            shortData = CalAddress.mGetConverterAddrToInt16(data, 304);            
            UpdateTextBlock(txtSetupTemperRecordUpper, string.Format("{0:F1}℃", (Double)shortData * 0.1));
            //수위레벨레코드하한값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 311);
            UpdateTextBlock(txtSetupWaterLevelLower, string.Format("{0}%", bData));
            //수위레벨레코드상한값
            bData = CalAddress.mGetConverterAddrToUInt16(data, 312);
            UpdateTextBlock(txtSetupWaterLevelUpper, string.Format("{0}%", bData));

            //운전입력설정
            bData = CalAddress.mGetConverterAddrToUInt16(data, 314);
            // Run input setting: 0 is external input and 1 is monitor. The setpoint click handlers
            // branch on the cached copy of this register, recent_data[114].
            if (bData == 0)
                strText = "외부입력";
            else if (bData == 1)
                strText = "모니터";
            UpdateTextBlock(txtSetupRunType, strText);

            //AO출력설정
            bData = CalAddress.mGetConverterAddrToUInt16(data, 321);
            if (bData == 0)
                strText = "냉방비례";
            else if (bData == 1)
                strText = "난방비례";
            else if (bData == 2)
                strText = "해수탱크온도레코드";
            else if (bData == 3)
                strText = "수위레벨레코드";
            // The same label goes to the settings field and to the caption of the live value, so
            // txtAO1 is titled by what the output is configured to represent.
            UpdateTextBlock(txtSetupAO1, strText);
            UpdateTextBlock(txtAO1Title, strText);

            // The second analog output uses the same four codes as the first, read from register
            // 322.
            bData = CalAddress.mGetConverterAddrToUInt16(data, 322);
            if (bData == 0)
                strText = "냉방비례";
            else if (bData == 1)
                strText = "난방비례";
            else if (bData == 2)
                strText = "해수탱크온도레코드";
            else if (bData == 3)
                strText = "수위레벨레코드";
            UpdateTextBlock(txtSetupAO2, strText);
            UpdateTextBlock(txtAO2Title, strText);

            //운전수위
            bData = CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtSetupRunWaterLevel, string.Format("{0}%", bData));
            
            //정지수위
            bData = CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtSetupStopWaterLevel, string.Format("{0}%", bData));

            //O2Solubility센서설치유무
            bData = CalAddress.mGetConverterAddrToUInt16(data, 332);
            // Besides setting the label, the O2 sensor setting shows or hides the live O2 row. A
            // height of 0 collapses the row and 40 pixels shows it.
            if (bData == 0)
            {
                strText = Res2Str("unused");

                // 현재 운전상태에서 O2용존비율 숨김
                SetRowDefinitionHeight(rdfO2Solubility, 0, GridUnitType.Pixel);
            }
            else if (bData == 1)
            {
                strText = Res2Str("used");

                // 현재 운전상태에서 O2용존비율 표시
                SetRowDefinitionHeight(rdfO2Solubility, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupO2Solubility, strText);

            // Queues one graph point holding this buffer's tank temperature and water level.
            UpdateRealtimeGraph(dData, rData);
        }

        /// <summary>
        /// Posts the point to the plotter's dispatcher with BeginInvoke. The collections bound to
        /// the plotter are then changed on the UI thread, and UpdateUI does not wait.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Appends one point to both series after dropping points older than the graph width.
        /// RealtimeGraphWidth is treated as minutes: with a width of 10, points more than 600
        /// seconds old are removed from the front. Points are added in time order, so the scan
        /// stops at the first point still inside the window. Any exception is logged and this
        /// update is dropped.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime CurTime = DateTime.Now;
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    if ((DateTime.Now - rtgraph_col1[0].Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        // Removes from both series together, so paired indices keep matching
                        // timestamps.
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                            rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                            rtgraph_col2.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                if (rtgraph_col1.Count > 0)
                {
                    // Skips a point whose time is not later than the last one, so X keeps
                    // increasing. Two updates within one clock reading leave a single point.
                    if (CurTime <= rtgraph_col1[rtgraph_col1.Count - 1].Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = CurTime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = CurTime, Rate = value2 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Writes power register 244. It passes the register's cached value, recent_data[44], and
        /// bit 0x01 to the base helper.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
            {
                SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 0x01);
            }

        }

        // 온도설정 : 냉방설정온도 <-> 난방설정온도 / 251 <-> 309
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[114] caches register 314, the run input setting. When it is 0, the
            // dialog edits cooling setpoint 251 with a scale of 10, matching the tenths shown in
            // UpdateUI. Otherwise the cached mode, recent_data[53], picks 251 for code 1 or
            // heating 309 for code 2; any other code opens no dialog.
            if (controller.recent_data[114] == 0)
                SetupControllerValue(sender, "℃", 251, 10, "범위:-20.0~80.0℃", -20, 80);
            else
            {
                if (controller.recent_data[53] == 0x1)
                    SetupControllerValue("냉방설정온도", txtSetupTemper.Text, "℃", 251, 10, "범위:-20.0~80.0℃", -20, 80);
                else if (controller.recent_data[53] == 0x2)
                    SetupControllerValue("난방설정온도", txtSetupTemper.Text, "℃", 309, 10, "범위:-20.0~80.0℃", -20, 80);
            }
        }

        // 온도설정편차 : 냉방설정온도편차 <-> 난방설정온도편차 / 252 <-> 310
        private void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Makes the same choice as btnSetupTemper_Click, but for deviation registers 252 and
            // 310, with limits of 0.1 to 10.0℃.
            if (controller.recent_data[114] == 0)
                SetupControllerValue(sender, "℃", 252, 10, "범위:0.1~10.0℃", 0.1, 10);
            else
            {
                if (controller.recent_data[53] == 0x1)
                    SetupControllerValue("냉방설정편차", txtSetupTemperDev.Text, "℃", 252, 10, "범위:0.1~10.0℃", 0.1, 10);
                else if (controller.recent_data[53] == 0x2)
                    SetupControllerValue("난방설정편차", txtSetupTemperDev.Text, "℃", 310, 10, "범위:0.1~10.0℃", 0.1, 10);
            }
        }


        /// <summary>
        /// Lists cooling and heating as codes 1 and 2, the same codes UpdateUI reads from register
        /// 253. The current selection comes from recent_data[53].
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(1, Res2Str("cooling"));
            item.Add(2, Res2Str("heating"));

            SetupControllerListValue("운전모드", controller.recent_data[53], 253, false, item);
        }

        private void btnSetupRunWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            // The run level must stay above the stop level, so its minimum is the cached stop
            // level (register 331) plus one. Example: a stop level of 30 allows 31 to 100%.
            double iMin = controller.recent_data[131] + 1;

            string text;
            text = string.Format("{0}:{1}~100%", Res2Str("range"), iMin);

            SetupControllerValue(sender, "%", 330, 1, text, iMin, 100);
        }

        private void btnSetupStopWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the run level: the stop level's maximum is the cached run level (register
            // 330) minus one. For example, a run level of 80 allows 0 to 79%.
            double iMax = controller.recent_data[130] - 1;

            string text;
            text = string.Format("{0}:0~{1}%", Res2Str("range"), iMax);

            SetupControllerValue(sender, "%", 331, 1, text, 0, iMax);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Delay settings accept 1 to 250 seconds, with 0 offered as the unused value. The last
            // argument is true when the cached register 248 currently holds 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupStepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // Offers step counts 1 to 3. The current value is recent_data[54], the cached copy of
            // register 254.
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(1, "1스텝");
            item.Add(2, "2스텝");
            item.Add(3, "3스텝");

            SetupControllerListValue(sender, controller.recent_data[54], 254, true, item);
        }

        private void btnSetupStepSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            // Codes 0 and 1 match the two switching methods that UpdateUI maps from register 255.
            item.Add(0, Res2Str("sequencial_switching"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[55], 255, true, item);
        }

        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(0, "외부입력");
            item.Add(1, "모니터");

            // Changing this register also changes which branch the setpoint handlers take, since
            // they test recent_data[114].
            SetupControllerListValue(sender, controller.recent_data[114], 314, true, item);
        }

        private void btnSetupWaterLevelLower_Click(object sender, RoutedEventArgs e)
        {
            // The record limits go through ParameterSetupControllerValue, which receives the unit,
            // register, scale, range text and limits.
            ParameterSetupControllerValue(sender, "%", 311, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupWaterLevelUpper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 312, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupAlarmCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 268;

            // The cached index comes from the address: 268 - 200 reads recent_data[68]. Each alarm
            // delay handler below follows the same 1-to-250 rule, with 0 as the unused value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmSupplyPump_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 269;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmRun1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 270;

            // The run-interval alarms use minutes instead of seconds, but the same range and
            // unused value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), address, 1, "범위:1~250분", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmRun2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 271;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), address, 1, "범위:1~250분", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmRun3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 272;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), address, 1, "범위:1~250분", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarm1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 273;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarm2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 274;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarm3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 275;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 276;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmCooling_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmHeating_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 278;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 279;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupAlarmCirculationPumpRecovery_Click(object sender, RoutedEventArgs e)
        {
            UpdateControllerBit("순환펌프 점검", 290, 0x1);
        }

        private void btnSetupAlarmSupplyPumpRecovery_Click(object sender, RoutedEventArgs e)
        {
            UpdateControllerBit("공급펌프 점검", 290, 0x2);
        }

        /// <summary>
        /// Toggles one bit of a bit-field register after asking for confirmation. It refuses while
        /// the controller reports running. It reads the current value from recent_data at address
        /// minus 200 and asks whether to switch to the opposite mode. Success shows the applied
        /// message; failure shows the manager's error text.
        /// </summary>
        private void UpdateControllerBit(string name, UInt16 address, UInt16 mask)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
            {
                //장비 Run중일때 설정값 변경불가팝업 메시지
                if (controller.IsRunning)
                {
                    MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                int currentValue = controller.recent_data[address - 200];
                bool State = (currentValue & mask) > 0;

                MessageBoxResult result;
                if (State)
                    result = MessageBox.Show(name + " 경보복귀 방식을 수동으로 변경하시겠습니까?", "경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(name + " 경보복귀 방식을 자동으로 변경하시겠습니까?", "경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if(result == MessageBoxResult.No)
                    return;

                State = !State;

                // Clears the masked bits and sets them only when switching to automatic, leaving
                // the other bits unchanged. Example: a current value of 0x3 with mask 0x1 is
                // automatic, so confirming writes 0x2, which means manual.
                int value = currentValue & ~mask;
                if (State) value |= mask;

                string msg = string.Format(name + " 경보복귀방식 변경 : {0}", State ? Res2Str("auto") : Res2Str("manual"));
                if (SetValueForController(address, value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void btnSetupSeaWaterTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(0, "AI1");
            item.Add(1, "AI3");

            // The selection codes match those UpdateUI maps from register 256; the current value
            // comes from recent_data[56].
            SetupControllerListValue(sender, controller.recent_data[56], 256, true, item);
        }

        private void btnSetupWaterLevelSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(0, "AI2");
            item.Add(1, "AI4");

            SetupControllerListValue(sender, controller.recent_data[57], 257, true, item);
        }

        private void btnSetupSeaWaterTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // A scale of 10 lets the offset be entered to one decimal place, within ±9.9℃.
            ParameterSetupControllerValue(sender, "℃", 258, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupWaterLevelCal_Click(object sender, RoutedEventArgs e)
        {
            // The level offset is a whole percentage, so its scale is 1.
            ParameterSetupControllerValue(sender, "%", 259, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(0, "냉방비례");
            item.Add(1, "난방비례");
            item.Add(2, "해수탱크온도레코드");
            item.Add(3, "수위레벨레코드");

            // Offers the same four codes that UpdateUI maps for register 321; the current value
            // comes from recent_data[121].
            SetupControllerListValue(sender, controller.recent_data[121], 321, true, item);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(0, "냉방비례");
            item.Add(1, "난방비례");
            item.Add(2, "해수탱크온도레코드");
            item.Add(3, "수위레벨레코드");

            SetupControllerListValue(sender, controller.recent_data[122], 322, true, item);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 291, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 292, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupTemperRecordLower_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 299, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        private void btnSetupTemperRecordUpper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 304, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        private void btnSetupO2Solubility_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();

            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Choosing 0 or 1 here also collapses or shows the live O2 row on the next UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[132], 332, true, item);
        }

        private void btnSetupO2SolubilityCal_Click(object sender, RoutedEventArgs e)
        {
            // The O2 offset is sent in tenths, within ±2.0ppm.
            ParameterSetupControllerValue(sender, "ppm", 263, 10, "범위:-2.0~2.0ppm", -2, 2);
        }

        private void btnInitCirculationPumpAccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("순환펌프", 280);
        }

        private void btnInitSupplyPumpAccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("공급펌프", 281);
        }

        private void btnInitRun1AccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("1호기 운전", 282);
        }

        private void btnInitRun2AccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("2호기 운전", 283);
        }

        private void btnInitRun3AccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("3호기 운전", 284);
        }

        /// <summary>
        /// Resets an accumulated-hours counter by writing 0 to its register after a yes/no
        /// question. Like UpdateControllerBit, it refuses while running. Only a failed write shows
        /// a message here.
        /// </summary>
        private void ClearAccumTime(string name, UInt16 address)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            MessageBoxResult rst = MessageBox.Show(name + " 적산시간을 초기화하시겠습니까?", "적산시간 초기화", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (rst == MessageBoxResult.Yes)
            {

                if (!SetValueForController(address, 0, name + " 적산시간을 초기화했습니다."))
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Edits the temperature schedule in a dialog filled from cached registers 323 to 329
        /// (recent_data[123] to [129]), plus the current step from register 232. Temperatures are
        /// shown in tenths, so a cached 205 appears as 20.5. On OK, all seven values are written in
        /// one command frame rather than one register at a time.
        /// </summary>
        private void btnSetupScheduleTemper_Click(object sender, RoutedEventArgs e)
        {
            temperSchedulewnd = new SetupWindows.TemperScheduleWnd();

            if (controller.recent_data[32] == 0)
                temperSchedulewnd.ScheduleStep = Res2Str("unused");
            else
                temperSchedulewnd.ScheduleStep = string.Format("{0}스텝", controller.recent_data[32]);

            temperSchedulewnd.Step1Temper = controller.recent_data[123] * 0.1;
            temperSchedulewnd.Step2Temper = controller.recent_data[124] * 0.1;

            temperSchedulewnd.Step1Hour = controller.recent_data[125];
            temperSchedulewnd.Step1Min = controller.recent_data[126];

            temperSchedulewnd.Step2Hour = controller.recent_data[127];
            temperSchedulewnd.Step2Min = controller.recent_data[128];

            // Any nonzero cached value of register 329 counts as schedule enabled.
            temperSchedulewnd.UseSchedule = (controller.recent_data[129] > 0);

            if (temperSchedulewnd.ShowDialog().Value)
            {
                // Frame layout: seven header bytes, then seven two-byte values at indices 7 to 20,
                // then a two-byte CRC at 21 and 22, for 23 bytes in all.
                byte[] buff = new byte[23];
                byte[] dData = null;
                buff[0] = controller.ID;
                buff[1] = 0x10;
                buff[2] = 0x01;
                buff[3] = 0x43;
                buff[4] = 0;
                buff[5] = 0x07;
                buff[6] = 0x0E;

                int index = 7;
                // Multiplies by 10 to send tenths, so 20.5 becomes 205. Rounding to one decimal
                // removes floating-point error before the conversion.
                dData = DoubleToArrayConverter.DoubleTo2BytesArray(Math.Round(temperSchedulewnd.Step1Temper * 10, 1));
                buff[index] = dData[1];
                buff[index + 1] = dData[0];
                index = index + 2;
                dData = DoubleToArrayConverter.DoubleTo2BytesArray(Math.Round(temperSchedulewnd.Step2Temper * 10, 1));
                buff[index] = dData[1];
                buff[index + 1] = dData[0];
                index = index + 2;

                buff[index] = 0x0;
                // Hours, minutes and the use flag each sit in the second byte of a two-byte value
                // whose first byte is 0. The byte cast keeps only the low 8 bits.
                buff[index + 1] = (byte)temperSchedulewnd.Step1Hour;
                index = index + 2;
                buff[index] = 0x0;
                buff[index + 1] = (byte)temperSchedulewnd.Step1Min;

                index = index + 2;
                buff[index] = 0x0;
                buff[index + 1] = (byte)temperSchedulewnd.Step2Hour;

                index = index + 2;
                buff[index] = 0x0;
                buff[index + 1] = (byte)temperSchedulewnd.Step2Min;
                index = index + 2;
                buff[index] = 0x0;
                buff[index + 1] = (byte)(temperSchedulewnd.UseSchedule ? 0x1 : 0x0);
                index = index + 2;

                // The CRC covers bytes 0 through 20. BitConverter uses the platform's byte order,
                // so on a little-endian machine buff[21] gets the CRC's high byte and buff[22] its
                // low byte.
                UInt16 wData = CRC.GetCRC16(buff, 21);
                dData = BitConverter.GetBytes(wData);
                buff[21] = dData[1];
                buff[22] = dData[0];

                // Register 323 is the first register of the schedule block read above.
                SetCommandForController(buff, buff.Length, 323, "온도 스케줄을 변경하였습니다.");
            }
            // The dialog is released after it closes, whether or not the user confirmed.
            temperSchedulewnd = null;
        }

        /// <summary>
        /// Holds the schedule dialog only while btnSetupScheduleTemper_Click is running.
        /// </summary>
        SetupWindows.TemperScheduleWnd temperSchedulewnd = null;

        /// <summary>
        /// Returns the indicators to the off state and clears the text fields. It reuses the
        /// helpers that UpdateUI calls, passing a zero byte and a zero mask.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgOutputAlarm);
            SetLEDForSystem(0, 0, imgOutputCirculationPump);
            SetLEDForSystem(0, 0, imgOutputCooling);
            SetLEDForSystem(0, 0, imgOutputHeating);
            SetLEDForSystem(0, 0, imgOutputRun1);
            SetLEDForSystem(0, 0, imgOutputRun2);
            SetLEDForSystem(0, 0, imgOutputRun3);
            SetLEDForSystem(0, 0, imgOutputSupplyPump);
            SetLEDForSystem(0, 0, imgOutputWaterLevelLower);
            SetLEDForSystem(0, 0, imgOutputWaterLevelUpper);
            SetLEDForSystem(0, 0, imgWarnO2Solubility);
            SetLEDForSystem(0, 0, imgWarnCirculationPump);
            SetLEDForSystem(0, 0, imgWarnRunState1);
            SetLEDForSystem(0, 0, imgWarnRunState2);
            SetLEDForSystem(0, 0, imgWarnRunState3);
            SetLEDForSystem(0, 0, imgWarnSeaWaterTemperSensor);
            SetLEDForSystem(0, 0, imgWarnSupplyPump);
            SetLEDForSystem(0, 0, imgWarnWarning1);
            SetLEDForSystem(0, 0, imgWarnWarning2);
            SetLEDForSystem(0, 0, imgWarnWarning3);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnWaterLevel);
            
            UpdateTextBlock(txtO2Solubility,"");
            UpdateTextBlock(txtAO1,"");
            UpdateTextBlock(txtAO1Title,"");
            UpdateTextBlock(txtAO2,"");
            UpdateTextBlock(txtAO2Title,"");
            UpdateTextBlock(txtCirculationAccumTime,"");
            UpdateTextBlock(txtCurScrewStep,"");
            UpdateTextBlock(txtCurStep,"");
            UpdateTextBlock(txtInputMode,"");
            UpdateTextBlock(txtInputStop,"");
            UpdateTextBlock(txtRemoteStop,"");
            UpdateTextBlock(txtRun1AccumTime,"");
            UpdateTextBlock(txtRun2AccumTime,"");
            UpdateTextBlock(txtRun3AccumTime,"");
            UpdateTextBlock(txtRunMode,"");
            UpdateTextBlock(txtSeaWaterTankTemper,"");
            UpdateTextBlock(txtWaterLevel,"");
            UpdateTextBlock(txtSupplyPumpAccumTime,"");
            UpdateTextBlock(txtSetupAlarm1,"");
            UpdateTextBlock(txtSetupAlarm2,"");
            UpdateTextBlock(txtSetupAlarm3,"");
            UpdateTextBlock(txtSetupAlarmCirculationPump,"");
            UpdateTextBlock(txtSetupAlarmCirculationPumpRecovery,"");
            UpdateTextBlock(txtSetupAlarmCooling,"");
            UpdateTextBlock(txtSetupAlarmHeating,"");
            UpdateTextBlock(txtSetupAlarmRemote,"");
            UpdateTextBlock(txtSetupAlarmRun1,"");
            UpdateTextBlock(txtSetupAlarmRun2,"");
            UpdateTextBlock(txtSetupAlarmRun3,"");
            UpdateTextBlock(txtSetupAlarmSupplyPump,"");
            UpdateTextBlock(txtSetupAlarmSupplyPumpRecovery,"");
            UpdateTextBlock(txtSetupAlarmWaterFlow,"");
            UpdateTextBlock(txtSetupAO1,"");
            UpdateTextBlock(txtSetupAO1Cal,"");
            UpdateTextBlock(txtSetupAO2,"");
            UpdateTextBlock(txtSetupAO2Cal,"");
            UpdateTextBlock(txtSetupMode,"");
            UpdateTextBlock(txtSetupPowerCutReturn,"");
            UpdateTextBlock(txtSetupRunType,"");
            UpdateTextBlock(txtSetupRunWaterLevel,"");
            UpdateTextBlock(txtSetupSeaWaterTemperCal,"");
            UpdateTextBlock(txtSetupSeaWaterTemperSensor,"");
            UpdateTextBlock(txtSetupStep,"");
            UpdateTextBlock(txtSetupStepDelay,"");
            UpdateTextBlock(txtSetupStepSwitching,"");
            UpdateTextBlock(txtSetupStopDelay,"");
            UpdateTextBlock(txtSetupStopWaterLevel,"");
            UpdateTextBlock(txtSetupTemper,"");
            UpdateTextBlock(txtSetupTemperDev,"");
            UpdateTextBlock(txtSetupTemperRecordLower,"");
            UpdateTextBlock(txtSetupTemperRecordUpper,"");
            UpdateTextBlock(txtSetupWaterLevelCal,"");
            UpdateTextBlock(txtSetupWaterLevelLower,"");
            UpdateTextBlock(txtSetupWaterLevelSensor,"");
            UpdateTextBlock(txtSetupWaterLevelUpper,"");
            UpdateTextBlock(txtSetupO2Solubility,"");
            UpdateTextBlock(txtSetupO2SolubilityCal,"");
        }

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// The signature used to pass a graph point to the plotter's dispatcher in
        /// UpdateRealtimeGraph.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
    }
}
