/*
 * Shows one controller's live state and edits its settings. Each received data block is passed to
 * the model held in the view's resources. Three temperatures are then read from the model and
 * appended, on the plotter's dispatcher, to a rolling time-window graph. The click handlers each
 * pass one controller address to a base-class setup helper, along with either a unit, a factor of
 * 1 or 10, a range text and limits, a code-to-label list, or a bit mask within a shared word.
 * Current raw values come from controller.recent_data at index addr - 200. A modal 15-step window
 * is given per-step addresses and calls back into btnSetup15step_Click, which chooses the setup
 * call by address.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Util;
using XProtocol.DetailView.Models;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XProtocol;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BRCOILTYPEDDC470V210.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BRCOILTYPEDDC470V210 : BaseDetailView
    {
        /// <summary>
        /// Points of the three plotted series, filled from the model's control, evaporator and
        /// cascade temperatures. col1 and col2 always gain a point together; col3 gains one only
        /// when the evaporator flag is true, so it can hold fewer points than the other two.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Taken from the XAML resource keyed "model". If that resource is missing or of another
        /// type, the as-cast leaves this null, and UpdateUI, InitializeUI and the 15-step window
        /// would then throw on first use.
        /// </summary>
        private DV_BRCOILTYPEDDC470V210Model model;
        /// <summary>
        /// Non-null only while the 15-step dialog is open. The show handler assigns it before
        /// ShowDialog and clears it afterwards, and a click that finds it set does nothing.
        /// </summary>
        private XProtocol.SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;
        /// <summary>
        /// Signature used to marshal a graph append onto the plotter's dispatcher, carrying the
        /// three readings and the evaporator flag as values captured at call time.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, bool bEvaporator);

        #region ChangedSystemInfo_에서_사용하는_color
        /// <summary>
        /// Line colors for the three series, matched by index to rtgraph_col1, rtgraph_col2 and
        /// rtgraph_col3 in Init.
        /// </summary>
        private Color[] rt_colors = null;
        #endregion ChangedSystemInfo_에서_사용하는_color

        #region 생성자
        /// <summary>
        /// No controller is assigned here. The setting handlers read controller.recent_data, so one
        /// must be set on the base before any of them runs.
        /// </summary>
        public DV_BRCOILTYPEDDC470V210()
        {
            InitializeComponent();
            // Init uses only the plotter and axis created by InitializeComponent, not the model,
            // so running it before the model lookup is harmless.
            Init();

            model = this.Resources["model"] as DV_BRCOILTYPEDDC470V210Model;
        }

        /// <summary>
        /// Shows the controller name in the header and keeps the controller whose recent_data every
        /// setting handler reads. It then looks up the model and builds the graph.
        /// </summary>
        public DV_BRCOILTYPEDDC470V210(Controller ctrl, String controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            model = this.Resources["model"] as DV_BRCOILTYPEDDC470V210Model;

            Init();
        }
        #endregion 생성자

        #region 초기화_함수
        /// <summary>
        /// Creates the three empty series before registering them, because each data source is
        /// built around its collection. Each series is added as a line of thickness 2 in its color,
        /// with a localized legend name.
        /// </summary>
        private void Init()
        {
            #region ChangedSystemInfo_에서의_색상값
            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(75, 95, 95);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            #endregion ChangedSystemInfo_에서의_색상값

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            #region ChangedSystemInfo_에서의_realtimePlotter
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("current_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("evaporator_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("cascade_temp"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            #endregion ChangedSystemInfo_에서의_realtimePlotter
        }

        /// <summary>
        /// X is the item's Date, converted by dateAxis into the axis' numeric scale, and Y is Rate.
        /// In this file the plot is fed only by the Add and RemoveAt calls on these collections in
        /// UpdateRealtimeGraphCall.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(x => dateAxis.ConvertToDouble(x.Date));
            source.SetYMapping(y => y.Rate);
            return source;
        }
        #endregion 초기화_함수

        #region override_함수
        /// <summary>
        /// Entry point for each received data block. A null or empty block is ignored. Otherwise
        /// the model is updated first and the graph is then fed the model's just-updated values, so
        /// each plotted sample reflects the latest block.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            model.Update(data);

            // The four arguments are read here on the calling thread and passed by value. The
            // queued append therefore uses this block's readings even if the model changes before
            // the dispatcher runs it.
            UpdateRealtimeGraph(model.CurControlTemp, model.CurEvaporatorTemp, model.CurCascadeTemp, model.SensorUseEvaporator);
        }

        /// <summary>
        /// Queues the append with BeginInvoke and returns without waiting. The series collections
        /// change only inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, bool bEvaporator)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, bEvaporator);
        }

        /// <summary>
        /// Appends at most one sample per call. It first drops points that have aged out of the
        /// visible window, then rejects a timestamp that is not later than the last stored one, and
        /// finally adds the new points. Any exception is logged with its stack trace and swallowed,
        /// so one failed update does not stop later ones.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, bool bEvaporator)
        {
            // One timestamp is shared by every point added in this call, so the points of a sample
            // line up on the X axis.
            DateTime now_date = DateTime.Now;

            try
            {
                // Trims from the head while the oldest col1 point is older than RealtimeGraphWidth
                // × 60 seconds. With a width of 10 the limit is 600 s: a point 601 s old is
                // removed, and one 599 s old ends the loop. Each pass measures age against a fresh
                // DateTime.Now rather than now_date.
                while (rtgraph_col1.Count > 0)
                {
                    if ((DateTime.Now - rtgraph_col1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) // 지나간 그래프 제거
                    {
                        // Removal is driven only by col1's timestamps. col2 and col3 each lose
                        // their first item in the same step, and the Count checks stop a shorter
                        // or empty series from throwing.
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                if (rtgraph_col1.Count > 0)
                {
                    // 마지막 값 보다 이후의 값이 존재해야 한다. 마지막 값이 현재 보다 큰(미래) 값이면 다음에 갱신된다.
                    RealtimeGraphItem last_realtime_item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Equal timestamps are rejected as well as earlier ones. Two calls within the
                    // same clock tick therefore produce one point, and a clock set back adds
                    // nothing until it passes the last stored time.
                    if (now_date <= last_realtime_item.Date) return;
                }
                // col1 and col2 are appended together on every accepted sample, so their counts
                // stay equal.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now_date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now_date, Rate = value2 });
                #region Evaporator_설정_및_현재값에_사용
                // With the flag false, col3 receives no new point. Its existing points still leave
                // through the head trimming above.
                if (bEvaporator) rtgraph_col3.Add(new RealtimeGraphItem { Date = now_date, Rate = value3 });
                #endregion Evaporator_설정_및_현재값에_사용
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_BRCOILTYPEDDC470V210::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Delegates the reset to model.Init; the plotted series are not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
        #endregion override_함수

        #region 이벤트
        #region header
        /// <summary>
        /// Shows an error box and stops when there is no controller, since the call below reads
        /// controller.recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Word 0xF3 (243) is read at recent_data index 243 - 200 = 43. The signed value is
            // cast to ushort, so in an unchecked context a negative reading becomes its 16-bit
            // two's-complement form; for example, -1 becomes 65535. The defrost footer button
            // reads the same word.
            SetupChangePowerValue(0xF3, (ushort)controller.recent_data[0xF3 - 200], 1);
        }
        #endregion header

        #region 설정온도
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // Set temperature at 0xF8 (recent_data index 48), factor 10, accepting -90 to 50 ℃.
            // The range text comes from Range2Str rather than string.Format as in the parameter
            // handlers.
            SetupControllerValue(sender, "℃", 0xF8, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
        }
        #endregion 설정온도

        #region 설정_냉각_STEP
        private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Cooling step at 0xF9 (index 49), factor 10, accepting 0.2 to 20 ℃.
            SetupControllerValue(sender, "℃", 0xF9, 10d, Range2Str("0.2~20.0", "℃"), 0.2, 20);
        }
        #endregion 설정_냉각_STEP

        #region 운전파라미터
        /// <summary>
        /// Operating parameter at 0xFB (index 51): 1 to 250 seconds at factor 1. Raw 0 lies below
        /// that range and is offered as a separate "unused" choice. The last argument tells the
        /// helper whether the current raw value already is that 0. Every handler here that passes
        /// true, 0 and "unused" follows this pattern.
        /// </summary>
        private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xFB;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            // With factor 1 the limits use plain number formatting, giving the localized range
            // label, a colon, "1~250" and the localized unit.
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            // Reads controller.recent_data without checking controller for null; only the power
            // and defrost handlers check it.
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0xFC (index 52): the same 1 to 250 s range and the same rule that raw 0 means
        /// unused.
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xFC;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0xFD (index 53) accepts up to 600 s, the widest limit among these second-based
        /// parameters; raw 0 still means unused.
        /// </summary>
        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xFD;
            double min = 1;
            double max = 600;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0xFE (index 54): 1 to 250 s, with raw 0 meaning unused.
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xFE;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0xFF (index 55): 1 to 250 s, with raw 0 meaning unused.
        /// </summary>
        private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xFF;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x100 (256, index 56): 1 to 250 s, with raw 0 meaning unused.
        /// </summary>
        private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x100;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x101 (index 57): minutes from 1 to 60 through ParameterSetupControllerValue,
        /// which is given no separate "unused" value.
        /// </summary>
        private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x101;
            double min = 1;
            double max = 60;
            string sUnit = Res2Str("minute");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// Address 0x102 (index 58): hours from 1 to 24, with raw 0 offered as unused.
        /// </summary>
        private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x102;
            double min = 1;
            double max = 24;
            string sUnit = Res2Str("hours");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x103 (index 59): 1 to 360 s, with raw 0 offered as unused.
        /// </summary>
        private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x103;
            double min = 1;
            double max = 360;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x164 (356, index 156): pressure at factor 10. The F1 format prints the limits
        /// with one decimal, as "0.0~50.0".
        /// </summary>
        private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x164;
            double min = 0;
            double max = 50;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x165 (index 157): the same 0 to 50 kgf/㎠ range at factor 10.
        /// </summary>
        private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x165;
            double min = 0;
            double max = 50;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// List setting at 0x168 (index 160). Raw codes 0 and 1 map to the two labels, and the
        /// current raw value is passed alongside the list.
        /// </summary>
        private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x168;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("standard"));
            values.Add(1, Res2Str("pump_down"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Address 0x16B (index 163): 0 to 15 kgf/㎠ at factor 10.
        /// </summary>
        private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x16B;
            double min = 0;
            double max = 15;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x16C (index 164): 0.1 to 10 kgf/㎠, with the range printed as "0.1~10.0".
        /// </summary>
        private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x16C;
            double min = 0.1;
            double max = 10;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// List setting at 0x175 (index 173) with two codes, 0 and 1.
        /// </summary>
        private void btnParamDO7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x175;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("high_step_pressure"));
            values.Add(1, Res2Str("expansion_tank"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }
        #endregion 운전파라미터

        #region 운전설정
        /// <summary>
        /// List setting at 0x104 (index 60) with codes 0 and 1.
        /// </summary>
        private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x104;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unit_cooler"));
            values.Add(1, Res2Str("coil_type"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Run type at 0x105 (index 61) with three codes. btnSetup15step_Click uses the same
        /// address and the same three labels, so a change to this list needs the same change there.
        /// </summary>
        private void btnOSRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x105;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("normal"));
            values.Add(1, Res2Str("step_2"));
            values.Add(2, Res2Str("general_operation_after_step"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// List setting at 0x106 (index 62) with codes 0 to 2.
        /// </summary>
        private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x106;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));
            values.Add(2, Res2Str("mixing"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Address 0x107 (index 63): 0 to 60 minutes. Here 0 lies inside the accepted range and has
        /// no special meaning.
        /// </summary>
        private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x107;
            double min = 0;
            double max = 60;
            string sUnit = Res2Str("minute");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// Address 0x108 (index 64): 0 to 60 minutes at factor 1.
        /// </summary>
        private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x108;
            double min = 0;
            double max = 60;
            string sUnit = Res2Str("minute");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// Address 0x109 (index 65): 0 to 35 kgf/㎠ at factor 10.
        /// </summary>
        private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x109;
            double min = 0;
            double max = 35;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x10A (index 66): deviation from 1 to 5 kgf/㎠ at factor 10.
        /// </summary>
        private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x10A;
            double min = 1;
            double max = 5;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x10F (index 71): 0 to 35 kgf/㎠ at factor 10.
        /// </summary>
        private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x10F;
            double min = 0;
            double max = 35;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x110 (index 72): 1 to 5 kgf/㎠ at factor 10.
        /// </summary>
        private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x110;
            double min = 1;
            double max = 5;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x169 (index 161): the same 0 to 35 kgf/㎠ range as 0x10F.
        /// </summary>
        private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x169;
            double min = 0;
            double max = 35;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x16A (index 162): the same 1 to 5 kgf/㎠ range as 0x110.
        /// </summary>
        private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x16A;
            double min = 1;
            double max = 5;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x10D (index 69): -90 to 50 ℃ at factor 10, the same limits as the main set
        /// temperature.
        /// </summary>
        private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x10D;
            double min = -90;
            double max = 50;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x10E (index 70): 0.2 to 20 ℃, the same limits as the cooling step.
        /// </summary>
        private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x10E;
            double min = 0.2;
            double max = 20;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x176 (index 174): -1 to 50 kgf/㎠, with the range printed as "-1.0~50.0".
        /// </summary>
        private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x176;
            double min = -1;
            double max = 50;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Address 0x177 (index 175): 0.1 to 10 kgf/㎠ at factor 10.
        /// </summary>
        private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x177;
            double min = 0.1;
            double max = 10;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }
        #endregion 운전설정

        #region 제상설정
        /// <summary>
        /// List setting at 0x111 (index 73) with codes 0 to 2, where code 0 is labelled unused.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x111;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("natural"));
            values.Add(2, Res2Str("heater"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Address 0x112 (index 74): 1 to 60 minutes at factor 1.
        /// </summary>
        private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x112;
            double min = 1;
            double max = 60;
            string sUnit = Res2Str("minute");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// List setting at 0x113 (index 75) with codes 0 and 1.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x113;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("cycle"));
            values.Add(1, Res2Str("comp_cycle"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Address 0x114 (index 76): 1 to 24 hours.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x114;
            double min = 1;
            double max = 24;
            string sUnit = Res2Str("hours");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// Address 0x115 (index 77): 1 to 24 hours.
        /// </summary>
        private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x115;
            double min = 1;
            double max = 24;
            string sUnit = Res2Str("hours");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// Address 0x116 (index 78): 1 to 250 s, with raw 0 offered as unused.
        /// </summary>
        private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x116;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }
        #endregion 제상설정

        #region 센서사용설정
        /// <summary>
        /// Bit 0x1 of word 0x117. Three handlers share this word with bits 0x1, 0x2 and 0x4, so
        /// each must pass only its own bit. The flag is passed in both mask positions, and the
        /// labels name the two states.
        /// </summary>
        private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x117;
            ushort bitFlag = 0x1;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit 0x2 of the shared word 0x117.
        /// </summary>
        private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x117;
            ushort bitFlag = 0x2;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit 0x4 of the shared word 0x117.
        /// </summary>
        private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x117;
            ushort bitFlag = 0x4;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Unlike the three bits above, this is a whole word at 0x119 (index 81), edited as a list
        /// with codes 0 and 1.
        /// </summary>
        private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x119;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }
        #endregion 센서사용설정

        #region 센서보정
        /// <summary>
        /// Calibration offset at 0x11E (index 86): -9.9 to 9.9 ℃ at factor 10, printed as
        /// "-9.9~9.9".
        /// </summary>
        private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x11E;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x120 (index 88) with the same ±9.9 limits.
        /// </summary>
        private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x120;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x124 (index 92): ±9.9 kgf/㎠ at factor 10.
        /// </summary>
        private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x125 (index 93): ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x125;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x126 (index 94): ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x126;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x127 (index 95): ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x127;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x166 (index 158): ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x166;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x167 (index 159): ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x167;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }

        /// <summary>
        /// Offset at 0x11F (index 87): ±9.9 ℃. It sits between the 0x11E and 0x120 offsets in
        /// address order.
        /// </summary>
        private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x11F;
            double min = -9.9;
            double max = 9.9;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }
        #endregion 센서보정

        #region 출력설정
        /// <summary>
        /// List setting at 0x128 (index 96). Code 0 is the localized unused label; codes 1 and 2
        /// use literal, non-localized labels.
        /// </summary>
        private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x128;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, "CFM");
            values.Add(2, "CFM2");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Address 0x129 (index 97) uses the same three codes as 0x128.
        /// </summary>
        private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x129;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, "CFM");
            values.Add(2, "CFM2");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Address 0x12C (index 100): -20 to 20 percent at factor 1.
        /// </summary>
        private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x12C;
            double min = -20;
            double max = 20;
            string sUnit = "%";
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// Address 0x12D (index 101): -20 to 20 percent at factor 1.
        /// </summary>
        private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x12D;
            double min = -20;
            double max = 20;
            string sUnit = "%";
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 1, sRange, min, max);
        }

        /// <summary>
        /// List setting at 0x12A (index 98) with three literal signal-range labels for codes 0 to
        /// 2.
        /// </summary>
        private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x12A;
            ListValueItems values = new ListValueItems();
            values.Add(0, "4~20mA");
            values.Add(1, "0~5V");
            values.Add(2, "0~10V");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }

        /// <summary>
        /// Address 0x12B (index 99) uses the same three codes as 0x12A.
        /// </summary>
        private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x12B;
            ListValueItems values = new ListValueItems();
            values.Add(0, "4~20mA");
            values.Add(1, "0~5V");
            values.Add(2, "0~10V");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, values);
        }
        #endregion 출력설정

        #region 경고설정
        /// <summary>
        /// Address 0x12E (index 102): -90 to 80 ℃ at factor 10. The unused marker -901 is one raw
        /// unit below -900, which at factor 10 is the -90 minimum, so it reads as -90.1 and falls
        /// just outside the range. The comparison is against the raw word.
        /// </summary>
        private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x12E;
            double min = -90;
            double max = 80;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -901, Res2Str("unused"), (controller.recent_data[addr - 200] == -901));
        }

        /// <summary>
        /// Address 0x12F (index 103) uses the same range and the same -901 marker as 0x12E.
        /// </summary>
        private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x12F;
            double min = -90;
            double max = 80;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -901, Res2Str("unused"), (controller.recent_data[addr - 200] == -901));
        }

        /// <summary>
        /// Address 0x16D (index 165): -1 to 35 kgf/㎠. The marker -11 is one raw unit below -10,
        /// which at factor 10 is -1.0.
        /// </summary>
        private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x16D;
            double min = -1;
            double max = 35;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        /// <summary>
        /// Address 0x16E (index 166) uses the same range and the same -11 marker.
        /// </summary>
        private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x16E;
            double min = -1;
            double max = 35;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        /// <summary>
        /// Address 0x16F (index 167): -40 to 40 ℃. The marker -401 is one raw unit below -400,
        /// which at factor 10 is -40.0.
        /// </summary>
        private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x16F;
            double min = -40;
            double max = 40;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -401, Res2Str("unused"), (controller.recent_data[addr - 200] == -401));
        }

        /// <summary>
        /// Address 0x170 (index 168): 1 to 10 ℃ at factor 10, with no unused marker.
        /// </summary>
        private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x170;
            double min = 1;
            double max = 10;
            string sUnit = "℃";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            ParameterSetupControllerValue(sender, sUnit, addr, 10, sRange, min, max);
        }
        #endregion 경고설정

        #region 보호설정
        /// <summary>
        /// Bit 0x1 of word 0x130, with the labels "N.C" and "N.O". Ten handlers share this word,
        /// each passing one bit from 0x1 up to 0x400.
        /// </summary>
        private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x1;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x2 of word 0x130.
        /// </summary>
        private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x2;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x4 of word 0x130.
        /// </summary>
        private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x4;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x8 of word 0x130.
        /// </summary>
        private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x8;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x10 of word 0x130.
        /// </summary>
        private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x10;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x20 of word 0x130.
        /// </summary>
        private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x20;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x40 of word 0x130.
        /// </summary>
        private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x40;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x80 of word 0x130.
        /// </summary>
        private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x80;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x100 of word 0x130.
        /// </summary>
        private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x100;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x400 of word 0x130.
        /// </summary>
        private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x130;
            ushort bitFlag = 0x400;
            SettingBitValue2(sender, addr, bitFlag, bitFlag, "N.C", "N.O");
        }

        /// <summary>
        /// Time setting at 0x131 (index 105): 1 to 250 s, with raw 0 offered as unused. The
        /// following handlers up to 0x139 repeat this pattern at consecutive addresses.
        /// </summary>
        private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x131;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x132 (index 106).
        /// </summary>
        private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x132;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x133 (index 107).
        /// </summary>
        private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x133;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x134 (index 108).
        /// </summary>
        private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x134;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x135 (index 109).
        /// </summary>
        private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x135;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x136 (index 110).
        /// </summary>
        private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x136;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x137 (index 111).
        /// </summary>
        private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x137;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x138 (index 112).
        /// </summary>
        private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x138;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x139 (index 113).
        /// </summary>
        private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x139;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 0x13B (index 115): 1 to 250 s, with raw 0 offered as unused.
        /// </summary>
        private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x13B;
            double min = 1;
            double max = 250;
            string sUnit = Res2Str("sec");
            string sRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 1, sRange, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }
        #endregion 보호설정

        #region 15_STEP_운전설정
        /// <summary>
        /// Opens the 15-step window modally and shares the same model with it. The window reports
        /// which address to edit through SetBtnHandler.
        /// </summary>
        private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
        {
            if (Setup15step == null)
            {
                Setup15step = new SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);
                Setup15step.Owner = XProtocolManager.Instance().Owner;
                ushort temp_addr = 0x13D; // 첫번째 설정온도 어드레스, +2 씩 증가한 값이 다음 설정온도 어드레스
                ushort time_addr = 0x13E; // 첫번째 운전시간 어드레스, +2 씩 증가한 값이 다음 운전시간 어드레스
                // Fills each step's pair of addresses. With 15 entries, i = 0 gives 0x13D/0x13E
                // and i = 14 gives 0x159/0x15A, exactly the addresses handled by the switch in
                // btnSetup15step_Click; any address beyond these reaches its default branch.
                // setRunTimeAddr must be at least as long as setTempAddr.
                for (int i = 0; i < Setup15step.setTempAddr.Length; ++i)
                {
                    Setup15step.setTempAddr[i] = temp_addr;
                    Setup15step.setRunTimeAddr[i] = time_addr;
                    temp_addr += 2;
                    time_addr += 2;
                }
                // The type address 0x105 and the step-count address 0x13C match the first two
                // cases of btnSetup15step_Click.
                Setup15step.setTypeAddr = 0x105;
                Setup15step.setStepAddr = 0x13C;
                // The handler is attached to this new window only, which is dropped after the
                // dialog closes.
                Setup15step.SetBtnHandler += new SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);
                // ShowDialog blocks until the window closes. Clearing the field afterwards lets
                // the next click build a fresh window.
                Setup15step.ShowDialog();
                Setup15step = null;
            }
        }

        /// <summary>
        /// Maps an address reported by the 15-step window to a setup call. Unlike the page buttons,
        /// it passes a localized title instead of the sender, and for numeric entries it passes the
        /// current value from the model. Addresses not listed reach default and do nothing.
        /// </summary>
        void btnSetup15step_Click(ushort addr)
        {
            switch (addr)
            {
                case (0x105):
                    ListValueItems values = new ListValueItems();
                    values.Add(0, Res2Str("normal"));
                    values.Add(1, Res2Str("step_2"));
                    values.Add(2, Res2Str("general_operation_after_step"));
                    // Same address and labels as btnOSRunType_Click, but it passes false where the
                    // page button passes true.
                    SetupControllerListValue(Res2Str("operation_type"), controller.recent_data[addr - 200], addr, false, values);
                    break;

                case (0x13C):
                    // Number of steps in use: 1 to 15 at factor 1, with the current value taken
                    // from model.SetRunStep.
                    SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1, 15);
                    break;

                case (0x13D):
                    // Step temperatures sit at odd addresses from 0x13D to 0x159, two apart, each
                    // -90 to 50 ℃ at factor 10. Step n is at 0x13D + 2(n - 1); for example, step 8
                    // is at 0x14B.
                    SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x13F):
                    SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x141):
                    SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x143):
                    SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x145):
                    SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x147):
                    SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x149):
                    SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x14B):
                    SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x14D):
                    SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x14F):
                    SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x151):
                    SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x153):
                    SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x155):
                    SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x157):
                    SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x159):
                    SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10d, Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;

                case (0x13E):
                    // Run times sit at the even addresses from 0x13E to 0x15A, one above each
                    // step's temperature, each 0 to 999 hours at factor 1. Step n is at 0x13E +
                    // 2(n - 1); for example, step 15 is at 0x15A.
                    SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x140):
                    SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x142):
                    SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x144):
                    SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x146):
                    SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x148):
                    SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x14A):
                    SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x14C):
                    SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x14E):
                    SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x150):
                    SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x152):
                    SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x154):
                    SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x156):
                    SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x158):
                    SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                case (0x15A):
                    SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;

                default:
                    break;
            }
        }
        #endregion 15_STEP_운전설정

        #region 위험경고
        /// <summary>
        /// Address 0x171 (index 169): -1 to 50 kgf/㎠. The marker -11 at factor 10 is one raw unit
        /// below the -1.0 minimum.
        /// </summary>
        private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x171;
            double min = -1;
            double max = 50;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        /// <summary>
        /// Address 0x172 (index 170) uses the same range and the same -11 marker.
        /// </summary>
        private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x172;
            double min = -1;
            double max = 50;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        /// <summary>
        /// Address 0x173 (index 171) uses the same range and the same -11 marker.
        /// </summary>
        private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x173;
            double min = -1;
            double max = 50;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        /// <summary>
        /// Address 0x174 (index 172) uses the same range and the same -11 marker.
        /// </summary>
        private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x174;
            double min = -1;
            double max = 50;
            string sUnit = "kgf/㎠";
            string sRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, sUnit);
            SetupControllerValue_SingleMatchedValue(sender, sUnit, addr, 10, sRange, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }
        #endregion 위험경고

        #region footer
        /// <summary>
        /// Uses the same null-controller guard as the power button, since it also reads
        /// controller.recent_data.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Reads the same word 0xF3 (index 43) as the power button, cast to ushort in the same
            // way. The two constants are passed to the defrost helper together with the current
            // value.
            SetupChangeDefrostValue(0xF3, (ushort)controller.recent_data[0xF3 - 200], 0x20, 0x2000);
        }
        #endregion footer
        #endregion 이벤트
    }
}
