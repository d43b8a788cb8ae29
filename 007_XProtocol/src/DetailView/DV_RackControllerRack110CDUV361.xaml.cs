/*
 * Shows a WPF detail view for one rack controller. The constructor pulls a model from the XAML
 * resources and sets up two chart lines. Each incoming byte frame goes through UpdateUI into the
 * model, whose output flags drive the pipe, compressor and fan animations, and whose LP and HP
 * values are plotted on a rolling realtime chart on the plotter's dispatcher. The setup button
 * handlers send the controller a register address, unit, range text and bounds, or a list of
 * choices. Wherever a handler reads the current value, it uses controller.recent_data at the
 * address minus 200 (for example, 204 reads index 4 and 248 reads index 48).
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol;
using XProtocol.DetailView.Models;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RackControllerRack110CDUV361.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RackControllerRack110CDUV361 : BaseDetailView
    {
        /// <summary>
        /// Taken from the "model" resource in Init, so it is null until Init has run; UpdateUI and
        /// InitializeUI both depend on it.
        /// </summary>
        DV_RackControllerRack110CDUV361Model model;

        public DV_RackControllerRack110CDUV361()
        {
            InitializeComponent();
            Init();

        }

        public DV_RackControllerRack110CDUV361(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Init reads controller.Name, so controller must be assigned before Init is called.
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_RackControllerRack110CDUV361Model;
            model.ControllerName = controller.Name;
            
            // Index 0 colours the LP line and index 1 the HP line in the two AddLineGraph calls
            // below.
            Color[] colors =
            {
                Color.FromRgb(255, 161, 000), //orange
                Color.FromRgb(075, 250, 006), //light green
            };

            // Both collections stay empty until the first frame arrives; only
            // UpdateRealtimeGraphCall adds or removes points.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1),
                colors[0], 2, Res2Str("lp"));

            realtimePlotter.AddLineGraph(
                    CreateRealtimeGraphDataSource(rtgraph_col2),
                    colors[1], 2, Res2Str("hp"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection as a chart source: X is the item's Date converted through dateAxis,
        /// so points line up on the time axis, and Y is the Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // The accumulator, oil separator and receiver pipes are shared, so they animate
            // whenever at least one of the four compressors is on.
            bool isCompressorRunning = model.Output_Comp1 || model.Output_Comp2 || model.Output_Comp3 || model.Output_Comp4;

            UpdateAnimation(ani, "AccumInPipe", isCompressorRunning);
            UpdateAnimation(ani, "AccumOutPipe", isCompressorRunning);
            UpdateAnimation(ani, "OilSepInPipe", isCompressorRunning);
            UpdateAnimation(ani, "OilSepOutPipe", isCompressorRunning);
            UpdateAnimation(ani, "RecvInPipe", isCompressorRunning);
            UpdateAnimation(ani, "RecvOutPipe", isCompressorRunning);

            // Comp

            UpdateAnimation(ani, "Comp1InPipe", model.Output_Comp1);
            UpdateAnimation(ani, "Comp1OutPipe", model.Output_Comp1);
            UpdateAnimation(ani, "Comp1", model.Output_Comp1);

            UpdateAnimation(ani, "Comp2InPipe", model.Output_Comp2);
            UpdateAnimation(ani, "Comp2OutPipe", model.Output_Comp2);
            UpdateAnimation(ani, "Comp2", model.Output_Comp2);

            UpdateAnimation(ani, "Comp3InPipe", model.Output_Comp3);
            UpdateAnimation(ani, "Comp3OutPipe", model.Output_Comp3);
            UpdateAnimation(ani, "Comp3", model.Output_Comp3);

            UpdateAnimation(ani, "Comp4InPipe", model.Output_Comp4);
            UpdateAnimation(ani, "Comp4OutPipe", model.Output_Comp4);
            UpdateAnimation(ani, "Comp4", model.Output_Comp4);

            //Fan
            UpdateAnimation(ani, "Fan1", model.Output_Injection);
            // The Fan1 animation follows Output_Injection, and Fan2 to Fan4 follow Output_Fan1 to
            // Output_Fan3.
            UpdateAnimation(ani, "Fan2", model.Output_Fan1);
            UpdateAnimation(ani, "Fan3", model.Output_Fan2);
            UpdateAnimation(ani, "Fan4", model.Output_Fan3);

            // Plotting happens after the model update, so the graph gets the LP and HP values
            // decoded from this same frame.
            UpdateRealtimeGraph(model.LP, model.HP);
        }

        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke queues the change on the plotter's UI thread without waiting, because
            // the bound collections must only change on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Trims expired points from the front of both series, then appends one point to each with
        /// the same timestamp so the two series stay index-aligned.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime now = DateTime.Now;
            
            try
            {
                // Points are appended in time order, so the oldest is at index 0 and trimming can
                // stop at the first point still inside the window. For example, a
                // RealtimeGraphWidth of 5 gives a 300-second window, and a point 301 s old is
                // removed.
                while (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }



                while (rtgraph_col2.Count > 0)
                {
                    var item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                {
                    // If the clock has not moved past the last point in series 1 (same timestamp
                    // or a clock set back), neither value is added. Only series 1 is checked
                    // because both series are always appended together.
                    if(rtgraph_col1.Count > 0)
                    {
                        var item = rtgraph_col1[rtgraph_col1.Count - 1];
                        if (now <= item.Date)
                            return;
                    }
                    

                    var newitem = new RealtimeGraphItem() { Date = now, Rate = value1 };
                    rtgraph_col1.Add(newitem);

                    newitem = new RealtimeGraphItem() { Date = now, Rate = value2 };
                    rtgraph_col2.Add(newitem);
                }
            }
            catch (Exception e)
            {
                // Any exception from the collection updates is only logged, so one failed plot
                // does not stop later frames.
                Util.Logging.PrintLog("DV_RackControllerRack110CDUV361::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        #region Setup Functions
        private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)
        {
            // Low pressure setpoint in bar, limited to -1 to 10, at address 200.
            SetupControllerValue(sender, "bar", 200, 10, Range2Str("-1~10", "bar"), -1, 10);
        }

        private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 201, 10, Range2Str("10~35", "bar"), 10, 35);
        }

        private void btnSetupLowPressureToleranceIn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 202, 10, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
        }

        private void btnSetupLowPressureToleranceOut_Click(object sender, RoutedEventArgs e)
        {
            // This tolerance is the downward one, so its range ends at 0 instead of starting at
            // 0.1.
            SetupControllerValue(sender, "bar", 247, 10, Range2Str("-9.9~0", "bar"), -9.9, 0.0);
        } 

        private void btnSetupHiPressureTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 203, 10, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            // The numeric keys 0 to 4 are the values written to address 204, and the current value
            // is preselected from recent_data[4].
            var ListItems = new SetupWindows.ListValueItems();
            ListItems.Add(0, Res2Str("unused"));
            ListItems.Add(1, Res2Str("step1"));
            ListItems.Add(2, Res2Str("step2"));
            ListItems.Add(3, Res2Str("step3"));
            ListItems.Add(4, Res2Str("step4"));

            SetupControllerListValue(
                Res2Str("comp_step"),
                controller.recent_data[4],
                204, true, 
                ListItems);
        }

        private void btnSetupFanStep_Click(object sender, RoutedEventArgs e)
        {
            var ListItems = new SetupWindows.ListValueItems();
            ListItems.Add(0, Res2Str("unused"));
            ListItems.Add(1, Res2Str("step1"));
            ListItems.Add(2, Res2Str("step2"));
            // Step 3 is offered only when the condenser control text shown by the model equals the
            // localized "fan" string; in the other modes the list stops at step 2.
            if (model.Param_CondensorControl.Equals(Res2Str("fan")))
                ListItems.Add(3, Res2Str("step3"));

            SetupControllerListValue(Res2Str("fan_step"),
                controller.recent_data[5],
                205, true,
                ListItems);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 206, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 207, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupMaxLP_Click(object sender, RoutedEventArgs e)
        {
            // The allowed range depends on the selected pressure type. ONE_9 uses -1 to 10 with
            // 101 as the value meaning "unused"; the other type uses -1 to 50 with 501. The last
            // argument tells the dialog whether the current value already equals that "unused"
            // value.
            if(model.Param_Pressure == DV_RackControllerRack110CDUV361Model.PRESSURE_TYPE.ONE_9)
                SetupControllerValue_SingleMatchedValue(sender, "bar", 208, 10, Range2Str("-1.0~10.0", "bar"), -1, 10, true, 101, Res2Str("unused"), controller.recent_data[8] == 101);
            else
                SetupControllerValue_SingleMatchedValue(sender, "bar", 208, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, 501, Res2Str("unused"), controller.recent_data[8] == 501);

        }        

        private void btnSetupMinLP_Click(object sender, RoutedEventArgs e)
        {
            // The minimum limits use -11 as their "unused" value, while the maximum limits use 501
            // (or 101).
            SetupControllerValue_SingleMatchedValue(sender, "bar", 209, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[9] == -11);
        }

        private void btnSetupMaxHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 210, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, 501, Res2Str("unused"), controller.recent_data[10] == 501);
        }

        private void btnSetupMinHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 211, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[11] == -11);
        }

        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 212, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHiPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 213, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupCompOnDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 214, 1, Range2Str("0~300", Res2Str("sec")), 0, 300);
        }

        private void btnSetupCompOffDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 215, 1, Range2Str("0~300", Res2Str("sec")), 0, 300);
        }

        private void btnSetupFanOnDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 216, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 217, 1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        /// <summary>
        /// Flips a single bit of a status word. It refuses while the controller is running, tests
        /// the bit chosen by mask in recent_data[recent_value_index], asks for confirmation naming
        /// the state it would switch to, and on Yes writes the inverted bit through
        /// SetupBitControl.
        /// </summary>
        private void ChangeSwitchingItem(string name, UInt16 address, int recent_value_index, UInt16 mask, string strOn, string strOff)
        {
            if(controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // For example, if the word at index 18 is 3, both bit 1 and bit 2 are set, so either
            // switching button offers to change its item to its "off" text.
            UInt16 val = (UInt16)controller.recent_data[recent_value_index];
            string str = string.Empty;
            bool onoff = (val & mask) > 0;
            // The prompt names the target state, which is the opposite of the current bit.
            if (onoff) // if on
                str = string.Format(Res2Str("try_change_value_formatted"), name, strOff);
            else
                str = string.Format(Res2Str("try_change_value_formatted"), name, strOn);

            if (MessageBox.Show(str, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                SetupBitControl(name, address, mask, !onoff, strOn, strOff, true);
            }
        }

        private void btnSetupFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            //0 : Unused 1: Used
            ChangeSwitchingItem(Res2Str("fan_switching"), 218, 18, 1, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
             //RunTime Or Sequential        ( 0 : Sequential, 1 : RunTime)
            ChangeSwitchingItem(Res2Str("comp_switching"), 218, 18, 2, Res2Str("runtime"), Res2Str("sequencial"));
        }

        private void btnSetupOilCollect_Click(object sender, RoutedEventArgs e)
        {
            //0 : Unused 1: Used
            var ListItems = new SetupWindows.ListValueItems();
            ListItems.Add(0, Res2Str("unused"));
            ListItems.Add(1, Res2Str("used"));

            // A two-entry list in which 0 is unused and 1 is used, written to address 219 and
            // preselected from recent_data[19].
            SetupControllerListValue(Res2Str("oil_recovery"), controller.recent_data[19], 219, true, ListItems);
        }

        private void btnSetupOilCollectCompON_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("minute"), 220, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupOilCollectCompOFF_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 221, 1, Range2Str("1~360", Res2Str("sec")), 1, 360);
        }

        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // The null check comes first because the call below reads controller.recent_data.
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Sends a power change to address 222, passing the current value from recent_data[22]
            // so the change is based on the present run state.
            SetupChangePowerValue(222, (UInt16)controller.recent_data[22], 1);
        }

        #endregion

        #region Read1 Features

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            // The injection setpoint uses 0 as its "unused" value, outside the normal 1 to 150 ℃
            // range, so the dialog can offer it separately.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 248, 1, Range2Str("1~150", "℃"), 1, 150, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 249, 1, Range2Str("1~9", "℃"), 1, 9);
        }

        private void btnSetupDischargeGasCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 250, 1, Range2Str("-20~20", "℃"), -20, 20);
        }

        private void btnSetupPressureSelection_Click(object sender, RoutedEventArgs e)
        {
            var ListItems = new SetupWindows.ListValueItems();
            // Key 0 selects the -1 to 9 bar range and key 1 the -1 to 50 bar range; the setting
            // lives at address 246, shown from recent_data[46].
            ListItems.Add(0, "-1~9bar");
            ListItems.Add(1, "-1~50bar");

            SetupControllerListValue(sender, controller.recent_data[46], 246, true, ListItems);
        }

        private void btnSetupCondensorControl_Click(object sender, RoutedEventArgs e)
        {
            var ListItems = new SetupWindows.ListValueItems();
            // Condenser control mode: 0 is fan only, 1 is fan plus AO, and 2 is AO only. The mode
            // is written to address 243 and read from recent_data[43].
            ListItems.Add(0, Res2Str("fan"));
            ListItems.Add(1, Res2Str("fan_n_ao"));
            ListItems.Add(2, "AO");

            SetupControllerListValue(sender, controller.recent_data[43], 243, true, ListItems);
        }

        private void btnSetupAOLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The AO lower limit is a percentage between 0 and 100, written to address 244.
            string strunit = "%";
            string validvalue = Range2Str("0~100", strunit);

            ParameterSetupControllerValue(sender, strunit, 244, 1, validvalue, 0, 100);
        }
        #endregion

        /// <summary>
        /// Resets the model and stops every animation in ani, so the view shows an idle state
        /// before the next frame arrives.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

            RunAnimation(ani, false);
        }
    }
}
