/*
 * Shows one rack controller's settings, alarms, outputs, pressures and run hours in a WPF detail
 * view, and lets the user edit settings by address. UpdateUI takes the controller's raw byte
 * frame, decodes fixed offsets into text blocks, LEDs and pipe and fan animations, then queues the
 * current low and high pressures onto a rolling two-line chart. The pressure mode decoded at the
 * start of each UpdateUI call is kept in a field, and the Max LP click handler reads it later, so
 * that handler follows the most recent frame. Click handlers pass each setting's address, scale
 * and limits to base-class setup helpers, taking current values from the view's text or from
 * controller.recent_data. InitializeUI blanks the same controls again.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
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
    /// DV_RackControllerRack100V19.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RackControllerRack100V19 : BaseDetailView
    {
        /// <summary>
        /// Pressure range mode, chosen in UpdateUI from address 246: P19 when that value is 0,
        /// otherwise P135. It stays NONE until UpdateUI first gets a non-empty frame. It changes
        /// how the current low pressure is scaled and which raw value means unused for Max LP.
        /// </summary>
        private enum PRERSS_MODE : byte
        {
            /// <summary>
            /// P19 and P135 take the implicit successive values, so the underlying bytes are 0, 1
            /// and 2.
            /// </summary>
            NONE = 0, P19, P135
        }

        //실시간 그래프를 위한 데이터
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// The first collection holds low-pressure points and the second high-pressure points.
        /// UpdateRealtimeGraphCall appends to both with one shared timestamp, so the two stay
        /// paired and in time order, which the front-pruning loops rely on.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Signature used to marshal UpdateRealtimeGraphCall through the plotter's Dispatcher, so
        /// the chart's collections are changed on its thread.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// UpdateUI sets this from each frame and btnSetupMaxLP_Click reads it, so both work from
        /// the last decoded frame.
        /// </summary>
        PRERSS_MODE pMode = PRERSS_MODE.NONE;

        /// <summary>
        /// Does not assign controller, which is why imgPower_MouseUp checks it for null before
        /// writing.
        /// </summary>
        public DV_RackControllerRack100V19()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets the name label and stores the controller before Init. The click handlers later read
        /// controller.ProtocolKey and controller.recent_data from it.
        /// </summary>
        public DV_RackControllerRack100V19(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Creates the two point collections and binds each to a line on realtimePlotter: orange
        /// for low pressure, green for high pressure, width 2, with legend names from resources. It
        /// must run after InitializeComponent, because realtimePlotter comes from the XAML.
        /// </summary>
        private void Init()
        {
            Color[] lineColors = new Color[2] { Color.FromRgb(0xff, 0xa1, 0x00), Color.FromRgb(0x4b, 0xfa, 0x06) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColors[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), lineColors[1], 2, Res2Str("hp"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection as a chart data source. X is the item's Date converted to a
        /// number by dateAxis, so it plots against the time axis, and Y is the stored Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);

            return source;
        }

        // UI에 컨트롤러의 상태를 표시.
        // 컨트롤러로부터 받아온 데이터로 UI를 표시. MainControl에서 이 메서드를 호출함.
        // 특별한 UI만 표시해야 한다면 DetailView_Static.UpdateUI 메서드를 참조.
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns at once and leaves every control, and pMode, as they
            // were.
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch pair reused for each two-byte field read directly from data. It is refilled
            // before every BitConverter call.
            byte[] bytes = new byte[2];
            short signed_value;
            ushort unsigned_value;
            double realValue = 0;

            // The value at address 246 picks the pressure mode before any pressure is shown: 0
            // gives P19 and anything else gives P135. The current low pressure and, for protocol
            // RKDDC100V270001, the Max LP unused marker depend on it.
            unsigned_value = data.mGetConverterAddrToUInt16(246);
            if (unsigned_value == 0) pMode = PRERSS_MODE.P19;
            else pMode = PRERSS_MODE.P135;

            // 저압설정값 표시
            signed_value = data.mGetConverterAddrToInt16(200);
            // Setpoints are tenths of a bar in a signed 16-bit value: raw 35 shows "3.5bar" and
            // raw -10 shows "-1.0bar". The 200 passed here is the same address that
            // btnSetupLowPressure_Click writes with scale 10.
            string strValue = String.Format("{0:F1}bar", signed_value * 0.1);
            UpdateTextBlock(txtSetupLowPressure, strValue);

            // 고압설정값 표시
            signed_value = data.mGetConverterAddrToInt16(201);
            strValue = String.Format("{0:F1}bar", signed_value * 0.1);
            UpdateTextBlock(txtSetupHiPressure, strValue);

            // 저압편차IN 표시
            signed_value = data.mGetConverterAddrToInt16(202);
            strValue = String.Format("{0:F1}bar", signed_value * 0.1);
            UpdateTextBlock(txtSetupLowPressureToleranceIn, strValue);

            // 저압편차OUT 표시
            sbyte signed_byte = (sbyte)data[98];
            // Only the single byte data[98] is read, and it is treated as signed, so raw 0xF6 is
            // -10 and shows "-1.0bar". Its setup handler writes address 247, and the direct reads
            // in this view line up with address 200+n at data bytes 2n+3 and 2n+4: for n = 47 that
            // gives bytes 97 and 98.
            strValue = String.Format("{0:F1}bar", signed_byte * 0.1);
            UpdateTextBlock(txtSetupLowPressureToleranceOut, strValue);

            // 고압편차 표시
            signed_value = data.mGetConverterAddrToInt16(203);
            strValue = String.Format("{0:F1}bar", signed_value * 0.1);
            UpdateTextBlock(txtSetupHiPressureTolerance, strValue);

            // 콤프스텝 표시
            bytes[0] = data[12];
            bytes[1] = data[11];
            // Direct two-byte fields store the high byte first. Swapping them into bytes[0] and
            // bytes[1] makes BitConverter, which reads in host order (little-endian on Windows),
            // yield data[11]×256+data[12]. For example, bytes 0x00 and 0x03 give 3 and show
            // "3Step", while 0 shows the unused text. These bytes match address 204, which
            // btnSetupCompStep_Click writes.
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            if (unsigned_value == 0) strValue = Res2Str("unused");
            else strValue = unsigned_value.ToString() + "Step";
            UpdateTextBlock(txtSetupCompStep, strValue);

            // 팬스텝 표시
            bytes[0] = data[14];
            bytes[1] = data[13];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            if (unsigned_value == 0) strValue = Res2Str("unused");
            else strValue = unsigned_value.ToString() + "Step";
            UpdateTextBlock(txtSetupFanStep, strValue);

            // 정전복구 표시
            bytes[0] = data[16];
            bytes[1] = data[15];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            // This field has no unused case, so raw 0 shows as "0" plus the seconds unit.
            strValue = unsigned_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, strValue);

            // 정지지연 표시
            bytes[0] = data[18];
            bytes[1] = data[17];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strValue);

            // Protocol RKDDC100V270001 reserves one raw value per limit as an unused marker, one
            // step past the range its setup handler allows. Maxima use 101 (past 10.0 bar) or 351
            // (past 35.0 bar), and minima use -11 (below -1.0 bar). Other protocols show the
            // scaled number for all four limits.
            switch (controller.ProtocolKey)
            {
                case "RKDDC100V270001":
                    {
                        if (pMode == PRERSS_MODE.P19)
                        {
                            // The Max LP marker depends on pMode. In P19 mode raw 101 means
                            // unused, while 351 would show "35.1bar". In P135 mode it is the
                            // reverse.
                            signed_value = data.mGetConverterAddrToInt16(208);
                            if (signed_value == 101) strValue = Res2Str("unused");
                            else strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                            UpdateTextBlock(txtSetupMaxLP, strValue);
                        }
                        else if (pMode == PRERSS_MODE.P135)
                        {
                            signed_value = data.mGetConverterAddrToInt16(208);
                            if (signed_value == 351) strValue = Res2Str("unused");
                            else strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                            UpdateTextBlock(txtSetupMaxLP, strValue);
                        }
                        else
                        {
                            UpdateTextBlock(txtSetupMaxLP, "-");
                        }

                        // 최소LP 표시
                        signed_value = data.mGetConverterAddrToInt16(209);
                        // Without the marker check, raw -11 would display as "-1.1bar".
                        if (signed_value == -11) strValue = Res2Str("unused");
                        else strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                        UpdateTextBlock(txtSetupMinLP, strValue);

                        // 최대HP 표시
                        signed_value = data.mGetConverterAddrToInt16(210);
                        if (signed_value == 351) strValue = Res2Str("unused");
                        else strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                        UpdateTextBlock(txtSetupMaxHP, strValue);

                        // 최소HP 표시
                        signed_value = data.mGetConverterAddrToInt16(211);
                        if (signed_value == -11) strValue = Res2Str("unused");
                        else strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                        UpdateTextBlock(txtSetupMinHP, strValue);
                    }
                    break;
                // Reads the same addresses 208 to 211 but has no marker value, so raw 101 here
                // shows "10.1bar".
                default:
                    {
                        // 최대LP 표시
                        signed_value = data.mGetConverterAddrToInt16(208);
                        strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                        UpdateTextBlock(txtSetupMaxLP, strValue);

                        // 최소LP 표시
                        signed_value = data.mGetConverterAddrToInt16(209);
                        strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                        UpdateTextBlock(txtSetupMinLP, strValue);

                        // 최대HP 표시
                        signed_value = data.mGetConverterAddrToInt16(210);
                        strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                        UpdateTextBlock(txtSetupMaxHP, strValue);

                        // 최소HP 표시
                        signed_value = data.mGetConverterAddrToInt16(211);
                        strValue = String.Format("{0:F1}bar", signed_value * 0.1);
                        UpdateTextBlock(txtSetupMinHP, strValue);
                    }
                    break;
            }

            // 저압CAL 표시
            signed_byte = (sbyte)data[28];
            // Calibration offsets are single signed bytes at data[28] and data[30], matching
            // addresses 212 and 213. Byte 0x05 gives "0.5bar" and 0xFB gives "-0.5bar".
            strValue = String.Format("{0:F1}bar", signed_byte * 0.1);
            UpdateTextBlock(txtSetupLowPressureCal, strValue);

            // 고압CAL 표시
            signed_byte = (sbyte)data[30];
            strValue = String.Format("{0:F1}bar", signed_byte * 0.1);
            UpdateTextBlock(txtSetupHiPressureCal, strValue);

            // 콤프ON지연 표시
            bytes[0] = data[32];
            bytes[1] = data[31];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompOnDelay, strValue);

            // 콤프OFF지연 표시
            bytes[0] = data[34];
            bytes[1] = data[33];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompOffDelay, strValue);

            // 팬ON지연 표시
            bytes[0] = data[36];
            bytes[1] = data[35];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanOnDelay, strValue);

            // 팬OFF지연 표시
            bytes[0] = data[38];
            bytes[1] = data[37];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanOffDelay, strValue);

            // 순환운전 표시
            bytes[0] = data[40];
            bytes[1] = data[39];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            // Any non-zero value shows the in-use literal; only 0 shows the unused resource text.
            if (unsigned_value == 0) strValue = Res2Str("unused");
            else strValue = "사용";
            UpdateTextBlock(txtSetupSwitching, strValue);

            // 오일회수설정 표시
            bytes[0] = data[42];
            bytes[1] = data[41];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            if (unsigned_value == 0) strValue = Res2Str("unused");
            else strValue = "사용";
            UpdateTextBlock(txtSetupOilCollect, strValue);
            // The two oil-collection time edit buttons are shown when the byte data[42] is
            // non-zero and hidden when it is 0.
            if (data[42] == 0)
            {
                ShowControl(btnSetupOilCollectCompON, false);
                ShowControl(btnSetupOilCollectCompOFF, false);
            }
            else
            {
                ShowControl(btnSetupOilCollectCompON, true);
                ShowControl(btnSetupOilCollectCompOFF, true);
            }

            // 회수시간(콤프ON) 표시
            bytes[0] = data[44];
            bytes[1] = data[43];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            // The comp-on collection time is in minutes and the comp-off time below is in seconds.
            // This matches the 1~60 minute and 1~360 second ranges in their setup handlers.
            strValue = unsigned_value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupOilCollectCompON, strValue);

            // 회수시간(콤프OFF) 표시
            bytes[0] = data[46];
            bytes[1] = data[45];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCollectCompOFF, strValue);

            #region POWER
            // The power button image follows data[48], the byte that lines up with address 222,
            // which imgPower_MouseUp writes. InitializeUI passes 0 and 0 instead of this byte and
            // 1.
            SetImagePowerButton(imgPower, data[48], 1);
            #endregion

            #region Warning and display to view
            // 콤프알람
            SetLEDForWarning(data[50], 0b_0000_0001, imgWarnComp1);
            // Each call passes a status byte and one bit mask. data[50] carries four compressor
            // alarms in bits 0 to 3 and four pressure alarms in bits 4 to 7. For example, 0x21
            // lights both Comp1 and the LP high-pressure LED from the same byte.
            SetLEDForWarning(data[50], 0b_0000_0010, imgWarnComp2);
            SetLEDForWarning(data[50], 0b_0000_0100, imgWarnComp3);
            SetLEDForWarning(data[50], 0b_0000_1000, imgWarnComp4);

            // 프로셔알람
            SetLEDForWarning(data[50], 0b_0001_0000, imgWarnLPLowPressure);
            SetLEDForWarning(data[50], 0b_0010_0000, imgWarnLPHiPressure);
            SetLEDForWarning(data[50], 0b_0100_0000, imgWarnHPLowPressure);
            SetLEDForWarning(data[50], 0b_1000_0000, imgWarnHPHiPressure);

            // 컨덴서팬 / 유압 / Rack 알람
            SetLEDForWarning(data[49], 0b_0000_0010, imgWarnCondensorFan1);
            // data[49] carries condenser fan alarms in bits 1 to 4, then oil pressure, rack and
            // water leak in bits 5 to 7.
            SetLEDForWarning(data[49], 0b_0000_0100, imgWarnCondensorFan2);
            SetLEDForWarning(data[49], 0b_0000_1000, imgWarnCondensorFan3);
            SetLEDForWarning(data[49], 0b_0001_0000, imgWarnCondensorFan4);
            SetLEDForWarning(data[49], 0b_0010_0000, imgWarnOilPressure);
            SetLEDForWarning(data[49], 0b_0100_0000, imgWarnRack);
            SetLEDForWarning(data[49], 0b_1000_0000, imgWarnWaterLeak);
            // 콤프출력
            SetLEDForSystem(data[52], 0b_0000_0001, imgOutputComp1);
            // data[52] holds the running outputs: bits 0 to 3 for compressors 1 to 4 and bits 4 to
            // 7 for fans 1 to 4. The animation block below reuses the same bits. The interlock LED
            // follows bit 0 of data[54].
            SetLEDForSystem(data[52], 0b_0000_0010, imgOutputComp2);
            SetLEDForSystem(data[52], 0b_0000_0100, imgOutputComp3);
            SetLEDForSystem(data[52], 0b_0000_1000, imgOutputComp4);

            // FAN출력
            SetLEDForSystem(data[52], 0b_0001_0000, imgOutputFan1);
            SetLEDForSystem(data[52], 0b_0010_0000, imgOutputFan2);
            SetLEDForSystem(data[52], 0b_0100_0000, imgOutputFan3);
            SetLEDForSystem(data[52], 0b_1000_0000, imgOutputFan4);

            // 인터락
            SetLEDForSystem(data[54], 0b_0000_0001, imgInterlock);

            #region Animation part
            // The shared accumulator, oil separator and receiver pipes animate whenever any
            // compressor bit (0 to 3) is set, the same as (data[52] & 0x0F) != 0. For example,
            // 0x04 runs them with only compressor 3 active, while 0xF0 (fans only) stops them.
            if ((data[52] & 0b_0000_0001) > 0 || (data[52] & 0b_0000_0010) > 0 ||
                (data[52] & 0b_0000_0100) > 0 || (data[52] & 0b_0000_1000) > 0)
            {
                UpdateAnimation(ani, "AccumInPipe", true);
                UpdateAnimation(ani, "AccumOutPipe", true);
                UpdateAnimation(ani, "OilSepInPipe", true);
                UpdateAnimation(ani, "OilSepOutPipe", true);
                UpdateAnimation(ani, "RecvInPipe", true);
                UpdateAnimation(ani, "RecvOutPipe", true);
            }
            else
            {
                UpdateAnimation(ani, "AccumInPipe", false);
                UpdateAnimation(ani, "AccumOutPipe", false);
                UpdateAnimation(ani, "OilSepInPipe", false);
                UpdateAnimation(ani, "OilSepOutPipe", false);
                UpdateAnimation(ani, "RecvInPipe", false);
                UpdateAnimation(ani, "RecvOutPipe", false);
            }

            // Each compressor bit drives its inlet pipe, outlet pipe and body animation together.
            // Each one is turned off explicitly when its bit is clear, so a stopped compressor
            // stops animating.
            if ((data[52] & 0b_0000_0001) > 0)
            {
                UpdateAnimation(ani, "Comp1InPipe", true);
                UpdateAnimation(ani, "Comp1OutPipe", true);
                UpdateAnimation(ani, "Comp1", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp1InPipe", false);
                UpdateAnimation(ani, "Comp1OutPipe", false);
                UpdateAnimation(ani, "Comp1", false);
            }

            if ((data[52] & 0b_0000_0010) > 0)
            {
                UpdateAnimation(ani, "Comp2InPipe", true);
                UpdateAnimation(ani, "Comp2OutPipe", true);
                UpdateAnimation(ani, "Comp2", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp2InPipe", false);
                UpdateAnimation(ani, "Comp2OutPipe", false);
                UpdateAnimation(ani, "Comp2", false);
            }

            if ((data[52] & 0b_0000_0100) > 0)
            {
                UpdateAnimation(ani, "Comp3InPipe", true);
                UpdateAnimation(ani, "Comp3OutPipe", true);
                UpdateAnimation(ani, "Comp3", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp3InPipe", false);
                UpdateAnimation(ani, "Comp3OutPipe", false);
                UpdateAnimation(ani, "Comp3", false);
            }

            if ((data[52] & 0b_0000_1000) > 0)
            {
                UpdateAnimation(ani, "Comp4InPipe", true);
                UpdateAnimation(ani, "Comp4OutPipe", true);
                UpdateAnimation(ani, "Comp4", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp4InPipe", false);
                UpdateAnimation(ani, "Comp4OutPipe", false);
                UpdateAnimation(ani, "Comp4", false);
            }

            // Fan bits 4 to 7 each drive one fan animation, switched on and off the same way.
            if ((data[52] & 0b_0001_0000) > 0)
                UpdateAnimation(ani, "Fan1", true);

            else
                UpdateAnimation(ani, "Fan1", false);

            if ((data[52] & 0b_0010_0000) > 0)
                UpdateAnimation(ani, "Fan2", true);
            else
                UpdateAnimation(ani, "Fan2", false);

            if ((data[52] & 0b_0100_0000) > 0)
                UpdateAnimation(ani, "Fan3", true);
            else
                UpdateAnimation(ani, "Fan3", false);

            if ((data[52] & 0b_1000_0000) > 0)
                UpdateAnimation(ani, "Fan4", true);
            else
                UpdateAnimation(ani, "Fan4", false);
            #endregion

            // LP 현재 압력 표시
            bytes[0] = data[58];
            bytes[1] = data[57];
            // The current low pressure comes directly from bytes 57 and 58, high byte first, and
            // is scaled by mode. In P19, raw 1234 shows "12.34bar" with two decimals; in P135 the
            // same raw value shows "123.4bar".
            signed_value = BitConverter.ToInt16(bytes, 0);
            if (pMode == PRERSS_MODE.P19)
            {
                realValue = signed_value * 0.01;
                strValue = String.Format("{0:F2}bar", realValue);
            }
            else if (pMode == PRERSS_MODE.P135)
            {
                realValue = signed_value * 0.1;
                strValue = String.Format("{0:F1}bar", realValue);
            }
            // Kept for the chart, so the plotted low-pressure line uses the same mode-dependent
            // scale as the text.
            double lpValue = realValue;
            UpdateTextBlock(txtCurLowPressureMainPanel, strValue);

            // HP 현재 압력 표시
            signed_value = data.mGetConverterAddrToInt16(228);
            // High pressure always uses 0.1 bar steps, whatever pMode is: raw 185 shows "18.5bar"
            // and plots as 18.5.
            realValue = signed_value * 0.1;
            strValue = String.Format("{0:F1}bar", realValue);
            double hpValue = realValue;
            UpdateTextBlock(txtCurHiPressureMainPanel, strValue);

            // COMPRESSOR 1
            bytes[0] = data[62];
            // Run hours for compressors 1 to 4 and then fans 1 to 4 sit in consecutive
            // high-byte-first pairs from data[61] to data[76]. Each is an unsigned count of up to
            // 65535 hours.
            bytes[1] = data[61];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strValue);

            // COMPRESSOR 2
            bytes[0] = data[64];
            bytes[1] = data[63];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strValue);

            // COMPRESSOR 3
            bytes[0] = data[66];
            bytes[1] = data[65];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, strValue);

            // COMPRESSOR 4
            bytes[0] = data[68];
            bytes[1] = data[67];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, strValue);

            // FAN 1
            bytes[0] = data[70];
            bytes[1] = data[69];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, strValue);

            // FAN 2
            bytes[0] = data[72];
            bytes[1] = data[71];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, strValue);

            // FAN 3
            bytes[0] = data[74];
            bytes[1] = data[73];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan3AccumTime, strValue);

            // FAN 4
            bytes[0] = data[76];
            bytes[1] = data[75];
            unsigned_value = BitConverter.ToUInt16(bytes, 0);
            strValue = unsigned_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan4AccumTime, strValue);

            #endregion

            // 실시간 그래프 업데이트
            UpdateRealtimeGraph(lpValue, hpValue);
        }

        /// <summary>
        /// Queues the point with BeginInvoke and returns at once, so UpdateUI does not wait for the
        /// chart. After Init, the point collections are changed only inside
        /// UpdateRealtimeGraphCall, on the plotter's dispatcher thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Runs on the dispatcher. It drops points older than the configured window, then appends
        /// one low-pressure and one high-pressure point stamped with the current time. Exceptions
        /// are logged with the stack trace and not rethrown, so a failed update loses that point
        /// without stopping later ones.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Captured once, so both new points share one timestamp and the duplicate check
            // compares against that same instant.
            DateTime tick = DateTime.Now;

            try
            {
                RealtimeGraphItem last;

                // 시간 지난 것 지우기
                while (rtgraph_col1.Count > 0)
                {
                    last = rtgraph_col1[0];
                    // Points are in time order, so pruning stops at the first point still inside
                    // the window. RealtimeGraphWidth is multiplied by 60 into seconds: a width of
                    // 10 gives 600 seconds, and a point stamped 601 seconds ago is removed. The
                    // high-pressure loop below applies the same rule.
                    if ((DateTime.Now - last.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) rtgraph_col1.RemoveAt(0);
                    else break;
                }

                // 시간 지난 것 지우기
                while (rtgraph_col2.Count > 0)
                {
                    last = rtgraph_col2[0];
                    if ((DateTime.Now - last.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) rtgraph_col2.RemoveAt(0);
                    else break;
                }

                // 메모리에 남아있는 시간보다 클 때만 실시간 그래프 그림
                if (rtgraph_col1.Count > 0)
                {
                    last = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the append unless the clock has moved past the newest stored point,
                    // for example on two calls within one clock tick. Only rtgraph_col1 is
                    // checked, because both lists receive the same timestamps.
                    if (tick <= last.Date) return;
                }

                // 그래프에 그리기
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = tick, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = tick, Rate = value2 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        // 각 항목에 대한 설정
        private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)
        {
            // Passes title, current text, unit, address 200, scale 10 and range text, then min and
            // max in bar. With scale 10, -1 and 10 bar correspond to raw -10 and 100 in the 0.1
            // bar steps UpdateUI displays.
            SetupControllerValue("저압설정", txtSetupLowPressure.Text, "bar", 200, 10, "범위:-1.0~10.0bar", -1, 10);
        }
        private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_hp"), txtSetupHiPressure.Text, "bar", 201, 10, "범위:10.0~35.0bar", 10, 35);
        }
        private void btnSetupLowPressureToleranceIn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("저압편차 IN", txtSetupLowPressureToleranceIn.Text, "bar", 202, 10, "범위:0.1~9.9bar", 0.1, 9.9);
        }
        private void btnSetupLowPressureToleranceOut_Click(object sender, RoutedEventArgs e)
        {
            // Writes address 247, whose byte UpdateUI reads back from data[98].
            SetupControllerValue("저압편차 OUT", txtSetupLowPressureToleranceOut.Text, "bar", 247, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
        }
        private void btnSetupHiPressureTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("고압편차", txtSetupHiPressureTolerance.Text, "bar", 203, 10, "범위:0.1~9.9bar", 0.1, 9.9);
        }
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            // Offers choices 0 to 4: unused, then steps 1 to 4. The current selection comes from
            // controller.recent_data[4], index 4 for address 204. The other list and matched-value
            // handlers use the same address-minus-200 offset.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[4], 204, true, items);
        }
        private void btnSetupFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            SetupControllerListValue("팬스텝", controller.recent_data[5], 205, true, items);
        }
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Seconds settings use scale 1, so the entered number is the raw value, limited to 0
            // to 100.
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 206, 1, "범위:0~100초", 0, 100);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 207, 1, "범위:0~100초", 0, 100);
        }
        private void btnSetupMaxLP_Click(object sender, RoutedEventArgs e)
        {
            // For RKDDC100V270001 the range and unused marker follow pMode from the last frame.
            // P19 allows -1.0 to 10.0 bar with raw 101 as unused; P135 allows -1.0 to 35.0 bar
            // with raw 351. The last argument tells the helper whether recent_data[8] holds that
            // marker now. While pMode is NONE, neither call runs.
            switch (controller.ProtocolKey)
            {
                case "RKDDC100V270001":
                    {
                        if (pMode == PRERSS_MODE.P19)
                            SetupControllerValue_SingleMatchedValue("최대LP", txtSetupMaxLP.Text, "bar", 208, 10, "범위:-1.0~10.0bar", -1, 10, true, 101, Res2Str("unused"), controller.recent_data[8] == 101);
                        else if (pMode == PRERSS_MODE.P135)
                            SetupControllerValue_SingleMatchedValue("최대LP", txtSetupMaxLP.Text, "bar", 208, 10, "범위:-1.0~35.0bar", -1, 35, true, 351, Res2Str("unused"), controller.recent_data[8] == 351);
                    }
                    break;
                // Other protocols get a plain -1 to 10 bar range with no marker, regardless of
                // pMode.
                default:
                    ParameterSetupControllerValue("최대LP", txtSetupMaxLP.Text, "bar", 208, 10, "범위:-1~10bar", -1, 10);
                    break;
            }
        }
        private void btnSetupMinLP_Click(object sender, RoutedEventArgs e)
        {
            switch (controller.ProtocolKey)
            {
                case "RKDDC100V270001":
                    // The Min LP marker is -11, one tenth below the -1.0 bar minimum.
                    SetupControllerValue_SingleMatchedValue("최소LP", txtSetupMinLP.Text, "bar", 209, 10, "범위:-1.0~10.0bar", -1, 10, true, -11, Res2Str("unused"), controller.recent_data[9] == -11);
                    break;
                default:
                    ParameterSetupControllerValue("최소LP", txtSetupMinLP.Text, "bar", 209, 10, "범위:-1~10bar", -1, 10);
                    break;
            }
        }
        private void btnSetupMaxHP_Click(object sender, RoutedEventArgs e)
        {
            switch (controller.ProtocolKey)
            {
                case "RKDDC100V270001":
                    // Max HP uses 351, one step above 35.0 bar, in both pressure modes.
                    SetupControllerValue_SingleMatchedValue("최대HP", txtSetupMaxHP.Text, "bar", 210, 10, "범위:-1.0~35.0bar", -1, 35, true, 351, Res2Str("unused"), controller.recent_data[10] == 351);
                    break;
                default:
                    ParameterSetupControllerValue("최대HP", txtSetupMaxHP.Text, "bar", 210, 10, "범위:-1~35bar", -1, 35);
                    break;
            }
        }
        private void btnSetupMinHP_Click(object sender, RoutedEventArgs e)
        {
            switch (controller.ProtocolKey)
            {
                case "RKDDC100V270001":
                    // Min HP shares the -11 marker with Min LP.
                    SetupControllerValue_SingleMatchedValue("최소HP", txtSetupMinHP.Text, "bar", 211, 10, "범위:-1.0~35.0bar", -1, 35, true, -11, Res2Str("unused"), controller.recent_data[11] == -11);
                    break;
                default:
                    ParameterSetupControllerValue("최소HP", txtSetupMinHP.Text, "bar", 211, 10, "범위:-1~35bar", -1, 35);
                    break;
            }
        }
        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets are written at 212 and 213 with scale 10 and a limit of ±9.9
            // bar. They match the signed bytes UpdateUI shows from data[28] and data[30].
            ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", 212, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
        }
        private void btnSetupHiPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHiPressureCal.Text, "bar", 213, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
        }
        private void btnSetupCompOnDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("콤프ON지연", txtSetupCompOnDelay.Text, Res2Str("sec"), 214, 1, "범위:0~100초", 0, 100);
        }
        private void btnSetupCompOffDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("콤프OFF지연", txtSetupCompOffDelay.Text, Res2Str("sec"), 215, 1, "범위:0~100초", 0, 100);
        }
        private void btnSetupFanOnDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("팬ON지연", txtSetupFanOnDelay.Text, Res2Str("sec"), 216, 1, "범위:0~100초", 0, 100);
        }
        private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("팬OFF지연", txtSetupFanOffDelay.Text, Res2Str("sec"), 217, 1, "범위:0~100초", 0, 100);
        }
        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // On/off settings use two entries, 0 for unused and 1 for used. recent_data[18] and
            // recent_data[19] supply the current values for addresses 218 and 219.
            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[18], 218, true, items);
        }
        private void btnSetupOilCollect_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("오일회수설정", controller.recent_data[19], 219, true, items);
        }
        private void btnSetupOilCollectCompON_Click(object sender, RoutedEventArgs e)
        {
            // This time is in minutes with limits 1 to 60, while the comp-off time below is in
            // seconds with limits 1 to 360.
            ParameterSetupControllerValue("오일회수시(콤프ON)", txtSetupOilCollectCompON.Text, Res2Str("minute"), 220, 1, "범위:1~60분", 1, 60);
        }
        private void btnSetupOilCollectCompOFF_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일회수시(콤프OFF)", txtSetupOilCollectCompOFF.Text, Res2Str("sec"), 221, 1, "범위:1~360초", 1, 360);
        }

        /// <summary>
        /// Sends the power change for address 222, passing the current recent_data[22] value. With
        /// no controller it shows an error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(222, (ushort)controller.recent_data[22], 1);
        }

        // 출력을 초기화
        public override void InitializeUI()
        {
            // Calls RunAnimation on the whole ani set with false, instead of the per-name
            // UpdateAnimation calls that UpdateUI makes.
            RunAnimation(ani, false);

            // 메시지 초기화
            SetLEDForSystem(0, 0, imgWarnComp1);
            // The warning LEDs are reset with SetLEDForSystem, a zero value and a zero mask, so no
            // bit is tested. A new frame sets them again through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnComp3);
            SetLEDForSystem(0, 0, imgWarnComp4);

            SetLEDForSystem(0, 0, imgWarnLPLowPressure);
            SetLEDForSystem(0, 0, imgWarnLPHiPressure);
            SetLEDForSystem(0, 0, imgWarnHPLowPressure);
            SetLEDForSystem(0, 0, imgWarnHPHiPressure);

            SetLEDForSystem(0, 0, imgWarnCondensorFan1);
            SetLEDForSystem(0, 0, imgWarnCondensorFan2);
            SetLEDForSystem(0, 0, imgWarnCondensorFan3);
            SetLEDForSystem(0, 0, imgWarnCondensorFan4);
            SetLEDForSystem(0, 0, imgWarnOilPressure);
            SetLEDForSystem(0, 0, imgWarnRack);
            SetLEDForSystem(0, 0, imgWarnWaterLeak);

            // 출력 초기화
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputComp4);
            SetLEDForSystem(0, 0, imgOutputFan1);
            SetLEDForSystem(0, 0, imgOutputFan2);
            SetLEDForSystem(0, 0, imgOutputFan3);
            SetLEDForSystem(0, 0, imgOutputFan4);

            // 누적시간 초기화
            UpdateTextBlock(txtComp1AccumTime, "");
            // The empty strings stay until the next UpdateUI call with a non-empty frame fills
            // these blocks again.
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");
            UpdateTextBlock(txtCondensorFan3AccumTime, "");
            UpdateTextBlock(txtCondensorFan4AccumTime, "");

            // 상태표시 초기화
            UpdateTextBlock(txtCurLowPressureMainPanel, "");
            UpdateTextBlock(txtCurHiPressureMainPanel, "");

            // 설정 초기화
            UpdateTextBlock(txtSetupLowPressure, "");
            UpdateTextBlock(txtSetupHiPressure, "");
            UpdateTextBlock(txtSetupLowPressureToleranceIn, "");
            UpdateTextBlock(txtSetupLowPressureToleranceOut, "");
            UpdateTextBlock(txtSetupHiPressureTolerance, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupFanStep, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupMaxLP, "");
            UpdateTextBlock(txtSetupMinLP, "");
            UpdateTextBlock(txtSetupMaxHP, "");
            UpdateTextBlock(txtSetupMinHP, "");
            UpdateTextBlock(txtSetupLowPressureCal, "");
            UpdateTextBlock(txtSetupHiPressureCal, "");
            UpdateTextBlock(txtSetupCompOnDelay, "");
            UpdateTextBlock(txtSetupCompOffDelay, "");
            UpdateTextBlock(txtSetupFanOnDelay, "");
            UpdateTextBlock(txtSetupFanOffDelay, "");
            UpdateTextBlock(txtSetupSwitching, "");
            UpdateTextBlock(txtSetupOilCollect, "");
            UpdateTextBlock(txtSetupOilCollectCompON, "");
            UpdateTextBlock(txtSetupOilCollectCompOFF, "");

            //POWER
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
