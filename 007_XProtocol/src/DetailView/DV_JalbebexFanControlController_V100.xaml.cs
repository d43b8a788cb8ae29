/*
 * Shows a fan controller's live state and sends setting changes back to it. UpdateUI passes each
 * raw data packet to the model taken from the view's XAML resources. It then posts three model
 * values (AI01, AO01, AO02) to the dispatcher, where they are appended to three time-stamped
 * collections plotted as lines, and it brings the selected mode tab in line with the model's mode
 * flags. The click handlers read current values from controller.recent_data by index and hand a
 * register number, scale, range text and limits to base-class setup helpers. Init must run after
 * InitializeComponent, because it reads the "model" resource and realtimePlotter.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Common;
using Util;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_JalbebexFanControlController_V100.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_JalbebexFanControlController_V100 : BaseDetailView
	{
		/// <summary>
		/// The three series hold temperature, fan 1 output and fan 2 output, in the same order as
		/// rt_colors and the plotter lines added in Init.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

		private DV_JalbebexFanControlController_V100Model model;

		Color[] rt_colors = null;

		public DV_JalbebexFanControlController_V100()
		{
			InitializeComponent();
			// This constructor does not assign controller before Init, so Init skips setting the
			// model's ControllerName.
			Init();
		}

		public DV_JalbebexFanControlController_V100(Controller ctrl)
		{
			InitializeComponent();
			this.controller = ctrl;
			Init();
		}

		private void Init()
		{
			// The model instance is the one declared in the XAML resources, so the bindings and
			// this code share one object.
			model = this.Resources["model"] as DV_JalbebexFanControlController_V100Model;
			if (this.controller != null)
				model.ControllerName = this.controller.Name;

			rt_colors = new System.Windows.Media.Color[3];

			rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
			rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 0x36);
			rt_colors[2] = System.Windows.Media.Color.FromRgb(0x2a, 0, 0xff);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

			// Each series gets its own data source over its collection, so adding to a collection
			// adds a point to that line.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan1_out"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("fan2_out"));
		}

		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);

			// X is the item's date converted through dateAxis so points line up with the time
			// axis, and Y is the raw Rate.
			graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			graph.SetYMapping(ci => ci.Rate);

			return graph;
		}

		public override void UpdateUI(byte[] data)
		{
			// The model is updated first, so AI01/AO01/AO02 and the mode flags read below come
			// from this packet.
			model.Update(data);

			UpdateRealtimeGraph(model.AI01, model.AO01, model.AO02);

			// Tab selection must change on the UI thread, so the check is queued asynchronously on
			// the view's dispatcher.
			this.Dispatcher.BeginInvoke(new Action(() => CheckCurViewTab()));
		}

		private void CheckCurViewTab()
		{
			// Nothing changes when the selected tab already matches the model's active mode.
			if (this.tabIsAutoDual.IsSelected && model.IsAutoDual == true)
				return;
			else if(this.tabIsAutoStandard.IsSelected && model.IsAutoStandard == true)
				return;
			else if(this.tabIsManualStandard.IsSelected && model.IsManualStandard == true)
				return;

			// Tabs are switched only while one of the three mode tabs is selected. For example,
			// with AutoStandard selected and the model reporting IsAutoDual, AutoDual becomes
			// selected and a user viewing any other tab is left there.
			if(this.tabIsAutoDual.IsSelected || this.tabIsAutoStandard.IsSelected || this.tabIsManualStandard.IsSelected)
			{
				tabIsAutoDual.IsSelected = model.IsAutoDual;
				tabIsAutoStandard.IsSelected = model.IsAutoStandard;
				tabIsManualStandard.IsSelected= model.IsManualStandard;
			}
		}

		delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

		private void UpdateRealtimeGraph(double value1, double value2, double value3)
		{
			// The collections are bound to the chart, so they are changed on the plotter's
			// dispatcher thread.
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
		}

		private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
		{
			// Points are dropped from the front while the oldest is older than RealtimeGraphWidth
			// minutes, which depends on points being appended in time order. With a width of 10,
			// the limit is 600 s, so a 601 s old point is removed and the loop stops at the first
			// newer one.
			while (true)
			{
				if (col.Count > 0)
				{
					RealtimeGraphItem first = col[0];

					TimeSpan diff = DateTime.Now - first.Date;
					if (diff.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						col.RemoveAt(0);
					else
						break;
				}
				else
					break;
			}
		}

		private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
		{
			DateTime now = DateTime.Now;

			try
			{
				RemoveExpiredDataInChart(this.rtgraph_col1);
				RemoveExpiredDataInChart(this.rtgraph_col2);
				RemoveExpiredDataInChart(this.rtgraph_col3);

				// A sample is skipped when the clock has not moved past the last point, which
				// keeps X values strictly increasing. Only col1 is checked because every appended
				// sample goes to col1.
				if (rtgraph_col1.Count > 0)
				{
					var last = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= last.Date) return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
				rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });

				// Fan 2 gets a point only when Select_Cooler is 1, the "dual" choice in
				// btnCoolerSelect_Click, so col3 can have fewer points than the other series.
				if (model.Select_Cooler == 1)
					rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so one failed update does not stop later
				// ones.
				Util.Logging.PrintLog("DV_JalbebexFanControlController_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}


		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Register 218 takes the run/stop command, and bit 0 of recent_data[18] reports
			// whether the unit is running.
			ushort remote_addr = 218;

			ushort current_status = (ushort)controller.recent_data[18];
			byte running = 1;

			// Only bit 0 counts. For example, a status of 3 reads as running and a status of 2
			// reads as stopped.
			bool power_on = ((current_status & running) > 0);


			MessageBoxResult dlg_result = MessageBoxResult.Cancel;
			if (power_on)
				dlg_result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
			else
				dlg_result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

			if (dlg_result == MessageBoxResult.No)
				return;

			// The target state is the opposite of the current one, sent as 1 to run or 0 to stop.
			power_on = !power_on;

			ushort send_value = 0;

			if (power_on == true)
				send_value = running;

			string log_msg = string.Format("{0} : {1}", Res2Str("operation"), power_on ? Res2Str("run") : Res2Str("stop"));
			// On failure, the manager's DisplayErrMsg is shown in place of the success notice.
			if (SetValueForController(remote_addr, send_value, log_msg, 1, power_on ? 1 : 0))
				MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
			else
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
		}

		public override void InitializeUI()
		{
			model.Init();
		}

		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			string range = string.Format("{0} : {1}~{2}℃", Res2Str("range"), -20, 80);
			// Temperature setpoint, register 224, whole degrees from -20 to 80.
			this.SetupControllerValue(sender, "℃", 224, 1, range, -20, 80);
		}

		private void btn1CHSetTempDev_Click(object sender, RoutedEventArgs e)
		{
			string range = string.Format("{0} : 0.5~10℃", Res2Str("range"));
			// Channel 1 deviation, register 225, 0.5 to 10 °C in 0.5 steps. The fourth argument is
			// 10 here, where whole-number settings pass 1.
			this.SetupControllerValue(sender, "℃", 225, 10, range, 0.5, 10, 0.5);
		}

		private void btn1CHSetMax_Click(object sender, RoutedEventArgs e)
		{
			// The maximum must stay at least 5 above the current minimum in recent_data[31]. For
			// example, a minimum of 20 allows 25~100.
			int min = controller.recent_data[31] + 5;
			string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), min, 100);
			this.SetupControllerValue(sender, "%", 230, 1, range, min, 100, 5);
		}

		private void btn1CHSetMin_Click(object sender, RoutedEventArgs e)
		{
			// The minimum must stay at least 5 below the current maximum in recent_data[30]. For
			// example, a maximum of 90 allows 0~85.
			int max = controller.recent_data[30] - 5;
			string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), 0, max);
			this.SetupControllerValue(sender, "%", 231, 1, range, 0, max, 5);
		}

		private void btn2CHSetTempDev_Click(object sender, RoutedEventArgs e)
		{
			string range = string.Format("{0} : 0.5~10℃", Res2Str("range"));
			this.SetupControllerValue(sender, "℃", 251, 10, range, 0.5, 10, 0.5);
		}

		private void btn2CHSetMax_Click(object sender, RoutedEventArgs e)
		{
			// Channel 2 applies the same 5-point gap, using recent_data[53]/[52] and registers
			// 252/253.
			int min = controller.recent_data[53] + 5;
			string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), min, 100);

			this.SetupControllerValue(sender, "%", 252, 1, range, min, 100, 5);
		}

		private void btn2CHSetMin_Click(object sender, RoutedEventArgs e)
		{
			int max = controller.recent_data[52] - 5;
			string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), 0, max);

			this.SetupControllerValue(sender, "%", 253, 1, range, 0, max, 5);
		}

		private void btnManualAirVolume_Click(object sender, RoutedEventArgs e)
		{
			string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), 0, 100);
			this.SetupControllerValue(sender, "%", 228, 1, range, 0, 100, 5);
		}

		private void btnReturnPower_Click(object sender, RoutedEventArgs e)
		{
			// 0 is offered as the "unused" value, and the last argument tells the dialog whether
			// recent_data[22] currently holds it.
			this.SetupControllerValue_SingleMatchedValue(sender, "%", 222, 1, Res2Str("range") + " : 1~300" + Res2Str("sec"), 1, 300, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
		}

		private void btnStopDelay_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(sender, "%", 223, 1, Res2Str("range") + " : 1~300" + Res2Str("sec"), 1, 300, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
		}

		private void btnRunMode_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));

			// The run mode list preselects the current value from recent_data[29] and writes
			// register 229 (0 manual, 1 auto).
			this.SetupControllerListValue(sender, controller.recent_data[29], 229, true, items);
		}

		private void btnAlarmOutput_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("a_cp"));
			items.Add(1, Res2Str("b_cp"));

			this.SetupControllerListValue(sender, controller.recent_data[32], 232, true, items);
		}

		private void btnFan1AirVolume_Click(object sender, RoutedEventArgs e)
		{
			// Fan air volume can be changed only while the controller is not running.
			if (ControllerOnCantChangeValue()) return;

			string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), 0, 100);
			this.SetupControllerValue(sender, "%", 259, 1, range, 0, 100, 5);
		}

		private void btnFan2AirVolume_Click(object sender, RoutedEventArgs e)
		{
			if (ControllerOnCantChangeValue()) return;

			string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), 0, 100);
			this.SetupControllerValue(sender, "%", 260, 1, range, 0, 100, 5);
		}

		private void btnCoolerSelect_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("standard"));
			items.Add(1, Res2Str("dual"));

			this.SetupControllerListValue(sender, controller.recent_data[58], 258, true, items);
		}

		/// <summary>
		/// Shows the error itself and returns true, so callers only need to return.
		/// </summary>
		public bool ControllerOnCantChangeValue()
		{
			//장치가 가동중이면 설정값을 변경할 수 없다.

			if (controller.IsRunning == true)
			{
				MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
				return true;
			}

			return false;
		}

		private void btnTemperCal_Click(object sender, RoutedEventArgs e)
		{
			string range = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
			// Temperature calibration goes through the parameter setup path to register 236, from
			// -9.9 to 9.9 with the fourth argument 10.
			this.ParameterSetupControllerValue(sender, "℃", 236, 10, range, -9.9, 9.9);
		}

		private void btnAlarmLowTemp_Click(object sender, RoutedEventArgs e)
		{
			// -21, one below the allowed minimum, marks the alarm as unused, and the last argument
			// says whether it is currently set to that.
			this.SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 1, Res2Str("range") + " :-20~80℃", -20, 80, true, -21, Res2Str("unused"), controller.recent_data[55] == -21);
		}

		private void btnAlarmHighTemp_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 1, Res2Str("range") + " :-20~80℃", -20, 80, true, -21, Res2Str("unused"), controller.recent_data[54] == -21);
		}
	}
}
