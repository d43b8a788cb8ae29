/*
 * Shows one rack controller's live state and lets the user change its settings. Each data frame
 * passed to UpdateUI is decoded by the model, which then drives the pipe, compressor and fan
 * animations and adds one low/high pressure sample to two series on a time-axis plotter. The click
 * handlers send setup writes through base-class helpers, each with a write address, a unit, a
 * range and often the current value from controller.recent_data. In the handlers that read
 * recent_data, the index is the write address minus 200 (for example 204 reads recent_data[4]).
 * Init must run after the controller is assigned, because it reads the controller's name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using Util;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_RackControllerRack110CDUV364.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_RackControllerRack110CDUV364 : BaseDetailView
	{
        /// <summary>
        /// View model taken from the XAML resources in Init; UpdateUI fills it from each frame, and
        /// the pressure range and fan-step handlers read its parameters.
        /// </summary>
        DV_RackControllerRack110CDUV361Model model;

		/// <summary>
		/// Low-pressure samples in time order, oldest first; the trimming in
		/// UpdateRealtimeGraphCall depends on this order.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		/// <summary>
		/// High-pressure samples, appended together with rtgraph_col1 so both series keep the same
		/// timestamps.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col2;

		public DV_RackControllerRack110CDUV364()
		{
			InitializeComponent();
			Init();
		}

		public DV_RackControllerRack110CDUV364(Controller ctrl, string controllerName)
		{
			InitializeComponent();
			controller = ctrl;
			Init();
		}

		private void Init()
		{
            // The model instance is declared in the XAML resources, so the view binds to the same
            // object this code updates.
            model = this.Resources["model"] as DV_RackControllerRack110CDUV361Model;
            model.ControllerName = controller.Name;

            Color[] colors = new Color[] { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 06) };

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

			// Both series are added as live line graphs; adding items to the collections later is
			// what draws new points.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2.0, Res2Str("lp"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2.0, Res2Str("hp"));

			realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
		}

		/// <summary>
		/// Wraps a collection as a plotter source: X is the sample time converted by dateAxis, Y is
		/// the Rate value.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
			graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			graph.SetYMapping(ci => ci.Rate);
			return graph;
		}

		#region PanelUI-Data Set
		public override void UpdateUI(byte[] data)
		{
			// The model decodes the frame first, because every animation flag and both pressures
			// below are read from it.
			model.Update(data);

            // The shared accumulator, oil separator and receiver pipes animate while any one of
            // the four compressors is on.
            var condensorflow = model.Output_Comp1 || model.Output_Comp2 || model.Output_Comp3 || model.Output_Comp4;
            UpdateAnimation(ani, "AccumInPipe", condensorflow);
            UpdateAnimation(ani, "AccumOutPipe", condensorflow);
            UpdateAnimation(ani, "OilSepInPipe", condensorflow);
            UpdateAnimation(ani, "OilSepOutPipe", condensorflow);
            UpdateAnimation(ani, "RecvInPipe", condensorflow);
            UpdateAnimation(ani, "RecvOutPipe", condensorflow);
            
            // Each compressor's own pipes and body follow only that compressor's output flag.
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
            // The four fan animations take Output_Injection, Output_Fan1, Output_Fan2 and
            // Output_Fan3, in that order.
            UpdateAnimation(ani, "Fan1", model.Output_Injection);
            UpdateAnimation(ani, "Fan2", model.Output_Fan1);
            UpdateAnimation(ani, "Fan3", model.Output_Fan2);
            UpdateAnimation(ani, "Fan4", model.Output_Fan3);

            UpdateRealtimeGraph(model.LP, model.HP);
        }

        /// <summary>
        /// Resets the model and stops all animations, leaving the view idle until the next
        /// UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            RunAnimation(ani, false);
        }

        #endregion

        #region RealtimeGraph

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

		/// <summary>
		/// The sample is queued to the plotter's dispatcher with BeginInvoke, so the bound
		/// collections change only on that thread and this call returns without waiting.
		/// </summary>
		private void UpdateRealtimeGraph(double value1, double value2)
		{
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
		}

        static Func<RealtimeGraphItem, double> adu = ci => ci.Rate;

        /// <summary>
        /// Runs on the dispatcher thread. It trims samples older than the graph width, then appends
        /// one timestamped sample to each series.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime apply_time = DateTime.Now;
            try
            {
                // Removes from the front until the oldest sample is inside the window.
                // RealtimeGraphWidth is multiplied by 60, so a width of 5 keeps samples up to 300
                // seconds old. The loop stops at the first sample still inside the window.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    TimeSpan time = DateTime.Now - item.Date;
                    if (time.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    TimeSpan time = DateTime.Now - item.Date;
                    if (time.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                // Skips the sample when the clock has not moved past the newest stored time. This
                // stops duplicate or backward X values. Only col1 is checked because both series
                // are appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (apply_time <= item.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = apply_time, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = apply_time, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Failures are only logged, so one bad update does not break later ones.
                Logging.PrintLog("DV_RackControllerRack110CDUV361::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        #region UISetup

        /// <summary>
        /// Bar settings pass 10 as the fourth argument and whole-second settings pass 1. The last
        /// two numbers are the allowed minimum and maximum.
        /// </summary>
        private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)
		{
            SetupControllerValue(sender, "bar", 200,
                10, Range2Str("-1~10", "bar"), -1, 10);
        }

		private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)
		{
            SetupControllerValue(sender, "bar", 201,
                10, Range2Str("10~35", "bar"), 10.0, 35.0);
        }

		private void btnSetupLowPressureToleranceIn_Click(object sender, RoutedEventArgs e)
		{
            SetupControllerValue(sender, "bar", 202,
                10, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
        }

		/// <summary>
		/// Unlike the tolerance at 202, this tolerance is zero or negative, from -9.9 to 0 bar.
		/// </summary>
		private void btnSetupLowPressureToleranceOut_Click(object sender, RoutedEventArgs e)
		{
            SetupControllerValue(sender, "bar", 247,
                10, Range2Str("-9.9~0", "bar"), -9.9, 0);
        }

		private void btnSetupHiPressureTolerance_Click(object sender, RoutedEventArgs e)
		{
            SetupControllerValue(sender, "bar", 203,
                10, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
        }
        
        /// <summary>
        /// The numbers 0–4 are the values written to address 204; the current value comes from
        /// recent_data[4].
        /// </summary>
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));

            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[4], 204,
                true, items);
        }

		private void btnSetupFanStep_Click(object sender, RoutedEventArgs e)
		{
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            // A third fan step is offered only when the condenser control parameter is the
            // localized "fan" text.
            if (model.Param_CondensorControl.Equals(Res2Str("fan"))) items.Add(3, Res2Str("step3"));

            SetupControllerListValue(Res2Str("fan_step"), controller.recent_data[5], 205,
                true, items);
        }

		private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
			ParameterSetupControllerValue(sender, Res2Str("sec"), 206,
                1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
			ParameterSetupControllerValue(sender, Res2Str("sec"), 207,
                1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        private void btnSetupMaxLP_Click(object sender, RoutedEventArgs e)
        {
            // The range depends on the pressure type. For ONE_9 the limit is -1 to 10 bar and 101
            // means "unused"; otherwise it is -1 to 50 bar and 501 means "unused". The last
            // argument is true when the current raw value already equals that marker.
            if (model.Param_Pressure == DV_RackControllerRack110CDUV361Model.PRESSURE_TYPE.ONE_9)
                SetupControllerValue_SingleMatchedValue(sender, "bar", 208,
                    10, Range2Str("-1.0~10.0", "bar"), -1, 10, true, 101, Res2Str("unused"), controller.recent_data[8] == 101);
            else
                SetupControllerValue_SingleMatchedValue(sender, "bar", 208,
                    10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, 501, Res2Str("unused"), controller.recent_data[8] == 501);
        }

        private void btnSetupMinLP_Click(object sender, RoutedEventArgs e)
        {
            // The minimum limits use -11 as their "unused" marker, and the maximum limits use 101
            // or 501.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 209,
                10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[9] == -11);
        }

        private void btnSetupMaxHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 210,
                10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, 501, Res2Str("unused"), controller.recent_data[10] == 501);
        }

        private void btnSetupMinHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 211,
                10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[11] == -11);
        }

		private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 212,
                10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHiPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 213,
                10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

		private void btnSetupCompOnDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"), 214,
                1, Range2Str("0~300", Res2Str("sec")), 0, 300);
        }

		private void btnSetupFanOnDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"), 216,
                1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

		private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"), 217,
                1, Range2Str("0~100", Res2Str("sec")), 0, 100);
        }

        /// <summary>
        /// Toggles one bit of a packed settings word. It refuses while the controller is running,
        /// reads the word at recent_value_index, and asks the user to confirm switching to the
        /// opposite state. On Yes it writes the inverted bit. Example: if recent_data[18] is 3,
        /// both bits 0x01 and 0x02 are set, so the prompt offers the strOff labels.
        /// </summary>
        private void ChangeSwitchingItem(string name, ushort address, int recent_value_index, ushort mask, string strOn, string strOff)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort recent_data = (ushort)controller.recent_data[recent_value_index];
            string str = string.Empty;
            // Any set bit under the mask counts as on, whatever the mask's value.
            bool isON = (recent_data & mask) > 0;
            if (isON) str = string.Format(Res2Str("try_change_value_formatted"), name, strOff);
            else str = string.Format(Res2Str("try_change_value_formatted"), name, strOn);

            if (MessageBox.Show(str, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                SetupBitControl(name, address, mask, !isON, strOn, strOff, true);
            }
        }

        private void btnSetupFanSwitching_Click(object sender, RoutedEventArgs e)
        {
			// Fan switching and compressor switching share address 218 and recent_data[18]; fan
			// uses bit 0x01 and compressor uses bit 0x02.
			ChangeSwitchingItem(Res2Str("fan_switching"), 218,
                18, 0x01, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            ChangeSwitchingItem(Res2Str("comp_switching"), 218,
                18, 2, Res2Str("runtime"), Res2Str("sequencial"));
		}

		private void btnSetupOilCollect_Click(object sender, RoutedEventArgs e)
		{
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Oil recovery is a plain on/off list: 0 is unused and 1 is used.
            SetupControllerListValue(Res2Str("oil_recovery"), controller.recent_data[19], 219,
                true, items);
        }

		private void btnSetupOilCollectCompON_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, Res2Str("minute"), 220,
                1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

		private void btnSetupOilCollectCompOFF_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, Res2Str("sec"), 221,
                1, Range2Str("1~360", Res2Str("sec")), 1, 360);
        }

		private void btnRun_Click(object sender, RoutedEventArgs e)
        {
			// Stops before recent_data is read, because that read needs a controller.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
            }

			// Passes the current power word from recent_data[22] with the value 1 to the
			// base-class power helper for address 222.
			SetupChangePowerValue(222,
                (ushort)controller.recent_data[22], 1);
        }

        #endregion

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            // A value of 0 marks injection as unused. Otherwise the temperature must be 1 to 150
            // ℃.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 248,
                1, Range2Str("1~150", "℃"), 1, 150, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 249,
                1, Range2Str("1~9", "℃"), 1, 9);
        }

		private void btnSetupDischargeGasCorrection_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 250,
                1, Range2Str("-20~20", "℃"), -20, 20);
        }

        private void btnSetupPressureSelection_Click(object sender, RoutedEventArgs e)
        {
            // The two entries show the pressure ranges as written text. The stored value is read
            // back by the model as Param_Pressure, which decides the range used by
            // btnSetupMaxLP_Click.
            ListValueItems items = new ListValueItems();
            items.Add(0, "-1~9bar");
            items.Add(1, "-1~50bar");
            
            SetupControllerListValue(sender, controller.recent_data[46], 246,
                true, items);
        }

        private void btnSetupCondensorControl_Click(object sender, RoutedEventArgs e)
        {
            // Values 0, 1 and 2 select fan, fan plus AO, or AO only. The fan-step list reads this
            // setting, through the model, to decide whether step 3 is offered.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("fan"));
            items.Add(1, Res2Str("fan_n_ao"));
            items.Add(2, "AO");

            SetupControllerListValue(sender, controller.recent_data[43], 243,
                true, items);
        }

        private void btnSetupAOLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The AO lower limit is a whole percentage from 0 to 100.
            string unit = "%";
            string range = Range2Str("0~100", unit);
            ParameterSetupControllerValue(sender, unit, 244,
                1, range, 0, 100);
        }
	}
}
