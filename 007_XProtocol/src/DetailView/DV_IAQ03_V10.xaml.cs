/*
 * Shows a controller's particulate readings as three live line charts and opens setup dialogs that
 * send new settings to that controller. The constructor stores the controller and names it in the
 * header, then Init takes the model from the view's resources and binds three point collections to
 * the plotter. Each data packet goes through UpdateUI, which hands the bytes to the model and
 * queues UpdateRealtimeGraph on the plotter's dispatcher. That method drops points older than the
 * display window and appends one point per series read from the model, so it relies on the model
 * already holding the latest packet.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Common;

using XProtocol;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_IAQ03_V10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_IAQ03_V10 : BaseDetailView
    {
        /// <summary>
        /// Comes from the view's resources in Init, so the XAML must define a "model" resource of
        /// this type; otherwise this stays null and UpdateUI and InitializeUI fail on it.
        /// </summary>
        DV_IAQ03_V102Model model = null;

		/// <summary>
		/// One time-ordered collection per chart line, oldest first; each is changed only from
		/// UpdateRealtimeGraph and always gains a point at the same time as the other two.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		Color[] rt_colors = null;

		public DV_IAQ03_V10()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller must be set before UpdateTextBlock reads its Name.
        /// </summary>
        public DV_IAQ03_V10(Common.Controller ctrl)
        {
            InitializeComponent();

            this.controller = ctrl;

            UpdateTextBlock(txtDetailController, controller.Name);

            Init();
        }

		private void Init()
		{
            model = this.Resources["model"] as DV_IAQ03_V102Model;

			rt_colors = new Color[3];

			rt_colors[0] = Color.FromRgb(255, 0, 0);
			rt_colors[1] = Color.FromRgb(0, 255, 0);
			rt_colors[2] = Color.FromRgb(0, 0, 255);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

			// The legend labels here pair with the model properties appended in
			// UpdateRealtimeGraph: the first collection receives model.PM10, the second model.PM25
			// and the third model.PM100.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "PM1.0");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "PM2.5");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "PM10");
		}

		/// <summary>
		/// Wraps a collection so the chart follows it: X is the point's Date converted through
		/// dateAxis so it lines up with the time axis, Y is Rate.
		/// </summary>
		private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);

			return ds;
		}

		#region UpdateUI
		private delegate void UpdateRealtimGraphDelegate();
		/// <summary>
		/// Nothing is updated while no controller is attached. The graph work is queued with
		/// BeginInvoke rather than run here, so the bound collections are changed on the plotter's
		/// thread and this call does not wait for it.
		/// </summary>
		public override void UpdateUI(byte[] data)
        {
            if (this.controller == null) return;

            model.Update(data);

			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
		}

		/// <summary>
		/// Points are read from the model at the moment this queued call runs, not when the packet
		/// arrived, and all three share one timestamp.
		/// </summary>
		private void UpdateRealtimeGraph()
		{
			DateTime now = DateTime.Now;

			try
			{
				// Removing from the front stops at the first point still inside the window, which
				// works because points are appended in time order. The window is
				// RealtimeGraphWidth minutes: with a width of 5, a point 301 seconds old is
				// removed and one 299 seconds old stops the loop.
				while (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem i = rtgraph_col1[0];

					if ((DateTime.Now - i.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col1.RemoveAt(0);
					else
						break;
				}

				while (rtgraph_col2.Count > 0)
				{
					RealtimeGraphItem i = rtgraph_col2[0];

					if ((DateTime.Now - i.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col2.RemoveAt(0);
					else
						break;
				}

				while (rtgraph_col3.Count > 0)
				{
					RealtimeGraphItem i = rtgraph_col3[0];

					if ((DateTime.Now - i.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col3.RemoveAt(0);
					else
						break;
				}

				// Only the first collection's newest point is checked, which covers all three
				// because they are appended together. If the clock has not moved past that point
				// (same tick or set back), no point is added, keeping dates strictly increasing.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem i = rtgraph_col1[rtgraph_col1.Count - 1];

					if (now <= i.Date)
						return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM10 });
				rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM25 });
				rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM100 });
			}
			catch (System.Exception)
			{
			}
		}
		#endregion

		#region 초기화
		/// <summary>
		/// Resets the shared model's values.
		/// </summary>
		public override void InitializeUI()
        {
            model.Init();
        }
        #endregion

        #region 설비조작
        /// <summary>
        /// The handlers below each send a distinct command code, running consecutively from 0xEE to
        /// 0x100, with the range text shown in the dialog matching the limits passed after it.
        /// </summary>
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:2 ~ 32{1}", Res2Str("range"), Res2Str("count"));

            SetupControllerValue(sender, Res2Str("count"), (ushort)0xEE, 1, strRange, 2, 32);
        }

        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xEF, 1, strRange, -500, 500);
        }

        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xF0, 1, strRange, -500, 500);
        }

        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xF1, 1, strRange, -500, 500);
        }

        /// <summary>
        /// Unlike the offset handlers, these pass 100 where the others pass 1, together with a
        /// fractional range of 0.01 to 3, and take the current value from the model instead of from
        /// the sender.
        /// </summary>
        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            SetupControllerValue(Res2Str("pm10_cal") + "-S", model.SensorCal_PM10_S, Res2Str("x_"), (ushort)0xF2, 100, strRange, 0.01, 3);
        }

        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            SetupControllerValue(Res2Str("pm25_cal") + "-S", model.SensorCal_PM25_S, Res2Str("x_"), (ushort)0xF3, 100, strRange, 0.01, 3);
        }

        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            SetupControllerValue(Res2Str("pm100_cal") + "-S", model.SensorCal_PM100_S, Res2Str("x_"), (ushort)0xF4, 100, strRange, 0.01, 3);
        }

        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            // Passes 0 as the matched value with the "unused" label; the last flag is true when
            // byte 0x38 of the controller's most recent data is zero. The PM25 and PM100 handlers
            // use bytes 0x39 and 0x3A the same way.
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", (ushort)0xF5, 1, strRange, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[0x38] == 0);
        }

        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", (ushort)0xF6, 1, strRange, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[0x39] == 0);
        }

        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", (ushort)0xF7, 1, strRange, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[0x3A] == 0);
        }

        /// <summary>
        /// The list keys 0 to 3 are the values offered for this setting; the current selection
        /// comes from byte 0x30 of the controller's most recent data.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, "PM1.0");
            items.Add(2, "PM2.5");
            items.Add(3, "PM10");

            SetupControllerListValue(sender, controller.recent_data[0x30], (ushort)0xF8, false, items);
        }

        /// <summary>
        /// Analog output limits are in volts, 0 to 10.
        /// </summary>
        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(sender, "V", (ushort)0xF9, 1, strRange, 0, 10);
        }

        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(sender, "V", (ushort)0xFA, 1, strRange, 0, 10);
        }

        /// <summary>
        /// These six handlers set per-channel concentration limits, 0 to 1000 ㎍/㎥, as a min and max
        /// pair for each of PM10, PM25 and PM100.
        /// </summary>
        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xFB, 1, strRange, 0, 1000);
        }

        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xFC, 1, strRange, 0, 1000);
        }

        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xFD, 1, strRange, 0, 1000);
        }

        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xFE, 1, strRange, 0, 1000);
        }

        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0xFF, 1, strRange, 0, 1000);
        }

        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(sender, "㎍/㎥", (ushort)0x100, 1, strRange, 0, 1000);
        }
        #endregion
    }
}
