/*
 * Shows live data for one controller and lets the user change its settings. UpdateUI hands each
 * raw frame to the view model taken from the XAML resources. It then queues a dispatcher call that
 * drops points older than the configured window and appends the model's current control and
 * defrost temperatures to two plotted series. The click handlers open setup dialogs through
 * base-class helpers, passing a parameter address, a scale, a range and, for most, the value the
 * controller last reported in recent_data. Every handler that reads recent_data uses an address
 * exactly 200 above the index it reads, such as address 321 with index 121. Only the controller
 * constructor runs Init, which sets up the model reference and the two series that UpdateUI and
 * InitializeUI use.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;
namespace XProtocol.DetailView
{
	public partial class DV_BRDDC470UC_V102 : BaseDetailView
	{
		/// <summary>
		/// Points for the first and second plotted lines. They are changed only inside
		/// UpdateRealtimeGraphCall, which runs on the plotter's dispatcher. They stay in ascending
		/// Date order because each new point takes the current time and is skipped when it is not
		/// later than the last one.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
		ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
		/// <summary>
		/// Line colours, index 0 for the control temperature series and index 1 for the defrost
		/// temperature series, filled in by Init.
		/// </summary>
		Color[] rt_colors = null;
		/// <summary>
		/// View model instance declared in the XAML resources under the key "model"; the graph
		/// reads D_Temp and D_DefrostTemp from it after each Update.
		/// </summary>
		DV_BRDDC470UC_V102Model model = null;
		
		/// <summary>
		/// Only loads the XAML and does not run Init, so model, the colours and both series remain
		/// null; an instance made this way is not ready for UpdateUI or InitializeUI.
		/// </summary>
		public DV_BRDDC470UC_V102()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the controller before calling Init, because Init copies the controller's Name
		/// into the model.
		/// </summary>
		public DV_BRDDC470UC_V102(Common.Controller ctrl)
			: base()
		{
			InitializeComponent();

			this.controller = ctrl;
			Init();
		}

		/// <summary>
		/// Connects the model and creates both plotted series. The resource lookup uses an as cast,
		/// so a missing or differently typed "model" resource leaves model null.
		/// </summary>
		private void Init()
		{
			model = this.Resources["model"] as DV_BRDDC470UC_V102Model;

			// A null controller only skips the name; the graph is still set up.
			if (controller != null)
				model.ControllerName = controller.Name;

			// Red for control temperature and green for defrost temperature; the same indices are
			// used when the graphs are added below.
			rt_colors = new Color[2];
			rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00);
			rt_colors[1] = Color.FromRgb(0x00, 0xFF, 0x36);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

			// Each line is drawn from a data source over one of the collections created just
			// above, with thickness 2 and a legend title from the resource strings.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("control_temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("defrost_temper"));
		}

		/// <summary>
		/// Builds a plot source over the given collection. X is the item's timestamp converted to a
		/// number by the date axis, so points line up with the time scale, and Y is the Rate value
		/// unchanged.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);
			return ds;
		}

		/// <summary>
		/// Signature for the parameterless method that BeginInvoke posts to the plotter's
		/// dispatcher.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate();

		/// <summary>
		/// Called with each raw data frame; the model is updated first so that the queued graph
		/// update reads the new temperatures.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			model.Update(data);

			UpdateRealtimeGraph();
		}

		/// <summary>
		/// Queues UpdateRealtimeGraphCall on the plotter's dispatcher and returns at once, so the
		/// caller does not wait and the series are touched only on the thread that owns the plot.
		/// The model is read when the queued call actually runs, so it shows whatever values the
		/// model holds at that moment.
		/// </summary>
		private void UpdateRealtimeGraph()
		{
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), null);
		}

		/// <summary>
		/// Keeps each series within the last RealtimeGraphWidth minutes and adds one point per call
		/// to both lines at the same timestamp. Any exception is caught and ignored, so a failed
		/// update silently loses that sample.
		/// </summary>
		private void UpdateRealtimeGraphCall()
		{
			// Taken once so both new points share the same timestamp; the age checks below read
			// the clock again instead of using this value.
			DateTime nt = DateTime.Now;

			try
			{
				// 시간 초과한 과거값들을 모두 삭제한다.
				while (rtgraph_col1.Count > 0)
				{
					// Only the oldest point is examined. The loop stops at the first point still
					// inside the window, which is enough because points are stored oldest first.
					RealtimeGraphItem cm = rtgraph_col1[0];
					// The width is multiplied by 60 to compare with seconds. With a width of 10
					// the limit is 600 seconds: a point 601 seconds old is removed, and one 599
					// seconds old ends the loop.
					if ((DateTime.Now - cm.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col1.RemoveAt(0);
					else
						break;
				}

				// Same trimming for the second series, done separately with its own clock reads.
				while (rtgraph_col2.Count > 0)
				{
					RealtimeGraphItem cm = rtgraph_col2[0];
					if ((DateTime.Now - cm.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col2.RemoveAt(0);
					else
						break;
				}

				// Only the first series is checked for a repeated time; the second series gets its
				// point in the same step, so both carry the same timestamp.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem dt = rtgraph_col1[rtgraph_col1.Count - 1];
					// Skips the sample when the clock has not moved past the newest point, for
					// example two calls within one clock tick or a clock set backwards. This keeps
					// the order ascending and avoids two points at the same time.
					if (nt <= dt.Date)
						return;
				}

				// D_Temp goes to the first line and D_DefrostTemp to the second, matching the
				// legend titles set in Init.
				rtgraph_col1.Add(new RealtimeGraphItem { Date = nt, Rate = model.D_Temp });
				rtgraph_col2.Add(new RealtimeGraphItem { Date = nt, Rate = model.D_DefrostTemp });
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Resets the view model through its Init; this relies on the model obtained by the
		/// controller constructor.
		/// </summary>
		public override void InitializeUI()
		{
			model.Init();
		}

		/// <summary>
		/// Shows an error box and stops when no controller is attached, because the current value
		/// comes from controller.recent_data. Otherwise it passes register 244, the value last read
		/// at recent_data[44] cast to ushort, and 1 as the last argument to the base-class power
		/// helper.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// 전원 On/Off
			SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
		}

		/// <summary>
		/// Uses the same register 244 and current value as the power handler, but calls the defrost
		/// helper with bit 5 as the last argument: 0x1 &lt;&lt; 5 is 0x20, that is 32.
		/// </summary>
		private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// 강제 Defrost
			SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 0x1 << 5);
		}

		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// Setpoint temperature at address 313, with limits -75 to 80. The scale 10 goes with
			// the one-decimal range text, while the percent and second settings below pass a scale
			// of 1.
			SetupControllerValue(sender, "℃", 313, 10, Range2Str("-75.0~80.0", "℃"), (Double)(-75), (Double)(80));
		}

		private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 315, 10, Range2Str("0.2~20.0", "℃"), (Double)(0.1), (Double)(20));
		}

		private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 316, 10, Range2Str("0.2~20.0", "℃"), (Double)(0.1), (Double)(20));
		}

		private void btnSetupFanRate_Click(object sender, RoutedEventArgs e)
		{
			// Fan rate at address 319, whole percent from 0 to 100, scale 1.
			SetupControllerValue(sender, "%", 319, 1, Range2Str("0~100", "%"), (Double)(0), (Double)(100));
		}

		private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
		{
			// Each handler of this form passes true, a special value 0 labelled "unused", and a
			// flag. The flag is true when the controller last reported 0 at the index 200 below
			// the address, here recent_data[121] for address 321. Zero lies below the 1 to 250
			// range, so it cannot be confused with a normal setting.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 321, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[121] == 0);

		}

		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 322, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[122] == 0);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 326, 1, Range2Str("1~600", Res2Str("sec")), (Double)(1), (Double)(600), true, (Double)0, Res2Str("unused"), controller.recent_data[126] == 0);
		}

		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 327, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[127] == 0);
		}

		private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 328, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[128] == 0);
		}

		private void btnSetupMixingDuration_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 324, 1, Range2Str("1~60", Res2Str("minute")), (Double)(1), (Double)(60), true, (Double)0, Res2Str("unused"), controller.recent_data[124] == 0);
		}

		private void btnSetupMixingStandby_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 325, 1, Range2Str("1~60", Res2Str("minute")), (Double)(1), (Double)(60), true, (Double)0, Res2Str("unused"), controller.recent_data[125] == 0);
		}

		private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
		{
			// Maps the stored values 0, 1 and 2 to localized labels for the list dialog.
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			items.Add(2, Res2Str("mixing"));			

			// Passes the title, the value last read at recent_data[123], address 323 and the
			// items. Like the other handlers that read recent_data without the image handlers'
			// null test, it needs an attached controller.
			SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[123], 323, true, items);
		}

		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 329, 1, Range2Str("1~20", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[129] == 0);
		}

		private void btnSetupHighStepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 314, 1, Range2Str("1~600", Res2Str("sec")), (Double)(1), (Double)(600), true, (Double)0, Res2Str("unused"), controller.recent_data[114] == 0);
		}

		private void btnSetupOSComp1_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));			

			// Two-choice list at address 317, with the current value taken from recent_data[117].
			SetupControllerListValue(Res2Str("comp1"), controller.recent_data[117], 317, true, items);
		}

		private void btnSetupOSComp2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue(Res2Str("comp2"), controller.recent_data[118], 318, true, items);
		}

		private void btnSetupOSCoolingStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("step1"));
			items.Add(2, Res2Str("step2"));
			
			SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[131], 331, true, items);
		}

		private void btnSetupOSHeatingStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("step1"));
			items.Add(2, Res2Str("step2"));
			// Value 3 is a choice that the cooling step list above does not offer.
			items.Add(3, Res2Str("heating_prop"));

			SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[132], 332, true, items);
		}

		private void btnSetupOSCoolingSwitch_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sequencial_switching"));
			items.Add(1, Res2Str("integral_shift"));
			items.Add(2, Res2Str("simultaneous"));

			SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[133], 333, true, items);
		}

		private void btnSetupOSHeatingSwitch_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sequencial_switching"));
			items.Add(1, Res2Str("integral_shift"));

			// Heating offers only the first two of the three switching modes in the cooling list.
			SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[134], 334, true, items);
		}

		private void btnSetupDefrost_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("cycle"));
			items.Add(2, Res2Str("comp_run_time"));

			// The stored value 0 is shown as unused, 1 as cycle and 2 as compressor run time. The
			// cycle and run-time lengths are set separately at addresses 338 and 344.
			SetupControllerListValue(Res2Str("set_defrost"), controller.recent_data[143], 343, true, items);
		}

		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("natural"));
			items.Add(1, Res2Str("heater"));

			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[137], 337, true, items);
		}

		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			// Defrost cycle in whole hours from 1 to 24 at address 338; no current value from
			// recent_data is passed to this helper.
			ParameterSetupControllerValue(sender, Res2Str("hours"), 338, 1, Range2Str("1~24", Res2Str("hours")), (Double)(1), (Double)(24));
		}

		private void btnSetupDefrostCompRuntime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("hours"), 344, 1, Range2Str("1~24", Res2Str("hours")), (Double)(1), (Double)(24));
		}

		private void btnSetupDefrostOPTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("minute"), 339, 1, Range2Str("1~60", Res2Str("minute")), (Double)(1), (Double)(60));
		}

		private void btnSetupDefrostFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 340, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[140] == 0);
		}

		private void btnSetupDefrostCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 341, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[141] == 0);
		}

		private void btnSetupDefrostFinishTemp_Click(object sender, RoutedEventArgs e)
		{
			// Temperature form of the handler, using -451 as the special value instead of 0. The
			// flag compares the raw recent_data[142] with -451, a number outside the -45 to 80
			// range whether read raw or with one decimal, so it cannot clash with a real setpoint.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 342, 10, Range2Str("-45.0~80.0", "℃"), (Double)(-45), (Double)(80), true, (Double)(-451), Res2Str("unused"), controller.recent_data[142] == -451);
		}

		private void btnSetupSensorAI1_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue(Res2Str("control_temper_sensor"), controller.recent_data[79], 279, true, items);
		}
		
		private void btnSetupSensorControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			// Calibration offset from -20.0 to 20.0 with scale 10 at address 283.
			ParameterSetupControllerValue(sender, "℃", 283, 10, Range2Str("-20.0~20.0", "℃"), (Double)(-20), (Double)(20));
		}

		private void btnSetupSensorAI1LowerLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 335, 10, Range2Str("-100.0~100.0", "℃"), (Double)(-100), (Double)(100));	
		}

		private void btnSetupSensorAI1UpperLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 336, 10, Range2Str("-100.0~100.0", "℃"), (Double)(-100), (Double)(100));	
		}

		private void btnSetupSensorAI2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue(Res2Str("defrost_temper_sensor"), controller.recent_data[80], 280, true, items);
		}

		private void btnSetupSensorDefrostTempCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 284, 10, Range2Str("-20.0~20.0", "℃"), (Double)(-20), (Double)(20));
		}

		private void btnSetupAnalogAO1_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("air_blow"));
			items.Add(1, Res2Str("heating"));

			// The title is the literal channel name rather than a resource string. AO1 to AO4 use
			// addresses 287 to 290 and read indexes 87 to 90.
			SetupControllerListValue("AO1", controller.recent_data[87], 287, true, items);
		}

		private void btnSetupAnalogAO2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("air_blow"));
			items.Add(1, Res2Str("heating"));

			SetupControllerListValue("AO2", controller.recent_data[88], 288, true, items);
		}

		private void btnSetupAnalogAO3_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("air_blow"));
			items.Add(1, Res2Str("heating"));

			SetupControllerListValue("AO3", controller.recent_data[89], 289, true, items);
		}

		private void btnSetupAnalogAO4_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("air_blow"));
			items.Add(1, Res2Str("heating"));

			SetupControllerListValue("AO4", controller.recent_data[90], 290, true, items);
		}

		private void btnSetupAnalogAO1Cal_Click(object sender, RoutedEventArgs e)
		{
			// Offsets for AO1 to AO4 at addresses 291 to 294, in whole numbers from -20 to 20 with
			// scale 1.
			ParameterSetupControllerValue(sender, "℃", 291, 1, Range2Str("-20~20", "%"), (Double)(-20), (Double)(20));
		}

		private void btnSetupAnalogAO2Cal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 292, 1, Range2Str("-20~20", "%"), (Double)(-20), (Double)(20));
		}

		private void btnSetupAnalogAO3Cal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 293, 1, Range2Str("-20~20", "%"), (Double)(-20), (Double)(20));
		}

		private void btnSetupAnalogAO4Cal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 294, 1, Range2Str("-20~20", "%"), (Double)(-20), (Double)(20));
		}

		private void btnSetupISTFan_Click(object sender, RoutedEventArgs e)
		{
			// Addresses 250 to 266 form a run of settings in seconds, read from recent_data 50 to
			// 66, each with 0 as its unused value.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[50] == 0);
		}

		private void btnSetupISTComp1L_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[51] == 0);
		}

		private void btnSetupISTLP1L_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[52] == 0);
		}

		private void btnSetupISTHP1L_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[53] == 0);
		}

		private void btnSetupISTComp1H_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[54] == 0);
		}

		private void btnSetupISTLP1H_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[55] == 0);
		}
		
		private void btnSetupISTHP1H_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[56] == 0);
		}

		private void btnSetupISTComp2L_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[57] == 0);
		}

		private void btnSetupISTLP2L_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 258, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[58] == 0);
		}

		private void btnSetupISTHP2L_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 259, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[59] == 0);
		}

		private void btnSetupISTCOMP2H_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 260, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[60] == 0);
		}

		private void btnSetupISTLP2H_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[61] == 0);
		}

		private void btnSetupISTHP2H_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[62] == 0);
		}

		private void btnSetupISTOverHeatTC_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[63] == 0);
		}

		private void btnSetupISTRemote_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[64] == 0);
		}

		private void btnSetupISTRP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[65] == 0);
		}

		private void btnSetupISTDoor_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, Range2Str("1~250", Res2Str("sec")), (Double)(1), (Double)(250), true, (Double)0, Res2Str("unused"), controller.recent_data[66] == 0);
		}

		private void btnSetupAlarmSettingTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			// The upper limit at 348 and the lower limit at 347 share the range -45.0 to 90.0 and
			// the -451 unused value; neither handler compares one limit with the other.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 348, 10, Range2Str("-45.0~90.0", "℃"), (Double)(-45), (Double)(90), true, (Double)(-451), Res2Str("unused"), controller.recent_data[148] == -451);
		}

		private void btnSetupAlarmSettingTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃", 347, 10, Range2Str("-45.0~90.0", "℃"), (Double)(-45), (Double)(90), true, (Double)(-451), Res2Str("unused"), controller.recent_data[147] == -451);
		}

		private void btnSetupAlarmSettingLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			// A count setting from 1 to 10 with scale 1, using 0 as the unused value read from
			// recent_data[151].
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 351, 1, Range2Str("1~10", Res2Str("count")), (Double)(1), (Double)(10), true, (Double)(0), Res2Str("unused"), controller.recent_data[151] == 0);
		}
	}
}
