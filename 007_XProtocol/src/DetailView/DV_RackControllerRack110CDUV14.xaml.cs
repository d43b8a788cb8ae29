/*
 * Shows one rack controller's live state in a WPF detail view and sends setpoint changes back to
 * it. UpdateUI takes a raw reply frame and reads big-endian 16-bit words from it. It scales them
 * into bar, seconds, hours or ℃ text, lights warning and output LEDs from bit masks, and switches
 * pipe, compressor and fan animations. It then queues the current low and high pressure onto a
 * two-line realtime chart, whose collections are changed only on the plotter's dispatcher and
 * trimmed to a rolling time window. Setup buttons open value or list dialogs through base-class
 * helpers, several of which read the controller's recent_data.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Util;

using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RackControllerRack110CDUV14.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RackControllerRack110CDUV14 : BaseDetailView
    {
        /// <summary>
        /// Chart points for the low-pressure line (rtgraph_col1) and the high-pressure line
        /// (rtgraph_col2). UpdateRealtimeGraphCall adds to both in one step, so they hold the same
        /// timestamps in the same order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        #region Init (멤버 변수 초기화)
        /// <summary>
        /// Builds the view without a controller, so handlers that read controller.recent_data need
        /// the two-argument constructor instead.
        /// </summary>
        public DV_RackControllerRack110CDUV14()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Shows the controller name in the header and stores the controller whose recent_data the
        /// setup handlers read, before the chart is set up.
        /// </summary>
        public DV_RackControllerRack110CDUV14(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
            Init();

        }
        void Init()
        {
            // colors[0] belongs to the first series added below (low pressure) and colors[1] to
            // the second (high pressure), so the two arrays must stay in the same order.
            Color[] colors = new Color[]
            {
                Color.FromRgb(0xff, 0xa1, 0x00),
                Color.FromRgb(0x4b, 0xfa, 0x06),
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line graph is bound to its own collection, so the chart follows whatever
            // UpdateRealtimeGraphCall adds to or removes from that collection.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("hp"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps a point collection as a plot source: X comes from the point's Date converted
        /// through dateAxis, Y from its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> d1 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            d1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            d1.SetYMapping(ci => ci.Rate);

            return d1;
        }
        #endregion

        #region 제어기 업데이트
        /// <summary>
        /// A null or empty frame is ignored. Any other frame must reach at least index 110, the
        /// highest byte read directly here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if(data == null) return;
            if(data.Length == 0) return;

            byte[] addr = new byte[2];
            // The setup words in the frame line up with the addresses the buttons write to:
            // address 200+k sits at data[3+2k] (high byte) and data[4+2k] (low byte). Swapping
            // them into addr makes BitConverter on a little-endian host read data[3] as the high
            // byte. For example, data[3]=0x00 and data[4]=0x2A give 42, shown as 4.2bar.
            addr[0] = data[4]; addr[1] = data[3];
            // Low pressure is read as signed because its setup range starts at -1 bar. The
            // high-pressure words below are unsigned.
            Int16 i = BitConverter.ToInt16(addr, 0);
            UInt16 u;
            string str;

            // Setup 부
            double dValue;
            // The setup pressures are stored in tenths of a bar, which matches the scale factor
            // 10.0 that the setup buttons pass.
            dValue = i * 0.1; str = dValue.ToString() + "bar";
            UpdateTextBlock(txtSetupLowPressureMainPanel, str);
            UpdateTextBlock(txtSetupLowPressure, str);

            addr[0] = data[6]; addr[1] = data[5];
            u = BitConverter.ToUInt16(addr, 0);
            dValue = u * 0.1; str = dValue.ToString() + "bar";
            UpdateTextBlock(txtSetupHiPressureMainPanel, str);
            UpdateTextBlock(txtSetupHiPressure, str);

            addr[0] = data[8]; addr[1] = data[7];
            u = BitConverter.ToUInt16(addr, 0);
            dValue = u * 0.1; str = dValue.ToString() + "bar";
            UpdateTextBlock(txtSetupLowPressureToleranceIn, str);

            #region 2015-05-14 SW 1.4 - New Property가 추가됨
            // Address 247 (data[97..98]) holds the outgoing low-pressure deviation. Only the low
            // byte data[98] is read, as a signed byte: 0xF6 becomes -10, shown as -1.0bar, which
            // is inside the button's -9.9~0 range.
            sbyte sbVal;
            addr[0] = data[98]; addr[1] = data[97];
            sbVal = (sbyte) data[98];
            dValue = sbVal * 0.1; str = dValue.ToString() + "bar";
            UpdateTextBlock(txtSetupLowPressureToleranceOut, str);
            #endregion
            addr[0] = data[10]; addr[1] = data[9];
            u = BitConverter.ToUInt16(addr, 0);
            dValue = u * 0.1; str = dValue.ToString() + "bar";
            UpdateTextBlock(txtSetupHiPressureTolerance, str);

            addr[0] = data[12]; addr[1] = data[11];
            u = BitConverter.ToUInt16(addr, 0);
            // A step count of 0 is shown as "unused", matching list entry 0 in
            // btnSetupCompStep_Click.
            if (u == 0) str = Res2Str("unused");
            else str = u.ToString() + "Step";
            UpdateTextBlock(txtSetupCompStep, str);

            addr[0] = data[14]; addr[1] = data[13];
            u = BitConverter.ToUInt16(addr, 0);
            if (u == 0) str = Res2Str("unused");
            else str = u.ToString() + "Step";
            UpdateTextBlock(txtSetupFanStep, str);

            addr[0] = data[16]; addr[1] = data[15];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, str);

            addr[0] = data[18]; addr[1] = data[17];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str);

            // Limit Alarm
            #region 2015-05-14 SW 1.4 - New Property가 추가됨
            UInt16 uHigh = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 246 );

            // uHigh is read from the same address (246) whose low byte, data[96], chooses the
            // low-pressure display scale further down. When it is 0, the maximum-LP limit tops out
            // at 10 bar and 101 (10.1 bar) means unused. Otherwise the range reaches 35 bar and
            // 351 means unused. btnSetupMaxLP_Click makes the same choice.
            i = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            if (uHigh == 0)
            {
                if (i == 101) 
                    str = Res2Str("unused");
                else
                    str = string.Format("{0:F1}bar", i * 0.1);
            }
            else
            {
                if (i == 351)
                    str = Res2Str("unused");
                else
                    str = string.Format("{0:F1}bar", i * 0.1);
            }
            UpdateTextBlock(txtSetupMaxLP, str);

           
            // -11 (-1.1 bar), one step below the -1 bar lower limit, is the "unused" value for the
            // minimum alarms.
            i = Util.CalAddress.mGetConverterAddrToInt16(data, 209);

            if (i == -11) str = Res2Str("unused");
            else str = string.Format("{0:F1}bar", i * 0.1);
            UpdateTextBlock(txtSetupMinLP, str);

            // 351 (35.1 bar), one step above the 35 bar limit, is the "unused" value for the
            // maximum high-pressure alarm.
            i = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            if (i == 351) str = Res2Str("unused");
            else str = string.Format("{0:F1}bar", i * 0.1);
            UpdateTextBlock(txtSetupMaxHP, str);

            i = Util.CalAddress.mGetConverterAddrToInt16(data, 211);

            if (i == -11) str = Res2Str("unused");
            else str = string.Format("{0:F1}bar", i * 0.1);
            UpdateTextBlock(txtSetupMinHP, str);
            #endregion

            #region 2015-05-14 SW 1.4 - New Property가 추가됨
            addr[0] = data[28]; addr[1] = data[27];
            // The calibration offsets at addresses 212 and 213 are read from their low byte as a
            // signed byte. Their -9.9~9.9 bar range becomes -99..99 raw, which fits in a signed
            // byte.
            sbVal = (sbyte) data[28];
            dValue = sbVal * 0.1; str = dValue.ToString() + "bar";
            UpdateTextBlock(txtSetupLowPressureCal, str);

            addr[0] = data[30]; addr[1] = data[29];
            sbVal = (sbyte) data[30];
            dValue = sbVal * 0.1; str = dValue.ToString() + "bar";
            UpdateTextBlock(txtSetupHiPressureCal, str);
            #endregion
            
            addr[0] = data[32]; addr[1] = data[31];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompOnDelay, str);

            addr[0] = data[34]; addr[1] = data[33];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompOffDelay, str);

            addr[0] = data[36]; addr[1] = data[35];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanOnDelay, str);

            addr[0] = data[38]; addr[1] = data[37];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanOffDelay, str);
            #region 2015-05-14 SW 1.4 - New Property가 추가됨
            // 0 and 1 are the two list entries offered by btnSetupSwitching_Click. Any other value
            // is shown as "unknown".
            u = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 218);

            if (u == 0) str = Res2Str("unused");
            else if (u == 1) str = Res2Str("used");
            else str = "unknown";
            UpdateTextBlock(txtSetupSwitching, str);
            #endregion

            addr[0] = data[42]; addr[1] = data[41];
            u = BitConverter.ToUInt16(addr, 0);
            // Address 219 switches oil recovery on or off. When it is 0, the ON/OFF time buttons
            // are hidden and their text blocks are not updated. When it is nonzero, addresses 220
            // (minutes) and 221 (seconds) are shown and the buttons are visible again.
            if (u == 0)
            {
                UpdateTextBlock(txtSetupOilCollect, Res2Str("unused"));
                ShowControl(btnSetupOilCollectCompON, false);
                ShowControl(btnSetupOilCollectCompOFF, false);
            }
            else
            {

                UpdateTextBlock(txtSetupOilCollect, Res2Str("used"));
                addr[0] = data[44]; addr[1] = data[43];
                u = BitConverter.ToUInt16(addr, 0);
                str = u.ToString() + Res2Str("minute");
                UpdateTextBlock(txtSetupOilCollectCompON, str);

                addr[0] = data[46]; addr[1] = data[45];
                u = BitConverter.ToUInt16(addr, 0);
                str = u.ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupOilCollectCompOFF, str);

                ShowControl(btnSetupOilCollectCompON, true);
                ShowControl(btnSetupOilCollectCompOFF, true);
            }

            // 전원
            SetImagePowerButton(imgPower, data[48], 1);

            // Setup 부분 끝

            // Warning 부
            SetLEDForWarning(data[50], 1, imgWarnComp1);
            // Each call tests one bit mask of a status byte: data[50] carries the compressor and
            // pressure warnings, data[49] the fan, oil, rack and leak warnings, and data[52] two
            // more flags.
            SetLEDForWarning(data[50], 2, imgWarnComp2);
            SetLEDForWarning(data[50], 4, imgWarnComp3);
            SetLEDForWarning(data[50], 8, imgWarnComp4);
            SetLEDForWarning(data[50], 16, imgWarnLPLowPressure);
            SetLEDForWarning(data[50], 32, imgWarnLPHiPressure);
            SetLEDForWarning(data[50], 64, imgWarnHPLowPressure);
            SetLEDForWarning(data[50], 128, imgWarnHPHiPressure);
            SetLEDForWarning(data[49], 1, imgWarnIntegrationFan);
            SetLEDForWarning(data[49], 2, imgWarnCondensorFan1);
            SetLEDForWarning(data[49], 4, imgWarnCondensorFan2);
            SetLEDForWarning(data[49], 8, imgWarnCondensorFan3);
            SetLEDForWarning(data[49], 16, imgWarnCondensorFan4);
            SetLEDForWarning(data[49], 32, imgWarnOilPressure);
            SetLEDForWarning(data[49], 64, imgWarnRack);
            SetLEDForWarning(data[49], 128, imgWarnWaterLeak);
            SetLEDForWarning(data[52], 1, imgWarnWFS);
            SetLEDForWarning(data[52], 2, imgWarnDischarge);

            // 작동표시부
            SetLEDForSystem(data[54], 1, imgOutputComp1);
            // Output byte data[54] drives the running LEDs, with bit 1 as compressor 1 through bit
            // 8 as compressor 4, then the higher bits. data[56] bit 1 drives the interlock LED.
            SetLEDForSystem(data[54], 2, imgOutputComp2);
            SetLEDForSystem(data[54], 4, imgOutputComp3);
            SetLEDForSystem(data[54], 8, imgOutputComp4);
            SetLEDForSystem(data[54], 16, imgOutputInjection);
            SetLEDForSystem(data[54], 32, imgOutputFan1);
            SetLEDForSystem(data[54], 64, imgOutputFan2);
            SetLEDForSystem(data[54], 128, imgOutputFan3);
            SetLEDForSystem(data[56], 1, imgInterlock);

            // Layout 관련
            if (((data[54] & 1) > 0) || ((data[54] & 2) > 0) || ((data[54] & 4) > 0) || ((data[54] & 8) > 0))
            {
                // The shared accumulator, oil-separator and receiver pipes animate while any of
                // compressors 1–4 (bits 1, 2, 4 and 8 of data[54]) is on. They stop only when all
                // four are off.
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
            // Each compressor bit also runs that compressor's own inlet pipe, outlet pipe and body
            // animation. Every branch sets the state explicitly, so a bit that clears turns the
            // animation off on the next frame.
            if ((data[54] & 1) > 0)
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
            if ((data[54] & 2) > 0)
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
            if ((data[54] & 4) > 0)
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
            if ((data[54] & 8) > 0)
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
            // The upper four bits of data[54] each toggle one fan animation, set explicitly on or
            // off in the same way.
            if ((data[54] & 16) > 0)
            {
                UpdateAnimation(ani, "Fan1", true);
            }
            else
            {
                UpdateAnimation(ani, "Fan1", false);
            }
            if ((data[54] & 32) > 0)
            {
                UpdateAnimation(ani, "Fan2", true);
            }
            else
            {
                UpdateAnimation(ani, "Fan2", false);
            }
            if ((data[54] & 64) > 0)
            {
                UpdateAnimation(ani, "Fan3", true);
            }
            else
            {
                UpdateAnimation(ani, "Fan3", false);
            }
            if ((data[54] & 128) > 0)
            {
                UpdateAnimation(ani, "Fan4", true);
            }
            else
            {
                UpdateAnimation(ani, "Fan4", false);
            }

            
            // 디스플레이 부
            addr[0] = data[60]; addr[1] = data[59];
            // Current low pressure is signed, and its scale depends on data[96], the low byte of
            // address 246. When it is 0 the unit is hundredths of a bar, otherwise tenths. A raw
            // 250 gives 2.50bar in the first case and 25.00bar in the second. It is always printed
            // with two decimals.
            i = BitConverter.ToInt16(addr, 0);

            if (data[96] == 0)
                dValue = i * 0.01;
            else
                dValue = i * 0.1;

            str = string.Format("{0:F2}bar", dValue);
            // The scaled value, not the text, is kept so the chart plots the same number the panel
            // shows.
            double dRealVal1 = dValue; //그래프업데이트를 위해 값 보관
            UpdateTextBlock(txtCurLowPressureMainPanel, str);

            addr[0] = data[62]; addr[1] = data[61];
            // Current high pressure is always in tenths of a bar and printed with one decimal.
            i = BitConverter.ToInt16(addr, 0);
            dValue = i * 0.1;
            str = string.Format("{0:F1}bar", dValue);
            double dRealVal2 = dValue; //그래프업데이트를 위해 값 보관
            UpdateTextBlock(txtCurHiPressureMainPanel, str);

            addr[0] = data[64]; addr[1] = data[63];
            u = BitConverter.ToUInt16(addr, 0);
            // Running hours for compressors 1–4 and condenser fans 1–3 are raw unsigned words with
            // no scaling.
            str = u.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, str);

            addr[0] = data[66]; addr[1] = data[65];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, str);

            addr[0] = data[68]; addr[1] = data[67];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, str);

            addr[0] = data[70]; addr[1] = data[69];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, str);

            addr[0] = data[72]; addr[1] = data[71];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, str);

            addr[0] = data[74]; addr[1] = data[73];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, str);

            addr[0] = data[76]; addr[1] = data[75];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan3AccumTime, str);

            addr[0] = data[100]; addr[1] = data[99];
            u = BitConverter.ToUInt16(addr, 0);
            // An injection setpoint of 0 means unused, matching the sentinel 0 that
            // btnSetupInjection_Click passes.
            if (u == 0)
                str = Res2Str("unused");
            else
                str = u.ToString() + "℃";
            
            UpdateTextBlock(txtSetupInjection, str);

            addr[0] = data[102]; addr[1] = data[101]; //인젝션 편차
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionDev, str);


            // The discharge correction at address 250 comes back as a signed byte, so negative
            // values within the button's -20~20℃ range print with their sign.
            sbVal = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 250); //토출보정
            str = string.Format("{0}℃", sbVal);
            UpdateTextBlock(txtSetupDischargeGasCorrection, str);

            addr[0] = data[110]; addr[1] = data[109];
            u = BitConverter.ToUInt16(addr, 0);
            str = u.ToString() + "℃";
            UpdateTextBlock(txtCurDischargeMainPanel, str);



            //그래프 업데이트하기
            UpdateRealtimeGraph(dRealVal1, dRealVal2);

        }
        #endregion

        #region 그래프 갱신
        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke queues the chart update on the plotter's dispatcher and returns at once.
            // The collections bound to the plot are therefore changed only on that dispatcher
            // thread, and UpdateUI does not wait for the point to be drawn.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Trims expired points, then appends one timestamped point to each line. Any exception is
        /// logged and swallowed, so a failed update drops that sample without stopping later ones.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dt = DateTime.Now;

            try
            {
                // Points are kept in time order, so removing from the front until the first point
                // is young enough trims the whole window. RealtimeGraphWidth is multiplied by 60
                // and compared with seconds: a width of 5 keeps the last 300 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col1[0];
                    if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col2[0];
                    if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                // If the newest low-pressure point is not older than now, the sample is skipped
                // for both lines. This keeps timestamps strictly increasing and keeps the two
                // collections the same length. Only col1 is checked because both are always
                // appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= tmp.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_RackControllerRack110CDUV14::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion

        #region 버튼 콜백
        private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)
        {
            // The arguments are the dialog label, the current text, the unit, the register address
            // (200), the scale 10.0 that turns bar into tenths, the range label, and the minimum
            // and maximum in display units.
            SetupControllerValue(Res2Str("lp"), txtSetupLowPressure.Text, "bar", 200, 10.0, Range2Str("-1~10", "bar"), -1, 10);
        }

        private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("hp"), txtSetupHiPressure.Text, "bar", 201, 10.0, Range2Str("10~35", "bar"), 10, 35);
        }

        private void btnSetupLowPressureToleranceIn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("lp_dev_in"), txtSetupLowPressureToleranceIn.Text, "bar", 202, 10.0, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
        }

        private void btnSetupLowPressureToleranceOut_Click(object sender, RoutedEventArgs e)
        {
            // Address 247 takes a non-positive deviation (-9.9~0 bar). UpdateUI reads this value
            // back from data[98].
            SetupControllerValue(Res2Str("lp_dev_out"), txtSetupLowPressureToleranceOut.Text, "bar", 247, 10.0, Range2Str("-9.9~0", "bar"), -9.9, 0.0);

        }

        private void btnSetupHiPressureTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("hp_dev"), txtSetupHiPressureTolerance.Text, "bar", 203, 10.0, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            // The list keys are the raw values written to the address. 0 means unused, and 1–4 are
            // the step counts UpdateUI prints as "nStep".
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            li.Add(3, Res2Str("step3"));
            li.Add(4, Res2Str("step4"));

            // recent_data is indexed by address minus 200 in these handlers, so address 204
            // pre-selects the list from recent_data[4]. The same offset holds for 205, 208–211,
            // 218, 219, 222 and 248 below.
            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[4], 204, true, li);
        }

        private void btnSetupFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            li.Add(3, Res2Str("step3"));

            SetupControllerListValue(Res2Str("fan_step"), controller.recent_data[5], 205, true, li);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Times in seconds use scale 1, so the entered number is sent unscaled within 0–100.
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 206, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 207, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        #region Limit Alarm
        // Limit Alarm
        private void btnSetupMaxLP_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[46] (address 246) selects the range exactly as uHigh does in UpdateUI.
            // Its range is -1~10 bar with 101 as the unused sentinel, or -1~35 bar with 351. The
            // last argument tells the dialog whether the stored value already equals the sentinel.
            if (controller.recent_data[46] == 0)
                SetupControllerValue_SingleMatchedValue(Res2Str("max_lp"), txtSetupMaxLP.Text, "bar", 208, 10.0, Range2Str("-1.0~10.0", "bar"), -1, 10, true, 101, Res2Str("unused"), controller.recent_data[8] == 101);
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("max_lp"), txtSetupMaxLP.Text, "bar", 208, 10.0, Range2Str("-1.0~35.0", "bar"), -1, 35, true, 351, Res2Str("unused"), controller.recent_data[8] == 351);

        }

        private void btnSetupMinLP_Click(object sender, RoutedEventArgs e)
        {
            // The minimum alarms use -11 (-1.1 bar) as their unused sentinel, one step below the
            // -1 bar lower limit.
            SetupControllerValue_SingleMatchedValue(Res2Str("min_lp"), txtSetupMinLP.Text, "bar", 209, 10.0, Range2Str("-1.0~10.0", "bar"), -1, 10, true, -11, Res2Str("unused"), controller.recent_data[9] == -11);
        }

        private void btnSetupMaxHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("max_hp"), txtSetupMaxHP.Text, "bar", 210, 10.0, Range2Str("-1.0~35.0", "bar"), -1, 35, true, 351, Res2Str("unused"), controller.recent_data[10] == 351);
        }

        private void btnSetupMinHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("min_hp"), txtSetupMinHP.Text, "bar", 211, 10.0, Range2Str("-1.0~35.0", "bar"), -1, 35, true, -11, Res2Str("unused"), controller.recent_data[11] == -11);
        }
        #endregion

        #region 2015-05-14 SW 1.4 - New Property 추가
        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets are entered in bar and sent as tenths (scale 10.0). -9.9~9.9
            // becomes -99..99 raw.
            ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", 212, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHiPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHiPressureCal.Text, "bar", 213, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        #endregion

        private void btnSetupCompOnDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_on_delay"), txtSetupCompOnDelay.Text, Res2Str("sec"), 214, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupCompOffDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_off_delay"), txtSetupCompOffDelay.Text, Res2Str("sec"), 215, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupFanOnDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_on_delay"), txtSetupFanOnDelay.Text, Res2Str("sec"), 216, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_off_delay"), txtSetupFanOffDelay.Text, Res2Str("sec"), 217, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));

            // Entries 0 and 1 are the only values UpdateUI names. Other stored values appear as
            // "unknown".
            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[18], 218, true, li);
        }

        private void btnSetupOilCollect_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oil_recovery"), controller.recent_data[19], 219, true, li);
        }

        private void btnSetupOilCollectCompON_Click(object sender, RoutedEventArgs e)
        {
            // Oil-recovery compressor-on time is in minutes (1–60) at address 220, and
            // compressor-off time is in seconds (1–360) at address 221.
            SetupControllerValue(Res2Str("oil_recovery_comp_on"), txtSetupOilCollectCompON.Text, Res2Str("minute"), 220, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupOilCollectCompOFF_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oil_recovery_comp_off"), txtSetupOilCollectCompOFF.Text, Res2Str("sec"), 221, 1, Range2Str("1~360", Res2Str("sec")), 1, 360);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The power toggle checks for a missing controller before reading its recent_data and
            // shows an error instead.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the current power word at address 222 (recent_data[22]) so the helper can
            // decide the new state. UpdateUI shows the same value from data[48].
            SetupChangePowerValue(222, (ushort)controller.recent_data[22], 1);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            // Injection accepts 1–150℃ with 0 as the "unused" value. The dialog is told whether
            // the stored value is currently 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("injection"), txtSetupInjection.Text, "℃", 248, 1, Range2Str("1~150", "℃"), 1, 150, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_dev"), txtSetupInjectionDev.Text, "℃", 249, 1, Range2Str("1~99", "℃"), 1, 99);
        }

        private void btnSetupDischargeGasCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("discharge_temper"), txtSetupDischargeGasCorrection.Text, "℃", 250, 1, Range2Str("-20~20", "℃"), -20, 20);
        }
        #endregion

        public override void InitializeUI()
        {
            // Puts the view back in an idle state by stopping the animations. Every LED, warning
            // images included, is set through SetLEDForSystem with a zero value and mask.
            RunAnimation(ani, false);
            SetLEDForSystem(0, 0, imgWarnComp1);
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
            SetLEDForSystem(0, 0, imgWarnWFS);
            SetLEDForSystem(0, 0, imgWarnDischarge);
            SetLEDForSystem(0, 0, imgWarnIntegrationFan);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputComp4);
            SetLEDForSystem(0, 0, imgOutputFan1);
            SetLEDForSystem(0, 0, imgOutputFan2);
            SetLEDForSystem(0, 0, imgOutputFan3);
            SetLEDForSystem(0, 0, imgOutputInjection);
            // Clears the text fields and resets the power button image, so stale values are not
            // shown before the next frame arrives.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");
            UpdateTextBlock(txtCondensorFan3AccumTime, "");
            UpdateTextBlock(txtSetupLowPressureMainPanel, "");
            UpdateTextBlock(txtCurLowPressureMainPanel, "");
            UpdateTextBlock(txtSetupHiPressureMainPanel, "");
            UpdateTextBlock(txtCurHiPressureMainPanel, "");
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
            UpdateTextBlock(txtSetupInjectionDev, "");
            UpdateTextBlock(txtSetupInjection, "");
            UpdateTextBlock(txtSetupDischargeGasCorrection, "");
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
