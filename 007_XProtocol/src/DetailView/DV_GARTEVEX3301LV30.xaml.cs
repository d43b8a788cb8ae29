/*
 * Drives the detail screen for one controller. It builds a realtime temperature plot, updates the
 * equipment animations and status text from each received data packet, and hands button clicks to
 * base-class setup helpers that write values to numbered controller addresses. Init takes the
 * model from the XAML resources and registers one line graph fed by rtgraph_col1. UpdateUI sets
 * the animations from the model, calls model.Update(data), fills the defrost runtime and AO1
 * title, and queues a graph point on the plotter's dispatcher. In every handler that reads
 * controller.recent_data, the index is the write address minus 200 (0xC8).
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;
using Util;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using System.Windows.Markup;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301LV30.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301LV30 : BaseDetailView
    {
        /// <summary>
        /// Comes from the XAML resource "model" in Init and stays null until then; UpdateUI,
        /// InitializeUI and the defrost handlers all dereference it.
        /// </summary>
        DV_GARTEVEX3301LV30Model model = null;
        /// <summary>
        /// Points for the single temperature line, oldest first with ascending Date. Only
        /// UpdateRealtimeGraphCall changes it, and it runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Does not assign controller, so UpdateUI returns early for as long as the base field
        /// stays null.
        /// </summary>
        public DV_GARTEVEX3301LV30()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Shows controllerName in the header and stores ctrl, which UpdateUI and most click
        /// handlers need.
        /// </summary>
        public DV_GARTEVEX3301LV30(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The 'as' cast yields null if the resource is missing or has another type, and later
            // model calls would then throw NullReferenceException.
            model = this.Resources["model"] as DV_GARTEVEX3301LV30Model;
            this.tFlickerRemoteStop = new DispatcherTimer();
            this.tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);

            // The one entry colours the one series; another plotted value would need its own
            // colour and its own collection.
            Color[] colors = { Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Line width is 2, and the legend text comes from the localized "temper" string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0],
                            2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection for the plotter. X is each item's Date converted through dateAxis,
        /// so points line up with the date axis labels, and Y is the Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Resets the view by resetting the model, so model must already be set by Init.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        public override void UpdateUI(byte[] data)
        {
            // A null or empty packet, or a missing controller, leaves the animations, the text and
            // the graph untouched.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // These animation states are read from the model before model.Update(data) below, so
            // they reflect the model's values from before this packet is decoded. Defrost lights
            // up if the heater, the defrost heater or the system defrost flag is set.
            if (model.OutputHeater || model.OutputDefheater || model.SystemDifrost)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if (model.OutputSV)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor and condenser are driven by the same output flag.
            if (model.OutputComp)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if (model.OutputFan)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Pipe flow shows while either the solenoid valve or the compressor is on.
            if (model.OutputSV || model.OutputComp)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // Decodes the packet into the model properties read by the text updates and the graph
            // below.
            model.Update(data);

            // Defroststep chooses which of the twelve step runtime strings to show. For example,
            // step 3 shows Defrostrunstep3time, 0 shows "Unknown", and any value outside 0–12
            // leaves the previous text in place.
            if (model.Defroststep == 0)
            {
                UpdateTextBlock(txtDefrostRuntime, "Unknown");
            }
            else if (model.Defroststep == 1)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep1time);
            }
            else if (model.Defroststep == 2)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep2time);
            }
            else if (model.Defroststep == 3)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep3time);
            }
            else if (model.Defroststep == 4)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep4time);
            }
            else if (model.Defroststep == 5)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep5time);
            }
            else if (model.Defroststep == 6)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep6time);
            }
            else if (model.Defroststep == 7)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep7time);
            }
            else if (model.Defroststep == 8)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep8time);
            }
            else if (model.Defroststep == 9)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep9time);
            }
            else if (model.Defroststep == 10)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep10time);
            }
            else if (model.Defroststep == 11)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep11time);
            }
            else if (model.Defroststep == 12)
            {
                UpdateTextBlock(txtDefrostRuntime, model.Defrostrunstep12time);
            }

            // Compares model.AO1type with the localized strings, so the model must produce the
            // same Res2Str text. "unused" shows the literal "AO1", the other matches show their
            // own text, and no match leaves the title unchanged.
            if (model.AO1type == Res2Str("unused"))
            {
                UpdateTextBlock(AO1title, "AO1");
            }
            else if (model.AO1type == Res2Str("record"))
            {
                UpdateTextBlock(AO1title, Res2Str("record"));
            }
            else if (model.AO1type == Res2Str("cooling"))
            {
                UpdateTextBlock(AO1title, Res2Str("cooling"));
            }
            else if (model.AO1type == Res2Str("heating"))
            {
                UpdateTextBlock(AO1title, Res2Str("heating"));
            }


            // Plots the temperature decoded from this packet.
            UpdateRealtimeGraph(model.CurrentTemper);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// BeginInvoke queues the call on the plotter's dispatcher and returns at once, so UpdateUI
        /// does not wait. The collection is only touched on that thread.
        /// </summary>
        private void UpdateRealtimeGraph(Double value1)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }


        // 그래프 리얼타임 갱신(그래프 쓰레드에서)
        private void UpdateRealtimeGraphCall(Double value1)
        {
            // The timestamp is taken when the queued call runs, not when the packet arrived.
            DateTime recent = DateTime.Now;
            try
            {
                // Drops points from the front while they are older than RealtimeGraphWidth
                // minutes. With a width of 10 the limit is 600 s, so a point 601 s old is removed.
                // The loop stops at the first younger point, which relies on the list being in
                // ascending time order.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    //필요 없는 시간 이전 기록을 삭제
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // 리얼타임 데이터 갱신
                if (rtgraph_col1.Count > 0)
                {
                    // If the newest stored point is not older than now, for example after the
                    // clock moved back or two calls came within one clock tick, this value is
                    // dropped so X keeps rising strictly.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (recent <= item.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = recent,
                    Rate = value1
                }
                );
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their stack trace and not rethrown, so one failed
                // update does not stop later ones.
                Logging.PrintLog("DV_GARTEVEX3301LV30::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region IButton event
        /// <summary>
        /// Passes address 0xE8, the current word from recent_data[32] (232 − 200) and bit mask
        /// 0x0001 to the base helper.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller, only an error box is shown and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(
                        Res2Str("control_invalid_controller"),
                        Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(0xE8, (ushort)controller.recent_data[32], 0x0001);
        }

        /// <summary>
        /// Uses the same address and source word as the power button, but passes bits 0x0040 and
        /// 0x0080.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(
                        Res2Str("control_invalid_controller"),
                        Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangeDefrostValue(0xE8, (ushort)controller.recent_data[32], 0x0040, 0x0080);
        }
        #endregion

        /// <summary>
        /// Scale 10 matches the one-decimal range, as the -451/-45.1 note below shows. So the ±45.0
        /// ℃ setpoint spans raw values -450 to 450.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0E9, 10, Range2Str("-45.0~45.0", "℃"), -45, 45);
        }

        private void btnSetupCoolingdev_Click(object sender, RoutedEventArgs e)
        {
            // At scale 10, 0.1–9.9 ℃ corresponds to raw 1–99.
            SetupControllerValue(sender, "℃", 0x0EA, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingdev_Click(object sender, RoutedEventArgs e)
        {
            // A value of 0 is offered as "unused". The last argument is true when recent_data[35]
            // (0x0EB − 200) is 0, meaning the controller holds that value now.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0EB, 10, Range2Str("0~9.9", "℃"), 0, 9.9, false, 0, Res2Str("unused"), (controller.recent_data[35] == 0) ? true : false);
        }
        /// <summary>
        /// List keys 0–2 are the values written, and recent_data[36] is the current one, since
        /// 0x0EC = 236.
        /// </summary>
        private void btnDefrostmethod_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("air_blow"));
            items.Add(2, Res2Str("heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[36], 0x0EC, true, items);
        }

        private void btnDefrostruntime_Click(object sender, RoutedEventArgs e)
        {
            // Whole minutes at scale 1, from 1 to 600.
            SetupControllerValue(sender, Res2Str("minute"), 0x0ED, 1, Range2Str("1~600", Res2Str("minute")), 1, 600);
        }

        private void btnDefroststoptemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0EE, 10, Range2Str("-45.0~45.0", "℃"), -45, 45);
        }

        /// <summary>
        /// Chooses between cycle and hours; the current value is read from recent_data[39] for
        /// address 0x0EF.
        /// </summary>
        private void btnConditionsdefrost_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("hours"));
            SetupControllerListValue(Res2Str("defrost_run_condition2"), controller.recent_data[39], 0x0EF, true, items);
        }

        private void btnDefrostruncycle_Click(object sender, RoutedEventArgs e)
        {
            // Whole hours from 1 to 24.
            SetupControllerValue(sender, Res2Str("hours"), 0x0F0, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnDefrostrunstep_Click(object sender, RoutedEventArgs e)
        {
            // The 1–12 range matches the twelve per-step runtime slots edited by
            // btnDefrostRuntime1_Click.
            SetupControllerValue(sender, Res2Str("step_2"), 0x0F1, 1, Range2Str("1~12", Res2Str("step_2")), 1, 12);
        }

        /// <summary>
        /// Edits only the runtime slot of the step UpdateUI is showing. The address is 0x0F2 +
        /// (step − 1), so step 1 uses 0x0F2 and step 12 uses 0x0FD. controlID is 0 in every branch,
        /// so its ×10 term adds nothing. The hour and minute come from the model's matching step
        /// fields.
        /// </summary>
        private void btnDefrostRuntime1_Click(object sender, RoutedEventArgs e)
        {
            if (model.Defroststep == 1)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F2 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}",Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep1hour, model.Defrostrunstep1min, address);
            }
            else if (model.Defroststep == 2)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F3 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}",Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep2hour, model.Defrostrunstep2min, address);
            }
            else if (model.Defroststep == 3)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F4 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep3hour, model.Defrostrunstep3min, address);
            }
            else if (model.Defroststep == 4)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F5 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep4hour, model.Defrostrunstep4min, address);
            }
            else if (model.Defroststep == 5)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F6 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep5hour, model.Defrostrunstep5min, address);
            }
            else if (model.Defroststep == 6)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F7 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep6hour, model.Defrostrunstep6min, address);
            }
            else if (model.Defroststep == 7)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F8 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep7hour, model.Defrostrunstep7min, address);
            }
            else if (model.Defroststep == 8)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0F9 + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep8hour, model.Defrostrunstep8min, address);
            }
            else if (model.Defroststep == 9)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0FA + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep9hour, model.Defrostrunstep9min, address);
            }
            else if (model.Defroststep == 10)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0FB + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep10hour, model.Defrostrunstep10min, address);
            }
            else if (model.Defroststep == 11)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0FC + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep11hour, model.Defrostrunstep11min, address);
            }
            else if (model.Defroststep == 12)
            {
                ushort controlID = (ushort)0;
                ushort address = (ushort)(0x0FD + (controlID * 10));
                SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                                model.Defrostrunstep12hour, model.Defrostrunstep12min, address);
            }
            else
            {
                // Step 0 or any value above 12 has no slot, so the user is asked to change the
                // stage instead.
                MessageBox.Show(
                    Res2Str("please_change_driving_stage"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Seconds (0) or minutes (1). This choice sets the unit of the delay settings; it is read
        /// from recent_data[56] for address 0x100.
        /// </summary>
        private void btnDefrostdelayunit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sec"));
            items.Add(1, Res2Str("minute"));
            SetupControllerListValue(Res2Str("defrost_delayunit"), controller.recent_data[56], 0x100, true, items);
        }

        private void btnDefrostairdelay_Click(object sender, RoutedEventArgs e)
        {
            // 0–600 s at scale 1, with 0 shown as "unused". recent_data[54] matches address 0x0FE.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0FE, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, Res2Str("unused"), (controller.recent_data[54] == 0) ? true : false);
        }

        private void btnDefrostcoolingdelay_Click(object sender, RoutedEventArgs e)
        {
            // Same 0–600 s and 0-as-"unused" rule as the air delay, checked against
            // recent_data[55] for 0x0FF.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0FF, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, Res2Str("unused"), (controller.recent_data[55] == 0) ? true : false);
        }

        private void btnPowerfailure_Click(object sender, RoutedEventArgs e)
        {
            // Address 0x102 skips 0x101, and the current value is read from recent_data[58] to
            // match.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x102, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, Res2Str("unused"), (controller.recent_data[58] == 0) ? true : false);
        }

        private void btnStopblowing_Click(object sender, RoutedEventArgs e)
        {
            // 0–600 s with 0 as "unused", read from recent_data[59].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x103, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, Res2Str("unused"), (controller.recent_data[59] == 0) ? true : false);
        }

        private void btnPompdown_Click(object sender, RoutedEventArgs e)
        {
            // Same range as the other delays, but the 0 value is labelled "LP" instead of
            // "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x104, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, "LP", (controller.recent_data[60] == 0) ? true : false);
        }

        private void btnBlowingmethod_Click(object sender, RoutedEventArgs e)
        {
            // Key 0 means always and key 1 means interlock; the current value is recent_data[61]
            // for 0x105.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("always"));
            items.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[61], 0x0105, true, items);
        }

        private void btnLowtempalarm_Click(object sender, RoutedEventArgs e)
        {
            // -451 (that is, -45.1 ℃ at scale 10) sits one step below the usable range and means
            // "unused". It is why the range starts at -45.1. The current value comes from
            // recent_data[63].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x107, 10, Range2Str("-45.1~45.0", "℃"), -45.1, 45, false, -451, Res2Str("unused"), (double)controller.recent_data[63] == -451);
        }

        private void btnHightempalarm_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same -451 "unused" convention as the low alarm, checked against
            // recent_data[64].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x108, 10, Range2Str("-45.1~45.0", "℃"), -45.1, 45, false, -451, Res2Str("unused"), (double)controller.recent_data[64] == -451);
        }

        private void btnAIUsed_Click(object sender, RoutedEventArgs e)
        {
            // One bit (0x0001) of register 0x110, passed as both mask arguments, with used/unused
            // as the two labels.
            ushort addr = 0x110;
            ushort ushb1 = 0x0001;
            SettingBitValue3(sender, addr, ushb1, ushb1, Res2Str("used"), Res2Str("unused"));
        }

        private void btnAI1cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset of ±9.9 ℃ at scale 10, so raw -99 to 99.
            SetupControllerValue(sender, "℃", 0x111, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// The four labels are the same strings UpdateUI compares model.AO1type against to choose
        /// the AO1 title.
        /// </summary>
        private void btnAO1type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("record"));
            items.Add(2, Res2Str("cooling"));
            items.Add(3, Res2Str("heating"));
            SetupControllerListValue(Res2Str("ao1_type"), controller.recent_data[74], 0x112, true, items);
        }

        private void btnAO1cal_Click(object sender, RoutedEventArgs e)
        {
            // Whole-percent offset between -10 and 10 at scale 1.
            SetupControllerValue(sender, "%", 0x113, 1, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btnAO1direction_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0x0001 of 0x114 switches between reverse and direct.
            ushort addr = 0x114;
            ushort ushb1 = 0x0001;
            SettingBitValue3(sender, addr, ushb1, ushb1, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnAO1deceleration_Click(object sender, RoutedEventArgs e)
        {
            // At scale 10, 0.1–20.0 s corresponds to raw 1–200.
            SetupControllerValue(sender, Res2Str("sec"), 0x115, 10, Range2Str("0.1~20.0", Res2Str("sec")), 0.1, 20);
        }

        /// <summary>
        /// Low and high limits are each checked only against 0–100; this handler does not compare
        /// one with the other.
        /// </summary>
        private void btnAO1low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x116, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO1high_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x117, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnLowrecordtemp_Click(object sender, RoutedEventArgs e)
        {
            // The record range of ±50.0 ℃ is wider than the ±45.0 ℃ setpoint range.
            SetupControllerValue(sender, "℃", 0x109, 10, Range2Str("-50.0~50.0", "℃"), -50, 50);
        }

        private void btnHighrecordtemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x10A, 10, Range2Str("-50.0~50.0", "℃"), -50, 50);
        }

        private void btnrecordtempcal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x10B, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Register 0x10C holds three input polarities: fan 0x0001, LP 0x0002 and compressor
        /// 0x0004. Each of these handlers edits only its own bit.
        /// </summary>
        private void btnDIFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x10C;
            ushort ushb1 = 0x0001;
            SettingBitValue3(sender, addr, ushb1, ushb1, "N.C", "N.O");
        }

        private void btnDILp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x10C;
            ushort ushb1 = 0x0002;
            SettingBitValue3(sender, addr, ushb1, ushb1, "N.C", "N.O");
        }

        private void btnDIComp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x10C;
            ushort ushb1 = 0x0004;
            SettingBitValue3(sender, addr, ushb1, ushb1, "N.C", "N.O");
        }

        private void btnDI1Detectiontime_Click(object sender, RoutedEventArgs e)
        {
            // Detection times for inputs 1–3 use addresses 0x10D–0x10F and current values
            // recent_data[69]–[71], with 0 as "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x10D, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, Res2Str("unused"), (controller.recent_data[69] == 0) ? true : false);
        }

        private void btnDI2Detectiontime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x10E, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, Res2Str("unused"), (controller.recent_data[70] == 0) ? true : false);
        }

        private void btnDI3Detectiontime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x10F, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, false, 0, Res2Str("unused"), (controller.recent_data[71] == 0) ? true : false);
        }
    }
}
