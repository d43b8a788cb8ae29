/*
 * Shows one controller's live state and lets the user change its settings. UpdateUI passes each
 * received byte packet to the model taken from the view's resources, then posts the model's
 * control, evaporator and cascade temperatures to a time-based line chart whose three point lists
 * are trimmed to a sliding window. Each click handler pairs a controller address with its range,
 * unit and value list and hands them to setup helpers inherited from BaseDetailView, reading the
 * current stored value from controller.recent_data at index address minus 200. A modal 15-step
 * window receives per-step addresses and calls back into btnSetup15step_Click to edit those
 * values.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView {
	public partial class DV_BRCOILTYPEDDC470V202 : BaseDetailView {
		#region Setup Window
		/// <summary>
		/// Holds the 15-step window while its modal dialog is open. A non-null value means a dialog
		/// is already showing, and the field goes back to null once ShowDialog returns.
		/// </summary>
		SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;
		#endregion Setup Window
		//실시간 트랜드 관련 정보
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		/// <summary>
		/// There is one list per line graph: col1 holds control temperature, col2 evaporator
		/// temperature and col3 cascade temperature. Col1 and col2 always gain a point together,
		/// while col3 gains one only when the evaporator flag is set, so col3 can hold fewer
		/// points.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		/// <summary>
		/// Line colours use the same index as the lists: entry 0 for col1, 1 for col2 and 2 for
		/// col3. Init fills them in.
		/// </summary>
		private Color[] rt_colors = null;

		/// <summary>
		/// This model is fetched from the view's resources under the key "model". UpdateUI,
		/// InitializeUI, the 15-step window and its callback all use this one instance.
		/// </summary>
		private XProtocol.DetailView.Models.DV_BRCOILTYPEDDC470V202Model model;
		/// <summary>
		/// This constructor builds the chart before the model is fetched, which works because Init
		/// does not use the model. It assigns no controller.
		/// </summary>
		public DV_BRCOILTYPEDDC470V202() {
			InitializeComponent();
            Init();
			model = this.Resources["model"] as XProtocol.DetailView.Models.DV_BRCOILTYPEDDC470V202Model;
        }
		/// <summary>
		/// Shows the controller name, stores the controller whose recent_data the handlers read,
		/// fetches the model and then builds the chart.
		/// </summary>
		public DV_BRCOILTYPEDDC470V202(Common.Controller ctrl, string controllerName) {
			InitializeComponent();
			UpdateTextBlock(txtDetailController, controllerName);
			this.controller = ctrl;
			model = this.Resources["model"] as XProtocol.DetailView.Models.DV_BRCOILTYPEDDC470V202Model;
			Init();
		}

		/// <summary>
		/// Creates the three empty point lists and adds one line graph per list to realtimePlotter,
		/// each with thickness 2 and a localised legend label. The lists are filled only by
		/// UpdateRealtimeGraphCall.
		/// </summary>
		private void Init()
		{
            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(75, 95, 95);
            rt_colors[2] = Color.FromRgb(42, 0, 255);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // List n is paired with colour n and its legend label here, so adding or reordering a
            // series means changing the list, the colour and the label together.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("current_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("evaporator_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("cascade_temp"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point list as a chart data source. X is the item's Date converted to a double by
        /// dateAxis, so the horizontal axis reads as time, and Y is the item's Rate. The list
        /// passed in is the same instance that UpdateRealtimeGraphCall later appends to and trims.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            eds.SetYMapping(ci => ci.Rate);

            return eds;
        }

        /// <summary>
        /// Handles each received packet. Null or zero-length data is ignored; otherwise the model
        /// parses the packet and the chart receives the model's current temperatures.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // The model must be updated first, because the four values passed on below are read
            // from its properties after this packet has been parsed.
            model.Update(data);

            // SensorUseEvaporator decides whether the cascade series gets a point on this call.
            this.UpdateRealtimeGraph(model.CurControlTemp,
                                     model.CurEvaporatorTemp,
                                     model.CurCascadeTemp,
                                     model.SensorUseEvaporator);
        }

        //Realtime Graph UI Update 함수
        private void UpdateRealtimeGraph(double value1, double value2, double value3, bool bEvaporator)
        {
            // BeginInvoke queues UpdateRealtimeGraphCall on the plotter's dispatcher and returns
            // at once. The lists the chart reads are therefore changed only on that dispatcher's
            // thread, whatever thread called UpdateUI.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, bEvaporator);
        }

        /// <summary>
        /// Its signature matches UpdateRealtimeGraphCall so the four values can be passed through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, bool bEvaporator);

        /// <summary>
        /// Runs on the dispatcher thread. It first drops points older than the chart window, then
        /// appends one point per series stamped with the current time. Any exception is logged with
        /// its stack trace and swallowed, so a failed update loses only that sample.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, bool bEvaporator)
		{
			// One timestamp is taken for the whole call, so every point added here has the same
			// Date and the points line up on the X axis.
			DateTime d = DateTime.Now;

			try
			{
                // Trims from the front while the oldest col1 point is older than
                // RealtimeGraphWidth minutes. For example, with a width of 10 the limit is 600
                // seconds: a point from 601 seconds ago is removed, and one from 599 seconds ago
                // stops the loop. Only col1's age is checked, and each pass removes the first
                // point of every list that still has one.
                while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						RealtimeGraphItem r = rtgraph_col1[0];
						// DateTime.Now is read afresh here rather than using d, so each check
						// measures age at the moment it runs.
						if ((DateTime.Now - r.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						{
							if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
								rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
						}
						else
							break;
					}
					else
						break;
				}

				// Skips the sample if the clock has not moved past the newest col1 point, for
				// example two calls in the same clock tick or a clock set backwards. This keeps
				// col1's dates strictly increasing.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem r = rtgraph_col1[rtgraph_col1.Count - 1];
					if (d <= r.Date)
						return;
				}

				// Col1 and col2 always receive the sample; col3 receives it only when bEvaporator
				// is true.
				this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = d, Rate = value1 });
				this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = d, Rate = value2 });
				if (bEvaporator)
					this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = d, Rate = value3 });
			}
			catch
			(Exception ex)
			{
				Logging.PrintLog("DV_BRCOILTYPEDDC470V202::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Resets the view by reinitialising the model. The chart lists are left untouched.
		/// </summary>
		public override void InitializeUI()
		{
			model.Init();
		}

		#region Event Handlers
		/// <summary>
		/// Shows an error box if there is no controller. Otherwise it passes address 243, its
		/// current value at recent_data[43] (243 − 200) cast to ushort, and 1 to
		/// SetupChangePowerValue.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
			if (controller == null) {
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			SetupChangePowerValue(243, (ushort)controller.recent_data[43], 1);
		}
		/// <summary>
		/// The set temperature is at address 248 and is passed with factor 10 and a range of −90.0
		/// to 50.0 ℃. The clicked button is passed as sender.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e) {
			SetupControllerValue(sender, "℃", 248, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
		}
		/// <summary>
		/// The cooling step is at address 249, with factor 10 and a range of 0.2 to 20.0 ℃.
		/// </summary>
		private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e) {
			SetupControllerValue(sender, "℃", 249, 10, Range2Str("0.2~20.0", "℃"), 0.2, 20);
		}

		/// <summary>
		/// This is the pattern for the second-based timer handlers. The editable range starts at 1,
		/// and the extra arguments let 0 be chosen and shown as "unused". The last argument tells
		/// the helper whether the stored value is currently 0; for address 251 that value is read
		/// at recent_data[51].
		/// </summary>
		private void btnParamReturnPower_Click(object sender, RoutedEventArgs e) {
			ushort addr = 251;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			// Builds range text such as "<range>:1~250<sec>" from min, max and the unit label.
			// Whole-number settings use {1} and {2} without a decimal format.
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		/// <summary>
		/// Address 252 (index 52) uses 1–250 s with 0 as unused.
		/// </summary>
		private void btnParamStopDelay_Click(object sender, RoutedEventArgs e) {
			ushort addr = 252;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		/// <summary>
		/// Pump-down time has a wider range of 1–600 s; otherwise 0 is still handled as unused.
		/// </summary>
		private void btnParamPumpDown_Click(object sender, RoutedEventArgs e) {
			ushort addr = 253;
			double min = 1;
			double max = 600;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e) {
			ushort addr = 254;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e) {
			ushort addr = 255;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e) {
			ushort addr = 256;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		/// <summary>
		/// The restart delay has no "unused" option. It goes through ParameterSetupControllerValue
		/// with a range of 1–60 minutes at factor 1.
		/// </summary>
		private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e) {
			ushort addr = 257;
			double min = 1;
			double max = 60;
			string title = Res2Str("minute");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		/// <summary>
		/// Accumulated compressor alarm time is set in hours, 1–24, and 0 is again shown as unused.
		/// </summary>
		private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e) {
			ushort addr = 258;
			double min = 1;
			double max =24;
			string title = Res2Str("hours");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		/// <summary>
		/// Bypass valve time is 1–360 s, with 0 as unused.
		/// </summary>
		private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e) {
			ushort addr = 259;
			double min = 1;
			double max = 360;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		/// <summary>
		/// Pressure values are passed with factor 10, and their range is printed with one decimal
		/// ({1:F1}); for example, 0 to 50 shows as 0.0~50.0.
		/// </summary>
		private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e) {
			ushort addr = 356;
			double min = 0;
			double max = 50;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e) {
			ushort addr = 357;
			double min = 0;
			double max = 50;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// For list-valued settings, each item pairs a stored value with its label. The helper
		/// receives the items together with the current stored value, here recent_data[160].
		/// </summary>
		private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e) {
			ushort addr = 360;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("standard"));
			items.Add(1, Res2Str("pump_down"));
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		/// <summary>
		/// Wait pump-down pressure ranges from 0.0 to 15.0 kgf/㎠ at factor 10.
		/// </summary>
		private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e) {
			ushort addr = 363;
			double min = 0;
			double max = 15;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// This deviation range starts at 0.1 rather than 0.
		/// </summary>
		private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e) {
			ushort addr = 364;
			double min = 0.1;
			double max = 10;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// Indoor unit type at address 260: 0 is unit cooler and 1 is coil type.
		/// </summary>
		private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e) {
			ushort addr = 260;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unit_cooler"));
			items.Add(1, Res2Str("coil_type"));
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		/// <summary>
		/// Run type at address 261. The 15-step window callback offers the same three choices again
		/// for this address.
		/// </summary>
		private void btnOSRunType_Click(object sender, RoutedEventArgs e) {
			ushort addr = 261;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("normal"));
			items.Add(1, Res2Str("step_2"));
			items.Add(2, Res2Str("general_operation_after_step"));
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		/// <summary>
		/// Air blow mode at address 262 has three choices: manual, auto and mixing.
		/// </summary>
		private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e) {
			ushort addr = 262;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			items.Add(2, Res2Str("mixing"));
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		/// <summary>
		/// Mixing start time is 0–60 minutes. Unlike the second-based timers, 0 is inside the range
		/// itself rather than a separate "unused" choice.
		/// </summary>
		private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e) {
			ushort addr = 263;
			double min = 0;
			double max = 60;
			string title = Res2Str("minute");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e) {
			ushort addr = 264;
			double min = 0;
			double max = 60;
			string title = Res2Str("minute");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		/// <summary>
		/// The set-value and deviation pairs start here. Set values range from 0.0 to 35.0 kgf/㎠
		/// and deviations from 1.0 to 5.0, all at factor 10.
		/// </summary>
		private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e) {
			ushort addr = 265;
			double min = 0;
			double max = 35;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e) {
			ushort addr = 266;
			double min = 1;
			double max = 5;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnOSCFMSet_Click(object sender, RoutedEventArgs e) {
			ushort addr = 271;
			double min = 0;
			double max = 35;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnOSCFMDev_Click(object sender, RoutedEventArgs e) {
			ushort addr = 272;
			double min = 1;
			double max = 5;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// The second CFM pair is at addresses 361 and 362, outside the 265–272 block that holds
		/// the first pairs.
		/// </summary>
		private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e) {
			ushort addr = 361;
			double min = 0;
			double max = 35;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e) {
			ushort addr = 362;
			double min = 1;
			double max = 5;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// Cascade set and deviation in ℃ reuse the ranges of the main set temperature (−90.0~50.0)
		/// and the cooling step (0.2~20.0).
		/// </summary>
		private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e) {
			ushort addr = 269;
			double min = -90;
			double max = 50;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e) {
			ushort addr = 270;
			double min = 0.2;
			double max = 20;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}		private void btnDefrostRunType_Click(object sender, RoutedEventArgs e) {
			// Defrost run type at address 273: 0 is unused, 1 is natural and 2 is heater.
			ushort addr = 273;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("natural"));
			items.Add(2, Res2Str("heater"));
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e) {
			ushort addr = 274;
			double min = 1;
			double max = 60;
			string title = Res2Str("minute");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		/// <summary>
		/// The start condition list offers cycle or compressor cycle. The next two handlers set the
		/// hour values at 276 and 277, each 1–24.
		/// </summary>
		private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e) {
			ushort addr = 275;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("cycle"));
			items.Add(1, Res2Str("comp_cycle"));
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e) {
			ushort addr = 276;
			double min = 1;
			double max = 24;
			string title = Res2Str("hours");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e) {
			ushort addr = 277;
			double min = 1;
			double max = 24;
			string title = Res2Str("hours");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		/// <summary>
		/// After-defrost cooling delay is 1–250 s, with 0 as unused.
		/// </summary>
		private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e) {
			ushort addr = 278;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		/// <summary>
		/// Address 279 is a bit field shared by three handlers, using bits 0x0001, 0x0002 and
		/// 0x0004. Each handler passes its own bit twice, with the labels used and unused.
		/// </summary>
		private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e) {
			ushort addr = 279;
			ushort val = 1;
			SettingBitValue2(sender, addr, val, val, Res2Str("used"), Res2Str("unused"));
		}
		private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e) {
			ushort addr = 279;
			ushort val = 0x0002;
			SettingBitValue2(sender, addr, val, val, Res2Str("used"), Res2Str("unused"));
		}
		private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e) {
			ushort addr = 279;
			ushort val = 0x0004;
			SettingBitValue2(sender, addr, val, val, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Evaporator sensor use is a plain 0/1 list value at address 281, not a bit in 279.
		/// </summary>
		private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e) {
			ushort addr = 281;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		/// <summary>
		/// Calibration offsets are ±9.9 at factor 10 for every temperature and pressure sensor. The
		/// evaporator offset is at 287, between the control offset (286) and the cascade offset
		/// (288).
		/// </summary>
		private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 286;
			double min = -9.9;
			double max = 9.9;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 288;
			double min = -9.9;
			double max = 9.9;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 292;
			double min = -9.9;
			double max = 9.9;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 293;
			double min = -9.9;
			double max = 9.9;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 294;
			double min = -9.9;
			double max = 9.9;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 295;
			double min = -9.9;
			double max = 9.9;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// The OP sensor offsets are at 358 and 359, outside the 292–295 pressure block.
		/// </summary>
		private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 358;
			double min = -9.9;
			double max = 9.9;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 359;
			double min = -9.9;
			double max = 9.9;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 287;
			double min = -9.9;
			double max = 9.9;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// Analog output source: 0 is unused, 1 is CFM and 2 is CFM2. The two outputs use addresses
		/// 296 and 297.
		/// </summary>
		private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e) {
			ushort addr = 296;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, "CFM");
			items.Add(2, "CFM2");
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e) {
			ushort addr = 297;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, "CFM");
			items.Add(2, "CFM2");
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		/// <summary>
		/// Output calibration is in whole percent, −20 to 20, at factor 1.
		/// </summary>
		private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 300;
			double min = -20;
			double max = 20;
			string title = "%";
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e) {
			ushort addr = 301;
			double min = -20;
			double max = 20;
			string title = "%";
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 1, rangeStr, min, max);
		}
		/// <summary>
		/// Output signal type: 0 is 4~20mA, 1 is 0~5V and 2 is 0~10V. The two outputs use addresses
		/// 298 and 299.
		/// </summary>
		private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e) {
			ushort addr = 298;
			ListValueItems items = new ListValueItems();
			items.Add(0, "4~20mA");
			items.Add(1, "0~5V");
			items.Add(2, "0~10V");
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e) {
			ushort addr = 299;
			ListValueItems items = new ListValueItems();
			items.Add(0, "4~20mA");
			items.Add(1, "0~5V");
			items.Add(2, "0~10V");
			SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
		}
		/// <summary>
		/// Warning limits mark "unused" with a value below the range instead of 0. −901 is one
		/// below min × 10 (−900), matching the factor 10 passed here, so it lies just outside the
		/// editable −90.0~80.0.
		/// </summary>
		private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e) {
			ushort addr = 302;
			double min = -90;
			double max = 80;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -901, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -901));
		}
		private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e) {
			ushort addr = 303;
			double min = -90;
			double max = 80;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -901, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -901));
		}
		/// <summary>
		/// Pressure limits use the same idea: −11 is one below −1 × 10.
		/// </summary>
		private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e) {
			ushort addr = 365;
			double min = -1;
			double max = 35;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -11, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -11));
		}
		private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e) {
			ushort addr = 366;
			double min = -1;
			double max = 35;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -11, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -11));
		}
		/// <summary>
		/// Cascade overcooling uses −401, one below −40 × 10. Its deviation at 368 has no unused
		/// option.
		/// </summary>
		private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e) {
			ushort addr = 367;
			double min = -40;
			double max = 40;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -401, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -401));
		}
		private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e) {
			ushort addr = 368;
			double min = 1;
			double max = 10;
			string title = "℃";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			ParameterSetupControllerValue(sender, title, addr, 10, rangeStr, min, max);
		}
		/// <summary>
		/// Address 304 is a bit field. Each handler passes its own bit with the labels N.C and N.O,
		/// from 0x0001 up to 0x0400 for remote stop.
		/// </summary>
		private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x01;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x02;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x04;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x08;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x0010;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x0020;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x0040;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x0080;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x0100;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e) {
			ushort addr = 304;
			ushort val = 0x0400;
			SettingBitValue2(sender, addr, val, val, "N.C", "N.O");
		}
		/// <summary>
		/// Per-input times are at addresses 305–313 and 315. Each ranges from 1 to 250 s, with 0 as
		/// unused.
		/// </summary>
		private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 305;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 306;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 307;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 308;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 309;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e) {
			ushort addr = 310;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e) {
			ushort addr = 311;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e) {
			ushort addr = 312;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e) {
			ushort addr = 313;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}
		private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e) {
			ushort addr = 315;
			double min = 1;
			double max = 250;
			string title = Res2Str("sec");
			string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 1, rangeStr, min, max, true, 0, Res2Str("unused"), (this.controller.recent_data[addr - 200] == 0));
		}

		/// <summary>
		/// Opens the 15-step editor modally, and only when none is open. Before ShowDialog blocks,
		/// the window is given the model, the per-step addresses and btnSetup15step_Click as its
		/// button handler.
		/// </summary>
		private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e) {
			if (Setup15step == null) {  //15step 설정 창은 한번에 한개만 오픈되도록 한다.
				Setup15step = new SetupWnd15StepForDV_BRCOILTYPEDDC470V20(this.model);
				Setup15step.Owner = XProtocolManager.Instance().Owner;
				//Setup15step 창의 온도 설정과 운전시간 설정에 대한 modbus address를 설정한다.
				ushort sts = (ushort)317;
				ushort srt = (ushort)318;
				// Step i gets temperature address 317 + 2i and run-time address 318 + 2i. For
				// example, i = 0 gives 317/318 and i = 2 gives 321/322; with 15 entries, i = 14
				// gives 345/346, the last addresses handled in btnSetup15step_Click.
				for (int i = 0; i < Setup15step.setTempAddr.Length; i++) {
					Setup15step.setTempAddr[i] = sts;
					Setup15step.setRunTimeAddr[i] = srt;
					sts += 2;
					srt += 2;
				}
				// The run type (261) and run step (316) addresses match the two non-step cases in
				// the callback's switch.
				Setup15step.setTypeAddr = 261;
				Setup15step.setStepAddr = 316;
				//Run Step설정 창에서 버튼이 눌려지면 동작하는 Handler 설정한다.
				Setup15step.SetBtnHandler += new SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);

				// ShowDialog blocks until the window closes, so the field is reset to null only
				// after editing is finished.
				Setup15step.ShowDialog();
				Setup15step = null;
			}
		}
		/// <summary>
		/// 15Step 설정창에 있는 설정 버튼들 중에 하나가 눌려지면 호출되는 핸들러
		/// addr : 눌려진 설정 버튼의 modbus address (ushort).
		/// </summary>
		/// <param name="addr"></param>
		private void btnSetup15step_Click(ushort addr) {
			// Addresses not listed here fall through and do nothing.
			switch (addr) {
				case 261:
					ListValueItems items = new ListValueItems();
					items.Add(0, Res2Str("normal"));
					items.Add(1, Res2Str("step_2"));
					items.Add(2, Res2Str("general_operation_after_step"));
					// Unlike btnOSRunType_Click, this call passes a title string instead of a
					// sender, and false instead of true. The current value still comes from
					// recent_data[61].
					SetupControllerListValue(Res2Str("operation_type"), this.controller.recent_data[addr - 200], addr, false, items);
					break;

				case 316:
					// The run step count ranges from 1 to 15 at factor 1. Its current value comes
					// from model.SetRunStep rather than recent_data.
					SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1, 15);
					break;
				// Odd addresses 317–345 are step temperatures, at factor 10 with a range of
				// −90.0~50.0 ℃. Each takes its current value from the matching StepSetNNTemp model
				// property.
				case 317:
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 319:
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 321:
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 323:
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 325:
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 327:
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 329:
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 331:
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 333:
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 335:
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 337:
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 339:
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 341:
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 343:
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case 345:
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				// Even addresses 318–346 are step run times in whole hours, 0–999 at factor 1.
				// Each takes its current value from the matching StepSetNNRunTime property.
				case 318:
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 320:
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 322:
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 324:
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 326:
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 328:
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 330:
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 332:
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 334:
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 336:
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 338:
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 340:
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 342:
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 344:
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 346:
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
			}
		}
		/// <summary>
		/// Low-limit pressure settings are at addresses 369–372, ranging from −1.0 to 50.0 kgf/㎠.
		/// The value −11 (one below −1 × 10) means unused.
		/// </summary>
		private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e) {
			ushort addr = 369;
			double min = -1;
			double max = 50;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -11, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -11));
		}
		private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e) {
			ushort addr = 370;
			double min = -1;
			double max = 50;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -11, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -11));
		}
		private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e) {
			ushort addr = 371;
			double min = -1;
			double max = 50;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -11, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -11));
		}
		private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e) {
			ushort addr = 372;
			double min = -1;
			double max = 50;
			string title = "kgf/㎠";
			string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, title);
			SetupControllerValue_SingleMatchedValue(sender, title, addr, 10, rangeStr, min, max, true, -11, Res2Str("unused"), (this.controller.recent_data[addr - 200] == -11));
		}
		/// <summary>
		/// The defrost control shares address 243 and recent_data[43] with the power control and
		/// passes 32 and 8192 to SetupChangeDefrostValue. It uses the same missing-controller guard
		/// as imgPower_MouseUp.
		/// </summary>
		private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e) {
			if (controller == null) {
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			SetupChangeDefrostValue(243, (ushort)controller.recent_data[43], 32, 8192);
		}

		#endregion Event Handlers

	}
}
