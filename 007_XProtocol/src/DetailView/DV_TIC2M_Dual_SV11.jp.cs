/*
 * Shows a detail view for a dual-temperature controller. Incoming data bytes go to the model in
 * UpdateUI, which then queues a graph refresh on the plotter's dispatcher. The refresh trims
 * points older than the configured graph width and appends one point per series from the model's
 * two control temperatures. The numeric click handlers open setup dialogs through base class
 * helpers, passing a label, the current value, a unit, a numeric code, a factor, a range text and
 * limits. Init must run after InitializeComponent because it reads the model from the loaded
 * resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Common;

using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using System.Collections.ObjectModel;
using XProtocol.DetailView.Models;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	public partial class DV_TIC2M_Dual_SV11 : BaseDetailView
	{
		/// <summary>
		/// Two point series, one per temperature, fed to the plotter's line graphs through data
		/// sources built in Init. They are only changed in UpdateRealtimeGraphCall on the
		/// dispatcher thread.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		/// <summary>
		/// Line colors in series order: index 0 is red for the first temperature and index 1 is
		/// green for the second.
		/// </summary>
		Color[] rt_colors = null;
		Brush grayBGColor = null;
		Brush redBGColor = null;

		public DV_TIC2M_Dual_SV11()
		{
			this.InitializeComponent();
			Init();
		}
		public DV_TIC2M_Dual_SV11(Common.Controller ctrl)
		{
			this.InitializeComponent();
			this.controller = ctrl;
			this.controller = ctrl;
			Init();
			// This runs after Init because the model field is null until Init reads it from the
			// resources.
			model.ControllerName = ctrl.Name;
		}

		DV_TIC2M_Dual_SV11Model model;

		private void Init()
		{
			// The model instance comes from the view's resources under the key "model", so
			// InitializeComponent must have loaded them first. If that resource is missing or has
			// another type, the model is null.
			model = this.Resources["model"] as DV_TIC2M_Dual_SV11Model;
			rt_colors = new Color[]{
				Color.FromRgb(255,0,0),
				Color.FromRgb(0,255,0)
			};

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			
			// Each series becomes a line of thickness 2 with a localized legend name, in the same
			// order as rt_colors.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper1"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("temper2"));

			realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

			grayBGColor = new SolidColorBrush(Color.FromRgb(130,143,148));
			redBGColor = new SolidColorBrush(Color.FromRgb(237,61,86));
		}

		private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
		{
			var graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// X uses the date axis's own conversion so the points line up with its ticks, and Y is
			// the stored temperature.
			graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			graph.SetYMapping(ci => ci.Rate);
			return graph;
		}
		public override void UpdateUI(byte[] data)
		{
			// Without a controller, the incoming bytes are ignored and no graph point is queued.
			if (this.controller == null) return;

			model.Update(data);
			UpdateRealtimeGraph();

		}


		private void UpdateRealtimeGraph()
		{
			// BeginInvoke queues the refresh and returns at once. This lets UpdateUI be called off
			// the UI thread while the collections are only changed on the plotter's thread.
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
		}

		private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);

		private delegate void UpdateRealtimGraphDelegate();
		private void UpdateRealtimeGraphCall()
		{
			DateTime dt_now = DateTime.Now;
			try
			{
				// Points are dropped from the front while they are older than RealtimeGraphWidth
				// minutes; because points are appended in time order, the oldest is at index 0.
				// For example, a width of 5 gives 300 s, so a point 301 s old is removed and the
				// loop stops at the first point that is 300 s old or newer.
				while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						var ci = rtgraph_col1[0];
						if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col1.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}


				while (true)
				{
					if (rtgraph_col2.Count > 0)
					{
						var ci = rtgraph_col2[0];
						if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col2.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}


				// The append is skipped when the clock has not moved past the newest point of the
				// first series, which keeps one point per timestamp. Only the first series is
				// checked because both are appended together.
				if (rtgraph_col1.Count > 0)
				{
					var ci = rtgraph_col1[rtgraph_col1.Count - 1];
					if (dt_now <= ci.Date)
						return;
				}
				// Both points share dt_now, so the two lines stay aligned in time.
				rtgraph_col1.Add(new RealtimeGraphItem { Date = dt_now, Rate = model.ControlTemper1_Numeric });
				rtgraph_col2.Add(new RealtimeGraphItem { Date = dt_now, Rate = model.ControlTemper2_Numeric });
			}
			catch (Exception) { }
		}

		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// The current value passed is byte 24 of the controller's latest data; 0xe0 and 1 are
			// handed to the base helper as they stand.
			SetupChangePowerValue(0xe0, (ushort)controller.recent_data[24], 1);
		}

		private void btnSetupTemp1_Click(object sender, RoutedEventArgs e)
		{
			// This range text appears in the dialog, and the limits -40 and 160 passed after it
			// match it, along with the factor 10 and the code 0xe4.
			var comments = string.Format("{0}:-40.0 ~ 160.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("set_temp1"), model.SettingTemp1, "℃", (ushort)0xe4, 10, comments, -40, 160);
		}

		private void btnSetupTemp2_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}:-40.0 ~ 160.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("set_temp2"), model.SettingTemp2, "℃", (ushort)0xe5, 10, comments, -40, 160);
		}

		private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
			// The last argument is true when byte 31 of the latest data is zero. The value 0,
			// labeled "unused", is passed as the single matched value next to the 1–250 range.
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamOutageRecovery, Res2Str("sec"), (ushort)0xe7, 1, comments, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[31] == 0x00);
		}

		private void btnSetupOutput1Delay_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("output1_delay"), model.ParamOutput1Delay, Res2Str("sec"), (ushort)0xe9, 1, comments, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[33] == 0x00);
		}

		private void btnSetupOutput2Delay_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("output2_delay"), model.ParamOutput2Delay, Res2Str("sec"), (ushort)0xea, 1, comments, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[34] == 0x00);
		}

		private void btnSetupAlarmDetectTime_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_detect_time"), model.ParamAlarmDetectTime, Res2Str("sec"), (ushort)0xeb, 1, comments, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[35] == 0x00);
		}

		private void btnSetupAlarmReaction_Click(object sender, RoutedEventArgs e)
		{
			// The dialog offers two entries, 0 shown as OFF and 1 shown as ON, and the current
			// choice is byte 36 of the latest data.
			ListValueItems ivi = new ListValueItems();
			ivi.Add(0x00, "OFF");
			ivi.Add(0x01, "ON");
			SetupControllerListValue(Res2Str("alarm_reaction"), controller.recent_data[36], (ushort)0xec, true, ivi);
		}

		private void btnSetupCoolingDev1_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
			// Deviation settings accept only positive values from 0.1 to 9.9 with factor 10.
			SetupControllerValue(Res2Str("cooling_dev1"), model.SettingCoolingDev1, "℃", (ushort)0xef, 10, comments, 0.1, 9.9);
		}

		private void btnSetupCoolingDev2_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
			SetupControllerValue(Res2Str("cooling_dev2"), model.SettingCoolingDev2, "℃", (ushort)0xf0, 10, comments, 0.1, 9.9);
		}

		private void btnSetupHeatingDev1_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
			SetupControllerValue(Res2Str("heating_dev1"), model.SettingHeatingDev1, "℃", (ushort)0xf1, 10, comments, 0.1, 9.9);
		}

		private void btnSetupHeatingDev2_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
			SetupControllerValue(Res2Str("heating_dev2"), model.SettingHeatingDev2, "℃", (ushort)0xf2, 10, comments, 0.1, 9.9);
		}

		private void btnSetupOutput1_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems ivi = new ListValueItems();
			// Output modes choose between cooling (0) and heating (1); the current selection is
			// read from byte 43 here and byte 44 for the second output.
			ivi.Add(0x00, Res2Str("cooling"));
			ivi.Add(0x01, Res2Str("heating"));
			SetupControllerListValue(Res2Str("output1"), controller.recent_data[43], (ushort)0xf3, true, ivi);
		}

		private void btnSetupOutput2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems ivi = new ListValueItems();
			ivi.Add(0x00, Res2Str("cooling"));
			ivi.Add(0x01, Res2Str("heating"));
			SetupControllerListValue(Res2Str("output2"), controller.recent_data[44], (ushort)0xf4, true, ivi);
		}

		private void btnSetupControlSensor1Cal_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
			// Calibration offsets allow negative values, from -9.9 up to 9.9.
			SetupControllerValue(Res2Str("control_sensor1_cal"), model.ParamControlSensor1Cal, "℃", (ushort)0xff, 10, comments, -9.9, 9.9);
		}

		private void btnSetupControlSensor2Cal_Click(object sender, RoutedEventArgs e)
		{
			var comments = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
			SetupControllerValue(Res2Str("control_sensor2_cal"), model.ParamControlSensor2Cal, "℃", (ushort)0x100, 10, comments, -9.9, 9.9);
		}

		public override void InitializeUI()
		{
			// This resets the model through its own Init; the graph collections are not cleared
			// here.
			model.Init();
		}


	}



}
