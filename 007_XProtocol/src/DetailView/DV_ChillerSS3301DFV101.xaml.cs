/*
 * Shows a chiller controller's state, animates its parts from the model's output flags, and plots
 * one temperature line over a sliding time window. Init takes the model from the view's resources
 * and binds the plotter to an observable collection. UpdateUI updates the model, sets the
 * animation parts, then queues the new temperature point on the plotter's dispatcher. The button
 * and image handlers each open a setup dialog or send a power or bit change for one controller
 * number, using current values from the controller's recent_data.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XProtocol.DetailView.Models;
using Common;
using Util;


namespace XProtocol.DetailView
{
	/// <summary>
	/// Interaction logic for DV_ChillerSS3301DFV101.xaml
	/// </summary>
	public partial class DV_ChillerSS3301DFV101 : BaseDetailView
	{
        DV_ChillerSS3301DFV101Model model = null;
		/// <summary>
		/// Holds the temperature points in time order, oldest first. The plotter reads it through
		/// the data source from CreateRealtimeGraphDataSource, and within this class it is changed
		/// only in UpdateRealtimeGraphCall.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        public DV_ChillerSS3301DFV101() : base()
		{
			InitializeComponent();
			Init();
        }
		public DV_ChillerSS3301DFV101(Controller ctrl) : base()
		{
			InitializeComponent();
			this.controller = ctrl;
			Init();
		}

		private void Init()
		{
			model = (this.Resources["model"] as DV_ChillerSS3301DFV101Model);
			if (controller != null) model.ControllerName = controller.Name;

			Color[] plotterColors = new Color[1];
			plotterColors[0] = Color.FromRgb(255, 161, 0);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

			// Draws one orange line, 2 wide, labelled with the localized temperature text.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
				plotterColors[0],
				2,
				Res2Str("temper"));

			realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
		}

		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(
			ObservableCollection<RealtimeGraphItem> rates)
		{
			var rtProvId = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// X is the point's Date converted through dateAxis, and Y is its Rate.
			rtProvId.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			rtProvId.SetYMapping(ci => ci.Rate);
			return rtProvId;
		}

		public override void UpdateUI(byte[] data)
        {
			model.Update(data);

			if (model.Outputpump) UpdateAnimation(ani, "CirculatingPump", true);
			else                  UpdateAnimation(ani, "CirculatingPump", false);

			if (model.Outputcompressor) UpdateAnimation(ani, "Compressor", true);
			else                        UpdateAnimation(ani, "Compressor", false);

			if (model.Outputsv) UpdateAnimation(ani, "SolenoidValve", true);
			else                UpdateAnimation(ani, "SolenoidValve", false);

			// In this view the cooling water pipe follows the pump, and the refrigerant pipe
			// follows the compressor.
			if (model.Outputpump) UpdateAnimation(ani, "CoolingWaterPipe", true);
			else                  UpdateAnimation(ani, "CoolingWaterPipe", false);

			if (model.Outputcompressor) UpdateAnimation(ani, "RefrigerantPipe", true);
			else                        UpdateAnimation(ani, "RefrigerantPipe", false);

			if (model.Outputheater) UpdateAnimation(ani, "Heater", true);
			else                    UpdateAnimation(ani, "Heater", false);

			UpdateRealtimeGraph(model.Graphtemp);
		}

		private void UpdateRealtimeGraph(double value1)
		{
			// The collection feeds the plotter, so it is changed on the plotter's dispatcher
			// thread. BeginInvoke queues the call and returns without waiting for it.
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
		}

		delegate void UpdateRealtimGraphDelegate(double value1);
		private void UpdateRealtimeGraphCall(double value1)
		{
			DateTime now = DateTime.Now;
			try
			{
				// Drops points older than RealtimeGraphWidth minutes; a width of 5 keeps 300
				// seconds. Points are appended in time order, so the loop stops at the first one
				// still inside the window.
				while (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem graphItem = rtgraph_col1[0];

					if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col1.RemoveAt(0);
					else break;
				}

				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem graphItem = rtgraph_col1[rtgraph_col1.Count - 1];
					// Skips the new value when its time is not later than the last point. This
					// keeps times strictly increasing, and two calls within one clock tick add
					// only one point.
					if (now <= graphItem.Date) return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1, });
			}

			catch (Exception ex)
			{
				// A failure is logged and that value is dropped; nothing is rethrown to the
				// dispatcher.
				Logging.PrintLog("DV_ChillerSS3301V18::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		public override void InitializeUI()
        {
			model.Init();
		}
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller, an error is shown instead of reading recent_data.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Power uses number 216, starting from the current recent_data[16] value. The freeze
			// protection button below works on bit 0x02 of the same number.
			SetupChangePowerValue(216, (ushort)controller.recent_data[16], 1);
		}

		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 201, 10.0, Range2Str("-30.0~50.0", "℃"), -30.0, 50.0);
		}
		private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 202, 10.0, Range2Str("0.3~9.9", "℃"), 0.3, 9.9);
		}
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
			ParameterSetupControllerValue(sender, "℃", 203, 10.0, Range2Str("-10.0~10.0", "℃"), -10.0, 10.0);
        }
        private void btnSettinghightemp_Click(object sender, RoutedEventArgs e)
        {
			// A raw 0 is the OFF marker, shown as "OFF" and checked against recent_data[4].
			// Because 0.0 is also the range minimum, a setting of 0.0 cannot be told apart from
			// OFF.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 204, 10.0, Range2Str("0.0~50.0", "℃"), 0.0, 50.0, false, 0.0, "OFF", controller.recent_data[4] == 0);
		}
        private void btnHeatingset_Click(object sender, RoutedEventArgs e)
        {
			// -30.0℃ is the OFF marker, also the range minimum; the OFF preset is written as is and
			// the current raw value is compared, both in tenths (-300).
			SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10.0, Range2Str("-30.0~50.0", "℃"), -30.0, 50.0, false, -300.0, "OFF", controller.recent_data[5] == -300 );
		}
        private void btnPumpdown_Click(object sender, RoutedEventArgs e)
        {
			// For each of these delays, 0 seconds is both the range minimum and the OFF marker.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, Range2Str("0~240", Res2Str("sec")), 0, 240, false, 0, "OFF", controller.recent_data[6] == 0);
		}
        private void btnRestartdelay_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, Range2Str("0~240", Res2Str("sec")), 0, 240, false, 0, "OFF", controller.recent_data[7] == 0);
		}
        private void btnCoolingdelay_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, Range2Str("0~240", Res2Str("sec")), 0, 240, false, 0, "OFF", controller.recent_data[8] == 0);
		}
        private void btnCompAlarmdelay_Click(object sender, RoutedEventArgs e)
        {
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, Range2Str("0~300", Res2Str("sec")), 0, 300, false, 0, "OFF", controller.recent_data[9] == 0);
		}
        private void btnStopdelay_Click(object sender, RoutedEventArgs e)
        {
			// Stop delay has no OFF marker and goes through ParameterSetupControllerValue.
			ParameterSetupControllerValue(sender, Res2Str("sec"), 211, 1, Range2Str("0~300", Res2Str("sec")), 0, 300);
		}
        private void btnFreezeprotection_Click(object sender, RoutedEventArgs e)
        {
			// Both mask arguments are 0x02, so only that bit of number 216 is addressed, labelled
			// ON or OFF.
			ushort offset = 216;
			ushort mask = 0x02;
			SettingBitValue3(sender, offset, mask, mask, "ON", "OFF");
		}
    }
}
